/*
 * Helpers for a Windows Forms front end. They format doubles as padded strings, fill combo boxes
 * from enum values (optionally leaving some out), and clamp values into NumericUpDown ranges. They
 * also convert temperature values through ConvertUtil, except for the Attenuation source, whose
 * values pass through unchanged and are shown in percent. They also test and fit form bounds
 * against screen working areas. SavedOptions is an XML-serialized settings container, and
 * TimeValuePoint is an immutable time/value pair.
 */
using NLog;
using PyrometerCommunication;
using CompactPlusConnect.Util;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


namespace CompactPlusConnect {
    public static class FormUtil {
        public const string DOUBLE_FORMAT = "0.0";
        public const string DOUBLE_FORMAT_EPS = "0.000";
        /// <summary>
        /// One decimal place, left-padded to at least six characters and never truncated; 3.14
        /// gives "   3.1".
        /// </summary>
        public static string FormatDouble(double d) {
            return d.ToString(DOUBLE_FORMAT).PadLeft(6);
        }
        /// <summary>
        /// Three decimal places with the same padding; 0.5 gives " 0.500".
        /// </summary>
        public static string FormatDoubleEps(double d)
        {
            return d.ToString(DOUBLE_FORMAT_EPS).PadLeft(6);
        }
        /// <summary>
        /// Binds the array returned by Enum.GetValues directly, so the later T[] cast in
        /// isAlreadyFilled succeeds on it.
        /// </summary>
        public static void BindEnumToComboBox<T>(ComboBox comboBox) {
            if (typeof(T).IsEnum == false) {
                throw new ArgumentException("Type " + typeof(T).ToString() + " is not Enum");
            }
            //Only bind enum to comboBox if not already filled
            if (!isAlreadyFilled<T>(comboBox)) {
                comboBox.DataSource = Enum.GetValues(typeof(T));
            }
        }
        /// <summary>
        /// Exclusions are matched with Equals against every enum value; an empty exclusion list
        /// binds all values. A list bound here that omits at least one real enum value fails the
        /// isAlreadyFilled check, so each call rebinds it.
        /// </summary>
        public static void BindEnumToComboBox<T>(ComboBox comboBox, params T[] DoNotAddThese) {
            if (typeof(T).IsEnum == false) {
                throw new ArgumentException("Type " + typeof(T).ToString() + " is not Enum");
            }
            //Only bind enum to comboBox if not already filled
            if (!isAlreadyFilled<T>(comboBox)) {
                Array allEnums = Enum.GetValues(typeof(T));
                List<T> allEnumsList = new List<T>();
                foreach (T e in allEnums) {
                    bool doesNotContainsE = true;
                    foreach (T dna in DoNotAddThese) {
                        if (dna.Equals(e)) {
                            doesNotContainsE = false;
                        }
                    }
                    if (doesNotContainsE) {
                        allEnumsList.Add(e);
                    }
                }

                comboBox.DataSource = allEnumsList.ToArray();
            }
        }

        /// <summary>
        /// True only when DataSource is a T[] holding every value of T; extra entries are not
        /// checked, and a null DataSource gives false. A non-null DataSource that is not a T[]
        /// makes the cast throw InvalidCastException.
        /// </summary>
        private static Boolean isAlreadyFilled<T>(ComboBox comboBox) {
            Boolean ret = true;

            T[] alreadyAdded = (T[])comboBox.DataSource;
            if (alreadyAdded == null) {
                ret = false;
            } else {
                foreach (T e in Enum.GetValues(typeof(T))) {
                    ret &= alreadyAdded.Contains(e);
                }
            }

            return ret;
        }

        /// <summary>
        /// Setting NumericUpDown.Value outside Minimum..Maximum throws, so the value is clamped
        /// first; with a range of 0 to 100, 150 becomes 100 and -5 becomes 0.
        /// </summary>
        public static void SetNumericUpDown(NumericUpDown numericUpdown, decimal value) {
            if (value < numericUpdown.Minimum) {
                numericUpdown.Value = numericUpdown.Minimum;
            } else if (value > numericUpdown.Maximum) {
                numericUpdown.Value = numericUpdown.Maximum;
            } else {
                numericUpdown.Value = value;
            }
        }
        public static void SetNumericUpDown(NumericUpDown numericUpdown, double value) {
            // The explicit decimal cast throws OverflowException for NaN, infinity or magnitudes
            // beyond the decimal range.
            FormUtil.SetNumericUpDown(numericUpdown, (decimal)value);
        }

        public static decimal ConvertDifferenceToFahrenheit(double value, Boolean fahrenheit, PyrometerCommunication.CTRatio.Source source) {
            // Attenuation values are percentages, so no temperature conversion applies.
            if (source == PyrometerCommunication.CTRatio.Source.Attenuation) {
                return (decimal)value;
            } else {
                return (decimal)ConvertUtil.ConvertDifferenceToFahrenheit(value, fahrenheit);
            }
        }
        public static decimal ConvertToFahrenheit(double value, Boolean fahrenheit, PyrometerCommunication.CTRatio.Source source) {
            if (source == PyrometerCommunication.CTRatio.Source.Attenuation) {
                return (decimal)value;
            } else {
                return (decimal)ConvertUtil.ConvertTemperatureToFahrenheit(value, fahrenheit);
            }
        }

