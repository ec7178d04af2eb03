// Stand-in for the ExtNumericUpDown control library (no registry serves it): only what imager.exe uses.
using System.Windows.Forms;

namespace ExtNumericUpDown
{
    /// <summary>
    /// The linescanner dialog's up-down field; it behaves as NumericUpDown.
    /// </summary>
    public class ExtNumericUpDownControl : NumericUpDown
    {
    }
}
