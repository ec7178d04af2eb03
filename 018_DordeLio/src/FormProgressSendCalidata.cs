using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using DordeLio.FilterGraph;

namespace DordeLio
{
	/// <summary>
	/// Progress window for sending calibration files to the remote device. Files the device
	/// already holds are skipped unless overwriting was chosen. After the last file the device is
	/// restarted so it loads them; the window closes once it is connected again, or 3 s after an
	/// error.
	/// </summary>
	public class FormProgressSendCalidata : Form
	{
		private Label labelFile;
		private Label labelPercent;
		private ProgressBar progressBar;
		private Timer timerClose;
		protected ResourceManager rm;
		protected TDordeLioFilterGraph ImagerFG;
		protected string[] Files;
		protected bool Overwrite;
		protected int FileIndex;

		public event EventHandler OnFormProgressSendCalidataClosing;

		public FormProgressSendCalidata(ResourceManager _rm, TDordeLioFilterGraph imagerFG, string[] files, bool overwrite)
		{
			rm = _rm;
			ImagerFG = imagerFG;
			Files = files;
			Overwrite = overwrite;
			FileIndex = -1;
			labelFile = new Label();
			labelFile.SetBounds(10, 10, 330, 20);
			progressBar = new ProgressBar();
			progressBar.SetBounds(10, 35, 280, 20);
			progressBar.Maximum = 100;
			labelPercent = new Label();
			labelPercent.SetBounds(295, 37, 60, 20);
			labelPercent.Text = "0%";
			timerClose = new Timer();
			timerClose.Tick += new EventHandler(timerClose_Tick);
			Controls.Add(labelFile);
			Controls.Add(progressBar);
			Controls.Add(labelPercent);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 65);
			Text = rm.GetString("Str_SendCalidata");
			Name = "FormProgressSendCalidata";
			Shown += new EventHandler(FormProgressSendCalidata_Shown);
			FormClosing += new FormClosingEventHandler(FormProgressSendCalidata_FormClosing);
			ImagerFG.OnSendCalifileProgress += new ImagerRemoteDevice.Device.OnSendCalifileProgressEventHandler(OnSendCalifileProgress);
			ImagerFG.OnSendCalifileReady += new ImagerRemoteDevice.Device.OnSendCalifileReadyEventHandler(OnSendCalifileReady);
		}

		/// <summary>
		/// The remote device is back after its restart: the files are in use.
		/// </summary>
		public void DeviceReconnected()
		{
			if (FileIndex >= Files.Length)
				Finish(rm.GetString("Str_RemoteCalidataSent"), Color.Green, 1000);
		}

		private void FormProgressSendCalidata_Shown(object sender, EventArgs e)
		{
			SendNext();
		}

		private void SendNext()
		{
			while (++FileIndex < Files.Length)
			{
				string file = Files[FileIndex];
				if (Overwrite || !ImagerFG.CheckCalifile(file))
				{
					labelFile.Text = Path.GetFileName(file) + " (" + (FileIndex + 1) + "/" + Files.Length + ")";
					progressBar.Value = 0;
					labelPercent.Text = "0%";
					ImagerFG.SendCalifile(file);
					return;
				}
			}
			labelFile.Text = rm.GetString("Str_RemoteDevRestart");
			ImagerFG.RestartRemoteDevice();
		}

		private bool OnSendCalifileProgress(int Value)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ImagerRemoteDevice.Device.OnSendCalifileProgressEventHandler(OnSendCalifileProgress), Value);
				return true;
			}
			progressBar.Value = Math.Max(0, Math.Min(Value, progressBar.Maximum));
			labelPercent.Text = progressBar.Value + "%";
			return true;
		}

		private void OnSendCalifileReady(bool Status)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ImagerRemoteDevice.Device.OnSendCalifileReadyEventHandler(OnSendCalifileReady), Status);
				return;
			}
			if (Status)
				SendNext();
			else
				Finish(rm.GetString("Err_RemoteCalidataSent"), Color.Red, 3000);
		}

		private void Finish(string text, Color color, int closeAfter)
		{
			progressBar.Visible = false;
			labelPercent.Visible = false;
			labelFile.ForeColor = color;
			labelFile.Font = new Font("Arial", 10f, FontStyle.Bold);
			labelFile.Text = text;
			timerClose.Interval = closeAfter;
			timerClose.Enabled = true;
		}

		private void timerClose_Tick(object sender, EventArgs e)
		{
			timerClose.Enabled = false;
			Close();
		}

		private void FormProgressSendCalidata_FormClosing(object sender, FormClosingEventArgs e)
		{
			ImagerFG.OnSendCalifileProgress -= new ImagerRemoteDevice.Device.OnSendCalifileProgressEventHandler(OnSendCalifileProgress);
			ImagerFG.OnSendCalifileReady -= new ImagerRemoteDevice.Device.OnSendCalifileReadyEventHandler(OnSendCalifileReady);
			if (OnFormProgressSendCalidataClosing != null)
				OnFormProgressSendCalidataClosing(this, EventArgs.Empty);
		}
	}
}
