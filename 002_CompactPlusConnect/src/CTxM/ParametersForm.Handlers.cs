/*
 * Event handlers for the CTxM parameters dialog. Most control changes go to Control_ValueChanged,
 * which writes to the device only when auto apply is on and the dialog is not being filled
 * programmatically, and which throttles writes through the shared lastValuesApplied and
 * applySheduled fields. The two field calibration sections work the same way: one or two
 * set/actual point pairs are turned into a gain and offset for the ratio or user calibration
 * controls, and a four-series chart is redrawn. IO pin mode changes enable or disable the
 * emissivity, ambient and transmitted radiation inputs and label which pin supplies them. The
 * isFillingDialog flag is shared across handlers so that changes made while loading the dialog do
 * not trigger writes back to the device.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using CompactPlusConnect.Util;

using PyrometerCommunication.CTxM;
using PyrometerCommunication.Devices;
using System.Globalization;


namespace CompactPlusConnect.CTxM {
    /// <summary>
    /// Parameters Form of the CTxM. 
    /// You can set values of these on a CTxM Device.
    /// </summary>
    public partial class ParametersForm : Form {

        private void AveragingModeComboBox_SelectedIndexChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Sends checksum checkbox changes into the shared, throttled apply path.
        /// </summary>
        private void CheckSumCheckBox_CheckedChanged_1(object sender, EventArgs e) {
            Control_ValueChanged(sender, e);
        }

        private void ioPinControl2_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Update the processTemperature in the UI
        /// </summary>
        private void TemperatureUpdateTimer_Tick(object sender, EventArgs e) {
            // Runs on every timer tick and reads the process temperature straight from the device,
            // showing it with one decimal; for example, 812.34 is shown as "812.3".
            ProcessTemperatureTextBpx.Text = ctxMDevice.GetTProc().ToString("0.0");
        }

        private void FactoryDefaultButton_Click(object sender, EventArgs e) {
            bool success = ctxMDevice.ResetFactoryDefault();
            // The dialog is refilled only when the reset succeeds, so the controls then show the
            // restored values; if the reset fails, the controls keep what the user entered.
            if (success) FillDialog();
        }

        private void VisualAlarmRangesSourceComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Saves the current flag and restores it afterwards instead of clearing it, so a fill
            // already in progress stays suppressed when this handler runs inside it.
            var isFillingDialog = this.isFillingDialog;
            this.isFillingDialog = true;
            // The combo box index is cast straight to Source, so the order of the combo box items
            // must match the order of the enum.
            var sourceIndex = (Source)VisualAlarmRangesSourceComboBox.SelectedIndex;
            // Control changes raised while the alarm entries are refilled see isFillingDialog set,
            // so they do not apply anything.
            FillAlarmEntries(ctxMDevice.ctxMConfiguration.VisualAlarm, sourceIndex);
            this.isFillingDialog = isFillingDialog;
            // A single apply is requested for the source change itself, after the flag has been
            // restored.
            Control_ValueChanged(sender, e);
        }

        private void HoldModeCombobox_SelectedIndexChanged(object sender, EventArgs e) {
            Control_ValueChanged(sender, e);
            bool holdTime, hysteresis;
            // Off disables both groups, Peak and Valley enable only the hold time inputs, and
            // AdvPeak and AdvValley enable only the threshold and hysteresis inputs.
            switch((HoldMode)HoldModeCombobox.SelectedIndex) {
                case HoldMode.Off:
                    holdTime = false;
                    hysteresis = false;
                    break;
                case HoldMode.Peak:
                case HoldMode.Valley:
                    holdTime = true;
                    hysteresis = false;
                    break;
                case HoldMode.AdvPeak:
                case HoldMode.AdvValley:
                    holdTime = false;
                    hysteresis = true;
                    break;
                // An index outside the known modes disables both groups and asserts in debug
                // builds.
                default:
                    holdTime = false;
                    hysteresis = false;
                    Debug.Assert(false);
                    break;
            }
            HoldtimeLabel.Enabled = holdTime;
            holdtimeNumericUpDown.Enabled = holdTime;
            holdInfiniteTimeCheckBox.Enabled = holdTime;

            holdThresholdUnitLabel.Enabled = hysteresis;
            HoldThresholdNumericUpDown.Enabled = hysteresis;
            holdHysteresisUnitLabel.Enabled = hysteresis;
            HoldHysteresisNumericUpDown.Enabled = hysteresis;
        }

        private void holdInfiniteTimeCheckBox_CheckedChanged(object sender, EventArgs e) {
            Control_ValueChanged(sender, e);
            // Hold time entry is disabled while infinite hold is checked, and enabled again when
            // it is unchecked.
            holdtimeNumericUpDown.Enabled = !holdInfiniteTimeCheckBox.Checked;
        }

        private void EmissivityNumericUpDown_ValueChanged(object sender, EventArgs e) {
            Control_ValueChanged(sender, e);
        }

        /// <summary>
        /// Have to call this to auto apply.
        /// Call Apply if auto apply enabled or show to dialog to do.
        /// Delay for apply to not overspam messages.
        /// </summary>
        public void Control_ValueChanged(object sender, EventArgs e) {
            // Nothing is sent when auto apply is off or while the dialog is filling; the user must
            // apply by hand in that case.
            if (state.Preferences.AutoApply && !isFillingDialog) {
                // Throttle: the first change applies at once, and a change within DELAY ms of the
                // last apply schedules one retry. Further changes in that window only return,
                // because applySheduled is already set. The retry then re-runs this check.
                if ((DateTime.Now - lastValuesApplied).TotalMilliseconds < DELAY) {
                    if (!applySheduled) {
                        applySheduled = true;
                        // The continuation re-enters this method on the UI thread after DELAY ms;
                        // by then the time check normally passes and Apply runs.
                        Task.Delay(DELAY).ContinueWith(i => BeginInvoke((Action)(() => {
                            // The flag is cleared before re-entering, so if the retry still falls
                            // inside the window it can schedule another one.
                            applySheduled = false;
                            Control_ValueChanged(sender, e);
                        })));
                    }
                    return;
                } else {
                    // The timestamp is taken before Apply, so the throttle window is measured from
                    // when the apply starts.
                    lastValuesApplied = DateTime.Now;
                    Apply(false);
                }
            }
        }

        private void SetAsDafaultButton_Click(object sender, EventArgs e) {
            // Pushes the values currently in the dialog to the device first, so the stored default
            // matches what the dialog shows.
            Apply(false);
            bool success = ctxMDevice.SetAsFactoryDefault();
            if (!success) {
                MessageBox.Show("Error when setting as Default.");
            }
        }

        private void AveragingModeComboBox_SelectedIndexChanged_1(object sender, EventArgs e) {
            // The smart averaging threshold is editable only when Adaptive averaging is selected.
            bool enabled = AveragingModeComboBox.SelectedIndex == (int)AverageMode.Adaptive;
            SmartAveragingThresholdNumericUpDown.Enabled = enabled;
            smartAveragingHysteresisUnitLabel.Enabled = enabled;
            Control_ValueChanged(sender, e);
        }

        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e) {
            // Both '.' and ',' are turned into the current culture's decimal separator; for
            // example, under a culture using ',' the key '.' enters ','.
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(',')) { // replaces character with current decimal seperator
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            }
        }

        private void FieldCalibrationModeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            Control_ValueChanged(sender, e);
            // The index is cast straight to FieldCalibrationMode, so the order of the combo box
            // items must match the order of the enum.
            var selectedMode = (FieldCalibrationMode)fieldCalibrationModeComboBox.SelectedIndex;
            switch(selectedMode) {
                case FieldCalibrationMode.Manual:
                    // Manual hides the chart and both point inputs; the gain and offset stay as
                    // they were typed.
                    fieldCalibrationChart.Visible = false;
                    p1FieldCalibrationGroupBox.Visible = false;
                    p2FieldCalibrationGroupBox.Visible = false;
                    //not changing the Ratio Gain/Offset
                    break;
                case FieldCalibrationMode.OnePoint:
                    fieldCalibrationChart.Visible = true;
                    p1FieldCalibrationGroupBox.Visible = true;
                    p2FieldCalibrationGroupBox.Visible = false;
                    break;
                case FieldCalibrationMode.TwoPoint:
                    fieldCalibrationChart.Visible = true;
                    p1FieldCalibrationGroupBox.Visible = true;
                    p2FieldCalibrationGroupBox.Visible = true;
                    break;
                default:
                    // An index outside the three modes throws.
                    throw new ArgumentException();
            }
        }

        private void FieldCalibrationPoints_ValueChanged(object sender, EventArgs e) {
            var selectedMode = (FieldCalibrationMode)fieldCalibrationModeComboBox.SelectedIndex;
            // Chart visibility is synced again on every point change, not only when the mode
            // changes.
            fieldCalibrationChart.Visible = selectedMode != FieldCalibrationMode.Manual;
            // There is no default branch, so Manual and unknown indices leave the gain and offset
            // unchanged.
            switch (selectedMode) {
                case FieldCalibrationMode.Manual:
                    break;
                case FieldCalibrationMode.OnePoint:
                    p1FieldCalChanged();
                    break;
                case FieldCalibrationMode.TwoPoint:
                    p2FieldCalChanged();
                    break;
            }
        }

        private void p1ChangedUpdateChart() {
            // p1 update chart
            decimal actualX = p1SetNumericUpDown.Value;
            // Series 0 is the reference line where output equals set value, and series 2 marks the
            // set point on it.
            DataPointCollection rangeAreaY = fieldCalibrationChart.Series[0].Points;
            DataPointCollection actualValues = fieldCalibrationChart.Series[2].Points;
            MakeLineWithOnePoint(rangeAreaY, actualValues, actualX, actualX);
            // temperature output
            DataPointCollection areaY = fieldCalibrationChart.Series[1].Points;
            // Series 1 is the line through the measured (actual) values, and series 3 marks the
            // measured point, plotted at the set value's x position.
            DataPointCollection distiValues = fieldCalibrationChart.Series[3].Points;
            MakeLineWithOnePoint(areaY, distiValues, actualX, p1ActualNumericUpDown.Value);
            fieldCalibrationChart.Update();
        }

        private void p1FieldCalChanged() {
            p1ChangedUpdateChart();
            // one point calibration does not change the ratio calibration
            CTxMFormUtil.SetNumericUpDown(GainDistiNumericUpDown, 1.0);
            CTxMFormUtil.SetNumericUpDown(OffsetDistiNumericUpDown, p1SetNumericUpDown.Value - p1ActualNumericUpDown.Value);
        }

        private void p2FieldCalChanged() {
            p2ChangedUpdateChart();
            // Gain and Offset clamp their results to these controls' Minimum and Maximum, so the
            // direct Value assignments stay within range.
            GainDistiNumericUpDown.Value = Gain(p1SetNumericUpDown.Value, p1ActualNumericUpDown.Value, p2SetNumericUpDown.Value, p2ActualNumericUpDown.Value);
            OffsetDistiNumericUpDown.Value = Offset(p1SetNumericUpDown.Value, p1ActualNumericUpDown.Value, p2SetNumericUpDown.Value, p2ActualNumericUpDown.Value);
        }

        private void p2ChangedUpdateChart() {
            // Both lines use the set values as x positions; only the y values differ between the
            // reference line and the measured line.
            decimal p1x = p1SetNumericUpDown.Value;
            decimal p2x = p2SetNumericUpDown.Value;
            DataPointCollection rangeAreaY = fieldCalibrationChart.Series[0].Points;
            DataPointCollection actualValues = fieldCalibrationChart.Series[2].Points;
            MakeLineWithTwoPoints(rangeAreaY, actualValues, p1x, p1x, p2x, p2x);
            // temperature output
            DataPointCollection areaY = fieldCalibrationChart.Series[1].Points;
            DataPointCollection distiValues = fieldCalibrationChart.Series[3].Points;
            MakeLineWithTwoPoints(areaY, distiValues, p1x, p1ActualNumericUpDown.Value, p2x, p2ActualNumericUpDown.Value);
            fieldCalibrationChart.Update();
        }

        private decimal Gain(decimal p1x, decimal p1y, decimal p2x, decimal p2y) {
            // Equal set values would divide by zero, so a neutral gain of 1 is returned instead.
            if(p2x - p1x == 0) return 1;
            // Slope of measured against set; for example, (100,110) and (200,205) give 95 / 100 =
            // 0.95. The result is then clamped to the gain control's range.
            decimal val = (p2y - p1y) / (p2x - p1x);
            if(val < GainDistiNumericUpDown.Minimum)
                return GainDistiNumericUpDown.Minimum;
            else if(val > GainDistiNumericUpDown.Maximum)
                return GainDistiNumericUpDown.Maximum;
            else
                return val;
        }

        private decimal Offset(decimal p1x, decimal p1y, decimal p2x, decimal p2y) {
            // Equal set values would divide by zero, so a neutral offset of 0 is returned instead.
            if(p2x - p1x == 0) return 0;
            // Offset is the negated intercept of the line through (p1x,p1y) and (p2x,p2y): -y at x = 0,
            // matching the set − actual sign of the one-point path.
            // Example: (100,110) and (200,205) give slope 0.95 and offset 0.95*100 - 110 = -15. The
            // result is clamped to the offset control's range so assigning it cannot throw.
            decimal val = (p2y - p1y) / (p2x - p1x) * p1x - p1y;
            if(val < OffsetDistiNumericUpDown.Minimum)
                return OffsetDistiNumericUpDown.Minimum;
            else if(val > OffsetDistiNumericUpDown.Maximum)
                return OffsetDistiNumericUpDown.Maximum;
            else
                return val;
        }

        private void UserFieldCalModeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            Control_ValueChanged(sender, e);
            // Mirrors the distinct calibration mode handler, but for the user calibration controls
            // and chart.
            var selectedMode = (FieldCalibrationMode)UserFieldCalModeComboBox.SelectedIndex;
            switch (selectedMode) {
                case FieldCalibrationMode.Manual:
                    UserFieldCalChart.Visible = false;
                    UserFieldCalP1GroupBox.Visible = false;
                    UserFieldCalP2GroupBox.Visible = false;
                    //not changing the Ratio Gain/Offset
                    break;
                case FieldCalibrationMode.OnePoint:
                    UserFieldCalChart.Visible = true;
                    UserFieldCalP1GroupBox.Visible = true;
                    UserFieldCalP2GroupBox.Visible = false;
                    break;
                case FieldCalibrationMode.TwoPoint:
                    UserFieldCalChart.Visible = true;
                    UserFieldCalP1GroupBox.Visible = true;
                    UserFieldCalP2GroupBox.Visible = true;
                    break;
                default:
                    // An index outside the three modes throws.
                    throw new ArgumentException();
            }

        }

        private void UserFieldCalibrationPoints_ValueChanged(object sender, EventArgs e) {
            var selectedMode = (FieldCalibrationMode)UserFieldCalModeComboBox.SelectedIndex;
            // Chart visibility is synced again on every user point change.
            UserFieldCalChart.Visible = selectedMode != FieldCalibrationMode.Manual;
            // Dispatches only for OnePoint and TwoPoint; other indices change nothing.
            switch (selectedMode) {
                case FieldCalibrationMode.Manual:
                    break;
                case FieldCalibrationMode.OnePoint:
                    UserFieldCalP1Changed();
                    break;
                case FieldCalibrationMode.TwoPoint:
                    UserFieldCalP2Changed();
                    break;
            }

        }

        private void UserP1ChangedUpdateChart() {
            // p1 update chart
            decimal x1 = UserFieldCalP1SetNumericUpDown.Value;
            // Same series layout as the distinct chart: 0 and 2 are the reference line and its
            // point, 1 and 3 are the measured line and its point.
            DataPointCollection rangeAreaY = UserFieldCalChart.Series[0].Points;
            DataPointCollection actualValues = UserFieldCalChart.Series[2].Points;
            MakeLineWithOnePoint(rangeAreaY, actualValues, x1, x1);
            // temperature output
            DataPointCollection areaY = UserFieldCalChart.Series[1].Points;
            DataPointCollection distiValues = UserFieldCalChart.Series[3].Points;
            MakeLineWithOnePoint(areaY, distiValues, x1, UserFieldCalP1ActualNumericUpDown.Value);
            UserFieldCalChart.Update();
        }

        /// <summary>
        /// Fills the points with a line through (x1,y1) and the draw points with (x1,y1).
        /// </summary>
        private void MakeLineWithOnePoint(DataPointCollection points, DataPointCollection drawPoints, decimal x1, decimal y1) {
            // Draws a slope-1 line through the point that reaches 20 below and 120 above it; for
            // example, (500,495) gives (480,475), (500,495), (600,595) and (620,615).
            renewSeriesValues(points, 
                x1 - 20, y1 - 20,
                x1, y1, 
                x1 + 100, y1 + 100,
                x1 + 120, y1 + 120);
            // The marker series holds only the single point.
            renewSeriesValues(drawPoints,
                x1, y1);
        }

        /// <summary>
        /// Fills the points with a line through (x1,y1) and (x2, y2) and the draw points with both points.
        /// </summary>
        private void MakeLineWithTwoPoints(DataPointCollection points, DataPointCollection drawPoints, decimal x1, decimal y1, decimal x2, decimal y2) {
            // Equal x values would divide by zero, so the one-point drawing is used instead.
            if (x2-x1 == 0) {
                MakeLineWithOnePoint(points, drawPoints, x1, y1);
                return;
            }
            // The line reaches 20 beyond each point along the slope; for example, (100,110) and
            // (200,205) with m = 0.95 give (80,91), (100,110), (200,205) and (220,224).
            decimal m = (y2 - y1) / (x2 - x1);
            renewSeriesValues(points,
                x1 - 20, y1 - 20 * m,
                x1, y1,
                x2, y2,
                x2 + 20, y2 + 20 * m);
            renewSeriesValues(drawPoints,
                x1, y1, x2, y2);
        }

        /// <summary>
        /// Clears the old values and sets the new values.
        /// </summary>
        /// <param name="points">the points of the series</param>
        /// <param name="data">x and y values in pairs</param>
        private void renewSeriesValues(DataPointCollection points, params object[] data) {
            // Values must come as x,y pairs; an odd count throws, and the message lists the data
            // that was passed.
            if(data.Length % 2 != 0) { //must have pairs of x,y
                throw new ArgumentException("data must have even length but didn't, "+ string.Join(",", data));
            }
            // The series is cleared first so it holds only the new points, not points left over
            // from an earlier mode.
            points.Clear();
            for (int i = 0; i < data.Length; i+= 2) {
                // Decimal values are passed boxed as objects to AddXY.
                points.AddXY(data[i], data[i + 1]);
            }
        }

        private void UserFieldCalP1Changed() {
            UserP1ChangedUpdateChart();
            // one point calibration does not change the ratio calibration
           CTxMFormUtil.SetNumericUpDown(FieldCalibrationGainNumericUpDown, 1.0);
           CTxMFormUtil.SetNumericUpDown(FieldCalibrationOffsetNumericUpDown, UserFieldCalP1SetNumericUpDown.Value - UserFieldCalP1ActualNumericUpDown.Value);
        }

        private void UserFieldCalP2Changed() {
            UserP2ChangedUpdateChart();
            // Goes through CTxMFormUtil.SetNumericUpDown, whereas p2FieldCalChanged assigns Value
            // directly; both use the clamped Gain and Offset results.
            CTxMFormUtil.SetNumericUpDown(FieldCalibrationGainNumericUpDown, Gain(UserFieldCalP1SetNumericUpDown.Value, UserFieldCalP1ActualNumericUpDown.Value, UserFieldCalP2SetNumericUpDown.Value, UserFieldCalP2ActualNumericUpDown.Value));
            CTxMFormUtil.SetNumericUpDown(FieldCalibrationOffsetNumericUpDown, Offset(UserFieldCalP1SetNumericUpDown.Value, UserFieldCalP1ActualNumericUpDown.Value, UserFieldCalP2SetNumericUpDown.Value, UserFieldCalP2ActualNumericUpDown.Value));
        }

        private void UserP2ChangedUpdateChart() {
            // x positions come from the set values, exactly as in p2ChangedUpdateChart.
            decimal x1 = UserFieldCalP1SetNumericUpDown.Value;
            decimal x2 = UserFieldCalP2SetNumericUpDown.Value;
            DataPointCollection rangeAreaY = UserFieldCalChart.Series[0].Points;
            DataPointCollection actualValues = UserFieldCalChart.Series[2].Points;
            MakeLineWithTwoPoints(rangeAreaY, actualValues, x1, x1, x2, x2);
            // temperature output
            DataPointCollection areaY = UserFieldCalChart.Series[1].Points;
            DataPointCollection distiValues = UserFieldCalChart.Series[3].Points;
            MakeLineWithTwoPoints(areaY, distiValues, x1, UserFieldCalP1ActualNumericUpDown.Value, x2, UserFieldCalP2ActualNumericUpDown.Value);
            UserFieldCalChart.Update();
        }

        private void lastValueFieldCalibrationButton_Click(object sender, EventArgs e) {
            // The stored distinct field calibration from the device configuration is offered for
            // restoring, with the offset shown to one decimal and the gain to four.
            var defaultFieldCalibration = ctxMDevice.ctxMConfiguration.DefaultDistiFieldCalibration;
            var text = "Set last Values? ";
            text += "\n Ratio Offset = " + defaultFieldCalibration.Offset.ToString("0.0");
            text += "\n Ratio Gain = " + defaultFieldCalibration.Gain.ToString("0.0000");
            var result = MessageBox.Show(text, "Confirmation", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes) {
                // The values are copied only when the user answers Yes; the doubles are cast to
                // decimal for the controls.
                GainDistiNumericUpDown.Value = (decimal)defaultFieldCalibration.Gain;
                OffsetDistiNumericUpDown.Value = (decimal)defaultFieldCalibration.Offset;
            }
        }

        private void TransmissionNumericUpDown_ValueChanged(object sender, EventArgs e) {
            Control_ValueChanged(sender, e);
        }

        /// <summary>
        /// Changes the Toggle State when pressed
        /// ImageIndex = 0 means the button is not toggled
        /// ImageIndex = 1 means the button is toggled
        /// </summary>
        private void PanelLockButton_Click(object sender, EventArgs e) {
            // Cycles the image index 0 → 1 → 0, so each click flips the lock state.
            PanelLockButton.ImageIndex = (PanelLockButton.ImageIndex + 1) % 2;
            // Text follows the new index: 0 shows the unlocked string and 1 the locked string.
            PanelLockButton.Text = (PanelLockButton.ImageIndex == 0) ?
                Strings.PANEL_UNLOCKED.Get() : Strings.PANEL_LOCKED.Get();
            Control_ValueChanged(sender, e);
        }

        /// <summary>
        /// Apply the selected baudrate
        /// </summary>
        private void baudrateComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // This bypasses Control_ValueChanged, so outside of filling the baud rate is sent at
            // once even when auto apply is off.
            if (isFillingDialog) return;
            // Turns the combo box index into a baud rate through a lookup table.
            var baudrate = BaudrateComboBoxIndexToBaudrate.GetValue(this.baudrateComboBox.SelectedIndex);
            bool success = ctxMDevice.SetBaudrate(baudrate, false);
        }

        /// <summary>
        /// Checks if one IOPin mode has been changed and changes the Ratio Gain/Offset Control accordingly
        /// Also does the s-wire mode checks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IOPinControl_ModeChanged(object sender, EventArgs e) {
            // Skipped while filling, so the enable states here only follow changes made by the
            // user.
            if (isFillingDialog) return;

            //S-Wire Mode Detection
            bool enableEmissivity = true;
            // Emissivity entry is disabled as soon as any of the three pins is set to analog
            // emissivity.
            enableEmissivity &= (ioPinControl1.GetIOMode() != IOPinFunction.AnalogEmissivity);
            enableEmissivity &= (ioPinControl2.GetIOMode() != IOPinFunction.AnalogEmissivity);
            enableEmissivity &= (ioPinControl3.GetIOMode() != IOPinFunction.AnalogEmissivity);
            EmissivityNumericUpDown.Enabled = enableEmissivity;

            bool enableAmbientFix = true;
            int pinMode = 0;
            // Later pins override earlier ones, so pinMode ends as the highest-numbered pin in
            // ambient mode; for example, pins 1 and 3 both in that mode show 3.
            if (ioPinControl1.GetIOMode() == IOPinFunction.AmbientTemperature) { enableAmbientFix = false; pinMode = 1; }
            if (ioPinControl2.GetIOMode() == IOPinFunction.AmbientTemperature) { enableAmbientFix = false; pinMode = 2; }
            if (ioPinControl3.GetIOMode() == IOPinFunction.AmbientTemperature) { enableAmbientFix = false; pinMode = 3; }

            // An external ambient source on a pin disables both the ambient mode choice and the
            // fixed value entry.
            AmbientTemperatureModeComboBox.Enabled = enableAmbientFix;
            FixedAmbientNumericUpDown.Enabled = enableAmbientFix;
            ExternalAmbientTemperatureLabel.Text = (!enableAmbientFix) ? Strings.FIXED_AMBIENT_TEMPERATURE_EXTERNAL_ON.Get(pinMode) :Strings.FIXED_AMBIENT_TEMPERATURE_EXTERNAL_OFF.Get();

            bool enableTransmTempFix = true;
            // pinMode is reused; any value left over from the ambient checks only matters if no
            // pin is in transmitted radiation mode, and in that case the label does not use it.
            if (ioPinControl1.GetIOMode() == IOPinFunction.TransmittedRadiation) { enableTransmTempFix = false; pinMode = 1; }
            if (ioPinControl2.GetIOMode() == IOPinFunction.TransmittedRadiation) { enableTransmTempFix = false; pinMode = 2; }
            if (ioPinControl3.GetIOMode() == IOPinFunction.TransmittedRadiation) { enableTransmTempFix = false; pinMode = 3; }

            TransmissionRadiationFixTemperatureNumericUpDown.Enabled = enableTransmTempFix;
            // The label names the pin supplying transmitted radiation, or shows the off text.
            TransmittedRatiationExternalLabel.Text = (!enableTransmTempFix) ? Strings.TRANSMITTED_RADIATION_EXTERNAL_ON.Get(pinMode) : Strings.TRANSMITTED_RADIATION_EXTERNAL_OFF.Get();
        }

        private void AmbientTemperatuereModeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            AmbientTemperatureSource newMode = (AmbientTemperatureSource)AmbientTemperatureModeComboBox.SelectedIndex;
            // The fixed ambient value is editable only when the Fixed source is selected.
            FixedAmbientNumericUpDown.Enabled = (newMode == AmbientTemperatureSource.Fixed);
            Control_ValueChanged(sender, e);
        }

        private void Relay1SourceComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // The new source is written into the configuration before FillRelays, so the refill
            // uses the new source.
            ctxMDevice.ctxMConfiguration.Relay1.Source = Relay1SourceComboBox.Get<Source>();
            FillRelays(ctxMDevice.ctxMConfiguration);
            Control_ValueChanged(sender, e);
        }

        private void Relay2SourceComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Same order as relay 1: update the source, refill the relays, then request an apply.
            ctxMDevice.ctxMConfiguration.Relay2.Source = Relay2SourceComboBox.Get<Source>();
            FillRelays(ctxMDevice.ctxMConfiguration);
            Control_ValueChanged(sender, e);
        }

        private void relaisGroupBox_CollapseBoxClickedEvent(object sender) {
            // Stores the collapse state in preferences.
            state.Preferences.CTxMRelaisCollapsed = RelaysGroupBox.IsCollapsed;
        }

        private void ParametersForm_Shown(object sender, EventArgs e) {
            // When the form is shown, syncs the fixed ambient input with the configuration, since
            // no selection change has fired yet at that point.
            FixedAmbientNumericUpDown.Enabled = (ctxMDevice.ctxMConfiguration.AmbientTemperatureMode == AmbientTemperatureSource.Fixed);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The designer components are disposed only on an explicit dispose, not when called
            // from a finalizer.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
