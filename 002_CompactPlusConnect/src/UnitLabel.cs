/*
 * A Label that shows InternalText followed by its Unit's sign in brackets, rebuilt when either
 * property is set. Unit starts as Celsius and the text as empty.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    public class UnitLabel : Label
    {
        private string text = "";
        private Unit unit = Unit.Celsius;

        [Category("Appearance")]
        [SettingsBindable(true)]
        [Localizable(true)]
        public string InternalText
        {
            get
            {
                return this.text;
            }
            set
            {
                text = value;
                UpdateLabelText();
            }
        }

        [Category("Appearance")]
        public Unit Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
                UpdateLabelText();
            }
        }

        private void UpdateLabelText()
        {
            // The bracketed sign is added even for empty text, which then leaves a leading space
            // before the opening bracket.
            this.Text = text + " [" + GraphNameUtil.Sign(this.Unit) + "]";
        }

    }
}
