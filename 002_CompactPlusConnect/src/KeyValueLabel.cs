/*
 * A Label whose Text is rebuilt from two designer-editable parts, Key and Value, joined with no
 * separator each time either part is set.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    public class KeyValueLabel : Label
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
                // C# string concatenation treats a null part as empty, so with only Key "Temp" set
                // the label shows just "Temp".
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
                this.Text = Key + Value;
            }
        }

    }
}
