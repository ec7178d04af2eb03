/*
 * Form startup and the handlers behind the File, Tools, View, Devices and Options menus, kept in
 * one part of the main form. Most View handlers flip a flag in Conf.Settings or
 * Conf.Measuring.DisplayOverVideo and then call Enabling. Tool-window handlers show a dock
 * content, either back in its dock panel or as a new floating window. FormMain_Shown records how
 * many items the Tools, Devices and Language menus hold at that moment. The dropdown-opening
 * handlers later enable or disable only the items at or beyond those recorded positions.
 * Reference-bar threshold changes feed the isotherms, the palette and, if bound, the alarm limits
 * of the standard measuring object.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.IO;

using DordeLio.ConfigConf;
using OptWinFormsUI;
using WeifenLuo.WinFormsUI.Docking;

using DordeLio.FilterGraph;

using DordeLio.FastWebserver;

namespace DordeLio 
{
	public partial class FormMain : Form , IWin32Window
	{
		/// <summary>
		/// UpdateSplash runs before each startup step: restoring the window position, then loading
		/// the tool strips, then contacting the monitoring window.
		/// </summary>
		private unsafe void FormMain_Load(object sender, EventArgs e)
		{
			UpdateSplash();

			LoadPosition();
			
			UpdateSplash();
	
			LoadToolStrips();

			UpdateSplash();
			// A message goes out only when a monitoring window handle is known; this form's handle
			// is the last argument, narrowed to int.
			if (hWndMonitorAppl != null)
			{
				int i = this.Handle.ToInt32();
				Program.SendMessageA(hWndMonitorAppl, (uint) 1024, (uint) 100, i);
			}
		}


		/// <summary>
		/// Runs once the form is first visible, after Load has restored the position and tool
		/// strips.
		/// </summary>
		private void FormMain_Shown(object sender, EventArgs e)
		{
			SetTitle();

			// These counts are taken before any runtime items are appended. Entries added later
			// sit at indices at or above these values, which is where the dropdown-opening
			// handlers start their enable/disable loops.
			RunTimeOptionsIndex = MenuItem_Tools.DropDown.Items.Count;
			RunTimeDevicesIndex = MenuItem_Devices.DropDown.Items.Count;
			RunTimeLanguagesIndex = MenuItem_Tools_Language.DropDown.Items.Count;

			DoInit = true;
			timerOccasional.Enabled = true;

			// The panel's top-left corner, converted to screen coordinates, decides which monitor
			// index is stored for the video panel.
			Point p = new Point(0, 0);
			Point ScreenPoint = VideoPanel.PointToScreen(p);
			MonitorIndexOfVideoPanel = Program.GetScreenIndex(ScreenPoint);
			
			// Set last, after the title, the menu indices, the timer and the monitor index are in
			// place.
			IsShown = true;
		}

		#region ===============================================  'File' menu

		private void OnClicked_FileExit(object sender, EventArgs e)
		{
			Application.Exit();
		}

		#endregion
		#region ===============================================  'Tools' menu

		/// <summary>
		/// Stores both thresholds in the config and applies them to graph 0. Graph 1 gets the same
		/// values only when a secondary graph is in use. The thresholds may then also become alarm
		/// limits.
		/// </summary>
		private void toolRefBar_OnThresholdsChanged(float Threshold1, float Threshold2)
		{
			Conf.Settings.ExtColors.Threshold1 = Threshold1;
			Conf.Settings.ExtColors.Threshold2 = Threshold2;
			
			ImagerFG.SetIsothermes(0, Threshold1, Threshold2);
			SetPalette(0, false);

			if (ImagerFG.UseSecondaryGraph)
			{
				ImagerFG.SetIsothermes(1, Threshold1, Threshold2);
				SetPalette(1, false);
			}

			if (Conf.Measuring.StandardMeasuringObject >= 0)
			{
				MeasuringAlarms Alarms = null;

				// StandardMeasuringObject indexes Objects first; larger values select CalcObjects
				// with an offset of Objects.Length + 1. With 4 Objects, index 5 gives -1 - 4 + 5 =
				// 0, which is CalcObjects[0]. Index 4 gives -1, so no alarms are found and nothing
				// changes.
				int Index = Conf.Measuring.StandardMeasuringObject;
				if (Index < Conf.Measuring.Objects.Length)
					Alarms = Conf.Measuring.Objects[Index].Alarms;
				else
				{
					Index = -1 - Conf.Measuring.Objects.Length + Index;
					if (Index >= 0 && Index < Conf.Measuring.CalcObjects.Length)
						Alarms = Conf.Measuring.CalcObjects[Index].Alarms;
				}				
				if (Alarms != null)
				{
					// Threshold1 becomes the high alarm and Threshold2 the low alarm, but only
					// where the matching Bind flag is set. Both values are compared as double
					// before being written. The method returns early unless at least one bound
					// limit actually changed, so the measure areas and the digital flow refresh
					// only on a real change.
					bool Changed = false;
					if (Conf.Settings.ExtColors.BindToHiAlarm)
					{
						if ((double) Alarms.TempAlarmHi != (double) Threshold1)
						{
							Alarms.TempAlarmHi = Threshold1;
							Changed = true;
						}
					} 
					if (Conf.Settings.ExtColors.BindToLoAlarm)
					{
						if ((double) Alarms.TempAlarmLo != (double) Threshold2)
							Alarms.TempAlarmLo = Threshold2;
						else if (!Changed)
							return;
					}
					else if (!Changed)
						return;

					// Refreshes the measure areas and the digital flow window so they show the new
					// alarm limits.
					UpdateMeasureAreas(false, false, false, true, false);
					UpdateToolDigitalFlow(false);
				}
			}
		}

		#endregion
		#region ===============================================  'View' menu

		#region ----------------------------------------------- View -> Tools (columns)

		private void MenuItem_View_CloseAllTools_Click(object sender, System.EventArgs e)
		{
			HideTools(false);
		}



		/// <summary>
		/// Same pattern for each docked tool: if the content is already attached to a dock panel,
		/// Show(dockPanel) brings it back there. On first use it opens as a floating window
		/// instead.
		/// </summary>
		private void MenuItem_View_ReferenceBar_Click(object sender, System.EventArgs e)
		{
			if (toolReferenceBar.DockPanel != null)
				toolReferenceBar.Show(dockPanel);
			else 
				toolReferenceBar.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_Histogram_Click(object sender, System.EventArgs e)
		{
			if (toolHistogram.DockPanel != null)
				toolHistogram.Show(dockPanel);
			else 
				toolHistogram.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_AlarmHold_Click(object sender, System.EventArgs e)
		{
			if (toolEventGrabber.DockPanel != null)
				toolEventGrabber.Show(dockPanel);
			else 
				toolEventGrabber.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_History_Click(object sender, System.EventArgs e)
		{
			if (toolHistory.DockPanel != null)
				toolHistory.Show(dockPanel);
			else 
				toolHistory.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_Distance_Click(object sender, System.EventArgs e)
		{
			if (toolDist.DockPanel != null)
				toolDist.Show(dockPanel);
			else 
				toolDist.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_VisVideo_Click(object sender, System.EventArgs e)
		{
			if (toolVisVideo.DockPanel != null)
				toolVisVideo.Show(dockPanel);
			else 
				toolVisVideo.Show(dockPanel, DockState.Float);
		}

		/// <summary>
		/// Same show-or-float rule as the other column tools.
		/// </summary>
		private void MenuItem_View_3DChart_Click(object sender, System.EventArgs e)
		{

			if (tool3DChart.DockPanel != null)
				tool3DChart.Show(dockPanel);
			else 
				tool3DChart.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_PerfCheck_Click(object sender, EventArgs e)
		{
			if (toolPerfCheck.DockPanel != null)
				toolPerfCheck.Show(dockPanel);
			else 
				toolPerfCheck.Show(dockPanel, DockState.Float);

		}

		private void MenuItem_View_Graph_Click(object sender, EventArgs e)
		{
			if (toolGraph.DockPanel != null)
				toolGraph.Show(dockPanel);
			else 
				toolGraph.Show(dockPanel, DockState.Float);
		}


		#endregion
		#region ----------------------------------------------- View -> Tools (others)

		/// <summary>
		/// toolControl is null-checked first. On first show it floats in a fixed 380 by 400
		/// rectangle offset 20 pixels right and down from the form's own location.
		/// </summary>
		private void MenuItem_View_Control_Click(object sender, System.EventArgs e)
		{			
			if (toolControl != null)
			{
				if (toolControl.DockPanel != null)
					toolControl.Show(dockPanel);
				else
					toolControl.Show(dockPanel, new Rectangle(Location.X+20, Location.Y+20, 380, 400));
			}
		}

		/// <summary>
		/// Same null check and fixed floating rectangle as the control window.
		/// </summary>
		private void MenuItem_View_DebugReport_Click(object sender, System.EventArgs e)
		{			
			if (toolDebugReport != null)
			{
				if (toolDebugReport.DockPanel != null)
					toolDebugReport.Show(dockPanel);
				else
					toolDebugReport.Show(dockPanel, new Rectangle(Location.X+20, Location.Y+20, 380, 400));
			}
		}

		/// <summary>
		/// Null-checked like the other tools in this group, but it floats with the dock library's
		/// default placement rather than a fixed rectangle.
		/// </summary>
		private void MenuItem_View_TempTable_Click(object sender, System.EventArgs e)
		{			
			if (toolTempTable != null)
			{
				if (toolTempTable.DockPanel != null)
					toolTempTable.Show(dockPanel);
				else 
					toolTempTable.Show(dockPanel, DockState.Float);
			}
		}

		/// <summary>
		/// Null-checked and floated with default placement, like the temperature table.
		/// </summary>
		private void MenuItem_View_FlagCheck_Click(object sender, EventArgs e)
		{
			if (toolFlagCheck != null)
			{
				if (toolFlagCheck.DockPanel != null)
					toolFlagCheck.Show(dockPanel);
				else 
					toolFlagCheck.Show(dockPanel, DockState.Float);
			}
		}

		#endregion
		#region ----------------------------------------------- View -> Tools (digital)

		/// <summary>
		/// Digital tools use the same show-or-float rule, without a null check.
		/// </summary>
		private void MenuItem_View_DigitalArea_Click(object sender, System.EventArgs e)
		{
			if (toolDigitalArea.DockPanel != null)
				toolDigitalArea.Show(dockPanel);
			else 
				toolDigitalArea.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_DigitalCursor_Click(object sender, System.EventArgs e)
		{
			if (toolDigitalCursor.DockPanel != null)
				toolDigitalCursor.Show(dockPanel);
			else 
				toolDigitalCursor.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_DigitalFlow_Click(object sender, System.EventArgs e)
		{
			if (toolDigitalFlow.DockPanel != null)
				toolDigitalFlow.Show(dockPanel);
			else 
				toolDigitalFlow.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_GPS_Click(object sender, System.EventArgs e)
		{
			if (toolGPS.DockPanel != null)
				toolGPS.Show(dockPanel);
			else 
				toolGPS.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_MergedDevice_Click(object sender, System.EventArgs e)
		{
			if (toolMerger.DockPanel != null)
				toolMerger.Show(dockPanel);
			else 
				toolMerger.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_PIF_Click(object sender, System.EventArgs e)
		{
			if (toolPIF.DockPanel != null)
				toolPIF.Show(dockPanel);
			else 
				toolPIF.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_TempProfileH_Click(object sender, System.EventArgs e)
		{
			if (toolTempProfileH.DockPanel != null)
				toolTempProfileH.Show(dockPanel);
			else 
				toolTempProfileH.Show(dockPanel, DockState.Float);
		}

		private void MenuItem_View_TempProfileV_Click(object sender, System.EventArgs e)
		{
			if (toolTempProfileV.DockPanel != null)
				toolTempProfileV.Show(dockPanel);
			else 
				toolTempProfileV.Show(dockPanel, DockState.Float);
		}

		/// <summary>
		/// After showing, the diagram is refreshed with true and Enabling runs, so the window is
		/// not left with stale content.
		/// </summary>
		private void MenuItem_View_TempTimeDiagram_Click(object sender, System.EventArgs e)
		{
			if (toolTempTimeDiagram.DockPanel != null)
				toolTempTimeDiagram.Show(dockPanel);
			else 
				toolTempTimeDiagram.Show(dockPanel, DockState.Float);

			UpdateTempTimeDiagram(true);
			Enabling();
		}

		#endregion
		#region ----------------------------------------------- View -> Tools (IR GrInt)

		/// <summary>
		/// Same show-or-float rule as the other docked tools.
		/// </summary>
		private void MenuItem_View_Keys_Click(object sender, System.EventArgs e)
		{
			if (toolKeys.DockPanel != null)
				toolKeys.Show(dockPanel);
			else 
				toolKeys.Show(dockPanel, DockState.Float);
		}
		#endregion
		#region ----------------------------------------------- View -> Tools (protocol)

		/// <summary>
		/// Same show-or-float rule as the other docked tools.
		/// </summary>
		private void MenuItem_View_EventProtocol_Click(object sender, EventArgs e)
		{
			if (toolEventProtocol.DockPanel != null)
				toolEventProtocol.Show(dockPanel);
			else 
				toolEventProtocol.Show(dockPanel, DockState.Float);

		}

		#endregion
		#region ----------------------------------------------- View -> Layout

		/// <summary>
		/// Layout handlers only delegate. Load and Save pass the sender through
		/// GetToolStripComboBox, so what they work on depends on the control that raised the click.
		/// Standard and Delete ignore the sender.
		/// </summary>
		private void MenuItem_View_Layout_Standard_Click(object sender, System.EventArgs e)
		{
			Config_Standard_Click();
		}

		private void MenuItem_View_Layout_Load_Click(object sender, System.EventArgs e)
		{
			Config_Load_Click(GetToolStripComboBox(sender));
		}

		private void MenuItem_View_Layout_Save_Click(object sender, System.EventArgs e)
		{
			Config_Save_Click(GetToolStripComboBox(sender));
		}

		private void MenuItem_View_Layout_Delete_Click(object sender, System.EventArgs e)
		{
			Config_Delete_Click();
		}

		/// <summary>
		/// Saves the current configuration through SaveConfig.
		/// </summary>
		private void MenuItem_Tool_SaveCurrentConf_Click(object sender, System.EventArgs e)
		{
			SaveConfig();
		}


        /// <summary>
        /// Import and Export share one routine and differ only in the FormImpExpLayouts.Mode value
        /// passed.
        /// </summary>
        private void MenuItem_View_Layout_Import_Click(object sender, EventArgs e)
        {
			ConfigImportExport(FormImpExpLayouts.Mode.Import);
        }

        private void MenuItem_View_Layout_Export_Click(object sender, EventArgs e)
        {
			ConfigImportExport(FormImpExpLayouts.Mode.Export);
        }

		#endregion
		#region ----------------------------------------------- View -> Miscellaneous

		/// <summary>
		/// Fullscreen and fusion are toggled by their own routines; no Conf flag is flipped here.
		/// </summary>
		private void MenuItem_View_Fullscreen_Click(object sender, System.EventArgs e)
		{
			ToggleFullscreen();
		}

		private void MenuItem_View_Fusion_Click(object sender, EventArgs e)
		{
			ToggleFusion();
		}

		/// <summary>
		/// These toggles only invert a stored setting and then call Enabling, so the setting and
		/// the UI are updated together on each click.
		/// </summary>
		private void MenuItem_View_AlwaysOnTop_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.AlwaysOnTop = !Conf.Settings.AlwaysOnTop;

			Enabling();
		}

		private void MenuItem_View_TitleBar_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.ShowTitleBar = !Conf.Settings.ShowTitleBar;
			
			Enabling();
		}

		private void MenuItem_View_MenuBar_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.ShowMenuBar = !Conf.Settings.ShowMenuBar;
			
			Enabling();
		}

		private void MenuItem_View_ToolBar_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.ShowToolBar = !Conf.Settings.ShowToolBar;
			
			Enabling();
		}

		private void MenuItem_View_StatusBar_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.ShowStatusBar = !Conf.Settings.ShowStatusBar;
			
			Enabling();
		}

		private void MenuItem_View_TempRangeBar_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.ShowTempRangeBar = !Conf.Settings.ShowTempRangeBar;
			
			Enabling();
		}

		private void MenuItem_View_ZoomBars_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.ShowZoomBars = !Conf.Settings.ShowZoomBars;
			
			Enabling();
		}

		private void MenuItem_View_Rulers_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.ShowRulers = !Conf.Settings.ShowRulers;
			
			Enabling();
		}

		/// <summary>
		/// Show-all and hide-all differ only in the flag passed to ShowAllBars.
		/// </summary>
		private void MenuItem_View_ShowAllBars_Click(object sender, EventArgs e)
		{
			ShowAllBars(true);
		}


		private void MenuItem_View_HideAllBars_Click(object sender, EventArgs e)
		{
			ShowAllBars(false);
		}


		#endregion
		#region ----------------------------------------------- View -> Image Information (free items)

		/// <summary>
		/// Image-information toggles flip a DisplayOverVideo flag and then call Enabling.
		/// </summary>
		private void MenuItem_View_ImageInformation_TempAtCursor_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.ShowTempAtCursor = !Conf.Measuring.DisplayOverVideo.ShowTempAtCursor;
			
			Enabling();
		}

		/// <summary>
		/// Profile 1 is element 0 of the TempProfile array. A null array or a null entry makes the
		/// click do nothing. After the flip, the canvases re-check what they draw before Enabling
		/// runs.
		/// </summary>
		private void MenuItem_View_ImageInformation_TempProfile1_Click(object sender, System.EventArgs e)
		{
			TTempProfile TempProfile;
			TTempProfile[] TempProfileArray = Conf.Measuring.DisplayOverVideo.TempProfile;
			if (TempProfileArray == null)
				return;

			TempProfile = TempProfileArray[0];
			if (TempProfile == null)
				return;
				
			TempProfile.ShowInImage = !TempProfile.ShowInImage;
			
			AllVideoCanvas_CheckDrawing();
			Enabling();
		}

		/// <summary>
		/// Profile 2 is element 1; the same null checks apply, and the array needs at least two
		/// elements.
		/// </summary>
		private void MenuItem_View_ImageInformation_TempProfile2_Click(object sender, System.EventArgs e)
		{
			TTempProfile TempProfile;
			TTempProfile[] TempProfileArray = Conf.Measuring.DisplayOverVideo.TempProfile;
			if (TempProfileArray == null)
				return;

			TempProfile = TempProfileArray[1];
			if (TempProfile == null)
				return;
				
			TempProfile.ShowInImage = !TempProfile.ShowInImage;
			
			AllVideoCanvas_CheckDrawing();
			Enabling();
		}

		/// <summary>
		/// Plain toggle of the measure-area overlay.
		/// </summary>
		private void MenuItem_View_ImageInformation_MeasureArea_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.ShowMeasureArea = !Conf.Measuring.DisplayOverVideo.ShowMeasureArea;
			
			Enabling();
		}

		private void MenuItem_View_ImageInformation_TempAtMeasureArea_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.ShowTempAtMeasureArea = !Conf.Measuring.DisplayOverVideo.ShowTempAtMeasureArea;
			
			Enabling();
		}

		/// <summary>
		/// Plain toggle of the measure-area mode display.
		/// </summary>
		private void MenuItem_View_ImageInformation_ModeOfMeasureArea_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.ShowModeOfMeasureArea = !Conf.Measuring.DisplayOverVideo.ShowModeOfMeasureArea;
			
			Enabling();
		}

		/// <summary>
		/// With fusion enabled only Enabling runs. Otherwise ConfigChanged is raised with (this,
		/// false, true) after the flag flips.
		/// </summary>
		private void MenuItem_View_ImageInformation_IRrect_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.ShowIRrect = !Conf.Measuring.DisplayOverVideo.ShowIRrect;

			if (Conf.Settings.Fusion.Enable)
				Enabling();
			else
				ConfigChanged(this, false, true);
		}

		/// <summary>
		/// Date/time and GPS data are mutually exclusive. Turning date/time on clears GPS, while
		/// turning it off leaves GPS as it was. Example: with GPS true, a click sets date/time to
		/// true and GPS to true &amp;&amp; !true = false.
		/// </summary>
		private void MenuItem_View_ImageInformation_DateTime_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.ShowDateTime = !Conf.Measuring.DisplayOverVideo.ShowDateTime;
			Conf.Measuring.DisplayOverVideo.ShowGPSData = Conf.Measuring.DisplayOverVideo.ShowGPSData && !Conf.Measuring.DisplayOverVideo.ShowDateTime;
			
			Enabling();
		}

		/// <summary>
		/// Mirror of the date/time handler: switching GPS on forces date/time off, and switching it
		/// off leaves date/time unchanged.
		/// </summary>
		private void MenuItem_View_ImageInformation_GPSData_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.ShowGPSData = !Conf.Measuring.DisplayOverVideo.ShowGPSData;
			Conf.Measuring.DisplayOverVideo.ShowDateTime = Conf.Measuring.DisplayOverVideo.ShowDateTime && !Conf.Measuring.DisplayOverVideo.ShowGPSData;
			
			Enabling();
		}

		/// <summary>
		/// Each alignment handler stores a fixed TRefBarAlign value rather than toggling. After
		/// Enabling, it refreshes the reference bar on IR canvas 0 only.
		/// </summary>
		private void MenuItem_View_ImageInformation_RefBar_Off_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.RefBarAlign = TRefBarAlign.Off;

			Enabling();
			videoCanvasIR[0].UpdateReferenceBar();
		}

		private void MenuItem_View_ImageInformation_RefBar_Left_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.RefBarAlign = TRefBarAlign.Left;

			Enabling();
			videoCanvasIR[0].UpdateReferenceBar();
		}

		private void MenuItem_View_ImageInformation_RefBar_Right_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.RefBarAlign = TRefBarAlign.Right;

			Enabling();
			videoCanvasIR[0].UpdateReferenceBar();
		}

		private void MenuItem_View_ImageInformation_RefBar_Top_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.RefBarAlign = TRefBarAlign.Top;

			Enabling();
			videoCanvasIR[0].UpdateReferenceBar();
		}

		private void MenuItem_View_ImageInformation_RefBar_Bottom_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.RefBarAlign = TRefBarAlign.Bottom;

			Enabling();
			videoCanvasIR[0].UpdateReferenceBar();
		}

		/// <summary>
		/// After the flip, video canvas 0 is set up again rather than just re-enabled, so the logo
		/// change takes effect there.
		/// </summary>
		private void MenuItem_View_ImageInformation_CorporateLogo_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.ShowCorporateLogo = !Conf.Measuring.DisplayOverVideo.ShowCorporateLogo;

			Enabling();
			SetupVideoCanvas(0);
		}



		#endregion
		#region ----------------------------------------------- View -> Image Information (others)

		/// <summary>
		/// One click drives all four gripper flags from the inverse of ShowMeasureAreaGrippers.
		/// Flags that had drifted apart therefore end up equal again.
		/// </summary>
		private void MenuItem_View_LockMeasuringObjects_Click(object sender, System.EventArgs e)
		{
			bool Lock = !Conf.Measuring.DisplayOverVideo.ShowMeasureAreaGrippers;

			Conf.Measuring.DisplayOverVideo.ShowMeasureAreaGrippers = Lock;
			Conf.Measuring.DisplayOverVideo.ShowMeasureAreaGripperLabels = Lock;
			Conf.Measuring.DisplayOverVideo.ShowTempProfileGripperLabels = Lock;
			Conf.Measuring.DisplayOverVideo.ShowTempProfileGrippers = Lock;

			Enabling();
		}

		/// <summary>
		/// Plain toggle of the contrast colour option.
		/// </summary>
		private void MenuItem_View_ImageInformation_ContrastColor_Click(object sender, System.EventArgs e)
		{
			Conf.Measuring.DisplayOverVideo.UseContrastColor = !Conf.Measuring.DisplayOverVideo.UseContrastColor;

			Enabling();
		}

		#endregion
		#region ----------------------------------------------- View -> Digital Temps

		/// <summary>
		/// Digital-temperature toggles refresh the digital flow window before Enabling, so it picks
		/// up the new visibility at once.
		/// </summary>
		private void MenuItem_View_DigitalTemps_TempCursor_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.DigitalDisplay.ShowTempAtCursor = !Conf.Settings.DigitalDisplay.ShowTempAtCursor;
			UpdateToolDigitalFlow(false);
			Enabling();
		}

		private void MenuItem_View_DigitalTemps_TempInt_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.DigitalDisplay.ShowTempInternal = !Conf.Settings.DigitalDisplay.ShowTempInternal;
			UpdateToolDigitalFlow(false);
			Enabling();
		}

		private void MenuItem_View_DigitalTemps_TChip_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.DigitalDisplay.ShowTempChip = !Conf.Settings.DigitalDisplay.ShowTempChip;
			UpdateToolDigitalFlow(false);
			Enabling();
		}

		private void MenuItem_View_DigitalTemps_TRef_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.DigitalDisplay.ShowTempRef = !Conf.Settings.DigitalDisplay.ShowTempRef;
			UpdateToolDigitalFlow(false);
			Enabling();
		}

		/// <summary>
		/// ShowUncValue elements 0 and 1 back the two uncommitted-value items.
		/// </summary>
		private void MenuItem_View_DigitalTemps_Uncommitted1_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.DigitalDisplay.ShowUncValue[0] = !Conf.Settings.DigitalDisplay.ShowUncValue[0];
			UpdateToolDigitalFlow(false);
			Enabling();
		}

		private void MenuItem_View_DigitalTemps_Uncommitted2_Click(object sender, System.EventArgs e)
		{
			Conf.Settings.DigitalDisplay.ShowUncValue[1] = !Conf.Settings.DigitalDisplay.ShowUncValue[1];
			UpdateToolDigitalFlow(false);
			Enabling();
		}

		#endregion

		#endregion
		#region ===============================================  'Devices' menu

		/// <summary>
		/// The DroppedDown flag is true only between opening and closing the Devices menu.
		/// </summary>
		private void MenuItem_Devices_DropDownClosed(object sender, System.EventArgs e)
		{
			MenuItemDevicesDroppedDown = false;
		}

		/// <summary>
		/// Before the items are rebuilt, the set-config icon is chosen from autonomousDirty: the
		/// red bitmap when true.
		/// </summary>
		private void MenuItem_Devices_DropDownOpening(object sender, System.EventArgs e)
		{
			MenuItemDevicesDroppedDown = true;

			if (autonomousDirty)
				MenuItem_Device_SetConfig.Image = imageList_ToolBar_16.Images["SetConfigRed.bmp"];
			else
				MenuItem_Device_SetConfig.Image = imageList_ToolBar_16.Images["SetConfig.bmp"];

			// Device entries are rebuilt before the loop, so the enable state below also covers
			// the items just added.
			AddDevicesToMenu(false);

			ToolStripItemCollection DevicesMenuItems = MenuItem_Devices.DropDown.Items;
			int iMax = DevicesMenuItems.Count;
			// Only items from RunTimeDevicesIndex up are touched. Each is enabled only when no
			// password lock is active and alternate capture is off. Alternate preview must not be
			// combined with timed snapshots, and fast capture II must not be recording.
			for (int i = RunTimeDevicesIndex; i < iMax; i ++)
			{
				if (!PWLocked &&
					!ImagerFG.IsCapturingAlt &&
					!(ImagerFG.IsPreviewingAlt && IsTimedSnapshotting) &&
					(currentFastCaptureMode != FastCaptureMode.FastCaptureIIisrecording))
					DevicesMenuItems[i].Enabled = true;
				else
					DevicesMenuItems[i].Enabled = false;
			}
		}

		#endregion
		#region ===============================================  'Options' menu

		/// <summary>
		/// Same rule as the Devices menu, minus the password-lock condition. It covers Tools items
		/// from RunTimeOptionsIndex up.
		/// </summary>
		private void MenuItem_Options_DropDownOpening(object sender, System.EventArgs e)
		{

			ToolStripItemCollection OptionsMenuItems = MenuItem_Tools.DropDown.Items;
			int iMax = OptionsMenuItems.Count;
			for (int i = RunTimeOptionsIndex; i < iMax; i ++)
			{
				if (!ImagerFG.IsCapturingAlt &&
					!(ImagerFG.IsPreviewingAlt && IsTimedSnapshotting) &&
					(currentFastCaptureMode != FastCaptureMode.FastCaptureIIisrecording))
					OptionsMenuItems[i].Enabled = true;
				else
					OptionsMenuItems[i].Enabled = false;
			}
		}

		private void MenuItem_Options_AudioFormat_Click(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region ===============================================  'File' menu

		/// <summary>
		/// File actions delegate directly. Pause is called with true.
		/// </summary>
		private void MenuItem_File_Play_Click(object sender, System.EventArgs e)
		{
			Play();
		}

		private void MenuItem_File_Pause_Click(object sender, System.EventArgs e)
		{
			Pause(true);
		}

		private void MenuItem_File_Record_Click(object sender, System.EventArgs e)
		{
			Recording();
		}

		/// <summary>
		/// The first Snapshot argument is true only when manual snapshots are not set to use a
		/// template.
		/// </summary>
		private void MenuItem_File_Snapshot_Save_Click(object sender, System.EventArgs e)
		{
			Snapshot(!Conf.Recording.UseTemplateForManTrigSnaps, true, false);
		}

		/// <summary>
		/// Copies the snapshot to the clipboard.
		/// </summary>
		private void MenuItem_File_Snapshot_Copy_Click(object sender, System.EventArgs e)
		{
			CopyToClipboard();
		}



		/// <summary>
		/// Screenshot save and copy act on the application window, separately from the snapshot
		/// handlers above.
		/// </summary>
		private void MenuItem_File_Screenshot_Save_Click(object sender, EventArgs e)
		{
			ApplWindow_Save();
		}

		private void MenuItem_File_Screenshot_Copy_Click(object sender, EventArgs e)
		{
			ApplWindow_CopyToClipboard();
		}

		#endregion
	}
}
