/*
 * Wires the smart-ratio controls of the parameters form to the ratio device: loading a stored SRM
 * table onto the device, running a teach-in dialog, deriving slope and emissivity from an entered
 * temperature, and switching smart ratio measurement on or off. The SmartRatioMeasurementActive
 * property keeps the on/off button, the locked emissivity and slope inputs and the form's change
 * handler in step.
 */
using System;
using System.Windows.Forms;
using PyrometerCommunication.CTRatio;

namespace CompactPlusConnect.CTRatio
{
    public partial class ParametersForm : Form
    {
        private void LoadExistingSRMDataButton_Click(object sender, EventArgs e)
        {
            SmartRatioMeasurementForm.LoadSRMTableFromFileAndSaveToDevice(ratioDevice);
        }

        private void TeachInButton_Click(object sender, EventArgs e)
        {
            if (state != null && ratioDevice != null)
            {
                SmartRatioMeasurementForm smartRatioMeasurementForm = new SmartRatioMeasurementForm(state, ratioDevice);
                var result = smartRatioMeasurementForm.ShowDialog();
                // Runs whatever the dialog result, so the slope control mirrors any slope the
                // dialog left in the device configuration.
                if (ratioDevice.ratioConfiguration.Slope != (double)SlopeNumericUpDown.Value) { SlopeNumericUpDown.Value = (decimal)ratioDevice.ratioConfiguration.Slope; }
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    SmartRatioMeasurementActive = true;
                    // Called again because the setter returns early, skipping its own
                    // Control_ValueChanged call, when measurement was already active.
                    Control_ValueChanged(sender, e);
                }
            }
        }
        private void CalculateSlopeButton_Click(object sender, EventArgs e)
        {
            if (ratioDevice.ratioConfiguration.DirtyWindowActive) { standardRatioRadioButton.Checked = true; } //Calculate Slope muss Standardratio Modus verwenden

            // The reference temperature must be sent first, since both epsilon reads depend on it.
            ratioDevice.SetTRefForDynamicSlope((double)ActualTemperatureNumericUpDown.Value, false);
            double epsilonTop = ratioDevice.GetEpsilonTopForDynamicSlope();
            double epsilonBottom = ratioDevice.GetEpsilonBottomForDynamicSlope();
            // Slope is the epsilon quotient, for example 0.90 / 0.75 = 1.2.
            FormUtil.SetNumericUpDown(SlopeNumericUpDown, epsilonTop / epsilonBottom);
            FormUtil.SetNumericUpDown(EmissivityNumericUpDown, epsilonTop);
        }

        private bool SmartRatioMeasurementActive
        {
            get { return smartRatioMeasurementActive; }
            set
            {
                // Skipping unchanged values avoids redundant UI updates and a redundant
                // Control_ValueChanged call.
                if (smartRatioMeasurementActive == value) return;
                smartRatioMeasurementActive = value;
                if (smartRatioMeasurementActive)
                {
                    SmartRatioMeaserentOnOffButton.Text = Strings.ON.Get();
                    SmartRatioMeaserentOnOffButton.BackColor = System.Drawing.Color.LightGreen;
                    // While active, emissivity and slope come from smart ratio measurement, so
                    // manual entry is blocked.
                    EmissivityNumericUpDown.Enabled = false;
                    SlopeNumericUpDown.Enabled = false;
                }
                else
                {
                    SmartRatioMeaserentOnOffButton.Text = Strings.OFF.Get();
                    SmartRatioMeaserentOnOffButton.BackColor = System.Drawing.SystemColors.Control;
                    EmissivityNumericUpDown.Enabled = true;
                    SlopeNumericUpDown.Enabled = true;
                }
                // The handler receives a null sender and null event args here.
                Control_ValueChanged(null, null);
            }
        }

        private void SmartRatioMeaserentOnOffButton_Click(object sender, EventArgs e)
        {
            SmartRatioMeasurementActive = !SmartRatioMeasurementActive;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
