using System.Drawing;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    /// <summary>
    /// One GraphOptionsControl row per active graph; each change is applied to the diagram at
    /// once by the row itself.
    /// </summary>
    public class GraphOptionsForm : Form
    {
        private FlowLayoutPanel GraphsPanel;
        private Button CloseButton;

        public GraphOptionsForm(State state)
        {
            Name = "GraphOptionsForm";
            Text = "Graph options";
            GraphsPanel = new FlowLayoutPanel { Name = "GraphsPanel", Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            CloseButton = new Button { Name = "CloseButton", Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(GraphsPanel);
            // The Fill panel must be added before the bottom-docked button. Docking lays out the
            // last-added control first, so the button takes its strip and the panel fills the
            // rest.
            Controls.Add(CloseButton);
            AcceptButton = CloseButton;
            // Enter and Escape both close with OK. Rows apply their changes at once, so there is
            // nothing to cancel.
            CancelButton = CloseButton;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 300);
            state.ApplyLanguage(this, typeof(GraphOptionsForm).FullName);
        }

        public GraphOptionsForm(State state, MainForm mainForm) : this(state)
        {
            // Only active graphs get a row, in the order of the preferences list.
            foreach (GraphOptions graphOptions in state.Preferences.GetActiveGraphOptionsList())
            {
                GraphOptionsControl control = new GraphOptionsControl(graphOptions.GetStringName(), graphOptions, mainForm);
                // Each row is named after its graph, so it can be found by graph name.
                control.Name = graphOptions.Name.ToString();
                GraphsPanel.Controls.Add(control);
            }
        }
    }
}
