/*
 * Moves pyrometer settings both ways between a RatioConfiguration, the form's controls and the
 * connected ratio device. The fill path (FillDialogValues, FillVisualAlarm, FillAlarmEntries)
 * copies stored values into controls and converts temperatures into the display unit. The apply
 * path reads the controls, converts them back, and pushes each value through a RatioDevice setter,
 * passing the same force flag throughout. Apply maps tab-page names to per-tab apply methods. The
 * OK, Apply, Save and Load handlers all go through it. The shared state is the ratioDevice, the
 * form's fahrenheit flag and SmartRatioMeasurementActive, which is written on fill and read back
 * in ApplyGeneral.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Schema;

using PyrometerCommunication.CTRatio;
using System.Collections.Generic;
using CompactPlusConnect.Util;
using CompactPlusConnect.Properties;



namespace CompactPlusConnect.CTRatio
{
    public partial class ParametersForm : Form
    {
        /// <summary>
        /// This method takes a ratioconfiguration and loads it into the corresponding fields in the form.
        /// </summary>
        /// <param name="ratioConfiguration">RatioConfiguration to be imposed</param>
        private void FillDialogValues(RatioConfiguration ratioConfiguration)
        {
            // Only writes controls and never talks to the device. Numeric values go through
            // RatioFormUtil.SetNumericUpDown and enum-backed combo boxes through Set. The apply
            // methods read the same combo boxes back with Get<T>, so each combo box's items must
            // line up with the enum type used on both sides.
            RatioFormUtil.SetNumericUpDown(EmissivityNumericUpDown, ratioConfiguration.Emissivity);
            RatioFormUtil.SetNumericUpDown(SlopeNumericUpDown, ratioConfiguration.Slope);
            RatioFormUtil.SetNumericUpDown(MaxAttenuationNumericUpDown, ratioConfiguration.MaxAttenuation);
            MaxAttenuationComboBox.Set(ratioConfiguration.MaxAttenuationMode);
            RatioFormUtil.SetNumericUpDown(MinAttenuationNumericUpDown, ratioConfiguration.MinAttenuation);
            RatioFormUtil.SetNumericUpDown(FixedMinAttnTRatioValueNumericUpDown, ratioConfiguration.MinAttenuationFixedValue);
            MinAttenuationComboBox.Set(ratioConfiguration.MinAttenuationMode);
            RatioFormUtil.SetNumericUpDown(FixedTRatioValueNumericUpDown, ratioConfiguration.MaxAttenuationFixedValue);
            // The address is widened to decimal here, and ApplyGeneral narrows it back with a byte
            // cast.
            RatioFormUtil.SetNumericUpDown(MultiDropNumericUpDown, (decimal)ratioConfiguration.MultiDropAddress);
            HoldModeCombobox.Set(ratioConfiguration.HoldMode);
            // The device stores the optical set zero-based but the control shows it one-based, so
            // a stored 0 is displayed as 1. ApplyGeneral subtracts 1 again before sending.
            RatioFormUtil.SetNumericUpDown(opticalSetNumericUpDown, (decimal)(ratioConfiguration.OpticalSetNumber + 1));
            RatioFormUtil.SetNumericUpDown(holdtimeNumericUpDown, (decimal)ratioConfiguration.HoldTime);
            // ApplyPostProcessing sends a fixed hold time of 65 while this box is checked,
            // ignoring holdtimeNumericUpDown.
            holdInfiniteTimeCheckBox.Checked = ratioConfiguration.HoldTimeIsInfinite;
            // Thresholds use the absolute-temperature conversion, while the hysteresis and every
            // offset below use the difference conversion. The apply methods mirror this pairing
            // with ConvertFromFahrenheit and ConvertDifferenceFromFahrenheit, so changing one side
            // requires the matching change on the other.
            RatioFormUtil.SetNumericUpDown(HoldThresholdNumericUpDown, (decimal)ConvertUtil.ConvertTemperatureToFahrenheit(ratioConfiguration.HoldThreshold, fahrenheit));
            RatioFormUtil.SetNumericUpDown(HoldHysteresisNumericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(ratioConfiguration.HoldHysteresis, fahrenheit));
            RatioFormUtil.SetNumericUpDown(AveragingTimeNumericUpDown, (decimal)ratioConfiguration.AveragingTime);
            RatioFormUtil.SetNumericUpDown(SmartAveragingThresholdNumericUpDown, ConvertUtil.ConvertTemperatureToFahrenheit(ratioConfiguration.SmartAveragingThreshold, fahrenheit));
            AveragingModeComboBox.Set(ratioConfiguration.AveragingMode);
            CheckSumCheckBox.Checked = ratioConfiguration.CheckSum;

            // Besides checking a radio button, the dirty-window state is copied into
            // SmartRatioMeasurementActive. ApplyGeneral sends that field, not the radio buttons,
            // back to the device.
            if (ratioConfiguration.DirtyWindowActive)
            {
                SmartRatioRadioButton.Checked = true;
                SmartRatioMeasurementActive = true;
            }
            else
            {
                standardRatioRadioButton.Checked = true;
                SmartRatioMeasurementActive = false;
            }

            ProcessSourceComboBox.Set(ratioConfiguration.ProcessSource);
            MainDisplaySourceComboBox.Set(ratioConfiguration.MainDisplaySource);
            DisplayTemperatureUnitComboBox.Set(ratioConfiguration.TemperatureUnit);

            // The indices 0 and 1 (outputs) and 0 to 2 (IO pins) select the channel inside the
            // configuration. ApplyOutput and ApplyIOPins use the same index for each control, so a
            // control must keep its index in both places.
            outputControl1.Fill(ratioConfiguration, 0, fahrenheit);
            outputControl2.Fill(ratioConfiguration, 1, fahrenheit);

            ioPinControl1.Fill(ratioConfiguration, 0, fahrenheit);
            ioPinControl2.Fill(ratioConfiguration, 1, fahrenheit);
            ioPinControl3.Fill(ratioConfiguration, 2, fahrenheit);

            // Only the entries of the alarm's own source are shown.
            // VisualAlarmRangesSourceComboBox is set to that source first.
            FillVisualAlarm(ratioConfiguration.VisualAlarm);

            // Both calibration-mode combo boxes are reset to their first item on every fill. The
            // user and the distributor calibration values are loaded regardless of the selected
            // mode.
            UserFieldCalModeComboBox.SelectedIndex = 0;
            // Offsets are converted as temperature differences, while gains are copied without
            // conversion.
            RatioFormUtil.SetNumericUpDown(RatioFieldCalibrationOffsetNumericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(ratioConfiguration.UserFieldCalibration.RatioOffset, fahrenheit));
            RatioFormUtil.SetNumericUpDown(RatioFieldCalibrationGainNumericUpDown, ratioConfiguration.UserFieldCalibration.RatioGain);
            RatioFormUtil.SetNumericUpDown(BottomFieldCalibrationOffsetNumericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(ratioConfiguration.UserFieldCalibration.BottomOffset, fahrenheit));
            RatioFormUtil.SetNumericUpDown(BottomFieldCalibrationGainNumericUpDown, ratioConfiguration.UserFieldCalibration.BottomGain);
            RatioFormUtil.SetNumericUpDown(TopFieldCalibrationOffsetNumericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(ratioConfiguration.UserFieldCalibration.TopOffset, fahrenheit));
            RatioFormUtil.SetNumericUpDown(TopFieldCalibrationGainNumericUpDown, ratioConfiguration.UserFieldCalibration.TopGain);

            fieldCalibrationModeComboBox.SelectedIndex = 0;
            RatioFormUtil.SetNumericUpDown(ratioOffsetDistiNumericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(ratioConfiguration.DistiFieldCalibration.RatioOffset, fahrenheit));
            RatioFormUtil.SetNumericUpDown(ratioGainDistiNumericUpDown, ratioConfiguration.DistiFieldCalibration.RatioGain);
            RatioFormUtil.SetNumericUpDown(bottomOffsetDistiNumericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(ratioConfiguration.DistiFieldCalibration.BottomOffset, fahrenheit));
            RatioFormUtil.SetNumericUpDown(bottomGainDistiNumericUpDown, ratioConfiguration.DistiFieldCalibration.BottomGain);
            RatioFormUtil.SetNumericUpDown(topOffsetDistiNUmericUpDown, ConvertUtil.ConvertDifferenceToFahrenheit(ratioConfiguration.DistiFieldCalibration.TopOffset, fahrenheit));
            RatioFormUtil.SetNumericUpDown(topGainDistiNumericUpDown, ratioConfiguration.DistiFieldCalibration.TopGain);
        }

        /// <summary>
        /// This method fills the dialog with the configuration of the current ratio device
        /// </summary>
        private void FillDialogValues()
        {
            // Refills from the configuration the device object currently holds, so call it after
            // loadConfig to show freshly read values.
            FillDialogValues(this.ratioDevice.ratioConfiguration);
        }

        /// <summary>
        /// This subroutine is here to help in the handling of the various alarm boxes
        /// </summary>
        /// <param name="visualAlarm"></param>
        private void FillVisualAlarm(VisualAlarm visualAlarm)
        {
            // The source stored in the alarm decides which of the alarm's per-source entry tables
            // fills the eight rows.
            Source source = visualAlarm.Source;

            VisualAlarmRangesSourceComboBox.Set(source);
            FillAlarmEntries(visualAlarm, source);
        }

        /// <summary>
        /// This subroutine is here to help in the handling of the various alarm boxes
        /// </summary>
        private void FillAlarmEntries(VisualAlarm visualAlarm, Source source)
        {
            // Reads the unit preference from state.Preferences rather than the form's fahrenheit
            // flag. ApplyDisplay does the same, so alarm ranges round-trip with one setting.
            bool Fahrenheit = state.Preferences.Fahrenheit;
            // The unit depends on both the preference and the source, so the labels and the range
            // conversion follow the selected source.
            Unit unit = RatioFormUtil.GetUnit(Fahrenheit, source);
            string symbol = GraphNameUtil.Sign(unit);

            string aSign = "[" + symbol + "]";
            // Every unit label gets the same text: a symbol X becomes "[X]".
            foreach (Label visualAlarmUnitLabel in visualAlarmUnitLabels)
            {
                visualAlarmUnitLabel.Text = aSign;
            }

            // Entries 0 to 7 of the source map to control rows 1 to 8, so the source's table needs
            // at least eight entries or the indexer fails. LED is tested flag by flag, so a row
            // can have several colour boxes checked.
            VisualAlarmEntry entry0 = visualAlarm.Entries[source][0];
            MinRangeNumericUpdown1.Value = RatioFormUtil.ConvertToFahrenheit(entry0.MinRange, Fahrenheit, source);
            MaxRangeNumericUpDown1.Value = RatioFormUtil.ConvertToFahrenheit(entry0.MaxRange, Fahrenheit, source);
            blueCheckBox1.Checked = entry0.LED.HasFlag(LED.Blue);
            greenCheckBox1.Checked = entry0.LED.HasFlag(LED.Green);
            redCheckBox1.Checked = entry0.LED.HasFlag(LED.Red);

            VisualAlarmEntry entry1 = visualAlarm.Entries[source][1];
            MinRangeNumericUpdown2.Value = RatioFormUtil.ConvertToFahrenheit(entry1.MinRange, Fahrenheit, source);
            MaxRangeNumericUpDown2.Value = RatioFormUtil.ConvertToFahrenheit(entry1.MaxRange, Fahrenheit, source);
            blueCheckBox2.Checked = entry1.LED.HasFlag(LED.Blue);
            greenCheckBox2.Checked = entry1.LED.HasFlag(LED.Green);
            redCheckBox2.Checked = entry1.LED.HasFlag(LED.Red);

            VisualAlarmEntry entry2 = visualAlarm.Entries[source][2];
            MinRangeNumericUpdown3.Value = RatioFormUtil.ConvertToFahrenheit(entry2.MinRange, Fahrenheit, source);
            MaxRangeNumericUpDown3.Value = RatioFormUtil.ConvertToFahrenheit(entry2.MaxRange, Fahrenheit, source);
            blueCheckBox3.Checked = entry2.LED.HasFlag(LED.Blue);
            greenCheckBox3.Checked = entry2.LED.HasFlag(LED.Green);
            redCheckBox3.Checked = entry2.LED.HasFlag(LED.Red);

            VisualAlarmEntry entry3 = visualAlarm.Entries[source][3];
            MinRangeNumericUpdown4.Value = RatioFormUtil.ConvertToFahrenheit(entry3.MinRange, Fahrenheit, source);
            MaxRangeNumericUpDown4.Value = RatioFormUtil.ConvertToFahrenheit(entry3.MaxRange, Fahrenheit, source);
            blueCheckBox4.Checked = entry3.LED.HasFlag(LED.Blue);
            greenCheckBox4.Checked = entry3.LED.HasFlag(LED.Green);
            redCheckBox4.Checked = entry3.LED.HasFlag(LED.Red);

            VisualAlarmEntry entry4 = visualAlarm.Entries[source][4];
            MinRangeNumericUpdown5.Value = RatioFormUtil.ConvertToFahrenheit(entry4.MinRange, Fahrenheit, source);
            MaxRangeNumericUpDown5.Value = RatioFormUtil.ConvertToFahrenheit(entry4.MaxRange, Fahrenheit, source);
            blueCheckBox5.Checked = entry4.LED.HasFlag(LED.Blue);
            greenCheckBox5.Checked = entry4.LED.HasFlag(LED.Green);
            redCheckBox5.Checked = entry4.LED.HasFlag(LED.Red);

            VisualAlarmEntry entry5 = visualAlarm.Entries[source][5];
            MinRangeNumericUpdown6.Value = RatioFormUtil.ConvertToFahrenheit(entry5.MinRange, Fahrenheit, source);
            MaxRangeNumericUpDown6.Value = RatioFormUtil.ConvertToFahrenheit(entry5.MaxRange, Fahrenheit, source);
            blueCheckBox6.Checked = entry5.LED.HasFlag(LED.Blue);
            greenCheckBox6.Checked = entry5.LED.HasFlag(LED.Green);
            redCheckBox6.Checked = entry5.LED.HasFlag(LED.Red);

            VisualAlarmEntry entry6 = visualAlarm.Entries[source][6];
            MinRangeNumericUpdown7.Value = RatioFormUtil.ConvertToFahrenheit(entry6.MinRange, Fahrenheit, source);
            MaxRangeNumericUpDown7.Value = RatioFormUtil.ConvertToFahrenheit(entry6.MaxRange, Fahrenheit, source);
            blueCheckBox7.Checked = entry6.LED.HasFlag(LED.Blue);
            greenCheckBox7.Checked = entry6.LED.HasFlag(LED.Green);
            redCheckBox7.Checked = entry6.LED.HasFlag(LED.Red);

            VisualAlarmEntry entry7 = visualAlarm.Entries[source][7];
            MinRangeNumericUpdown8.Value = RatioFormUtil.ConvertToFahrenheit(entry7.MinRange, Fahrenheit, source);
            MaxRangeNumericUpDown8.Value = RatioFormUtil.ConvertToFahrenheit(entry7.MaxRange, Fahrenheit, source);
            blueCheckBox8.Checked = entry7.LED.HasFlag(LED.Blue);
            greenCheckBox8.Checked = entry7.LED.HasFlag(LED.Green);
            redCheckBox8.Checked = entry7.LED.HasFlag(LED.Red);
        }
        /// <summary>
        /// Read data from a device
        /// </summary>
        /// <returns>true on success, false otherwise</returns>
        public bool loadConfig()
        {
            // Passes false to load and returns its success flag unchanged. The form's controls are
            // not refreshed here.
            return this.ratioDevice.load(false);
        }

        /// <summary>
        /// Calls <see cref="Apply"/> to apply settings
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // Applies without forcing and leaves the dialog open, unlike OKButton_Click.
            this.Apply();
        }

        /// <summary>
        /// This subroutine is called if the apply function is called and only applies the settings specified in the dialog.
        /// </summary>
        private void ApplyPostProcessing(bool force = false)
        {
            // Every setter receives force. The setters themselves decide what force changes, so
            // the flag is only passed through here.
            ratioDevice.SetHoldMode(this.HoldModeCombobox.Get<HoldMode>(), force);
            // The infinite checkbox overrides the numeric control with the fixed value 65, the
            // same value FillDialogValues cannot tell apart from a typed 65.
            double holdtime = holdInfiniteTimeCheckBox.Checked ? 65 : (double)holdtimeNumericUpDown.Value;
            ratioDevice.SetHoldTime(holdtime, force);
            // The threshold is converted as an absolute temperature and the hysteresis as a
            // difference, mirroring FillDialogValues.
            ratioDevice.SetHoldThreshold(RatioFormUtil.ConvertFromFahrenheit(HoldThresholdNumericUpDown.Value, fahrenheit), force);
            ratioDevice.SetHoldHysteresis(RatioFormUtil.ConvertDifferenceFromFahrenheit(HoldHysteresisNumericUpDown.Value, fahrenheit), force);
            ratioDevice.SetAverageTime((double)AveragingTimeNumericUpDown.Value, force);
            ratioDevice.SetAverageMode(AveragingModeComboBox.Get<AverageMode>(), force);
            ratioDevice.SetSmartAveragingThreshold(RatioFormUtil.ConvertFromFahrenheit(SmartAveragingThresholdNumericUpDown.Value, fahrenheit), force);
        }

        private void ApplyOutput(bool force = false)
        {
            // Channel indices must match those used by outputControl1 and outputControl2 in
            // FillDialogValues.
            outputControl1.Apply(ratioDevice, 0, fahrenheit, force);
            outputControl2.Apply(ratioDevice, 1, fahrenheit, force);
        }


        /// <summary>
        /// This subroutine is used to apply the IO Pin setting changes to a specified ratio
        /// </summary>
        public void ApplyIOPins(bool force = false)
        {
            // Each IO-pin control writes its own pin index, 0 to 2, matching the indices used when
            // filling.
            ioPinControl1.Apply(ratioDevice, 0, fahrenheit, force);
            ioPinControl2.Apply(ratioDevice, 1, fahrenheit, force);
            ioPinControl3.Apply(ratioDevice, 2, fahrenheit, force);
        }

        private void ApplyDisplay(bool force = false)
        {
            // ApplyGeneral also sends the main display source. When both the signal-processing and
            // display tabs are present, one Apply writes it twice with the same combo-box value.
            ratioDevice.SetTemperatureUnit(DisplayTemperatureUnitComboBox.Get<TemperatureUnit>(), force);
            ratioDevice.SetMainDisplaySource(MainDisplaySourceComboBox.Get<Source>(), force);

            // This local hides the form's fahrenheit field and is read from the preferences,
            // matching FillAlarmEntries.
            bool fahrenheit = state.Preferences.Fahrenheit;
            // The source is sent before the entries, and each entry is tagged with the same
            // source.
            Source visualAlarmsSource = VisualAlarmRangesSourceComboBox.Get<Source>();
            ratioDevice.SetVisualAlarmSource(visualAlarmsSource, force);

            // Each entry is built fresh from source and index. Colour flags are combined with |=,
            // so checking blue and red gives LED.Blue | LED.Red.
            VisualAlarmEntry alarmEntry0 = new VisualAlarmEntry(visualAlarmsSource, 0);
            if (blueCheckBox1.Checked) alarmEntry0.LED |= LED.Blue;
            if (greenCheckBox1.Checked) alarmEntry0.LED |= LED.Green;
            if (redCheckBox1.Checked) alarmEntry0.LED |= LED.Red;
            // Uses the source-aware conversion, the inverse of the one FillAlarmEntries used to
            // display the range.
            alarmEntry0.MinRange = RatioFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown1.Value, fahrenheit, visualAlarmsSource);
            alarmEntry0.MaxRange = RatioFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown1.Value, fahrenheit, visualAlarmsSource);
            // Only the selected source's eight entries are written. Entries stored for other
            // sources are not touched by this form.
            ratioDevice.SetVisualAlarmEntry(visualAlarmsSource, 0, alarmEntry0, force);

            VisualAlarmEntry alarmEntry1 = new VisualAlarmEntry(visualAlarmsSource, 1);
            alarmEntry1.Index = 1;
            if (blueCheckBox2.Checked) alarmEntry1.LED |= LED.Blue;
            if (greenCheckBox2.Checked) alarmEntry1.LED |= LED.Green;
            if (redCheckBox2.Checked) alarmEntry1.LED |= LED.Red;
            alarmEntry1.MinRange = RatioFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown2.Value, fahrenheit, visualAlarmsSource);
            alarmEntry1.MaxRange = RatioFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown2.Value, fahrenheit, visualAlarmsSource);
            ratioDevice.SetVisualAlarmEntry(visualAlarmsSource, 1, alarmEntry1, force);

            VisualAlarmEntry alarmEntry2 = new VisualAlarmEntry(visualAlarmsSource, 2);
            if (blueCheckBox3.Checked) alarmEntry2.LED |= LED.Blue;
            if (greenCheckBox3.Checked) alarmEntry2.LED |= LED.Green;
            if (redCheckBox3.Checked) alarmEntry2.LED |= LED.Red;
            alarmEntry2.MinRange = RatioFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown3.Value, fahrenheit, visualAlarmsSource);
            alarmEntry2.MaxRange = RatioFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown3.Value, fahrenheit, visualAlarmsSource);
            ratioDevice.SetVisualAlarmEntry(visualAlarmsSource, 2, alarmEntry2, force);

            VisualAlarmEntry alarmEntry3 = new VisualAlarmEntry(visualAlarmsSource, 3);
            if (blueCheckBox4.Checked) alarmEntry3.LED |= LED.Blue;
            if (greenCheckBox4.Checked) alarmEntry3.LED |= LED.Green;
            if (redCheckBox4.Checked) alarmEntry3.LED |= LED.Red;
            alarmEntry3.MinRange = RatioFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown4.Value, fahrenheit, visualAlarmsSource);
            alarmEntry3.MaxRange = RatioFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown4.Value, fahrenheit, visualAlarmsSource);
            ratioDevice.SetVisualAlarmEntry(visualAlarmsSource, 3, alarmEntry3, force);

            VisualAlarmEntry alarmEntry4 = new VisualAlarmEntry(visualAlarmsSource, 4);
            if (blueCheckBox5.Checked) alarmEntry4.LED |= LED.Blue;
            if (greenCheckBox5.Checked) alarmEntry4.LED |= LED.Green;
            if (redCheckBox5.Checked) alarmEntry4.LED |= LED.Red;
            alarmEntry4.MinRange = RatioFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown5.Value, fahrenheit, visualAlarmsSource);
            alarmEntry4.MaxRange = RatioFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown5.Value, fahrenheit, visualAlarmsSource);
            ratioDevice.SetVisualAlarmEntry(visualAlarmsSource, 4, alarmEntry4, force);

            VisualAlarmEntry alarmEntry5 = new VisualAlarmEntry(visualAlarmsSource, 5);
            if (blueCheckBox6.Checked) alarmEntry5.LED |= LED.Blue;
            if (greenCheckBox6.Checked) alarmEntry5.LED |= LED.Green;
            if (redCheckBox6.Checked) alarmEntry5.LED |= LED.Red;
            alarmEntry5.MinRange = RatioFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown6.Value, fahrenheit, visualAlarmsSource);
            alarmEntry5.MaxRange = RatioFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown6.Value, fahrenheit, visualAlarmsSource);
            ratioDevice.SetVisualAlarmEntry(visualAlarmsSource, 5, alarmEntry5, force);

            VisualAlarmEntry alarmEntry6 = new VisualAlarmEntry(visualAlarmsSource, 6);
            if (blueCheckBox7.Checked) alarmEntry6.LED |= LED.Blue;
            if (greenCheckBox7.Checked) alarmEntry6.LED |= LED.Green;
            if (redCheckBox7.Checked) alarmEntry6.LED |= LED.Red;
            alarmEntry6.MinRange = RatioFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown7.Value, fahrenheit, visualAlarmsSource);
            alarmEntry6.MaxRange = RatioFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown7.Value, fahrenheit, visualAlarmsSource);
            this.ratioDevice.SetVisualAlarmEntry(visualAlarmsSource, 6, alarmEntry6, force);

            VisualAlarmEntry alarmEntry7 = new VisualAlarmEntry(visualAlarmsSource, 7);
            if (blueCheckBox8.Checked) alarmEntry7.LED |= LED.Blue;
            if (greenCheckBox8.Checked) alarmEntry7.LED |= LED.Green;
            if (redCheckBox8.Checked) alarmEntry7.LED |= LED.Red;
            alarmEntry7.MinRange = RatioFormUtil.ConvertFromFahrenheit(MinRangeNumericUpdown8.Value, fahrenheit, visualAlarmsSource);
            alarmEntry7.MaxRange = RatioFormUtil.ConvertFromFahrenheit(MaxRangeNumericUpDown8.Value, fahrenheit, visualAlarmsSource);
            this.ratioDevice.SetVisualAlarmEntry(visualAlarmsSource, 7, alarmEntry7, force);
        }

        public void ApplyFieldCalibration(bool force = false)
        {
            // "Top" controls feed the T1 setters and "Bottom" controls feed the T2 setters.
            // ApplyFieldCalibrationDisti uses the same mapping. Offsets use the difference
            // conversion and gains are cast to double unchanged.
            this.ratioDevice.SetUserFieldCalibrationRatioOffset(RatioFormUtil.ConvertDifferenceFromFahrenheit(RatioFieldCalibrationOffsetNumericUpDown.Value, fahrenheit), force);
            this.ratioDevice.SetUserFieldCalibrationRatioGain((double)RatioFieldCalibrationGainNumericUpDown.Value, force);
            this.ratioDevice.SetUserFieldCalibrationT1Offset(RatioFormUtil.ConvertDifferenceFromFahrenheit(TopFieldCalibrationOffsetNumericUpDown.Value, fahrenheit), force);
            this.ratioDevice.SetUserFieldCalibrationT1Gain((double)TopFieldCalibrationGainNumericUpDown.Value, force);
            this.ratioDevice.SetUserFieldCalibrationT2Offset(RatioFormUtil.ConvertDifferenceFromFahrenheit(BottomFieldCalibrationOffsetNumericUpDown.Value, fahrenheit), force);
            this.ratioDevice.SetUserFieldCalibrationT2Gain((double)BottomFieldCalibrationGainNumericUpDown.Value, force);
        }

        /// <summary>
        /// This subroutine is called if the apply function is called and only applies the settings specified in the dialog.
        /// </summary>
        private void ApplySignalProcessing(bool force = false)
        {
            // General settings are sent before post-processing settings. This pair runs as one
            // action for the signal-processing tab.
            ApplyGeneral(force);
            ApplyPostProcessing(force);
        }

        private void ApplyGeneral(bool force = false)
        {
            // Emissivity, slope, address, process source, display source and max-attenuation
            // settings are sent unconditionally. Min attenuation, optical set and dirty window are
            // sent only when the model reports support for them.
            this.ratioDevice.SetEmissivity((double)EmissivityNumericUpDown.Value, force);
            this.ratioDevice.SetSlope((double)SlopeNumericUpDown.Value, force);
            // The explicit decimal-to-byte cast drops any fraction and throws OverflowException
            // outside 0 to 255. That exception is not an IOException, so Apply would not catch it.
            this.ratioDevice.SetMultidropAddress((byte)MultiDropNumericUpDown.Value, force);
            this.ratioDevice.SetProcessSource(ProcessSourceComboBox.Get<ProcessSource>(), force);
            this.ratioDevice.SetMainDisplaySource(MainDisplaySourceComboBox.Get<Source>(), force);

            this.ratioDevice.SetMaxAttenuation((double)MaxAttenuationNumericUpDown.Value, force);
            this.ratioDevice.SetMaxAttenuationMode(MaxAttenuationComboBox.Get<MaxAttenuationMode>(), force);
            this.ratioDevice.SetMaxAttenuationFixedValue((double)FixedTRatioValueNumericUpDown.Value, force);
            // On models without minimum attenuation these three controls are read but nothing is
            // sent.
            if (this.ratioDevice.ratioConfiguration.ModelInfo.HasMinAttenuation())
            {
                this.ratioDevice.SetMinAttenuation((double)MinAttenuationNumericUpDown.Value, force);
                // The minimum-attenuation mode is read from its combo box as MaxAttenuationMode,
                // the same enum the maximum mode uses.
                this.ratioDevice.SetMinAttenuationMode(MinAttenuationComboBox.Get<MaxAttenuationMode>(), force);
                this.ratioDevice.SetMinAttenuationFixedValue((double)FixedMinAttnTRatioValueNumericUpDown.Value, force);
            }

            if (this.ratioDevice.ratioConfiguration.ModelInfo.HasOpticalSets())
            {
                // Converts the one-based display value back to the device's zero-based optical
                // set, so a displayed 1 is sent as 0.
                this.ratioDevice.SetOpticalSet((byte)(opticalSetNumericUpDown.Value - 1), force);
            }

            if (this.ratioDevice.ratioConfiguration.ModelInfo.HasDirtyWindow())
            {
                // Sends the value FillDialogValues stored in SmartRatioMeasurementActive, or
                // whatever the radio-button handlers later set there.
                this.ratioDevice.SetDirtyWindowActive(SmartRatioMeasurementActive, force);
            }
        }

        /// <summary>
        /// This subroutine is called if the apply function is called and only applies the settings specified in the dialog.
        /// </summary>
        private void Apply(bool force = false)
        {
            // Maps each tab page's Name to the method that applies that tab. Dictionary.Add throws
            // if two of these tab pages share a name.
            Dictionary<string, Action<bool>> actions = new Dictionary<string, Action<bool>>();
            actions.Add(SignalProcessingTabPage.Name, ApplySignalProcessing);
            actions.Add(OutputTabPage.Name, ApplyOutput);
            actions.Add(IOPinTabPage.Name, ApplyIOPins);
            actions.Add(DisplayTabPage.Name, ApplyDisplay);
            actions.Add(AdvancedSettingsTabPage.Name, ApplyFieldCalibration);
            actions.Add(fieldCalibrationTabPage.Name, ApplyFieldCalibrationDisti);

            try
            {
                // Walks the tabs actually in ParameterTabControl, in their order. A tab page
                // removed from the control has its settings skipped even though its action is
                // registered.
                foreach (TabPage tabPage in ParameterTabControl.TabPages)
                {
                    // Tabs with no registered action are ignored.
                    if (actions.ContainsKey(tabPage.Name))
                    {
                        actions[tabPage.Name].Invoke(force);
                    }
                }
            }
            catch (IOException exception)
            {
                // The first IOException stops the loop and is shown to the user. Tabs applied
                // before it keep their new values on the device, and later tabs are not sent.
                state.ShowError(exception);
            }
        }

        private void ApplyFieldCalibrationDisti(bool force = false)
        {
            // Distributor calibration mirrors ApplyFieldCalibration: offsets as temperature
            // differences, gains as plain doubles, top to T1, bottom to T2.
            this.ratioDevice.SetDistiFieldCalibrationRatioOffset(RatioFormUtil.ConvertDifferenceFromFahrenheit(ratioOffsetDistiNumericUpDown.Value, fahrenheit), force);
            this.ratioDevice.SetDistiFieldCalibrationRatioGain((double)ratioGainDistiNumericUpDown.Value, force);
            this.ratioDevice.SetDistiFieldCalibrationT1Offset(RatioFormUtil.ConvertDifferenceFromFahrenheit(topOffsetDistiNUmericUpDown.Value, fahrenheit), force);
            this.ratioDevice.SetDistiFieldCalibrationT1Gain((double)topGainDistiNumericUpDown.Value, force);
            this.ratioDevice.SetDistiFieldCalibrationT2Offset(RatioFormUtil.ConvertDifferenceFromFahrenheit(bottomOffsetDistiNumericUpDown.Value, fahrenheit), force);
            this.ratioDevice.SetDistiFieldCalibrationT2Gain((double)bottomGainDistiNumericUpDown.Value, force);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Apply catches IOException itself, so the form closes even when writing to the device
            // failed.
            this.Apply();
            this.Close();
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // Closes without applying, so edits in the controls are discarded.
            Close();
        }

        private void SaveConfigButton_Click(object sender, System.EventArgs e)
        {
            // The suggested file name is the device's full name, with cfg as the default
            // extension.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "cfg";
            saveFileDialog.FileName = ratioDevice.GetDeviceInfo().GetFullName();
            saveFileDialog.Filter = ("Config files (*.cfg)|*cfg|Text files (*.txt)|*.txt|All files (*.*)|*.*");
            DialogResult dialogResult = saveFileDialog.ShowDialog();
            // Cancelling the dialog returns before anything is applied or written.
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            // Applies the dialog first so the saved file reflects the controls rather than only
            // the previously stored configuration.
            this.Apply();
            // The using block disposes the writer, which flushes and closes the stream opened by
            // SaveFileDialog.OpenFile.
            using(StreamWriter streamWriter = new StreamWriter(saveFileDialog.OpenFile()))
            {
                ratioDevice.SaveDeviceConfigurationToFile(streamWriter);
            }
        }

        private void LoadConfigButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            DialogResult dialogResult = openFileDialog.ShowDialog();
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            using (StreamReader streamReader = new StreamReader(openFileDialog.OpenFile()))
            {
                // The file is read into a fresh configuration rather than into the device's own,
                // so the device changes only through the Apply call below.
                RatioConfiguration ratioConfiguration = new RatioConfiguration();
                RatioDevice.LoadDeviceConfigurationFromFile(streamReader, ratioConfiguration);
                // FillDialog places the loaded values into the controls before they are sent.
                FillDialog(ratioConfiguration);
                // Passes force = true, so every setter gets the forcing flag for values that came
                // from the file.
                Apply(true);
            }
        }

        private void ParameterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the temperature update timer so it does not fire while the form is closing.
            this.TemperatureUpdateTimer.Enabled = false;
        }

        private void AveragingModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards the selection change to the form's shared change handler,
            // Control_ValueChanged.
            Control_ValueChanged(sender, e);
        }

        private void CheckSumCheckBox_CheckedChanged_1(object sender, EventArgs e)
        {
            // Forwards the checkbox change to the same shared handler as the other controls.
            Control_ValueChanged(sender, e);
        }

        private void ioPinControl2_Load(object sender, EventArgs e)
        {

        }
    }
}
