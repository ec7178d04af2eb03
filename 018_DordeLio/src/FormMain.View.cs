/*
 * Runs the view side of the main window: showing and locking the tool windows, keyboard shortcuts
 * in fullscreen, moving the video panel between the docked view and a fullscreen form, toggling
 * mirror, fusion and palette settings, setting up rulers for linescanner display, and managing
 * named layout files. Most toggles write the new value into Conf.Settings and then call Enabling,
 * ConfigChanged or SetPalette so the view picks it up. The layout methods share LayoutPath and two
 * combo boxes, one in the toolbar and one in the context menu, which are always filled together.
 * After any change to the layout directory, FillLayoutComboBoxes runs again so both lists match
 * what is on disk.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Management;
using OptWinFormsUI;
namespace DordeLio
{
	/// <summary>
	/// Main Form for our Application
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Show all Tools
		/// </summary>
		private void ShowHiddenTools()
		{
			// Each tool is brought back with ShowExt. toolControl, toolDebugReport, toolTempTable
			// and toolFlagCheck are checked for null first; the others are shown without a check.
			this.toolReferenceBar.ShowExt();
			this.toolHistogram.ShowExt();
			this.toolHistory.ShowExt();
			this.toolEventGrabber.ShowExt();
			this.toolDist.ShowExt();
			if(this.toolControl       != null) this.toolControl.ShowExt();
			if(this.toolDebugReport   != null) this.toolDebugReport.ShowExt();
			if(this.toolTempTable     != null) this.toolTempTable.ShowExt();
			if(this.toolFlagCheck     != null) this.toolFlagCheck.ShowExt();
			this.toolDigitalArea.ShowExt();
			this.toolDigitalCursor.ShowExt();
			this.toolDigitalFlow.ShowExt();
			this.toolGPS.ShowExt();
			this.toolMerger.ShowExt();
			this.toolPIF.ShowExt();
			this.toolTempProfileH.ShowExt();
			this.toolTempProfileV.ShowExt();
			this.toolTempTimeDiagram.ShowExt();
			this.tool3DChart.ShowExt();
			this.toolPerfCheck.ShowExt();
			this.toolGraph.ShowExt();
			this.toolVisVideo.ShowExt();
			this.toolKeys.ShowExt();
			this.toolEventProtocol.ShowExt();
			// Runs once all tools are visible, so the menu and toolbar states match the new window
			// set.
			this.Enabling();
		}
		private void EnableTools(bool enable)
		{
			// Every existing tool gets the same close-button state. A passing value of false takes
			// away the user's way to close any tool window.
			if(this.toolReferenceBar       != null) this.toolReferenceBar.CloseButton        = enable;
			if(this.toolHistogram          != null) this.toolHistogram.CloseButton           = enable;
			if(this.toolHistory            != null) this.toolHistory.CloseButton             = enable;
			if(this.toolEventGrabber       != null) this.toolEventGrabber.CloseButton        = enable;
			if(this.toolDist               != null) this.toolDist.CloseButton                = enable;
			if(this.toolControl            != null) this.toolControl.CloseButton             = enable;
			if(this.toolDebugReport        != null) this.toolDebugReport.CloseButton         = enable;
			if(this.toolTempTable          != null) this.toolTempTable.CloseButton           = enable;
			if(this.toolFlagCheck          != null) this.toolFlagCheck.CloseButton           = enable;
			if(this.toolDigitalArea        != null) this.toolDigitalArea.CloseButton         = enable;
			if(this.toolDigitalCursor      != null) this.toolDigitalCursor.CloseButton       = enable;
			if(this.toolDigitalFlow        != null) this.toolDigitalFlow.CloseButton         = enable;
			if(this.toolGPS                != null) this.toolGPS.CloseButton                 = enable;
			if(this.toolMerger             != null) this.toolMerger.CloseButton              = enable;
			if(this.toolPIF                != null) this.toolPIF.CloseButton                 = enable;
			if(this.toolTempProfileH       != null) this.toolTempProfileH.CloseButton        = enable;
			if(this.toolTempProfileV       != null) this.toolTempProfileV.CloseButton        = enable;
			if(this.toolTempTimeDiagram    != null) this.toolTempTimeDiagram.CloseButton     = enable;
			if(this.tool3DChart            != null) this.tool3DChart.CloseButton             = enable;
			if(this.toolPerfCheck          != null) this.toolPerfCheck.CloseButton           = enable;
			if(this.toolGraph              != null) this.toolGraph.CloseButton               = enable;
			if(this.toolVisVideo           != null) this.toolVisVideo.CloseButton            = enable;
			if(this.toolKeys               != null) this.toolKeys.CloseButton                = enable;
			if(this.toolEventProtocol      != null) this.toolEventProtocol.CloseButton       = enable;
			// DockPanelSuite keeps end-user docking off under Mono and refuses to switch it on.
			if(this.dockPanel              != null && !(enable && WeifenLuo.WinFormsUI.Docking.Win32Helper.IsRunningOnMono)) this.dockPanel.AllowEndUserDocking = enable;
		}
	
			/// <summary>
			/// Key handling has three stages and the first match wins. Playback keys are handled
			/// while playing, then clipping keys while a valid clipping control exists, then the
			/// global shortcuts. So Space while playing always pauses and never reaches clipping,
			/// and Escape during a valid clipping goes to SetupClippingFormatReady instead of
			/// leaving fullscreen.
			/// </summary>
			private void formFullscreen_KeyDown(object sender, KeyEventArgs e)
		{
			if(this.ImagerFG.IsPlaying)
			{
				// KeyData holds the key plus its modifiers, so each case matches only that exact
				// combination; for example, Shift+Left matches nothing here.
				switch (e.KeyData)
				{
					case System.Windows.Forms.Keys.Space        :
						this.mainDockContent.Pause();
						return;
					case System.Windows.Forms.Keys.PageUp       :
						this.mainDockContent.StepBwdFast();
						return;
					case System.Windows.Forms.Keys.PageDown     :
						this.mainDockContent.StepFwdFast();
						return;
					case System.Windows.Forms.Keys.End          :
						this.mainDockContent.StepFwdEnd();
						return;
					case System.Windows.Forms.Keys.Home         :
						this.mainDockContent.StepBwdStart();
						return;
					case System.Windows.Forms.Keys.Left         :
					case System.Windows.Forms.Keys.Up           :
						this.mainDockContent.StepBwd();
						return;
					case System.Windows.Forms.Keys.Right        :
					case System.Windows.Forms.Keys.Down         :
						this.mainDockContent.StepFwd();
						return;
				}
			}

			if((Conf.Settings.ClippingControl != null) && Conf.Settings.ClippingControl.Valid)
			{
				switch (e.KeyData)
				{
					// Only these seven plain keys are passed to the clipping setup, and they are
					// consumed there. Other keys fall through to the global shortcuts.
					case System.Windows.Forms.Keys.Enter       :
					case System.Windows.Forms.Keys.Escape      :  
					case System.Windows.Forms.Keys.Space       :  
					case System.Windows.Forms.Keys.Left        :  
					case System.Windows.Forms.Keys.Up          :  
					case System.Windows.Forms.Keys.Right       :  
					case System.Windows.Forms.Keys.Down        :  
						SetupClippingFormatReady(e.KeyData);
						return;
				}
			}
			
			// This handler is attached to the fullscreen form only, so these shortcuts act through
			// the main window's menu items while that form has focus.
			switch (e.KeyData)
			{
				case System.Windows.Forms.Keys.Escape                         :
				// Escape and Alt+Enter both use the fullscreen menu item, which ends up in
				// ToggleFullscreen and closes the fullscreen form.
				case System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Enter  :
					this.MenuItem_View_Fullscreen.PerformClick();
					return;

				case System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.V      :
					this.ToggleMirror(true, false);
					return;

				case System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.H      :
					this.ToggleMirror(false, true);
					return;

				case System.Windows.Forms.Keys.F4   | System.Windows.Forms.Keys.Alt   :
					this.MenuItem_File_Exit.PerformClick();
					return;
				
				// Alt+P steps the palette forward and Ctrl+Alt+P steps it back. Each is an exact
				// KeyData value, so the order of these cases does not matter.
				case System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt:
					this.MenuItem_View_PalettePrev.PerformClick();
					return;

				case System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Alt:
					this.MenuItem_View_PaletteNext.PerformClick();
					return;

				case System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt:
					this.MenuItem_Tools_Extended_DifferenceImageFromFile.PerformClick();
					return;

				case System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt:
					this.MenuItem_Tools_Extended_DifferenceImage.PerformClick();
					return;
				
				case System.Windows.Forms.Keys.F7           :
					this.MenuItem_File_CaptureScreen_Record.PerformClick();
					return;

				case System.Windows.Forms.Keys.F1           :
					this.MenuItem_File_Snapshot_Save.PerformClick();
					return;

				case System.Windows.Forms.Keys.F2           :
					this.MenuItem_File_Record.PerformClick();
					return;

				case System.Windows.Forms.Keys.F5           :
					this.MenuItem_Device_Flag.PerformClick();
					return;

				case System.Windows.Forms.Keys.F3           :
					this.MenuItem_File_Stop.PerformClick();
					return;

				case System.Windows.Forms.Keys.F10          :
					this.MenuItem_Device_AckAlarm.PerformClick();
					return;
			}
		}

		/// <summary>
		/// Switches fullscreen on or off. It does nothing while InitialBlackoutTimer is not zero or
		/// while the form is embedded. formFullscreen being null means the app is not in fullscreen
		/// now.
		/// </summary>
		private void ToggleFullscreen()
		{
			bool showLockDialog = false;
			if((this.InitialBlackoutTimer == 0) && (!this.IsEmbedded))
			{
				if (this.formFullscreen == null)
				{
					this.formFullscreen = new FormFullscreen();
					// The video panel can have only one parent, so it is removed from the docked
					// content before the fullscreen form takes it. On the way back, it is removed
					// from the fullscreen form before the docked content takes it again.
					this.mainDockContent.RemoveVideoPanel();
					this.formFullscreen.AddVideoPanel(this.VideoPanel);

					// As an owned form, the fullscreen window stays above the main window and is
					// minimized and closed together with it.
					this.AddOwnedForm(this.formFullscreen);

					this.formFullscreen.KeyDown    += new System.Windows.Forms.KeyEventHandler(this.formFullscreen_KeyDown);
					this.formFullscreen.MouseWheel += new MouseEventHandler(MouseWheelFunc_FormFullscreen);
				
					// Location and Size are copied from the main window before maximizing, so the
					// maximize happens on the screen the main window is on.
					this.formFullscreen.Show();
					this.formFullscreen.Location = this.Location;
					this.formFullscreen.Size     = this.Size;
					this.formFullscreen.WindowState = System.Windows.Forms.FormWindowState.Maximized;
					this.VideoPanel.Invalidate();
				}
				else
				{
					this.RemoveOwnedForm(this.formFullscreen);
					
					this.formFullscreen.RemoveVideoPanel();
					this.mainDockContent.AddVideoPanel(this.VideoPanel);
					this.formFullscreen.Close();
					this.formFullscreen = null;

					// The lock dialog is due only when leaving fullscreen while PWLocked is set.
					showLockDialog = PWLocked;
				}

				// Runs in both directions, so the video window size is recomputed for whichever
				// container now holds the panel.
				this.SetVideoWindowSize(0, true, false);
				this.VideoPanel.Invalidate();
				if(showLockDialog)
				{
					// If the lock is still active after the dialog, the recursive call finds
					// formFullscreen null and builds a new fullscreen form.
					this.DoLockDialog();
					if(PWLocked)
					{
						// We have to toggle the fullscreen state again - because the LockDialog close window takes some time
						this.ToggleFullscreen();
					}
				}
				this.Enabling();
			}
		}

		private void ToggleFusion()
		{
			// Flips the fusion enable flag. For example, true gives v = 0 and so false.
			// ConfigChanged then applies the change.
			int v   = (Conf.Settings.Fusion.Enable) ? 0 : 1; 
			Conf.Settings.Fusion.Enable = (v >0);
			this.ConfigChanged(this, false, true);
		}

		private void ToggleMirror(bool Vertical, bool Horizontal)
		{
			// Mirroring works only on a live, non-merged device. While playing back or on a merged
			// device, the key does nothing.
			if ((ImagerFG.IsPreviewingOrCapturing) && (!ImagerFG.IsMergedDevice))
			{
				if(Horizontal)
				{
					// Both the stored setting and the live imager get the flipped value, so the
					// mirror takes effect now and stays in the config.
					byte v   = (byte)((Conf.Settings.MirrorHorizontal) ? 0 : 1); 
					Conf.Settings.MirrorHorizontal = (v > 0);
					this.ImagerFG.MirrorHorizontal = (v > 0);
				}
				if(Vertical)
				{
					byte v   = (byte)((Conf.Settings.MirrorVertical) ? 0 : 1); 
					Conf.Settings.MirrorVertical = (v > 0);
					this.ImagerFG.MirrorVertical = (v > 0);
				}
				this.Enabling();
			}
		}

		/// <summary>
		/// Steps the palette for the color range that currently has focus to the next or previous
		/// file in Appl.PaletteFilenames, wrapping at both ends. With an empty or missing list,
		/// nothing happens.
		/// </summary>
		private void TogglePalette(bool forward)
		{
			string newFilename         = null;
			int palIdx                 = 0; 
			DordeLio.ConfigConf.ExtColorsSection extColors = Conf.Settings.ExtColors;

			if((Appl.PaletteFilenames != null) && (Appl.PaletteFilenames.Count > 0))
			{
				switch (extColors.Focus)
				{
					case (int)DordeLio.ConfigConf.ColorFocus.Overall:
						newFilename = Conf.Settings.PaletteFilename;
						break;
					case (int)DordeLio.ConfigConf.ColorFocus.RangeHigh:
						newFilename = extColors.RangeHigh.PaletteFilename;
						break;
					case (int)DordeLio.ConfigConf.ColorFocus.RangeMid:
						newFilename = extColors.RangeMid.PaletteFilename;
						break;
					case (int)DordeLio.ConfigConf.ColorFocus.RangeLow:
						newFilename = extColors.RangeLow.PaletteFilename;
						break;
				}
				// The list holds full paths while the settings hold bare file names, so the stored
				// name is joined with PalettePath before lookup. If it is not found, IndexOf gives
				// -1.
				palIdx = Appl.PaletteFilenames.IndexOf(Path.Combine(Appl.Directories.PalettePath, newFilename));
				if (forward)
				{
					// Forward wrap: with Count 5, index 4 becomes 0. A name that was not found
					// (-1) becomes 0, the first palette.
					if(((palIdx + 1) >= Appl.PaletteFilenames.Count))
					{
						palIdx = 0;
					}
					else
					{
						palIdx = palIdx + 1;
					}
				}
				else
				{
					// Backward wrap: index 0, or -1 for a name not found, becomes Count - 1, the
					// last palette.
					if(((palIdx - 1) < 0))
					{
						palIdx = Appl.PaletteFilenames.Count -1;
					}
					else
					{
						palIdx = palIdx - 1;
					}
				}
				// The result is cut back to a bare file name to match how the settings store
				// palettes. It is written to the same focused range it was read from.
				newFilename = Path.GetFileName(Appl.PaletteFilenames[palIdx].ToString());
				switch (extColors.Focus)
				{
					case (int)DordeLio.ConfigConf.ColorFocus.Overall:
						Conf.Settings.PaletteFilename = newFilename;
						break;
					case (int)DordeLio.ConfigConf.ColorFocus.RangeHigh:
						extColors.RangeHigh.PaletteFilename = newFilename;
						break;
					case (int)DordeLio.ConfigConf.ColorFocus.RangeMid:
						extColors.RangeMid.PaletteFilename = newFilename;
						break;
					case (int)DordeLio.ConfigConf.ColorFocus.RangeLow:
						extColors.RangeLow.PaletteFilename = newFilename;
						break;
				}
				// SetPalette is called for both indexes 0 and 1 so the change is applied to each.
				this.SetPalette(0, true);
				this.SetPalette(1, true);
			}
		}

		/// <summary>
		/// Moves the ruler start only for a continuous linescanner in normal view, while live or
		/// playing. The ruler then covers the history window that ends at the current linescanner
		/// time; for example, time 120 and history 30 give a start of 90.
		/// </summary>
		private void UpdateRulers()
		{
			if(	(this.Conf.Linescanner.Enable) && 
				(!this.ImagerFG.IsShowGraphBuilt) && 
				(!this.Conf.Linescanner.SightingView) && 
				((DordeLio.ConfigConf.LSMode)this.Conf.Linescanner.Mode == DordeLio.ConfigConf.LSMode.Continuous)
				)
			{
				if(this.ImagerFG.IsPreviewingOrCapturing || this.ImagerFG.IsPlaying)
				{
					// Vertical scan directions move the vertical ruler, and horizontal directions
					// move the horizontal ruler.
					if ((this.Conf.Linescanner.DstOrientation == DordeLio.ConfigConf.Orientation.BottomUp) || (this.Conf.Linescanner.DstOrientation == DordeLio.ConfigConf.Orientation.TopDown))
					{
						this.mainDockContent.VerticalRulerStart = this.LinescannerTime - this.LinescannerHistoryTime;
					}
					else
					{
						this.mainDockContent.HorizontalRulerStart = this.LinescannerTime - this.LinescannerHistoryTime;
					}
				}
			}
		}
		/// <summary>
		/// Setup Ruler-Configurations for Continuous-Linescanner-Display
		/// </summary>
		/// <param name="VRulerCfg">Configurationsobjekt für vertikale Ruler</param>
		/// <param name="HRulerCfg">Configurationsobjekt für horizontale Ruler</param>
		private void ConfigRulersForContinousLinescanning(Ruler.RulerConfig VRulerCfg, Ruler.RulerConfig HRulerCfg)
		{
			// The scan axis gets a ruler from minus the history time to zero, in seconds. For
			// example, a history of 30 gives start -30 and range 30. TopDown and LeftToRight flip
			// the ruler and then share the setup of their partner direction.
			switch (this.Conf.Linescanner.DstOrientation)
			{
				case (DordeLio.ConfigConf.Orientation.TopDown) :
					VRulerCfg.FlipDirection = true;
					goto case (DordeLio.ConfigConf.Orientation.BottomUp);
				case (DordeLio.ConfigConf.Orientation.BottomUp) :
					float visibleTime   = (float)this.LinescannerHistoryTime;
					VRulerCfg.SetStartAndRange((-1) * visibleTime, visibleTime, "s", true);
					VRulerCfg.ValueAsPixel = true;
					break;

				case (DordeLio.ConfigConf.Orientation.LeftToRight) :
					HRulerCfg.FlipDirection = true;
					goto case (DordeLio.ConfigConf.Orientation.RightToLeft);
				case (DordeLio.ConfigConf.Orientation.RightToLeft) :
					// visibleTime is declared in the BottomUp section, but its scope is the whole
					// switch block, so this section only assigns it.
					visibleTime   = (float)this.LinescannerHistoryTime;
					HRulerCfg.SetStartAndRange((-1) * visibleTime, visibleTime, "s", true);
					HRulerCfg.ValueAsPixel = true;
					break;
			}
		}

		/// <summary>
		/// Setup Ruler-Configurations for Triggered-Linescanner-Display
		/// </summary>
		/// <param name="VRulerCfg">Configurationsobjekt für vertikale Ruler</param>
		/// <param name="HRulerCfg">Configurationsobjekt für horizontale Ruler</param>
		private void ConfigRulersForTriggeredLinescanning(Ruler.RulerConfig VRulerCfg, Ruler.RulerConfig HRulerCfg)
		{

			float RangePixOut;
			float RangeTimeOut;
			DordeLio.ConfigConf.LinescannerSection sc = this.Conf.Linescanner;
			{
				double totalHistLineCntTimeSpan   = this.LinescannerHistoryTime;
				// Adds the time of the precarriage lines to the history time. For example, history
				// 10 s, HistoryLines 1000 and PrecarriageLines 200 give 10/1000*200 + 10 = 12 s.
				float totalCaptureListLineCntTimeSpan   = (float)((totalHistLineCntTimeSpan / sc.HistoryLines) * sc.PrecarriageLines + totalHistLineCntTimeSpan);

				if((DordeLio.ConfigConf.LSPresentMode)sc.PresentMode != DordeLio.ConfigConf.LSPresentMode.LineCount)
				{
					// Outside LineCount mode, the scan axis shows distance, which is Feedrate
					// times that time span; a feedrate of 0.5 turns 12 s into 6. A zero result
					// returns early and leaves both ruler configs unchanged.
					RangePixOut = (float)((float)sc.Feedrate * totalCaptureListLineCntTimeSpan);
					if (RangePixOut == 0)
					{
						return;
					} 
				}
				else
				{
					RangePixOut = 0;
				}

				switch (sc.DstOrientation)
				{
					// BottomUp and RightToLeft flip the scan-axis ruler here, the opposite of the
					// continuous case where TopDown and LeftToRight flip.
					case (DordeLio.ConfigConf.Orientation.BottomUp) :
						VRulerCfg.FlipDirection = true;
						goto case (DordeLio.ConfigConf.Orientation.TopDown);
					case (DordeLio.ConfigConf.Orientation.TopDown) :
						VRulerCfg.ValueAsPixel = true;

						if ((DordeLio.ConfigConf.LSPresentMode)sc.PresentMode == DordeLio.ConfigConf.LSPresentMode.LineCount)
						{
							VRulerCfg.SetRange(totalCaptureListLineCntTimeSpan, "s", true);
						}
						else
						{
							// In distance mode, the scan axis shows the travelled distance and the
							// cross axis shows the line width, both in WidthOfLineUnit.
							VRulerCfg.SetRange(RangePixOut, sc.WidthOfLineUnit, true);
							HRulerCfg.SetRange((float)sc.WidthOfLine, sc.WidthOfLineUnit, true);
							HRulerCfg.ValueAsPixel = true;
						}
						break;

					case (DordeLio.ConfigConf.Orientation.RightToLeft) :
						HRulerCfg.FlipDirection = true;
						goto case (DordeLio.ConfigConf.Orientation.LeftToRight);
					case (DordeLio.ConfigConf.Orientation.LeftToRight) :
						HRulerCfg.ValueAsPixel = true;

						if((DordeLio.ConfigConf.LSPresentMode)sc.PresentMode == DordeLio.ConfigConf.LSPresentMode.LineCount)
						{
							HRulerCfg.SetRange(totalCaptureListLineCntTimeSpan, "s", true);
						}
						else
						{
							HRulerCfg.SetRange(RangePixOut, sc.WidthOfLineUnit, true);
							VRulerCfg.SetRange((float)sc.WidthOfLine, sc.WidthOfLineUnit, true);
							VRulerCfg.ValueAsPixel = true;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Refresh Contents of LayoutComboBox using all Layouts within Layouts Directory
		/// (Toolbar and MainMenu)
		/// </summary>
		private void FillLayoutComboBoxes()
		{
			ClearLayoutComboBox(toolStripComboBoxLayouts);
			ClearLayoutComboBox(contextMenuStripComboBoxLayouts);

			string          Filename;
			bool            valid;
			string[]        Files;
			IEnumerator     FilesEnum;
			string          BareFilename;
			global::TImagerType ImagerType = ImagerFG.ImagerType;

			// Lists every .xml file in LayoutPath. A file is kept if it holds a valid layout for
			// the current imager type, or if a file of the same name with LayoutExtension exists
			// next to it.
			Files         = Directory.GetFiles(this.LayoutPath, "*.xml");
			if (Files.Length > 0)
			{
				FilesEnum = Files.GetEnumerator();
				if (FilesEnum.MoveNext())
				{
					do
					{
						Filename      = FilesEnum.Current.ToString();
						// The file is checked again because it can be removed between the listing
						// and this check.
						if (File.Exists(Filename))
						{
							valid     = FormImpExpLayouts.HasValidLayout(Filename, (mTImagerType)ImagerType);
							if (!valid)
							{
								valid = File.Exists(Path.ChangeExtension(Filename, LayoutExtension));
								if (!valid)
								{
									// In a do-while, continue jumps to the MoveNext condition, so
									// an invalid file is skipped and the scan goes on with the
									// next one.
									continue;
								}
							}

							BareFilename  = Path.GetFileNameWithoutExtension(Filename);
							// Both combo boxes get every name, so the toolbar and context-menu
							// lists stay the same.
							AddLayoutToLayoutComboBox(toolStripComboBoxLayouts, BareFilename);
							AddLayoutToLayoutComboBox(contextMenuStripComboBoxLayouts, BareFilename);
						}
					} while (FilesEnum.MoveNext());
				}
			}
			Enabling();
		}

		private void ClearLayoutComboBox(ToolStripComboBox tscb)
		{
			// Clearing also puts back the placeholder text and the base width of 75, which
			// AddLayoutToLayoutComboBox then widens.
			tscb.Items.Clear();
			tscb.Text     = rm.GetString("Str_DefaultLayoutComboBox");
			tscb.Size     = new Size(75, tscb.Size.Height);
		}

		private void AddLayoutToLayoutComboBox(ToolStripComboBox tscb, string LayoutString)
		{
			tscb.Items.Add(LayoutString);

			System.Drawing.Size  Sz        = TextRenderer.MeasureText(LayoutString, tscb.Font);
			// The width needed is the text width plus the scrollbar width plus 2. For example,
			// text 120 and scrollbar 17 give 139.
			int    totalWidth = SystemInformation.VerticalScrollBarWidth + Sz.Width + 2;
			int    Width;
			Width     = tscb.Size.Width > totalWidth ? tscb.Size.Width : totalWidth;
			// The box only grows and never goes past 400: a current width of 75 and a need of 139
			// give 139, and a need of 450 gives 400. Only ClearLayoutComboBox makes it narrower
			// again.
			Width     = Width < 400 ? (tscb.Size.Width > totalWidth ? tscb.Size.Width : totalWidth) : 400;
			tscb.Size = new Size(Width, tscb.Size.Height);
		}

		/// <summary>
		/// Reset All to Standard and Save
		/// </summary>
		private void Config_Standard_Click()
		{
			this.SetStandardConfig();
			this.SaveConfig();
		}

		/// <summary>
		/// Load Configuration
		/// </summary>
		private void Config_Load_Click(ToolStripComboBox tscb)
		{
			if (tscb != null)
			{
				// A name typed to match an existing entry without selecting it is treated as a
				// selection.
				if((tscb.SelectedIndex < 0) && tscb.Items.Contains(tscb.Text))
				{
					tscb.SelectedIndex = tscb.Items.IndexOf(tscb.Text);
				}

				if(tscb.SelectedIndex < 0)
				{
					// When nothing matches, the standard config is used instead of a layout.
					this.SetStandardConfig();
				}
				else
				{
					this.LoadConfig(LayoutPath, tscb.SelectedItem.ToString(), true, false, true, true, false);
					this.Notifier(this.rm , "Str_LayoutLoaded", new object[] {tscb.Text});
				}
				// The layout just loaded, or the standard config, is saved as the current config
				// in both branches.
				this.SaveConfig();
				if(toolTempProfileH != null)
				{
					// The temperature profile tools have their points reset so they fit the newly
					// loaded layout.
					toolTempProfileH.ResetPointToScreen();
				}

				if(toolTempProfileV != null)
				{
					toolTempProfileV.ResetPointToScreen();
				}

				if(this.IsMergedInstance == false) this.Report("#EP#Merger#1#Merger_6");
			}
		}

		/// <summary>
		/// Save Configuration
		/// </summary>
		private void Config_Save_Click(ToolStripComboBox tscb)
		{
			if (tscb != null)
			{
				string layout = tscb.Text;
				// Saves under the typed text, so a new name creates a new layout. The rest runs
				// only if saving succeeded.
				if(this.SaveConfig(LayoutPath, layout, this.Appl.Main.IsLandscape, true, true))
				{
					this.FillLayoutComboBoxes();
					// Filling cleared both lists, so the saved layout is selected again in each.
					// IndexOf gives -1 if it is missing, which leaves nothing selected.
					this.toolStripComboBoxLayouts.SelectedIndex = this.toolStripComboBoxLayouts.Items.IndexOf(layout);
					this.contextMenuStripComboBoxLayouts.SelectedIndex = this.contextMenuStripComboBoxLayouts.Items.IndexOf(layout);
					this.Enabling();
					this.Notifier(this.rm , "Str_LayoutSaved", new object[] {layout});
					this.SaveConfig();
				}
			}
		}

		private ToolStripComboBox GetToolStripComboBox(object sender)
		{
			// The type is compared exactly, so subclasses of ToolStripMenuItem are not matched.
			// The menu item's name prefix picks which combo box is used. Any other sender gives
			// null, and the load and save handlers then do nothing.
			if (sender.GetType() == typeof(ToolStripMenuItem))
			{
				ToolStripMenuItem menu = (ToolStripMenuItem)sender;
				if (menu.Name.StartsWith("MenuItem_View_Layout"))
				{
					return this.toolStripComboBoxLayouts;
				}
				if (menu.Name.StartsWith("ContextMenuItem_View_Layout"))
				{
					return this.contextMenuStripComboBoxLayouts;
				}
			}
			return null;
		}
		/// <summary>
		/// Delete selected Configuration
		/// </summary>
		private void Config_Delete_Click()
		{

			// Always deletes the layout named in the toolbar combo box, whichever menu started the
			// delete.
			this.DeleteConfig(LayoutPath, this.toolStripComboBoxLayouts.Text.ToString());
			this.FillLayoutComboBoxes();
		}

		/// <summary>
		/// Layout Copy-Dialog
		/// </summary>
		/// <param name="mode">Copy Mode -> Import or Export</param>
		private void ConfigImportExport(FormImpExpLayouts.Mode mode)
		{
			// The dialog starts with the last import/export directory and copy mode, and on OK
			// those choices are saved in Appl.Main for next time.
			FormImpExpLayouts frmImpExp = new FormImpExpLayouts(mode, this.ImagerFG);

			frmImpExp.LayoutDirectory = this.LayoutPath;
			frmImpExp.ImportExportLayoutsDirectory = this.Appl.Main.ImportExportLayoutsDirectory;
			frmImpExp.CopyMode = this.Appl.Main.ImportExportLayoutsCopyMode;
			frmImpExp.rm = this.rm;

			if(frmImpExp.ShowDialog() == DialogResult.OK)
			{
				this.Appl.Main.ImportExportLayoutsDirectory = frmImpExp.ImportExportLayoutsDirectory;
				this.Appl.Main.ImportExportLayoutsCopyMode  = frmImpExp.CopyMode;

				if(mode == FormImpExpLayouts.Mode.Export)
				{
					this.CopyConfigs(this.LayoutPath, frmImpExp.ImportExportLayoutsDirectory, frmImpExp.Layouts, frmImpExp.CopyMode);
				}
				else
				{
					// An import changes LayoutPath, so the layout lists are rebuilt. An export
					// changes only the other directory and needs no rebuild.
					this.CopyConfigs(frmImpExp.ImportExportLayoutsDirectory, this.LayoutPath, frmImpExp.Layouts, frmImpExp.CopyMode);
					FillLayoutComboBoxes();
				}
			}
		}

		/// <summary>
		/// Copy selected Configurations
		/// </summary>
		/// <param name="SourceDir">Source-Directory</param>
		/// <param name="DestDir">Destination-Directory</param>
		/// <param name="Layouts">Layout array</param>
		/// <param name="CopyMode">CopyMode -> Rename, Overwrite</param>		
		private void CopyConfigs(string SourceDir, string DestDir, string[] Layouts, DordeLio.ConfigAppl.CopyMode CopyMode)
		{
			if(Layouts.Length > 0)
			{
				string Layout;
				string OrgLayout;
				int    Cnt;
				for(int i = 0; i < Layouts.Length; i++)
				{
					Layout    = Layouts[i];
					OrgLayout = Layout;

					// A name clash is handled by the copy mode. Overwrite deletes the target
					// first, Rename finds a free name, and any other mode skips this layout.
					if(this.ConfigExists(DestDir, Layout, false))
					{
						switch (CopyMode)
						{
							case DordeLio.ConfigAppl.CopyMode.Overwrite :
								this.DeleteConfig(DestDir, Layout);
								break;
							case DordeLio.ConfigAppl.CopyMode.Rename    :
								Cnt       = 0;
								while(this.ConfigExists(DestDir, Layout, false))
								{
									Cnt++;
									// Counts up until a name is free. For example, "Day" becomes
									// "Day - 001", and if that also exists, "Day - 002".
									Layout = string.Format("{0} - {1:000}", OrgLayout, Cnt);
								}
								break;
							default:
								continue;
						}
					}
					// Copies from the source name to the target name, which may have been renamed.
					this.CopyConfig(SourceDir, OrgLayout, DestDir, Layout);
				}
			}
		}

		/// <summary>
		/// Keeps the config apart for landscape and portrait screens: on a change of orientation, saves it
		/// under the old one and loads the new one's.
		/// </summary>
		private void Orientation_Changed()
		{
			bool Old = Appl.Main.IsLandscape;
			Appl.Main.IsLandscape = IsLandscapeScreen();
			if(Old != Appl.Main.IsLandscape)
			{
				// The current config is saved with the old orientation flag before loading, so it
				// does not overwrite the config of the new orientation.
				this.SaveConfig(ConfigPath, "CurrentL", Old, false, false);
				this.LoadConfig(false, false, false);
				// The filtergraph is rebuilt after loading, so it works with the settings just
				// loaded.
				this.RebuiltFiltergraph();
			}
		}

		/// <summary>
		/// Is this screen in landscape mode?
		/// </summary>
		/// <returns>true for landscape mode</returns>
		private bool IsLandscapeScreen()
		{
			// The comparison is strict, so metric 0 equal to metric 1 counts as not landscape.
			return(Module1.GetSystemMetrics(0) > Module1.GetSystemMetrics(1));
		}
	}
}
