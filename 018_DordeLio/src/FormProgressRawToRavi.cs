/*
 * Runs an external converter executable on one input file as a separate process and shows its
 * progress in a small tool window. When the form is first shown, it starts the converter and
 * passes its own window handle. The converter's reports then arrive as window messages with ids
 * 1334 to 1342, which WndProc decodes into labels, progress bars and events. A 250 ms watchdog
 * timer clicks Cancel when progress or serial-number messages stop arriving. The caller reads the
 * outcome from DialogResult and ErrorCode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;

using DordeLio;
using DordeLio.Temperature;

namespace DordeLio
{
	public class FormProgressRawToRavi : System.Windows.Forms.Form
	{
		/// <summary>
		/// Custom window message ids decoded in WndProc; they must match the ids the converter
		/// sends to the handle given in its /hwnd argument.
		/// </summary>
		private const int Tool_SerialNumber = 1334;
		private const int Tool_Progress = 1335;
		private const int Tool_Ready = 1336;
		private const int Tool_ComplexLast = 1337;
		private const int Tool_SmallImageSize = 1338;
		private const int Tool_OpticsRange = 1339;
		private const int Tool_Hwnd = 1340;
		private const int Tool_FileCount = 1341;
		private const int Tool_Error = 1342;

		/// <summary>
		/// Full path of the converter executable, set in the Shown handler from the application's
		/// folder.
		/// </summary>
		public string ConvertToolPath = "";
	
		public delegate void SerialNumberEventHandler(UInt32 Serialnumber);
		public event SerialNumberEventHandler OnSerialNumber;

		public event EventHandler OnReady;

		public delegate void ErrorEventHandler(UInt16 ImgIndex, Int32 hr);
		public event ErrorEventHandler OnError;

		public bool caliFilesDownloaded = false;

		protected ResourceManager rm;

		protected Int32 SerialNumber = 0;
		protected UInt16 Optics = 0;
		protected UInt16 Framerate = 0;
		protected UInt16 TempMinRange = 0;
		protected UInt16 TempMaxRange = 0;
		protected UInt16 FrameWidth = 0;
		protected UInt16 FrameHeight = 0;

		private System.Windows.Forms.Timer timerWatchdog;
		private System.Windows.Forms.CheckBox checkBoxShowConverter;
		private System.Windows.Forms.Label labelProcessingFramerate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelResolution;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelOptics;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelTempRange;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelSerial;
		private System.Windows.Forms.Label label1;
		

		/// <summary>
		/// Converter window handle received through a Tool_Hwnd message; it is zero until then, and
		/// the closing handler and the show-converter checkbox skip their calls while it is zero.
		/// </summary>
		protected unsafe HWND__* hwndHost = (HWND__*)0;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelPercentCopy;
		private System.Windows.Forms.Label labelCopy;
		private System.Windows.Forms.ProgressBar progressBarCopy;
		private System.Windows.Forms.ProgressBar progressBarFlag;
		private System.Windows.Forms.Label labelFlag;
		private System.Windows.Forms.Label labelPercentFlag;
		private System.Windows.Forms.Label labelProcessingFile;
		private System.Windows.Forms.Label label6;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected DordeLio.Temperature.Temperature temp;

		protected Units Units;

		protected string FilenameIn;
		protected string FilenameOut;

		/// <summary>
		/// Last processing frame rate shown in label5, so the label is only rewritten when the
		/// value changes.
		/// </summary>
		protected UInt16 oldProcessingFramerate = 0;
		/// <summary>
		/// Number of watchdog ticks since the last serial-number or progress message.
		/// </summary>
		protected UInt16 Watchdog = 0;
		/// <summary>
		/// Zero unless something fails: 1 when the converter executable is missing, otherwise the
		/// lParam of a Tool_Error message.
		/// </summary>
		protected Int32 errorCode = 0;

		public unsafe FormProgressRawToRavi(System.Resources.ResourceManager _rm, 
			string filenameIn, string filenameOut, Units units, DordeLio.Temperature.TUnit unit)
		{
			// Becomes true only after InitializeComponent returns, so the finally block disposes
			// the half-built form when any earlier step throws.
			bool flag = false;

			try 
			{			
				rm = _rm;
				this.FilenameIn = filenameIn;
				this.FilenameOut = filenameOut;
				this.temp = new DordeLio.Temperature.Temperature(units, 0.0f, unit, false);
				this.Units = units;

				this.Framerate = 0;
				this.FrameHeight = 0;
				this.FrameWidth = 0;
				this.TempMaxRange = 0;
				this.TempMinRange = 0;
				this.Optics = 0;
				hwndHost = ((HWND__*)0);
				this.Watchdog = 0;
				this.errorCode = 0;
				this.caliFilesDownloaded = false;
				InitializeComponent();

				flag = true;
			} 
			finally
			{
				if (flag == false)
				{
					base.Dispose(true);
				}
			}
		}

		public Int32 ErrorCode
		{
			get
			{
				return this.errorCode;
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected unsafe override void WndProc(ref Message msg)
		{
			UInt32 lParam;
			
			UInt16 wParam;
			IntPtr wp;
			IntPtr lp;

			wp = msg.WParam;
			lp = msg.LParam;
			// lParam is truncated to its low 32 bits and wParam to its low 16 bits, and each case
			// unpacks 16-bit fields from these.
			lParam = unchecked((UInt32)lp.ToInt64()); 
			wParam = unchecked((UInt16) wp.ToInt64()); 

			switch(msg.Msg)
			{
				case Tool_SerialNumber:
					SerialNumber = unchecked((Int32)lParam);
					label1.Text = "#" + ((Int32) lParam).ToString();
					if (OnSerialNumber != null)
						OnSerialNumber(lParam);
					// Only serial-number and progress messages reset the watchdog; the other
					// messages leave it running.
					Watchdog = 0;
					break;
				case Tool_Progress:
					Progress( wParam, unchecked((Int32)lParam));
					Watchdog = 0;
					break;
				case Tool_Ready:
					// DialogResult is set before Close so the caller sees OK, and OnReady is
					// raised only after the form has been closed.
					DialogResult = DialogResult.OK;
					Close();
					if (OnReady != null) 
						OnReady(this, new EventArgs());
					break;
				case Tool_ComplexLast:
					// don't care
					break;
				case Tool_SmallImageSize:
				{
					UInt16 height;
					UInt16 width;

					// lParam packs the width in the low word and the height in the high word, for
					// example 0x00F00140 gives 320x240; wParam carries the frame rate.
					width = unchecked((UInt16)(lParam));
					FrameWidth = width;
					height = unchecked((UInt16)((lParam)>>16));
					FrameHeight = height;

					Framerate = wParam;
					this.label2.Text = width.ToString() + "x" + height.ToString() + "@" + wParam.ToString();
					break;
				}
				case Tool_OpticsRange:
					this.Optics = wParam;

					TempMinRange = unchecked((UInt16)(lParam));
					TempMaxRange = unchecked((UInt16)((lParam)>>16));

					unsafe {
						label3.Text = wParam.ToString() + "°";
						// Raw range values are tenths of a degree offset by 1000, so a raw 1200
						// becomes (1200 - 1000) * 0.1 = 20.0 before temp formats it in the chosen
						// unit.
						float TMin = (float)((((uint)TempMinRange)-1000.0)*0.1f);
						float TMax = (float)((((uint)TempMaxRange)-1000.0)*0.1f);
						label4.Text = temp.Format(TMin) + ".." + temp.Format(TMax);		
					}

					break;
				case Tool_Hwnd:
					hwndHost = (HWND__*)lParam;
					break;
				case Tool_FileCount:
					// The low word is a zero-based file index and the high word the file count, so
					// lParam 0x00030000 shows "1 / 3".
					label6.Text = string.Format("{0} / {1}", ((UInt16)lParam) + 1, unchecked((UInt16)(lParam >> 16)) );
					break;
				case Tool_Error:
					// The error's lParam is kept for ErrorCode, and OnError is raised after Close
					// with the image index taken from wParam.
					DialogResult = DialogResult.Abort; 
					this.errorCode = (Int32) lParam;
					Close();
					if (OnError != null) 
						OnError(wParam, (Int32)lParam);
					break;
			}
			base.WndProc (ref msg);
		}

		/// <summary>
		/// Both bars have Maximum 1000, so values are tenths of a percent: a low word of 500 in
		/// lParam shows 50% on the flag bar, and the high word drives the copy bar. Bit 15 of
		/// wParam is a flag and its low 15 bits are the processing frame rate, so 0x8019 gives the
		/// flag set and 25.
		/// </summary>
		protected void Progress(UInt32 wParam, Int32 lParam)
		{
			UInt16 ppp = (UInt16) lParam;
			UInt16 cc = (UInt16) ((uint)lParam >> 16);
			UInt16 all = (UInt16) ((ushort)wParam & 0x7FFF);
			bool f = (((byte)(wParam >> 15)) & 1) != 0;
			if (progressBarFlag.Value != ppp) 
			{
				progressBarFlag.Value = ppp;
				int p = ppp/10;
				labelPercentFlag.Text = p.ToString() + "%";			
			}
			if (progressBarCopy.Value != cc) 
			{
				progressBarCopy.Value = cc;
				int p = cc/10;
				labelPercentCopy.Text = p.ToString() + "%";	
				// The flag bit is only checked when the copy bar value changes; a clear bit shows
				// the Err_RawToRaviNoFlag error and cancels through the Cancel button.
				if (!f)
				{
					Program.ShowError(rm, "Err_RawToRaviNoFlag");
					buttonCancel.PerformClick();
				}
			}

			if (all != oldProcessingFramerate)
			{
				UInt16 ppff = all;

				this.label5.Text = ppff.ToString() + this.Units.Hertz;
				oldProcessingFramerate = all;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgressRawToRavi));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelPercentCopy = new System.Windows.Forms.Label();
			this.labelCopy = new System.Windows.Forms.Label();
			this.progressBarCopy = new System.Windows.Forms.ProgressBar();
			this.progressBarFlag = new System.Windows.Forms.ProgressBar();
			this.labelFlag = new System.Windows.Forms.Label();
			this.labelPercentFlag = new System.Windows.Forms.Label();
			this.labelSerial = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelResolution = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelOptics = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelTempRange = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelProcessingFramerate = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.checkBoxShowConverter = new System.Windows.Forms.CheckBox();
			this.timerWatchdog = new System.Windows.Forms.Timer(this.components);
			this.labelProcessingFile = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelPercentCopy
			// 
			resources.ApplyResources(this.labelPercentCopy, "labelPercentCopy");
			this.labelPercentCopy.Name = "labelPercentCopy";
			// 
			// labelCopy
			// 
			resources.ApplyResources(this.labelCopy, "labelCopy");
			this.labelCopy.Name = "labelCopy";
			// 
			// progressBarCopy
			// 
			resources.ApplyResources(this.progressBarCopy, "progressBarCopy");
			this.progressBarCopy.Maximum = 1000;
			this.progressBarCopy.Name = "progressBarCopy";
			// 
			// progressBarFlag
			// 
			resources.ApplyResources(this.progressBarFlag, "progressBarFlag");
			this.progressBarFlag.Maximum = 1000;
			this.progressBarFlag.Name = "progressBarFlag";
			// 
			// labelFlag
			// 
			resources.ApplyResources(this.labelFlag, "labelFlag");
			this.labelFlag.Name = "labelFlag";
			// 
			// labelPercentFlag
			// 
			resources.ApplyResources(this.labelPercentFlag, "labelPercentFlag");
			this.labelPercentFlag.Name = "labelPercentFlag";
			// 
			// labelSerial
			// 
			resources.ApplyResources(this.labelSerial, "labelSerial");
			this.labelSerial.Name = "labelSerial";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// labelResolution
			// 
			resources.ApplyResources(this.labelResolution, "labelResolution");
			this.labelResolution.Name = "labelResolution";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// labelOptics
			// 
			resources.ApplyResources(this.labelOptics, "labelOptics");
			this.labelOptics.Name = "labelOptics";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// labelTempRange
			// 
			resources.ApplyResources(this.labelTempRange, "labelTempRange");
			this.labelTempRange.Name = "labelTempRange";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// labelProcessingFramerate
			// 
			resources.ApplyResources(this.labelProcessingFramerate, "labelProcessingFramerate");
			this.labelProcessingFramerate.Name = "labelProcessingFramerate";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// checkBoxShowConverter
			// 
			resources.ApplyResources(this.checkBoxShowConverter, "checkBoxShowConverter");
			this.checkBoxShowConverter.Name = "checkBoxShowConverter";
			this.checkBoxShowConverter.UseVisualStyleBackColor = true;
			this.checkBoxShowConverter.CheckedChanged += new System.EventHandler(this.checkBoxShowConverter_CheckedChanged);
			// 
			// timerWatchdog
			// 
			this.timerWatchdog.Interval = 250;
			this.timerWatchdog.Tick += new System.EventHandler(this.timerWatchdog_Tick);
			// 
			// labelProcessingFile
			// 
			resources.ApplyResources(this.labelProcessingFile, "labelProcessingFile");
			this.labelProcessingFile.Name = "labelProcessingFile";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// FormProgressRawToRavi
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBoxShowConverter);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelTempRange);
			this.Controls.Add(this.labelOptics);
			this.Controls.Add(this.labelProcessingFile);
			this.Controls.Add(this.labelProcessingFramerate);
			this.Controls.Add(this.labelResolution);
			this.Controls.Add(this.labelSerial);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelPercentFlag);
			this.Controls.Add(this.labelPercentCopy);
			this.Controls.Add(this.labelFlag);
			this.Controls.Add(this.labelCopy);
			this.Controls.Add(this.progressBarFlag);
			this.Controls.Add(this.progressBarCopy);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormProgressRawToRavi";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProgressRawToRavi_FormClosing);
			this.Shown += new System.EventHandler(this.FormProgressRawToRavi_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Builds the arguments: the quoted input path, /Output= with the quoted output path,
		/// /hwnd= with this form's handle, then /s. The watchdog starts only after the process is
		/// launched; a missing executable closes the form with Abort and error code 1 instead.
		/// </summary>
		private void FormProgressRawToRavi_Shown(object sender, EventArgs e)
		{
			ProcessStartInfo si;

			string AppFolder = Path.GetDirectoryName(Application.ExecutablePath);

			this.ConvertToolPath = Path.Combine(AppFolder, "RawToRavi.exe");
			if (File.Exists(ConvertToolPath))
			{
				si = new ProcessStartInfo(ConvertToolPath);
				si.WorkingDirectory = AppFolder;
				string q = "\"";
				si.Arguments = q + FilenameIn + q;
				si.Arguments += " /Output=" + "\"" + FilenameOut + "\"";
				IntPtr hWnd = this.Handle;
				si.Arguments += " /hwnd=" + hWnd.ToInt32();
				si.Arguments += " /s";

				Process.Start(si);
				this.timerWatchdog.Enabled = true;
			} 
			else
			{
				this.errorCode = 1;
				DialogResult = DialogResult.Abort; 
				Close();
			}
		}

		/// <summary>
		/// Posts Win32 message 16 (WM_CLOSE) to the converter's window when its handle is known, so
		/// closing the dialog for any reason also asks the converter to close.
		/// </summary>
		private unsafe void FormProgressRawToRavi_FormClosing(object sender, FormClosingEventArgs e)
		{
			HWND__* hwnd = this.hwndHost;
			if (hwnd != (HWND__*)0)
			{
				Module1.PostMessageA(hwnd, 16, 0, 0);
			}
		}

		/// <summary>
		/// Cleanup runs inside try so base.Dispose still runs if disposing the components throws;
		/// when called with false, only the base is disposed.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(disposing);
                }
			}
            else
                base.Dispose(disposing);
		}

		private void Cleanup()
		{
			if (this.components != null) 
			{
				this.components.Dispose();
			}
		}

		/// <summary>
		/// ShowWindow with 0 hides and with 5 shows the converter window. When shown, the window is
		/// made topmost at this form's left edge, 5 pixels below the form's bottom, and keeps its
		/// own size.
		/// </summary>
		private unsafe void checkBoxShowConverter_CheckedChanged(object sender, EventArgs e)
		{
			if (this.hwndHost != (HWND__*)0)
			{
				int nCmdShow;
				if (!this.checkBoxShowConverter.Checked)
				{
					nCmdShow = 0;
				}
				else
				{
					nCmdShow = 5;
				}
				Module1.ShowWindow(hwndHost, nCmdShow);
				if (this.checkBoxShowConverter.Checked)
				{
					Point conv_Pos;
					Size conv_Size;
					Point locat = this.Location;
					conv_Size = this.Size;
					conv_Pos = this.Location;

					Module1.SetWindowPos(this.hwndHost, -1, conv_Pos.X, locat.Y + conv_Size.Height + 5, 0, 0, 65u);
				}
			}
		}

		/// <summary>
		/// Ticks every 250 ms and tests the value from before the increment. The Cancel button is
		/// therefore clicked on the 13th tick without a reset, about 3.25 seconds, and again on
		/// each later tick until a message resets the count.
		/// </summary>
		private void timerWatchdog_Tick(object sender, EventArgs e)
		{
			ushort oldWatchdog = this.Watchdog;
			this.Watchdog = (ushort)(oldWatchdog + 1);
			if (oldWatchdog >= 12)
			{
				this.buttonCancel.PerformClick();
			}
		}

	}
}
