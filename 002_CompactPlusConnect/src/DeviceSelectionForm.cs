/*
 * Shows a modal dialog that scans for devices on a background task, lists each one in a read-only
 * grid and returns the row the user picks. SelectDevice creates and shows the form, the Shown
 * event starts the scan, and the results are passed back to the UI thread to fill and resize the
 * grid. The devices dictionary maps grid row indexes to devices and is shared by the refresh,
 * timer, select and closing handlers. Devices not handed back to the caller are disconnected when
 * the dialog ends.
 */
using NLog;
using PyrometerCommunication.Devices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    public class DeviceSelectionForm : Form
    {
        /// <summary>
        /// Key is the grid row index assigned in InitGrid, so TProcTimer_Tick and
        /// SelectButton_Click can go from a row straight to its device.
        /// </summary>
        private Dictionary<int, Device> devices = new Dictionary<int, Device>();
        /// <summary>
        /// Set by SelectButton_Click when the selection is invalid and read once by FormClosing to
        /// cancel the close that the button's DialogResult would otherwise trigger.
        /// </summary>
        private bool doNotClose = false;

        private State state;
        private bool fahrenheit = false;

        /// <summary>
        /// Returns the chosen device only when the dialog ends with OK; Cancel, Escape or closing
        /// the window gives null.
        /// </summary>
        public static Device SelectDevice(State state)
        {
            DeviceSelectionForm deviceSelectionForm = new DeviceSelectionForm(state);
            DialogResult result = deviceSelectionForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                return deviceSelectionForm.SelectedDevice;
            }
            else
            {
                return null;
            }
        }

        public DeviceSelectionForm(State state)
        {
            this.state = state;
            fahrenheit = state.Preferences.Fahrenheit;

            InitializeComponent();
            ApplyLanguage();
        }

        private void ApplyLanguage()
        {
            state.ApplyLanguage(this, typeof(DeviceSelectionForm).FullName);
        }

        public Device SelectedDevice { get; set; }

        private void DeviceSelectionForm_Shown(object sender, EventArgs e)
        {
            LoadWaitThenShowDevices();
        }

        int initialFormHeight;
        /// <summary>
        /// Scanning runs on a task so the form can paint its loading circle meanwhile; the grid is
        /// filled through Invoke because controls may only be touched on the UI thread.
        /// </summary>
        private void LoadWaitThenShowDevices()
        {
            Task task;
            List<Device> currentAvailableDevices = null;

            task = new Task(() =>
            {
                currentAvailableDevices = DeviceScanner.ScanDevices().Values.ToList();
                Action action = () =>
                {
                    this.loadingCircle1.Active = false;
                    this.loadingCircle1.Visible = false;
                    // The height is captured before any rows are added, so AdjustSize can grow the
                    // form from this base by the total row height.
                    initialFormHeight = this.Height;
                    InitDataView(currentAvailableDevices);
                };
                this.Invoke(action);
            });
            task.Start();
        }

        private void AdjustSize()
        {
            // Example: a header of 23 and three rows of 22 give a grid height of 89, and the form
            // grows by 66 over initialFormHeight.
            int rowHeightsSum = dataGridView1.Rows.Cast<DataGridViewRow>().Sum(r=>r.Height);
            int dataGridViewHeight = dataGridView1.ColumnHeadersHeight + rowHeightsSum;

            this.Height = initialFormHeight + rowHeightsSum;
            dataGridView1.Height = dataGridViewHeight;
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Rows and dictionary are rebuilt together with the same counter starting at 0, which
        /// keeps each key equal to its row index; an exception stops the loop and is only logged,
        /// so later devices go unlisted.
        /// </summary>
        private void InitGrid(List<Device> devices)
        {
            int treeNumber = -1;
            dataGridView1.Rows.Clear();
            this.devices.Clear();
            try
            {
                foreach (Device device in devices)
                {
                    DeviceInfo deviceInfo = device.GetDeviceInfo();
                    treeNumber++;
                    this.devices.Add(treeNumber, device);
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(dataGridView1);
                    row.Cells[NoColumn.Index].Value = treeNumber;
                    row.Cells[DeviceTypeColumn.Index].Value = deviceInfo.GetTypeName();
                    row.Cells[SerialColumn.Index].Value = deviceInfo.SerialNumber;
                    row.Cells[ComportColumn.Index].Value = device.PortName;
                    // A fixed value is written for every device rather than one read from it.
                    row.Cells[BaudrateColumn.Index].Value = 921600;
                    row.Cells[TProcColumn.Index].Value = device.GetCurrentTemperature();
                    dataGridView1.Rows.Add(row);
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        private void InitDataView(List<Device> devices)
        {
            InitGrid(devices);
            AdjustSize();
        }

        private void TProcTimer_Tick(object sender, EventArgs e)
        {
            foreach(KeyValuePair<int,Device> keyValuePair in devices)
            {
                Device device = keyValuePair.Value;
                // Looks rows up by dictionary key, which relies on InitGrid keeping keys aligned
                // with row indexes.
                dataGridView1.Rows[keyValuePair.Key].Cells[TProcColumn.Name].Value = device.GetCurrentTemperature().ToString();
            }
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            RefreshAvailableDevices();
        }

        /// <summary>
        /// Runs on the UI thread, so the form does not respond during the one-second pause and the
        /// scan; scanAllComports is false from the Refresh button and true from the all-ports
        /// button.
        /// </summary>
        private void RefreshAvailableDevices(bool scanAllComports = false)
        {
            foreach (Device device in devices.Values)
            {
                device.Disconnect();
            }
            Thread.Sleep(1000);
            List<Device> currentAvailableDevices = DeviceScanner.ScanDevices(scanAllComports).Values.ToList();
            InitDataView(currentAvailableDevices);
            //Preselect the first device 
            if(dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = true;
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            foreach (Device device in devices.Values)
            {
                device.Disconnect();
            }
            Close();
        }

        private void SelectButton_Click(object sender, EventArgs e)
        {
            // Anything other than exactly one selected row, including an empty grid, keeps the
            // dialog open.
            if (dataGridView1.SelectedRows.Count != 1)
            {
                MessageBox.Show("Please select a device.");
                doNotClose = true;
                return;
            }
            doNotClose = false;

            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                // With exactly one row selected this loop runs once, using the row index as the
                // dictionary key.
                SelectedDevice = devices[row.Index];
            }

            //disconnect all remaining devices
            foreach (Device device in devices.Values)
            {
                // The chosen device stays connected because it is returned to the caller of
                // SelectDevice.
                if (device != SelectedDevice)
                {
                    device.Disconnect();
                }
            }
            Close();
        }

        private void DeviceSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is cleared right after use, so the next close attempt is not blocked.
            e.Cancel = doNotClose;
            doNotClose = false;
            // Any close that is not an accepted selection, such as the title-bar button or Escape,
            // disconnects every listed device.
            if (!e.Cancel && DialogResult != DialogResult.OK)
            {
                foreach (Device device in devices.Values)
                {
                    device.Disconnect();
                }
            }
        }

        private void AllComportsButton_Click(object sender, EventArgs e)
        {
            RefreshAvailableDevices(true);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Select carries DialogResult.OK and Cancel carries DialogResult.Cancel, and they are the
        /// form's AcceptButton and CancelButton, so Enter and Escape act like clicking them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSelectionForm));
            this.RefreshButton = new System.Windows.Forms.Button();
            this.CancelSelectionButton = new System.Windows.Forms.Button();
            this.SelectButton = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.NoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BaudrateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ComportColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TProcColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VideoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TProcTimer = new System.Windows.Forms.Timer(this.components);
            this.loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
            this.AllComportsButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // RefreshButton
            // 
            resources.ApplyResources(this.RefreshButton, "RefreshButton");
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.UseVisualStyleBackColor = true;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // CancelSelectionButton
            // 
            resources.ApplyResources(this.CancelSelectionButton, "CancelSelectionButton");
            this.CancelSelectionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelSelectionButton.Name = "CancelSelectionButton";
            this.CancelSelectionButton.UseVisualStyleBackColor = true;
            this.CancelSelectionButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // SelectButton
            // 
            resources.ApplyResources(this.SelectButton, "SelectButton");
            this.SelectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.UseVisualStyleBackColor = true;
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NoColumn,
            this.DeviceTypeColumn,
            this.BaudrateColumn,
            this.SerialColumn,
            this.ComportColumn,
            this.TProcColumn,
            this.VideoColumn});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // NoColumn
            // 
            resources.ApplyResources(this.NoColumn, "NoColumn");
            this.NoColumn.Name = "NoColumn";
            this.NoColumn.ReadOnly = true;
            // 
            // DeviceTypeColumn
            // 
            resources.ApplyResources(this.DeviceTypeColumn, "DeviceTypeColumn");
            this.DeviceTypeColumn.Name = "DeviceTypeColumn";
            this.DeviceTypeColumn.ReadOnly = true;
            // 
            // BaudrateColumn
            // 
            resources.ApplyResources(this.BaudrateColumn, "BaudrateColumn");
            this.BaudrateColumn.Name = "BaudrateColumn";
            this.BaudrateColumn.ReadOnly = true;
            // 
            // SerialColumn
            // 
            resources.ApplyResources(this.SerialColumn, "SerialColumn");
            this.SerialColumn.Name = "SerialColumn";
            this.SerialColumn.ReadOnly = true;
            // 
            // ComportColumn
            // 
            resources.ApplyResources(this.ComportColumn, "ComportColumn");
            this.ComportColumn.Name = "ComportColumn";
            this.ComportColumn.ReadOnly = true;
            // 
            // TProcColumn
            // 
            resources.ApplyResources(this.TProcColumn, "TProcColumn");
            this.TProcColumn.Name = "TProcColumn";
            this.TProcColumn.ReadOnly = true;
            // 
            // VideoColumn
            // 
            resources.ApplyResources(this.VideoColumn, "VideoColumn");
            this.VideoColumn.Name = "VideoColumn";
            this.VideoColumn.ReadOnly = true;
            // 
            // TProcTimer
            // 
            this.TProcTimer.Tick += new System.EventHandler(this.TProcTimer_Tick);
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = true;
            this.loadingCircle1.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle1.InnerCircleRadius = 5;
            resources.ApplyResources(this.loadingCircle1, "loadingCircle1");
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 12;
            this.loadingCircle1.OuterCircleRadius = 11;
            this.loadingCircle1.RotationSpeed = 100;
            this.loadingCircle1.SpokeThickness = 2;
            this.loadingCircle1.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            // 
            // AllComportsButton
            // 
            resources.ApplyResources(this.AllComportsButton, "AllComportsButton");
            this.AllComportsButton.Name = "AllComportsButton";
            this.AllComportsButton.UseVisualStyleBackColor = true;
            this.AllComportsButton.Click += new System.EventHandler(this.AllComportsButton_Click);
            // 
            // DeviceSelectionForm
            // 
            this.AcceptButton = this.SelectButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelSelectionButton;
            this.Controls.Add(this.AllComportsButton);
            this.Controls.Add(this.loadingCircle1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.SelectButton);
            this.Controls.Add(this.CancelSelectionButton);
            this.Controls.Add(this.RefreshButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DeviceSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceSelectionForm_FormClosing);
            this.Shown += new System.EventHandler(this.DeviceSelectionForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button RefreshButton;
        private System.Windows.Forms.Button CancelSelectionButton;
        private System.Windows.Forms.Button SelectButton;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Timer TProcTimer;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn BaudrateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ComportColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TProcColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn VideoColumn;
        private MRG.Controls.UI.LoadingCircle loadingCircle1;
        private System.Windows.Forms.Button AllComportsButton;
    }
}
