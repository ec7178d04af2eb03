using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DordeLio
{
	public partial class FormFirmwareUpdate
	{
		private void IICFirmwareWrite()
		{
			ImagerFG.SetFirmwareUpdateActive(true);
			string error_text = null;
			if (ImagerFG.FirmwareWrite(iicData) < 0)
			{
				error_text = resManager.GetString("Err_FirmwareUpdate_IICUpdateFailed");
			}
			EventLog(EventSource.Dev, "FirmwareUpdate_FinishedIIC", (error_text != null) ? NotifierMessagePriority.Error : NotifierMessagePriority.Info, true, new object[0]);
			NextStep(error_text);
		}

		/// <summary>
		/// Asks the Windows driver store (pnputil) for the camera's DFU driver; false when it is
		/// not listed or pnputil cannot be run.
		/// </summary>
		private bool IsDriverInstalled()
		{
			string output = RunPnputil("/enum-drivers");
			return output != null && output.IndexOf("dfu", StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>
		/// Adds and installs the DFU driver files shipped in the program's Driver folder.
		/// </summary>
		private void InstallDriverIfNeeded()
		{
			if (IsDriverInstalled())
				return;
			string dir = Path.Combine(Application.StartupPath, "Driver");
			if (!Directory.Exists(dir))
				return;
			foreach (string inf in Directory.GetFiles(dir, "*.inf", SearchOption.AllDirectories))
			{
				RunPnputil("/add-driver \"" + inf + "\" /install");
			}
		}

		private static string RunPnputil(string arguments)
		{
			try
			{
				ProcessStartInfo psi = new ProcessStartInfo("pnputil", arguments);
				psi.UseShellExecute = false;
				psi.RedirectStandardOutput = true;
				psi.CreateNoWindow = true;
				using (Process p = Process.Start(psi))
				{
					string output = p.StandardOutput.ReadToEnd();
					p.WaitForExit();
					return output;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
