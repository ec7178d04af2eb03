/*
 * Runs a tray-resident form that loads settings for an instance named on the command line and lets
 * the user edit per-area scaling and port options. It drives an ADAM object over a serial port and
 * feeds it temperatures from an IPC connection. The form edits interfaceSettings, while
 * adam.settings holds the applied copy; SaveSettings copies the edited settings into adam and
 * Cancel copies them back. CheckConnectionTimer moves the IPC state along and reopens or restarts
 * the port. The new-frame callback reads area temperatures and passes them to adam, and
 * RefreshOutputTableTimer shows them in the table.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using IPC2;
using System.Reflection;

namespace ADAMIPC
{
    public partial class MainForm : Form
    {
        private const string PROGRAM_NAME = "Miralor ADAM IPC Tool";
        private const int S_OK = 0;
        private const int S_FALSE = 1;
        /// <summary>
        /// When true, CheckADAMConnection restarts a closed port if its name is present. It is
        /// cleared by closing the port with the button and by closing the form.
        /// </summary>
        bool portMustBeOpen = true;

        /// <summary>
        /// InitIPC moves Inactive to WaitingForCamera, and steady frames lead to Active. Active
        /// drops back to WaitingForCamera when frames stop, and a server stop returns to Inactive.
        /// </summary>
        enum IPCStatus
        {
            Inactive,
            WaitingForCamera,
            Active
        }

        IPCStatus ipcStatus = IPCStatus.Inactive;
        ADAM adam;
        ADAMSettings interfaceSettings;
        /// <summary>
        /// Indexed by zero-based area number and filled by OnIPCNewFrameEx; only the first
        /// ModuleCount*4 entries are written.
        /// </summary>
        float[] areaTemperatures;
        /// <summary>
        /// Zero-based index into interfaceSettings.scaling for the area shown in the editor.
        /// </summary>
        int curAreaNum;
        /// <summary>
        /// While false, the change handlers return without writing control values into
        /// interfaceSettings.
        /// </summary>
        bool formInitialized;
        IPC2.IPC2 ipc;
        string instanceName;
        /// <summary>
        /// Area count last reported by IPC; table rows at or past it show '-'.
        /// </summary>
        ushort ipcAreaCount;
        DateTime lastFrameActivity;
        DateTime startWaitingForCamera;
        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            formInitialized = false;
            // May be null or empty, in which case the title has no suffix and IPC starts without a
            // name.
            instanceName = ADAMSettings.ParseCommandLineString(Environment.CommandLine, "Name");
            this.Text = PROGRAM_NAME + " " + Assembly.GetExecutingAssembly().GetName().Version;
            if (!string.IsNullOrEmpty(instanceName))
                this.Text += " - " + instanceName;
            areaTemperatures = new float[400];
            interfaceSettings = ADAMSettings.LoadFromFile(instanceName);
            adam = new ADAM(interfaceSettings);
            // Subscribed before the first ShowSettings, so ranges found by adam update the edited
            // copy.
            adam.OnOutputRangeKnown += OutputRangeSettingsKnown;
            ShowSettings();
            formInitialized = true;
            CheckConnectionTimer.Enabled = true;
        }

		private void ShowSettings()
		{
			// Change handlers stay quiet while settings are shown, so on-screen values are not
			// written back into the settings being displayed.
			bool wasInitialized = formInitialized;
			formInitialized = false;
			ModuleCountUpDown.Value = interfaceSettings.ModuleCount;
            PortNameTextBox.Text = interfaceSettings.portName;
            BaudRateTextBox.Text = interfaceSettings.baudRate.ToString();
            AlarmSupportCheckBox.Checked = interfaceSettings.alarmSupport;
            CommonScalingCheckBox.Checked = interfaceSettings.commonScaling;
            ComboBox.ObjectCollection ci = AreaNumberComboBox.Items;
            ci.Clear();
            for (int i = 1; i <= interfaceSettings.scaling.Length; i++)
                ci.Add(i);
            // Common scaling always edits area 0. A stale index, such as 7 with a 4-entry array,
            // also falls back to 0.
            if (interfaceSettings.commonScaling || (curAreaNum >= interfaceSettings.scaling.Length))
                curAreaNum = 0;
            // This fires SelectedIndexChanged, but the handler returns because formInitialized is
            // false here.
            AreaNumberComboBox.SelectedIndex = curAreaNum;
			ShowCurrentScaling();
			formInitialized = wasInitialized;
		}

		private void CommonScalingCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            CheckBox cb = (CheckBox)sender;
            bool is_checked = cb.Checked;
            if (is_checked)
            {
                // Every area must share area 0's range; unchecking below re-enters this handler
                // with false.
                OutputRange range = interfaceSettings.scaling[0].OutputRange;
                foreach (MeasureAreaScaling scaling in interfaceSettings.scaling)
                    if (scaling.OutputRange != range)
                    {
                        MessageBox.Show("Common scaling is not possible, because some ADAM channels have different output ranges. Please configure modules using Adam/Apax utility to set the same output ranges for all channels.", PROGRAM_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        CommonScalingCheckBox.Checked = false;
                        return;
                    }
            }

            AreaNumberNameLabel.Visible = AreaNumberComboBox.Visible = ModuleLabel.Visible = ModuleNumberLabel.Visible = ChannelLabel.Visible = ChannelNumberLabel.Visible = !is_checked;
			if (!formInitialized) return;
			// With commonScaling set, the save below copies the on-screen values into every area.
			interfaceSettings.commonScaling = is_checked;
			SaveCurrentScaling();
		}

		private void AreaNumberComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!formInitialized) return;
			// The area being left is saved first. If that fails, curAreaNum and the shown values
			// stay on the previous area.
			bool r = SaveCurrentScaling();
			if (!r) return;
			ComboBox cb = (ComboBox)sender;
			curAreaNum = cb.SelectedIndex;
			ShowCurrentScaling();
		}

		private void ShowCurrentScaling()
		{
			MeasureAreaScaling us = interfaceSettings.scaling[curAreaNum];
			MinTemperatureUpDown.Value = (decimal)us.MinTemperature;
			MaxTemperatureUpDown.Value = (decimal)us.MaxTemperature;
			// Bounds are set before the values so each Value falls inside Minimum and Maximum,
			// which NumericUpDown requires.
			MinSignalUpDown.Minimum = (decimal)MeasureAreaScaling.LowerEmergencySignalBorder(us.OutputRange);
			MinSignalUpDown.Maximum = (decimal)MeasureAreaScaling.UpperEmergencySignalBorder(us.OutputRange);
			MinSignalUpDown.Value = (decimal)us.MinSignal;
			MaxSignalUpDown.Minimum = MinSignalUpDown.Minimum;
			MaxSignalUpDown.Maximum = MinSignalUpDown.Maximum;
			MaxSignalUpDown.Value = (decimal)us.MaxSignal;
			// Four channels per module, modules counted from 1 and channels from 0: area index 5
			// gives module 2, channel 1.
			ModuleNumberLabel.Text = ((curAreaNum / 4) + 1).ToString();
			ChannelNumberLabel.Text = (curAreaNum % 4).ToString();
			// Any other range leaves the labels as they were.
			switch (us.OutputRange)
			{
				case OutputRange.Plus0_20mA:
					OutputRangeLabel.Text = "0~20 mA";
					MinSignalTypeLabel.Text = MaxSignalTypeLabel.Text = "Current";
					break;
				case OutputRange.Plus4_20mA:
					OutputRangeLabel.Text = "4~20 mA";
					MinSignalTypeLabel.Text = MaxSignalTypeLabel.Text = "Current";
					break;
				case OutputRange.PlusMinus10V:
					OutputRangeLabel.Text = "+/-10 V";
					MinSignalTypeLabel.Text = MaxSignalTypeLabel.Text = "Voltage";
					break;
			}
		}
		
		private bool SaveCurrentScaling()
		{
			try
			{
				OutputRange range = interfaceSettings.scaling[curAreaNum].OutputRange;
				// The output range is kept from the stored entry because the form does not edit
				// it; an exception here is reported below and returns false.
				MeasureAreaScaling us = new MeasureAreaScaling((float)MinTemperatureUpDown.Value, (float)MaxTemperatureUpDown.Value, (float)MinSignalUpDown.Value, (float)MaxSignalUpDown.Value, range);
				if (interfaceSettings.commonScaling)
					interfaceSettings.SetAllScalings(us);
				else
					interfaceSettings.scaling[curAreaNum] = us;
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error: " + ex.Message, PROGRAM_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// Minimizing also hides the form through MainForm_Resize.
			if (SaveSettings()) WindowState = FormWindowState.Minimized;
		}

		private void ApplyButton_Click(object sender, EventArgs e)
		{
			SaveSettings();
		}

		private void CancelBtn_Click(object sender, EventArgs e)
		{
			// Drops all unsaved edits by copying the applied settings back.
			interfaceSettings = (ADAMSettings)adam.settings.Clone();
			ShowSettings();
		}
		
		/// <summary>
		/// The baud rate is checked before the port is touched, so bad input leaves everything
		/// unchanged. The port is closed while settings change and reopened afterwards.
		/// </summary>
		private bool SaveSettings()
		{
			int baudRate;
			if (!int.TryParse(BaudRateTextBox.Text, out baudRate))
			{
				MessageBox.Show("Error: the baud rate must be a whole number.", PROGRAM_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			bool isPortOpened = adam.PortIsOpen();
			if (isPortOpened)
				adam.ClosePort();
			if (!SaveCurrentScaling()) return false;

			interfaceSettings.ModuleCount = (int)ModuleCountUpDown.Value;
			interfaceSettings.portName = PortNameTextBox.Text;
			interfaceSettings.baudRate = baudRate;
			interfaceSettings.alarmSupport = AlarmSupportCheckBox.Checked;
            try
            {
                // A file error is only reported; the new settings are still applied to adam below.
                interfaceSettings.SaveToFile(instanceName);
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show("Error: " + ex.Message, PROGRAM_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
			// adam gets a clone, so later edits in the form stay out of the live settings until
			// the next save.
			adam.settings = (ADAMSettings)interfaceSettings.Clone();
			if (isPortOpened)
				adam.OpenPort();
			ShowSettings();
			return true;
		}

		private void PortButton_Click(object sender, EventArgs e)
		{
			if (adam.PortIsOpen())
			{
				portMustBeOpen = false;
				adam.ClosePort();
			}
			else
			{
				// Opening applies the current edits first, so the port uses the on-screen name and
				// baud rate.
				SaveSettings();
				portMustBeOpen = true;
				adam.OpenPort();
			}
		}

		private void CheckConnectionTimer_Tick(object sender, EventArgs e)
		{
			CheckIPCConnection();
            CheckADAMConnection();
		}

		private void CheckIPCConnection()
		{
            if (ipcStatus != IPCStatus.Inactive)
            {
                // next_frame is true when GetInitCounter(0) returns 0, and incoming_frames when
                // the last frame came under 1 s ago.
                bool next_frame = IPC2.IPC2.GetInitCounter(0) == 0;
                DateTime now = DateTime.Now;
                bool incoming_frames = (now - lastFrameActivity).TotalSeconds < 1;
                // An active connection drops to waiting as soon as either condition fails, and the
                // waiting start time is recorded.
                if ((ipcStatus == IPCStatus.Active) && !(next_frame && incoming_frames))
                {
                    ipcStatus = IPCStatus.WaitingForCamera;
                    startWaitingForCamera = now;
                }
                else
                {
                    // Promotion also needs 2 s of waiting: if waiting began at time t, the first
                    // tick at or after t+2 s with both conditions true makes it Active.
                    bool two_secs_elapsed = (now - startWaitingForCamera).TotalSeconds >= 2;
                    if ((ipcStatus != IPCStatus.Active) && next_frame && incoming_frames && two_secs_elapsed)
                        ipcStatus = IPCStatus.Active;
                }
            }

			switch (ipcStatus)
			{
				case IPCStatus.Active:
					IPCStatusLabel.Text = "IPC ACTIVE";
					IPCStatusLabel.ForeColor = Color.Green;
					break;
				case IPCStatus.WaitingForCamera:
					IPCStatusLabel.Text = "WAITING FOR CAMERA";
					IPCStatusLabel.ForeColor = Color.Orange;
					break;
				case IPCStatus.Inactive:
					IPCStatusLabel.Text = "IPC INACTIVE";
					IPCStatusLabel.ForeColor = Color.Red;
                    // While inactive, each tick tries to start IPC again.
                    InitIPC();
					break;
			}
		}

		private void CheckADAMConnection()
		{
            // The alarm is raised whenever IPC is not active.
            bool alarm = (ipcStatus != IPCStatus.Active);
            adam.Alarm(alarm);
            if (adam.PortIsOpen())
			{
				PortStatusLabel.Text = "PORT OPENED";
				PortStatusLabel.ForeColor = Color.Green;
				PortButton.Text = "Close";
			}
            else
            {
                PortStatusLabel.Text = "PORT CLOSED";
				PortStatusLabel.ForeColor = Color.Red;
				PortButton.Text = "Open";
			}
            // Reopening is tried only if the configured port name currently exists, and the rest
            // of this tick is skipped after it.
            if (portMustBeOpen && !adam.PortIsOpen())
            {
                string[] ports = System.IO.Ports.SerialPort.GetPortNames();
                if (Array.IndexOf<string>(ports, adam.settings.portName) >= 0)
                {
                    adam.Restart(alarm);
                    return;
                }
			}
            // Traffic is expected when IPC is active, the port is open and adam has shown no
            // activity for over 1 s.
            bool connection_expected = (ipcStatus == IPCStatus.Active) && adam.PortIsOpen() && ((DateTime.Now - adam.LastActivityTime) > TimeSpan.FromSeconds(1));
            if (connection_expected && adam.IsReady)
                adam.Restart(alarm);
            else 
            if (connection_expected && !adam.IsReady)
            {
                // When adam is not ready, the first retry turns the checksum on. If it is already
                // on, the port is closed through PortButton_Click, which also clears
                // portMustBeOpen, and the user is told.
                if (!adam.ChecksumActive)
                {
                    adam.ChecksumActive = true;
                    adam.Restart(alarm);
                }
                else
                {
                    adam.ChecksumActive = false;
					PortButton_Click(null, null);
                    MessageBox.Show("No answer received from ADAM modules. Please check COM port number and connection to devices. All modules must be configured using Adam/Apax utility according to Quick Start Guide. The switch on the each module body must be set to 'Normal' position.", PROGRAM_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
		}

        /// <summary>
        /// Copies the ranges adam found into the edited copy, so interfaceSettings.scaling must be
        /// at least as long as adam's. The display is refreshed on the UI thread through Invoke.
        /// </summary>
        void OutputRangeSettingsKnown()
        {
            for (int i = 0; i < adam.settings.scaling.Length; i++)
                interfaceSettings.scaling[i].OutputRange = adam.settings.scaling[i].OutputRange;
            this.Invoke(new MethodInvoker(() => ShowCurrentScaling()));
        }

        private void RefreshOutputTableTimer_Tick(object sender, EventArgs e)
        {
            // Rows are ModuleCount*4: two modules give 8 rows, and with alarm support row 7 shows
            // ALM.
            int modulesCount = adam.settings.ModuleCount * 4;
            int alarmChannel = adam.settings.alarmSupport ? modulesCount - 1 : -1;
            outputTable.RowCount = modulesCount;
            for (int i = 0; i < modulesCount; i++)
            {
                var cells = outputTable.Rows[i].Cells;
                cells[2].Value = adam.ChannelName(i);
                if (i == alarmChannel)
                {
                    cells[0].Value = "ALM";
                    cells[1].Value = '-';
                    cells[3].Value = adam.curSignal[i];
                    continue;
                }
                if (ipcAreaCount > i)
                {
                    cells[0].Value = i + 1;
                    cells[1].Value = areaTemperatures[i];
                    cells[3].Value = adam.curSignal[i];
                } else
                    cells[0].Value = cells[1].Value = cells[3].Value = '-';
            }
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void ShowHideMenuItem_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Normal;
            }
			else
				WindowState = FormWindowState.Minimized;
		}

		private void ExitMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// A minimized form is hidden, leaving only the tray icon to bring it back.
		/// </summary>
		private void MainForm_Resize(object sender, EventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
				Hide();
		}

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleared first so the reconnect logic does not reopen the port.
            portMustBeOpen = false;
			adam.ClosePort();
			ReleaseIPC();
        }

		/// <summary>
		/// Does nothing unless inactive. Any failed step leaves the status Inactive, so the next
		/// timer tick tries again.
		/// </summary>
		private void InitIPC()
		{
			if (ipcStatus != IPCStatus.Inactive)
				return;
			if (ipc == null)
				ipc = new IPC2.IPC2(1);
			long res = string.IsNullOrEmpty(instanceName) ? IPC2.IPC2.Init(0) : IPC2.IPC2.Init(0, instanceName);
            if (res != S_OK)
                return;
			// Each delegate is stored on ipc as well as passed to the library, so the form keeps
			// it referenced while it is registered.
			ipc.OnServerStopped = OnIPCServerStopped;
			IPC2.IPC2.SetCallback_OnServerStopped(0, ipc.OnServerStopped);
			ipc.OnNewFrameIREx = OnIPCNewFrameEx;
			IPC2.IPC2.SetCallback_OnNewFrameEx(0, ipc.OnNewFrameIREx);
			ipc.OnInitCompleted = OnIPCInitCompleted;
			IPC2.IPC2.SetCallback_OnInitCompleted(0, ipc.OnInitCompleted);
			res = IPC2.IPC2.Run(0);
			if (res != S_OK)
				return;
            ipcStatus = IPCStatus.WaitingForCamera;
            startWaitingForCamera = DateTime.Now;
		}

		private int OnIPCInitCompleted()
		{
			// Runs a connection check right away instead of waiting for the next tick.
			CheckConnectionTimer_Tick(null, null);
			return 0; // S_OK
		}

		private int OnIPCNewFrameEx(System.IntPtr data, System.IntPtr Metadata)
		{
			// Recorded before the checks below, so frames count toward incoming_frames even while
			// waiting for the camera.
			lastFrameActivity = DateTime.Now;
			if (adam == null)
				return S_OK;
			if (ipcStatus != IPCStatus.Active)
				return S_OK;
            ipcAreaCount = IPC2.IPC2.GetMeasureAreaCount(0);
            if (ipcAreaCount == 0)
                return S_OK;
            // Limited to the channels present: 10 IPC areas with 2 modules gives 8 temperatures.
            ushort nAreaCount = Math.Min(ipcAreaCount, (ushort)(adam.settings.ModuleCount * 4));
            for (uint i = 0; i < nAreaCount; ++i)
                areaTemperatures[i] = IPC2.IPC2.GetTempMeasureArea(0, i);
            adam.SendAreaTemperatures(areaTemperatures, nAreaCount);
			return S_OK;
		}

		private int OnIPCServerStopped(int reason)
		{
			// Releasing sets the status to Inactive, so the next tick starts IPC again.
			ReleaseIPC();
			return 0; // S_OK;
		}

		private void ReleaseIPC()
		{
			if (ipcStatus == IPCStatus.Inactive || ipc == null)
				return;
			IPC2.IPC2.Release(0);
			ipcStatus = IPCStatus.Inactive;
			ipc = null;
		}
    }
}
