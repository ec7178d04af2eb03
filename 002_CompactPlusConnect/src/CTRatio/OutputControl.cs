using System;
using System.Windows.Forms;
using PyrometerCommunication.CTRatio;
using UIToolbox;

namespace CompactPlusConnect.CTRatio
{
    /// <summary>
    /// Control for all the outputs, NOT individually
    /// </summary>
    public partial class OutputControl : UserControl
    {
        /// <summary>
        /// This event is fired whenever some control has a new value
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Nada. Just a normal constructor.
        /// </summary>
        public OutputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called by all child controls in order to call <see cref="ValueChanged"/>
        /// </summary>
        private void Control_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        /// <summary>
        /// Takes all the entries in this control and applies them to the device
        /// </summary>
        /// <param name="fahrenheit">if true then, read the values in F and convert it to C</param>
        internal void Apply(RatioDevice ratioDevice, int outputindex, bool fahrenheit, bool force = false)
        {
            // The selected index is cast straight to OutputMode, so the combo items must stay in
            // enum order. Both sub-controls are applied whatever the mode, including the hidden
            // one.
            ratioDevice.SetOutputMode(outputindex, (OutputMode)ModeComboBox.SelectedIndex, force);
            analogOutputControl.Apply(ratioDevice, outputindex, fahrenheit, force);
            alarmOutputControl.Apply(ratioDevice, outputindex, fahrenheit, force);
        }

        internal void BindEnumsToComboBoxes(State state)
        {
            state.FillComboBox<OutputMode>(ModeComboBox, "CompactPlusConnect.CTRatio.Enums", new OutputMode[] { });
            alarmOutputControl.BindEnumsToComboBoxes(state);
            analogOutputControl.BindEnumsToComboBoxes(state);
        }

        /// <summary>
        /// Takes a ratio configuration object and fills in all entries in this control
        /// </summary>
        internal void Fill(RatioConfiguration ratioConfiguration, int outputindex, bool fahrenheit)
        {
            // Setting SelectedIndex raises SelectedIndexChanged, so filling also raises
            // ValueChanged and sets which sub-control is visible.
            ModeComboBox.SelectedIndex = (int)ratioConfiguration.Outputs[outputindex].Mode;
            analogOutputControl.Fill(ratioConfiguration, outputindex, fahrenheit);
            alarmOutputControl.Fill(ratioConfiguration, outputindex, fahrenheit);
        }

        private void ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ValueChanged is raised before the visibility switch, so it also fires for a
            // selection that then throws.
            Control_ValueChanged(sender, e);
            switch (ModeComboBox.SelectedIndex)
            {
                case 0:
                    //disabled
                    alarmOutputControl.Visible = false;
                    analogOutputControl.Visible = false;
                    break;
                case 1:
                    //analog
                    alarmOutputControl.Visible = false;
                    analogOutputControl.Visible = true;
                    break;
                case 2:
                    //alarm
                    alarmOutputControl.Visible = true;
                    analogOutputControl.Visible = false;
                    break;
                // Only indices 0 to 2 are handled; any other, including -1 for no selection,
                // throws.
                default:
                    throw new InvalidOperationException();
            }

        }

        internal void AdjustBoundaries(ModelInfo modelInfo, bool fahrenheit, Output output)
        {
            // Each sub-control gets limits from its own source, so alarm and analog ranges can
            // differ for the same output.
            alarmOutputControl.AdjustBoundaries(modelInfo, fahrenheit, output.Alarm.Source);
            analogOutputControl.AdjustBoundaries(modelInfo, fahrenheit, output.Analog.Source);
        }
    }
}
