/*
 * Shows one live measurement from the data collector in a small topmost, borderless window that
 * the user drags anywhere and styles from a right-click menu. The constructor pulls the
 * per-device, per-graph TemperatureWindowInformation from the preferences. The menu handlers, Load
 * and FormClosing write border, transparency, contrast and active state back into it, and Save
 * copies position, size and window state there. A designer timer refreshes the label text through
 * UpdateTemperature, and the label's Paint handler draws that text itself, with an optional black
 * outline. Colour changes go both to the graph options and to the main form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CompactPlusConnect.Util;

namespace CompactPlusConnect
{
    public class FloatingTemperatureFormDescriptor
    {
        public string DevicName;
        public string SeriesName;
        private FormWindowState _WindowState;
        private Point _Location;
        private Size _Size;

        public FormWindowState WindowState
        {
            get { return _WindowState; }
            set { _WindowState = value; }
        }

        public Point Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public Size Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
    }

    public partial class FloatingTemperatureForm : System.Windows.Forms.Form
    {
        private State state;
        private DataCollector dataCollector;
        private GraphOptions graphOptions;
        private TemperatureWindowInformation temperatureWindowInformation;
        private MainForm mainForm;
        /// <summary>
        /// Unit sign is chosen only in the constructor from the Fahrenheit preference, so changing
        /// that preference later does not change an open window's display.
        /// </summary>
        private string unit;
        /// <summary>
        /// drag is true from a left-button press until release; posX and posY hold the cursor's
        /// offset from the form's top-left corner, in screen pixels, taken at the press.
        /// </summary>
        private bool drag = false;
        private int posX;
        private int posY;

        public TemperatureWindowInformation TemperatureWindowInformation
        {
            get { return temperatureWindowInformation; }
        }

        public FloatingTemperatureForm()
        {
            InitializeComponent();
        }

        private void ApplyLanguage()
        {
            state.ApplyLanguage(this, typeof(FloatingTemperatureForm).FullName);
        }

        public FloatingTemperatureForm(DataCollector dataCollector, GraphOptions graphOptions, MainForm mainForm, State state)
        {
            this.state = state;
            this.mainForm = mainForm;
            this.dataCollector = dataCollector;
            this.graphOptions = graphOptions;
            // Settings are looked up by device type and graph name, so each graph of each device
            // type keeps its own border, transparency, contrast and position.
            this.temperatureWindowInformation = state.Preferences.GetTemperatureWindowInformation(dataCollector.GetDeviceType(),graphOptions.Name);
            this.Text = graphOptions.GetStringName();
            this.unit = GraphNameUtil.Sign(GraphNameUtil.GetUnit(graphOptions.Name, state.Preferences.Fahrenheit));
            // InitializeComponent must run before UpdateTemperature and the menu lines below,
            // since it creates TemperatureLabel and the menu items they write to.
            this.InitializeComponent();
            // Filling the label here avoids an empty display until the first timer tick.
            this.UpdateTemperature();
            this.TemperatureLabel.ForeColor = this.graphOptions.Color;
            borderToolStripMenuItem.Checked = temperatureWindowInformation.Border;
            transparentToolStripMenuItem.Checked = temperatureWindowInformation.Transparent;
            useContrastColorToolStripMenuItem.Checked = temperatureWindowInformation.UseContrast;
            this.ApplyLanguage();
        }

        private void TemperatureUpdateTimer_Tick(object sender, EventArgs e)
        {
            UpdateTemperature();
        }

        /// <summary>
        /// unit holds the sign of the graph's unit, so a temperature is converted when it is °F.
        /// Values get one decimal in the current culture, so 23.46 shows as 23.5°C.
        /// </summary>
        private void UpdateTemperature()
        {
            double temp = dataCollector.GetCurrentValue(graphOptions.Name);
            // Any other unit sign is appended to the raw value unchanged.
            if (unit == State.FAHRENHEIT)
            {
                this.TemperatureLabel.Text = ConvertUtil.CelsiusToFahrenheit(temp).ToString("0.0") + "°F";
            }
            else
            {
                this.TemperatureLabel.Text = temp.ToString("0.0") + unit;
            }
        }

        private void HiddenCancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
 
        private void FloatingTemperatureForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (drag)
            {
                // Subtracting the stored offset keeps the grabbed point under the cursor: form
                // Left 100 and cursor X 130 at the press give posX 30, so moving the cursor to X
                // 200 puts Left at 170.
                this.Top = Cursor.Position.Y - posY;
                this.Left = Cursor.Position.X - posX;
            }
            this.Cursor = Cursors.Default;
        }

        private void FloatingTemperatureForm_MouseUp(object sender, MouseEventArgs e)
        {
            drag = false;
        }

        /// <summary>
        /// Only the left button starts a drag, leaving the right button to open the context menu.
        /// The label is wired to the same three mouse handlers, so dragging works over the text as
        /// well as over the bare form.
        /// </summary>
        private void FloatingTemperatureForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                drag = true;
                posX = Cursor.Position.X - this.Left;
                posY = Cursor.Position.Y - this.Top;
            }
        }

        /// <summary>
        /// With CheckOnClick set, the item toggles Checked before Click is raised, so the handler
        /// reads the new state, stores it and applies it.
        /// </summary>
        private void borderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            temperatureWindowInformation.Border = borderToolStripMenuItem.Checked;
            if (borderToolStripMenuItem.Checked)
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.None;
            }
        }

        private void transparentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            temperatureWindowInformation.Transparent = transparentToolStripMenuItem.Checked;
            ToggleTransparency(transparentToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Pixels in the TransparencyKey colour are not drawn, so making BackColor equal to the key
        /// leaves only the painted text visible; turning it off restores a white background while
        /// the key stays on the same colour.
        /// </summary>
        private void ToggleTransparency(bool transparent)
        {
            if (transparent)
            {
                this.TransparencyKey = this.BackColor = Color.FromArgb(255, 10, 20, 30);
            }
            else
            {
                this.BackColor = Color.White;
                this.TransparencyKey = Color.FromArgb(255, 10, 20, 30);
            }
        }

        private void changeColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the colour untouched; on OK the label, the graph
            // options and, through ApplyGraphOptionChanges, the main form all get the new colour.
            ColorDialog dlg = new ColorDialog();
            DialogResult result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.TemperatureLabel.ForeColor = dlg.Color;
                this.graphOptions.Color = dlg.Color;
                this.mainForm.ApplyGraphOptionChanges(this.graphOptions);
            }
        }

        private void useContrastColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            temperatureWindowInformation.UseContrast = useContrastColorToolStripMenuItem.Checked;
            // Refresh repaints at once, so the outline appears or disappears without waiting for
            // new text.
            Refresh();
        }

        private void removeDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which marks the window inactive in the preferences.
            Close();
        }

        private void TemperatureLabel_Paint(object sender, PaintEventArgs e)
        {
            int startX = 0;
            int startY = 0;
            Brush brush = Brushes.Black;
            int wayX = 0;
            int wayY = 1;


            // With wayY 1, the eight outline copies land one pixel from the origin in every
            // direction: (-1,-1), (0,-1), (1,-1), (1,0), (1,1), (0,1), (-1,1), (-1,0). The
            // coloured text drawn last at (0,0) covers their centre and leaves a one-pixel black
            // rim; wayX shifts the whole group.
            if (temperatureWindowInformation.UseContrast)
            {
                //Draw Contrast outline
                e.Graphics.DrawString(TemperatureLabel.Text, TemperatureLabel.Font, brush, startX + wayX - wayY, startY + wayX - wayY);
                e.Graphics.DrawString(TemperatureLabel.Text, TemperatureLabel.Font, brush, startX + wayX, startY + wayX - wayY);
                e.Graphics.DrawString(TemperatureLabel.Text, TemperatureLabel.Font, brush, startX + wayX + wayY, startY + wayX - wayY);
                e.Graphics.DrawString(TemperatureLabel.Text, TemperatureLabel.Font, brush, startX + wayX + wayY, startY + wayX);
                e.Graphics.DrawString(TemperatureLabel.Text, TemperatureLabel.Font, brush, startX + wayX + wayY, startY + wayX + wayY);
                e.Graphics.DrawString(TemperatureLabel.Text, TemperatureLabel.Font, brush, startX + wayX, startY + wayX + wayY);
                e.Graphics.DrawString(TemperatureLabel.Text, TemperatureLabel.Font, brush, startX + wayX - wayY, startY + wayX + wayY);
                e.Graphics.DrawString(TemperatureLabel.Text, TemperatureLabel.Font, brush, startX + wayX - wayY, startY + wayX);
                //Done drawing contrast outline
            }
            //Draw Text
            brush = new SolidBrush(TemperatureLabel.ForeColor);
            e.Graphics.DrawString(TemperatureLabel.Text, TemperatureLabel.Font, brush, startX + wayX, startY + wayX);
            // Only the brush made here is disposed; Brushes.Black is a shared system brush.
            brush.Dispose();
            base.OnPaint(e);
        }

        /// <summary>
        /// Stores the current location, size and window state in the preferences entry for this
        /// device type and graph; the other settings are written there as the user changes them.
        /// </summary>
        public void Save()
        {
            TemperatureWindowInformation info = state.Preferences.GetTemperatureWindowInformation(dataCollector.GetDeviceType(),graphOptions.Name);
            info.WindowLocation = this.Location;
            info.WindowSize = this.Size;
            info.WindowState = this.WindowState;
        }

        private void FloatingTemperatureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Marks the entry inactive however the window is closed, including from the menu.
            TemperatureWindowInformation info = state.Preferences.GetTemperatureWindowInformation(dataCollector.GetDeviceType(),graphOptions.Name);
            info.Active = false;
        }

        private void FloatingTemperatureForm_Load(object sender, EventArgs e)
        {
            // Marks the entry active and restores the stored location, transparency and border.
            temperatureWindowInformation.Active = true;
            this.Location = temperatureWindowInformation.WindowLocation;
            ToggleTransparency(temperatureWindowInformation.Transparent);
            if (temperatureWindowInformation.Border)
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.None;
            }
        }
    }

    /// <summary>
    /// Per-graph settings of one floating window; every flag starts false, and location and size
    /// start empty until set.
    /// </summary>
    public class TemperatureWindowInformation
    {
        private GraphName name;
        private bool active = false;
        private bool transparent = false;
        private bool border = false;
        private bool usecontrast = false;
        private Point windowLocation;
        private Size windowSize;
        private FormWindowState windowState;

        public GraphName Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public bool Transparent
        {
            get { return transparent; }
            set { transparent = value; }
        }

        public bool Border
        {
            get { return border; }
            set { border = value; }
        }

        public bool UseContrast
        {
            get { return usecontrast; }
            set { usecontrast = value; }
        }

        public Point WindowLocation
        {
            get { return windowLocation; }
            set { windowLocation = value; }
        }

        public Size WindowSize
        {
            get { return windowSize; }
            set { windowSize = value; }
        }

        public FormWindowState WindowState
        {
            get { return windowState; }
            set { windowState = value; }
        }

        public TemperatureWindowInformation(GraphName name)
        {
            this.Name = name;
        }

        public TemperatureWindowInformation()
        {
            this.Name = GraphName.TProc;
        }
    }
}
