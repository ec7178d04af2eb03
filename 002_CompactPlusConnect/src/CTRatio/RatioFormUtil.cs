/*
 * Static helpers the ratio forms use to move values between controls and device settings. Enum
 * combo boxes are filled with translated names from State.GenStrings, and SetComboBox later
 * selects an entry by the enum's numeric value, so items must sit at the index equal to that
 * value. Numeric boxes are clamped into range, and the conversion pairs map Celsius to the display
 * unit and back, passing Attenuation through unchanged to match the Percent unit from GetUnit.
 */
using System;
using System.Windows.Forms;
using PyrometerCommunication.CTRatio;
using System.Globalization;
using CompactPlusConnect.Util;

namespace CompactPlusConnect.CTRatio
{
    public class RatioFormUtil
    {
        public const string DOUBLE_FORMAT = "0.0"; // We put it in a constant so we can change it in one place only

        /// <summary>
        /// Rounds to one decimal in the current culture and pads on the left to six characters,
        /// e.g. 3.14159 gives "   3.1"; longer results such as "-1234.6" are not cut.
        /// </summary>
        public static String FormatDouble(Double d)
        {
            return d.ToString(DOUBLE_FORMAT).PadLeft(6);
        }

        public static void BindEnumToComboBox<T>(ComboBox comboBox)
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("Type " + " is not Enum");
            }

            // A box whose item count already equals the number of enum values is left alone, so
            // repeat calls don't rebuild it.
            if (!isAlreadyFilled<T>(comboBox))
            {
                Array arr = Enum.GetValues(typeof(T));

                comboBox.Items.Clear();

                foreach (object o in arr)
                {
                    // The lookup key is the full type name, an underscore and the value name, e.g.
                    // value Low of enum A.B gives "A.B_Low"; the bare value name is shown when no
                    // translation exists.
                    string value = typeof(T).ToString() + "_" + o.ToString();
                    LogUtil.LogOnce("enums.dat", value);

                    string translation;
                    bool condition = State.GenStrings.TryGetValue(value, out translation);
                    if (condition)
                        comboBox.Items.Add(translation);
                    else
                        comboBox.Items.Add(o.ToString());
                }
            }
        }

        public static void BindEnumToComboBox<T>(ComboBox comboBox, params T[] DoNotAddThese)
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("Type " + " is not Enum");
            }

            // With values excluded the box ends up shorter than the enum, so this check fails on
            // later calls and the items are rebuilt each time; e.g. four values minus one leaves
            // three items against a count of four.
            if (!isAlreadyFilled<T>(comboBox))
            {
                comboBox.Items.Clear();

                Array arr = Enum.GetValues(typeof(T));

                foreach (object o in arr)
                {
                    bool crit = true;
                    foreach (T ang in DoNotAddThese)
                    {
                        if (ang.Equals(o))
                        {
                            crit = false;
                        }
                    }
                    if (crit)
                    {
                        string value = typeof(T).ToString() + "_" + o.ToString();
                        LogUtil.LogOnce("enums.dat", value);

                        string translation;
                        bool condition = State.GenStrings.TryGetValue(value, out translation);
                        if (condition)
                            comboBox.Items.Add(translation);
                        else
                            comboBox.Items.Add(o.ToString());
                    }
                }
            }
        }

        private static bool isAlreadyFilled<T>(ComboBox comboBox)
        {
            return comboBox.Items.Count == Enum.GetValues(typeof(T)).Length;
        }

        /// <summary>
        /// Clamps rather than assigning directly, since setting Value outside Minimum..Maximum
        /// throws; e.g. with range 0 to 100, 150 sets 100 and -5 sets 0.
        /// </summary>
        public static void SetNumericUpDown(NumericUpDown numericUpdown, decimal value)
        {
            if (value < numericUpdown.Minimum)
            {
                numericUpdown.Value = numericUpdown.Minimum;
            }
            else if (value > numericUpdown.Maximum)
            {
                numericUpdown.Value = numericUpdown.Maximum;
            }
            else
            {
                numericUpdown.Value = value;
            }
        }

        public static bool SetComboBox<T>(ComboBox comboBox, T value) where T : struct, IConvertible
        {
            // An undefined number falls back to default(T), numeric 0, selects index 0 and returns
            // false.
            T old = (T)Enum.ToObject(typeof(T), value);
            if (!Enum.IsDefined(typeof(T), old))
            {
                old = default(T);
                comboBox.SelectedIndex = old.ToInt32(CultureInfo.InvariantCulture);
                return false;
            }
            else
            {
                // The index is the enum's numeric value, e.g. 2 selects the third item, which
                // matches only when the box holds every value in order from 0.
                comboBox.SelectedIndex = old.ToInt32(CultureInfo.InvariantCulture);
                return true;
            }
        }

        public static void SetNumericUpDown(NumericUpDown numericUpdown, double value)
        {
            // The explicit cast to decimal throws OverflowException for NaN, infinity or values
            // beyond decimal's range.
            SetNumericUpDown(numericUpdown, (decimal)value);
        }

        public static decimal ConvertDifferenceToFahrenheit(double value, bool fahrenheit, Source source)
        {
            if (source == Source.Attenuation)
            {
                return (decimal)value;
            }
            else
            { 
                return (decimal)ConvertUtil.ConvertDifferenceToFahrenheit(value, fahrenheit);
            }
        }
        public static decimal ConvertToFahrenheit(double value, bool fahrenheit, Source source)
        {
            if (source == Source.Attenuation)
            {
                return (decimal)value;
            }
            else
            {
                return (decimal)ConvertUtil.ConvertTemperatureToFahrenheit(value, fahrenheit);
            }
        }

        public static double ConvertFromFahrenheit(decimal value, bool fahrenheit, Source source)
        {
            if (source == Source.Attenuation)
            {
                return (double)value;
            }
            else
            {
                // Converts back to Celsius only when Fahrenheit is shown; otherwise the number is
                // already in the stored unit.
                return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsius(value) : (double)value;
            }
        }

        public static double ConvertFromFahrenheit(decimal value, bool fahrenheit)
        {
            return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsius(value) : (double)value;
        }

        public static double ConvertDifferenceFromFahrenheit(decimal value, bool fahrenheit)
        {
            return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsiusDifference(value) : (double)value;
        }

        public static double ConvertDifferenceFromFahrenheit(decimal value, bool fahrenheit, Source source)
        {
            if (source == Source.Attenuation)
            {
                return (double)value;
            }
            else
            {
                return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsiusDifference(value) : (double)value;
            }
        }

        public static Unit GetUnit(bool fahrenheit, Source source)
        {
            // Matches the pass-through in the conversions: Attenuation is shown as Percent, every
            // other source in the unit chosen by the flag.
            switch (source)
            {
                case Source.Attenuation:
                    return Unit.Percent;
                default:
                    return fahrenheit ? Unit.Fahrenheit : Unit.Celsius;
            }
        }
    }
}
