/*
 * Edits one graph series' display settings and writes each change straight into a shared
 * GraphOptions object. The constructor loads the current values into the controls, and each change
 * handler copies its control's value back into that object and asks MainForm to apply it. Setting
 * the controls in the constructor fires those same handlers, so the loading flag suppresses the
 * MainForm calls until setup finishes.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    public partial class GraphOptionsControl : UserControl
    {
        private GraphOptions graphOptions;
        private MainForm mainForm;
        /// <summary>
        /// True only while the constructor fills the controls; handlers still update graphOptions
        /// then but skip ApplyGraphOptionChanges.
        /// </summary>
        bool loading = false;

        /// <summary>
        /// Leaves graphOptions and mainForm unset, so it only builds the controls.
        /// </summary>
        public GraphOptionsControl()
        {
            InitializeComponent();
            ApplyLanguage();
        }

        public GraphOptionsControl(string name, GraphOptions graphOptions, MainForm mainForm)
        {
            InitializeComponent();
            loading = true;
            this.mainForm = mainForm;
            this.graphOptions = graphOptions;
            NameLabel.Text = name;
            DisplayCheckbox.Checked = graphOptions.ShowInDisplay;
            DiagramCheckbox.Checked = graphOptions.ShowInGraph;
            autoRangeCheckBox.Checked = graphOptions.AutoRange;
            ColorButton.BackColor = graphOptions.Color;
            this.NameLabel.ForeColor = graphOptions.Color;
            // NumericUpDown throws if LineWidth is below its minimum of 1 or above its maximum.
            LineWidthNumericUpDown.Value = graphOptions.LineWidth;
            // The designer's axis items are replaced with texts from the language file, with
            // English fallbacks; index 0 means primary and 1 secondary, the same mapping
            // YAxisComboBox_SelectedIndexChanged reads back.
            YAxisComboBox.Items.Clear();
            YAxisComboBox.Items.Add(State.state.LanguageIni.GetString(typeof(GraphOptionsForm).FullName, "GraphOptionsForm.PrimaryAxis", "Primary Axis"));
            YAxisComboBox.Items.Add(State.state.LanguageIni.GetString(typeof(GraphOptionsForm).FullName, "GraphOptionsForm.SecondaryAxis", "Secondary Axis"));
            YAxisComboBox.SelectedIndex = graphOptions.PrimaryYAxis ? 0 : 1;
            ApplyLanguage();
            loading = false;
        }

        private void ApplyLanguage()
        {
            if(State.strings.Count == 0)
            {
            }
        }


        private void ColorButton_Click(object sender, EventArgs e)
        {
            ColorDialog picker = new ColorDialog();
            DialogResult result = picker.ShowDialog();
            if(result == DialogResult.OK)
            {
                ColorButton.BackColor = picker.Color;
                NameLabel.ForeColor = picker.Color;
                graphOptions.Color = picker.Color;
            }
            // Runs whether or not a colour was picked; on cancel the options are reapplied
            // unchanged.
            if (!loading) mainForm.ApplyGraphOptionChanges(graphOptions);
        }

        private void LineWidthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value is cast to int, dropping any fractional part.
            graphOptions.LineWidth = (int)LineWidthNumericUpDown.Value;
            if (!loading) mainForm.ApplyGraphOptionChanges(graphOptions);
        }

        private void DisplayCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            graphOptions.ShowInDisplay = DisplayCheckbox.Checked;
            if (!loading) mainForm.ApplyGraphOptionChanges(graphOptions);
        }

        private void DiagramCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            graphOptions.ShowInGraph = DiagramCheckbox.Checked;
            if (!loading) mainForm.ApplyGraphOptionChanges(graphOptions);
        }

        private void YAxisComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            graphOptions.PrimaryYAxis = YAxisComboBox.SelectedIndex == 0;
            if (!loading) mainForm.ApplyGraphOptionChanges(graphOptions);
        }

        private void autoRangeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            graphOptions.AutoRange = autoRangeCheckBox.Checked;
            if (!loading) mainForm.ApplyGraphOptionChanges(graphOptions);
        }
    }
}
