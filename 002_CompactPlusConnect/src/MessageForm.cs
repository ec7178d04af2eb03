using System.Drawing;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    /// <summary>
    /// A message with an OK button.
    /// </summary>
    public class MessageForm : Form
    {
        /// <summary>
        /// Builds a fixed-size dialog centred on its parent. OK closes it with DialogResult.OK, and
        /// Enter does the same through AcceptButton.
        /// </summary>
        public MessageForm(string text)
        {
            Label MessageLabel = new Label { Name = "MessageLabel", Text = text, AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Button OKButton = new Button { Name = "OKButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // The label is added first, so it fills only the space left above the bottom-docked
            // button.
            Controls.Add(MessageLabel);
            Controls.Add(OKButton);
            AcceptButton = OKButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 120);
            Text = Application.ProductName;
        }
    }
}
