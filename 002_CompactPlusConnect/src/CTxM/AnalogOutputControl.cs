/*
 * Shows and edits the settings of one analog output: its source, the temperature span Tmin/Tmax,
 * the output value span in mA or mV, and the min and max fail-safe ranges and values with their
 * on/off check boxes. Fill copies one output of a CTxMConfiguration into the controls, converting
 * temperatures for display, and Apply writes the control values back through a CTxMDevice,
 * converting them back. Fill also stores the model info and the Fahrenheit flag, which the source
 * handler needs to set limits and unit labels; until Fill has run, that handler does nothing.
 * Edits in the temperature and mA boxes and in both check boxes are passed on through the public
 * ValueChanged event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using PyrometerCommunication.CTxM;

namespace CompactPlusConnect.CTxM
{
    public partial class AnalogOutputControl : UserControl
    {
        /// <summary>
        /// Raised with the original sender and arguments. It also fires while Fill runs, because
        /// setting a check box's Checked to a new value raises CheckedChanged, which forwards here.
        /// </summary>
        public event EventHandler ValueChanged;
        /// <summary>
        /// The four temperature unit labels. AdjustUnits gives all of them the same unit whenever
        /// the source or the Fahrenheit setting applies.
        /// </summary>
        private List<UnitLabel> unitLabels = new List<UnitLabel>();
        /// <summary>
        /// Stored by Fill so that later source changes convert limits the same way as the values
        /// Fill displayed.
        /// </summary>
        private bool fahrenheit = false;
        /// <summary>
        /// Stays null until Fill runs, and the source handler skips all work while it is null.
        /// </summary>
        private ModelInfo modelInfo;

        public AnalogOutputControl()
        {
            this.InitializeComponent();
            // These labels can only be collected after InitializeComponent, because the fields are
            // still null before it runs.
            this.unitLabels.Add(this.tMinUnitLabel);
            this.unitLabels.Add(this.tMaxUnitLabel);
            this.unitLabels.Add(this.failSafeMinRangeUnitLabel);
            this.unitLabels.Add(this.failSafeMaxRangeUnitLabel);
        }

        /// <summary>
        /// Shows the mA labels and boxes and hides the mV ones. Nothing is moved here, so the mA
        /// controls keep their designer positions.
        /// </summary>
        public void SetOutputUnit_mA()
        {
            this.ValueMinLabel_mA.Visible = true;
            this.ValueMaxLabel_mA.Visible = true;
            this.ValueMinNumericUpDown_mA.Visible = true;
            this.ValueMaxNumericUpDown_mA.Visible = true;
            this.FailSafemXMinLabel_mA.Visible = true;
            this.FailSafemXMaxLabel_mA.Visible = true;
            this.FailSafemXMinNumericUpDown_mA.Visible = true;
            this.FailsafemXMaxNumericUpDown_mA.Visible = true;
            this.ValueMinLabel_mV.Visible = false;
            this.ValueMaxLabel_mV.Visible = false;
            this.ValueMinNumericUpDown_mV.Visible = false;
            this.ValueMaxNumericUpDown_mV.Visible = false;
            this.FailSafemXMinLabel_mV.Visible = false;
            this.FailSafemXMaxLabel_mV.Visible = false;
            this.FailSafemXMinNumericUpDown_mV.Visible = false;
            this.FailsafemXMaxNumericUpDown_mV.Visible = false;
        }

        /// <summary>
        /// The designer places the mV controls on the control itself, outside the group box. This
        /// method moves each one into its mA counterpart's parent and position so it takes that
        /// slot, then hides the mA set. SetOutputUnit_mA only flips visibility back, so the mV
        /// controls stay in their new parent afterwards.
        /// </summary>
        public void SetOutputUnit_mV()
        {
            this.ValueMinLabel_mV.Visible = true;
            this.ValueMaxLabel_mV.Visible = true;
            this.ValueMinNumericUpDown_mV.Visible = true;
            this.ValueMaxNumericUpDown_mV.Visible = true;
            this.FailSafemXMinLabel_mV.Visible = true;
            this.FailSafemXMaxLabel_mV.Visible = true;
            this.FailSafemXMinNumericUpDown_mV.Visible = true;
            this.FailsafemXMaxNumericUpDown_mV.Visible = true;
            // Left and Top are relative to the parent. Copying them and then giving the control
            // the same parent puts each mV control exactly over its mA counterpart.
            this.ValueMinLabel_mV.Left = this.ValueMinLabel_mA.Left;
            this.ValueMaxLabel_mV.Left = this.ValueMaxLabel_mA.Left;
            this.ValueMinLabel_mV.Top = this.ValueMinLabel_mA.Top;
            this.ValueMaxLabel_mV.Top = this.ValueMaxLabel_mA.Top;
            this.ValueMinLabel_mV.Parent = this.ValueMinLabel_mA.Parent;
            this.ValueMaxLabel_mV.Parent = this.ValueMaxLabel_mA.Parent;
            this.ValueMinNumericUpDown_mV.Left = this.ValueMinNumericUpDown_mA.Left;
            this.ValueMaxNumericUpDown_mV.Left = this.ValueMaxNumericUpDown_mA.Left;
            this.ValueMinNumericUpDown_mV.Top = this.ValueMinNumericUpDown_mA.Top;
            this.ValueMaxNumericUpDown_mV.Top = this.ValueMaxNumericUpDown_mA.Top;
            this.ValueMinNumericUpDown_mV.Parent = this.ValueMinNumericUpDown_mA.Parent;
            this.ValueMaxNumericUpDown_mV.Parent = this.ValueMaxNumericUpDown_mA.Parent;
            // Here the parent is set before the position. Because Location stays parent-relative
            // either way, the order does not change the result.
            this.FailSafemXMinLabel_mV.Parent = this.FailSafemXMinLabel_mA.Parent;
            this.FailSafemXMaxLabel_mV.Parent = this.FailSafemXMaxLabel_mA.Parent;
            this.FailSafemXMinNumericUpDown_mV.Parent = this.FailSafemXMinNumericUpDown_mA.Parent;
            this.FailsafemXMaxNumericUpDown_mV.Parent = this.FailsafemXMaxNumericUpDown_mA.Parent;
            this.FailSafemXMinLabel_mV.Top = this.FailSafemXMinLabel_mA.Top;
            this.FailSafemXMaxLabel_mV.Top = this.FailSafemXMaxLabel_mA.Top;
            this.FailSafemXMinNumericUpDown_mV.Top = this.FailSafemXMinNumericUpDown_mA.Top;
            this.FailsafemXMaxNumericUpDown_mV.Top = this.FailsafemXMaxNumericUpDown_mA.Top;
            this.FailSafemXMinLabel_mV.Left = this.FailSafemXMinLabel_mA.Left;
            this.FailSafemXMaxLabel_mV.Left = this.FailSafemXMaxLabel_mA.Left;
            this.FailSafemXMinNumericUpDown_mV.Left = this.FailSafemXMinNumericUpDown_mA.Left;
            this.FailsafemXMaxNumericUpDown_mV.Left = this.FailsafemXMaxNumericUpDown_mA.Left;
            this.ValueMinLabel_mA.Visible = false;
            this.ValueMaxLabel_mA.Visible = false;
            this.ValueMinNumericUpDown_mA.Visible = false;
            this.ValueMaxNumericUpDown_mA.Visible = false;
            this.FailSafemXMinLabel_mA.Visible = false;
            this.FailSafemXMaxLabel_mA.Visible = false;
            this.FailSafemXMinNumericUpDown_mA.Visible = false;
            this.FailsafemXMaxNumericUpDown_mA.Visible = false;
        }

        /// <summary>
        /// Loads the Source enum into the drop-down list. This must run before Fill, because Fill
        /// selects an item by index, and an index past the end of an empty list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal void BindEnumsToComboBoxes(State state)
        {
            state.FillComboBox<PyrometerCommunication.CTxM.Source>(this.SourceComboBox, "CompactPlusConnect.CTxM.Enums");
        }

        public void Fill(CTxMConfiguration config, int outputindex, bool fahrenheit)
        {
            // Both fields are set before the source handler runs in the lines below, since that
            // handler reads them.
            this.fahrenheit = fahrenheit;
            this.modelInfo = config.ModelInfo;
            AnalogOutput analogOutput = config.Outputs[outputindex].Analog;
            // The handler of SelectedIndexChanged adjusts the temperature limits and unit labels
            // for the source and unit; it is run here as well, since the event does not fire when
            // the index is unchanged. The limits must be in place before Tmin and Tmax are assigned
            // below, so these lines have to stay ahead of them. The cast relies on the combo items
            // being in the same order as the Source enum values.
            this.SourceComboBox.SelectedIndex = (int)analogOutput.Source;
            this.SourceComboBox_SelectedIndexChanged(this.SourceComboBox, EventArgs.Empty);
            // Temperatures go through ConvertToFahrenheit with the flag and the source. The mA and
            // mV values below are passed on unchanged.
            CTxMFormUtil.SetNumericUpDown(this.TminNumericUpDown,
                CTxMFormUtil.ConvertToFahrenheit(analogOutput.TMin, fahrenheit, analogOutput.Source));
            CTxMFormUtil.SetNumericUpDown(this.TmaxNumericUpDown,
                CTxMFormUtil.ConvertToFahrenheit(analogOutput.TMax, fahrenheit, analogOutput.Source));
            CTxMFormUtil.SetNumericUpDown(this.ValueMinNumericUpDown_mA, analogOutput.ValueMin_mA);
            CTxMFormUtil.SetNumericUpDown(this.ValueMaxNumericUpDown_mA, analogOutput.ValueMax_mA);
            CTxMFormUtil.SetNumericUpDown(this.ValueMinNumericUpDown_mV, analogOutput.ValueMin_mV);
            CTxMFormUtil.SetNumericUpDown(this.ValueMaxNumericUpDown_mV, analogOutput.ValueMax_mV);
            CTxMFormUtil.SetNumericUpDown(this.FailSafeMinRangeNumericUpDown,
                CTxMFormUtil.ConvertToFahrenheit(analogOutput.FailSafeMinRange, fahrenheit, analogOutput.Source));
            CTxMFormUtil.SetNumericUpDown(this.FailSafeMaxRangeNumericUpDown,
                CTxMFormUtil.ConvertToFahrenheit(analogOutput.FailSafeMaxRange, fahrenheit, analogOutput.Source));
            CTxMFormUtil.SetNumericUpDown(this.FailSafemXMinNumericUpDown_mA, analogOutput.FailSafeMinValue_mA);
            CTxMFormUtil.SetNumericUpDown(this.FailsafemXMaxNumericUpDown_mA, analogOutput.FailSafeMaxValue_mA);
            CTxMFormUtil.SetNumericUpDown(this.FailSafemXMinNumericUpDown_mV, analogOutput.FailSafeMinValue_mV);
            CTxMFormUtil.SetNumericUpDown(this.FailsafemXMaxNumericUpDown_mV, analogOutput.FailSafeMaxValue_mV);

            // Checked raises CheckedChanged only when its value actually changes, so the Enabled
            // states are set directly as well. This covers a check box that already holds the
            // loaded value.
            this.FailSafeIsActiveMinCheckBox.Checked = analogOutput.FailSafeMinActive;
            this.FailSafeIsActiveMaxCheckBox.Checked = analogOutput.FailSafeMaxActive;
            this.FailSafeMinRangeNumericUpDown.Enabled = FailSafeIsActiveMinCheckBox.Checked;
            this.FailSafemXMinNumericUpDown_mA.Enabled = FailSafeIsActiveMinCheckBox.Checked;
            this.FailSafeMaxRangeNumericUpDown.Enabled = FailSafeIsActiveMaxCheckBox.Checked;
            this.FailsafemXMaxNumericUpDown_mA.Enabled = FailSafeIsActiveMaxCheckBox.Checked;
        }

        internal void AdjustBoundaries(ModelInfo modelInfo, bool fahrenheit, PyrometerCommunication.CTxM.Source source)
        {
            // The model's temperature limits, and the fail-safe range's -100 to 10000 °C of the
            // designer, are converted the same way as the displayed values, so limits and values
            // stay in one unit.
            this.TminNumericUpDown.Minimum = CTxMFormUtil.ConvertToFahrenheit(modelInfo.minTemp, fahrenheit, source);
            // Setting Minimum first is harmless: if it is above the old Maximum, NumericUpDown
            // raises Maximum to match, and the next line then sets it properly. Narrowing a range
            // also clamps the current Value into it.
            this.TminNumericUpDown.Maximum = CTxMFormUtil.ConvertToFahrenheit(modelInfo.maxTemp, fahrenheit, source);
            this.TmaxNumericUpDown.Minimum = CTxMFormUtil.ConvertToFahrenheit(modelInfo.minTemp, fahrenheit, source);
            this.TmaxNumericUpDown.Maximum = CTxMFormUtil.ConvertToFahrenheit(modelInfo.maxTemp, fahrenheit, source);
            this.FailSafeMinRangeNumericUpDown.Minimum = CTxMFormUtil.ConvertToFahrenheit(-100, fahrenheit, source);
            this.FailSafeMinRangeNumericUpDown.Maximum = CTxMFormUtil.ConvertToFahrenheit(10000, fahrenheit, source);
            this.FailSafeMaxRangeNumericUpDown.Minimum = CTxMFormUtil.ConvertToFahrenheit(-100, fahrenheit, source);
            this.FailSafeMaxRangeNumericUpDown.Maximum = CTxMFormUtil.ConvertToFahrenheit(10000, fahrenheit, source);
        }

        /// <summary>
        /// Reads the source back through the same index-to-enum cast that Fill uses. Temperatures
        /// are converted back with the fahrenheit argument given here, not the stored field, so
        /// values round-trip only if the caller passes the same flag it gave Fill. force is handed
        /// unchanged to every setter.
        /// </summary>
        public void Apply(CTxMDevice ctxMDevice, int outputindex, bool fahrenheit, bool force = false)
        {
            PyrometerCommunication.CTxM.Source source = (PyrometerCommunication.CTxM.Source)SourceComboBox.SelectedIndex;
            ctxMDevice.SetAnalogSource(outputindex, source, force);
            // NumericUpDown values are decimal, and the device setters take double.
            ctxMDevice.SetAnalogMinValue_mA(outputindex, (double)ValueMinNumericUpDown_mA.Value, force);
            ctxMDevice.SetAnalogMaxValue_mA(outputindex, (double)ValueMaxNumericUpDown_mA.Value, force);
            ctxMDevice.SetAnalogMinValue_mV(outputindex, (double)ValueMinNumericUpDown_mV.Value, force);
            ctxMDevice.SetAnalogMaxValue_mV(outputindex, (double)ValueMaxNumericUpDown_mV.Value, force);
            ctxMDevice.SetAnalogTMin(outputindex, CTxMFormUtil.ConvertFromFahrenheit(TminNumericUpDown.Value, fahrenheit, source), force);
            ctxMDevice.SetAnalogTMax(outputindex, CTxMFormUtil.ConvertFromFahrenheit(TmaxNumericUpDown.Value, fahrenheit, source), force);
            ctxMDevice.SetAnalogFailSafeMinValue_mA(outputindex, (double)FailSafemXMinNumericUpDown_mA.Value, force);
            ctxMDevice.SetAnalogFailSafeMaxValue_mA(outputindex, (double)FailsafemXMaxNumericUpDown_mA.Value, force);
            ctxMDevice.SetAnalogFailSafeMinValue_mV(outputindex, (double)FailSafemXMinNumericUpDown_mV.Value, force);
            ctxMDevice.SetAnalogFailSafeMaxValue_mV(outputindex, (double)FailsafemXMaxNumericUpDown_mV.Value, force);
            ctxMDevice.SetAnalogFailSafeMinRange(outputindex, CTxMFormUtil.ConvertFromFahrenheit(FailSafeMinRangeNumericUpDown.Value, fahrenheit, source), force);
            ctxMDevice.SetAnalogFailSafeMaxRange(outputindex, CTxMFormUtil.ConvertFromFahrenheit(FailSafeMaxRangeNumericUpDown.Value, fahrenheit, source), force);
            ctxMDevice.SetAnalogFailSafeMinActive(outputindex, FailSafeIsActiveMinCheckBox.Checked, force);
            ctxMDevice.SetAnalogFailSafeMaxActive(outputindex, FailSafeIsActiveMaxCheckBox.Checked, force);
        }

        /// <summary>
        /// Passes on the sender of the control that changed, so subscribers can tell which one it
        /// was. When nobody has subscribed, the event is null and nothing is raised.
        /// </summary>
        private void Control_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Either '.' or ',' is replaced by the first character of the current culture's decimal
        /// separator. Under a culture whose separator is ',', typing '.' enters ',', so both keys
        /// give a decimal point.
        /// </summary>
        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Sicher stellen, dass kein Tausendertrennzeichen eingegeben wird.
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
            {
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            }
        }

        private void AdjustUnits(bool fahrenheit, PyrometerCommunication.CTxM.Source source)
        {
            // One unit, chosen from the Fahrenheit flag and the source, applies to all four
            // labels.
            Unit unit = CTxMFormUtil.GetUnit(fahrenheit, source);
            foreach (UnitLabel unitLabel in this.unitLabels)
            {
                unitLabel.Unit = unit;
            }
        }

        /// <summary>
        /// Runs when the user picks a source and when Fill sets the index; Fill also calls it
        /// directly. The cast assumes the list items are in the same order as the Source enum
        /// values.
        /// </summary>
        private void SourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.modelInfo != null)
            {
                PyrometerCommunication.CTxM.Source source = (PyrometerCommunication.CTxM.Source)this.SourceComboBox.SelectedIndex;
                this.AdjustBoundaries(this.modelInfo, this.fahrenheit, source);
                this.AdjustUnits(this.fahrenheit, source);
            }
        }

        private void tMinUnitLabel_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The min range box and the mA min fail-safe box are enabled only while the check box is
        /// checked. The toggle is then reported through ValueChanged with the check box as the
        /// sender.
        /// </summary>
        private void FailSafeIsActiveMinCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FailSafeMinRangeNumericUpDown.Enabled = FailSafeIsActiveMinCheckBox.Checked;
            this.FailSafemXMinNumericUpDown_mA.Enabled = FailSafeIsActiveMinCheckBox.Checked;
            this.Control_ValueChanged(sender, e);
        }

        /// <summary>
        /// Same as the min case, but for the max range box and the mA max fail-safe box.
        /// </summary>
        private void FailSafeIsActiveMaxCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FailSafeMaxRangeNumericUpDown.Enabled = FailSafeIsActiveMaxCheckBox.Checked;
            this.FailsafemXMaxNumericUpDown_mA.Enabled = FailSafeIsActiveMaxCheckBox.Checked;
            this.Control_ValueChanged(sender, e);
        }
    }
}
