/*
 * A menu item whose Text reads "Key: Value" and is rebuilt each time either part is set. Both
 * parts can be edited in the designer's Appearance category.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace CompactPlusConnect
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class KeyValueToolStripMenuItem : ToolStripMenuItem
    {
        private string key;
        private string value;

        [Category("Appearance")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("Text = Key: Value")]
        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
                // The separator is always added, so Key "Port" with Value still null shows "Port:
                // ".
                this.Text = Key + ": " + Value;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("Text = Key: Value")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
                this.Text = Key + ": " + Value;
            }
        }

    }
}
