/*
 * Shows imager settings in a property grid and saves them through a config base class. Each getter
 * that has a drop-down first copies its option list into the instance's dynEnum. MyStringConverter
 * then turns that list into the grid's standard values, so the choices shown are from whichever
 * list the latest getter stored. Public fields hold the persisted values, and the XmlIgnore
 * properties map them to display form, converting Celsius to Fahrenheit when tUnit asks for it and
 * clamping entered values. Config.Save and Load pass the imager instance to the base class's save
 * and load routines.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Remoting;
using System.Drawing.Design;

namespace DordeLio.ConfigFlightBox
{
    /// <summary>
    /// Drop-down converter for string properties whose choices come from dynEnum on the edited
    /// object rather than from a fixed enum.
    /// </summary>
    public class MyStringConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Return true to display the drop-down button
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The exact runtime type picks the branch, so a subclass of any of the three types
            // matches none of them and gets null.
            System.Type type_ = context.Instance.GetType();
            if (type_.Equals(typeof(ConfigFlightBox.imager)))
            {
                ConfigFlightBox.imager imager_ = (ConfigFlightBox.imager)context.Instance;
                // A null dynEnum yields a single empty entry, so the drop-down shows one blank
                // choice.
                string[] list = new string[] { "" };
                list = imager_.dynEnum != null ? imager_.dynEnum.ToArray() : list;

                return new StandardValuesCollection(list);
            }
            else if (type_.Equals(typeof(ConfigFlightBox2.imager)))
            {
                // Same lookup for the second imager type, then for the control class, each read
                // through its own dynEnum.
                ConfigFlightBox2.imager imager_ = (ConfigFlightBox2.imager)context.Instance;
                string[] list = new string[] { "" };
                list = imager_.dynEnum != null ? imager_.dynEnum.ToArray() : list;

                return new StandardValuesCollection(list);
            }
            else if (type_.Equals(typeof(ConfigFlightBox2.ImagerControl)))
            {
                ConfigFlightBox2.ImagerControl imager_ = (ConfigFlightBox2.ImagerControl)context.Instance;
                string[] list = new string[] { "" };
                list = imager_.dynEnum != null ? imager_.dynEnum.ToArray() : list;

                return new StandardValuesCollection(list);
            }

            // Any other instance type returns null, so no list is offered.
            return null;
        }
    }

    /// <summary>
    /// Plain min/max pair. The imager keeps one per entry in tempRange, at the same index as its
    /// label in tempRangeS.
    /// </summary>
    public class BoxRangeF
    {
        public BoxRangeF(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
        public float min;
        public float max;
    }

    /// <summary>
    /// Public fields are the values XmlSerializer writes, and the XmlIgnore properties are the
    /// editing view over them. Leading carriage returns in Category and DisplayName sort before
    /// printable characters, so in an alphabetically sorted grid more of them put an entry earlier.
    /// Their counts fall from top to bottom here, which keeps declaration order.
    /// </summary>
    [Serializable]
    public class imager
    {
        [Category("\r\r\rImager Information")]
        [DisplayName("\r\r\r\r\r\r\r\r\r\r\r\rImager Serial")]
        [Description(@"Unique serial number of imager")]
        [XmlIgnore]
        public int DeviceSerial
        {
            // There is no setter, so the grid shows the serial as read-only.
            get { return serial; }
        }
        public int serial;

        [Category("\r\r\rImager Information")]
        [Description(@"Field of view in [°]")]
        [DisplayName("\r\r\r\r\r\r\r\r\r\r\rFOV")]
        [XmlIgnore]
        [TypeConverter(typeof(DordeLio.ConfigFlightBox.MyStringConverter))]
        public string FOV
        {
            // Reading FOV points dynEnum at optics, so the drop-down opened next lists the optics.
            get { dynEnum = optics; return string.Format("{0}°", fov); }
            // The degree sign added by the getter is cut off before parsing, where there is one.
            // For example, "30°" and "30" give 30.
            set { fov = int.Parse(value.TrimEnd('°')); }
        }
        public int fov;

        [Category("\r\rImager Settings - Measure Mode")]
        [DisplayName("\r\r\r\r\r\r\r\r\r\rVideo Format")]
        [Description(@"Video format")]
        [XmlIgnore]
        [TypeConverter(typeof(DordeLio.ConfigFlightBox.MyStringConverter))]
        public string VideoFormatIndex
        {
            // Points dynEnum at videoFormat and returns the label at videoformatindex. The index
            // is persisted but the list is not, so videoFormat must be assigned and the index must
            // be in range, or the indexer throws.
            get { List<string> arr = videoFormat; dynEnum=arr; return arr[videoformatindex]; }
            // Text that is not in videoFormat keeps the current index.
            set { int i = videoFormat.IndexOf(value); if (i > -1) videoformatindex = i; }
        }
        public int videoformatindex;

        [Category("\r\rImager Settings - Measure Mode")]
        [DisplayName("\r\r\r\r\r\r\r\r\rTempature Range")]
        [Description(@"Device temperature range")]
        [XmlIgnore]
        [TypeConverter(typeof(DordeLio.ConfigFlightBox.MyStringConverter))]
        public string TemperatureRange
        {
            // Same pattern: tempRangeS supplies both the drop-down and the label shown for
            // tempRangeIndex.
            get { List<string> arr = tempRangeS; dynEnum = arr; return arr[tempRangeIndex]; }
            set
            {
                // Text that is not in the list leaves the index and temperature unchanged.
                int ind = tempRangeS.IndexOf(value);
                // tempRangeS and tempRange are parallel lists, so the label's index picks its
                // bounds. For example, if index 1 holds (-20, 120), choosing that label sets
                // temperature to min -20 and max 120.
                if (ind > -1)
                {
                    tempRangeIndex = ind;
                    temperature.min = tempRange[ind].min;
                    temperature.max = tempRange[tempRangeIndex].max;
                }
            }
        }
        /// <summary>
        /// These fields are persisted as they are. framerate and average are edited through
        /// DisplayFramerate and AverageFrames below.
        /// </summary>
        public string calipath;
        public Range temperature;
        public float framerate;
        public sbyte controller;
        public sbyte outputmode;
        public sbyte bispectral;
        public sbyte average;
        public Palette palette;

        [Category("\rImager Settings - Flag")]
        [DisplayName("\r\r\r\r\r\r\rAutoflag")]
        [Description(@"Enables the auto calibration")]
        [XmlIgnore]
        public bool AutoFlag
        {
            // Only an enable value of 1 reads as on, so any other stored value, such as 2, reads
            // as off.
            get { return (autoflag.enable == 1); }
            set { autoflag.enable = value ? (sbyte)1 : (sbyte)0; }
        }
        public FlagAutomatic autoflag;

        [Category("\rImager Settings - Flag")]
        [DisplayName("\r\r\r\r\r\rDuringRecord")]
        [Description(@"Auto calibrate during record")]
        [XmlIgnore]
        public FlagAutomatic.Operation DuringRecord
        {
            get { return autoflag.whilerecording; }
            set { autoflag.whilerecording = value; }
        }

        [Category("\rImager Settings - Flag")]
        [DisplayName("\r\r\r\r\rMinInterval")]
        [Description(@"Set minimum interval for calibration routine in [s]")]
        [XmlIgnore]
        public int MinInterval
        {
            get { return autoflag.mininterval; }
            // First raises values below 5 to 5. When a maximum is set (maxinterval above -1), it
            // then caps the result at maxinterval - 1 so the minimum stays below it. With
            // maxinterval 20, 3 becomes 5 and 30 becomes 19; with maxinterval -1, 30 stays 30. The
            // cap is applied last, so with maxinterval 4 the result is 3.
            set { autoflag.mininterval = autoflag.maxinterval > -1 ? Math.Min((value <= 5 ? 5 : value), autoflag.maxinterval - 1) : (value <= 5 ? 5 : value); }
        }

        [Category("\rImager Settings - Flag")]
        [DisplayName("\r\r\r\rMaxInterval")]
        [Description(@"Set maximum interval for calibration routine in [s]")]
        [XmlIgnore]
        public int MaxInterval
        {
            get { return autoflag.maxinterval; }
            // Any negative value becomes -1, the no-maximum state that MinInterval checks for.
            // Otherwise the maximum is kept at least one above mininterval, so with mininterval 10
            // an entry of 8 becomes 11.
            set { autoflag.maxinterval = value > -1 ? Math.Max(autoflag.mininterval + 1, value) : -1; }
        }

        [Category("\rImager Settings - Chip")]
        [DisplayName("\r\r\rChipMode")]
        [Description(@"Operation mode of imager's chip heat.")]
        [XmlIgnore]
        public ChipMode ChipHeatMode
        {
            // The cast is unchecked, so a stored number that matches no ChipMode member yields an
            // undefined enum value.
            get { return (ChipMode)tchipmode; }
            set { tchipmode = (sbyte)value; }
        }
        public sbyte tchipmode;

        [Category("\rImager Settings - Chip")]
        [DisplayName("\r\rChip Temperature")]
        [Description(@"Set temperature of chip heat for Fixed mode in [C°, F°]")]
        [XmlIgnore]
        public float FixedChipTemp
        {
            // The field holds Celsius. In Fahrenheit, 25 is shown as 77 (25 × 1.8 + 32), and
            // entering 77 stores (77 - 32) × 5 / 9 = 25.
            get { return tUnit == DordeLio.Temperature.TUnit.Celsius ? tchipfixedvalue : Convert.ToSingle(tchipfixedvalue * 1.8f + 32.0); }
            set { tchipfixedvalue = tUnit == DordeLio.Temperature.TUnit.Celsius ? value : (float)((value - 32.0) * 5.0 / 9.0); }
        }
        public float tchipfixedvalue;

        [Category(@"Imager Screen Settings")]
        [DisplayName("\r\r\r\r\r\rDisplay Framerate")]
        [Description(@"Display framerate in [Hz]")]
        [XmlIgnore]
        public float DisplayFramerate
        {
            // callback framerate
            get { return framerate; }
            set { framerate = value; }
        }

        [Category(@"Imager Screen Settings")]
        [DisplayName("\r\r\r\r\rAverage callback frames")]
        [Description(@"Average callback frames over intermediate frames")]
        [XmlIgnore]
        public int AverageFrames { get { return average; } set { average = (sbyte)value; } }

        [Category(@"Imager Screen Settings")]
        [DisplayName("\r\r\r\rPalette")]
        [Description(@"Selected palette")]
        [XmlIgnore]
        [TypeConverter(typeof(DordeLio.ConfigFlightBox.MyStringConverter))]
        public string Palette
        {
            // Points dynEnum at paletteNames for the drop-down. The setter stores any text,
            // whether it is listed or not.
            get { dynEnum = paletteNames; return palette.id; }
            set { palette.id = value; }
        }

        [Category(@"Imager Screen Settings")]
        [DisplayName("\r\r\rAutoRange")]
        [Description(@"Set range mode")]
        [XmlIgnore]
        public DordeLio.ConfigConf.AutoRangeMode AutoRange
        {
            get { return palette.scaling; }
            set { palette.scaling = value; }
        }

        [Category(@"Imager Screen Settings")]
        [DisplayName("\r\rRange Min")]
        [Description(@"Set temp range min for manual mode in [C°,F°]")]
        [XmlIgnore]
        public float RangeMin
        {
            get
            {
                // Returns whole degrees: the stored Celsius value, or its rounded Fahrenheit
                // conversion, so 20 reads as 68 in Fahrenheit.
                return tUnit == DordeLio.Temperature.TUnit.Celsius ?
                    Convert.ToInt32(Math.Round(Convert.ToDouble(palette.temperatureMin)))
                    : Convert.ToInt32(Math.Round(Convert.ToDouble(palette.temperatureMin) * 1.8f + 32.0));
            }
            set
            {
                if (tUnit == DordeLio.Temperature.TUnit.Celsius)
                {
                    // Rounds, raises negatives to 0, then caps at temperatureMax - 1 so the
                    // minimum stays below the maximum. With temperatureMax 100, 150.4 becomes 99,
                    // 37.6 becomes 38 and -10 becomes 0.
                    palette.temperatureMin = (UInt16)((UInt16)(Math.Round(value) > 0 ? (int)Math.Round(value) : 0) < palette.temperatureMax - 1 ?
                                                (UInt16)(Math.Round(value) > 0 ? (int)Math.Round(value) : 0) :
                                                palette.temperatureMax - 1);
                }
                else
                {
                    // Fahrenheit input is converted to Celsius before the same clamp, so 50
                    // becomes 10.
                    double tmp = (value - 32.0) * 5.0 / 9.0;
                    palette.temperatureMin = ((UInt16)(Math.Round(tmp) > 0 ? (int)Math.Round(tmp) : 0) < palette.temperatureMax - 1 ?
                                                (UInt16)(Math.Round(tmp) > 0 ? (int)Math.Round(tmp) : 0) :
                                                (UInt16)(palette.temperatureMax - 1));
                }
            }
        }

        [Category(@"Imager Screen Settings")]
        [DisplayName("\rRange Max")]
        [Description(@"Set temp range max for manual mode in [C°,F°]")]
        [XmlIgnore]
        public float RangeMax
        {
            get
            {
                // Same whole-degree conversion as RangeMin, applied to temperatureMax.
                return tUnit == DordeLio.Temperature.TUnit.Celsius ?
                    Convert.ToInt32(Math.Round(Convert.ToDouble(palette.temperatureMax))) :
                    Convert.ToInt32(Math.Round(Convert.ToDouble(palette.temperatureMax) * 1.8f + 32.0));
            }
            set
            {
                if (tUnit == DordeLio.Temperature.TUnit.Celsius)
                {
                    // Mirror of RangeMin: rounds, raises negatives to 0, then keeps the result at
                    // least temperatureMin + 1. With temperatureMin 20, an entry of 15 becomes 21
                    // and 80 stays 80.
                    palette.temperatureMax = (UInt16)((UInt16)(Math.Round(value) > 0 ? (int)Math.Round(value) : 0) > palette.temperatureMin + 1 ?
                                                (UInt16)(Math.Round(value) > 0 ? (int)Math.Round(value) : 0) :
                                                palette.temperatureMin + 1);
                }
                else
                {
                    // Fahrenheit is converted to Celsius before the same floor, so 212 becomes
                    // 100.
                    double tmp = (value - 32.0) * 5.0 / 9.0;
                    palette.temperatureMax = ((UInt16)(Math.Round(tmp) > 0 ? (int)Math.Round(tmp) : 0) > palette.temperatureMin + 1 ?
                                                (UInt16)(Math.Round(tmp) > 0 ? (int)Math.Round(tmp) : 0) :
                                                (UInt16)(palette.temperatureMin + 1));
                }
            }
        }

        /// <summary>
        /// Shared slot between the getters above and MyStringConverter. Each drop-down getter
        /// overwrites it, and the converter builds its choices from whatever list is there; null
        /// gives one blank choice.
        /// </summary>
        [XmlIgnore]
        public List<string> dynEnum = null;

        /// <summary>
        /// The option lists are XmlIgnore, so loading does not restore them. videoFormat and
        /// tempRangeS must be set before their getters index them, and tempRange must be set before
        /// a range is chosen.
        /// </summary>
        [XmlIgnore]
        public List<string> optics;
        [XmlIgnore]
        public List<BoxRangeF> tempRange;
        [XmlIgnore]
        public List<string> tempRangeS;
        /// <summary>
        /// Not persisted, unlike videoformatindex; the chosen bounds are carried by the public
        /// temperature field.
        /// </summary>
        [XmlIgnore]
        public int tempRangeIndex;
        /// <summary>
        /// Selects the display unit only; the converted fields keep Celsius.
        /// </summary>
        [XmlIgnore]
        public DordeLio.Temperature.TUnit tUnit;
        [XmlIgnore]
        public List<string> videoFormat;
        [XmlIgnore]
        public List<string> paletteNames;
    }

    /// <summary>
    /// Pairs the imager settings with a calibration config. Save and Load here pass only data to
    /// the base class.
    /// </summary>
    public class Config : ConfigFile.ConfigBase
    {
        public ConfigFlightBox.imager data;
        public ConfigCali.Config cali;
        public void Save()
        {
            SaveData(data);
        }
        public void Load()
        {
            // data must already be assigned, because its runtime type is read from the instance
            // before loading.
            LoadData(data.GetType());
        }
    }
}
