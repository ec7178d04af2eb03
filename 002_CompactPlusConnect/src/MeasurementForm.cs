using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    /// <summary>
    /// Edits a set of measurement settings: diagram resolution, points kept, memory mode, initial
    /// time span and communication mode. OK writes them back.
    /// </summary>
    public class MeasurementForm : Form
    {
        private readonly MeasurementSettings measurementSettings;
        private Label ResolutionLabel;
        private ComboBox ResolutionComboBox;
        private Label MaxDataPointsLabel;
        private NumericUpDown MaxDataPointsNumericUpDown;
        private Label MemoryLabel;
        private Label MemoryModeLabel;
        private ComboBox MemoryModeComboBox;
        private Label InitialTimeLabel;
        private NumericUpDown InitialTimeNumericUpDown;
        private Label CommunicationModeLabel;
        private ComboBox CommunicationModeComboBox;
        private Button OKButton;
        private Button CancelButton_;

        public MeasurementForm(State state)
        {
            Name = "MeasurementForm";
            Text = "Measurement settings";
            ResolutionLabel = new Label { Name = "ResolutionLabel", Text = "Resolution [s]" };
            ResolutionComboBox = new ComboBox { Name = "ResolutionComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
            // Items are added in index order, so SelectedIndex equals the table value. The index
            // values must run 0..n-1 without gaps.
            foreach (double resolution in MeasurementSettings.DiagramResolutionToIndex.OrderBy(p => p.Value).Select(p => p.Key))
                ResolutionComboBox.Items.Add(resolution.ToString());
            MaxDataPointsLabel = new Label { Name = "MaxDataPointsLabel", Text = "Max data points" };
            MaxDataPointsNumericUpDown = new NumericUpDown { Name = "MaxDataPointsNumericUpDown", Minimum = 1000, Maximum = 100000000, Increment = 1000 };
            MemoryLabel = new Label { Name = "MemoryLabel", Tag = "-1" };
            MemoryModeLabel = new Label { Name = "MemoryModeLabel", Text = "Memory mode" };
            MemoryModeComboBox = new ComboBox { Name = "MemoryModeComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
            InitialTimeLabel = new Label { Name = "InitialTimeLabel", Text = "Initial time [s]" };
            InitialTimeNumericUpDown = new NumericUpDown { Name = "InitialTimeNumericUpDown", Minimum = 1, Maximum = 100000 };
            CommunicationModeLabel = new Label { Name = "CommunicationModeLabel", Text = "Communication mode" };
            CommunicationModeComboBox = new ComboBox { Name = "CommunicationModeComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
            Control[] rows = { ResolutionLabel, ResolutionComboBox, MaxDataPointsLabel, MaxDataPointsNumericUpDown, MemoryModeLabel, MemoryModeComboBox,
                InitialTimeLabel, InitialTimeNumericUpDown, CommunicationModeLabel, CommunicationModeComboBox };
            for (int i = 0; i < rows.Length; i++)
            {
                // Even entries are labels at x=12 and odd entries are inputs at x=150, one pair
                // per row, 30 px apart. For example, the fifth pair (i=8,9) sits at y=135.
                rows[i].Location = new Point(i % 2 == 0 ? 12 : 150, 15 + 30 * (i / 2));
                rows[i].Width = i % 2 == 0 ? 135 : 150;
            }
            // This label sits below the last pair row (y=135) and is not part of the grid.
            MemoryLabel.SetBounds(12, 165, 290, 20);
            OKButton = new Button { Name = "OKButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(146, 195) };
            CancelButton_ = new Button { Name = "CancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(227, 195) };
            // The Click handler writes back before the dialog closes with DialogResult.OK; Cancel
            // writes nothing.
            OKButton.Click += OKButton_Click;
            Controls.AddRange(rows);
            Controls.AddRange(new Control[] { MemoryLabel, OKButton, CancelButton_ });
            AcceptButton = OKButton;
            CancelButton = CancelButton_;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(314, 230);
            state.ApplyLanguage(this, typeof(MeasurementForm).FullName);
            // The items must follow the enum order, because SelectedIndex is cast straight to and
            // from the enum value. Filling happens after ApplyLanguage.
            state.FillComboBox<Diagram.MemoryMode>(MemoryModeComboBox, State.COMPACTPLUS_CONNECT_GENERAL_SECTION);
            state.FillComboBox<CommunicationMode>(CommunicationModeComboBox, State.COMPACTPLUS_CONNECT_GENERAL_SECTION);
        }

        /// <summary>
        /// memoryPercent is the share of the diagram memory in use, shown for information.
        /// </summary>
        public MeasurementForm(State state, decimal memoryPercent, MeasurementSettings measurementSettings) : this(state)
        {
            this.measurementSettings = measurementSettings;
            // The indexer throws if the saved resolution is not a key in the table.
            ResolutionComboBox.SelectedIndex = MeasurementSettings.DiagramResolutionToIndex[measurementSettings.DiagramResolution];
            // The value is clamped because NumericUpDown throws when Value falls outside its
            // range; saved values beyond the limits are silently pulled in.
            MaxDataPointsNumericUpDown.Value = Math.Max(MaxDataPointsNumericUpDown.Minimum, Math.Min(MaxDataPointsNumericUpDown.Maximum, measurementSettings.MaxDataPoints));
            MemoryModeComboBox.SelectedIndex = (int)measurementSettings.MemoryMode;
            // InitialTime is a double and is converted to decimal before clamping.
            InitialTimeNumericUpDown.Value = Math.Max(InitialTimeNumericUpDown.Minimum, Math.Min(InitialTimeNumericUpDown.Maximum, (decimal)measurementSettings.InitialTime));
            CommunicationModeComboBox.SelectedIndex = (int)measurementSettings.CommunicationMode;
            // The percentage is rounded to a whole number in the current culture; for example,
            // 42.6 shows as "43 %".
            MemoryLabel.Text = memoryPercent.ToString("0") + " %";
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // The constructor that takes only state leaves the settings null, so OK then changes
            // nothing.
            if (measurementSettings == null)
                return;
            measurementSettings.DiagramResolution = MeasurementSettings.DiagramIndexToResolution(ResolutionComboBox.SelectedIndex);
            // The Maximum of 100000000 keeps this cast within int range.
            measurementSettings.MaxDataPoints = (int)MaxDataPointsNumericUpDown.Value;
            measurementSettings.MemoryMode = (Diagram.MemoryMode)MemoryModeComboBox.SelectedIndex;
            measurementSettings.InitialTime = (double)InitialTimeNumericUpDown.Value;
            measurementSettings.CommunicationMode = (CommunicationMode)CommunicationModeComboBox.SelectedIndex;
        }
    }
}
