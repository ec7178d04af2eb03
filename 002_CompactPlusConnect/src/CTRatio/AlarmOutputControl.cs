/*
 * A WinForms control that edits the alarm settings of one output of a ratio device: source,
 * threshold, hysteresis, on and off values, normally state and difference mode. Fill loads one
 * output's alarm from a configuration, converting temperatures for Fahrenheit display, and keeps
 * the model info and unit flag that the source handler later uses to reset the threshold limits
 * and unit labels. Apply reads the controls back, converts the temperatures again and writes each
 * setting to the device for the given output index, passing force through. The combo boxes must be
 * filled by BindEnumsToComboBoxes before Fill or Apply, because selected indices are cast straight
 * to enum values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace CompactPlusConnect.CTRatio
{
	public partial class AlarmOutputControl : UserControl
	{
		#region Event handling

		/// <summary>
		/// Raised for edits in the four numeric fields and the normally and difference-mode combos;
		/// the source combo is wired to its own handler and does not raise it.
		/// </summary>
		public event EventHandler ValueChanged;

		private void Control_ValueChanged(object sender, EventArgs e)
		{
			// The original control is passed as sender, not this user control.
			if (ValueChanged != null)
				ValueChanged(sender, e);
		}
		#endregion

		#region Members

		/// <summary>
		/// Both unit labels always show the same unit, set together by AdjustUnit.
		/// </summary>
		private List<UnitLabel> unitLabels = new List<UnitLabel>();
		/// <summary>
		/// Stays null until Fill runs, so source changes before that leave the limits and unit
		/// labels alone.
		/// </summary>
		private PyrometerCommunication.CTRatio.ModelInfo modelInfo;
		private bool fahrenheit;
		#endregion

		#region Constructor

		public AlarmOutputControl()
		{
			InitializeComponent();

			unitLabels.Add(ThresholdUnitLabel);
			unitLabels.Add(HysteresisUnitLabel);
		}

		#endregion

		#region Apply

		internal void Apply(PyrometerCommunication.CTRatio.RatioDevice ratioDevice, int outputIndex, bool fahrenheit, bool force = false)
		{
			PyrometerCommunication.CTRatio.Source source = (PyrometerCommunication.CTRatio.Source)SourceComboBox.SelectedIndex;
			ratioDevice.SetAlarmSource(outputIndex, source, force);
			// Threshold and hysteresis are converted with the current source, the same one that
			// picks the displayed unit; hysteresis uses the difference conversion because it is a
			// span, not an absolute value.
			ratioDevice.SetAlarmThreshold(outputIndex, RatioFormUtil.ConvertFromFahrenheit(ThresholdNumericUpDown.Value, fahrenheit, source), force);
			ratioDevice.SetAlarmHysteresis(outputIndex, RatioFormUtil.ConvertDifferenceFromFahrenheit(HysteresisNumericUpDown.Value, fahrenheit, source), force);
			// On and off values are sent as shown, with no unit conversion.
			ratioDevice.SetAlarmOffValue(outputIndex, (double)AlarmOffNumericUpDown.Value, force);
			ratioDevice.SetAlarmOnValue(outputIndex, (double)AlarmOnNumericUpDown.Value, force);
			ratioDevice.SetAlarmNormally(outputIndex, (PyrometerCommunication.CTRatio.Normally)NormallyComboBox.SelectedIndex, force);
			ratioDevice.SetAlarmDifferenceMode(outputIndex, (PyrometerCommunication.CTRatio.DifferenceMode)DifferenceModeComboBox.SelectedIndex, force);
		}

		#endregion

		#region Fill

		internal void BindEnumsToComboBoxes(State state)
		{
			state.FillComboBox<PyrometerCommunication.CTRatio.DifferenceMode>(DifferenceModeComboBox, "CompactPlusConnect.CTRatio.Enums");
			state.FillComboBox<PyrometerCommunication.CTRatio.Source>(SourceComboBox, "CompactPlusConnect.CTRatio.Enums");
			state.FillComboBox<PyrometerCommunication.CTRatio.Normally>(NormallyComboBox, "CompactPlusConnect.CTRatio.Enums");
		}

		internal void Fill(PyrometerCommunication.CTRatio.RatioConfiguration ratioConfiguration, int outputindex, bool fahrenheit)
		{
			// Kept for SourceComboBox_SelectedIndexChanged, which needs both when the user later
			// picks another source.
			this.modelInfo = ratioConfiguration.ModelInfo;
			this.fahrenheit = fahrenheit;

			PyrometerCommunication.CTRatio.Alarm alarm = ratioConfiguration.Outputs[outputindex].Alarm;
			PyrometerCommunication.CTRatio.Source source = alarm.Source;
			// The source is set first and its handler run, also when the index is unchanged and
			// SelectedIndexChanged does not fire, so the threshold limits and unit labels follow the
			// source and unit before the threshold value is written.
			SourceComboBox.SelectedIndex = (int)source;
			SourceComboBox_SelectedIndexChanged(SourceComboBox, EventArgs.Empty);
			RatioFormUtil.SetNumericUpDown(ThresholdNumericUpDown, RatioFormUtil.ConvertToFahrenheit(alarm.Threshold, fahrenheit, source));
			RatioFormUtil.SetNumericUpDown(HysteresisNumericUpDown, RatioFormUtil.ConvertDifferenceToFahrenheit(alarm.Hysteresis, fahrenheit, source));
			RatioFormUtil.SetNumericUpDown(AlarmOnNumericUpDown, alarm.OnValue);
			RatioFormUtil.SetNumericUpDown(AlarmOffNumericUpDown, alarm.OffValue);
			NormallyComboBox.SelectedIndex = (int)alarm.Normally;
			DifferenceModeComboBox.SelectedIndex = (int)alarm.DifferenceMode;
		}
		#endregion

		#region Event handlers

		internal void AdjustBoundaries(PyrometerCommunication.CTRatio.ModelInfo modelInfo, bool fahrenheit, PyrometerCommunication.CTRatio.Source source)
		{
			switch(source)
			{
				// The attenuation has a 0 to 100 threshold range instead of the model's temperature
				// range.
				case PyrometerCommunication.CTRatio.Source.Attenuation:
					ThresholdNumericUpDown.Minimum = 0;
					ThresholdNumericUpDown.Maximum = 100;
					break;
				default:
					// Limits go through the same conversion as the displayed value, so in
					// Fahrenheit mode the range matches the shown numbers.
					ThresholdNumericUpDown.Minimum = RatioFormUtil.ConvertToFahrenheit(modelInfo.minTemp, fahrenheit, source);
					ThresholdNumericUpDown.Maximum = RatioFormUtil.ConvertToFahrenheit(modelInfo.maxTemp, fahrenheit, source);
					break;
			}
			// These limits are fixed and do not depend on source or unit.
			HysteresisNumericUpDown.Minimum = 0;
			HysteresisNumericUpDown.Maximum = 10000;

			AlarmOffNumericUpDown.Minimum = 0;
			AlarmOffNumericUpDown.Maximum = 65;

			AlarmOnNumericUpDown.Minimum = 0;
			AlarmOnNumericUpDown.Maximum = 65;
		}

		private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Either '.' or ',' becomes the first character of the current culture's decimal
			// separator, so under a culture using ',' a typed '.' is entered as ','.
			if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
				e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
		}

		private void SourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (modelInfo != null)
			{
				PyrometerCommunication.CTRatio.Source source = (PyrometerCommunication.CTRatio.Source)SourceComboBox.SelectedIndex;
				AdjustBoundaries(modelInfo, fahrenheit, source);
				AdjustUnit(fahrenheit, source);
			}
		}

		private void AdjustUnit(bool fahrenheit, PyrometerCommunication.CTRatio.Source source)
		{
			Unit unit = RatioFormUtil.GetUnit(fahrenheit, source);
			foreach (UnitLabel unitLabel in unitLabels)
				unitLabel.Unit = unit;
		}
		#endregion
	}
}
