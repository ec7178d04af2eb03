/*
 * Works out which calibration files the connected imager needs, reports missing ones and lets the
 * user import them by copying from a chosen folder. It also copies them to a remote device or
 * downloads them. GetCaliFilenames reconciles the optics and temperature-range indices in
 * Effective with the loaded Cali configuration and stores the result in Conf. It then builds the
 * data and table filenames from the chosen optics, range and frame rate. When files are missing,
 * it loops between a prompt and one of the two import paths, which both end in CopyCaliFiles,
 * until the user declines or every file is found. The IsNotified_* flags make each missing-file
 * notice appear at most once.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Corporate;
using ConfigBase = ConfigFile.ConfigBase;


namespace DordeLio {
	/// <summary>
	/// Main form with bitmap picturebox and menu.
	/// </summary>
	public partial class FormMain : Form {

		#region Methods: Califiles

		/// <summary>
		/// Find out califile for next start; check and build list of missing
		/// files.
		/// </summary>
		private string[] GetCaliFilenames(bool ReimportCalifiles) {
			// fovDeg and both temperatures keep these defaults unless every file checked before
			// the name-building step exists. ImportCaliFiles_Separatly then receives FOV -1, which
			// leaves out its FOV-specific filters.
			int fovDeg = -1;
			DordeLio.Temperature.Temperature temperatureLo
				= new DordeLio.Temperature.Temperature(units,
														0f,
														Appl.Settings.TemperatureUnit);
			DordeLio.Temperature.Temperature temperatureHi
				= new DordeLio.Temperature.Temperature(units,
														0f,
														Appl.Settings.TemperatureUnit);
			String caliFilenameCommon = String.Format("Cali-{0}.xml",
													  Effective.SerNum);
			// Slot 0 is the per-serial XML, slot 1 the .dat data file and slot 2 the Kennlinie
			// .prn table. Slots 1 and 2 stay null when name building is skipped, and slot 2 also
			// stays null when the optic needs no table file.
			string[] caliFilenames = new string[3];
			caliFilenames[0] = Path.Combine(CaliPath,
											caliFilenameCommon);
			int indexOptics;
			int indexTempRange;
			// Each pass reloads Cali and rechecks all files, so files imported at the end of one
			// pass are picked up by the next. Only the return inside the loop and the declined
			// prompt leave it.
			while (true) {
				// Newline-separated list of missing or faulty files; the list being empty is the
				// signal that everything was found.
				String candidates = "";
				if (!File.Exists(caliFilenames[0])) {
					candidates += "\n" + caliFilenames[0];
				}
				ConfigCali.Config neuCali = new ConfigCali.Config(CaliPath, (ulong)Effective.SerNum);
				Cali = neuCali;
				Cali.Load();
				if (Cali != null) {
					ConfigFieldCal.Config FieldCali
						= new ConfigFieldCal.Config(
							CaliPath,
							(ulong)Effective.SerNum);
					EffectiveValues effCurr;      // attribute have to be changed this way: http://msdn.microsoft.com/en-us/library/qsh7k246.aspx
					effCurr = Effective;
					// Reconciles optics index and optics definition. With no index but a known
					// FOV, the index is looked up from the optics. With an index but FOV below 0,
					// the optics are taken from the index. In all other cases the index is
					// recomputed from the optics, so the optics win.
					sbyte nOptics = effCurr.nOptics;
					if (
						nOptics < 0
						&& effCurr.Optics.Fov >= 0
					) {
						Effective.nOptics
							= (sbyte)Cali.GetOpticsIndex(effCurr.Optics);
					} else if (
						nOptics >= 0
						&& effCurr.Optics.Fov < 0
					) {
						Effective.Optics = Cali.GetOptics(nOptics);
					} else {
						Effective.nOptics
							= (sbyte)Cali.GetOpticsIndex(
								effCurr.Optics);
					}

					EffectiveValues effCurr2; // attribute have to be changed this way: http://msdn.microsoft.com/en-us/library/qsh7k246.aspx
					effCurr2 = Effective;
					// A negative index after the lookup means Cali found no matching optics, so
					// optics 0 is used as a fallback.
					if (effCurr2.nOptics < 0) {
						// should not happen
						Effective.nOptics = 0;
						Effective.Optics = Cali.GetOptics(0);
					}

					Conf.Settings.CurrentOptics = Effective.Optics;

					EffectiveValues effCurr3 = Effective; // attribute have to be changed this way: http://msdn.microsoft.com/en-us/library/qsh7k246.aspx
					// Same reconciliation for the temperature range, where a Min or Max of -100 or
					// below is treated as not set. A known range with no index yields the index.
					// An index with an unset bound yields the range from Cali for the current
					// optics. Otherwise the index is recomputed from the range.
					sbyte nTempRange = effCurr3.nTempRange;
					if (
						nTempRange < 0
						&& effCurr3.TempRange.Min > -100
					) {
						Effective.nTempRange = (sbyte)Cali.GetTempRangeIndex(
							effCurr3.Optics,
							effCurr3.TempRange);
					} else if (
						nTempRange >= 0
						&& (effCurr3.TempRange.Min <= -100
								|| effCurr3.TempRange.Max <= -100)
					) {
						Effective.TempRange = Cali.GetTempRange(
							effCurr3.Optics,
							nTempRange);
					} else {
						Effective.nTempRange = (sbyte)Cali.GetTempRangeIndex(
							effCurr3.Optics,
							effCurr3.TempRange);
					}

					EffectiveValues effCurr4 = Effective; // attribute have to be changed this way: http://msdn.microsoft.com/en-us/library/qsh7k246.aspx
					if (effCurr4.nTempRange < 0) {
						// should not happen
						Effective.nTempRange = 0;
						Effective.TempRange = Cali.GetTempRange(Effective.Optics,
																0);
					}
					// The range is stored in the linescanner's alternative sighting view settings
					// only when that view is active and uses its own range, and in the general
					// settings otherwise. The same condition appears again below for the index.
					if (Conf.Linescanner.Enable
						&& !ImagerFG.IsShowGraphBuilt
						&& Conf.Linescanner.SightingView
						&& Conf.Linescanner.AltSV.UseTempRange
					) {
						Conf.Linescanner.AltSV.TempRange = new Range(
							Effective.TempRange);
					} else {
						Conf.Settings.TempRange
							= new Range(Effective.TempRange);
					}

					// Frame rate and its text are computed here because both become part of the
					// .dat and .prn filenames built below.
					Effective.Framerate = GetEffectiveFramerate();
					Effective.FramerateText = GetEffectiveFramerateText();

					// An XML file that exists but failed to parse is reported with Cali's error
					// message, which also keeps the name-building step from running.
					if (File.Exists(caliFilenames[0])
						&& Cali.ErrorMessage != null
						&& Cali.ErrorMessage.Length > 0
					) {
						candidates += "\n" + caliFilenames[0]
							+ " (" + Cali.ErrorMessage + ")";
					}

					// Clamps both indices to the upper end of the arrays in Cali so the lookups
					// below stay in range.
					if (Effective.nOptics >= Cali.Temperature.Optics.Length) {
					    // should not happen
						Effective.nOptics
							= (sbyte)(Cali.Temperature.Optics.Length - 1);
					}
					indexOptics = Effective.nOptics;
					ConfigCali.OpticsDef optic
						= Cali.Temperature.Optics[indexOptics];
					if (Effective.nTempRange
						>= optic.TempRanges.Length
					) { // should not happen
						Effective.nTempRange
							= (sbyte)(optic.TempRanges.Length - 1);
					}
					indexTempRange = Effective.nTempRange;
					ConfigCali.TemperatureRange TempRange
						= optic.TempRanges[indexTempRange];

					// The chosen indices are written back to the configuration only while the
					// graph is previewing or capturing.
					if (ImagerFG.IsPreviewingOrCapturing) {
						// perhaps this belongs into the proc of FormMain which change the objective or the video mode
						Conf.Settings.nOptics = Effective.nOptics;
						if (Conf.Linescanner.Enable
							&& !ImagerFG.IsShowGraphBuilt
							&& Conf.Linescanner.SightingView
							&& Conf.Linescanner.AltSV.UseTempRange
						) {
							Conf.Linescanner.AltSV.nTempRange
								= (sbyte)Effective.nTempRange;
						} else {
							Conf.Settings.nTempRange
								= Effective.nTempRange;
						}
					}

					if (candidates.Length == 0) {
						fovDeg = optic.FOV;
						temperatureLo.TempF = TempRange.TempLo;
						temperatureHi.TempF = TempRange.TempHi;


						// Example: serial 12345, FOV 23, no optic text, range -20..100, frame rate
						// 27 and no rate text give "12345-23-M20-100-27". The data file is then
						// "Cali-12345-23-M20-100-27.dat", and negative bounds get an "M" prefix
						// instead of a minus sign.
						caliFilenameCommon = Effective.SerNum + "-" + fovDeg + "-";
						if (optic.Text != null
							&& optic.Text.Length > 0) {
                            caliFilenameCommon += optic.Text + "-";
						}
						if (TempRange.TempLo < 0) caliFilenameCommon += "M";
						// The cast to int truncates fractional bounds, so 99.6 becomes "99".
						caliFilenameCommon += ((int)Math.Abs(TempRange.TempLo));
						caliFilenameCommon += "-";
						if (TempRange.TempHi < 0) caliFilenameCommon += "M";
						caliFilenameCommon += ((int)Math.Abs(TempRange.TempHi));
						if (Effective.Framerate > 0)
							caliFilenameCommon += "-"
								+ ((ushort) Effective.Framerate).ToString();
						if (Effective.FramerateText != null
							&& Effective.FramerateText.Length > 0) {
								caliFilenameCommon += "-"
									+ Effective.FramerateText;
						}
						caliFilenames[1] = Path.Combine(
							CaliPath,
							"Cali-" + caliFilenameCommon + ".dat");
						// A missing specific file is added to the list but the slot then falls
						// back to the generic "Cali-<serial>.dat" name. The caller therefore
						// always receives a path.
						if (!File.Exists(caliFilenames[1])) {
							candidates += "\n" + caliFilenames[1];
							caliFilenames[1] = Path.Combine(
								CaliPath,
								"Cali-" + Effective.SerNum + ".dat");
						}
						// A .prn table is required only when the optic does not use sample-point
						// calibration and the range's Lambda is below 0.0001.
						if (!(optic.SamplePointCali
							    || TempRange.TableParams.Lambda >= 0.0001)) {
                            caliFilenames[2] = Path.Combine(
								CaliPath,
								"Kennlinie-" + caliFilenameCommon + ".prn");
							if (!File.Exists(caliFilenames[2])) {
								candidates += "\n" + caliFilenames[2];
								caliFilenames[2] = Path.Combine(
									CaliPath,
									"Kennlinie-"
										+ Effective.SerNum + ".prn");
							}
						}
					}
				}
				// Returns without asking when nothing is missing, or when a notice was already
				// shown, IsCali is set or the debug flag suppresses it. A reimport request always
				// forces the prompt.
				if ((candidates.Length == 0
					 || IsNotified_CaliFilesNotFound
					 || IsCali || Appl.Debug.DontNotifyMissingCalifiles)
					&& !ReimportCalifiles
				) {
					return caliFilenames;
				}
				String msg = "";
				MessageBoxIcon icon;

				// A reimport request shows a question without the missing-file list, and is
				// cleared so the next pass can return normally once the files check out.
				if (ReimportCalifiles) {
					icon = MessageBoxIcon.Question;
                    ReimportCalifiles = false;      // ... only for a notification if Califiles are reimportet
				} else {
					icon = MessageBoxIcon.Exclamation;
					msg += string.Format(rm.GetString("Err_LoadingCalifiles"),
										 "\n"+candidates)
						+ "\n\n";
				}
				msg += rm.GetString("Err_LoadingCalifilesOpenImport");

				// Any answer other than Yes leaves the loop and records the notice as shown.
				if (new FormMessage(
						rm,
						msg,
						MessageBoxButtons.YesNo,
						icon,
						MessageBoxDefaultButton.Button1, new String[] {
							  "Err_LoadingCalifilesOpenImport_Files"
						},
						false,
						Appl.Messages.MsgLoadingCalifilesOpenImport)
					.ShowMessage(this, true) != DialogResult.Yes
				) {
					break;
				}

				// The option stored with this message chooses between picking single files and
				// importing every file of the serial from a folder.
				if (Appl.Messages.MsgLoadingCalifilesOpenImport.Opt) {
					ImportCaliFiles_Separatly(
						Effective.SerNum,
						fovDeg,
						temperatureLo,
						temperatureHi);
				} else {
					ImportCaliFiles(Effective.SerNum);
				}
			}
			// Reached only after the user declined, so later calls return at once even when files
			// are still missing.
			IsNotified_CaliFilesNotFound = true;

			return caliFilenames;
		}

		/// <summary>
		/// File not found while normalize image
		/// </summary>
		private void OnNormtableFileNotFound(String Filename) {
			// Shows the missing-normtable message only once. A call from another thread is posted
			// to the UI thread, which rechecks the flag before showing the dialog.
			if (!IsNotified_NormtableFilesNotFound) {
				if (InvokeRequired) {
					this.BeginInvoke(new DordeLio.FilterGraph.OnStringEventHandler2(OnNormtableFileNotFound), Filename);
					return;
				}
				String msg = String.Format(rm.GetString("Err_LoadingNormtableFile"),
										   Path.GetFileName(Filename),
										   Path.GetDirectoryName(Filename));

				new FormMessage(rm,
								msg,
								MessageBoxButtons.OK, MessageBoxIcon.Stop,
								MessageBoxDefaultButton.Button1, null, false,
								Appl.Messages.MsgLoadingNormtableFile)
					.ShowMessage(this, true);
				IsNotified_NormtableFilesNotFound = true;
			}
		}

		#endregion

		#region Methods: Misc

		/// <summary>
		/// Show the devicetype-name for an <see cref="TImagerType"/>.
		/// </summary>
		private String GetDeviceTypeName(TImagerType IType) {
			// First tries the names listed in CorporateInfo by matching numeric IDs, then builds a
			// name from a prefix, a size pattern and a suffix.
			Corporate.CorporateInfo cinf = new CorporateInfo();
			DeviceType[] IDs = cinf.DeviceTypes;
			if (IDs!=null) {
				int n = IDs.Length;
				if (n>0) {
					int i;
					DeviceType item;
					uint id = 0;  ///< dummy-init
					// Several imager types share an ID, and the default also maps to 0. So any
					// unlisted type matches an entry with ID 0 if one exists.
					switch (IType) {
						case TImagerType.v00_VisionGauge: id = 0;    break; ///< VisionGauge-1, VisionGauge-2
						case TImagerType.v01_PI1M:        id = 2000; break;
						case TImagerType.v02_PI1M_3:      id = 2200; break; ///< PI1M-1, PI1M-3
						case TImagerType.v03_PI1M_2:      id = 2000; break; ///< PI1M-1, PI1M-2, PI1M-3
						case TImagerType.v04_PI450:       id = 2400; break;
						case TImagerType.v05_PI450_i:     id = 2450; break;
						case TImagerType.v06_PI640:       id = 2600; break;
						case TImagerType.v07_PI640_i:     id = 2640; break;
						case TImagerType.v08_PI08M:       id = 2800; break;
						case TImagerType.v09_XI80:        id = 3000; break;
						case TImagerType.v10_XI320:       id = 3200; break;
						case TImagerType.v11_XI320_FW:    id = 3300; break; ///< XI320-FW
						case TImagerType.v12_XI320_IR_MT: id = 3350; break;
						case TImagerType.v13_XI383:       id = 3400; break;
						case TImagerType.v14_XI384:       id = 3500; break;
						case TImagerType.v15_XI410:
						case TImagerType.v16_XI410_MT:    id = 3800; break; ///< XI410, XI410-MT
						case TImagerType.v17_XI640:       id = 3600; break;
						case TImagerType.v18_XI05M:       id = 4000; break;
						default: id = 0; break;
					}

					for (i = 0; i < n; ++i) {
						item = IDs[i];
						if (item.ID==id)
							return item.Name;
					}
				}
			}

			// Prefix and suffix depend only on the device family. Unknown types get empty strings.
			String pref;
			String suff;
			switch (IType) {
				case TImagerType.v00_VisionGauge:
				case TImagerType.v01_PI1M:
				case TImagerType.v02_PI1M_3:
				case TImagerType.v03_PI1M_2:
				case TImagerType.v04_PI450:
				case TImagerType.v06_PI640:
				case TImagerType.v08_PI08M:
				   pref = cinf.DeviceTypePrefixPI; suff = cinf.DeviceTypeSuffixPI; break;
				case TImagerType.v05_PI450_i:
				case TImagerType.v07_PI640_i:
				   pref = cinf.DeviceTypePrefixPIi; suff = cinf.DeviceTypeSuffixPIi; break;
				case TImagerType.v09_XI80:
				case TImagerType.v10_XI320:
				case TImagerType.v11_XI320_FW:
				case TImagerType.v12_XI320_IR_MT:
				case TImagerType.v13_XI383:
				case TImagerType.v14_XI384:
				case TImagerType.v15_XI410:
				case TImagerType.v16_XI410_MT:
				case TImagerType.v17_XI640:
				case TImagerType.v18_XI05M:
				   pref = cinf.DeviceTypePrefixXI; suff = cinf.DeviceTypeSuffixXI; break;
				default:
				   pref = ""; suff = pref; break;
			}

			String fmt;
			// Each pattern places {0} as prefix and {1} as suffix around every size. With prefix
			// "A" and suffix "B", the 200/230 pattern yields "A200B/A230B".
			switch (IType) {
				case TImagerType.v00_VisionGauge:	fmt = "{0}" + "1" + "{1}"; break;
				case TImagerType.v01_PI1M:
				case TImagerType.v10_XI320:			fmt = "{0}" + "160" + "{1}"; break;
				case TImagerType.v02_PI1M_3:		fmt = "{0}" + "200" + "{1}/" + "230" + "{1}"; break;
				case TImagerType.v03_PI1M_2:		fmt = "{0}" + "160" + "{1}/" + "200" + "{1}/" + "230" + "{1}"; break;
				case TImagerType.v04_PI450:
				case TImagerType.v05_PI450_i:		fmt = "{0}" + "400" + "{1}/" + "450" + "{1}"; break;
				case TImagerType.v06_PI640:
				case TImagerType.v07_PI640_i:
				case TImagerType.v17_XI640:			fmt = "{0}" + "640" + "{1}"; break;
				case TImagerType.v08_PI08M:
				case TImagerType.v18_XI05M:			fmt = "{0}" + "1M" + "{1}/" + "08M" + "{1}/" + "05M" + "{1}"; break;
				case TImagerType.v09_XI80:			fmt = "{0}" + "80" + "{1}"; break;
				case TImagerType.v11_XI320_FW:		fmt = "{0}" + "320" + "{1}"; break;
				case TImagerType.v12_XI320_IR_MT:	fmt = "{0}" + "320" + "-MT" + "{1}"; break;
				case TImagerType.v13_XI383:			fmt = "{0}" + "400" + "{1}"; break;
				case TImagerType.v14_XI384:			fmt = "{0}" + "440" + "{1}"; break;
				case TImagerType.v15_XI410:			fmt = "{0}" + "410" + "{1}"; break;
				case TImagerType.v16_XI410_MT:		fmt = "{0}" + "410" + "-MT" + "{1}"; break;
				// For unknown types the pattern comes from resources and is formatted with empty
				// prefix and suffix.
				default:							fmt = rm.GetString("Str_UnknownDevice"); break;
			}

			return string.Format(fmt,
							 pref, suff);
		}

		/// <summary>
		/// Show the devicetype-name in camera-info
		/// </summary>
		private String GetDeviceTypeName() {
			TImagerType IType = ImagerFG.ImagerType;
			return GetDeviceTypeName(IType);
		}

		private ushort GetEffectiveFramerate() {
			ushort frame_rate = 0;

			bool hasVideoformatApi;
			// Hardware revisions 2100 to 2198 and 4000 to 4198 count as having the video-format
			// interface. The && terms bind before the ||.
			if (ImagerFG.HardwareRev >= 2100
				&& ImagerFG.HardwareRev <  2199
				|| ImagerFG.HardwareRev >= 4000
				&& ImagerFG.HardwareRev <  4199
			)
				hasVideoformatApi = true;
			else
				hasVideoformatApi = false;

			// Reads the rate from the configured video format only while streaming, and only for
			// local or Ethernet devices or hardware without that interface. In every other case
			// the hardware's maximum frame rate is returned.
			if (ImagerFG.IsPreviewingOrCapturing
				&& (ImagerFG.IsLocalOrEthernetDevice || !hasVideoformatApi)) { // Note: The call ValidateVideoFormat() may not work properly with not localy connected devices, therefor read only the framerate from Hardware in this case.
				if (Conf.Settings.Videoformat != null) {
					ValidateVideoFormat();

					VideoFormat[] vfs
						= ImagerFG.GetVideoConfig(Conf.Settings.Videoformat);
					if (vfs != null && vfs.Length > 0) {
						// Takes the first matching configuration and rounds its rate, for example
						// 27.3 gives 27.
						frame_rate = (ushort)(Math.Round(vfs[0].FR));
					}
				}
				// Cali gets the final say on the rate for the current optics and range. With no
				// configured format it is passed 0.
				frame_rate = Cali.CheckFramerate(Effective.Optics,
												 Effective.TempRange,
												 frame_rate);
			} else {
				frame_rate = (ushort)ImagerFG.GetMaxFramerate();
			}

			return frame_rate;
		}

		private String GetEffectiveFramerateText() {
			bool hasVideoformatApi;
			if (ImagerFG.HardwareRev >= 2100
				&& ImagerFG.HardwareRev <  2199
				|| ImagerFG.HardwareRev >= 4000
				&& ImagerFG.HardwareRev <  4199
			)
				hasVideoformatApi = true;
			else
				hasVideoformatApi = false;

			// Uses the same conditions as GetEffectiveFramerate, so the text and the numeric rate
			// come from the same source. Null means no text and is skipped when building
			// filenames.
			if (ImagerFG.IsPreviewingOrCapturing
				&& (ImagerFG.IsLocalOrEthernetDevice || !hasVideoformatApi)) { // Note: The call ValidateVideoFormat() may not work properly with not localy connected devices, therefor read only the framerate from Hardware in this case.
				if (Conf.Settings.Videoformat != null) {
					return ImagerFG.GetCurrentVideoFormatText();
				}
			}
			return null;
		}

		/// <summary>
		/// Shows a warning unless the optics index is in range, its FOV and text match, and the
		/// range index is in range with Min and Max equal to TempLo and TempHi. The early return is
		/// the only way to skip the warning.
		/// </summary>
		private void CheckCalifileWithDatafile(String CalifileName) {
			bool errorPossibly = false;
			String msg;
			DordeLio.ConfigCali.OpticsDef optic;
			DordeLio.ConfigCali.TemperatureRange tempRange;
			Range tempRangeCalifile;
			DordeLio.ConfigCali.TemperatureRange[] tempRanges;
			sbyte nTempRange;
			EffectiveValues effCurr;       // attribut have to be changed this way: http://msdn.microsoft.com/en-us/library/qsh7k246.aspx
			sbyte indexOptics = Effective.nOptics;
			if (indexOptics < Cali.Temperature.Optics.Length) {
				optic = Cali.Temperature.Optics[indexOptics];
				OPTICS optics = Effective.Optics;
				if (optics.Fov != optic.FOV)
					errorPossibly = true;
				else if (optics.Text != null) {
					String s = optic.Text;
					errorPossibly |= (s!=null)
						? (optics.Text != s)
						: false;
				}
				effCurr = Effective;
				nTempRange = effCurr.nTempRange;
				tempRanges = optic.TempRanges;
				errorPossibly |= (nTempRange >= tempRanges.Length)
					? true
					: errorPossibly;
				tempRangeCalifile = effCurr.TempRange;
				if (nTempRange < tempRanges.Length) {
					tempRange = tempRanges[nTempRange];
					if (tempRangeCalifile.Min != tempRange.TempLo) errorPossibly = true;
					if (tempRangeCalifile.Max == tempRange.TempHi && !errorPossibly) {
						return;
					}
				}
			}
			msg = String.Format(rm.GetString("Err_LoadingCalifiles"),
								"\n" + CalifileName);
			msg += "\n\n" + rm.GetString("Err_LoadingCalifilesDoesNotMatch");
			MessageBox.Show(msg,
							rm.GetString("Str_Warning"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}


		#endregion

		#region Methods: Import and sending Califiles

		/// <summary>
		/// Collect all califiles of a serial number in the given directory.
		/// </summary>
		private String[] GetFullCalifileList(int SerNum, String Path) {
			// Order in the result is the main XML, then the .dat files, the Kennlinie .prn files
			// and the CaliExt XML files. Each Array.Copy offset is the sum of the lengths of the
			// groups before it.
			String[] result = null;
			// Directory.GetFiles throws when the directory does not exist. ImportCaliFiles catches
			// that, and other callers do not.
			result = System.IO.Directory.GetFiles(Path,
												  String.Format("Cali-{0}.xml", SerNum));

			String[] filesDat
				= System.IO.Directory.GetFiles(Path,
											   String.Format("Cali-{0}*.dat", SerNum));

			String[] filesPrn
				= System.IO.Directory.GetFiles(Path,
											   String.Format("Kennlinie-{0}*.prn", SerNum));
			String[] filesXml
				= System.IO.Directory.GetFiles(Path,
											   String.Format("CaliExt-{0}*.xml", SerNum));

            int iLenXml = result.Length;
			int iLenDat = filesDat.Length;
			int iLenPrn = filesPrn.Length;
			int iLenKoor = filesXml.Length;
			Array.Resize(ref result, iLenKoor+iLenPrn+iLenDat+iLenXml);

			Array.Copy(filesDat, 0, result, iLenXml, iLenDat);
			Array.Copy(filesPrn, 0, result, iLenDat+iLenXml, iLenPrn);
			Array.Copy(filesXml, 0, result, iLenDat+iLenPrn+iLenXml, iLenKoor);
			return result;
		}

		/// <summary>
		/// launch progressForm and control event-handling
		/// </summary>
		private void SendCaliFilesToRemoteDevice(int SerNum,
												 bool OverwriteExistingFiles) {
			String[] Filelist = GetFullCalifileList(SerNum, CaliPath);
			if (Filelist != null) {
				// The flag is set before Enabling() and cleared again in the closing handler, so
				// it is true exactly while the progress dialog is open.
				IsCurrSendCaliToRemoteDev = true;
				Enabling();

				formProgressSendCalidata = new FormProgressSendCalidata(rm,
																		ImagerFG,
																		Filelist,
																		OverwriteExistingFiles);
				formProgressSendCalidata.OnFormProgressSendCalidataClosing += OnSendCaliFilesToRemoteDeviceReady;
				formProgressSendCalidata.ShowDialog(this);
			}
		}

		/// <summary>
		/// close present Progressform
		/// </summary>
		private void OnSendCaliFilesToRemoteDeviceReady(object sender,
														EventArgs e) {
			// Posted through BeginInvoke so that hiding and disposing the progress form runs after
			// its closing event has returned, not inside it.
			BeginInvoke(new EventHandler(
							InvokeOnSendCaliFilesToRemoteDeviceReady),
						sender, e);
		}

		private void InvokeOnSendCaliFilesToRemoteDeviceReady(object sender,
															  EventArgs e) {
			// The null check makes a second closing notification a no-op.
			if (formProgressSendCalidata != null) {
				formProgressSendCalidata.Hide();
				formProgressSendCalidata.Dispose();
				formProgressSendCalidata = null;
				IsCurrSendCaliToRemoteDev = false;
				Enabling();
			}
		}

		/// <summary>
		/// Let the user select a folder and copy all califiles of the given serial number
		/// from there into the califile directory.
		/// </summary>
		/// <param name="SerNum">Serial number</param>
		/// <returns><c>true</c> on success</returns>
		private bool ImportCaliFiles(int SerNum) {
			FolderBrowserDialog open = new FolderBrowserDialog();
			open.SelectedPath = Appl.Main.ImportCalifilesDirectory;
			open.ShowNewFolderButton = false;
			open.Description = String.Format(rm.GetString("Str_ImportCaliFiles"), SerNum);

			// The chosen folder is remembered even when copying then fails. Any exception while
			// listing or copying makes the method return false.
			if (open.ShowDialog() == DialogResult.OK) {
				Appl.Main.ImportCalifilesDirectory = open.SelectedPath;
				try {
					return CopyCaliFiles(GetFullCalifileList(SerNum, open.SelectedPath),
										 CaliPath);
				}
				catch (Exception) {
				}
			}
			return false;
		}

		/// <summary>
		/// Let the user copy one ore more califiles to the current directory.
		/// </summary>
		/// <param name="SerNum">see <see cref="ImportCaliFiles(int)"/></param>
		/// <param name="FOV">see <see cref="ImportCaliFiles(int)"/></param>
		/// <param name="TempLo">see <see cref="ImportCaliFiles(int)"/></param>
		/// <param name="TempHi">see <see cref="ImportCaliFiles(int)"/></param>
		/// <returns><c>true</c> on success</returns>
		private bool ImportCaliFiles_Separatly(int SerNum, int FOV,
											   DordeLio.Temperature.Temperature TempLo, DordeLio.Temperature.Temperature TempHi) {
			// Truncated bounds feed the "M"-prefixed range parts of the filters, matching the way
			// GetCaliFilenames builds names.
			int tmplo = (int)TempLo.TempF;
			int tmphi = (int)TempHi.TempF;
			OpenFileDialog FileDlg = new OpenFileDialog();
			FileDlg.InitialDirectory = Appl.Main.ImportCalifilesDirectory;
			FileDlg.FileName = Path.Combine(Appl.Main.ImportCalifilesDirectory, "*.*");
			String Filter = rm.GetString("Str_Califiles_All")
				+ " (*.*)|*.*";
			const string cali = "Cali-";
			const string koor = "Kennlinie-";
			const string xmls = "CaliExt-";
			String Filter_All = rm.GetString("Str_Califiles_AllCali");
			// The filter is itself a format string: {8}, {9} and {10} become the "Cali-",
			// "Kennlinie-" and "CaliExt-" prefixes, {0} the serial, {1} the FOV and {4}-{7} the
			// sign markers and magnitudes of the range.
			Filter += "|" + Filter_All
				+ "|{8}*.xml;{8}*.dat;{9}*.prn;{10}*.xml";
			String Filter_All_Ci = rm.GetString("Str_Califiles_AllCaliExt");
			Filter += "|" + Filter_All_Ci
				+ "|{10}*.xml";
			String Filter_tag = rm.GetString("Str_Califiles_CaliOf");
			Filter += "|" + Filter_tag
				+ " #{0}|{8}{0}.xml;{8}{0}*.dat;{9}{0}*.prn;{10}{0}*.xml";
			// Filters narrowed to FOV, and then to FOV plus range, are added only when those
			// values were resolved. The defaults of FOV -1 and 0° temperatures therefore leave out
			// the FOV ones.
			if (FOV > 0) {
				Filter += "|" + Filter_tag
					+ " #{0} / {1}°FOV|{8}{0}.xml;{8}{0}-{1}*.dat;{9}{0}-{1}*.prn;{10}{0}*.xml";
				if (TempLo.TempF > -100 && TempHi.TempF > -100) {
					Filter += "|" + Filter_tag
						+ " #{0} / {1}°FOV / {2}..{3}|{8}{0}.xml;{8}{0}-{1}-{4}{5}-{6}{7}*.dat;{9}{0}-{1}-{4}{5}-{6}{7}*.prn;{10}{0}*.xml";
				}
			}
			FileDlg.Filter = String.Format(Filter,
										   SerNum, FOV,
										   TempLo.ToString(), TempHi.ToString(),
										   ((tmplo <0) ? "M" : ""), Math.Abs(tmplo),
										   ((tmphi <0) ? "M" : ""), Math.Abs(tmphi),
										   cali, koor, xmls
										   );
			// FilterIndex is 1-based, so 3 preselects the third entry, the CaliExt-only filter.
			FileDlg.FilterIndex = 3;
			FileDlg.DefaultExt = "*.*";
			FileDlg.Multiselect = true;
			FileDlg.Title = String.Format(rm.GetString("Str_ImportCaliFiles"),
										  SerNum);
			FileDlg.CheckFileExists = true;
			if (FileDlg.ShowDialog() == DialogResult.OK) {
				Appl.Main.ImportCalifilesDirectory
					= Path.GetDirectoryName(FileDlg.FileName);
				return CopyCaliFiles(FileDlg.FileNames, CaliPath);
			}
			return false;
		}

		/// <summary>
		/// Copy all califiles to specified directory.
		/// </summary>
		/// <param name="FileNames">Files to copy in data</param>
		/// <param name="DestDir">Target directory</param>
		/// <returns><c>true</c> on success</returns>
		private bool CopyCaliFiles(String[] FileNames, String DestDir) {
			// An empty selection counts as failure.
			if (FileNames.Length == 0) {
				return false;
			}
			for (int i = 0; i < FileNames.Length; ++i) {    // in every selected file
				String destFile = Path.Combine(
					DestDir,
					Path.GetFileName(FileNames[i]));
				// Only access-denied errors are handled here, and any other exception leaves the
				// method. Retry tries the same file again, Ignore skips it, and any other answer
				// aborts the whole copy with false.
				while (true) {          // try copy as long as file is missing or inaccessible
					try {
						ConfigBase.CopyFile(FileNames[i], destFile);
						break;
					} catch (System.UnauthorizedAccessException ex) {
						DialogResult ret  = new FormMessage(
							rm,
							ex.Message,
							MessageBoxButtons.AbortRetryIgnore,
							MessageBoxIcon.Stop,
							MessageBoxDefaultButton.Button1,
							null,
							false,
							Appl.Messages.MsgLoadingCalifilesAccessDenied)
							.ShowMessage(this, true);
						if (ret == DialogResult.Retry)
							continue;
						else if (ret == DialogResult.Ignore)
							break;
						else
							return false;
					}
				}
			}

			return true;
		}

		#endregion

		#region Methods: download califiles

		private bool CheckCaliFilesAndDownload(bool ForceDownload,
											   bool FromWWW)
		{
			// Runs only when forced or when the automatic check is enabled, and only if
			// downloading from the requested source, web or device, is allowed.
			if (!ForceDownload && !CaliFilesCheckDownload) {
				return false;
			}
			if (FromWWW) {
				if (!DownloadCaliFromWWW) {
					return false;
				}
			} else {
				if (!DownloadCaliFromDevice) {
					return false;
				}
			}
			return CheckCaliFilesAndDownload(ImagerFG.GetSerialnumber(),
											 ForceDownload,
											 FromWWW);
		}

		private bool CheckCaliFiles(UInt64 Serialnumber, bool ForceDownload) {
			// Nothing to do when neither download source is enabled or no serial number is known.
			if ((!DownloadCaliFromWWW
				 && !DownloadCaliFromDevice)
				|| Serialnumber == 0
			) {
				return false;
			}
			// A forced download first backs up the existing files matching the serial's patterns,
			// so they can be replaced.
			if (ForceDownload) {
				BackupCaliFiles(CreateCaliFilePatterns(Serialnumber),
								false);  // backup existing file as *.bak (overwrite existing)
			}
			String[] reqgenerated = null;
			ImagerFG.CheckCaliFiles((int)Serialnumber,
									ref reqgenerated);
			// Success means the imager call produced a request list; its contents are not
			// inspected here.
			bool ret = reqgenerated != null;
			return ret;
		}

		private bool CheckCaliFiles(bool ForceDownload)
		{
			if (!DownloadCaliFromWWW
				&& !DownloadCaliFromDevice
			) {
				return false;
			}
			return CheckCaliFiles(ImagerFG.GetSerialnumber(),
								  ForceDownload);
		}

		private String[] CreateCaliFilePatterns(UInt64 Serialnumber)
		{
			// Example: serial 42 gives "Cali-42.xml", "Cali-42*.dat", "Kennlinie-42*.prn" and
			// "Cali-SoS-42*.csv".
			String[] CaliPatterns = new String[]{
												  "Cali-{0}.xml",
												  "Cali-{0}*.dat",
												  "Kennlinie-{0}*.prn",
												  "Cali-SoS-{0}*.csv"
												  };
			for (int i = 0; i < CaliPatterns.Length; ++i) {
				CaliPatterns[i] = string.Format(CaliPatterns[i],
												Serialnumber);
			}
			return CaliPatterns;
		}

		private unsafe bool DownloadFormats()
		{
			FormDownloadFormats frmDlf;
			string FormatsPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
											  "Formats.def");
			String backupFormatFile = null;
			// Formats.def sits next to the executable. Missing write access there surfaces as
			// UnauthorizedAccessException and is reported as missing admin rights.
			try {
				BackupFormatsFile(FormatsPath,
								  false,
								  ref backupFormatFile); // backup existing file as *.bak (overwrite existing)
			} catch (UnauthorizedAccessException) {
				Program.ShowError(rm, "Err_NoAdminRights",
							new object[] { new CorporateInfo().ApplicationName });
				return false;
			}
			frmDlf = new FormDownloadFormats(rm, ImagerFG,
											 Path.GetDirectoryName(Application.ExecutablePath),
											 new CorporateInfo().URLdownload,
											 backupFormatFile);
			frmDlf.hWndMonitorAppl = hWndMonitorAppl;
			frmDlf.ShowDialog(this);

			// On success the backup is removed and the filter graph is rebuilt with the new
			// formats. Otherwise the downloaded file is deleted and the backup restored, so the
			// previous file stays in use.
			if (frmDlf.Success) {
				DeleteFormatsFile(FormatsPath, true); // delete backup of file on success
				RebuiltFiltergraph();
			} else {      // original file was overwritten ("Success = false"), so move backup to original file
				DeleteFormatsFile(FormatsPath, false); // delete downloaded new file
				BackupFormatsFile(FormatsPath, true, ref backupFormatFile);  // restore original file from backup
			}
			return frmDlf.Success;
		}

		#endregion

		#region Methods: Measure rectangle

		/// <summary>
		/// If any measure object is to be exported as CSV, obtain a snapshot
		/// that saves the area measurements.
		/// </summary>
		private void HandleMeasureArea_save_asCSVTask() {
			// One snapshot serves all area exports, so the loop stops at the first object flagged
			// for CSV export however many are flagged.
			for (int i = 0; i < Conf.get_CondMeasObjLen(2); ++i) {
				if (Conf.Measuring.Objects[i].currentExportasCSV) {
					ImagerFG.ObtainSnapshot(new DordeLio.FilterGraph.ObtainSnapshotData(DordeLio.FilterGraph.ObtainSnapshotData.SnapshotMode.SaveToFilefromMeasureArea,
																						 true,
																						 false,
																						 false
																						 ));
					break;
				}
			}
		}

		#endregion

	}
}
