// Stand-in for the IPAddressControlLib control library (no registry serves it): only what imager.exe uses.
using System.Net;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    /// <summary>
    /// The TCP/IP dialog's address field: a text box holding a dotted IPv4 address; the octets may
    /// carry blanks ("192.168.  0. 10") and an empty or invalid octet counts as 0.
    /// </summary>
    public class IPAddressControl : TextBox
    {
        public bool AllowInternalTab;

        public bool AutoHeight;

        public IPAddress IPAddress
        {
            get
            {
                byte[] b = new byte[4];
                string[] parts = Text.Split('.');
                for (int i = 0; i < 4 && i < parts.Length; i++)
                    byte.TryParse(parts[i].Trim(), out b[i]);
                return new IPAddress(b);
            }
            set { Text = value.ToString(); }
        }
    }
}
