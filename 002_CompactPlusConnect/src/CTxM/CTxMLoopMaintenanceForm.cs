/*
 * Provides a dialog for setting the loop-maintenance values of a CTxM device's two outputs, plus a
 * separate Strings/StringValue pair for CTxM texts. The constructor that takes a device shows each
 * output's mode and makes the value field read-only when that output is off. Apply sends both
 * field values to the device; OK applies and then closes, while Cancel only closes. Whichever way
 * the form closes, the closing handler asks the device for both loop-maintenance values again. The
 * CTxM StringValue looks texts up under the section CompactPlusConnect.CTxM.Strings, and its Get
 * overload with arguments formats the text.
 */
using PyrometerCommunication.CTxM;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using PyrometerCommunication;
using UIToolbox;



namespace CompactPlusConnect.CTxM
{
    public class CTxMLoopMaintenanceForm : Form
    {
        State state;
        /// <summary>
        /// Stays null when the form is built with the state-only constructor.
        /// </summary>
        PyrometerCommunication.CTxM.CTxMDevice device;

        private System.Windows.Forms.Label Output1Label;
        private System.Windows.Forms.Label Output2Label;
        private System.Windows.Forms.Button cancel_Button;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.NumericUpDown Output1NumericUpDown;
        private System.Windows.Forms.NumericUpDown Output2NumericUpDown;
        private KeyValueLabel Output1ModeLabel;
        private KeyValueLabel Output2ModeLabel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This constructor leaves device null; the closing handler checks for that case and skips
        /// the device calls.
        /// </summary>
        public CTxMLoopMaintenanceForm(State state)
        {
            this.state = state;
            InitializeComponent();
            ApplyLanguage();
        }

        /// <summary>
        /// InitializeComponent must run first, because it creates the labels and numeric fields
        /// that the lines below fill in.
        /// </summary>
        public CTxMLoopMaintenanceForm(State state, PyrometerCommunication.CTxM.CTxMDevice device)
        {
            this.state = state;
            this.device = device;
            InitializeComponent();
            ApplyLanguage();

            // Outputs is indexed at 0 and 1, so the configuration must hold at least two outputs.
            Output1ModeLabel.Value = device.ctxMConfiguration.Outputs[0].Mode.ToString();
            // An output that is off gets a read-only field, so its value cannot be typed in.
            if ( device.ctxMConfiguration.Outputs[0].Mode == OutputMode.Off )
                Output1NumericUpDown.ReadOnly = true;
            Output2ModeLabel.Value = device.ctxMConfiguration.Outputs[1].Mode.ToString();
            if ( device.ctxMConfiguration.Outputs[1].Mode == OutputMode.Off )
                Output2NumericUpDown.ReadOnly = true;
        }

        void ApplyLanguage()
        {
            state.ApplyLanguage( this, typeof( CTxMLoopMaintenanceForm ).FullName );
        
        }

        private void ApplyButton_Click( object sender, EventArgs e )
        {
            Apply();
        }

        /// <summary>
        /// Both values are sent even when a field is read-only; each decimal value is cast to
        /// double.
        /// </summary>
        private void Apply()
        {
            device.SetLoopMaintenance1( (double) Output1NumericUpDown.Value, false);
            device.SetLoopMaintenance2( (double) Output2NumericUpDown.Value, false);		
        }

        /// <summary>
        /// Runs for OK, Cancel and the window close button alike, and after Apply in the OK case.
        /// The values read back are not used here.
        /// </summary>
        private void LoopMaintenanceForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            if ( device == null )
                return;
            device.GetLoopMaintenance1();
            device.GetLoopMaintenance2();
        }

        /// <summary>
        /// Apply comes before Close, so the new values are sent before the closing handler reads
        /// them back.
        /// </summary>
        private void OKButton_Click( object sender, EventArgs e )
        {
            Apply();
            Close();
        }

