using System;
using System.Drawing;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    /// <summary>
    /// Asks for one number. Each change is reported at once (onChange); Cancel gives back the
    /// value it started with.
    /// </summary>
    public class GetValueForm : Form
    {
        private Label ValueLabel;
        private NumericUpDown ValueNumericUpDown;
        private Button OKButton;
        private Button CancelButton_;

        public GetValueForm(State state)
        {
            Name = "GetValueForm";
            ValueLabel = new Label { Name = "ValueLabel", AutoSize = true, Location = new Point(12, 15), Tag = "-1" };
            ValueNumericUpDown = new NumericUpDown { Name = "ValueNumericUpDown", Location = new Point(12, 40), Width = 150 };
            OKButton = new Button { Name = "OKButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12, 75) };
            CancelButton_ = new Button { Name = "CancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(100, 75) };
            Controls.AddRange(new Control[] { ValueLabel, ValueNumericUpDown, OKButton, CancelButton_ });
            AcceptButton = OKButton;
            CancelButton = CancelButton_;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(200, 110);
            if (state != null)
                state.ApplyLanguage(this, typeof(GetValueForm).FullName);
        }

        public static decimal GetValue(string title, decimal value, int decimals, decimal increment, decimal min, decimal max, out bool success, Action<double> onChange)
        {
            using (GetValueForm form = new GetValueForm(State.state))
            {
                form.Text = title;
                form.ValueLabel.Text = title;
                form.ValueNumericUpDown.DecimalPlaces = decimals;
                form.ValueNumericUpDown.Increment = increment;
                form.ValueNumericUpDown.Minimum = min;
                form.ValueNumericUpDown.Maximum = max;
                // Minimum and Maximum are set first and the value is clamped, because
                // NumericUpDown throws when Value falls outside its range.
                form.ValueNumericUpDown.Value = Math.Max(min, Math.Min(max, value));
                if (onChange != null)
                    form.ValueNumericUpDown.ValueChanged += (sender, e) => onChange((double)form.ValueNumericUpDown.Value);
                success = form.ShowDialog() == DialogResult.OK;
                if (!success && onChange != null)
                    onChange((double)value);
                // Cancel returns the caller's value as passed, not the clamped one.
                return success ? form.ValueNumericUpDown.Value : value;
            }
        }

        public static double GetValue(string title, double value, int decimals, double increment, double min, double max)
        {
            bool success;
            // success is discarded, so a caller cannot tell Cancel from OK with an unchanged
            // value.
            return (double)GetValue(title, (decimal)value, decimals, (decimal)increment, (decimal)min, (decimal)max, out success, null);
        }

        public static int GetIntValue(string title, int value, out bool success, Action<int> onChange)
        {
            // With 0 decimals and step 1 the value is whole, so the int casts lose nothing.
            return (int)GetValue(title, value, 0, 1, int.MinValue, int.MaxValue, out success, onChange == null ? (Action<double>)null : d => onChange((int)d));
        }

        public static int GetIntValue(string title, int value, Action<int> onChange)
        {
            bool success;
            return GetIntValue(title, value, out success, onChange);
        }
    }
}