        /// <summary>
        /// Reverse of ConvertToFahrenheit; with the flag off or an Attenuation source, the value is
        /// returned only cast to double.
        /// </summary>
        public static double ConvertFromFahrenheit(decimal value, Boolean fahrenheit, PyrometerCommunication.CTRatio.Source source) {
            if (source == PyrometerCommunication.CTRatio.Source.Attenuation) {
                return (double)value;
            } else {
                return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsius(value) : (double)value;
            }
        }
        /// <summary>
        /// Same conversion without the Attenuation check, for callers that always hold
        /// temperatures.
        /// </summary>
        public static double ConvertFromFahrenheit(decimal value, Boolean fahrenheit) {
            return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsius(value) : (double)value;
        }
        public static double ConvertDifferenceFromFahrenheit(decimal value, bool fahrenheit) {
            // Uses the difference conversion, which is meant for temperature spans rather than
            // absolute readings.
            return fahrenheit ? ((double) ConvertUtil.FahrenheitToCelsiusDifference(value)) : (double) value;
        }
        public static double ConvertDifferenceFromFahrenheit(decimal value, Boolean fahrenheit, PyrometerCommunication.CTRatio.Source source) {
            if (source == PyrometerCommunication.CTRatio.Source.Attenuation) {
                return (double)value;
            } else {
                return fahrenheit ? ((double)ConvertUtil.FahrenheitToCelsiusDifference(value)) : (double)value;
            }
        }

        public static Unit GetUnit(Boolean fahrenheit, PyrometerCommunication.CTRatio.Source source){
            // Any source other than Attenuation takes its unit from the flag alone.
            switch (source) {
                case PyrometerCommunication.CTRatio.Source.Attenuation:
                    return Unit.Percent;
                default:
                    return fahrenheit ? Unit.Fahrenheit : Unit.Celsius;              
            }            
        }

        ///<summary>
        ///Check if a Point is in a screen
        ///</summary>
        public static bool IsOnScreen(Point location) {
            // Working areas exclude taskbars and docked bars, so a point on a taskbar counts as
            // off screen.
            Screen[] screens = Screen.AllScreens;
            foreach (Screen screen in screens) {
                if (screen.WorkingArea.Contains(location)) {
                    return true;
                }
            }
            return false;
        }
        ///<summary>
        ///Check if a Form is fully in a screen
        ///</summary>
        public static bool IsFullyOnScreen(this Form form) {
            Screen[] screens = Screen.AllScreens;
            foreach (Screen screen in screens) {
                // The whole form must fit in one screen; a form straddling two monitors returns
                // false even if both together cover it.
                Rectangle rect = new Rectangle(form.Left, form.Top, form.Width, form.Height);
                if (screen.WorkingArea.Contains(rect)) {
                    return true;
                }
            }
            return false;
        }


        ///<summary>
        ///Return the biggest rectangle inside the screen the form is mostly in
        ///</summary>
        public static Rectangle BiggestRectangleStillOnScreen(this Form form) {
            Screen[] screens = Screen.AllScreens;
            foreach (Screen screen in screens) {
                // Picks the first screen whose working area contains the top-left corner, not the
                // one holding most of the form; if no screen does, the primary working area is
                // returned.
                if (screen.WorkingArea.Contains(form.Location)) {
                    Rectangle rect = new Rectangle(form.Left, form.Top, form.Width, form.Height);
                    double widthToHeightRatioRect = (double)rect.Width / rect.Height;

                    // Moving the rectangle to the screen's corner makes Intersect trim only the
                    // size that exceeds the working area.
                    rect.X = screen.WorkingArea.X; //ignore X value
                    rect.Y = screen.WorkingArea.Y; //ignore Y value
                    rect.Intersect(screen.WorkingArea);

                    double widthToHeightRatioInter = (double)rect.Width / rect.Height;

                    // Restores the form's aspect ratio after trimming. Example: a 1600x900 form
                    // (ratio 1.78) on a 1280x1000 area intersects to 1280x900 (ratio 1.42).
                    // Because the ratio fell, height becomes 1280 / 1.78 = 720, giving 1280x720.
                    if (widthToHeightRatioRect != widthToHeightRatioInter) {
                        if (widthToHeightRatioRect > widthToHeightRatioInter) {
                            rect.Height = (int)(rect.Width / widthToHeightRatioRect);
                        } else {
                            rect.Width = (int)(rect.Height * widthToHeightRatioRect);
                        }
                    }
                    return rect;
                }
            }
            // This fallback ignores the form's size and aspect ratio.
            return Screen.PrimaryScreen.WorkingArea;
        }
    }



    /// <summary>
    /// Every field starts with a non-null default, so a freshly created instance has an empty
    /// device and default Preferences and WindowInfo.
    /// </summary>
    [System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Xml)]
    public class SavedOptions {
        private string selectedDevice = "";
        public string SelectedDevice {
            get { return selectedDevice; }
            set { selectedDevice = value; }
        }

        private Preferences preferences = new Preferences();
        public Preferences Preferences {
            get { return preferences; }
            set { preferences = value; }
        }

        private WindowInfo mainWindowInfo = new WindowInfo();
        public WindowInfo MainWindowInfo {
            get { return mainWindowInfo; }
            set { mainWindowInfo = value; }
        }
    }

    public class TimeValuePoint {
        public readonly TimeSpan time;
        public readonly double value;
        public TimeValuePoint(TimeSpan time, double value) {
            this.time = time;
            this.value = value;
        }
        /// <summary>
        /// A tick is 100 ns, so there are 10,000,000 per second; 15,000,000 ticks yields 1.5.
        /// </summary>
        public double getTimeInSeconds() { return time.Ticks / 10000000.0; }

        public override string ToString() {
            // "G" is the general long TimeSpan format, which always includes days and seven
            // fractional digits, e.g. 0:00:01:30.5000000; the value uses the current culture's
            // number format.
            return time.ToString("G") + "," + value;
        }
    }
}
