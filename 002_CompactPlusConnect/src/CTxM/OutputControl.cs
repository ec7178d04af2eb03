/*
 * Edits one output of a device configuration by combining a mode dropdown with an alarm panel and
 * an analog panel. Fill loads the mode and both panels from the configuration, and Apply writes
 * the mode to the device before either panel writes its own settings. Picking a mode shows at most
 * one panel and sets its unit. Changes from the mode dropdown and from both panels are passed on
 * through the single ValueChanged event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PyrometerCommunication.CTxM;


namespace CompactPlusConnect.CTxM
{
    public partial class OutputControl : UserControl
    {
        public event EventHandler ValueChanged;

        public OutputControl()
        {
            InitializeComponent();
					}

        /// <summary>
        /// Passes on the original sender and arguments unchanged, and raises the event only when a
        /// handler is attached.
        /// </summary>
        private void Control_ValueChanged(Object sender, EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(sender, e);
        }

        internal void Apply(CTxMDevice ctxMDevice, int outputindex, bool fahrenheit, bool force = false)
        {
            // The selected index is cast straight to OutputMode, so the dropdown items must follow
            // the enum order.
            ctxMDevice.SetOutputMode(outputindex, (OutputMode) ModeComboBox.SelectedIndex, force);
            analogOutputControl.Apply(ctxMDevice, outputindex, fahrenheit, force);
            alarmOutputControl.Apply(ctxMDevice, outputindex, fahrenheit, force);
        }

        internal void BindEnumsToComboBoxes(State state)
        {
            state.FillComboBox<OutputMode>(ModeComboBox, "CompactPlusConnect.CTxM.Enums", new OutputMode[0]);
            // The child dropdowns are bound after this control's own mode dropdown.
            analogOutputControl.BindEnumsToComboBoxes(state);
            alarmOutputControl.BindEnumsToComboBoxes(state);
        }

        internal void Fill(CTxMConfiguration config, int outputindex, bool fahrenheit)
        {
            // The dropdown needs its items from BindEnumsToComboBoxes first, or this index is out
            // of range. Choosing a different index fires ModeComboBox_SelectedIndexChanged, which
            // updates panel visibility.
            ModeComboBox.SelectedIndex = (int) config.Outputs[outputindex].Mode;
            ModeComboBox.Refresh();

            analogOutputControl.Fill(config, outputindex, fahrenheit);
            alarmOutputControl.Fill(config, outputindex, fahrenheit);
        }

        private void ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ValueChanged is raised before panel visibility and units change.
            Control_ValueChanged(sender, e);

            switch ((OutputMode)ModeComboBox.SelectedIndex)
            {
                case OutputMode.Off:
                    alarmOutputControl.Visible = false;
                    analogOutputControl.Visible = false;
                    break;

                case OutputMode.Alarm_mA:
                    alarmOutputControl.Visible = true;
                    alarmOutputControl.SetOutputUnit_mA();
                    analogOutputControl.Visible = false;
                    break;

                case OutputMode.Alarm_mV:
                    alarmOutputControl.Visible = true;
                    alarmOutputControl.SetOutputUnit_mV();
                    analogOutputControl.Visible = false;
                    break;
                case OutputMode.Analog_mA:
                    alarmOutputControl.Visible = false;
                    analogOutputControl.Visible = true;
                    analogOutputControl.SetOutputUnit_mA();
                    break;
                case OutputMode.Analog_mV:
                    alarmOutputControl.Visible = false;
                    analogOutputControl.Visible = true;
                    analogOutputControl.SetOutputUnit_mV();
                    break;
                case OutputMode.TCK:
                    alarmOutputControl.Visible = false;
                    analogOutputControl.Visible = false;
                    break;
                // Any index without a case throws, including -1 when nothing is selected.
                default: throw new InvalidOperationException();
           }
        }

        internal void AdjustBoundaries(ModelInfo modelInfo, bool fahrenheit, Output output)
        {
            // Each panel gets the bounds for its own source setting of this output.
            alarmOutputControl.AdjustBoundaries(modelInfo, fahrenheit, output.Alarm.Source);
            analogOutputControl.AdjustBoundaries(modelInfo, fahrenheit, output.Analog.Source);
        }

        private void OutputControl_Load(object sender, EventArgs e)
        {
            // Both panels share one position, which overrides their resource layout, because at
            // most one is visible at a time.
            Point pos = new Point(3, 32);
            analogOutputControl.Location = pos;
            alarmOutputControl.Location = pos;
        }
    }
}