        private void cancel_Button_Click( object sender, EventArgs e )
        {
            Close();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The decimal built from {1,0,0,65536} is 0.1, because the fourth int holds the scale in
        /// bits 16 to 23, which here is 1. Each field therefore steps by 0.1 with one decimal
        /// place, up to a maximum of 20. OKButton is the AcceptButton, so pressing Enter applies
        /// the values and closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( CTxMLoopMaintenanceForm ) );
            this.Output1Label = new System.Windows.Forms.Label();
            this.Output2Label = new System.Windows.Forms.Label();
            this.cancel_Button = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.Output1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.Output2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.Output1ModeLabel = new KeyValueLabel();
            this.Output2ModeLabel = new KeyValueLabel();
            ( (System.ComponentModel.ISupportInitialize) ( this.Output1NumericUpDown ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.Output2NumericUpDown ) ).BeginInit();
            this.SuspendLayout();
            // 
            // Output1Label
            // 
            resources.ApplyResources( this.Output1Label, "Output1Label" );
            this.Output1Label.Name = "Output1Label";
            // 
            // Output2Label
            // 
            resources.ApplyResources( this.Output2Label, "Output2Label" );
            this.Output2Label.Name = "Output2Label";
            // 
            // cancel_Button
            // 
            resources.ApplyResources( this.cancel_Button, "cancel_Button" );
            this.cancel_Button.Name = "cancel_Button";
            this.cancel_Button.UseVisualStyleBackColor = true;
            this.cancel_Button.Click += new System.EventHandler( this.cancel_Button_Click );
            // 
            // OKButton
            // 
            resources.ApplyResources( this.OKButton, "OKButton" );
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler( this.OKButton_Click );
            // 
            // ApplyButton
            // 
            resources.ApplyResources( this.ApplyButton, "ApplyButton" );
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler( this.ApplyButton_Click );
            // 
            // Output1NumericUpDown
            // 
            this.Output1NumericUpDown.DecimalPlaces = 1;
            this.Output1NumericUpDown.Increment = new decimal( new int[] {
            1,
            0,
            0,
            65536} );
            resources.ApplyResources( this.Output1NumericUpDown, "Output1NumericUpDown" );
            this.Output1NumericUpDown.Maximum = new decimal( new int[] {
            20,
            0,
            0,
            0} );
            this.Output1NumericUpDown.Name = "Output1NumericUpDown";
            this.Output1NumericUpDown.Tag = "-1";
            // 
            // Output2NumericUpDown
            // 
            this.Output2NumericUpDown.DecimalPlaces = 1;
            this.Output2NumericUpDown.Increment = new decimal( new int[] {
            1,
            0,
            0,
            65536} );
            resources.ApplyResources( this.Output2NumericUpDown, "Output2NumericUpDown" );
            this.Output2NumericUpDown.Maximum = new decimal( new int[] {
            20,
            0,
            0,
            0} );
            this.Output2NumericUpDown.Name = "Output2NumericUpDown";
            this.Output2NumericUpDown.Tag = "-1";
            // 
            // Output1ModeLabel
            // 
            resources.ApplyResources( this.Output1ModeLabel, "Output1ModeLabel" );
            this.Output1ModeLabel.Key = "Mode:";
            this.Output1ModeLabel.Name = "Output1ModeLabel";
            this.Output1ModeLabel.Value = null;
            // 
            // Output2ModeLabel
            // 
            resources.ApplyResources( this.Output2ModeLabel, "Output2ModeLabel" );
            this.Output2ModeLabel.Key = "Mode:";
            this.Output2ModeLabel.Name = "Output2ModeLabel";
            this.Output2ModeLabel.Value = null;
            // 
            // CTxMLoopMaintenanceForm
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.Output2ModeLabel );
            this.Controls.Add( this.Output1ModeLabel );
            this.Controls.Add( this.Output2NumericUpDown );
            this.Controls.Add( this.Output1NumericUpDown );
            this.Controls.Add( this.ApplyButton );
            this.Controls.Add( this.OKButton );
            this.Controls.Add( this.cancel_Button );
            this.Controls.Add( this.Output2Label );
            this.Controls.Add( this.Output1Label );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CTxMLoopMaintenanceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.LoopMaintenanceForm_FormClosing );
            ( (System.ComponentModel.ISupportInitialize) ( this.Output1NumericUpDown ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.Output2NumericUpDown ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Holds CTxM texts. Inside this namespace, typeof(Strings) refers to this class, so its keys
    /// go into their own ini section.
    /// </summary>
    public class Strings
    {
        public static void WriteStrings(string filename)
        {
            IniFile.MemIniFile ini = new IniFile.MemIniFile( filename );
            ini.ReadMemIniFile();
            // The same caveat applies here: every public static readonly field must be a
            // StringValue, or the cast below throws.
            FieldInfo[] stringValues = GetConstants( typeof( Strings ) );

            foreach ( FieldInfo value in stringValues )
            {
                
                StringValue sv = (StringValue) value.GetValue( null );
                string stringInFile = State.state.LanguageIni.GetString( typeof( Strings ).FullName, sv.key, sv.defaultValue );
                ini.SetString( typeof( Strings ).FullName, sv.key, stringInFile );
            }

            ini.Save();
        }

        private static FieldInfo[] GetConstants(System.Type type)
        {
            ArrayList constants = new ArrayList();

            FieldInfo[] fieldInfos = type.GetFields(BindingFlags.Public |
                BindingFlags.Static | BindingFlags.FlattenHierarchy);

            foreach (FieldInfo fi in fieldInfos)
            {
                // Keeps readonly fields and excludes const literals.
                if (fi.IsInitOnly)
                    constants.Add(fi);
            }

            return (FieldInfo[])constants.ToArray(typeof(FieldInfo));
        }

        public static readonly StringValue PANEL_LOCKED = new StringValue( "panel_locked", "Locked" );
        public static readonly StringValue PANEL_UNLOCKED = new StringValue( "panel_unlocked", "Unlocked" );
        //Sensor
        public static readonly StringValue FIXED_AMBIENT_TEMPERATURE_EXTERNAL_ON = new StringValue( "fixed_ambient_temperature_external_on", "External Ambient Temperature comes  from pin {0}" );
        public static readonly StringValue FIXED_AMBIENT_TEMPERATURE_EXTERNAL_OFF = new StringValue( "fixed_ambient_temperature_external_off", "To Configure External Ambient Temperature, please use the I/O Pins" );
        public static readonly StringValue TRANSMITTED_RADIATION_EXTERNAL_ON = new StringValue( "transmitted_radiation_external_on", "External Transmitted Radiation comes  from pin {0}" );
        public static readonly StringValue TRANSMITTED_RADIATION_EXTERNAL_OFF = new StringValue( "transmitted_radiation_external_off", "To Configure External Transmitted Radiation, please use the I/O Pins" );

        public static readonly StringValue INPUT = new StringValue("input", "INPUT");
        public static readonly StringValue OUTPUT = new StringValue("output", "OUTPUT");

    }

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
        /// The call without arguments binds here, not to the params overload, so the text is
        /// returned without being formatted.
        /// </summary>
        public string Get()
        {
            return State.state.LanguageIni.GetString( typeof( Strings ).FullName, key, defaultValue );
        }

        /// <summary>
        /// Formats the localized text with the given values; a text holding placeholders beyond the
        /// number of values passed throws a FormatException.
        /// </summary>
        public string Get( params object[] values )
        {
            return String.Format( Get(), values );
        }
    }
}
