using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using DordeLio.FilterGraph;

namespace DordeLio
{
	/// <summary>
	/// Downloads the video format list (Formats.def), which lies beside the download list that the
	/// download address names, into the program folder. Success is true when the file arrived; the
	/// caller restores its backup otherwise.
	/// </summary>
	public class FormDownloadFormats : Form
	{
		private Label labelState;
		private System.Windows.Forms.Timer timerClose;
		public unsafe global::HWND__* hWndMonitorAppl;
		protected ResourceManager rm;
		protected TDordeLioFilterGraph ImagerFG;
		protected string TargetPath;
		protected string URLDownload;
		protected bool fSuccess;

		public bool Success
		{
			get { return fSuccess; }
		}

		public FormDownloadFormats(ResourceManager _rm, TDordeLioFilterGraph imagerFG, string targetPath, string urlDownload, string backupFile)
		{
			rm = _rm;
			ImagerFG = imagerFG;
			TargetPath = targetPath;
			URLDownload = urlDownload;
			labelState = new Label();
			labelState.SetBounds(10, 10, 340, 40);
			labelState.Text = rm.GetString("Str_FormatsDownloading");
			timerClose = new System.Windows.Forms.Timer();
			timerClose.Tick += new EventHandler(timerClose_Tick);
			Controls.Add(labelState);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 60);
			Name = "FormDownloadFormats";
			Shown += new EventHandler(FormDownloadFormats_Shown);
		}

		private void FormDownloadFormats_Shown(object sender, EventArgs e)
		{
			// The download runs off the UI thread so the form keeps painting. As a background
			// thread it never keeps the process alive on exit.
			new Thread(Download) { IsBackground = true }.Start();
		}

		private void Download()
		{
			bool success = false;
			try
			{
				// The name replaces the last path segment of the address, so it lands beside the
				// file the address names. An address ending in '/' gets it inside that folder.
				Uri uri = new Uri(new Uri(URLDownload), "Formats.def");
				using (WebClient client = new WebClient())
				{
					client.DownloadFile(uri, Path.Combine(TargetPath, "Formats.def"));
				}
				// Reached only when DownloadFile returned. Any exception, a malformed address
				// included, leaves success false.
				success = true;
			}
			catch (Exception)
			{
			}
			// Finish touches controls and must run on the UI thread. BeginInvoke lets the worker
			// end without waiting for it.
			BeginInvoke(new MethodInvoker(delegate { Finish(success); }));
		}

		private void Finish(bool success)
		{
			// Set before the close timer starts, so Success is final once the form has closed. It
			// stays false if the form closes earlier.
			fSuccess = success;
			labelState.Font = new Font("Arial", 10f, FontStyle.Bold);
			labelState.ForeColor = success ? Color.Green : Color.Red;
			labelState.Text = rm.GetString(success ? "Str_FormatsDownloaded" : "Err_FormatsDownload");
			// The message stays up 1 s after success and 3 s after failure before the form closes.
			timerClose.Interval = success ? 1000 : 3000;
			timerClose.Enabled = true;
		}

		private void timerClose_Tick(object sender, EventArgs e)
		{
			// Stopped first so no second Tick calls Close again.
			timerClose.Enabled = false;
			Close();
		}
	}
}
