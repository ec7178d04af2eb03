using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    /// <summary>
    /// Program name, version and copyright.
    /// </summary>
    public class AboutForm : Form
    {
        private Label ApplicationNameLabel;
        private Label VersionLabel;
        private Label CopyrightLabel;
        private Button OKButton;

        /// <summary>
        /// Layout is built in code; the state supplies the translated texts at the end.
        /// </summary>
        public AboutForm(State state)
        {
            Name = "AboutForm";
            Text = "About";
            ApplicationNameLabel = new Label { Name = "ApplicationNameLabel", AutoSize = true, Location = new Point(12, 12), Font = new Font(Font, FontStyle.Bold) };
            VersionLabel = new Label { Name = "VersionLabel", AutoSize = true, Location = new Point(12, 40), Tag = "-1" };
            CopyrightLabel = new Label { Name = "CopyrightLabel", AutoSize = true, Location = new Point(12, 62), Tag = "-1" };
            OKButton = new Button { Name = "OKButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(205, 92) };
            Controls.AddRange(new Control[] { ApplicationNameLabel, VersionLabel, CopyrightLabel, OKButton });
            // The program shows this window without ShowDialog, where a DialogResult alone does not close it.
            OKButton.Click += (sender, e) => Close();
            AcceptButton = OKButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(292, 127);

            Assembly assembly = Assembly.GetExecutingAssembly();
            // Both texts come from assembly attributes; the version is the file's product version,
            // which may differ from the assembly version.
            ApplicationNameLabel.Text = Application.ProductName;
            VersionLabel.Text = FileVersionInfo.GetVersionInfo(assembly.Location).ProductVersion;
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)assembly.GetCustomAttribute(typeof(AssemblyCopyrightAttribute));
            CopyrightLabel.Text = copyright == null ? "" : copyright.Copyright;
            state.ApplyLanguage(this, typeof(AboutForm).FullName);
        }

        /// <summary>
        /// The other constructor runs first, so this name replaces the product name and also
        /// becomes the window title.
        /// </summary>
        public AboutForm(State state, string applicationName) : this(state)
        {
            ApplicationNameLabel.Text = applicationName;
            Text = ApplicationNameLabel.Text;
        }
    }
}
