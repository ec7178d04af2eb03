/*
 * Holds one imager's settings for editing in a property grid. Public fields are the persisted
 * values, and XmlIgnore properties are the editable view over them. The FOV, VideoFormatIndex and
 * TemperatureRange getters copy their option list into dynEnum, which
 * ConfigFlightBox.MyStringConverter reads to fill each drop-down. Temperatures are stored in
 * Celsius and converted when tUnit selects Fahrenheit, and several setters clamp input, such as
 * chip temperature to 0–60 and display framerate to 1–50 Hz.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Remoting;
using System.Drawing.Design;

namespace DordeLio.ConfigFlightBox2
{
    /// <summary>
    /// Leading carriage returns in Category and DisplayName sort ahead of printable characters, so
    /// more of them place an entry earlier in an alphabetically sorted grid.
    /// </summary>
    [Serializable]
    public class imager
    {
        [Category("\r\r\r\rImager Information")]
        [DisplayName("\r\r\r\r\r\r\r\r\r\r\r\rImager Serial")]
        [Description(@"Unique serial number of imager")]
        [XmlIgnore]
        public int DeviceSerial
        {
            get { return serial; }
        }
        public int serial;

        [Category("\r\r\rImager Information - Optics")]
        [Description(@"Field of view in [°]")]
        [DisplayName("\r\r\r\r\r\r\r\r\r\r\rFOV")]
        [XmlIgnore]
        [TypeConverter(typeof(ConfigFlightBox.MyStringConverter))]
        public string FOV
        {
            // Reading FOV points dynEnum at optics, so the FOV drop-down lists the optics.
            get { dynEnum = optics; return string.Format("{0}°", fov); }
            // Cuts off the trailing degree sign before parsing. For example, "45°" and "45" give 45.
            set { fov = int.Parse(value.TrimEnd('°')); }
        }
        public int fov;


        [Category("\r\rImager Settings - Measure Mode")]
        [DisplayName("\r\r\r\r\r\r\r\r\r\rVideo Format")]
        [Description(@"Video format")]
        [XmlIgnore]
        [TypeConverter(typeof(ConfigFlightBox.MyStringConverter))]
        public string VideoFormatIndex
        {
            // The index is persisted but the list is not, so videoFormat must be assigned and
            // videoformatindex must be in range, or the indexer throws.
            get { List<string> arr = videoFormat; dynEnum = arr; return arr[videoformatindex]; }
            // Text that is not in videoFormat keeps the current index.
            set { int i = videoFormat.IndexOf(value); if (i > -1) videoformatindex = i; }
        }
        public int videoformatindex;

        [Category("\r\rImager Settings - Measure Mode")]
        [DisplayName("\r\r\r\r\r\r\r\r\rTempature Range")]
        [Description(@"Device temperature range")]
        [XmlIgnore]
        [TypeConverter(typeof(ConfigFlightBox.MyStringConverter))]
        public string TemperatureRange
        {
            get { List<string> arr = tempRangeS; dynEnum = arr; return arr[tempRangeIndex]; }
            set
            {
                // Text that is not in the list leaves the index and temperature unchanged.
                int ind = tempRangeS.IndexOf(value);
                // tempRangeS labels and tempRangeT bounds share indices, so the chosen label's
                // index copies its min and max into temperature.
                if (ind >= 0)
                {
                    tempRangeIndex = ind;
                    temperature.min = tempRangeT[ind].min;
                    temperature.max = tempRangeT[tempRangeIndex].max;
                }
            }
        }
        public ConfigFlightBox.Range temperature;
        public float framerate;
        public sbyte controller;
        public sbyte outputmode;
        public int average;

        [Category("\r\rImager Settings - Flag")]
        [DisplayName("\r\r\r\r\r\r\rAutoflag")]
        [Description(@"Enables the auto calibration")]
        [XmlIgnore]
        public bool AutoFlag
        {
            // Only an enable value of 1 reads as on.
            get { return (autoflag.enable == 1); }
            set { autoflag.enable = value ? (sbyte)1 : (sbyte)0; }
        }
        public ConfigFlightBox.FlagAutomatic autoflag;

        [Category("\r\rImager Settings - Flag")]
        [DisplayName("\r\r\r\r\r\rDuringRecord")]
        [Description(@"Auto calibrate during record")]
        [XmlIgnore]
        public ConfigFlightBox.FlagAutomatic.Operation DuringRecord
        {
            get { return autoflag.whilerecording; }
            set { autoflag.whilerecording = value; }
        }

        [Category("\r\rImager Settings - Flag")]
        [DisplayName("\r\r\r\r\rMinInterval")]
        [Description(@"Set minimum interval for calibration routine in [s]")]
        [XmlIgnore]
        public int MinInterval
        {
            get { return autoflag.mininterval; }
            // Floors at 5 and, when maxinterval is above -1, caps at maxinterval - 1. With
            // maxinterval 20, 3 gives 5 and 30 gives 19.
            set { autoflag.mininterval = autoflag.maxinterval > -1 ? Math.Min((value <= 5 ? 5 : value), autoflag.maxinterval - 1) : (value <= 5 ? 5 : value); }
        }

        [Category("\r\rImager Settings - Flag")]
        [DisplayName("\r\r\r\rMaxInterval")]
        [Description(@"Set maximum interval for calibration routine in [s]")]
        [XmlIgnore]
        public int MaxInterval
        {
            get { return autoflag.maxinterval; }
            // Negative input becomes -1, meaning no maximum. Otherwise the value is at least
            // mininterval + 1, so with mininterval 10, 8 becomes 11.
            set { autoflag.maxinterval = value > -1 ? Math.Max(autoflag.mininterval + 1, value) : -1; }
        }

        [Category("\rImager Settings - Chip")]
        [DisplayName("\r\r\rChip Temp Mode")]
        [Description(@"Mode of the chip heat.")]
        [XmlIgnore]
        public ConfigFlightBox.ChipMode ChipHeatMode
        {
            get { return (ConfigFlightBox.ChipMode)tchipmode; }
            // Stores the enum's underlying number without a range check.
            set { tchipmode = (int)value; }
        }

        [Category("\rImager Settings - Chip")]
        [DisplayName("\r\rChip Temperature")]
        [Description(@"Set temperature of chip heat for fixed mode in [C°,F°]")]
        [XmlIgnore]
        public float FixedChipTemp
        {
            // The field holds Celsius, so in Fahrenheit 25 is shown as 77.
            get { return tUnit == DordeLio.Temperature.TUnit.Celsius ? tchipfixedvalue : Convert.ToSingle(tchipfixedvalue * 1.8f + 32.0); }
            set { if (tUnit == DordeLio.Temperature.TUnit.Celsius)
                {
                    // Values of 60 or more become 60, values at or below 0 become 0, and others
                    // pass through: 70 gives 60, 30 gives 30 and -5 gives 0.
                    tchipfixedvalue = (!(value < 60) || value > 0) ? (value < 60 ? value : 60) : 0; // Max range of chip temperature is at 60°
                }
                else
                {
                    // Fahrenheit input is converted to Celsius before the clamp, so 212 becomes
                    // 100 and then 60, and 50 is stored as 10.
                    double tmp = (value - 32.0) * 5.0 / 9.0;
                    tchipfixedvalue = (!(tmp < 60) || tmp > 0) ? (tmp < 60 ? Convert.ToSingle(tmp) : 60) : 0; // Max range of chip temperature is at 60°
                }
            }
        }

        public int tchipmode;
        public float tchipfixedvalue;

        [Category(@"Imager Screen Settings")]
        [DisplayName("\rDisplay Framerate")]
        [Description(@"Display framerate in [Hz]")]
        [XmlIgnore]
        public float DisplayFramerate
        {
            // callback framerate
            get { return framerate; }
            // Same clamp shape as the chip temperature: 0.5 gives 1, 60 gives 50 and 25 stays 25.
            set { framerate = (!(value < 50) || value > 1) ? (value < 50 ? value : 50) : 1; /* max 50 Hz, min 1 Hz */ }
        }

        /// <summary>
        /// Negative counts are stored as 0.
        /// </summary>
        [Category(@"Imager Screen Settings")]
        [DisplayName(@"Averaging callback frames")]
        [Description(@"Average callback frames over intermediate frames")]
        [XmlIgnore]
        public int AverageFrames { get { return average; } set { int val = value > 0 ? value : 0; average = val; } }

        /// <summary>
        /// Overwritten by each drop-down getter above and read by MyStringConverter; null gives a
        /// single blank choice.
        /// </summary>
        [XmlIgnore]
        public List<string> dynEnum = null;
        /// <summary>
        /// These lists are XmlIgnore, so loading does not restore them. videoFormat and tempRangeS
        /// must be set before their getters index them, and tempRangeT must be set before a range
        /// is chosen.
        /// </summary>
        [XmlIgnore]
        public List<string> optics;
        [XmlIgnore]
        public List<string> tempRangeS;
        [XmlIgnore]
        public List<ConfigFlightBox.BoxRangeF> tempRangeT;
        [XmlIgnore]
        public int tempRangeIndex;
        /// <summary>
        /// Selects the display unit for the chip temperature, while tchipfixedvalue stays in
        /// Celsius.
        /// </summary>
        [XmlIgnore]
        public DordeLio.Temperature.TUnit tUnit;
        [XmlIgnore]
        public List<string> videoFormat;
    }
}
