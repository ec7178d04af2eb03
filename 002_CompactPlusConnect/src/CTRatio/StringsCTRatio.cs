/*
 * Supplies the CTRatio screens' user-facing texts through StringValue objects, each a lookup key
 * paired with a default text. StringValue.Get reads the key from the active language ini, using
 * the full name of Strings as the section and the default as the fallback. Show and
 * ShowYesNoQuestion put that text into a MessageBox. WriteStrings uses reflection to find every
 * public static readonly field of Strings. It then writes the text currently in effect for each
 * one into a given ini file, so the file ends up with an entry for every key.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CompactPlusConnect.CTRatio
{
    public class Strings
    {
        /// <summary>
        /// The file is read into memory before the loop and saved only once after it. Each key is
        /// written under the section named CompactPlusConnect.CTRatio.Strings.
        /// </summary>
        public static void WriteStrings(string filename)
        {
            IniFile.MemIniFile ini = new IniFile.MemIniFile( filename );
            ini.ReadMemIniFile();
            // Every field returned here is cast to StringValue below, so any new public static
            // readonly field of another type would make that cast throw InvalidCastException.
            FieldInfo[] stringValues = GetConstants( typeof( Strings ) );

            foreach ( FieldInfo value in stringValues )
            {
                // The fields are static, so GetValue takes null in place of an instance.
                StringValue sv = (StringValue) value.GetValue( null );
                // If the language file has no entry for a key, its default is what gets written;
                // for TMIN that is "TMin".
                string stringInFile = State.state.LanguageIni.GetString( typeof( Strings ).FullName, sv.key, sv.defaultValue );
                ini.SetString( typeof( Strings ).FullName, sv.key, stringInFile );
            }

            ini.Save();
        }

        /// <summary>
        /// The IsInitOnly check keeps readonly fields and skips const fields, which are literals
        /// rather than init-only.
        /// </summary>
        private static FieldInfo[] GetConstants( System.Type type )
        {
            ArrayList constants = new ArrayList();

            FieldInfo[] fieldInfos = type.GetFields( BindingFlags.Public |
                BindingFlags.Static | BindingFlags.FlattenHierarchy );

            foreach ( FieldInfo fi in fieldInfos )
            {
                if ( fi.IsInitOnly )
                    constants.Add( fi );
            }

            // ToArray with the element type gives a typed FieldInfo[] rather than object[].
            return (FieldInfo[]) constants.ToArray( typeof( FieldInfo ) );
        }

        /// <summary>
        /// The first argument is the ini key and the second is the default text; for example,
        /// MIN_ATTENUATION looks up "MinAttenuation" and falls back to "MinAtn".
        /// </summary>
        public static readonly StringValue TMIN = new StringValue( "TMin", "TMin" );
        public static readonly StringValue TMAX = new StringValue( "TMax", "TMax" );
        public static readonly StringValue MIN_ATTENUATION = new StringValue( "MinAttenuation", "MinAtn" );
        public static readonly StringValue MAX_ATTENUATION = new StringValue( "MaxAttenuation", "MaxAtn" );
        //Messages
        public static readonly StringValue WARNING_CALCULATE_POLYNOM_FIRST = new StringValue( "warning_calculate_polynom_order_first", "Please Calculate the Polynom first before saving it" );
        /// <summary>
        /// The {0} and {1} placeholders are filled in by Show, so WARNING_WRONG_LENGTH.Show(8, 6)
        /// displays "Length expected 8 but was 6".
        /// </summary>
        public static readonly StringValue WARNING_WRONG_LENGTH = new StringValue( "warning_wrong_length", "Length expected {0} but was {1}" );
        public static readonly StringValue MESSAGE_TABLE_SAVED_TO_DEVICE = new StringValue( "message_table_saved_to_device", "Saved Table To Device" );
        public static readonly StringValue WARNING_COULDNT_SAVE_DATA_TO_DEVICE = new StringValue( "warning_couldnt_save_data_to_device", "Couldn't save table to device" );
        public static readonly StringValue MESSAGE_TABLE_SAVED_TO_FILE = new StringValue( "message_table_saved_to_file", "Table save to {0}" );
        public static readonly StringValue ERROR_TABLE_LOAD_FROM_FILE_WRONG_LINES = new StringValue( "error_table_saved_to_file_wrong_lines", "Error: Expected {0} lines but got {1}" );
        public static readonly StringValue MESSAGE_MEASUREMENT_POINTS_SAVED_TO_FILE = new StringValue( "message_measuring_points_saved_to_file", "Measurement points save to {0}" );
        /// <summary>
        /// The two literals are joined at compile time into one default text.
        /// </summary>
        public static readonly StringValue WARNING_UNCOMMITTED_VALUE_NOT_CONFIGURED = new StringValue( "warning_uncommitted_value_not_configured", "Warning, uncommitted Value is not Configurated. Please set it on " +
			"\" IOPins \" first. " );
        public static readonly StringValue WARNING_COULDNT_ACTIVATE_SMART_RATIO_MEASUREMENT = new StringValue( "warning_couldnt_activate_smart_ratio_measurement", "Warning, Couldn't activate Smart Ratio Measurement " );
        public static readonly StringValue WARNING_COULNT_SET_SLOPE = new StringValue( "warning_coulnt_set_slope", "Warning: Slope couldn't be set." );

        public static readonly StringValue QUESTION = new StringValue( "question", "Question" );

        public static readonly StringValue QUESTION_UNSAFED_DATA = new StringValue( "question_unsafed_data", "You have unsafed data. Do you want to apply the correction data to the device? " );
        public static readonly StringValue QUESTION_UNSAFED_MEASUREPOINTS = new StringValue( "question_unsafed_measurepoints", "You have unsafed measurepoints. Do you want to save the measurementpoints?" );
        public static readonly StringValue QUESTION_ACTIVATE_SMART_RATIO_MEASUREMENT = new StringValue( "question_activate_smart_ratio_measurement", "You haven't activated the Smart Ratio Measurement. Do you want to do that now? " );
        public static readonly StringValue QUESTION_AVERAGE_SLOPE_CONTINUE = new StringValue( "question_average_slope_continue", "You have applied the average slope for standard ratio measurement. \n" +
"Do you want to continue to configure smart ratio measurement (yes) \n" +
"or close this form and continue in standard ratio measurement mode (no)?" );

        public static readonly StringValue QUESTION_RESTORE_SLOPE_CONTINUE = new StringValue( "question_restore_slope_continue", "You have restored the slope for standard ratio measurement. \n" +
"Do you want to continue to configure smart ratio measurement (yes) \n" +
"or close this form and continue in standard ratio measurement mode (no)?" );

        public static readonly StringValue ON = new StringValue( "on", "ON" );
        public static readonly StringValue OFF = new StringValue( "off", "OFF" );

        public static readonly StringValue AVERAGING_COUNT = new StringValue( "averaging_count", "Averaging Count" );
        public static readonly StringValue SLOPE = new StringValue( "slope", "Slope" );
        public static readonly StringValue AVERAGE_SLOPE = new StringValue( "average_slope", "Average Slope" );
        public static readonly StringValue POLYNOM_ORDER = new StringValue( "polynom_order", "Polynom Order: " );
        public static readonly StringValue MEASURE_INTERVAL = new StringValue( "measure_interval", "Measure Interval [s]" );
        public static readonly StringValue CONTINUE_QUESTION = new StringValue( "continue_question", "Continue?" );
        public static readonly StringValue INPUT = new StringValue( "input", "INPUT" );
        public static readonly StringValue OUTPUT = new StringValue( "output", "OUTPUT" );
    }

    /// <summary>
    /// Pairs an ini key with a default text and resolves it against the current language at the
    /// moment of use.
    /// </summary>
    public class StringValue
    {
        public readonly string key;
        public readonly string defaultValue;

        public StringValue( string key, string defaultValue )
        {
            this.key = key;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// The text is looked up again on every call rather than cached.
        /// </summary>
        public string Get()
        {
            return State.state.LanguageIni.GetString( typeof( Strings ).FullName, key, defaultValue );
        }

        /// <summary>
        /// The text is run through String.Format even when no arguments are passed, so a text
        /// containing {0} must be given at least one argument or a FormatException is thrown.
        /// </summary>
        public void Show( params object[] others )
        {
            MessageBox.Show( String.Format( Get(), others ) );
        }

        /// <summary>
        /// The dialog title is the localized QUESTION text, and the result is DialogResult.Yes or
        /// DialogResult.No.
        /// </summary>
        public DialogResult ShowYesNoQuestion()
        {
            return MessageBox.Show( Get(), Strings.QUESTION.Get(), MessageBoxButtons.YesNo );
        }

        /// <summary>
        /// Same as the overload above, except that the caller supplies the title.
        /// </summary>
        public DialogResult ShowYesNoQuestion(string title)
        {
            return MessageBox.Show(Get(), title, MessageBoxButtons.YesNo);
        }
    }
}
