/*
 * Runs a camera firmware update as a sequence of steps defined by the Step enum. NextStep advances
 * currentStep, updates the progress bar and labels, and starts a worker thread for each long task.
 * Each worker ends by calling NextStep again: with an error string to stop, or with null to
 * continue. NextStep marshals itself onto the UI thread. In automatic mode the sequence finds the
 * newest matching firmware from a links XML and the HTTP or FTP locations it lists, asks the user,
 * downloads the image files, then writes and verifies them; in manual mode a local file skips
 * straight to a write step. The steps share one byte array per image type, and a null array makes
 * the steps for that type pass through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Resources;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Corporate;
using DordeLio.ConfigAppl;
using DordeLio.FilterGraph;

namespace DordeLio
{
	public partial class FormFirmwareUpdate : Form
	{
		/// <summary>
		/// Steps in run order. Values start at 1, so the field's default 0 means not started and
		/// the first NextStep call moves to FindNewestFirmware. A check method may set currentStep
		/// back to the step before a write, so the next increment repeats that write.
		/// </summary>
		private enum Step
		{
			FindNewestFirmware = 1,
			AskUser,
			DownloadFirmware,
			CheckDFUDriver,
			WriteFirmware,
			CheckFirmware,
			WriteIIC,
			CheckIIC,
			Finished
		}

		/// <summary>
		/// Signature used to re-invoke NextStep(string) on the UI thread.
		/// </summary>
		private delegate void StringEventHandler(string error_text);

		private EventLogDelegate EventLog;

		private ResourceManager resManager;

		private TDordeLioFilterGraph ImagerFG;

		private Config Appl;

		private bool manualUpdate;

		/// <summary>
		/// Hardware revision read from the device when the form is shown; every server listing is
		/// matched against this and curFirmware.
		/// </summary>
		private int curHardware;

		private int curFirmware;

		/// <summary>
		/// Firmware revision chosen for the update; in the folder search, 0 means none has been
		/// found yet.
		/// </summary>
		private int newestFirmware;

		/// <summary>
		/// Full paths or URLs of the image files for newestFirmware; null or empty means no update
		/// was found.
		/// </summary>
		private List<string> firmwareFiles;

		/// <summary>
		/// Image contents by type. A null array means that type takes no part in this run, and the
		/// write and check steps for it pass straight through.
		/// </summary>
		private byte[] iicData;

		private byte[] xsvfData;

		private byte[] mcsData;

		private byte[] dfuData;

		private Step currentStep;

		/// <summary>
		/// Set only by NoOKButton_Click; until then FormClosing cancels every close request.
		/// </summary>
		private bool needToClose;

		/// <summary>
		/// True unless a DFU write has run; it selects which completion message Finished shows.
		/// </summary>
		private bool disconnectionRequired;

		private IContainer components;

		private ProgressBar ProgressBar;

		private Label WarningLabel;

		private Label ProgressLabel;

		private Button NoOKButton;

		private Button YesButton;

		/// <summary>
		/// Stores the collaborators and builds the controls. The title-bar close box is hidden, so
		/// the user can leave only through NoOKButton. If setup throws, the partly built form is
		/// disposed and the exception is rethrown.
		/// </summary>
		public FormFirmwareUpdate(TDordeLioFilterGraph imager_fg, ResourceManager res_manager, Config appl, EventLogDelegate event_log, bool manual_update)
		{
			try
			{
				ImagerFG = imager_fg;
				resManager = res_manager;
				Appl = appl;
				EventLog = event_log;
				manualUpdate = manual_update;
				disconnectionRequired = true;
				InitializeComponent();
				base.ControlBox = false;
				base.Text = resManager.GetString("Str_FirmwareUpdate_FormTitle");
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Designer dispose pattern: the component container is released only when disposing, and
		/// base disposal runs even if that throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Starts the sequence once the form is visible. It stops with an error unless a preview
		/// graph is built or the device is local HID-only, and it also stops unless exactly one
		/// video device is enumerated.
		/// </summary>
		private void FormFirmwareUpdate_Shown(object sender, EventArgs e)
		{
			if (!ImagerFG.IsPreviewGraphBuilt && !ImagerFG.IsLocalHIDonlyDevice)
			{
				NextStep(resManager.GetString("Err_FirmwareUpdate_CameraNotFound"));
				return;
			}
			if (ImagerFG.EnumVideoDevices(true).Count != 1)
			{
				NextStep(resManager.GetString("Err_FirmwareUpdate_MultipleCamerasNotAllowed"));
				return;
			}
			curHardware = (int)ImagerFG.HardwareRev;
			curFirmware = (int)ImagerFG.FirmwareRev;
			if (!manualUpdate)
			{
				NextStep();
				return;
			}
			// Manual mode: the user picks one local image, which replaces the search, ask and
			// download steps.
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Firmware (*.iic;*.xsvf;*.mcs;*.bin)|*.iic;*.xsvf;*.mcs;*.bin";
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				// Cancelling the dialog closes the form through the same path as the No/OK button.
				NoOKButton_Click(null, null);
				return;
			}
			string fileName = openFileDialog.FileName;
			int num = (int)new FileInfo(fileName).Length;
			byte[] array = new byte[num];
			using (BinaryReader binaryReader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read)))
			{
				binaryReader.Read(array, 0, num);
			}
			// Any file not ending in lowercase .iic, .xsvf or .mcs, including .bin, is stored as
			// DFU data. IIC files go to WriteIIC; every other file goes to WriteFirmware.
			currentStep = Step.WriteFirmware;
			if (fileName.EndsWith(".iic"))
			{
				iicData = array;
				currentStep = Step.WriteIIC;
			}
			else if (fileName.EndsWith(".xsvf"))
			{
				xsvfData = array;
			}
			else if (fileName.EndsWith(".mcs"))
			{
				mcsData = array;
			}
			else
			{
				dfuData = array;
			}
			// Steps back one because NextStep increments before it dispatches. For example,
			// WriteIIC (7) becomes 6 here and NextStep then runs case 7. A .bin file therefore
			// starts at WriteFirmware, after CheckDFUDriver.
			currentStep--;
			NextStep();
		}

		private void FormFirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!needToClose)
			{
				e.Cancel = true;
			}
		}

		private void YesButton_Click(object sender, EventArgs e)
		{
			NextStep();
		}

		private void NoOKButton_Click(object sender, EventArgs e)
		{
			needToClose = true;
			Close();
		}

		/// <summary>
		/// Advances the sequence, or stops it when error_text is non-null. Worker threads call this
		/// directly, so the first block re-enters it on the UI thread through Invoke, which blocks
		/// the worker until the UI call returns.
		/// </summary>
		private void NextStep(string error_text)
		{
			if (InvokeRequired)
			{
				object[] args = new object[1] { error_text };
				Invoke(new StringEventHandler(NextStep), args);
				return;
			}
			string text;
			List<string> list;
			if (error_text != null)
			{
				// Error path: turns update mode off on the device, shows the message and leaves
				// only the OK button, which closes the form. currentStep is not advanced.
				ImagerFG.SetFirmwareUpdateActive(false);
				WarningLabel.Text = string.Empty;
				ProgressLabel.Text = error_text;
				YesButton.Visible = false;
				NoOKButton.Text = resManager.GetString("Okay");
				NoOKButton.Visible = true;
				NoOKButton.Focus();
				return;
			}
			// The step value is also the progress bar position; the bar's Maximum is the number of
			// Step names (9), so Finished fills it.
			currentStep++;
			ProgressBar.Value = (int)currentStep;
			switch (currentStep)
			{
			case Step.FindNewestFirmware:
				WarningLabel.Text = string.Empty;
				ProgressLabel.Text = resManager.GetString("Str_FirmwareUpdate_LookingForNewVersion");
				new Thread(FindNewestFirmware).Start();
				break;
			// Yes advances to DownloadFirmware and No closes the form. If no files were found, the
			// step jumps to Finished and shows the no-updates message instead of running the
			// Finished case.
			case Step.AskUser:
				list = firmwareFiles;
				if (list != null && list.Count != 0)
				{
					WarningLabel.Text = string.Empty;
					ProgressLabel.Text = string.Format(resManager.GetString("Str_FirmwareUpdate_QuestionStart"), curFirmware, newestFirmware);
					YesButton.Text = resManager.GetString("Str_Yes");
					YesButton.Visible = true;
					NoOKButton.Text = resManager.GetString("Str_No");
					NoOKButton.Visible = true;
					NoOKButton.Focus();
				}
				else
				{
					currentStep = Step.Finished;
					ProgressBar.Value = ProgressBar.Maximum;
					ProgressLabel.Text = string.Format(resManager.GetString("Str_FirmwareUpdate_NoUpdatesAvailable"), curFirmware);
					YesButton.Visible = false;
					NoOKButton.Text = resManager.GetString("Okay");
					NoOKButton.Visible = true;
					NoOKButton.Focus();
				}
				break;
			case Step.DownloadFirmware:
				YesButton.Visible = false;
				NoOKButton.Visible = false;
				WarningLabel.Text = resManager.GetString("Str_FirmwareUpdate_DoNotDisconnectTheCamera");
				ProgressLabel.Text = resManager.GetString("Str_FirmwareUpdate_Downloading");
				new Thread(DownloadFirmware).Start();
				break;
			// The driver check runs only for a DFU image. AsyncNextStep is used instead of a
			// direct call so that this switch finishes before the next step starts.
			case Step.CheckDFUDriver:
				if (dfuData != null)
				{
					ProgressLabel.Text = resManager.GetString("Str_FirmwareUpdate_CheckingDFUDriver");
					new Thread(DFUDriverCheck).Start();
				}
				else
				{
					AsyncNextStep();
				}
				break;
			// At most one write runs here, chosen in the order XSVF, MCS, DFU; any other non-IIC
			// type that was downloaded is not written in this step.
			case Step.WriteFirmware:
				WarningLabel.Text = resManager.GetString("Str_FirmwareUpdate_DoNotDisconnectTheCamera");
				if (xsvfData != null)
				{
					ProgressLabel.Text = resManager.GetString("Str_FirmwareUpdate_UpdatingXSVF");
					new Thread(XSVFFirmwareWrite).Start();
				}
				else if (mcsData != null)
				{
					ProgressLabel.Text = resManager.GetString("Str_FirmwareUpdate_UpdatingMCS");
					new Thread(MCSFirmwareWrite).Start();
				}
				else if (dfuData != null)
				{
					ProgressLabel.Text = resManager.GetString("Str_FirmwareUpdate_UpdatingDFU");
					new Thread(DFUFirmwareWrite).Start();
				}
				else
				{
					AsyncNextStep();
				}
				break;
			// Only MCS images are verified in this step; a failed check rewinds so that
			// WriteFirmware runs again.
			case Step.CheckFirmware:
				if (mcsData != null)
				{
					ProgressLabel.Text = resManager.GetString("Str_FirmwareUpdate_CheckingMCS");
					new Thread(MCSFirmwareCheck).Start();
				}
				else
				{
					AsyncNextStep();
				}
				break;
			// The IIC write and check come after the other types, so a download with an IIC file
			// and one other image writes both.
			case Step.WriteIIC:
				if (iicData != null)
				{
					WarningLabel.Text = resManager.GetString("Str_FirmwareUpdate_DoNotDisconnectTheCamera");
					ProgressLabel.Text = resManager.GetString("Str_FirmwareUpdate_UpdatingIIC");
					new Thread(IICFirmwareWrite).Start();
				}
				else
				{
					AsyncNextStep();
				}
				break;
			case Step.CheckIIC:
				if (iicData != null)
				{
					ProgressLabel.Text = resManager.GetString("Str_FirmwareUpdate_CheckingIIC");
					new Thread(IICFirmwareCheck).Start();
				}
				else
				{
					AsyncNextStep();
				}
				break;
			// Turns update mode off on the device and picks the completion text by
			// disconnectionRequired, which only the DFU write clears.
			case Step.Finished:
				{
					ImagerFG.SetFirmwareUpdateActive(false);
					WarningLabel.Text = string.Empty;
					ProgressLabel.Font = new Font(ProgressLabel.Font.Name, 10f);
					if (disconnectionRequired)
					{
						text = "Str_FirmwareUpdate_CompleteWithDisconnection";
					}
					else
					{
						text = "Str_FirmwareUpdate_Complete";
					}
					ProgressLabel.Text = resManager.GetString(text);
					NoOKButton.Visible = true;
					NoOKButton.Text = resManager.GetString("Okay");
					NoOKButton.Focus();
					break;
				}
			}
		}

		/// <summary>
		/// Parameterless overload; it is also the ThreadStart target in AsyncNextStep.
		/// </summary>
		private void NextStep()
		{
			NextStep(null);
		}

		/// <summary>
		/// Advances from a separate thread. Because NextStep marshals back through Invoke, the UI
		/// thread runs the next step only after the current NextStep call has returned, instead of
		/// recursing inside its switch.
		/// </summary>
		private void AsyncNextStep()
		{
			new Thread(NextStep).Start();
		}

		/// <summary>
		/// Worker for FindNewestFirmware. It reads a DownloadLinks XML from the configured
		/// location, then tries each listed link in order: first as a folder tree, then through a
		/// firmware.xml file. It stops at the first attempt that yields image files.
		/// </summary>
		private void FindNewestFirmware()
		{
			string error_text = null;
			string[] links = null;
			string fw_web_path = new CorporateInfo().URLdownload;
			if (string.IsNullOrEmpty(fw_web_path))
			{
				NextStep(resManager.GetString("Err_FirmwareUpdate_UnknownServer"));
				return;
			}
			try
			{
				Uri uri = new Uri(fw_web_path);
				Stream stream = null;
				HttpWebResponse httpWebResponse = null;
				// Only http, https and file schemes are opened. Any other scheme leaves stream
				// null, the StreamReader constructor throws, and the catch reports a connection
				// error.
				if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
				{
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
					HttpWebRequest obj = (HttpWebRequest)WebRequest.Create(fw_web_path);
					httpWebResponse = (HttpWebResponse)obj.GetResponse();
					stream = httpWebResponse.GetResponseStream();
				}
				else if (uri.Scheme == Uri.UriSchemeFile)
				{
					fw_web_path = uri.LocalPath;
					stream = File.OpenRead(fw_web_path);
				}
				StreamReader streamReader = new StreamReader(stream);
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(DownloadLinks));
				// DTDs are skipped and no external resources are resolved while parsing.
				XmlReaderSettings xmlReaderSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
				DownloadLinks downloadLinks = (DownloadLinks)xmlSerializer.Deserialize(XmlReader.Create(streamReader, xmlReaderSettings));
				links = downloadLinks.Imager.Firmware.Links;
				streamReader.Close();
				if (httpWebResponse != null)
				{
					httpWebResponse.Close();
				}
			}
			catch (Exception)
			{
				NextStep(resManager.GetString("Err_FirmwareUpdate_NoInternetConnection"));
				return;
			}
			// error_text is reset before each attempt, so after the loop it holds only the last
			// attempt's error. If nothing is found and there is no error, AskUser shows the
			// no-updates message.
			for (int i = 0; i < links.Length; i++)
			{
				string link = links[i];
				error_text = null;
				FindNewestFirmwareByFolderList(link, ref error_text);
				if (error_text == null && firmwareFiles != null && firmwareFiles.Count != 0)
				{
					break;
				}
				error_text = null;
				FindNewestFirmwareByXMLFile(link, ref error_text);
				if (error_text == null && firmwareFiles != null && firmwareFiles.Count != 0)
				{
					break;
				}
			}
			NextStep(error_text);
		}

		/// <summary>
		/// Walks a three-level listing. Level one holds rule folders named
		/// hardware_from_to_min_max_..., and the first whose hardware equals curHardware and whose
		/// from..to range contains curFirmware is used. Level two holds folders named by firmware
		/// number; the largest one above curFirmware and within min..max is chosen. Level three
		/// keeps the files named hardware_firmware_... that match both values.
		/// </summary>
		private void FindNewestFirmwareByFolderList(string fw_web_path, ref string error_text)
		{
			List<string> directoryContent = GetDirectoryContent(fw_web_path, ref error_text);
			if (error_text != null)
			{
				return;
			}
			string text = null;
			int minFirmware = 0;
			int maxFirmware = 0;
			foreach (string current in directoryContent)
			{
				string[] array = current.Split('_');
				// Example: with curHardware 3 and curFirmware 110, "3_100_120_121_130_a" matches
				// and sets min 121 and max 130; the sixth part is never read.
				if (array.Length >= 6 && int.TryParse(array[0], out var hardware) && hardware == curHardware && int.TryParse(array[1], out var fromFirmware) && fromFirmware <= curFirmware && int.TryParse(array[2], out var toFirmware) && curFirmware <= toFirmware && int.TryParse(array[3], out minFirmware) && int.TryParse(array[4], out maxFirmware))
				{
					text = current;
					break;
				}
			}
			if (text != null)
			{
				// Reset so that 0 after the scan means no folder qualified. With subfolders 105,
				// 125 and 140, only 125 qualifies: 105 is not above 110 and 140 exceeds 130.
				newestFirmware = 0;
				string text2 = null;
				fw_web_path = Path.Combine(fw_web_path, text);
				List<string> directoryContent2 = GetDirectoryContent(fw_web_path, ref error_text);
				if (error_text == null)
				{
					List<string>.Enumerator enumerator2 = directoryContent2.GetEnumerator();
					while (enumerator2.MoveNext())
					{
						string current2 = enumerator2.Current;
						if (int.TryParse(current2, out var result3) && result3 > curFirmware && result3 > newestFirmware && result3 >= minFirmware && result3 <= maxFirmware)
						{
							newestFirmware = result3;
							text2 = current2;
						}
					}
					if (newestFirmware != 0)
					{
						fw_web_path = Path.Combine(fw_web_path, text2);
						List<string> directoryContent3 = GetDirectoryContent(fw_web_path, ref error_text);
						if (error_text == null)
						{
							// The list is created even if no file matches, so firmwareFiles can
							// end up empty and the caller then tries the XML lookup.
							firmwareFiles = new List<string>();
							List<string>.Enumerator enumerator3 = directoryContent3.GetEnumerator();
							while (enumerator3.MoveNext())
							{
								string current3 = enumerator3.Current;
								string[] array2 = current3.Split('_');
								if (array2.Length >= 3 && int.TryParse(array2[0], out var result4) && result4 == curHardware && int.TryParse(array2[1], out var result5) && result5 == newestFirmware)
								{
									firmwareFiles.Add(Path.Combine(fw_web_path, current3));
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads firmware.xml under the link and takes the first FirmwarePath entry that matches
		/// curHardware, has Firmware above curFirmware, has a MinFirmware..MaxFirmware range
		/// containing curFirmware, and has a non-empty Path list. Unlike the folder search, that
		/// range bounds the current revision, not the target. The entry's paths are joined to the
		/// link to form firmwareFiles.
		/// </summary>
		private void FindNewestFirmwareByXMLFile(string fw_web_path, ref string error_text)
		{
			checked
			{
				string fw_web_path2 = Path.Combine(fw_web_path, "firmware.xml");
				byte[] file_data = null;
				DownloadFile(fw_web_path2, ref file_data, ref error_text);
				if (error_text == null)
				{
					MemoryStream input = new MemoryStream(file_data);
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(FirmwarePath[]));
					StreamReader textReader = new StreamReader(input);
					XmlReaderSettings xmlReaderSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
					FirmwarePath[] array;
					try
					{
						array = (FirmwarePath[])xmlSerializer.Deserialize(XmlReader.Create(textReader, xmlReaderSettings));
					}
					catch (InvalidOperationException)
					{
						textReader.Close();
						error_text = resManager.GetString("Err_FirmwareUpdate_NoInternetConnection");
						return;
					}
					textReader.Close();
					input.Close();
					int i = 0;
					for (int num = array.Length; i < num; i++)
					{
						FirmwarePath firmwarePath = array[i];
						int num2 = curHardware;
						if (firmwarePath.Hardware != num2)
						{
							continue;
						}
						int num3 = curFirmware;
						if (firmwarePath.Firmware <= num3 || num3 < firmwarePath.MinFirmware || firmwarePath.MaxFirmware < num3)
						{
							continue;
						}
						string[] path = firmwarePath.Path;
						if (path == null || path.Length == 0)
						{
							continue;
						}
						newestFirmware = firmwarePath.Firmware;
						firmwareFiles = new List<string>();
						string[] array2 = firmwarePath.Path;
						int j = 0;
						for (int num4 = array2.Length; j < num4; j++)
						{
							string text = array2[j];
							firmwareFiles.Add(Path.Combine(fw_web_path, text));
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the entry names at a location, or returns null with error_text set if a
		/// WebException occurs. Paths starting with "http", which includes https, are read as an
		/// HTML index page; all other paths are listed over FTP.
		/// </summary>
		private List<string> GetDirectoryContent(string ftp_path, ref string error_text)
		{
			List<string> list = new List<string>();
			try
			{
				if (ftp_path.StartsWith("http"))
				{
					string html;
					using (WebClient webClient = new WebClient())
					{
						html = webClient.DownloadString(ftp_path);
					}
					string anchor = "<a href=\"";
					int position = 0;
					// The first five anchors are skipped, and each later href value becomes an
					// entry with one trailing slash removed. For example, on a page with seven
					// anchors, the sixth and seventh hrefs are returned.
					int linkCount = 0;
					while (true)
					{
						int start = html.IndexOf(anchor, position);
						if (start < 0)
						{
							break;
						}
						// position moves past each anchor even when that anchor is skipped, so
						// every search starts further on.
						position = anchor.Length + start;
						linkCount++;
						if (linkCount <= 5)
						{
							continue;
						}
						int end = html.IndexOf("\"", position);
						if (end < 0)
						{
							break;
						}
						string entry = html.Substring(position, end - position);
						if (entry.EndsWith("/"))
						{
							entry = entry.Remove(entry.Length - 1);
						}
						list.Add(entry);
					}
					return list;
				}
				FtpWebRequest obj = (FtpWebRequest)WebRequest.Create(ftp_path);
				// Each NLST line is reduced to the part after its last '/', and names shorter than
				// three characters are dropped.
				obj.Method = "NLST";
				FtpWebResponse ftpWebResponse = (FtpWebResponse)obj.GetResponse();
				Stream responseStream = ftpWebResponse.GetResponseStream();
				StreamReader streamReader = new StreamReader(responseStream);
				while (true)
				{
					string text = streamReader.ReadLine();
					if (text == null)
					{
						break;
					}
					int index = text.LastIndexOf('/');
					text = text.Substring(index + 1, text.Length - index - 1);
					if (text.Length >= 3)
					{
						list.Add(text);
					}
				}
				streamReader.Close();
				responseStream.Close();
				ftpWebResponse.Close();
			}
			catch (WebException)
			{
				error_text = resManager.GetString("Err_FirmwareUpdate_NoInternetConnection");
				return null;
			}
			return list;
		}

		/// <summary>
		/// Worker for DownloadFirmware. It sorts firmwareFiles by extension, keeping the last file
		/// of each type, then downloads IIC, XSVF, MCS and DFU in that order into the shared
		/// arrays. It stops after the first error, and files with other extensions are ignored.
		/// </summary>
		private void DownloadFirmware()
		{
			string error_text = null;
			string text = null;
			string text2 = null;
			string text3 = null;
			string text4 = null;
			// firmwareFiles is non-empty here, because the Yes button that leads to this step is
			// shown only when it is.
			List<string>.Enumerator enumerator = firmwareFiles.GetEnumerator();
			while (enumerator.MoveNext())
			{
				string current = enumerator.Current;
				if (current.EndsWith(".iic"))
				{
					text = current;
				}
				else if (current.EndsWith(".xsvf"))
				{
					text2 = current;
				}
				else if (current.EndsWith(".mcs"))
				{
					text3 = current;
				}
				else if (current.EndsWith(".bin"))
				{
					text4 = current;
				}
			}
			error_text = null;
			if (text != null)
			{
				DownloadFile(text, ref iicData, ref error_text);
			}
			if (text2 != null && error_text == null)
			{
				DownloadFile(text2, ref xsvfData, ref error_text);
			}
			if (text3 != null && error_text == null)
			{
				DownloadFile(text3, ref mcsData, ref error_text);
			}
			if (text4 != null && error_text == null)
			{
				DownloadFile(text4, ref dfuData, ref error_text);
			}
			NextStep(error_text);
		}

		/// <summary>
		/// Fetches one file into file_data. On a WebException it sets error_text and leaves
		/// file_data unchanged. HTTP(S) paths use WebClient; all others are read over FTP with RETR
		/// in 16384-byte chunks until Read returns 0.
		/// </summary>
		private void DownloadFile(string file_path, ref byte[] file_data, ref string error_text)
		{
			try
			{
				if (file_path.StartsWith("http"))
				{
					using (WebClient webClient = new WebClient())
					{
						file_data = webClient.DownloadData(file_path);
					}
					return;
				}
				FtpWebRequest obj = (FtpWebRequest)WebRequest.Create(file_path);
				obj.Method = "RETR";
				FtpWebResponse ftpWebResponse = (FtpWebResponse)obj.GetResponse();
				Stream responseStream = ftpWebResponse.GetResponseStream();
				MemoryStream memoryStream = new MemoryStream();
				byte[] array = new byte[16383 + 1];
				while (true)
				{
					int num = responseStream.Read(array, 0, array.Length);
					if (num <= 0)
					{
						break;
					}
					memoryStream.Write(array, 0, num);
				}
				file_data = memoryStream.ToArray();
				memoryStream.Close();
				responseStream.Close();
				ftpWebResponse.Close();
			}
			catch (WebException)
			{
				error_text = resManager.GetString("Err_FirmwareUpdate_NoInternetConnection");
			}
		}

		/// <summary>
		/// Worker for CheckDFUDriver. A missing driver is installed only when the process has the
		/// Administrators role; otherwise an error is set. The driver is checked again afterwards,
		/// so a failed install also ends in the error. The outcome is logged with the current and
		/// new firmware revisions.
		/// </summary>
		private void DFUDriverCheck()
		{
			string text = null;
			bool flag = IsDriverInstalled();
			bool flag2 = RunsAsAdmin();
			if (!flag)
			{
				if (flag2)
				{
					InstallDriverIfNeeded();
				}
				else
				{
					text = resManager.GetString("Err_FirmwareUpdate_DFUpdateFailed");
				}
			}
			if (!IsDriverInstalled())
			{
				text = resManager.GetString("Err_FirmwareUpdate_DFUpdateFailed");
			}
			EventLog(EventSource.Dev, "FirmwareUpdate_FinishedDFU", (text != null) ? NotifierMessagePriority.Error : NotifierMessagePriority.Info, true, new object[] { curFirmware, newestFirmware });
			NextStep(text);
		}

		/// <summary>
		/// Reads back as many bytes as the IIC image holds and compares them. On the first mismatch
		/// it rewinds to CheckFirmware, so the following increment repeats WriteIIC; when the data
		/// matches, the sequence moves on to Finished.
		/// </summary>
		private void IICFirmwareCheck()
		{
			byte[] firmwareData = new byte[iicData.Length];
			ImagerFG.FirmwareRead(firmwareData);
			for (int i = 0; i < iicData.Length; i++)
			{
				if (firmwareData[i] != iicData[i])
				{
					currentStep = Step.CheckFirmware;
					break;
				}
			}
			NextStep();
		}

		/// <summary>
		/// Worker for the XSVF write. Update mode is switched on before writing and is switched off
		/// only by NextStep, either on error or at Finished. The outcome is logged and passed on as
		/// the step result.
		/// </summary>
		private void XSVFFirmwareWrite()
		{
			ImagerFG.SetFirmwareUpdateActive(true);
			string error_text = null;
			if (!ImagerFG.XSVFFirmwareWrite(xsvfData, error_text))
			{
				error_text = string.Format(resManager.GetString("Err_FirmwareUpdate_XSVFUpdateFailed"), error_text);
			}
			EventLog(EventSource.Dev, "FirmwareUpdate_FinishedXSVF", (error_text != null) ? NotifierMessagePriority.Error : NotifierMessagePriority.Info, true, new object[0]);
			NextStep(error_text);
		}

		/// <summary>
		/// Worker for the MCS write; update mode and logging are handled as in the XSVF write.
		/// </summary>
		private void MCSFirmwareWrite()
		{
			ImagerFG.SetFirmwareUpdateActive(true);
			string error_text = null;
			if (!ImagerFG.MCSFirmwareWrite(mcsData))
			{
				error_text = resManager.GetString("Err_FirmwareUpdate_MCSUpdateFailed");
			}
			EventLog(EventSource.Dev, "FirmwareUpdate_FinishedMCS", (error_text != null) ? NotifierMessagePriority.Error : NotifierMessagePriority.Info, true, new object[0]);
			NextStep(error_text);
		}

		/// <summary>
		/// Verifies the written MCS image. On failure it rewinds to CheckDFUDriver, so the next
		/// increment repeats WriteFirmware.
		/// </summary>
		private void MCSFirmwareCheck()
		{
			ImagerFG.SetFirmwareUpdateActive(true);
			if (!ImagerFG.MCSFirmwareCheck(mcsData))
			{
				currentStep = Step.CheckDFUDriver;
			}
			NextStep();
		}

		/// <summary>
		/// Worker for the DFU write. The device-lost prompt setting is turned off for the write and
		/// then restored to its saved value. disconnectionRequired is cleared so that Finished
		/// shows the message without a disconnection.
		/// </summary>
		private void DFUFirmwareWrite()
		{
			bool ask = Appl.Messages.MsgWarningDeviceLost.Ask;
			Appl.Messages.MsgWarningDeviceLost.Ask = false;
			disconnectionRequired = false;
			string error_text = null;
			if (ImagerFG.DFUFirmwareWrite(dfuData))
			{
				error_text = resManager.GetString("Err_FirmwareUpdate_DFUpdateFailed");
			}
			Appl.Messages.MsgWarningDeviceLost.Ask = ask;
			EventLog(EventSource.Dev, "FirmwareUpdate_FinishedDFU", (error_text != null) ? NotifierMessagePriority.Error : NotifierMessagePriority.Info, true, new object[] { curFirmware, newestFirmware });
			NextStep(error_text);
		}

		/// <summary>
		/// True when the current Windows identity is in the built-in Administrators role.
		/// </summary>
		private bool RunsAsAdmin()
		{
			return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
		}

		/// <summary>
		/// Designer layout. The progress bar maximum is the number of Step names, so each step
		/// value maps to one bar position and Finished (9) fills the bar.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DordeLio.FormFirmwareUpdate));
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.WarningLabel = new System.Windows.Forms.Label();
			this.ProgressLabel = new System.Windows.Forms.Label();
			this.NoOKButton = new System.Windows.Forms.Button();
			this.YesButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// ProgressBar
			//
			resources.ApplyResources(this.ProgressBar, "ProgressBar");
			this.ProgressBar.Maximum = System.Enum.GetNames(typeof(DordeLio.FormFirmwareUpdate.Step)).Length;
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Step = 1;
			//
			// WarningLabel
			//
			resources.ApplyResources(this.WarningLabel, "WarningLabel");
			this.WarningLabel.Name = "WarningLabel";
			this.WarningLabel.ForeColor = System.Drawing.Color.Red;
			//
			// ProgressLabel
			//
			resources.ApplyResources(this.ProgressLabel, "ProgressLabel");
			this.ProgressLabel.Name = "ProgressLabel";
			//
			// NoOKButton
			//
			resources.ApplyResources(this.NoOKButton, "NoOKButton");
			this.NoOKButton.Name = "NoOKButton";
			this.NoOKButton.UseVisualStyleBackColor = true;
			this.NoOKButton.Click += new System.EventHandler(this.NoOKButton_Click);
			//
			// YesButton
			//
			resources.ApplyResources(this.YesButton, "YesButton");
			this.YesButton.Name = "YesButton";
			this.YesButton.UseVisualStyleBackColor = true;
			this.YesButton.Click += new System.EventHandler(this.YesButton_Click);
			//
			// FormFirmwareUpdate
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.YesButton);
			this.Controls.Add(this.NoOKButton);
			this.Controls.Add(this.ProgressLabel);
			this.Controls.Add(this.WarningLabel);
			this.Controls.Add(this.ProgressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormFirmwareUpdate";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFirmwareUpdate_FormClosing);
			this.Shown += new System.EventHandler(this.FormFirmwareUpdate_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
