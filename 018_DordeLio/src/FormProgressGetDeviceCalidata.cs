/*
 * Shows progress while the filter graph reads calibration data from the device, and closes itself
 * when done. The constructor hooks the graph's progress event, and the FormClosed handler unhooks
 * it. Reading starts once the form is shown, and progress calls are marshalled onto the UI thread
 * to drive the bar and percent label. An address of uint.MaxValue ends with a red error message,
 * while reaching the maximum address sets Success and ends with a green message. Either way, a
 * timer closes the form afterwards. If a monitor window handle was set, a 200 ms timer keeps
 * sending it message 1024.
 */
using DordeLio.FilterGraph;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace DordeLio
{
	public class FormProgressGetDeviceCalidata : System.Windows.Forms.Form

	{
		// Fields
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Timer timerMessage;
		private System.Windows.Forms.Timer timerClose;
		/// <summary>
		/// Set by the caller before the form is shown; null keeps the notification timer off.
		/// </summary>
		public unsafe global::HWND__* hWndMonitorAppl;
		protected System.Resources.ResourceManager rm;
		protected DordeLio.FilterGraph.TDordeLioFilterGraph ImagerFG;
		/// <summary>
		/// Becomes true only when the read reaches maxAddress; callers read it through Success
		/// after the form closes.
		/// </summary>
		protected bool fSuccess;
		private System.ComponentModel.IContainer components;

		// Properties
		public bool Success
		{
			get { return this.fSuccess; }
		}


		// Methods
		public unsafe FormProgressGetDeviceCalidata(System.Resources.ResourceManager _rm, DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG)
		{
			this.ImagerFG = imagerFG;
			this.rm = _rm;
			this.fSuccess = false;
			this.InitializeComponent();
			this.labelPercent.Text = "0%";
			this.progressBar.Minimum = 0;
			this.progressBar.Value = 0;
			// Placeholder range until the first progress callback sets the real one.
			this.progressBar.Maximum = 10;
			this.hWndMonitorAppl = null;
			this.ImagerFG.OnReadCaliDataFromDeviceProgress += new DordeLio.FilterGraph.OnReadCaliDataFromDeviceProgressEventHandler(this.OnReadCaliDataFromDeviceProgress);
			this.FormClosed += new FormClosedEventHandler(this.FormProgressGetDeviceCalidata_FormClosed);
		}

		private void FormProgressGetDeviceCalidata_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A new delegate for the same target and method compares equal, so this removes the
			// handler added in the constructor.
			this.ImagerFG.OnReadCaliDataFromDeviceProgress -= new DordeLio.FilterGraph.OnReadCaliDataFromDeviceProgressEventHandler(this.OnReadCaliDataFromDeviceProgress);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources;

			this.components = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(DordeLio.FormProgressGetDeviceCalidata));
			this.labelPercent = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.timerMessage = new System.Windows.Forms.Timer(this.components);
			this.timerClose = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			resources.ApplyResources(this.labelPercent, "labelPercent");
			this.labelPercent.Name = "labelPercent";
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.timerMessage.Interval = 200;
			timerMessage.Tick += new EventHandler(this.timerMessage_Tick);
			this.timerClose.Interval = 1000;
			timerClose.Tick += new EventHandler(this.timerClose_Tick);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelPercent);
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormProgressGetDeviceCalidata";
			this.Shown += new EventHandler(this.FormProgressGetDeviceCalidata_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private unsafe void FormProgressGetDeviceCalidata_Shown(object sender, EventArgs e)
		{
			// Started on Shown so the window is visible before progress callbacks arrive.
			this.ImagerFG.ReadCaliDataFromDevice();
			if (this.hWndMonitorAppl != null)
				this.timerMessage.Enabled = true;
		}

		private unsafe void timerMessage_Tick(object sender, EventArgs e)
		{
			global::HWND__* _hWnd;
			_hWnd = this.hWndMonitorAppl;
			if (_hWnd != null)
				global::Program.SendMessageA(_hWnd, 1024u, 0u, 0);
		}

		private unsafe void OnReadCaliDataFromDeviceProgress(ushort ImgIndex, uint address, uint minAddress, uint maxAddress)
		{
			object[] args;
			int num;

			// Calls from another thread re-post themselves with boxed arguments via BeginInvoke
			// and return without waiting.
			if (this.InvokeRequired)
			{
				args = new object[4];
				args[0] = ImgIndex;
				args[1] = address;
				args[2] = minAddress;
				args[3] = maxAddress;
				this.BeginInvoke(new DordeLio.FilterGraph.OnReadCaliDataFromDeviceProgressEventHandler(this.OnReadCaliDataFromDeviceProgress), args);
				return;
			}
			// This address value signals a failed read rather than a position.
			if (address == uint.MaxValue)
			{
				this.progressBar.Visible = false;
				this.labelPercent.Left = this.progressBar.Left;
				this.labelPercent.ForeColor = Color.Red;
				this.labelPercent.Font = new Font("Arial", 10f, FontStyle.Bold);
				this.labelPercent.Text = this.rm.GetString("Err_DevCalidata");
				this.Update();
				this.timerClose.Interval = 3000;
				this.timerClose.Enabled = true;
				return;
			}
			// Progress is relative to minAddress: min 0x1000, max 0x3000 and address 0x1800 give
			// Maximum 8192, Value 2048 and 25%.
			this.progressBar.Maximum = (int)(maxAddress - minAddress);
			num = (int)(address - minAddress);
			if (num > this.progressBar.Maximum)
				num = this.progressBar.Maximum;
			this.progressBar.Value = num;
			// Integer division truncates, so 99.9% shows as 99%.
			this.labelPercent.Text = (this.progressBar.Value * 100 / this.progressBar.Maximum).ToString() + "%";
			this.Update();
			if (this.hWndMonitorAppl != null)
				this.timerMessage.Enabled = true;
			if (address >= maxAddress)
			{
				this.progressBar.Visible = false;
				this.labelPercent.Left = this.progressBar.Left;
				this.labelPercent.ForeColor = Color.Green;
				this.labelPercent.Font = new Font("Arial", 10f, FontStyle.Bold);
				this.labelPercent.Text = this.rm.GetString("Str_DevCalidata");
				this.Update();
				this.fSuccess = true;
				this.timerClose.Interval = 1000;
				// The success text stays for one second, while the error path above waits three.
				this.timerClose.Enabled = true;
			}
		}

		private void timerClose_Tick(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
