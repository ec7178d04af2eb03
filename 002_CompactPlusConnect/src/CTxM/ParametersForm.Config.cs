/*
 * Moves a pyrometer configuration between this parameters dialog and the device object. The Fill
 * methods copy a CTxMConfiguration into the controls, converting temperatures to Fahrenheit when
 * the fahrenheit flag is set, and keep isFillingDialog raised while they run. The Apply methods
 * read the controls back, convert values back from Fahrenheit, and hand each one to a ctxMDevice
 * setter, passing a force flag through every call. Apply dispatches one method per tab page by
 * page name. The OK, Apply, save and load buttons all go through Apply, and loading a file first
 * fills the dialog and then applies with force on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CompactPlusConnect.Util;
using PyrometerCommunication.CTxM;
using System.IO.Ports;
using System.Diagnostics;

#region Imports from CTratio FW Update Tool
using System.IO;
#endregion
#region Using from "CTratio FW Update Tool"
using PyrometerCommunication;
using nlogger = NLog.Logger;
#endregion

namespace CompactPlusConnect.CTxM
{
	/// <summary>
	/// Summary description for ParametersForm.
	/// </summary>
	public partial class ParametersForm : Form
	{
		/// <summary>
		/// Saves the previous isFillingDialog value and restores it afterwards instead of clearing
		/// it. A fill started while another fill is running therefore leaves the outer fill's flag
		/// raised.
		/// </summary>
		private void FillDialog(CTxMConfiguration config)
		{
			bool oldIsFillingDialog = isFillingDialog;
			isFillingDialog = true;

			FillDialogValues(config);

			isFillingDialog = oldIsFillingDialog;
		}
		/// <summary>
		/// Copies each field the dialog shows from config into its control. Enum values are cast
		/// straight to SelectedIndex, so each combo box's items must stay in the same order as its
		/// enum's numeric values. Absolute temperatures and spans such as hysteresis or offsets use
		/// separate converters, so a new field must pick the one that matches its kind.
		/// </summary>
		private void FillDialogValues(CTxMConfiguration config)
		{
			CTxMFormUtil.SetNumericUpDown(EmissivityNumericUpDown, config.Emissivity);
			CTxMFormUtil.SetNumericUpDown(TransmissionNumericUpDown, config.Transmission);

			//
			// Signal Processing
			//            
			CTxMFormUtil.SetNumericUpDown(MultiDropNumericUpDown, (decimal)config.MultiDropAddress);
			// The HoldMode value doubles as the combo index, and ApplyPostProcessing casts
			// SelectedIndex back the same way.
			HoldModeCombobox.SelectedIndex = (int)config.HoldMode;
			CTxMFormUtil.SetNumericUpDown(holdtimeNumericUpDown, config.HoldTime);
			// When this box is checked, ApplyPostProcessing sends the fixed hold time 65 and
			// ignores holdtimeNumericUpDown.
			holdInfiniteTimeCheckBox.Checked = config.HoldTimeIsInfinite;
			CTxMFormUtil.SetNumericUpDown(HoldThresholdNumericUpDown, ConvertUtil.ConvertTemperatureToFahrenheit(config.HoldThreshold, fahrenheit));
			CTxMFormUtil.SetNumericUpDown(HoldHysteresisNumericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(config.HoldHysteresis, fahrenheit));
			CTxMFormUtil.SetNumericUpDown(AveragingTimeNumericUpDown, config.AveragingTime);
			CTxMFormUtil.SetNumericUpDown(SmartAveragingThresholdNumericUpDown, ConvertUtil.ConvertTemperatureToFahrenheit(config.SmartAveragingThreshold, fahrenheit));
			AveragingModeComboBox.SelectedIndex = (int)config.AveragingMode;
			CheckSumCheckBox.Checked = config.CheckSum;
			// The map's GetKey turns a baud rate into a combo index, and ApplyGeneral calls
			// GetValue on SelectedIndex for the reverse direction.
			baudrateComboBox.SelectedIndex = BaudrateComboBoxIndexToBaudrate.GetKey(config.Baudrate);
			// Image index 1 marks the lock as on and 0 as off. ApplyGeneral reads the lock back as
			// ImageIndex == 1, so the button image carries the setting between fill and apply.
			PanelLockButton.ImageIndex = config.PanelLock ? 1 : 0;

			//
			// Display
			//

			MainDisplaySourceComboBox.SelectedIndex = (int)config.MainDisplaySource;
			DisplayTemperatureUnitComboBox.SelectedIndex = (int)config.TemperatureUnit;

			//
			// Output
			//

			// Process
			outputControl1.Fill(config, 0, fahrenheit);
			// Each output control receives the whole configuration plus its output index, 0 or 1.
			// ApplyOutput passes the same indices back.
			outputControl2.Fill(config, 1, fahrenheit);

			// Digital
			DigitalOutputModeComboBox.SelectedIndex = (int)config.AL2.Source;
			// The AL2 threshold goes through CelsiusToFahrenheit, while its hysteresis is shown as
			// stored. ApplyOutput mirrors this by converting only the threshold, and it uses the
			// selected source for that conversion.
			CTxMFormUtil.SetNumericUpDown(DigitalOutputThresholdNumericUpDown, ConvertUtil.CelsiusToFahrenheit(config.AL2.Threshold, fahrenheit));
			CTxMFormUtil.SetNumericUpDown(DigitalOutputHysteresisNumericUpDown, config.AL2.Hysteresis);
			DigitalOutputNormallyComboBox.SelectedIndex = (int)config.AL2.Normally;
			DigitalOutputDifferenceModeComboBox.SelectedIndex = (int)config.AL2.DifferenceMode;

			//
			// AlarmRelay
			//

			FillRelays(config);

			// The three pin controls use indices 0 to 2, matching the ones ApplyIOPins passes.
			ioPinControl1.Fill(config, 0, fahrenheit);
			ioPinControl2.Fill(config, 1, fahrenheit);
			ioPinControl3.Fill(config, 2, fahrenheit);

			//
			// Visual Alarm
			//

			FillVisualAlarm(config.VisualAlarm);

			// Both calibration offsets are treated as temperature differences; both gains are
			// shown unconverted.
			CTxMFormUtil.SetNumericUpDown(FieldCalibrationOffsetNumericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(config.UserFieldCalibration.Offset, fahrenheit));
			CTxMFormUtil.SetNumericUpDown(FieldCalibrationGainNumericUpDown, config.UserFieldCalibration.Gain);
			CTxMFormUtil.SetNumericUpDown(OffsetDistiNumericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(config.DistiFieldCalibration.Offset, fahrenheit));
			CTxMFormUtil.SetNumericUpDown(GainDistiNumericUpDown, config.DistiFieldCalibration.Gain);

			// Only Head and Fixed are shown in the combo box, so any other ambient mode is
			// coerced to Head before its number is used as the index. This also changes the
			// passed configuration object, not only the dialog.
			if (config.AmbientTemperatureMode != AmbientTemperatureSource.Fixed && config.AmbientTemperatureMode != AmbientTemperatureSource.Head)
				config.AmbientTemperatureMode = AmbientTemperatureSource.Head;
			// After the coercion above, only Head or Fixed reaches this cast, so those two enum
			// values must equal their item positions in the combo box.
			AmbientTemperatureModeComboBox.SelectedIndex = (int)config.AmbientTemperatureMode;
			CTxMFormUtil.SetNumericUpDown(FixedAmbientNumericUpDown, ConvertUtil.ConvertTemperatureToFahrenheit(config.FixedAmbientTemperature, fahrenheit));
			CTxMFormUtil.SetNumericUpDown(ObjectTransmissionNumericUpDown, config.ObjectTransmission);
			CTxMFormUtil.SetNumericUpDown(TransmissionRadiationFixTemperatureNumericUpDown, ConvertUtil.ConvertTemperatureToFahrenheit(config.TransmissionRadiationFix, fahrenheit));
		}

		/// <summary>
		/// Shows both relays. When Set reports false for the configured source, the combo's current
		/// source becomes the fallback. That source is sent to the device with force off and
		/// written into the passed configuration, so the threshold rows below match the visible
		/// source.
		/// </summary>
		private void FillRelays(CTxMConfiguration ctxMConfiguration)
		{
			// This method is reached from FillDialogValues with the flag already raised. Saving
			// and restoring the flag keeps it raised until FillDialog itself ends.
			bool oldIsFillingDialog = isFillingDialog;
			isFillingDialog = true;

			if (!Relay1SourceComboBox.Set(ctxMConfiguration.Relay1.Source))
			{
				var source = Relay1SourceComboBox.Get<Source>();
				ctxMDevice.SetRelay1Source(source, false);
				ctxMConfiguration.Relay1.Source = source;
			}
			// Each relay holds one entry per source, and GetEntry picks the entry for the source
			// just settled. After a fallback, that is the fallback source's entry, not the one the
			// configuration named.
			Relay.Entry relayEntry1 = ctxMConfiguration.Relay1.GetEntry(ctxMConfiguration.Relay1.Source);
			// The threshold is converted with CelsiusToFahrenheit, while the hysteresis is shown
			// as stored, the same as for AL2.
			Relay1ThresholdNumericUpDown.SetValue(ConvertUtil.CelsiusToFahrenheit(relayEntry1.Threshold, fahrenheit));
			Relay1HysteresisNumericUpDown.SetValue(relayEntry1.Hysteresis);
			Relay1NormallyComboBox.Set(relayEntry1.Normally);
			Relay1DifferenceModeComboBox.Set(relayEntry1.DifferenceMode);

			if (!Relay2SourceComboBox.Set(ctxMConfiguration.Relay2.Source))
			{
				var source = Relay2SourceComboBox.Get<Source>();
				ctxMDevice.SetRelay2Source(source, false);
				ctxMConfiguration.Relay2.Source = source;
			}
			Relay.Entry relayEntry2 = ctxMConfiguration.Relay2.GetEntry(ctxMConfiguration.Relay2.Source);
			Relay2ThresholdNumericUpDown.SetValue(ConvertUtil.CelsiusToFahrenheit(relayEntry2.Threshold, fahrenheit));
			Relay2HysteresisNumericUpDown.SetValue(relayEntry2.Hysteresis);
			Relay2NormallyComboBox.Set(relayEntry2.Normally);
			Relay2DifferenceModeComboBox.Set(relayEntry2.DifferenceMode);

			isFillingDialog = oldIsFillingDialog;
		}

		/// <summary>
		/// Selects the alarm's source in the combo box by its enum value, then fills the eight
		/// range rows from that source's entries only.
		/// </summary>
		private void FillVisualAlarm(VisualAlarm visualAlarm)
		{
			Source source = visualAlarm.Source;

			VisualAlarmRangesSourceComboBox.SelectedIndex = (int)source;
			FillAlarmEntries(visualAlarm, source);
		}

		/// <summary>
		/// Reads state.Preferences.Fahrenheit instead of the form's fahrenheit field, and
		/// ApplyDisplay does the same on the way back, so both directions convert with one flag.
		/// The unit depends on the flag and on the source, and every label in visualAlarmUnitLabels
		/// gets it in brackets. Entries[source] must hold at least eight entries; indices 0 to 7
		/// fill rows 1 to 8.
		/// </summary>
		private void FillAlarmEntries(VisualAlarm visualAlarm, Source source)
		{
			var ext = state.Preferences.Fahrenheit;
			Unit unit = CTxMFormUtil.GetUnit(ext, source);
			string unitLabel = "[" + GraphNameUtil.Sign(unit) + "]";
			foreach (Label lb in visualAlarmUnitLabels)
			{
				lb.Text = unitLabel;
			}
			VisualAlarmEntry entry1 = visualAlarm.Entries[source][0];
			// Value is assigned directly, so a converted value outside the control's Minimum and
			// Maximum throws ArgumentOutOfRangeException.
			MinRangeNumericUpdown1.Value = CTxMFormUtil.ConvertToFahrenheit(entry1.MinRange, ext, source);
			MaxRangeNumericUpDown1.Value = CTxMFormUtil.ConvertToFahrenheit(entry1.MaxRange, ext, source);
			// LED is a set of flags with one check box per colour, so an entry holding Blue and
			// Red checks both boxes.
			blueCheckBox1.Checked = entry1.LED.HasFlag(LED.Blue);
			greenCheckBox1.Checked = entry1.LED.HasFlag(LED.Green);
			redCheckBox1.Checked = entry1.LED.HasFlag(LED.Red);

			VisualAlarmEntry entry2 = visualAlarm.Entries[source][1];
			MinRangeNumericUpdown2.Value = CTxMFormUtil.ConvertToFahrenheit(entry2.MinRange, ext, source);
			MaxRangeNumericUpDown2.Value = CTxMFormUtil.ConvertToFahrenheit(entry2.MaxRange, ext, source);
			blueCheckBox2.Checked = entry2.LED.HasFlag(LED.Blue);
			greenCheckBox2.Checked = entry2.LED.HasFlag(LED.Green);
			redCheckBox2.Checked = entry2.LED.HasFlag(LED.Red);

			VisualAlarmEntry entry3 = visualAlarm.Entries[source][2];
			MinRangeNumericUpdown3.Value = CTxMFormUtil.ConvertToFahrenheit(entry3.MinRange, ext, source);
			MaxRangeNumericUpDown3.Value = CTxMFormUtil.ConvertToFahrenheit(entry3.MaxRange, ext, source);
			blueCheckBox3.Checked = entry3.LED.HasFlag(LED.Blue);
			greenCheckBox3.Checked = entry3.LED.HasFlag(LED.Green);
			redCheckBox3.Checked = entry3.LED.HasFlag(LED.Red);

			VisualAlarmEntry entry4 = visualAlarm.Entries[source][3];
			MinRangeNumericUpdown4.Value = CTxMFormUtil.ConvertToFahrenheit(entry4.MinRange, ext, source);
			MaxRangeNumericUpDown4.Value = CTxMFormUtil.ConvertToFahrenheit(entry4.MaxRange, ext, source);
			blueCheckBox4.Checked = entry4.LED.HasFlag(LED.Blue);
			greenCheckBox4.Checked = entry4.LED.HasFlag(LED.Green);
			redCheckBox4.Checked = entry4.LED.HasFlag(LED.Red);

			VisualAlarmEntry entry5 = visualAlarm.Entries[source][4];
			MinRangeNumericUpdown5.Value = CTxMFormUtil.ConvertToFahrenheit(entry5.MinRange, ext, source);
			MaxRangeNumericUpDown5.Value = CTxMFormUtil.ConvertToFahrenheit(entry5.MaxRange, ext, source);
			blueCheckBox5.Checked = entry5.LED.HasFlag(LED.Blue);
			greenCheckBox5.Checked = entry5.LED.HasFlag(LED.Green);
			redCheckBox5.Checked = entry5.LED.HasFlag(LED.Red);

			VisualAlarmEntry entry6 = visualAlarm.Entries[source][5];
			MinRangeNumericUpdown6.Value = CTxMFormUtil.ConvertToFahrenheit(entry6.MinRange, ext, source);
			MaxRangeNumericUpDown6.Value = CTxMFormUtil.ConvertToFahrenheit(entry6.MaxRange, ext, source);
			blueCheckBox6.Checked = entry6.LED.HasFlag(LED.Blue);
			greenCheckBox6.Checked = entry6.LED.HasFlag(LED.Green);
			redCheckBox6.Checked = entry6.LED.HasFlag(LED.Red);

			VisualAlarmEntry entry7 = visualAlarm.Entries[source][6];
			MinRangeNumericUpdown7.Value = CTxMFormUtil.ConvertToFahrenheit(entry7.MinRange, ext, source);
			MaxRangeNumericUpDown7.Value = CTxMFormUtil.ConvertToFahrenheit(entry7.MaxRange, ext, source);
			blueCheckBox7.Checked = entry7.LED.HasFlag(LED.Blue);
			greenCheckBox7.Checked = entry7.LED.HasFlag(LED.Green);
			redCheckBox7.Checked = entry7.LED.HasFlag(LED.Red);

			VisualAlarmEntry entry8 = visualAlarm.Entries[source][7];
			MinRangeNumericUpdown8.Value = CTxMFormUtil.ConvertToFahrenheit(entry8.MinRange, ext, source);
			MaxRangeNumericUpDown8.Value = CTxMFormUtil.ConvertToFahrenheit(entry8.MaxRange, ext, source);
			blueCheckBox8.Checked = entry8.LED.HasFlag(LED.Blue);
			greenCheckBox8.Checked = entry8.LED.HasFlag(LED.Green);
			redCheckBox8.Checked = entry8.LED.HasFlag(LED.Red);
		}

		/// <summary>
		/// Returns the device's own load result, called with false.
		/// </summary>
		public bool loadConfig()
		{
			return ctxMDevice.load(false);
		}

		/// <summary>
		/// Applies every tab with force off.
		/// </summary>
		private void ApplyButton_Click(object sender, EventArgs e)
		{
			Apply();
		}

		/// <summary>
		/// Writes the hold and averaging settings. Absolute thresholds use ConvertFromFahrenheit,
		/// and the hold hysteresis uses the difference converter.
		/// </summary>
		private void ApplyPostProcessing(bool force = false)
		{
			ctxMDevice.SetHoldMode((HoldMode)HoldModeCombobox.SelectedIndex, force);
			// With the infinite box checked, the value 65 replaces the spin box value, which is
			// then discarded.
			double newHoldTime = holdInfiniteTimeCheckBox.Checked ? 65 : (double)holdtimeNumericUpDown.Value;
			ctxMDevice.SetHoldTime(newHoldTime, force);
			ctxMDevice.SetHoldThreshold(CTxMFormUtil.ConvertFromFahrenheit(HoldThresholdNumericUpDown.Value, fahrenheit), force);
			ctxMDevice.SetHoldHysteresis(CTxMFormUtil.ConvertDifferenceFromFahrenheit(HoldHysteresisNumericUpDown.Value, fahrenheit), force);
			ctxMDevice.SetAverageTime((double)AveragingTimeNumericUpDown.Value, force);
			ctxMDevice.SetAverageMode((AverageMode)AveragingModeComboBox.SelectedIndex, force);
			ctxMDevice.SetSmartAveragingThreshold(CTxMFormUtil.ConvertFromFahrenheit(SmartAveragingThresholdNumericUpDown.Value, fahrenheit), force);
		}

		/// <summary>
		/// Writes both analog outputs, the AL2 digital output and both relays from the Output tab.
		/// </summary>
		private void ApplyOutput(bool force = false)
		{
			outputControl1.Apply(ctxMDevice, 0, fahrenheit, force);
			outputControl2.Apply(ctxMDevice, 1, fahrenheit, force);
			ctxMDevice.SetAL2Source((Source)DigitalOutputModeComboBox.SelectedIndex, force);
			// The source passed to the converter is read from the same combo box as the line
			// above, so the threshold is converted for the source being set.
			ctxMDevice.SetAL2Threshold(CTxMFormUtil.ConvertFromFahrenheit(DigitalOutputThresholdNumericUpDown.Value, fahrenheit, (Source)DigitalOutputModeComboBox.SelectedIndex), force);
			ctxMDevice.SetAL2Hysteresis((double)DigitalOutputHysteresisNumericUpDown.Value, force);
			ctxMDevice.SetAL2Normally((Normally)DigitalOutputNormallyComboBox.SelectedIndex, force);
			ctxMDevice.SetAL2DifferenceMode((DifferenceMode)DigitalOutputDifferenceModeComboBox.SelectedIndex, force);

			// Works on the device's own configuration object. Source is assigned before
			// GetCurrentEntry is called, and SetRelay1Entry is given relay1.Source, so the entry
			// filled and the key it is sent under are the source chosen in the dialog.
			var relay1 = ctxMDevice.ctxMConfiguration.Relay1;
			relay1.Source = (Source)Relay1SourceComboBox.SelectedIndex;
			var entry = relay1.GetCurrentEntry();
			entry.Threshold = CTxMFormUtil.ConvertFromFahrenheit(Relay1ThresholdNumericUpDown.Value, fahrenheit, relay1.Source);
			entry.Normally = (Normally)Relay1NormallyComboBox.SelectedIndex;
			// The hysteresis passes through unconverted, matching FillRelays.
			entry.Hysteresis = Relay1HysteresisNumericUpDown.GetValue();
			entry.DifferenceMode = Relay1DifferenceModeComboBox.Get<DifferenceMode>();
			ctxMDevice.SetRelay1Source(relay1.Source, force);
			ctxMDevice.SetRelay1Entry(relay1.Source, entry, force);

			// The same steps as relay 1. The entry variable is reused, so relay 1's entry is no
			// longer referenced here.
			var relay2 = ctxMDevice.ctxMConfiguration.Relay2;
			relay2.Source = (Source)Relay2SourceComboBox.SelectedIndex;
			entry = relay2.GetCurrentEntry();
			entry.Threshold = CTxMFormUtil.ConvertFromFahrenheit(Relay2ThresholdNumericUpDown.Value, fahrenheit, relay2.Source);
			entry.Hysteresis = Relay2HysteresisNumericUpDown.GetValue();
			entry.Normally = (Normally)Relay2NormallyComboBox.SelectedIndex;
			entry.DifferenceMode = Relay2DifferenceModeComboBox.Get<DifferenceMode>();
			ctxMDevice.SetRelay2Source(relay2.Source, force);
			ctxMDevice.SetRelay2Entry(relay2.Source, entry, force);
		}

		/// <summary>
		/// Writes the three pin controls with indices 0 to 2.
		/// </summary>
		public void ApplyIOPins(bool force = false)
		{
			ioPinControl1.Apply(ctxMDevice, 0, fahrenheit, force);
			ioPinControl2.Apply(ctxMDevice, 1, fahrenheit, force);
			ioPinControl3.Apply(ctxMDevice, 2, fahrenheit, force);
		}

		/// <summary>
		/// Sends the display unit and main display source, then the visual alarm. The source is
		/// sent first, followed by eight newly constructed entries, with only the checked colours
		/// ORed into each entry's LED flags.
		/// </summary>
		private void ApplyDisplay(bool force = false)
        {
            ctxMDevice.SetTemperatureUnit((PyrometerCommunication.CTxM.TemperatureUnit)DisplayTemperatureUnitComboBox.SelectedIndex, force);
            ctxMDevice.SetMainDisplaySource((PyrometerCommunication.CTxM.Source)MainDisplaySourceComboBox.SelectedIndex, force);

            // Uses the same preference flag as FillAlarmEntries, so a range shown in Fahrenheit
            // converts back consistently.
            bool ext = state.Preferences.Fahrenheit;

            Source source = (Source)VisualAlarmRangesSourceComboBox.SelectedIndex;
            ctxMDevice.SetVisualAlarmSource(source, force);

            // The constructor's second argument and the SetVisualAlarmEntry index both name the
            // row: 0 for row 1 through 7 for row 8.
            VisualAlarmEntry visualAlarmEntry1 = new VisualAlarmEntry(source, 0);
            if (blueCheckBox1.Checked) visualAlarmEntry1.LED |= LED.Blue;
            if (greenCheckBox1.Checked) visualAlarmEntry1.LED |= LED.Green;
            if (redCheckBox1.Checked) visualAlarmEntry1.LED |= LED.Red;
            visualAlarmEntry1.MinRange = CTxMFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown1.Value, ext, source);
            visualAlarmEntry1.MaxRange = CTxMFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown1.Value, ext, source);
            ctxMDevice.SetVisualAlarmEntry(source, 0, visualAlarmEntry1, force);

            VisualAlarmEntry visualAlarmEntry2 = new VisualAlarmEntry(source, 1);
            if (blueCheckBox2.Checked) visualAlarmEntry2.LED |= LED.Blue;
            if (greenCheckBox2.Checked) visualAlarmEntry2.LED |= LED.Green;
            if (redCheckBox2.Checked) visualAlarmEntry2.LED |= LED.Red;
            visualAlarmEntry2.MinRange = CTxMFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown2.Value, ext, source);
            visualAlarmEntry2.MaxRange = CTxMFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown2.Value, ext, source);
            ctxMDevice.SetVisualAlarmEntry(source, 1, visualAlarmEntry2, force);

            VisualAlarmEntry visualAlarmEntry3 = new VisualAlarmEntry(source, 2);
            if (blueCheckBox3.Checked) visualAlarmEntry3.LED |= LED.Blue;
            if (greenCheckBox3.Checked) visualAlarmEntry3.LED |= LED.Green;
            if (redCheckBox3.Checked) visualAlarmEntry3.LED |= LED.Red;
            visualAlarmEntry3.MinRange = CTxMFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown3.Value, ext, source);
            visualAlarmEntry3.MaxRange = CTxMFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown3.Value, ext, source);
            ctxMDevice.SetVisualAlarmEntry(source, 2, visualAlarmEntry3, force);

            // This entry is constructed with 0 and then given Index 3, so it carries the same
            // index that SetVisualAlarmEntry receives.
            VisualAlarmEntry visualAlarmEntry4 = new VisualAlarmEntry(source, 0);
            visualAlarmEntry4.Index = 3;
            if (blueCheckBox4.Checked) visualAlarmEntry4.LED |= LED.Blue;
            if (greenCheckBox4.Checked) visualAlarmEntry4.LED |= LED.Green;
            if (redCheckBox4.Checked) visualAlarmEntry4.LED |= LED.Red;
            visualAlarmEntry4.MinRange = CTxMFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown4.Value, ext, source);
            visualAlarmEntry4.MaxRange = CTxMFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown4.Value, ext, source);
            ctxMDevice.SetVisualAlarmEntry(source, 3, visualAlarmEntry4, force);

            VisualAlarmEntry visualAlarmEntry5 = new VisualAlarmEntry(source, 4);
            if (blueCheckBox5.Checked) visualAlarmEntry5.LED |= LED.Blue;
            if (greenCheckBox5.Checked) visualAlarmEntry5.LED |= LED.Green;
            if (redCheckBox5.Checked) visualAlarmEntry5.LED |= LED.Red;
            visualAlarmEntry5.MinRange = CTxMFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown5.Value, ext, source);
            visualAlarmEntry5.MaxRange = CTxMFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown5.Value, ext, source);
            ctxMDevice.SetVisualAlarmEntry(source, 4, visualAlarmEntry5, force);

            VisualAlarmEntry visualAlarmEntry6 = new VisualAlarmEntry(source, 5);
            if (blueCheckBox6.Checked) visualAlarmEntry6.LED |= LED.Blue;
            if (greenCheckBox6.Checked) visualAlarmEntry6.LED |= LED.Green;
            if (redCheckBox6.Checked) visualAlarmEntry6.LED |= LED.Red;
            visualAlarmEntry6.MinRange = CTxMFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown6.Value, ext, source);
            visualAlarmEntry6.MaxRange = CTxMFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown6.Value, ext, source);
            ctxMDevice.SetVisualAlarmEntry(source, 5, visualAlarmEntry6, force);

            VisualAlarmEntry visualAlarmEntry7 = new VisualAlarmEntry(source, 6);
            if (blueCheckBox7.Checked) visualAlarmEntry7.LED |= LED.Blue;
            if (greenCheckBox7.Checked) visualAlarmEntry7.LED |= LED.Green;
            if (redCheckBox7.Checked) visualAlarmEntry7.LED |= LED.Red;
            visualAlarmEntry7.MinRange = CTxMFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown7.Value, ext, source);
            visualAlarmEntry7.MaxRange = CTxMFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown7.Value, ext, source);
            ctxMDevice.SetVisualAlarmEntry(source, 6, visualAlarmEntry7, force);

            VisualAlarmEntry visualAlarmEntry8 = new VisualAlarmEntry(source, 7);
            if (blueCheckBox8.Checked) visualAlarmEntry8.LED |= LED.Blue;
            if (greenCheckBox8.Checked) visualAlarmEntry8.LED |= LED.Green;
            if (redCheckBox8.Checked) visualAlarmEntry8.LED |= LED.Red;
            visualAlarmEntry8.MinRange = CTxMFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown8.Value, ext, source);
            visualAlarmEntry8.MaxRange = CTxMFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown8.Value, ext, source);
            ctxMDevice.SetVisualAlarmEntry(source, 7, visualAlarmEntry8, force);
        }

        /// <summary>
        /// Sends the user calibration. The offset is converted as a temperature difference, and the
        /// gain is sent as a plain number.
        /// </summary>
        public void ApplyFieldCalibration(bool force = false)
		{
			ctxMDevice.SetUserFieldCalibrationOffset(CTxMFormUtil.ConvertDifferenceFromFahrenheit(FieldCalibrationOffsetNumericUpDown.Value, fahrenheit), force);
			ctxMDevice.SetUserFieldCalibrationGain((double)FieldCalibrationGainNumericUpDown.Value, force);
		}

		/// <summary>
		/// The general settings are sent before the hold and averaging settings.
		/// </summary>
		private void ApplySignalProcessing(bool force = false)
		{
			ApplyGeneral(force);
			ApplyPostProcessing(force);
		}

		/// <summary>
		/// Sends emissivity, transmission, bus address, baud rate, panel lock and the ambient and
		/// transmission-radiation temperatures.
		/// </summary>
		private void ApplyGeneral(bool force = false)
		{
			ctxMDevice.SetEmissivity((double)EmissivityNumericUpDown.Value, force);
			ctxMDevice.SetTransmission((double)TransmissionNumericUpDown.Value, force);
			// The decimal-to-byte cast drops any fraction and throws OverflowException outside 0
			// to 255, so the spin box range must stay within a byte.
			ctxMDevice.SetMultidropAddress((byte)MultiDropNumericUpDown.Value, force);
			ctxMDevice.SetBaudrate(BaudrateComboBoxIndexToBaudrate.GetValue(baudrateComboBox.SelectedIndex), force);
			ctxMDevice.SetPanelLock(PanelLockButton.ImageIndex == 1, force);
			ctxMDevice.SetAmbientTemperatureSource((AmbientTemperatureSource)AmbientTemperatureModeComboBox.SelectedIndex, force);
			ctxMDevice.SetAmbientTemperatureFix(CTxMFormUtil.ConvertFromFahrenheit(FixedAmbientNumericUpDown.Value, fahrenheit), force);
			ctxMDevice.SetObjectTransmission((double)ObjectTransmissionNumericUpDown.Value, force);
			ctxMDevice.SetTransmissionRadiationFix(CTxMFormUtil.ConvertFromFahrenheit(TransmissionRadiationFixTemperatureNumericUpDown.Value, fahrenheit), force);
		}

		/// <summary>
		/// Maps each tab page Name to the method that writes that tab's controls, then walks
		/// ParameterTabControl.TabPages in display order and calls the match. A page whose name has
		/// no entry throws KeyNotFoundException, which is not caught. Pages absent from the control
		/// are skipped along with their settings. Two equal names make Add throw ArgumentException.
		/// </summary>
		private void Apply(bool force = false)
		{
			var actions = new Dictionary<string, Action<bool>>();
			actions.Add(SignalProcessingTabPage.Name, ApplySignalProcessing);
			actions.Add(OutputTabPage.Name, ApplyOutput);
			actions.Add(IOPinTabPage.Name, ApplyIOPins);
			actions.Add(DisplayTabPage.Name, ApplyDisplay);
			actions.Add(AdvancedSettingsTabPage.Name, ApplyFieldCalibration);
			actions.Add(fieldCalibrationTabPage.Name, ApplyFieldCalibrationDisti);
			// Only IOException is caught. The first one ends the loop, so later tabs are not
			// applied, and the error is shown through state.ShowError instead of propagating.
			try
			{
				foreach (TabPage tabPage in ParameterTabControl.TabPages)
				{
					actions[tabPage.Name](force);
				}
			}
			catch (System.IO.IOException exp)
			{
				state.ShowError(exp);
			}
		}

		/// <summary>
		/// Sends the Disti calibration. The offset is a temperature difference, and the gain is
		/// sent unconverted.
		/// </summary>
		private void ApplyFieldCalibrationDisti(bool force = false)
		{
			ctxMDevice.SetDistiFieldCalibrationOffset(CTxMFormUtil.ConvertDifferenceFromFahrenheit(OffsetDistiNumericUpDown.Value, fahrenheit), force);
			ctxMDevice.SetDistiFieldCalibrationGain((double)GainDistiNumericUpDown.Value, force);
		}

		/// <summary>
		/// Apply catches IOException itself, so the form closes even after a write error has been
		/// shown.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			Apply();
			Close();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Proposes the device's full name as the file name. Nothing is applied or written unless
		/// the user confirms the dialog.
		/// </summary>
		private void SaveConfigButton_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			saveFileDialog.DefaultExt = "cfg";
			saveFileDialog.FileName = ctxMDevice.GetDeviceInfo().GetFullName();
			saveFileDialog.Filter = "Config files (*.cfg)|*cfg|Text files (*.txt)|*.txt|All files (*.*)|*.*";

			DialogResult result = saveFileDialog.ShowDialog();
			if (result != DialogResult.OK)
				return;

			// Applies first, so the configuration written to the file includes the dialog's
			// current values.
			Apply();
			// Disposing the writer also closes the stream returned by OpenFile.
			using (StreamWriter writer = new StreamWriter(saveFileDialog.OpenFile()))
			{
				ctxMDevice.SaveDeviceConfigurationToFile(writer);
			}
		}

		/// <summary>
		/// Reads the file into a fresh configuration, shows it, then pushes the dialog to the
		/// device with force on. Because the values pass through the controls, they are converted
		/// and coerced as FillDialogValues does; for example, an ambient mode other than Head or
		/// Fixed reaches the device as Head.
		/// </summary>
		private void LoadConfigButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			DialogResult result = openFileDialog.ShowDialog();
			if (result != DialogResult.OK)
				return;

			using (StreamReader stream = new StreamReader(openFileDialog.OpenFile()))
			{
				CTxMConfiguration ctxMConfiguration = new CTxMConfiguration();
				// The static loader fills the passed object; the device's configuration only
				// changes through the Apply below.
				CTxMDevice.LoadDeviceConfigurationFromFile(stream, ctxMConfiguration);
				FillDialog(ctxMConfiguration);
				Apply(true);
			}
		}

		/// <summary>
		/// Stops the temperature update timer as the form closes; nothing here re-enables it.
		/// </summary>
		private void ParameterForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			TemperatureUpdateTimer.Enabled = false;
		}
		#region ---- dafault methodes
		/// <summary>
		/// The handlers in this region have empty bodies, so the events they handle cause no
		/// action.
		/// </summary>
		private void VisualAlarmMinRangeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{

		}

		private void VisualAlarmModeLabel_Click(object sender, EventArgs e)
		{

		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void label3_Click(object sender, EventArgs e)
		{

		}
		private void CheckSumCheckBox_CheckedChanged(object sender, EventArgs e)
		{

		}


		#endregion


	}
}
