/*
 * A status strip label whose Text is rebuilt from Key and Value, joined with no separator, each
 * time either is set. The two properties are shown in the designer's Appearance category.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CompactPlusConnect
{
    /// <summary>
    /// Offers this item in the designer for every kind of tool strip, not only status strips.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class KeyValueStatusLabel : ToolStripStatusLabel
    {
        private string key;
        private string value;

        [Category("Appearance")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("Text = Key + Value")]
        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
                this.Text = Key + Value;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("Text = Key + Value")]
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
                // A null Key or Value adds nothing, e.g. Key "Port " and Value "COM3" give "Port
                // COM3".
                this.Text = Key + Value;
            }
        }

    }
}
