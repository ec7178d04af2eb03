// Stands in for the main window of the separate firmware-update (DFU) program: it shows the port and
// the firmware file it is handed. The update itself is that program's work and is not done here.
using System.Drawing;
using System.Windows.Forms;

namespace DFU_Example
{
    public class MainForm : Form
    {
        private readonly Label comPortLabel = new Label { AutoSize = true, Location = new Point(12, 12) };
        private readonly Label firmwareLabel = new Label { AutoSize = true, Location = new Point(12, 40) };

        public MainForm()
        {
            Text = "Firmware update";
            ClientSize = new Size(400, 80);
            Controls.Add(comPortLabel);
            Controls.Add(firmwareLabel);
        }

        public void setComPortComboBox(string portName)
        {
            comPortLabel.Text = "Port: " + portName;
        }

        public void setFirmware(string fileName)
        {
            firmwareLabel.Text = "Firmware: " + fileName;
        }
    }
}
