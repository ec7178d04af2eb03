/*
 * Lets the user edit three preferences, autostart, Fahrenheit display and auto-apply, through
 * check boxes bound to State.Preferences. Each CheckedChanged handler writes its box straight into
 * the preferences, so a change stands at once whether the dialog is left with OK or Exit, which
 * both only close it.
 */
using System;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    public partial class GeneralOptionsForm : Form
    {
        private State state;

        public GeneralOptionsForm()
        {
            InitializeComponent();
        }

        public GeneralOptionsForm(State state)
        {
            this.state = state;
            InitializeComponent();
            ApplyLanguage();
            // Fill needs the boxes InitializeComponent creates; setting Checked there may raise
            // CheckedChanged, which only writes the same value back.
            Fill();
        }

        private void ApplyLanguage()
        {
            state.ApplyLanguage(this, typeof(GeneralOptionsForm).FullName);
        }

        private void Fill()
        {
            AutoStartCheckBox.Checked = state.Preferences.AutoStart;
            FahrenheitCheckBox.Checked = state.Preferences.Fahrenheit;
            autoApplyCheckBox.Checked = state.Preferences.AutoApply;
        }

        private void AutoStartCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            state.Preferences.AutoStart = AutoStartCheckBox.Checked;
        }

        private void FahrenheitCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            state.Preferences.Fahrenheit = FahrenheitCheckBox.Checked;
        }

        private void OkayButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void autoApplyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            state.Preferences.AutoApply = autoApplyCheckBox.Checked;
        }
    }
}
