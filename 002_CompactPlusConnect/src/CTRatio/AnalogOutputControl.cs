/*
 * Edits the settings of one analog output of a ratio device as a Windows Forms user control. Fill
 * stores the model info and unit choice, selects the source, which resets the Tmin/Tmax and
 * fail-safe range bounds and the unit labels, and then loads the values, converting temperatures
 * for display. Apply reads the controls back, converts temperatures to the device unit and passes
 * every setting to the RatioDevice setters for the given output index. Any field edit or checkbox
 * toggle is forwarded through the ValueChanged event, and each fail-safe checkbox enables or
 * disables its own pair of fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using CompactPlusConnect.Properties;
using PyrometerCommunication.CTRatio;

namespace CompactPlusConnect.CTRatio
{
    public partial class AnalogOutputControl : UserControl
    {
        /// <summary>
        /// The four labels that show the temperature unit, so AdjustUnits can give them all one
        /// unit at once.
        /// </summary>
        private readonly List<UnitLabel> unitLabels = new List<UnitLabel>();
        /// <summary>
        /// Stored by Fill because the source combo box handler has no parameters and must know the
        /// current unit choice when it resets bounds and labels.
        /// </summary>
        private bool fahrenheit = false;

        public AnalogOutputControl()
        {
            // The labels are added only after InitializeComponent, because the fields are null
            // before it creates them.
            InitializeComponent();
            unitLabels.Add(tMinUnitLabel);
            unitLabels.Add(tMaxUnitLabel);
            unitLabels.Add(failSafeMinRangeUnitLabel);
            unitLabels.Add(failSafeMaxRangeUnitLabel);
        }

        internal void BindEnumsToComboBoxes(State state)
        {
            state.FillComboBox<Source>(SourceComboBox, "CompactPlusConnect.CTRatio.Enums");
        }

        //Fill controls with data
        public void Fill(RatioConfiguration ratioConfiguration, int outputindex, bool fahrenheit)
        {
            this.fahrenheit = fahrenheit;
            modelInfo = ratioConfiguration.ModelInfo;
            AnalogOutput analogOutput = ratioConfiguration.Outputs[outputindex].Analog;
            // Setting the index and running SourceComboBox_SelectedIndexChanged sets the Tmin/Tmax
            // bounds and unit labels, so it must come before the values are loaded and after
            // modelInfo is stored. The handler is run here too, since the event does not fire when
            // the index is unchanged.
            SourceComboBox.SelectedIndex = (int)analogOutput.Source;
            SourceComboBox_SelectedIndexChanged(SourceComboBox, EventArgs.Empty);
            // Temperatures are converted for display according to the source, while the mA values
            // and fail-safe output values are passed through unchanged.
            RatioFormUtil.SetNumericUpDown(TminNumericUpDown, RatioFormUtil.ConvertToFahrenheit(analogOutput.TMin, fahrenheit, analogOutput.Source));
            RatioFormUtil.SetNumericUpDown(TmaxNumericUpDown, RatioFormUtil.ConvertToFahrenheit(analogOutput.TMax, fahrenheit, analogOutput.Source));
            RatioFormUtil.SetNumericUpDown(ValueMinNumericUpDown, analogOutput.ValueMin); //mA
            RatioFormUtil.SetNumericUpDown(ValueMaxNumericUpDown, analogOutput.ValueMax); //mA
            RatioFormUtil.SetNumericUpDown(FailSafeMinRangeNumericUpDown, RatioFormUtil.ConvertToFahrenheit(analogOutput.FailSafeMinRange, fahrenheit, analogOutput.Source));
            RatioFormUtil.SetNumericUpDown(FailSafeMaxRangeNumericUpDown, RatioFormUtil.ConvertToFahrenheit(analogOutput.FailSafeMaxRange, fahrenheit, analogOutput.Source));
            RatioFormUtil.SetNumericUpDown(FailSafemXMinNumericUpDown, analogOutput.FailSafeMinValue);
            RatioFormUtil.SetNumericUpDown(FailsafemXMaxNumericUpDown, analogOutput.FailSafeMaxValue);
            FailSafeIsActiveMinCheckBox.Checked = analogOutput.FailSafeMinActive;
            FailSafeIsActiveMaxCheckBox.Checked = analogOutput.FailSafeMaxActive;
            // Enabled is set directly because CheckedChanged fires only when Checked actually
            // changes, so a value that is already equal would leave the fields in their previous
            // state.
            FailSafeMinRangeNumericUpDown.Enabled = FailSafeIsActiveMinCheckBox.Checked;
            FailSafemXMinNumericUpDown.Enabled = FailSafeIsActiveMinCheckBox.Checked;
            FailSafeMaxRangeNumericUpDown.Enabled = FailSafeIsActiveMaxCheckBox.Checked;
            FailsafemXMaxNumericUpDown.Enabled = FailSafeIsActiveMaxCheckBox.Checked; 
      }

        internal void AdjustBoundaries(ModelInfo modelInfo, bool fahrenheit, Source source)
        {
            if (source == Source.Attenuation)
            {
                // For the attenuation source the fields hold a 0 to 100 value that is not converted
                // between units.
                TminNumericUpDown.Minimum = 0;
                TminNumericUpDown.Maximum = 100;
                TmaxNumericUpDown.Minimum = 0;
                TmaxNumericUpDown.Maximum = 100;
            }
            else
            {
                // Tmin and Tmax get the same model range, so each is bounded on its own and Tmin
                // is not limited by Tmax here.
                TminNumericUpDown.Minimum = RatioFormUtil.ConvertToFahrenheit(modelInfo.minTemp, fahrenheit, source);
                TminNumericUpDown.Maximum = RatioFormUtil.ConvertToFahrenheit(modelInfo.maxTemp, fahrenheit, source);
                TmaxNumericUpDown.Minimum = RatioFormUtil.ConvertToFahrenheit(modelInfo.minTemp, fahrenheit, source);
                TmaxNumericUpDown.Maximum = RatioFormUtil.ConvertToFahrenheit(modelInfo.maxTemp, fahrenheit, source);
            }
            // The fail-safe range keeps the designer's -100 to 10000, in the unit of the source.
            FailSafeMinRangeNumericUpDown.Minimum = RatioFormUtil.ConvertToFahrenheit(-100, fahrenheit, source);
            FailSafeMinRangeNumericUpDown.Maximum = RatioFormUtil.ConvertToFahrenheit(10000, fahrenheit, source);
            FailSafeMaxRangeNumericUpDown.Minimum = RatioFormUtil.ConvertToFahrenheit(-100, fahrenheit, source);
            FailSafeMaxRangeNumericUpDown.Maximum = RatioFormUtil.ConvertToFahrenheit(10000, fahrenheit, source);
        }

        //Write only the changed Value to the device.
        public void Apply(RatioDevice ratioDevice, int outputindex, bool fahrenheit, bool force = false)
        {
            // The combo box index is used as the enum value, matching Fill, which selects by
            // (int)analogOutput.Source, so the list order must follow the Source enum.
            Source source = (Source)SourceComboBox.SelectedIndex;
            ratioDevice.SetAnalogSource(outputindex, source, force);
            // The force flag is passed through unchanged to every setter.
            ratioDevice.SetAnalogMinValue(outputindex, (double)ValueMinNumericUpDown.Value, force);
            ratioDevice.SetAnalogMaxValue(outputindex, (double)ValueMaxNumericUpDown.Value, force);
            // Converts the displayed value back to the device unit with the same source used for
            // display, the reverse of the conversion in Fill.
            ratioDevice.SetAnalogTMin(outputindex, RatioFormUtil.ConvertFromFahrenheit(TminNumericUpDown.Value, fahrenheit, source), force);
            ratioDevice.SetAnalogTMax(outputindex, RatioFormUtil.ConvertFromFahrenheit(TmaxNumericUpDown.Value, fahrenheit, source), force);           
            ratioDevice.SetAnalogFailSafeMinValue(outputindex, (double)FailSafemXMinNumericUpDown.Value, force);
            ratioDevice.SetAnalogFailSafeMaxValue(outputindex, (double)FailsafemXMaxNumericUpDown.Value, force);
            ratioDevice.SetAnalogFailSafeMinRange(outputindex, RatioFormUtil.ConvertFromFahrenheit(FailSafeMinRangeNumericUpDown.Value, fahrenheit, source), force);
            ratioDevice.SetAnalogFailSafeMaxRange(outputindex, RatioFormUtil.ConvertFromFahrenheit(FailSafeMaxRangeNumericUpDown.Value, fahrenheit, source), force);
            ratioDevice.SetAnalogFailSafeMinActive(outputindex, FailSafeIsActiveMinCheckBox.Checked, force);
            ratioDevice.SetAnalogFailSafeMaxActive(outputindex, FailSafeIsActiveMaxCheckBox.Checked, force);
        }

        //this event handler will be fired when any control is changed.
        public event EventHandler ValueChanged;

        /// <summary>
        /// Forwards the event with the original sender, so subscribers see the inner control that
        /// changed rather than this user control.
        /// </summary>
        void Control_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        //prevent . or , in numericupdown
        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both '.' and ',' are replaced by the first character of the current culture's
            // decimal separator; for example, in a culture that uses ',' a typed '.' becomes ','.
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
        }

        /// <summary>
        /// Null until Fill runs, so a selection change before that is ignored by
        /// SourceComboBox_SelectedIndexChanged.
        /// </summary>
        ModelInfo modelInfo;

        private void AdjustUnits(bool fahrenheit, Source source)
        {
            // One unit is computed from the unit choice and the source and applied to every label
            // in unitLabels, including the fail-safe range labels.
            Unit unit = RatioFormUtil.GetUnit(fahrenheit, source);

            foreach (UnitLabel ul in unitLabels)
            {
                ul.Unit = unit;
            }
            // The attenuation source relabels the fields as attenuation.
            if (source == Source.Attenuation)
            {
                //if during runtime these values are set back to celsius or fahrenheit,
                //problems with fehlender localisation occure
                tMinUnitLabel.InternalText = Strings.MIN_ATTENUATION.Get();
                tMaxUnitLabel.InternalText = Strings.MAX_ATTENUATION.Get();
            }
            else
            {
                tMinUnitLabel.InternalText = Strings.TMIN.Get();
                tMaxUnitLabel.InternalText = Strings.TMAX.Get();
            }
        }

        private void SourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (modelInfo != null)
            {
                // Reads the new source from the index, then resets bounds before labels, using the
                // unit choice last stored by Fill.
                Source source = (Source)SourceComboBox.SelectedIndex;
                AdjustBoundaries(modelInfo, fahrenheit, source);
                AdjustUnits(fahrenheit, source);
            }
        }

        private void tMinUnitLabel_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables or disables the minimum fail-safe range and value fields together, then reports
        /// the toggle as a value change.
        /// </summary>
        private void FailSafeIsActiveMinCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FailSafeMinRangeNumericUpDown.Enabled = FailSafeIsActiveMinCheckBox.Checked;
            FailSafemXMinNumericUpDown.Enabled = FailSafeIsActiveMinCheckBox.Checked;
            Control_ValueChanged(sender, e);
        }

        /// <summary>
        /// The same as the minimum handler, for the maximum fail-safe range and value fields.
        /// </summary>
        private void FailSafeIsActiveMaxCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FailSafeMaxRangeNumericUpDown.Enabled = FailSafeIsActiveMaxCheckBox.Checked;
            FailsafemXMaxNumericUpDown.Enabled = FailSafeIsActiveMaxCheckBox.Checked;
            Control_ValueChanged(sender, e);
        }
    }
}
