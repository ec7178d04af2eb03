using System;
using System.Drawing;
using System.Windows.Forms;
using PyrometerCommunication.CTRatio;

namespace CompactPlusConnect.CTRatio
{
    /// <summary>
    /// Sets the loop maintenance values of outputs 1 and 2 of a CTRatio, as CTxMLoopMaintenanceForm
    /// does for a CTxM, and reads them back on closing.
    /// </summary>
    public class LoopMaintenanceForm : Form
    {
        private readonly State state;
        private readonly RatioDevice device;
        private Label Output1Label;
        private Label Output2Label;
        private NumericUpDown Output1NumericUpDown;
        private NumericUpDown Output2NumericUpDown;
        private Button OKButton;
        private Button ApplyButton;
        private Button cancel_Button;

        /// <summary>
        /// Builds the layout only; Apply needs the device set by the other constructor.
        /// </summary>
        public LoopMaintenanceForm(State state)
        {
            this.state = state;
            Name = "LoopMaintenanceForm";
            Text = "Loop maintenance";
            Output1Label = new Label { Name = "Output1Label", Text = "Output 1 [mA]", Location = new Point(12, 17) };
            Output2Label = new Label { Name = "Output2Label", Text = "Output 2 [mA]", Location = new Point(12, 47) };
            // 0 to 25 mA with one decimal.
            Output1NumericUpDown = new NumericUpDown { Name = "Output1NumericUpDown", DecimalPlaces = 1, Maximum = 25, Location = new Point(120, 15) };
            Output2NumericUpDown = new NumericUpDown { Name = "Output2NumericUpDown", DecimalPlaces = 1, Maximum = 25, Location = new Point(120, 45) };
            OKButton = new Button { Name = "OKButton", Text = "OK", Location = new Point(12, 80) };
            ApplyButton = new Button { Name = "ApplyButton", Text = "Apply", Location = new Point(93, 80) };
            cancel_Button = new Button { Name = "cancel_Button", Text = "Cancel", Location = new Point(174, 80) };
            // OK sends both values and closes; Cancel only closes, so values already sent with
            // Apply stay on the device.
            OKButton.Click += (sender, e) => { Apply(); Close(); };
            ApplyButton.Click += (sender, e) => Apply();
            cancel_Button.Click += (sender, e) => Close();
            Controls.AddRange(new Control[] { Output1Label, Output2Label, Output1NumericUpDown, Output2NumericUpDown, OKButton, ApplyButton, cancel_Button });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 115);
            state.ApplyLanguage(this, typeof(LoopMaintenanceForm).FullName);
        }

        public LoopMaintenanceForm(State state, RatioDevice device) : this(state)
        {
            this.device = device;
            // Every close, including Cancel and the window's close box, reads both values back
            // from the device; the results are not used here.
            FormClosing += (sender, e) => { device.GetLoopMaintenance1(); device.GetLoopMaintenance2(); };
        }

        private void Apply()
        {
            device.SetLoopMaintenance1((double)Output1NumericUpDown.Value, false);
            device.SetLoopMaintenance2((double)Output2NumericUpDown.Value, false);
        }
    }
}
