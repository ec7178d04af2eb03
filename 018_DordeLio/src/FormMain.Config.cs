/*
 * Manages the main form's saved configuration and docking layout. It builds a default setup, saves
 * and loads named layouts, copies, deletes and checks for them, and hides or restores tool
 * windows. Each layout is an .xml config plus a separate file with LayoutExtension. LoadConfig
 * first restores the dock arrangement from the layout file or falls back to SetStandardConfig. It
 * then loads the config, reconciles resolution, external communication, the merging device and
 * user mode, and re-applies the layout stored in the config through LoadLayoutFromConfig. Each
 * re-docking path here calls CloseAllContents between SuspendLayout and ResumeLayout, and Conf,
 * ImagerFG, ImagerMerger and the tool fields are state shared by all these methods.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security.Principal;
using System.Management;
using System.Media;
using WeifenLuo.WinFormsUI.Docking;

#pragma warning disable 649, 169

namespace DordeLio
{
	// MEMO: ***
	// Bei zusätzlichen Messobjekten alle Stellen im Quellcode mit
	//	// #MEASURINGOBJECTS" kennzeichnen. Hier findet man betroffene
	// Codeabschnitte und jeweilige Tool-Dialoge.
	public partial class FormMain : Form, IWin32Window
	{
			/// <summary>
			/// Resets Conf to defaults and rebuilds a default dock arrangement for the current
			/// orientation. LoadConfig also calls it when the layout file is missing or fails to
			/// load.
			/// </summary>
			private void SetStandardConfig()
			{
			// The mode is captured before Conf.New so it can be compared afterwards to decide
			// whether the user-mode UI must be refreshed.
			DordeLio.ConfigAppl.UserMode oldMode = Appl.Main.Mode;
			// Module1.Sleep(1000) runs only when Stop returns 0, before Conf is replaced.
			if (ImagerMerger.Stop() == 0) {
				Module1.Sleep(1000);
			}
			Conf.New(ConfigPath);

			// MEMO: #MEASURINGOBJECTS" Defaultwerte für Messobjekt-Name einsetzen
			SetMeasuringObjectsDefaultNames();

			// If the imager reports a zero width or height, the defaults fall back to 160x120 and
			// that size is also stored as the configured resolution.
			System.Drawing.Size srcRes = ImagerFG.get_SourceResolutionIR(0);
			if (srcRes.Width == 0 || srcRes.Height == 0) {
				srcRes = new Size(160, 120);
				Conf.Main.Resolution = srcRes;
			}
			// Object 0 gets a new Rect built from the standard rect, so it does not share the
			// Conf.StandardRect instance.
			CreateStandardRect(srcRes);
			Conf.Measuring.Objects[0].MRect = new ConfigFile.Rect(Conf.StandardRect);
			// Places the two temperature profiles 5 pixels in from the edges. For 160x120, profile
			// 0 runs horizontally from (5,60) to (155,60) and profile 1 runs vertically from
			// (80,5) to (80,115).
			DordeLio.ConfigConf.TTempProfile[] profiles = Conf.Measuring.DisplayOverVideo.TempProfile;
			profiles[0].P1 = new Point(5, srcRes.Height / 2);
			profiles[0].P2 = new Point(srcRes.Width - 5, srcRes.Height / 2);
			profiles[1].P1 = new Point(srcRes.Width / 2, 5);
			profiles[1].P2 = new Point(srcRes.Width / 2, srcRes.Height - 5);
			// This must follow every pixel position set above, because it receives the same srcRes
			// those positions were computed from.
			Conf.Measuring.PixelToRelative(srcRes);
			ConfigChanged(this, true, true);

			// Layout Portrait/Landscape einrichten
			dockPanel.SuspendLayout(true);
			// All contents are detached first so that the Show calls below place each tool freshly
			// rather than at an old position.
			CloseAllContents();
			mainDockContent.Show(dockPanel, DockState.Document);
			// Order matters in both branches: each tool docks against the Pane of a tool shown
			// just before it, so that tool must already be shown. For example, toolDigitalFlow
			// needs toolTempProfileV.Pane, and toolHistogram needs toolTempTimeDiagram.Pane.
			if (Appl.Main.IsLandscape) {
				dockPanel.DockBottomPortion = 0.15;
				toolTempProfileH.Show(dockPanel, DockState.DockBottom);
				dockPanel.DockRightPortion = 0.37;
				toolTempProfileV.Show(dockPanel, DockState.DockRight);
				toolDigitalFlow.Show(toolTempProfileV.Pane, DockAlignment.Right, 0.56);
				toolTempTimeDiagram.Show(toolDigitalFlow.Pane, DockAlignment.Bottom, 0.8);
				toolHistogram.Show(toolTempTimeDiagram.Pane, DockAlignment.Bottom, 0.38);
				toolReferenceBar.Show(toolTempProfileV.Pane, DockAlignment.Right, 0.5);
			}
			else {
				// Portrait uses a single bottom area covering 0.55 of the panel, split among the
				// reference bar, digital flow, horizontal profile and histogram.
				dockPanel.DockBottomPortion = 0.55;
				toolReferenceBar.Show(dockPanel, DockState.DockBottom);
				toolDigitalFlow.Show(toolReferenceBar.Pane, DockAlignment.Bottom, 0.7);
				toolTempProfileH.Show(toolDigitalFlow.Pane, DockAlignment.Right, 0.7);
				toolHistogram.Show(toolTempProfileH.Pane, DockAlignment.Right, 0.3);
			}

			// ResumeLayout must also follow every re-dock in LoadConfig and LoadLayoutFromConfig,
			// including their catch paths, so that the panel is never left suspended.
			dockPanel.ResumeLayout(true, true);

			LoadToolbarAlignment();

			// Userlevel einrichten
			if ((Appl.Main.Mode != oldMode) ||
					(!MenuItem_View_UserMode_Tablet.Checked && !MenuItem_View_UserMode_Tablet.Checked &&
					 !MenuItem_View_UserMode_Tablet.Checked)) {
				// Runs when the mode differs from the one captured before Conf.New, or when
				// MenuItem_View_UserMode_Tablet is unchecked. Tablet mode additionally shows the
				// touch/tablet message.
				UpdateUserMode();
				if (Appl.Main.Mode == ConfigAppl.UserMode.Tablet) {
					MessageTouchOrTablet();
				}
			}

			// The control tool is given a fixed 400x400 size.
			Size ccSize = new Size(400, 400);
			toolControl.Size = ccSize;

			ImagerMerger.SetConfig(Conf.Merging.Device);

			// ReconnectVideoDeviceBySerialNumber is attempted only for a merged device type with
			// no merging available. ChooseLocalDevices runs only if that reconnect also returns
			// false.
			if ((Appl.Settings.UsedDevType == DevType.Merged) &&
					!Conf.Merging.Available && !ReconnectVideoDeviceBySerialNumber())
			{
				ChooseLocalDevices();
			}
			// Difference mode is switched off for indices 0 and 1.
			ImagerFG.set_DifferenceMode(0, false);
			ImagerFG.set_DifferenceMode(1, false);
			return;
		}

		//-----------------------------
	  // Konfigurationsdaten speichern
	  //-----------------------------
		[return: MarshalAs(UnmanagedType.I1)]
		private bool SaveConfig(string Path, string Name, [MarshalAs(UnmanagedType.I1)] bool orientation,
			                      [MarshalAs(UnmanagedType.I1)] bool CheckExisting,
			                      [MarshalAs(UnmanagedType.I1)] bool SaveMergedInstancesIfExist)
		{
			// Path is rebuilt as <Path>\<Name>.xml. Only the .xml config is written; the dock
			// layout goes into Conf itself.
			Path = System.IO.Path.Combine(Path, Name + ".xml");
			// When CheckExisting is set and the file exists, any answer other than Yes returns
			// false before anything is changed or written.
			if (CheckExisting && File.Exists(Path) &&
					(MessageBox.Show(string.Format(rm.GetString("Str_LayoutAlreadyExists"), Name),
					                 rm.GetString("Str_Warning"), MessageBoxButtons.YesNo,
					                 MessageBoxIcon.Warning) != DialogResult.Yes)
			) {
				return false;
			}

			// True when tools are hidden because of the sighting view, a valid ClippingControl or
			// embedding, and Conf.HiddenToolWindows marks them as hidden.
			// Check_HidingToolsOfLayout uses the same condition without the final term.
			bool HideTool = ((Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.HideAllTools) || (Conf.Settings.ClippingControl != null && Conf.Settings.ClippingControl.Valid) || IsEmbedded) && Conf.HiddenToolWindows;

			// Hidden tools are shown again temporarily, so the layout snapshot taken below records
			// their docked positions.
			if (HideTool) {
				ShowHiddenTools();
			}

			// The orientation argument chooses which of the two layout slots receives the
			// snapshot. An embedded form or an empty dock panel leaves both slots unchanged.
			if (!IsEmbedded && dockPanel.Contents.Count > 0) {
				if (orientation) {
					Conf.Main.LayoutLandscape = dockPanel.SaveAsLayoutObject();
				}	else {
					Conf.Main.LayoutPortrait = dockPanel.SaveAsLayoutObject();
				}
			}

			// Tools verstecken (außer Device-Tool)
			if (HideTool) {
				// Restores the hidden state that was lifted before the snapshot.
				HideTools(true);
			}

			var imagerFG = ImagerFG;
			if (imagerFG != null) {
				// Live optics, temperature range and focus position are copied into Conf only
				// while previewing or capturing. The temperature range goes to the linescanner's
				// alternate range when the sighting view uses its own range, and to Settings
				// otherwise.
				if (imagerFG.IsPreviewingOrCapturing) {
					Conf.Settings.CurrentOptics = new OPTICS(Effective.Optics);

					if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRange) {
						Conf.Linescanner.AltSV.TempRange = new Range(Effective.TempRange);
					}	else {
						Conf.Settings.TempRange = new Range(Effective.TempRange);
					}
					if (Conf.Settings.Focusmotor.Prio == ConfigConf.FocusmotorCfg.Priority.Layout &&
					    ImagerFG.IsXI) {
						Conf.Settings.Focusmotor.Pos = toolDist.FocusPos;
					}
				}

				// The resolution is recorded while the imager is active, except in the linescanner
				// sighting view.
				if (ImagerFG.IsDoingAnything && !ImagerFG.LinescannerSightingView) {
					Conf.Main.Resolution = ImagerFG.get_EffectiveResolutionIR(0);
				}
			}

			// Layouts of merged instances are saved before Conf.Save, which receives the same
			// flag.
			if (SaveMergedInstancesIfExist && ImagerFG.IsMergedDevice) {
				ImagerMerger.SaveCurrentLayouts();
			}

			Conf.Save(Path, SaveMergedInstancesIfExist);
			return true;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		private bool SaveConfig()
		{
			// Saves the working layout "CurrentL" under ConfigPath for the current orientation,
			// with no overwrite prompt and without merged instances.
			return SaveConfig(ConfigPath, "CurrentL", Appl.Main.IsLandscape, false, false);
		}

		// Hinweis: CheckImageSubstraction=true beim regulären Öffnen eines Layouts,
		// CheckImageSubstraction=false wenn ein Layout während einer Imager-Initialisierung geladen wird
		private void LoadConfig(string Path, string Name,
			                      [MarshalAs(UnmanagedType.I1)] bool WithConfig,
			                      [MarshalAs(UnmanagedType.I1)] bool ForceUpdateUsermode,
			                      [MarshalAs(UnmanagedType.I1)] bool CheckImageSubstraction,
			                      [MarshalAs(UnmanagedType.I1)] bool LoadMergedInstancesIfExist,
			                      [MarshalAs(UnmanagedType.I1)] bool CheckExtComm)
		{
      // Cleared at the start so that hiding is decided afresh from the loaded config.
      Conf.HiddenToolWindows = false;
		  string layoutFile = System.IO.Path.Combine(Path, Name + LayoutExtension);
		  string configName = System.IO.Path.Combine(Path, Name + ".xml");
			ConfigAppl.UserMode oldMode = Appl.Main.Mode;

			// The separate layout file is applied only when FormImpExpLayouts.HasLayout returns
			// false for the config. A loading error or a missing file falls back to
			// SetStandardConfig, which itself resets Conf.
			if (!FormImpExpLayouts.HasLayout(configName)) {
				if (File.Exists(layoutFile)) {
					try {
						dockPanel.SuspendLayout(true);

						CloseAllContents();
						// deserializeDockContent is passed as the content resolver for each
						// persisted entry.
						dockPanel.LoadFromXml(layoutFile, deserializeDockContent);

						dockPanel.ResumeLayout(true, true);
					} catch (System.Exception) {
						// The layout is resumed before SetStandardConfig, which suspends it again
						// itself.
						dockPanel.ResumeLayout(true, true);
						SetStandardConfig();
					}
				} else {
					SetStandardConfig();
				}
			}

      if (File.Exists(configName)) {
        // The merger is stopped before Conf.Load replaces the config, as in SetStandardConfig.
        if (ImagerMerger.Stop() == 0) {
					Module1.Sleep(1000);
				}
        // The current external-communication section is copied before Conf.Load replaces it, so
        // CheckExtComm_While_LoadLayout can offer to keep the previous setting.
        ConfigConf.ExternalCommunicationSection ec = new ConfigConf.ExternalCommunicationSection(Conf.ExtComm);
				Conf.Load(configName, ConfigPath, LoadMergedInstancesIfExist);

				// The loaded config is checked against the effective and source resolutions the
				// imager reports.
				System.Drawing.Size rRes = ImagerFG.get_EffectiveResolutionIR(0);
				Conf.CheckResolution(rRes);
				System.Drawing.Size sRes = ImagerFG.get_SourceResolutionIR(0);
				Conf.CheckSourceResolution(sRes);

				if (CheckExtComm) {
          CheckExtComm_While_LoadLayout(ec);
        }

        // ConfigChanged runs before LoadLayoutFromConfig, so the tools see the new configuration
        // before they are re-docked.
        ConfigChanged(this, true, true);
				LoadLayoutFromConfig();

				if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.HideAllTools) {
					Check_HidingToolsOfLayout();
				}

				UpdateToolDigitalFlow(true);
				UpdateTempTimeDiagram(true);
				CalculateFusionRect();

        // A Raw recording mode becomes Video whenever IsDebug is false, and Enabling then
        // refreshes the UI.
        if (!IsDebug && (Conf.Recording.RecMode == ConfigConf.RecordingMode.Raw)) {
					// MEMO: RAW-Funktion nur für die Entwicklung
					Conf.Recording.RecMode = ConfigConf.RecordingMode.Video;
					Enabling();
				}

				if (!IsViewerInstance) {
					// Merging is reconciled only for a non-viewer instance with an imager that is
					// neither playing nor showing; otherwise only the merger config is set.
					// Without merging, a Merged device type is downgraded to Local. With merging
					// on a non-merged imager, the imager is freed and a merged device is selected.
					if (ImagerFG != null && !ImagerFG.IsPlaying && !ImagerFG.IsShowing) {
						if (!Conf.Merging.Available) {
							ImagerMerger.SetConfig(Conf.Merging.Device);
							if (Appl.Settings.UsedDevType == DevType.Merged) {
								Appl.Settings.UsedDevType = DevType.Local;
							}
						}	else	if (!ImagerFG.IsMergedDevice) {
							Module1.Sleep(1000);
							FreeImager(true);
							ImagerMerger.SetConfig(Conf.Merging.Device);
							SelectVideoDevice_Merged();
						}	else {
							// Umschaltung gleicher Konfiguration von MI auf genau selbiges
							ImagerMerger.SetConfig(null);
							IsMergingConfigPendingTimer = SetOccasionalTimer(2.0);
							ImagerMerger.SetConfig(Conf.Merging.Device);
						}
					} else {
						ImagerMerger.SetConfig(Conf.Merging.Device);
					}
				}

				// ForceUpdateUsermode refreshes the user mode even when it is unchanged.
				if ((Appl.Main.Mode != oldMode) || ForceUpdateUsermode) {
					UpdateUserMode();
					if (Appl.Main.Mode == ConfigAppl.UserMode.Tablet) {
						MessageTouchOrTablet();
					}
				}

				if (ImagerFG.IsPreviewingOrCapturing && Conf.Settings.Focusmotor.Prio == ConfigConf.FocusmotorCfg.Priority.Layout &&
					ImagerFG.IsXI) {
					// The stored focus position is clamped to 0..1, with non-positive values
					// giving 0. For example, 1.4 gives 1.0, 0.3 stays 0.3 and -0.2 gives 0.
					double focusDist = 0;
					if (!(Conf.Settings.Focusmotor.Pos < 1.0) || (Conf.Settings.Focusmotor.Pos > 0)) {
						focusDist = (Conf.Settings.Focusmotor.Pos < 1.0) ? Conf.Settings.Focusmotor.Pos : 1.0;
					}
					toolDist.FocusPos = focusDist;
				}
			}

			// While the imager is active, the check is queued through BeginInvoke to run after the
			// current message. Otherwise it is only flagged as pending.
			if (CheckImageSubstraction) {
				if (ImagerFG != null && ImagerFG.IsDoingAnything) {
					BeginInvoke(new EventHandler(Invoke_PendingCheckImageSubstraction));
				}	else {
					CheckImageSubstractionPending = true;
				}
			}

			if (!IsMergedInstance) {
				Report("#EP#Merger#1#Merger_5", new object[0]);
			}
		}

		private void LoadConfig([MarshalAs(UnmanagedType.I1)] bool ForceUpdateUsermode,
			                      [MarshalAs(UnmanagedType.I1)] bool CheckImageSubstraction,
			                      [MarshalAs(UnmanagedType.I1)] bool LoadMergedInstancesIfExist)
		{
			LoadConfig(ConfigPath, "CurrentL", Appl.Main.IsLandscape, ForceUpdateUsermode, CheckImageSubstraction,
			           LoadMergedInstancesIfExist, false);
		}

		// MEMO: Kommando zum Setup der Hilfe-Menüeinträge
		private void LoadHelpLink()
		{
			// SetHelpURL runs before the search, so it also runs when the anchor item is absent.
			Corporate.CorporateInfo corporate = new Corporate.CorporateInfo();
			SetHelpURL(corporate);
			// New entries go directly after MenuItem_Help_Config. If that item is not in the menu,
			// ix is -1 and nothing is inserted.
			int ix= MenuItem_Help.DropDownItems.IndexOf(MenuItem_Help_Config);
			int i, j;
			if (ix >= 0) {
				++ix;
				// GetHelperLink is called with increasing indices until it returns null. ix is the
				// next insertion slot, and j trails it by one so that it points at the item just
				// inserted. Example: anchor at 3 gives ix=4 and j=3; the first link goes in at 4,
				// then ix becomes 5 and j becomes 4.
				for (i= 0, j= ix -1; ; ++i) {
					Corporate.NamedLink link= corporate.GetHelperLink(i);
					if (link == null) {
						break;
					}
					else {
						MenuItem_Help.DropDownItems.Insert(ix, new ToolStripMenuItem(link.Name));
						++ix;
						++j;
						MenuItem_Help.DropDownItems[j].Tag= link;
						switch (link.Type) {
							case Corporate.LinkType.local:
								// A local link is visible only if its path exists either as given
								// or relative to the executable's directory. URL links are always
								// visible, and other types keep their default visibility.
								MenuItem_Help.DropDownItems[j].Visible= Directory.Exists(link.Path) || Directory.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), link.Path));
								break;
							case Corporate.LinkType.URL:
								MenuItem_Help.DropDownItems[j].Visible= true;
								break;
						}
						// Each item keeps its NamedLink in Tag for OnClick_HelperLink.
						MenuItem_Help.DropDownItems[j].Click += OnClick_HelperLink;
					}
				}
			}
		}

		private void LoadLayoutFromConfig()
		{
			// The layout stored for the current orientation is re-applied only if it has at least
			// one content.
			OptWinFormsUI.Layout.LayoutObject layout= Appl.Main.IsLandscape ? Conf.Main.LayoutLandscape : Conf.Main.LayoutPortrait;
			if ((layout != null) && (layout.Contents != null) && (layout.Contents.Length > 0)) {
				try {
					dockPanel.SuspendLayout(true);

					CloseAllContents();
					dockPanel.LoadFromLayoutObject(layout, deserializeDockContent);

					dockPanel.ResumeLayout(true, true);
				} catch (System.Exception) {
					dockPanel.ResumeLayout(true, true);
					// After a failed load, the main content is re-docked as the document if it
					// ended up detached.
					if (mainDockContent.DockPanel == null) {
						mainDockContent.Show(dockPanel, DockState.Document);
					}
				}
			}
			// Toolbar alignment is applied whether or not a layout was loaded.
			LoadToolbarAlignment();
		}

    [return: MarshalAs(UnmanagedType.I1)]
		private bool CheckExtComm_While_LoadLayout(ConfigConf.ExternalCommunicationSection EC)
		{
			// The prompt appears only when the previous mode was not Off and differs from the
			// newly loaded one. Answering Yes restores the previous section and returns true.
			if (EC.Mode != ConfigConf.ExternalCommunicationMode.Off && EC.Mode != Conf.ExtComm.Mode && 
          (new FormMessage (rm, rm.GetString("Str_MsgKeepExternalCommunication"), MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, 
                                           null, true, Appl.Messages.MsgKeepExternalCommunication).ShowMessage(this, true) == DialogResult.Yes)) {
				Conf.ExtComm = EC;
				return true;
			}
			return false;
		}

		private void CopyConfig(string SourceDir, string SourceName, string DestDir, string DestName)
		{
			// Both halves of a layout are copied under the new name: the .xml config and the
			// LayoutExtension file.
			ConfigFile.ConfigBase.CopyFile(Path.Combine(SourceDir, SourceName + ".xml"),  Path.Combine(DestDir, DestName + ".xml"));
			ConfigFile.ConfigBase.CopyFile(Path.Combine(SourceDir, SourceName + LayoutExtension), Path.Combine(DestDir, DestName + LayoutExtension));
		}

		private void DeleteConfig(string Path, string Name)
		{
			string Filename= System.IO.Path.Combine(Path, Name + LayoutExtension);
			if (File.Exists(Filename)) {
				File.Delete(Filename);
			}
			// The .xml name comes from replacing the extension of the layout file name. Only
			// deleting the .xml triggers the "deleted" notification.
			Filename= System.IO.Path.ChangeExtension(Filename, ".xml");
			if (File.Exists(Filename)) {
				File.Delete(Filename);
				Notifier(rm, "Str_LayoutDeleted", new object[] { Name });
			}
		}

		// Prüfung muss mit beiden Konfigurationsdateien scheitern
		[return: MarshalAs(UnmanagedType.I1)]
		private bool ConfigExists(string Path, string Name, [MarshalAs(UnmanagedType.I1)] bool CheckAllFiles)
		{
			string Filename1 = System.IO.Path.Combine(Path, Name + LayoutExtension);
			string Filename2 = System.IO.Path.Combine(Path, Name + ".xml");
			// With CheckAllFiles, both files must exist. Without it, either one is enough, and
			// false comes only when both are missing.
			if (CheckAllFiles) {
				if (File.Exists(Filename1) && File.Exists(Filename2)) {
					return true;
				}
				return false;
			}	else {
				if (!File.Exists(Filename1) && !File.Exists(Filename2)) {
					return false;
				}
			}
			return true;
		}

		private void ChangeTemperatureUnit(Temperature.TUnit TempUnit)
		{
			// ConfigChanged runs after the new unit is stored so that listeners read it.
			Appl.Settings.TemperatureUnit= TempUnit;
			ConfigChanged(this, true, true);
		}

		private void Check_HidingToolsOfLayout()
		{
			DordeLio.ConfigConf.Config conf;
			// Tools are hidden for the linescanner sighting view with HideAllTools, for a valid
			// ClippingControl, or when embedded.
			bool hidingTools = (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.HideAllTools) || (Conf.Settings.ClippingControl != null && Conf.Settings.ClippingControl.Valid) || IsEmbedded;

			if (hidingTools) {
				// HideTools or ShowHiddenTools runs only on a change of the HiddenToolWindows
				// flag, so repeated calls do nothing while the state already matches.
				if (!Conf.HiddenToolWindows) {
					(conf= Conf).HiddenToolWindows= true;
					HideTools(true);
				}
			}
			else {
				if (Conf.HiddenToolWindows) {
					(conf= Conf).HiddenToolWindows= false;
					ShowHiddenTools();
				}
			}
		}

		// MEMO: Zusätzlicher Defaultname
		// #MEASURINGOBJECTS
		private void SetMeasuringObjectsDefaultNames()
		{
			// Only null names are filled, using the 1-based index. Objects[0] becomes the "Area"
			// resource text followed by " 1", and names already set are kept.
			if (Conf != null) {
				for (int i = 0; i < Conf.Measuring.Objects.Length; ++i) {
					if (Conf.Measuring.Objects[i].Name == null) {
						Conf.Measuring.Objects[i].Name = string.Format("{0} {1}", rm.GetString("Area"), i+1);
					}
				}
			}
		}

		// Hilfsfunktion zum Layout-laden (.NET-Framework 1.1)
		private IDockContent GetContentFromPersistString(string persistString)
		{
			// Each persisted string is compared with a tool's runtime type name, and the first
			// match in this order wins.
			if (persistString == mainDockContent.GetType().ToString()) {
				return mainDockContent;
			}
			else if (persistString == toolReferenceBar.GetType().ToString()) {
				return toolReferenceBar;
			}
			else if (persistString == toolHistogram.GetType().ToString()) {
				return toolHistogram;
			}
			else if (persistString == toolHistory.GetType().ToString()) {
				return toolHistory;
			}
			else if (persistString == toolEventGrabber.GetType().ToString()) {
				return toolEventGrabber;
			}
			else if (persistString == toolControl.GetType().ToString()) {
				return toolControl;
			}
			else if (persistString == toolDebugReport.GetType().ToString()) {
				return toolDebugReport;
			}
			else if (persistString == toolTempTable.GetType().ToString()) {
				return toolTempTable;
			}
			else if (persistString == toolFlagCheck.GetType().ToString()) {
				return toolFlagCheck;
			}
			else if (persistString == toolDist.GetType().ToString()) {
				return toolDist;
			}
			else if (persistString == toolDigitalArea.GetType().ToString()) {
				return toolDigitalArea;
			}
			else if (persistString == toolDigitalCursor.GetType().ToString()) {
				return toolDigitalCursor;
			}
			else if (persistString == toolDigitalFlow.GetType().ToString()) {
				return toolDigitalFlow;
			}
			else if (persistString == toolGPS.GetType().ToString()) {
				return toolGPS;
			}
			else if (persistString == toolMerger.GetType().ToString()) {
				return toolMerger;
			}
			else if (persistString == toolPIF.GetType().ToString()) {
				return toolPIF;
			}
			else if (persistString == toolTempProfileH.GetType().ToString()) {
				return toolTempProfileH;
			}
			else if (persistString == toolTempProfileV.GetType().ToString()) {
				return toolTempProfileV;
			}
			else if (persistString == toolTempTimeDiagram.GetType().ToString()) {
				return toolTempTimeDiagram;
			}
			else if (persistString == tool3DChart.GetType().ToString()) {
				return tool3DChart;
			}
			else if (persistString == toolPerfCheck.GetType().ToString()) {
				return toolPerfCheck;
			}
			else if (persistString == toolGraph.GetType().ToString()) {
				return toolGraph;
			}
			else if (persistString == toolVisVideo.GetType().ToString()) {
				return toolVisVideo;
			}
			else if (persistString == toolKeys.GetType().ToString()) {
				return toolKeys;
			}
			else if (persistString == toolEventProtocol.GetType().ToString()) {
				return toolEventProtocol;
			}

			else if (persistString == "DordeLio.ToolTempProfile") {
				return toolTempProfileH; // Altlast aus älteren Versionen
			}
			// Unknown strings resolve to toolDigitalArea, so a non-null content is always
			// returned.
			return toolDigitalArea; // Mit dieser Zuordnung kann kein Fehler passieren!
		}

		// Beim Layout-Load: Alle toolXX.DockPanel der geschlossenen Tools löschen.
		// Die Tools sind bestehen weiter. Geladene Positionen werden bei Wiederanzeige jedoch neu zugewiesen.
		// Notwendig, weil der Layout-Loader die Tools nach bekannter Lage zuweist.
		// => Prüfung / Test auch mit einzelnen, angezeigten Tools
		private void CloseAllContents()
		{
			// Hidden tools are hidden without storing, and the flag is reset, so a freshly loaded
			// layout starts with no tool marked hidden.
			Conf.HiddenToolWindows = false;
			HideTools(false);
			// The main document content is detached along with every tool.
			mainDockContent.DockPanel = null;
			toolReferenceBar.DockPanel = null;
			toolHistogram.DockPanel = null;
			toolHistory.DockPanel = null;
			toolEventGrabber.DockPanel = null;
			toolDist.DockPanel = null;
			toolControl.DockPanel = null;
			toolDebugReport.DockPanel = null;
			toolTempTable.DockPanel = null;
			toolFlagCheck.DockPanel = null;
			toolDigitalArea.DockPanel = null;
			toolDigitalCursor.DockPanel = null;
			toolDigitalFlow.DockPanel = null;
			toolGPS.DockPanel = null;
			toolMerger.DockPanel= null;
			toolPIF.DockPanel = null;
			toolTempProfileH.DockPanel = null;
			toolTempProfileV.DockPanel = null;
			toolTempTimeDiagram.DockPanel = null;
			tool3DChart.DockPanel = null;
			toolPerfCheck.DockPanel = null;
			toolGraph.DockPanel= null;
			toolVisVideo.DockPanel= null;
			toolKeys.DockPanel = null;
			toolEventProtocol.DockPanel = null;
		}

		// Tools verstecken
		// Das ControllingTool bleibt dabei sichtbar, sonst läßt sich der Fokusmotor nicht steuern.
		private void HideTools([MarshalAs(UnmanagedType.I1)] bool Store)
		{
			// Store=true hides through HideExt and false through Hide. Only tools currently
			// attached to a dock panel are touched.
			if (Store) {
				if (toolReferenceBar.DockPanel != null) {
					toolReferenceBar.HideExt();
				}

				if (toolHistogram.DockPanel != null) {
					toolHistogram.HideExt();
				}

				if (toolHistory.DockPanel != null) {
					toolHistory.HideExt();
				}

				if (toolEventGrabber.DockPanel != null) {
					toolEventGrabber.HideExt();
				}

				if (toolDist.DockPanel != null) {
					toolDist.HideExt();
				}

				if (toolControl != null && toolControl.DockPanel != null) {
					toolControl.HideExt();
				}

				if (toolDebugReport != null && toolDebugReport.DockPanel != null) {
					toolDebugReport.HideExt();
				}

				if (toolTempTable != null && toolTempTable.DockPanel != null) {
					toolTempTable.HideExt();
				}

				if (toolFlagCheck != null && toolFlagCheck.DockPanel != null) {
					toolFlagCheck.HideExt();
				}

				if (toolDigitalArea.DockPanel != null) {
					toolDigitalArea.HideExt();
				}

				// The cast makes the call use HideExt as declared on ToolDigital.
				if (toolDigitalCursor.DockPanel != null) {
					((ToolDigital)toolDigitalCursor).HideExt();
				}

				if (toolDigitalFlow.DockPanel != null) {
					toolDigitalFlow.HideExt();
				}

				if (toolGPS.DockPanel != null) {
					toolGPS.HideExt();
				}

				if (toolMerger.DockPanel != null) {
					toolMerger.HideExt();
				}

				if (toolPIF.DockPanel != null) {
					toolPIF.HideExt();
				}

				if (toolTempProfileH.DockPanel != null) {
					toolTempProfileH.HideExt();
				}

				if (toolTempProfileV.DockPanel != null) {
					toolTempProfileV.HideExt();
				}

				if (toolTempTimeDiagram.DockPanel != null) {
					toolTempTimeDiagram.HideExt();
				}

				if (tool3DChart.DockPanel != null) {
					tool3DChart.HideExt();
				}

				if (toolPerfCheck.DockPanel != null) {
					toolPerfCheck.HideExt();
				}

				if (toolGraph.DockPanel != null) {
					toolGraph.HideExt();
				}

				if (toolVisVideo.DockPanel != null) {
					toolVisVideo.HideExt();
				}

				if (toolKeys.DockPanel != null) {
					toolKeys.HideExt();
				}

				if (toolEventProtocol.DockPanel != null) {
					toolEventProtocol.HideExt();
				}
			}	else {
				// MEMO: Verworfen. Tools mit HideExt() verstecken, damit beim Programmstart die Configs geladen
				// werden, so daß der mitkompilierte FCM-Workarrount für CreateControl() nicht "feiert".
				if (toolReferenceBar.DockPanel != null) {
					toolReferenceBar.Hide();
				}

				if (toolHistogram.DockPanel != null) {
					toolHistogram.Hide();
				}

				if (toolHistory.DockPanel != null) {
					toolHistory.Hide();
				}

				if (toolEventGrabber.DockPanel != null) {
					toolEventGrabber.Hide();
				}

				if (toolDist.DockPanel != null) {
					toolDist.Hide();
				}

				if (toolControl != null && toolControl.DockPanel != null) {
					toolControl.Hide();
				}

				if (toolDebugReport != null && toolDebugReport.DockPanel != null) {
					toolDebugReport.Hide();
				}

				if (toolTempTable != null && toolTempTable.DockPanel != null) {
					toolTempTable.Hide();
				}

				if (toolFlagCheck != null && toolFlagCheck.DockPanel != null) {
					toolFlagCheck.Hide();
				}

				if (toolDigitalArea.DockPanel != null) {
					toolDigitalArea.Hide();
				}

				if (toolDigitalCursor.DockPanel != null) {
					toolDigitalCursor.Hide();
				}

				if (toolDigitalFlow.DockPanel != null) {
					toolDigitalFlow.Hide();
				}

				if (toolGPS.DockPanel != null) {
					toolGPS.Hide();
				}

				if (toolMerger.DockPanel != null) {
					toolMerger.Hide();
				}

				if (toolPIF.DockPanel != null) {
					toolPIF.Hide();
				}

				if (toolTempProfileH.DockPanel != null) {
					toolTempProfileH.Hide();
				}

				if (toolTempProfileV.DockPanel != null) {
					toolTempProfileV.Hide();
				}

				if (toolTempTimeDiagram.DockPanel != null) {
					toolTempTimeDiagram.Hide();
				}

				if (tool3DChart.DockPanel != null) {
					tool3DChart.Hide();
				}

				if (toolPerfCheck.DockPanel != null) {
					toolPerfCheck.Hide();
				}

				if (toolGraph.DockPanel != null) {
					toolGraph.Hide();
				}

				if (toolVisVideo.DockPanel != null) {
					toolVisVideo.Hide();
				}

				if (toolKeys.DockPanel != null) {
					toolKeys.Hide();
				}

				if (toolEventProtocol.DockPanel != null) {
					toolEventProtocol.Hide();
				}
			}

			// Enabling runs after either branch to refresh the UI state.
			Enabling();
			return;
		}
	}
}
