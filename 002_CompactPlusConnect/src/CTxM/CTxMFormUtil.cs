/*
 * Windows Forms helpers: fill combo boxes from enum types, clamp values into NumericUpDown ranges,
 * format numbers and choose between Celsius and Fahrenheit. The temperature helpers take a flag
 * saying whether Fahrenheit is in use. When the flag is false they only cast the value, so callers
 * convert on the way into a control and back on the way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using PyrometerCommunication.CTxM;

using CompactPlusConnect.Util;

namespace CompactPlusConnect.CTxM {
	public class CTxMFormUtil {
		public const String DOUBLE_FORMAT = "0.0";

		public static String FormatDouble(double d) {
			// Formats with one decimal in the current culture and right-aligns to six characters,
			// e.g. 3.14159 becomes "   3.1".
			return d.ToString(DOUBLE_FORMAT).PadLeft(6);
		}

		public static void BindEnumToComboBox<T>(ComboBox comboBox) {
			if (!typeof(T).IsEnum) throw new ArgumentException("Type " + " is not Enum");

			// Refilling is skipped when the box already holds one item per enum member. Labels
			// come from State.strings under the enum's full type name, an underscore and the
			// member name; members without an entry show their plain name.
			if (!isAlreadyFilled<T>(comboBox)) {
				Array array = Enum.GetValues(typeof(T));

				comboBox.Items.Clear();

				foreach (Object o in array) {
					String key = typeof(T).ToString() + "_" + o.ToString();

					String langval;
					bool found = State.strings.TryGetValue(key, out langval);
					if (found) {
						comboBox.Items.Add(langval);
					} else {
						comboBox.Items.Add(o.ToString());
					}
				}
			}
		}

		public static void BindEnumToComboBox<T>(ComboBox comboBox, params T[] DoNotAddThese) {
			if (!typeof(T).IsEnum) throw new ArgumentException("Type " + " is not Enum");

			if (!isAlreadyFilled<T>(comboBox)) {
				// Items cannot be changed while a DataSource is set, so the clear only runs for
				// unbound boxes.
				if (comboBox.DataSource == null) comboBox.Items.Clear();

				Array array = Enum.GetValues(typeof(T));
				List<T> list = new List<T>();

				foreach (Object o in array) {
					bool okay = true;
					foreach (T temp in DoNotAddThese) {
						if (temp.Equals(o)) {
							okay = false;
						}
					}

					if (okay) list.Add((T)o);
				}

				// Binds the enum values themselves, so SelectedItem yields a T. With any value
				// excluded the list is shorter than the enum, so isAlreadyFilled does not match on
				// later calls and the box is bound again.
				comboBox.DataSource = list.ToArray();
			}
		}

		private static bool isAlreadyFilled<T>(ComboBox comboBox) {
			return (comboBox.Items.Count == Enum.GetValues(typeof(T)).Length);
		}


		/// <summary>
		/// Clamps into the control's range, because setting Value outside Minimum to Maximum
		/// throws; e.g. 150 with a Maximum of 100 sets 100.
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
			SetNumericUpDown(numericUpdown, (decimal)value);
		}

		public static decimal ConvertDifferenceToFahrenheit(double value, bool fahrenheit, Source source) {
			return (decimal)ConvertUtil.ConvertDifferenceToFahrenheit(value, fahrenheit);
		}

		public static decimal ConvertToFahrenheit(double value, bool fahrenheit, Source source) {
			return (decimal)ConvertUtil.ConvertTemperatureToFahrenheit(value, fahrenheit);
		}


		/// <summary>
		/// Returns Celsius: a Fahrenheit entry is converted back, and any other value is only cast
		/// to double.
		/// </summary>
		public static double ConvertFromFahrenheit(decimal value, bool fahrenheit, Source source) {
			return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsius(value) : (double)value;
		}

		public static double ConvertFromFahrenheit(decimal value, bool fahrenheit) {
			return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsius(value) : (double)value;
		}

		public static double ConvertDifferenceFromFahrenheit(decimal value, bool fahrenheit) {
			return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsiusDifference(value) : (double)value;
		}

		public static double ConvertDifferenceFromFahrenheit(decimal value, bool fahrenheit, Source source) {
			return fahrenheit ? (double)ConvertUtil.FahrenheitToCelsiusDifference(value) : (double)value;
		}


		public static Unit GetUnit(bool fahrenheit, Source source) {
			return fahrenheit ? Unit.Fahrenheit : Unit.Celsius;
		}

	}


}
