/*
 * Edits one alarm output of a CTxM device. Fill loads an output's alarm settings into the
 * controls, and Apply writes all of them back to the device for an output index. Fill also stores
 * the model info and the Fahrenheit flag, which later source changes use to reset threshold limits
 * and unit labels. Edits to the threshold, hysteresis, mA values and the two mode combo boxes are
 * forwarded through ValueChanged. SetOutputUnit_mA and SetOutputUnit_mV choose which pair of alarm
 * value inputs is shown and restack the controls below it.
 */
namespace CompactPlusConnect.CTxM
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;
    using MRG.Controls.UI;
    using PyrometerCommunication.CTxM;

    public partial class AlarmOutputControl : UserControl
    {
        /// <summary>
        /// Backing delegate for ValueChanged; it is null while no handler is attached, which
        /// Control_ValueChanged checks before raising.
        /// </summary>
        private EventHandler cv;

        /// <summary>
        /// Set only by Fill; while it is null, SourceComboBox_SelectedIndexChanged does nothing.
        /// </summary>
        private ModelInfo modelInfo;
        private bool fahrenheit;
        /// <summary>
        /// Labels whose unit follows the selected source and the Fahrenheit flag; the constructor
        /// registers the threshold and hysteresis labels.
        /// </summary>
        private List<UnitLabel> unitLabels = new List<UnitLabel>();

        public AlarmOutputControl()
        {
            this.InitializeComponent();

            this.unitLabels.Add(this.ThresholdUnitLabel);
            this.unitLabels.Add(this.HysteresisUnitLabel);
        }

        /// <summary>
        /// Each accessor combines or removes the handler in a compare-and-swap loop. If another
        /// thread replaced cv between the read and the exchange, CompareExchange returns that newer
        /// delegate and the loop retries on it.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            {
                EventHandler eventHandler = this.cv;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.cv, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }

            remove
            {
                EventHandler eventHandler = this.cv;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.cv, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public void SetOutputUnit_mA()
        {
            ValueMinLabel_mA.Visible = true;
            ValueMaxLabel_mA.Visible = true;
            AlarmOffNumericUpDown_mA.Visible = true;
            AlarmOnNumericUpDown_mA.Visible = true;
            ValueMinLabel_mV.Visible = false;
            ValueMaxLabel_mV.Visible = false;
            AlarmOffNumericUpDown_mV.Visible = false;
            AlarmOnNumericUpDown_mV.Visible = false;
            // The combo boxes sit 5 pixels below the lower alarm input, with their labels 2 pixels
            // lower, and the group box ends 10 pixels below the last combo box.
            NormallyComboBox.Top = AlarmOnNumericUpDown_mA.Bounds.Bottom + 5;
            DifferenceModeComboBox.Top = NormallyComboBox.Bounds.Bottom + 5;
            ModeLabel.Top = NormallyComboBox.Top + 2;
            DifferenceLabel.Top = DifferenceModeComboBox.Top + 2;
            AlarmGroupBox.Height = DifferenceModeComboBox.Bounds.Bottom + 10;
        }

        public void SetOutputUnit_mV()
        {
            ValueMinLabel_mV.Visible = true;
            ValueMaxLabel_mV.Visible = true;
            AlarmOffNumericUpDown_mV.Visible = true;
            AlarmOnNumericUpDown_mV.Visible = true;
            ValueMinLabel_mA.Visible = false;
            ValueMaxLabel_mA.Visible = false;
            AlarmOffNumericUpDown_mA.Visible = false;
            AlarmOnNumericUpDown_mA.Visible = false;

            // The mV inputs take the places of the hidden mA inputs, so the layout below is
            // computed from the mA controls in both modes.
            ValueMinLabel_mV.Top = ValueMinLabel_mA.Top;
            ValueMaxLabel_mV.Top = ValueMaxLabel_mA.Top;
            AlarmOffNumericUpDown_mV.Top = AlarmOffNumericUpDown_mA.Top;
            AlarmOnNumericUpDown_mV.Top = AlarmOnNumericUpDown_mA.Top;
            NormallyComboBox.Top = AlarmOnNumericUpDown_mA.Bounds.Bottom + 5;
            DifferenceModeComboBox.Top = NormallyComboBox.Bounds.Bottom + 5;
            ModeLabel.Top = NormallyComboBox.Top + 2;
            DifferenceLabel.Top = DifferenceModeComboBox.Top + 2;
            AlarmGroupBox.Height = DifferenceModeComboBox.Bounds.Bottom + 10;
        }

        /// <summary>
        /// Relays the designer-wired change events of the inner controls to ValueChanged
        /// subscribers and keeps the original sender.
        /// </summary>
        private void Control_ValueChanged(object sender, EventArgs e)
        {
            if (this.cv != null)
            {
                this.cv(sender, e);
            }
        }

        /// <summary>
        /// Writes every alarm setting for outputIndex, both the mA and the mV values whichever pair
        /// is visible, and passes force to each setter. The source is read first because the
        /// threshold and hysteresis conversions depend on it.
        /// </summary>
        internal void Apply(CTxMDevice Device, int outputIndex, bool fahrenheit, bool force = false)
        {
            Source source = (Source)SourceComboBox.SelectedIndex;
            Device.SetAlarmSource(outputIndex, source, force);
            // The threshold uses the absolute conversion and the hysteresis uses the difference
            // conversion, both keyed on the selected source.
            Device.SetAlarmThreshold(outputIndex, CTxMFormUtil.ConvertFromFahrenheit(ThresholdNumericUpDown.Value, fahrenheit, source), force);
            Device.SetAlarmHysteresis(outputIndex, CTxMFormUtil.ConvertDifferenceFromFahrenheit(HysteresisNumericUpDown.Value, fahrenheit, source), force);
            Device.SetAlarmOffValue_mA(outputIndex, (double)AlarmOffNumericUpDown_mA.Value, force);
            Device.SetAlarmOnValue_mA(outputIndex, (double)AlarmOnNumericUpDown_mA.Value, force);
            Device.SetAlarmOffValue_mV(outputIndex, (double)AlarmOffNumericUpDown_mV.Value, force);
            Device.SetAlarmOnValue_mV(outputIndex, (double)AlarmOnNumericUpDown_mV.Value, force);
            // The enum casts assume that the combo box item order matches the enum values.
            Device.SetAlarmNormally(outputIndex, (Normally)NormallyComboBox.SelectedIndex, force);
            Device.SetAlarmDifferenceMode(outputIndex, (DifferenceMode)DifferenceModeComboBox.SelectedIndex, force);
        }

        internal void BindEnumsToComboBoxes(State state)
        {
            state.FillComboBox<DifferenceMode>(DifferenceModeComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<Source>(SourceComboBox, "CompactPlusConnect.CTxM.Enums");
            state.FillComboBox<Normally>(NormallyComboBox, "CompactPlusConnect.CTxM.Enums");
        }

        /// <summary>
        /// Loads the alarm of the given output into the controls.
        /// </summary>
        internal void Fill(CTxMConfiguration config, int outputindex, bool fahrenheit)
        {
            this.modelInfo = config.ModelInfo;
            this.fahrenheit = fahrenheit;

            Source source = config.Outputs[outputindex].Alarm.Source;
            // SelectedIndexChanged fires only when the index actually changes, so the handler is
            // called directly. This resets the limits and units before any values are set against
            // them.
            SourceComboBox.SelectedIndex = (int)source;
            this.SourceComboBox_SelectedIndexChanged(SourceComboBox, EventArgs.Empty);
            CTxMFormUtil.SetNumericUpDown(ThresholdNumericUpDown, CTxMFormUtil.ConvertToFahrenheit(config.Outputs[outputindex].Alarm.Threshold, fahrenheit, source));
            CTxMFormUtil.SetNumericUpDown(HysteresisNumericUpDown, CTxMFormUtil.ConvertDifferenceToFahrenheit(config.Outputs[outputindex].Alarm.Hysteresis, fahrenheit, source));
            CTxMFormUtil.SetNumericUpDown(AlarmOnNumericUpDown_mA, config.Outputs[outputindex].Alarm.OnValue_mA);
            CTxMFormUtil.SetNumericUpDown(AlarmOffNumericUpDown_mA, config.Outputs[outputindex].Alarm.OffValue_mA);
            CTxMFormUtil.SetNumericUpDown(AlarmOnNumericUpDown_mV, config.Outputs[outputindex].Alarm.OnValue_mV);
            CTxMFormUtil.SetNumericUpDown(AlarmOffNumericUpDown_mV, config.Outputs[outputindex].Alarm.OffValue_mV);
            // These combo boxes are wired to Control_ValueChanged, so Fill itself can raise
            // ValueChanged.
            NormallyComboBox.SelectedIndex = (int)config.Outputs[outputindex].Alarm.Normally;
            DifferenceModeComboBox.SelectedIndex = (int)config.Outputs[outputindex].Alarm.DifferenceMode;
        }

        /// <summary>
        /// Only the threshold limits depend on the model's temperature range and the displayed
        /// unit. The hysteresis and mA limits are fixed, and the mV inputs keep the designer's
        /// range of 0 to 10000.
        /// </summary>
        internal void AdjustBoundaries(ModelInfo modelInfo, bool fahrenheit, Source source)
        {
            this.ThresholdNumericUpDown.Minimum = CTxMFormUtil.ConvertToFahrenheit(modelInfo.minTemp, fahrenheit, source);
            this.ThresholdNumericUpDown.Maximum = CTxMFormUtil.ConvertToFahrenheit(modelInfo.maxTemp, fahrenheit, source);

            this.HysteresisNumericUpDown.Minimum = 0;
            this.HysteresisNumericUpDown.Maximum = 10000;
            this.AlarmOffNumericUpDown_mA.Minimum = 0;
            this.AlarmOffNumericUpDown_mA.Maximum = 65;
            this.AlarmOnNumericUpDown_mA.Minimum = 0;
            this.AlarmOnNumericUpDown_mA.Maximum = 65;
        }

        /// <summary>
        /// A typed '.' or ',' becomes the first character of the current culture's decimal
        /// separator, so either key enters a decimal point. Under de-DE, for example, '.' turns
        /// into ','.
        /// </summary>
        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(',')) // "," for other cultures e.g. de-DE
            {
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            }
        }

        /// <summary>
        /// Runs when the user picks a source and when Fill calls it directly.
        /// </summary>
        private void SourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Before Fill there is no model info, so selection changes made while the enums are
            // being bound are ignored.
            if (this.modelInfo != null)
            {
                Source source = (Source)SourceComboBox.SelectedIndex;
                this.AdjustBoundaries(this.modelInfo, this.fahrenheit, source);
                AdjustUnit(fahrenheit, source);
            }
        }

        /// <summary>
        /// Gives each registered unit label the unit that CTxMFormUtil picks for the source and the
        /// Fahrenheit flag.
        /// </summary>
        private void AdjustUnit(bool fahrenheit, Source source)
        {
            Unit unit = CTxMFormUtil.GetUnit(fahrenheit, source);
            foreach (UnitLabel l in this.unitLabels)
            {
                l.Unit = unit;
            }
        }
    }
}
