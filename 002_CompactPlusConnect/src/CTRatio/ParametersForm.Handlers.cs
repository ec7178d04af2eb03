/*
 * Event handlers for a ratio pyrometer's parameter dialog, which mirror control changes to the
 * device and keep dependent controls in step. Most handlers first call Control_ValueChanged. That
 * method applies the dialog through Apply(false) only when auto-apply is on and isFillingDialog is
 * false, and it throttles repeated applies. A timer refreshes the live temperature read-outs from
 * ratioDevice. Two parallel field-calibration sections, one using the Disti controls and one using
 * the User controls, turn one or two reference points into gain and offset values for ratio, T1
 * and T2. Each section plots those points on its chart, using series 0–3 for lines and series 4–7
 * for the points themselves.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PyrometerCommunication.CTRatio;
using CompactPlusConnect.Util;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading.Tasks;
using System.Media;
using System.Globalization;

namespace CompactPlusConnect.CTRatio
{
	public partial class ParametersForm : Form
	{

		private void TemperatureUpdateTimer_Tick(object sender, EventArgs e)
		{
			RatioTemperatureTextBpx.Text = ConvertUtil.CelsiusToFahrenheit(ratioDevice.GetTRatio(), fahrenheit).ToString("0.0");
			WideBandTemperatureTextBox.Text = ConvertUtil.CelsiusToFahrenheit(ratioDevice.GetT1(), fahrenheit).ToString("0.0");
			NarrowBandTemperatureTextBox.Text = ConvertUtil.CelsiusToFahrenheit(ratioDevice.GetT2(), fahrenheit).ToString("0.0");
			AttenuationTextBox.Text = ratioDevice.GetAttenuation().ToString("0.0");
		}

		private void FactoryDefaultButton_Click(object sender, EventArgs e)
		{
            bool isSet = ratioDevice.ResetFactoryDefault();
            // The dialog is refilled from the device only when the reset reports success. On
            // failure the controls keep their current values.
            if(isSet)FillDialog();

		}

		private void VisualAlarmRangesSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool temp_isFillingDialog = isFillingDialog;
			isFillingDialog = true;
			Source source = VisualAlarmRangesSourceComboBox.Get<Source>();
			FillAlarmEntries(ratioDevice.ratioConfiguration.VisualAlarm, source);
			isFillingDialog = temp_isFillingDialog;
			Control_ValueChanged(sender, e);
		}

		private void MaxAttenuationComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			Control_ValueChanged(sender, e);

			// The fixed-attenuation panel appears only when the Fixed mode is selected and is
			// hidden for every other mode.
			MaxAttenuationFixedPanel.Visible =  MaxAttenuationComboBox.Get<MaxAttenuationMode>() == MaxAttenuationMode.Fixed;
		}
		private void MinAttnModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			Control_ValueChanged(sender, e);
			// The fixed-value panel is visible only when the selected mode is Fixed.
			FixedMinAttnPanel.Visible = MinAttenuationComboBox.Get<MaxAttenuationMode>() == MaxAttenuationMode.Fixed;
		}

		private void HoldModeCombobox_SelectedIndexChanged(object sender, EventArgs e)
		{
			Control_ValueChanged(sender, e);

			// Every branch of the switch assigns both flags, including the default branch, so both
			// are definitely set before they are used below.
			bool timeHoldMode;
			bool thresholdHoldMode;

			switch(HoldModeCombobox.Get<HoldMode>())
			{
				// Unknown modes are handled like Off, so all hold inputs are disabled.
				default:
				case HoldMode.Off:
					timeHoldMode = false;
					thresholdHoldMode = false;
					break;
				// Peak and valley hold use the hold time, while advanced modes use threshold and
				// hysteresis.
				case HoldMode.Peak:
				case HoldMode.Valley:
					timeHoldMode = true;
					thresholdHoldMode = false;
					break;
				case HoldMode.AdvPeak:
				case HoldMode.AdvValley:
					timeHoldMode = false;
					thresholdHoldMode = true;
					break;
			}

			// Hold-time controls and threshold/hysteresis controls are never enabled together.
			// With Off, both groups are disabled.
			HoldtimeLabel.Enabled = timeHoldMode;
			holdtimeNumericUpDown.Enabled = timeHoldMode;
			holdInfiniteTimeCheckBox.Enabled = timeHoldMode;

			holdThresholdUnitLabel.Enabled = thresholdHoldMode;
			HoldThresholdNumericUpDown.Enabled = thresholdHoldMode;
			holdHysteresisUnitLabel.Enabled = thresholdHoldMode;
			HoldHysteresisNumericUpDown.Enabled = thresholdHoldMode;

		}

		private void holdInfiniteTimeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Control_ValueChanged(sender, e);
			// A checked "infinite" box disables the hold-time entry. Unchecking it re-enables the
			// entry even if the current hold mode had disabled it.
			holdtimeNumericUpDown.Enabled = !holdInfiniteTimeCheckBox.Checked;
		}

        private void CalcAndSetEmissivity2()
        {
            // The second emissivity is the emissivity divided by the slope, shown with three
            // decimals. For example, 0.95 / 0.90 gives "1.056". This requires a nonzero slope,
            // because decimal division by zero throws.
            emissivity2TextBox.Text = (EmissivityNumericUpDown.Value / SlopeNumericUpDown.Value).ToString("0.000");
        }

        private void EmissivityNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            Control_ValueChanged(sender, e);
            CalcAndSetEmissivity2();
        }

        private void SlopeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            Control_ValueChanged(sender, e);
            CalcAndSetEmissivity2();
        }

		public void Control_ValueChanged(object sender, EventArgs e)
		{
			// Nothing is applied while auto-apply is off or while the dialog is being filled from
			// code.
			if (state.Preferences.AutoApply && !isFillingDialog)
			{
				// Changes that arrive within DELAY of the last apply are merged. Only one delayed
				// retry is queued, and that retry applies on the UI thread once DELAY has passed.
				if ((DateTime.Now - lastValuesApplied).TotalMilliseconds < DELAY)
				{
					if (!applySheduled)
					{
						applySheduled = true;
						// Task.Delay continues on a pool thread, so BeginInvoke moves the retry
						// onto the UI thread. The retry clears the flag and re-enters this method,
						// which checks the time again. If another apply happened in the meantime,
						// the retry schedules itself once more.
						Task.Delay(DELAY).ContinueWith((x) => BeginInvoke((Action)(() =>
						{
							applySheduled = false;
							Control_ValueChanged(sender, e);
						})));
					}

					return;
				}

				// The timestamp is taken before Apply, so the next change is measured from the
				// start of this apply.
				lastValuesApplied = DateTime.Now;
				Apply(false);
			}
		}

		private void SetAsDafaultButton_Click(object sender, EventArgs e)
		{
			// The dialog is applied before SetAsFactoryDefault, so the device call follows the
			// values currently shown. Only a failure produces a message. Success is silent.
			Apply(false);
			bool isSet = ratioDevice.SetAsFactoryDefault();

			if (!isSet)
			{
				MessageBox.Show("Error when setting as Default.");
			}
		}

		private void AveragingModeComboBox_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			// Only the Adaptive averaging mode enables the threshold entry and its unit label.
			bool sma = AveragingModeComboBox.Get<AverageMode>() == AverageMode.Adaptive;
			SmartAveragingThresholdNumericUpDown.Enabled = sma;
			smartAveragingHysteresisUnitLabel.Enabled = sma;
			Control_ValueChanged(sender, e);
		}

		private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Both '.' and ',' are replaced by the first character of the current culture's
			// decimal separator. Either key then enters the separator the control parses. For
			// example, under a culture that uses ',', typing '.' inserts ','.
			if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
			{
				e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
			}
		}

		private void DistiFieldCalibrationModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			Control_ValueChanged(sender, e);
			// In Manual mode the chart and point group boxes are hidden and the six gain/offset
			// controls become editable. In one-point and two-point modes those controls are
			// disabled because the point handlers compute them. Any other mode throws
			// ArgumentException.
			switch (fieldCalibrationModeComboBox.Get<FieldCalibrationMode>())
			{
				case FieldCalibrationMode.Manual:
					DistiFieldCalibrationChart.Visible = false;
					p1FieldCalibrationGroupBox.Visible = false;
					p2FieldCalibrationGroupBox.Visible = false;
					EnableDistiFieldCal(true);
					break;
				case FieldCalibrationMode.OnePoint:
					DistiFieldCalibrationChart.Visible = true;
					p1FieldCalibrationGroupBox.Visible = true;
					p2FieldCalibrationGroupBox.Visible = false;
					EnableDistiFieldCal(false);
					break;
				case FieldCalibrationMode.TwoPoint:
					DistiFieldCalibrationChart.Visible = true;
					p1FieldCalibrationGroupBox.Visible = true;
					p2FieldCalibrationGroupBox.Visible = true;
					EnableDistiFieldCal(false);
					break;
				default:
					throw new ArgumentException();
			}
		}

		private void DistiFieldCalibrationPoints_ValueChanged(object sender, EventArgs e)
		{
			FieldCalibrationMode mode = fieldCalibrationModeComboBox.Get<FieldCalibrationMode>();
			// Manual mode returns without recomputing anything. A mode that is not listed falls
			// through the switch and does nothing.
			DistiFieldCalibrationChart.Visible = !(mode == FieldCalibrationMode.Manual);

			switch (mode)
			{
				case FieldCalibrationMode.Manual:
					return;
				case FieldCalibrationMode.OnePoint:
					p1FieldCalChanged();
					break;
				case FieldCalibrationMode.TwoPoint:
					p2FieldCalChanged();
					break;
			}
		}

		private void p1ChangedUpdateChart()
		{
			decimal p1x = p1SetNumericUpDown.Value;
			// Series 0 is the ideal line, where set equals set. Series 1–3 plot the measured
			// ratio, T1 and T2 against the set value. Series 4–7 hold the matching marker points.
			MakeLineWithOnePoint(DistiFieldCalibrationChart.Series[0].Points, DistiFieldCalibrationChart.Series[4].Points, p1x, p1x);
			MakeLineWithOnePoint(DistiFieldCalibrationChart.Series[1].Points, DistiFieldCalibrationChart.Series[5].Points, p1x, p1ActualRatioNumericUpDown.Value);
			MakeLineWithOnePoint(DistiFieldCalibrationChart.Series[2].Points, DistiFieldCalibrationChart.Series[6].Points, p1x, p1ActualT1NumericUpDown.Value);
			MakeLineWithOnePoint(DistiFieldCalibrationChart.Series[3].Points, DistiFieldCalibrationChart.Series[7].Points, p1x, p1ActualT2NumericUpDown.Value);
			DistiFieldCalibrationChart.Update();
		}

		private void MakeLineWithOnePoint(DataPointCollection points, DataPointCollection drawPoints, decimal x1, decimal y1)
		{
			// Draws a line of slope 1 through (x1, y1), running from 20 below x1 to 120 above it.
			// For example, x1 = 500 and y1 = 510 give the points (480,490), (500,510), (600,610)
			// and (620,630).
			renewSeriesValues(
				points,
				x1-20, y1-20,
				x1, y1,
				x1+100, y1+100,
				x1 + 120, y1 + 120);

			// The marker series is replaced by the single reference point.
			renewSeriesValues(
				drawPoints,
				x1, y1);
		}

		private void MakeLineWithTwoPoints(DataPointCollection points, DataPointCollection drawPoints, decimal x1, decimal y1, decimal x2, decimal y2)
		{
			// When the two set values are equal, no slope can be computed, so the method falls
			// back to the one-point line through the first point.
			if (x2 - x1 == 0)
			{
				MakeLineWithOnePoint(points, drawPoints, x1, y1);
				return;
			}
			decimal f = (y2 - y1) / (x2 - x1);
			// The line is extended 20 units past each point along slope f. For example, (100,110)
			// and (200,205) give f = 0.95 and the points (80,91), (100,110), (200,205) and
			// (220,224).
			renewSeriesValues(
				points,
				x1-20, y1-20*f,
				x1, y1,
				x2, y2,
				x2+20, y2+20*f);
			renewSeriesValues(
				drawPoints,
				x1, y1,
				x2, y2);
		}

		private void renewSeriesValues(DataPointCollection points, params object[] data)
		{
			// The arguments are read as x,y pairs, so an odd count is rejected with all the values
			// listed in the message.
			if (data.Length % 2 != 0)
			{
				throw new ArgumentException("data must have even length but didn't, "+string.Join(",", data));
			}
			// Clearing the collection first makes each call replace the series rather than add to
			// it.
			points.Clear();
			for (int i = 0; i < data.Length; i += 2)
			{
				points.AddXY(data[i], data[i + 1]);
			}
		}

		private void p1FieldCalChanged()
		{
			p1ChangedUpdateChart();
			// A single point fixes only a shift, so each gain is set to 1 and each offset to set
			// minus actual. For example, a set value of 500 with a ratio reading of 510 gives a
			// ratio offset of -10.
			RatioFormUtil.SetNumericUpDown(ratioGainDistiNumericUpDown, 1d);
			RatioFormUtil.SetNumericUpDown(ratioOffsetDistiNumericUpDown, p1SetNumericUpDown.Value - p1ActualRatioNumericUpDown.Value);
			RatioFormUtil.SetNumericUpDown(topGainDistiNumericUpDown, 1d);
			RatioFormUtil.SetNumericUpDown(topOffsetDistiNUmericUpDown, p1SetNumericUpDown.Value - p1ActualT1NumericUpDown.Value);
			RatioFormUtil.SetNumericUpDown(bottomGainDistiNumericUpDown, 1d);
			RatioFormUtil.SetNumericUpDown(bottomOffsetDistiNumericUpDown, p1SetNumericUpDown.Value - p1ActualT2NumericUpDown.Value);
		}

		private void p2FieldCalChanged()
		{
			p2ChangedUpdateChart();
			// These assignments write Value directly rather than going through
			// RatioFormUtil.SetNumericUpDown. They rely on Gain and Offset having clamped the
			// result, because NumericUpDown.Value throws for values outside Minimum and Maximum.
			ratioGainDistiNumericUpDown.Value = Gain(p1SetNumericUpDown.Value, p1ActualRatioNumericUpDown.Value, p2SetNumericUpDown.Value, p2ActualRatioNumericUpDown.Value);
			ratioOffsetDistiNumericUpDown.Value = Offset(p1SetNumericUpDown.Value, p1ActualRatioNumericUpDown.Value, p2SetNumericUpDown.Value, p2ActualRatioNumericUpDown.Value);
			topGainDistiNumericUpDown.Value = Gain(p1SetNumericUpDown.Value, p1ActualT1NumericUpDown.Value, p2SetNumericUpDown.Value, p2ActualT1NumericUpDown.Value);
			topOffsetDistiNUmericUpDown.Value = Offset(p1SetNumericUpDown.Value, p1ActualT1NumericUpDown.Value, p2SetNumericUpDown.Value, p2ActualT1NumericUpDown.Value);
			bottomGainDistiNumericUpDown.Value = Gain(p1SetNumericUpDown.Value, p1ActualT2NumericUpDown.Value, p2SetNumericUpDown.Value, p2ActualT2NumericUpDown.Value);
			bottomOffsetDistiNumericUpDown.Value = Offset(p1SetNumericUpDown.Value, p1ActualT2NumericUpDown.Value, p2SetNumericUpDown.Value, p2ActualT2NumericUpDown.Value);
		}

		private void p2ChangedUpdateChart()
		{
			decimal p1x = p1SetNumericUpDown.Value;
			decimal p2x = p2SetNumericUpDown.Value;
			MakeLineWithTwoPoints(DistiFieldCalibrationChart.Series[0].Points, DistiFieldCalibrationChart.Series[4].Points, p1x, p1x, p2x, p2x);
			MakeLineWithTwoPoints(DistiFieldCalibrationChart.Series[1].Points, DistiFieldCalibrationChart.Series[5].Points, p1x, p1ActualRatioNumericUpDown.Value, p2x, p2ActualRatioNumericUpDown.Value);
			MakeLineWithTwoPoints(DistiFieldCalibrationChart.Series[2].Points, DistiFieldCalibrationChart.Series[6].Points, p1x, p1ActualT1NumericUpDown.Value, p2x, p2ActualT1NumericUpDown.Value);
			MakeLineWithTwoPoints(DistiFieldCalibrationChart.Series[3].Points, DistiFieldCalibrationChart.Series[7].Points, p1x, p1ActualT2NumericUpDown.Value, p2x, p2ActualT2NumericUpDown.Value);
			DistiFieldCalibrationChart.Update();

		}

		private void lastValueFieldCalibrationButton_Click(object sender, EventArgs e)
		{
            FieldCalibration cal = ratioDevice.ratioConfiguration.DefaultDistiFieldCalibration;
            String s = "Set last Values? ";
            // The prompt rounds offsets to one decimal and gains to four. The controls below
            // receive the unrounded values.
            s += "\n Ratio Offset = " + cal.RatioOffset.ToString("0.0");
            s += "\n Ratio Gain = " + cal.RatioGain.ToString("0.0000");
            s += "\n T1 Offset = " + cal.TopOffset.ToString("0.0");
            s += "\n T1 Gain = " + cal.TopGain.ToString("0.0000");
            s += "\n T2 Offset = " + cal.BottomOffset.ToString("0.0");
            s += "\n T2 Gain = " + cal.BottomGain.ToString("0.0000");
            DialogResult result = MessageBox.Show(s, "Confirmation", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // Each value is cast to double and then to decimal before being written. The write
                // throws if a stored value lies outside the control's Minimum and Maximum.
                ratioGainDistiNumericUpDown.Value = (decimal)(double)cal.RatioGain;
                ratioOffsetDistiNumericUpDown.Value = (decimal)(double)cal.RatioOffset;
                topGainDistiNumericUpDown.Value = (decimal)(double)cal.TopGain;
                topOffsetDistiNUmericUpDown.Value = (decimal)(double)cal.TopOffset;
                bottomGainDistiNumericUpDown.Value = (decimal)(double)cal.BottomGain;
                bottomOffsetDistiNumericUpDown.Value = (decimal)(double)cal.BottomOffset;
            }
		}

		private void UserFieldCalibrationModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			Control_ValueChanged(sender, e);
			// Mirrors the Disti mode handler for the User controls. Manual hides the chart and
			// point groups and allows direct editing. The point modes show them and lock the
			// computed fields. An unknown mode throws ArgumentException.
			switch (UserFieldCalModeComboBox.Get<FieldCalibrationMode>())
			{
				case FieldCalibrationMode.Manual:
					UserFieldCalibrationChart.Visible = false;
					UserP1FieldCalGroupBox.Visible = false;
					UserP2GroupBox.Visible = false;
					EnableUserFieldCal(true);
					break;
				case FieldCalibrationMode.OnePoint:
					UserFieldCalibrationChart.Visible = true;
					UserP1FieldCalGroupBox.Visible = true;
					UserP2GroupBox.Visible = false;
					EnableUserFieldCal(false);
					break;
				case FieldCalibrationMode.TwoPoint:
					UserFieldCalibrationChart.Visible = true;
					UserP1FieldCalGroupBox.Visible = true;
					UserP2GroupBox.Visible = true;
					EnableUserFieldCal(false);
					break;
				default:
					throw new ArgumentException();
			}
		}

		private void EnableUserFieldCal(bool e)
		{
			// Passing true (Manual mode) lets the user type gain and offset directly. Passing
			// false reserves these controls for values computed from the points.
			RatioFieldCalibrationOffsetNumericUpDown.Enabled = e;
			RatioFieldCalibrationGainNumericUpDown.Enabled = e;
			TopFieldCalibrationOffsetNumericUpDown.Enabled = e;
			TopFieldCalibrationGainNumericUpDown.Enabled = e;
			BottomFieldCalibrationOffsetNumericUpDown.Enabled = e;
			BottomFieldCalibrationGainNumericUpDown.Enabled = e;
		}

		private void EnableDistiFieldCal(bool e)
		{
			// Same switch as EnableUserFieldCal, applied to the Disti gain and offset controls.
			ratioGainDistiNumericUpDown.Enabled = e;
			ratioOffsetDistiNumericUpDown.Enabled = e;
			topGainDistiNumericUpDown.Enabled = e;
			topOffsetDistiNUmericUpDown.Enabled = e;
			bottomGainDistiNumericUpDown.Enabled = e;
			bottomOffsetDistiNumericUpDown.Enabled = e;
		}

		private void UserFieldCalibrationPoints_ValueChanged(object sender, EventArgs e)
		{
			FieldCalibrationMode mode = UserFieldCalModeComboBox.Get<FieldCalibrationMode>();
			// As in the Disti handler, Manual mode only hides the chart. Modes that are not listed
			// do nothing.
			UserFieldCalibrationChart.Visible = !(mode == FieldCalibrationMode.Manual);

			switch (mode)
			{
				case FieldCalibrationMode.Manual:
					return;
				case FieldCalibrationMode.OnePoint:
					UserP1FieldCalChanged();
					break;
				case FieldCalibrationMode.TwoPoint:
					UserP2FieldCalChanged();
					break;
			}
		}

		private void UserP1ChangedUpdateChart()
		{
			decimal p1x = UserP1SetNumericUpDown.Value;
			// Uses the same series layout as the Disti chart: lines in series 0–3 and markers in
			// series 4–7.
			MakeLineWithOnePoint(UserFieldCalibrationChart.Series[0].Points, UserFieldCalibrationChart.Series[4].Points, p1x, p1x);
			MakeLineWithOnePoint(UserFieldCalibrationChart.Series[1].Points, UserFieldCalibrationChart.Series[5].Points, p1x, UserP1ActualRatioNumericUpDown.Value);
			MakeLineWithOnePoint(UserFieldCalibrationChart.Series[2].Points, UserFieldCalibrationChart.Series[6].Points, p1x, UserP1ActualT1NumericUpDown.Value);
			MakeLineWithOnePoint(UserFieldCalibrationChart.Series[3].Points, UserFieldCalibrationChart.Series[7].Points, p1x, UserP1ActualT2NumericUpDown.Value);
			UserFieldCalibrationChart.Update();
		}

		private void UserP1FieldCalChanged()
		{
			UserP1ChangedUpdateChart();
			// One-point User calibration also fixes each gain at 1 and sets each offset to set
			// minus actual.
			RatioFormUtil.SetNumericUpDown(RatioFieldCalibrationGainNumericUpDown, 1d);
			RatioFormUtil.SetNumericUpDown(RatioFieldCalibrationOffsetNumericUpDown, UserP1SetNumericUpDown.Value - UserP1ActualRatioNumericUpDown.Value);
			RatioFormUtil.SetNumericUpDown(TopFieldCalibrationGainNumericUpDown, 1d);
			RatioFormUtil.SetNumericUpDown(TopFieldCalibrationOffsetNumericUpDown, UserP1SetNumericUpDown.Value - UserP1ActualT1NumericUpDown.Value);
			RatioFormUtil.SetNumericUpDown(BottomFieldCalibrationGainNumericUpDown, 1d);
			RatioFormUtil.SetNumericUpDown(BottomFieldCalibrationOffsetNumericUpDown, UserP1SetNumericUpDown.Value - UserP1ActualT2NumericUpDown.Value);
		}

		private void UserP2FieldCalChanged()
		{
			UserP2ChangedUpdateChart();
			// The clamping inside Gain and Offset uses the ranges of the Disti ratio controls,
			// also for these User targets.
			RatioFieldCalibrationGainNumericUpDown.Value = Gain(UserP1SetNumericUpDown.Value, UserP1ActualRatioNumericUpDown.Value, UserP2SetNumericUpDown.Value, UserP2ActualRatioNumericUpDown.Value);
			RatioFieldCalibrationOffsetNumericUpDown.Value = Offset(UserP1SetNumericUpDown.Value, UserP1ActualRatioNumericUpDown.Value, UserP2SetNumericUpDown.Value, UserP2ActualRatioNumericUpDown.Value);
			TopFieldCalibrationGainNumericUpDown.Value = Gain(UserP1SetNumericUpDown.Value, UserP1ActualT1NumericUpDown.Value, UserP2SetNumericUpDown.Value, UserP2ActualT1NumericUpDown.Value);
			TopFieldCalibrationOffsetNumericUpDown.Value = Offset(UserP1SetNumericUpDown.Value, UserP1ActualT1NumericUpDown.Value, UserP2SetNumericUpDown.Value, UserP2ActualT1NumericUpDown.Value);
			BottomFieldCalibrationGainNumericUpDown.Value = Gain(UserP1SetNumericUpDown.Value, UserP1ActualT2NumericUpDown.Value, UserP2SetNumericUpDown.Value, UserP2ActualT2NumericUpDown.Value);
			BottomFieldCalibrationOffsetNumericUpDown.Value = Offset(UserP1SetNumericUpDown.Value, UserP1ActualT2NumericUpDown.Value, UserP2SetNumericUpDown.Value, UserP2ActualT2NumericUpDown.Value);
		}

		private void UserP2ChangedUpdateChart()
		{
			decimal p1x = UserP1SetNumericUpDown.Value;
			decimal p2x = UserP2SetNumericUpDown.Value;
			// Series 0 passes each set value as both x and y, so it draws the ideal slope-1 line
			// for comparison.
			MakeLineWithTwoPoints(UserFieldCalibrationChart.Series[0].Points, UserFieldCalibrationChart.Series[4].Points, p1x, p1x, p2x, p2x);
			MakeLineWithTwoPoints(UserFieldCalibrationChart.Series[1].Points, UserFieldCalibrationChart.Series[5].Points, p1x, UserP1ActualRatioNumericUpDown.Value, p2x, UserP2ActualRatioNumericUpDown.Value);
			MakeLineWithTwoPoints(UserFieldCalibrationChart.Series[2].Points, UserFieldCalibrationChart.Series[6].Points, p1x, UserP1ActualT1NumericUpDown.Value, p2x, UserP2ActualT1NumericUpDown.Value);
			MakeLineWithTwoPoints(UserFieldCalibrationChart.Series[3].Points, UserFieldCalibrationChart.Series[7].Points, p1x, UserP1ActualT2NumericUpDown.Value, p2x, UserP2ActualT2NumericUpDown.Value);
			UserFieldCalibrationChart.Update();
		}

        private decimal Gain(decimal p1x, decimal p1y, decimal p2x, decimal p2y)
        {
            // Equal set values leave the slope undefined, so the neutral gain of 1 is returned.
            if (p2x - p1x == 0)
            {
                return 1m;
            }
            // The gain is the slope between the two points. For example, (100,110) and (200,205)
            // give 0.95. The result is clamped to the Disti ratio gain control's range.
            decimal gain = (p2y - p1y) / (p2x - p1x);
            if (gain < ratioGainDistiNumericUpDown.Minimum) { return ratioGainDistiNumericUpDown.Minimum; }
            if (gain > ratioGainDistiNumericUpDown.Maximum) { return ratioGainDistiNumericUpDown.Maximum; }
            return gain;
        }

		private decimal Offset(decimal p1x, decimal p1y, decimal p2x, decimal p2y)
        {
            if (p2x - p1x == 0)
            {
                return 0m;
            }
            // Negated intercept of the line through (p1x,p1y) and (p2x,p2y): -y at x = 0, with the
            // set - actual sign of the one-point path. Example: points (100,110) and (200,205)
            // give slope 0.95 and offset 0.95*100 - 110 = -15. When both set points are equal it
            // returns 0 rather than dividing by zero.
            decimal offset = ((p2y - p1y) / (p2x - p1x)) * p1x - p1y;
            // The result is clamped to the range of the Disti ratio offset control, whichever
            // section is the caller.
            if (offset < ratioOffsetDistiNumericUpDown.Minimum) { return ratioOffsetDistiNumericUpDown.Minimum; }
            if (offset > ratioOffsetDistiNumericUpDown.Maximum) { return ratioOffsetDistiNumericUpDown.Maximum; }
            return offset;
        }

        private void ParametersForm_KeyDown(object sender, KeyEventArgs e)
        {
        }

		private void configureSmartRatioMeasurementButton_Click(object sender, EventArgs e)
		{
			SmartRatioMeasurementForm smartRatioMeasurementForm = new SmartRatioMeasurementForm(state, ratioDevice);
			// The dialog result is not used. Slope and ratio mode are read back from
			// ratioDevice.ratioConfiguration whether the dialog was confirmed or cancelled.
			DialogResult dialogResult = smartRatioMeasurementForm.ShowDialog();

			SlopeNumericUpDown.Value = (decimal)(double)ratioDevice.ratioConfiguration.Slope;
			// Checking one radio button in the group unchecks the other. The matching
			// CheckedChanged handler then switches the visible group box.
			if (ratioDevice.ratioConfiguration.DirtyWindowActive)
			{
				SmartRatioRadioButton.Checked = true;
			}
			else
			{
				standardRatioRadioButton.Checked = true;
			}
		}

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
 
        }

        private void standardRatioRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the standard group and hides the smart group without checking the Checked
            // state, then passes the change on for auto-apply.
            standardGroupBox.Visible = true;
            smartGroupBox.Visible = false;
            Control_ValueChanged(sender, e);
        }

        private void SmartRatioRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Counterpart to the standard handler: shows the smart group, hides the standard group
            // and passes the change on for auto-apply.
            standardGroupBox.Visible = false;
            smartGroupBox.Visible = true;
            Control_ValueChanged(sender, e);
        }
	}
}
