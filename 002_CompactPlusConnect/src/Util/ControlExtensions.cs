using System;
using System.Windows.Forms;

namespace CompactPlusConnect.Util
{
    public static class ControlExtensions
    {
        /// <summary>
        /// The selected index is the enum value, as the combo boxes list every member in order.
        /// </summary>
        public static T Get<T>(this ComboBox comboBox)
        {
            return (T)Enum.ToObject(typeof(T), comboBox.SelectedIndex);
        }

        public static bool Set<T>(this ComboBox comboBox, T value)
        {
            int index = Convert.ToInt32(value);
            if (!Enum.IsDefined(typeof(T), value) || index >= comboBox.Items.Count)
            {
                return false;
            }
            comboBox.SelectedIndex = index;
            return true;
        }

        /// <summary>
        /// Clamped to Minimum..Maximum, as NumericUpDown throws outside them.
        /// </summary>
        public static void SetValue(this NumericUpDown numericUpDown, double value)
        {
            decimal d = (decimal)value;
            numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(numericUpDown.Maximum, d));
        }

        public static double GetValue(this NumericUpDown numericUpDown)
        {
            return (double)numericUpDown.Value;
        }
    }
}
