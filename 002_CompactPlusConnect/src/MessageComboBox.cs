// Stands in for the selection dialog of the firmware-update tool (outside code): a text, a list to
// choose from, OK and Cancel.
using System.Drawing;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    public static class MessageComboBox
    {
        /// <summary>
        /// The chosen item, or "" when cancelled.
        /// </summary>
        public static string ShowDialog(string text, string[] items, string caption)
        {
            using (Form form = new Form { Text = caption, ClientSize = new Size(300, 100), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 35), Width = 276 };
                comboBox.Items.AddRange(items);
                if (items.Length > 0)
                    comboBox.SelectedIndex = 0;
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 65) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 65) };
                form.Controls.AddRange(new Control[] { new Label { Text = text, Location = new Point(12, 12), AutoSize = true }, comboBox, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK && comboBox.SelectedItem != null ? (string)comboBox.SelectedItem : "";
            }
        }
    }
}
