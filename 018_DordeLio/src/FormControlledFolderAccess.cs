/*
 * Detects whether Windows Defender's Controlled Folder Access blocks writing to the given folders
 * and, if so, shows a modal dialog listing them. The static check reads the policy registry value
 * and, when it is enabled, probes each folder by creating, reading and deleting a temporary file.
 * Folders that pass are blanked in the shared array. The dialog keeps that same array and re-runs
 * the check on a timer, enabling Continue once the remaining folders are writable; closing with
 * Continue returns true.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using System.IO;
using Microsoft.Win32;

namespace DordeLio
{
	public class FormControlledFolderAccess : Form
	{

		#region Controlled folder access check

		protected string[] Dirs;
		protected string ApplName;

		private Label labelInfo1;
		private Button buttonOpenSettings;
		private Button buttonCancel;
		private Button buttonContinue;
		private Timer timerAllowContinue;
		private Label labelInfo2;
		private ListBox listBoxFolders;
		private IContainer components;

		public static bool CheckControlledFolderAccess(string[] Dirs, string ApplName)
		{
			// This check must run before the list is filled, because folders that pass are set to
			// empty here, so only still-blocked ones get listed.
			if (ControlledFolderAccessIsGranted(Dirs))
				return true;

			var frm = new FormControlledFolderAccess(Dirs,ApplName);
			var loopTo2 = Dirs.Length - 1;
			frm.listBoxFolders.Items.Clear();
			for (int i = 0; i <= loopTo2; i++)
			{
				var d = Dirs[i];
				if (d.Length != 0) 
					frm.listBoxFolders.Items.Add(d);
			}
			return frm.ShowDialog() == DialogResult.OK;
		}

		public static bool ControlledFolderAccessIsGranted(string[] Dirs)
		{
			string b;
			int i;

            RegistryKey CFAKey;
			// Picks the native registry view so that a 32-bit process still reads the 64-bit
			// policy hive.
			if (Environment.Is64BitOperatingSystem)
				CFAKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,RegistryView.Registry64);
			else
				CFAKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
			if (CFAKey == null)
				return true;               // no Defender version which knows this key !

			CFAKey = CFAKey.OpenSubKey(@"SOFTWARE\Policies\Microsoft\Windows Defender\Windows Defender Exploit Guard\Controlled Folder Access\");
			if (CFAKey == null)
				return true;				// no Defender version which knows this key !

			var ni = CFAKey.GetValue("EnableControlledFolderAccess");
			// A missing value, or any value other than 1, counts as access granted without any
			// probing.
			if (ni != null && (int)ni == 1)		// Controlled Folder Access is in this machine enabled!
			{
				var loopTo = Dirs.Length - 1;
				bool res = true;
				for (i = 0; i <= loopTo; i++)
				{
					if (Dirs[i].Length != 0)
					{
						b = Path.Combine(Dirs[i], "~Foo~.tmp");          // potential of collision by race condition, i know ...
						try
						{
							if (File.Exists(b))
							{
								File.Delete(b);
								Module1.Sleep(200);
								if (File.Exists(b))
									return false;
							}
							var f = File.Create(b);
							f.WriteByte(65);
							f.Close();
							if (!File.Exists(b))
								return false;
							f = File.OpenRead(b);
							f.Close();
							File.Delete(b);
							// Blanking the entry makes later checks, such as the timer's, skip a
							// folder already proven writable.
							Dirs[i] = "";
						}
						catch (Exception)
						{
							// The first exception stops probing, so the folders after it stay
							// unchecked and keep their entries.
							res = false;
							break;
						}
					}
				}
				return res;
			}
			return true;
		}

		#endregion		// "Controlled folder access check"


		// =======================================================
		#region not to change

		public FormControlledFolderAccess(string[] Dirs, string ApplName)
		{
			bool Complete = false;
			try
			{
				this.Dirs = Dirs;
				InitializeComponent();
				if (labelInfo1.Text.Contains("{0}") && ApplName != null)
					labelInfo1.Text = string.Format(labelInfo1.Text, ApplName);
				Complete = true;
			}
			finally
			{
				// If InitializeComponent throws, the half-built form is disposed before the
				// exception propagates.
				if (Complete == false)
					base.Dispose(true);
			}
		}

		private void DisposeComponents()
		{
			if (components != null)
				components.Dispose();
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormControlledFolderAccess));
			labelInfo1 = new Label();
			buttonOpenSettings = new Button();
			buttonCancel = new Button();
			buttonContinue = new Button();
			timerAllowContinue = new Timer(components);
			labelInfo2 = new Label();
			listBoxFolders = new ListBox();
			SuspendLayout();
			// 
			// labelInfo1
			// 
			resources.ApplyResources(labelInfo1, "labelInfo1");
			labelInfo1.Name = "labelInfo1";
			// 
			// buttonOpenSettings
			// 
			resources.ApplyResources(buttonOpenSettings, "buttonOpenSettings");
			buttonOpenSettings.Name = "buttonOpenSettings";
			buttonOpenSettings.UseVisualStyleBackColor = true;
			buttonOpenSettings.Click += new EventHandler(buttonOpenSettings_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new EventHandler(buttonCancel_Click);
			// 
			// buttonContinue
			// 
			resources.ApplyResources(buttonContinue, "buttonContinue");
			buttonContinue.DialogResult = DialogResult.OK;
			buttonContinue.Name = "buttonContinue";
			buttonContinue.UseVisualStyleBackColor = true;
			buttonContinue.Click += new EventHandler(buttonContinue_Click);
			// 
			// timerAllowContinue
			// 
			timerAllowContinue.Enabled = true;
			timerAllowContinue.Interval = 3000;
			timerAllowContinue.Tick += new EventHandler(timerAllowContinue_Tick);
			// 
			// labelInfo2
			// 
			resources.ApplyResources(labelInfo2, "labelInfo2");
			labelInfo2.Name = "labelInfo2";
			// 
			// listBoxFolders
			// 
			listBoxFolders.FormattingEnabled = true;
			resources.ApplyResources(listBoxFolders, "listBoxFolders");
			listBoxFolders.Name = "listBoxFolders";
			// 
			// FormControlledFolderAccess
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(listBoxFolders);
			Controls.Add(labelInfo2);
			Controls.Add(labelInfo1);
			Controls.Add(buttonOpenSettings);
			Controls.Add(buttonCancel);
			Controls.Add(buttonContinue);
			Name = "FormControlledFolderAccess";
			ShowIcon = false;
			ShowInTaskbar = false;
			ResumeLayout(false);
		}

		#endregion		// not to change
		// =======================================================
		#region specific methods and events

		private void timerAllowContinue_Tick(object sender, System.EventArgs e)
		{
			// Re-probes every 3000 ms and enables Continue only when every remaining folder
			// passes, after which the list is disabled.
			buttonContinue.Enabled = ControlledFolderAccessIsGranted(Dirs) ;
			listBoxFolders.Enabled = !buttonContinue.Enabled;
		}

		/// <summary>
		/// Closing is handled by the button's DialogResult of OK, which the static check maps to
		/// true.
		/// </summary>
		private void buttonContinue_Click(object sender, System.EventArgs e)
		{

		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{

		}

		private void buttonOpenSettings_Click(object sender, System.EventArgs e)
		{
			var start = new System.Diagnostics.Process();

			start.StartInfo.FileName = @"windowsdefender://ransomwareprotection/";

			start.Start();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			try
			{
				if (disposing)
					DisposeComponents();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion     // "specific methods and events"
	}
}
