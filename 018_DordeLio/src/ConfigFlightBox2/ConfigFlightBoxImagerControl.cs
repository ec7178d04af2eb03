/*
 * ImagerControl holds the recording box settings as public fields, which XmlSerializer writes
 * under the type name "recordingbox2". It also exposes them as [XmlIgnore] properties with
 * categories, display names and descriptions for a property grid. Those properties turn the raw
 * numbers, sbyte flags, strings and 1-based indexes into display values, and write the converted
 * value back on set. ImagerConfig and ControlConfig each wrap one data object and hand it to the
 * ConfigBase save and load routines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ConfigFile;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using DordeLio;
using DordeLio.ConfigFlightBox;

namespace DordeLio.ConfigFlightBox2
{
    [Serializable()]
    [XmlType(TypeName = "recordingbox2")]
    public class ImagerControl
    {
        #region Enums
        /// <summary>
        /// Each value here is the index of its display name in IOOperationNames. The Command*
        /// properties read and write through that index, so the list must keep this order from nop
        /// through reboot.
        /// </summary>
        public enum operation
        {
            nop = 0,
            start = 1,
            stop = 2,
            toggle = 3,
            prevpal = 4,
            nextpal = 5,
            reboot = 6,
        }
        /// <summary>
        /// Values start at 1, so a palette_scale of 0 falls outside every named member. The cast in
        /// PaletteScale still passes it through unchanged.
        /// </summary>
        public enum EnumMiralorPaletteScalingMethod : int
        {
            Manual = 0x1,
            MinMax = 0x2,
            Sigma1 = 0x3,
            Sigma3 = 0x4,
        }
        #endregion

        #region Types
        /// <summary>
        /// The fields from here on are what gets serialized, since every property below is marked
        /// XmlIgnore. Properties that convert a value, such as the temperature range or the colors,
        /// write their result back into these fields.
        /// </summary>
        public string timezone;
        public Int16 palette;
        public Int16 palette_scale;
        public float palette_temperature_min;
        public float palette_temperature_max;

        /// <summary>
        /// This field is excluded from XML. The XmlIgnore attribute applies to the field declared
        /// directly below it.
        /// </summary>
        [XmlIgnore]
        public int mavlink_baudrate;
        /// <summary>
        /// The float copy is excluded from XML. Only the string form in input_long_event_duration
        /// is serialized, and InputLongHoldOnDuration keeps the two in step.
        /// </summary>
        [XmlIgnore]
        public float f_input_long_event_duration;
        public string input_long_event_duration;
        public operation cmd_button_short;
        public operation cmd_button_long;
        public operation cmd_pwm0_min;
        public operation cmd_pwm0_max;
        public operation cmd_pwm1_min;
        public operation cmd_pwm1_max;

        public Int16 viewer_margin_left;
        public Int16 viewer_margin_right;
        public Int16 viewer_margin_top;
        public Int16 viewer_margin_bottom;
        public float viewer_text_size;
        public float viewer_marker_size;
        public Int16 viewer_resolution_width;
        public Int16 viewer_resolution_height;
        /// <summary>
        /// Holds a color as four space-separated bytes in the order red, green, blue, alpha.
        /// TextBackGround writes it, so opaque red becomes "255 0 0 255".
        /// </summary>
        public string viewer_color_text_background;
        public string viewer_color_canvas;
        /// <summary>
        /// This unit flag is read and written only through TempUnit. RangeMin and RangeMax choose
        /// their conversion from tUnit instead.
        /// </summary>
        public SByte viewer_temp_unit;
        /// <summary>
        /// Each flag uses 0 for hidden, and the ShowTime and ShowDate properties treat any other
        /// value as shown.
        /// </summary>
        public SByte viewer_show_time;
        public SByte viewer_show_date;
        #endregion

        #region Settings

        [XmlIgnore]
        public List<string> paletteNames = null;
        [XmlIgnore]
        public List<string> IOOperationNames;
        /// <summary>
        /// The getters of TimeZone, PaletteID and every Command* property point this field at the
        /// list they read from. After any such read, it names the list behind that value.
        /// </summary>
        [XmlIgnore]
        public List<string> dynEnum;
        [XmlIgnore]
        public Color colorTextBackground;
        [XmlIgnore]
        public Color colorCanvas;
        [XmlIgnore]
        public TimeZones tz;
        [XmlIgnore]
        public Temperature.TUnit tUnit;

        #region Misc
        [Category("\r\r\rBox Settings - General"), DisplayName("\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\rTimeZone"), Description("Current time zone of box operation system.")]
        [XmlIgnore()]
        [TypeConverter(typeof(MyStringConverter))]
        public string TimeZone
        {
            get 
            {
                // The property has to be read before dynEnum holds the time-zone ID list.
                this.dynEnum = tz.tzID;
                return this.timezone; 
            }
            set
            {
                this.timezone = value;
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\rRecBox Palette"), Description("Set palette of RecordingBox's display.")]
        [TypeConverter(typeof(MyStringConverter))]
        [XmlIgnore()]
        public string PaletteID
        {
            get 
            {
                List<string> k = this.paletteNames;
                this.dynEnum = k;
                // The palette field is 1-based, so palette 1 maps to paletteNames[0]. A stored 0,
                // or a value past the end of the list, makes the indexer throw
                // ArgumentOutOfRangeException.
                return k[this.palette - 1]; 
            }
            set
            {
                // This is the inverse of the getter's -1. A name missing from the list keeps the
                // current palette.
                int i = this.paletteNames.IndexOf(value);
                if (i > -1)
                    this.palette = (Int16)(i + 1);
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\rRecBox palette scale"), Description("Set palette's scales.")]
        [XmlIgnore()]
        public EnumMiralorPaletteScalingMethod PaletteScale
        {
            get
            {
                return (EnumMiralorPaletteScalingMethod)this.palette_scale;
            }
            set
            {
                this.palette_scale = (Int16)value;
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\rRange Min"), Description("Set temp range min for manual mode in [°C, °F]")]
        [XmlIgnore()]
        public float RangeMin
        {
            get
            {
                // Conversion uses F = C × 1.8 + 32, so a stored 25 °C reads as 77 °F. Unlike
                // RangeMax, this getter does not round the result.
                if (this.tUnit == Temperature.TUnit.Celsius)
                    return this.palette_temperature_min;
                else return (float)((this.palette_temperature_min * (double)1.8f) + 32.0);
            }
            set
            {
                // The minimum is capped one degree Celsius below the stored maximum. With a
                // maximum of 30, entering 35 °C stores 29.
                if (this.tUnit == Temperature.TUnit.Celsius)
                    this.palette_temperature_min = (value < ((double)this.palette_temperature_max - 1)) ? value : (float)((double)this.palette_temperature_max - 1);
                else
                {
                    // Converts the entered Fahrenheit value to Celsius before applying the same
                    // cap. Entering 212 °F gives 100 °C, which is cut to 29 when the maximum is
                    // 30.
                    double K = ((double)value - 32) * 5.0 / 9.0;
                    float value2 = (K < ((double)this.palette_temperature_max - 1)) ? (float)K : (float)((double)this.palette_temperature_max - 1);
                    // In Fahrenheit mode the stored minimum is rounded to one decimal. Entering
                    // 14 °F therefore stores -10.0. The Celsius branch above has no rounding.
                    this.palette_temperature_min = (float)Math.Round((decimal)value2, 1);
                }
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r\rRange Max"), Description("Set temp range max for manual mode in [°C, °F]")]
        [XmlIgnore()]
        public float RangeMax
        {
            get 
            {
                if (this.tUnit == Temperature.TUnit.Celsius)
                    return this.palette_temperature_max;
                else return (float)Math.Round((decimal)(float)((this.palette_temperature_max * (double)1.8f) + 32.0),1);
            }
            set
            {
                if (this.tUnit == Temperature.TUnit.Celsius)
                    this.palette_temperature_max = ((double)value > ((double)this.palette_temperature_min + 1)) ? value : (float)((double)this.palette_temperature_min + 1);
                else
                {
                    // The Fahrenheit input is converted to Celsius, raised to at least min + 1,
                    // then rounded to one decimal. Entering 50 °F gives 10 °C, and with a minimum
                    // of 20 that becomes 21.0.
                    double K = ((double)value - 32) * 5.0 / 9.0;
                    this.palette_temperature_max = (float)Math.Round((decimal)((K > ((double)this.palette_temperature_min + 1)) ? (float)K : (float)((double)this.palette_temperature_min + 1)), 1);
                }
            }
        }

        [Category("\r\rBox Settings - Screen"),DisplayName("\r\r\r\r\r\r\r\r\r\r\r\r\r\r\rLeftMargin"),Description("Distance from left margin in [px]")]
        [XmlIgnore()]
        public Int16 ViewMarginLeft
        {
         get 
         {
             return this.viewer_margin_left; 
         }
         set
         {
             this.viewer_margin_left = value;
         }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\r\r\r\r\r\r\r\r\rRightMargin"), Description("Distance from right margin in [px]")]
        [XmlIgnore()]
        public Int16 ViewMarginRight 
        {
            get 
            {
                return this.viewer_margin_right;
            }
            set
            {
                this.viewer_margin_right = value;
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\r\r\r\r\r\r\r\rTopMargin"), Description("Distance from upper margin in [px]")]
        [XmlIgnore()]
        public Int16 ViewMarginTop 
        {
            get 
            {
                return this.viewer_margin_top;
            }
            set
            {
                this.viewer_margin_top = value;
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\r\r\r\r\r\r\rBottomMargin"), Description("Distance from lower margin in [px]")]
        [XmlIgnore()]
        public Int16 ViewMarginBottom
        {
            get
            {
                return this.viewer_margin_bottom;
            }
            set
            {
                this.viewer_margin_bottom = value;
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\r\r\r\r\r\rTextSize"), Description("Size of Fonts on box screen in [%]")]
        [XmlIgnore()]
        public float ViewTextSize 
        { 
            get
            {
                return this.viewer_text_size;
            }
            set
            {
                this.viewer_text_size = value;
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\r\rMarkerSize"), Description("Marker size on box screen in [%]")]
        [XmlIgnore()]
        public float ViewMarkerSize 
        {
            get
            {
                return this.viewer_marker_size;
            }
            set
            {
                this.viewer_marker_size = value;
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\rCustomResWidth"), Description("Custom resolution(width) in [px] of box screen;")]
        [XmlIgnore()]
        public Int16 ViewResolutionWidth
        {
            get
            {
                return this.viewer_resolution_width;
            }
            set
            {
                this.viewer_resolution_width = value;
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\r\r\rCustomResHeight"), Description("Custom resolution(height) in [px] of box screen;")]
        [XmlIgnore()]
        public Int16 ViewResolutionHeigh
        {
            get
            {
                return this.viewer_resolution_height;
            }
            set
            {
                this.viewer_resolution_height = value;
            }
        }

        /// <summary>
        /// The setter writes both the Color field and the serialized string. The getter returns
        /// only the Color field, so the two match only after a set through this property.
        /// </summary>
        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\r\rText Color Background"), Description("Set text color of background.")]
        [XmlIgnore()]
        public Color TextBackGround
        {
            get
            {
                return this.colorTextBackground;
            }
            set
            {
                this.colorTextBackground = value;
                // The channel order written here is R G B A, the same layout ColorCanvas writes to
                // viewer_color_canvas.
                this.viewer_color_text_background = string.Format("{0} {1} {2} {3}", colorTextBackground.R, colorTextBackground.G, colorTextBackground.B, colorTextBackground.A);
            }
        }

        [Category("\r\rBox Settings - Screen"), DisplayName("\r\r\rCanvas Color"), Description("Color of canvas. [A R G B]")]
        [XmlIgnore()]
        public Color ColorCanvas
        {
            get
            {
                return this.colorCanvas;
            }
            set
            {
                this.colorCanvas = value;
                // Uses the same "R G B A" layout as viewer_color_text_background, so a
                // half-transparent black canvas is stored as "0 0 0 128".
                this.viewer_color_canvas = string.Format("{0} {1} {2} {3}", colorCanvas.R, colorCanvas.G, colorCanvas.B, colorCanvas.A);
            }
        }

        [Category("\r\rBox Settings - Screen"),DisplayName("\rShowTime"),Description("Show time on screen")]
        [XmlIgnore()]
        public Boolean ShowTime 
        { 
            get 
            {
                byte v2;
                // Any nonzero sbyte, including negative values, reads as true. The setter below
                // only ever writes 1 or 0.
                if (this.viewer_show_time == 0) v2 = 0;
                else v2 = 1;
                return (0 != v2);
             }
             set 
             {
                 this.viewer_show_time = ((sbyte)(value?1:0));
             }
        }

        [Category("\r\rBox Settings - Screen"),DisplayName("ShowDate"),Description("Show date on screen")]
        [XmlIgnore()]
        public Boolean ShowDate 
        {
            get
            {
                byte v2;
                // Follows the same rule as ShowTime: any nonzero stored value means shown, and a
                // set writes 1 or 0.
                if (this.viewer_show_date == 0) v2 = 0;
                else v2 = 1;
                return (0 != v2);
            }
            set
            {
                this.viewer_show_date = ((sbyte)(value ? 1 : 0));
            }
        }

        [Category("\rRecording Box Settings - User Interaction"), DisplayName("\r\r\r\r\r\r\rHoldDownTime"), Description("Hold down time for long push-button event in [s]")]
        [XmlIgnore()]
        public float InputLongHoldOnDuration
        {
            get
            {
                return this.f_input_long_event_duration;
            }
            set
            {
                // Durations are clamped to at least one second, so entering 0.3 becomes 1.0.
                float otime = value > 1.0f ? value : 1.0f;
                this.f_input_long_event_duration = otime;
                // The "0.0#" format always keeps one decimal and allows a second. For example, 1
                // becomes "1.0" and 1.25 stays "1.25". The invariant culture keeps a dot as the
                // separator whatever the machine's locale.
                this.input_long_event_duration = string.Format(CultureInfo.InvariantCulture, "{0:0.0#}", otime);
            }
        }

        [Category("\rRecording Box Settings - User Interaction"), DisplayName("\r\r\r\r\r\rOpPushButtonShort"), Description("Operation for short push-button event")]
        [TypeConverter(typeof(MyStringConverter))]
        [XmlIgnore()]
        public string CommandButtonShort
        {
            get 
            {
                List<string> k = this.IOOperationNames;
                this.dynEnum = k;
                // The operation value is used directly as a list index, so the list needs at least
                // seven entries for reboot (6) to resolve.
                return k[(int)this.cmd_button_short]; 
            }
            set
            {
                // The name's position in the list becomes the operation value. A name not found
                // returns -1 and leaves the stored operation unchanged.
                int i = this.IOOperationNames.IndexOf(value);
                if(i>-1)
                    this.cmd_button_short = (operation)i;
            }
        }

        [Category("\rRecording Box Settings - User Interaction"), DisplayName("\r\r\r\r\rOpPushButtonLong"), Description("Operation for long push-button event")]
        [TypeConverter(typeof(MyStringConverter))]
        [XmlIgnore()]
        public string CommandButtonLong 
        {
            get 
            {
                List<string> k = this.IOOperationNames;
                this.dynEnum = k;
                // Uses the same index mapping as CommandButtonShort, applied to the long-press
                // operation.
                return k[(int)this.cmd_button_long]; 
            }
            set
            {
                int i = this.IOOperationNames.IndexOf(value);
                if (i > -1)
                    this.cmd_button_long = (operation)i;
            }
        }

        [Category("\rRecording Box Settings - User Interaction"), DisplayName("\r\r\r\rOpPWM0Min"), Description("Operation for PWM0 Low")]
        [TypeConverter(typeof(MyStringConverter))]
        [XmlIgnore()]
        public string CommandPWM0Min
        {
            get 
            {
                List<string> k = this.IOOperationNames;
                this.dynEnum = k;
                // PWM0 low uses the same operation-to-list-index mapping as the button properties.
                return k[(int)this.cmd_pwm0_min]; 
            }
            set
            {
                int i = this.IOOperationNames.IndexOf(value);
                if (i > -1)
                    this.cmd_pwm0_min = (operation)i;
            }
        }

        [Category("\rRecording Box Settings - User Interaction"), DisplayName("\r\r\rOpPWM0Max"), Description("Operation for PWM0 High")]
        [TypeConverter(typeof(MyStringConverter))]
        [XmlIgnore()]
        public string CommandPWM0Max
        {
            get 
            {
                List<string> k = this.IOOperationNames;
                this.dynEnum = k;
                // PWM0 high maps the same way, so a stored toggle (3) shows IOOperationNames[3].
                return k[(int)this.cmd_pwm0_max]; 
            }
            set
            {
                int i = this.IOOperationNames.IndexOf(value);
                if (i > -1)
                    this.cmd_pwm0_max = (operation)i;
            }
        }

        [Category("\rRecording Box Settings - User Interaction"), DisplayName("\r\rOpPWM1Min"), Description("Operation for PWM1 Low")]
        [TypeConverter(typeof(MyStringConverter))]
        [XmlIgnore()]
        public string CommandPWM1Min
        {
            get 
            {
                List<string> k = this.IOOperationNames;
                this.dynEnum = k;
                // PWM1 low reads its name the same way and also repoints dynEnum at
                // IOOperationNames.
                return k[(int)this.cmd_pwm1_min]; 
            }
            set
            {
                int i = this.IOOperationNames.IndexOf(value);
                if (i > -1)
                    this.cmd_pwm1_min = (operation)i;
            }
        }

        [Category("\rRecording Box Settings - User Interaction"), DisplayName("\rOpPWM1Max"), Description("Operation for PWM1 High")]
        [TypeConverter(typeof(MyStringConverter))]
        [XmlIgnore()]
        public string CommandPWM1Max
        {
            get 
            {
                List<string> k = this.IOOperationNames;
                this.dynEnum = k;
                return k[(int)this.cmd_pwm1_max]; 
            }
            set
            {
                // An unknown name leaves cmd_pwm1_max as it was, as in the other Command* setters.
                int i = this.IOOperationNames.IndexOf(value);
                if (i > -1)
                    this.cmd_pwm1_max = (operation)i;
            }
        }

        [Category("Recording Box Settings - Misc"), DisplayName("\r\rTemperatureUnit"), Description("Temperature Unit")]
        [XmlIgnore()]
        public eTempUnit TempUnit
        {
            get
            {
                // The raw sbyte is cast straight to eTempUnit, with no range check in either
                // direction.
                return (eTempUnit)this.viewer_temp_unit;
            }
            set
            {
                this.viewer_temp_unit = (sbyte)value;
            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Pairs an imager data object with the ConfigBase save and load routines.
    /// </summary>
    public class ImagerConfig : ConfigFile.ConfigBase
    {
        public imager data;

        public void Save()
        {
            SaveData(data);
        }

        public void Load()
        {
            // The type passed to LoadData comes from the existing instance, so data must already
            // be set before Load is called, or GetType throws NullReferenceException.
            LoadData(data.GetType());
        }
    }

    /// <summary>
    /// Does the same job as ImagerConfig, but for the ImagerControl settings above.
    /// </summary>
    public class ControlConfig : ConfigFile.ConfigBase
    {
        public ImagerControl data;
        
        public void Save()
        {
            // The serialized form comes only from the public fields of ImagerControl, because
            // every property is marked XmlIgnore.
            SaveData(data);
        }

        public void Load()
        {
            // As in ImagerConfig, data must be non-null here, since its runtime type is what
            // LoadData receives.
            LoadData(data.GetType());
        }
    }
}
