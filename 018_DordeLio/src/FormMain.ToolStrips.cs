/*
 * Moves, restores and deletes calibration and formats files by renaming them to and from a
 * "~tmp~"-prefixed copy in the same folder. Saves finished or edited recordings, either
 * interactively or under a generated trigger name. Also starts a second viewer process, pushes
 * palette settings into the frame grabber, and persists the main window position. Toolbars are
 * stored as space-separated tag strings per user mode: SetToolStripItemIndices gives every button
 * a string tag, and LoadToolStrips strips the tags of unavailable features.
 * GetAvailableToolStripItems collects the still-tagged items, and LoadToolStripItems turns the
 * stored string back into strip contents, while SaveToolStrips writes a strip back to that string.
 * Tags must therefore be assigned before LoadToolStrips runs, or no buttons can be matched.
 */
namespace DordeLio
{
    using Microsoft.Win32;
    using Miralor.Utils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Management;
    using System.Reflection;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Windows.Forms;

    public partial class FormMain : Form, IWin32Window
    {
        /// <summary>
        /// For each wildcard pattern, deletes the matching files in CaliPath, or only their "~tmp~"
        /// copies when UsePrefix is set, so "*.x" becomes "~tmp~*.x". Returns true only if every
        /// DeleteFiles call succeeded.
        /// </summary>
        private bool DeleteCaliFiles(string[] Patterns, bool UsePrefix)
        {
            bool flag = true;

            string Prefix = UsePrefix ? "~tmp~" : "";
            for (int i = 0; i < Patterns.Length; i++)
            {
                string Pattern = Patterns[i];
                // The call comes before "&& flag" so that a failure on an earlier pattern does not
                // short-circuit the deletes for the remaining patterns.
                flag = this.DeleteFiles(Directory.GetFiles(CaliPath, Prefix + Pattern)) && flag;
            }
            return flag;
        }

        /// <summary>
        /// Without Restore, renames each match to "~tmp~" plus its name in the same directory. With
        /// Restore, it finds the "~tmp~" files and strips the prefix again, so "a.x" becomes
        /// "~tmp~a.x" and then "a.x". Returns false if any single move failed, but still attempts
        /// all of them.
        /// </summary>
        private bool BackupCaliFiles(string[] Patterns, bool Restore)
        {
            bool flag = true;

            string Prefix = "~tmp~";
            for (int i = 0; i < Patterns.Length; i++)
            {
                string Pattern = Patterns[i];
                if (Restore)
                    Pattern = Prefix + Pattern;

                string[] files = Directory.GetFiles(CaliPath, Pattern);
                for (int j = 0; j < files.Length; j++)
                {
                    string filePath = files[j];

                    string name;
                    if (Restore)
                        name = System.IO.Path.GetFileName(filePath).Remove(0, Prefix.Length);
                    else
                        name = Prefix + System.IO.Path.GetFileName(filePath);

                    string newPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filePath), name);

                    // Same ordering as in DeleteCaliFiles: each move is attempted even after an
                    // earlier one failed.
                    flag = this.MoveFile(filePath, newPath) && flag;
                }
            }
            return flag;
        }

        /// <summary>
        /// Deletes the given file, or with UsePrefix its "~tmp~" sibling in the same folder, for
        /// example "dir\f.xml" becomes "dir\~tmp~f.xml".
        /// </summary>
        private bool DeleteFormatsFile(string Path, bool UsePrefix)
        {
            if (UsePrefix)
                Path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), "~tmp~" + System.IO.Path.GetFileName(Path));

            return this.DeleteFile(Path);
        }

        /// <summary>
        /// Path_tmp is always set to the "~tmp~" sibling of Path before the move, so the caller
        /// gets the backup name whether or not the move succeeds. Restore moves the backup over
        /// Path; otherwise Path is moved aside to the backup.
        /// </summary>
        private bool BackupFormatsFile(string Path, bool Restore, ref string Path_tmp)
        {
            string Prefix = "~tmp~";
            Path_tmp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), Prefix + System.IO.Path.GetFileName(Path));

            bool flag;
            if (Restore)
                flag = this.MoveFile(Path_tmp, Path);
            else
                flag = this.MoveFile(Path, Path_tmp);

            return flag;
        }

        /// <summary>
        /// With a dialog, layouts go into the video only for an unsaved recording with
        /// SaveLayoutsToVideo on, and cancelling the dialog returns false. Without a dialog (the
        /// triggered path), the layout mode comes only from TrigSaveLayouts and no file name is
        /// asked for.
        /// </summary>
        private bool SaveCaptureFile(bool DoFileDialog)
        {
            Save_ConfigMode mode = Save_ConfigMode.none;
            string FilePath = "";

            if (DoFileDialog)
            {
                if (Dirty == DirtyMode.recording)
                {
                    Save_ConfigMode type = Appl.Main.SaveLayoutsToVideo ? Save_ConfigMode.save : Save_ConfigMode.none;
                    mode = type;
                }

                if (SaveFileDialog(ref FilePath, ImagerFileTypes.ravi))
                {
                    return SaveRecordingFile(FilePath, mode);
                }
            }
            else
            {
                mode = Appl.Main.TrigSaveLayouts ? Save_ConfigMode.save : mode;

                // A trigger file name that is already set is reused; only a null one causes a new
                // ".ravi" name to be generated.
                if (TriggeredRecordingFilename == null)
                    TriggeredRecordingFilename = CreateTriggeredRecordingFilename("ravi");

                return SaveRecordingFile(TriggeredRecordingFilename, mode);
            }

            return false;
        }

        /// <summary>
        /// For a recording, the capture file is moved when source and destination share a drive
        /// root and copied via CopyAvi otherwise. For an edited file, playback is stopped, the file
        /// is moved and reopened, and Dirty is reset. The method returns true on every path,
        /// whatever the move or copy did.
        /// </summary>
        private bool SaveRecordingFile(string DstFile, Save_ConfigMode ConfigMode)
        {
            Enabling();

            switch (Dirty)
            {
                case DirtyMode.recording:
                    {
                        // Roots are upper-cased so "c:\" and "C:\" compare equal and take the move
                        // branch.
                        string SrcDrive = Directory.GetDirectoryRoot(ImagerFG.CaptureFile).ToUpper();
                        string DstDrive = Directory.GetDirectoryRoot(DstFile).ToUpper();

                        // Taken once here and used for the MRU decision after the save branch has
                        // run.
                        bool recording_by_trigger = IsTriggeredRecording;
                        // Stays true on the copy branch, so there the MRU entry depends only on
                        // the trigger flag and the setting.
                        bool move_success = true;

                        if (String.Compare(SrcDrive, DstDrive) != 0)
                        {
                            // Cross-drive copies can take time, so a status text and the wait
                            // cursor are shown before CopyAvi is called.
                            StatusLabel_Text.Text = string.Format(rm.GetString("Str_SavingFile"), rm.GetString("Str_Wait"));
                            this.Cursor = Cursors.WaitCursor;
                            Enabling();

                            CopyAvi(ImagerFG.CaptureFile, DstFile, ConfigMode);

                            if (IsRecordingByExtComm && formExtComm != null)
                                formExtComm.SendPathQueued(TriggeredRecordingFilename);
                            
                            if (Conf.Recording.PlayAfterStop && IsTriggeredRecording == false && ImagerFG.IsMergedDevice == false && Conf.Recording.UseTemplateForManTrigRecs)
                                PlayAfterRecordingFilename = DstFile;
                        }
                        else
                        {
                            // IsSaving is raised before the move, and AviCopy_InvokeOnReady is
                            // then called directly with the move result, since no asynchronous
                            // copy is involved.
                            IsSaving = true;

                            move_success = MoveFile(ImagerFG.CaptureFile, DstFile);

                            if (Conf.Recording.PlayAfterStop && IsTriggeredRecording == false && ImagerFG.IsMergedDevice == false && Conf.Recording.UseTemplateForManTrigRecs)
                                PlayAfterRecordingFilename = DstFile;

                            AviCopy_InvokeOnReady(DstFile, move_success);
                        }

                        // A recording whose move failed is not offered for reopening.
                        if (move_success && recording_by_trigger && Conf.Recording.TrigSnapshotsToMRUList)
                            AddToMRUList(DstFile);
                    }
                    break;

                case DirtyMode.editing:
                    {
                        // Playback is stopped and the graph torn down first, so the capture file
                        // is no longer being played when it is moved.
                        if (ImagerFG.IsPlaying)
                        {
                            ImagerFG.StopPlay();
                            ImagerFG.TearDownGraph();
                        }

                        MoveFile(ImagerFG.CaptureFile, DstFile);
                        // Reopening DstFile makes the saved file the current one before Dirty is
                        // cleared.
                        OpenFile(DstFile, false);
                        Dirty = DirtyMode.none;
                    }
                    break;
            }

            Enabling();

            return true;
        }

        private unsafe bool AllocCaptureFile()
        {
            // An empty capture file name fails at once, before any graph is built.
            if (ImagerFG.CaptureFile.Length == 0)
                return false;

            ImagerFG.CapFileSize = 1;

            IntPtr hVideoWindow = ImagerFG.GetVWHandle(0);
            Module1.UpdateWindow(hVideoWindow.ToInt32());

            if (false == ImagerFG.MakeBuilder(0))
                return false;

            // The boolean result is turned into an HRESULT so that failure is reported as E_FAIL,
            // a negative code, to ShowError; S_OK is 0 and passes the check.
            int ret = ImagerFG.AllocCaptureFile() ? HRESULT.S_OK : HRESULT.E_FAIL;
            if (ret < 0)
            {
                Program.ShowError(rm, "Err_FG_PreAllocCaptureFile", ret);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks for a ".dat" path and has the temperature-time diagram write its data using the
        /// current temperature decimal setting and the CSV decimal and value separators. Returns
        /// false if the dialog is cancelled.
        /// </summary>
        private bool SaveTTDataFile()
        {
            string FilePath = "";

            if (SaveFileDialog(ref FilePath, ImagerFileTypes.dat))
            {
                return toolTempTimeDiagram.SaveData(FilePath, ImagerFG.TemprangeDecimal_EffValue, 
                    Appl.Settings.CSVExport.GetDecimalSeperator(), Appl.Settings.CSVExport.GetValueSeperator());
            }
            return false;
        }

        /// <summary>
        /// Starts another process of the same entry executable, passing the quoted file name and a
        /// /name= switch. In Current layout mode the current settings are saved and copied into a
        /// per-instance folder under ConfigPath. In File mode /loadlayoutfromfile is added; any
        /// other mode adds nothing. Returns true once Process.Start has been called.
        /// </summary>
        private bool OpenNewInstance(string Filename)
        {
            string arg;
            string viewerInstanceName = rm.GetString("Str_ViewerInstanceName");
            // The quotes keep a file name that contains spaces as a single command-line argument.
            arg = "\"" + Filename + "\"";
            arg += " /name=\"" + viewerInstanceName + "\"";

            string exePath = Assembly.GetEntryAssembly().Location;
            switch (Conf.Recording.HistoryViewerInstanceLayoutMode)
            {
                case DordeLio.ConfigConf.ViewerInstanceLayoutMode.Current:
                    string cachedConfigPath = System.IO.Path.Combine(ConfigPath, viewerInstanceName);

                    // CreateDirectory does nothing when the folder already exists, so repeated
                    // launches reuse it.
                    Directory.CreateDirectory(cachedConfigPath);

                    // Save current configuration (in original configuration files):
                    SaveConfig();
                    // Both saves must finish before the copies below, or the new instance would
                    // get outdated files.
                    Appl.Save();
                    // and copy them into the instance directory:
                    ConfigFile.ConfigBase.CopyFile(Appl.Filename, System.IO.Path.Combine(cachedConfigPath, System.IO.Path.GetFileName(Appl.Filename)));
                    ConfigFile.ConfigBase.CopyFile(Conf.Filename, System.IO.Path.Combine(cachedConfigPath, System.IO.Path.GetFileName(Conf.Filename)));
                    break;

                case DordeLio.ConfigConf.ViewerInstanceLayoutMode.File:
                    arg += " /loadlayoutfromfile";
                    break;
            }
            Process.Start(exePath, arg);
            return true;
        }

        /// <summary>
        /// With set, pushes the main palette, the three alternative range palettes, their alphas,
        /// the isotherm thresholds and the extended-colour mode, colour and min/max for the high,
        /// mid and low ranges into ImagerFG for VideoIndex. The non-linear table and, for video 0,
        /// the palette shared with the views are refreshed whether set is true or false.
        /// </summary>
        private void SetPalette(int VideoIndex, bool set)
        {
            short[] levels = null;

            if (set)
            {
                ImagerFG.set_PaletteFilename(VideoIndex, System.IO.Path.Combine(Appl.Directories.PalettePath, Conf.Settings.PaletteFilename));

                ConfigConf.ExtColorsSection ExtColors = Conf.Settings.ExtColors;
                ImagerFG.set_PaletteFilenameAltHigh(VideoIndex, System.IO.Path.Combine(Appl.Directories.PalettePath, ExtColors.RangeHigh.PaletteFilename));
                ImagerFG.set_PaletteFilenameAltMid(VideoIndex, System.IO.Path.Combine(Appl.Directories.PalettePath, ExtColors.RangeMid.PaletteFilename));
                ImagerFG.set_PaletteFilenameAltLow(VideoIndex, System.IO.Path.Combine(Appl.Directories.PalettePath, ExtColors.RangeLow.PaletteFilename));

                ImagerFG.set_PaletteAlpha(VideoIndex, Conf.Settings.PaletteAlpha);
                ImagerFG.set_PaletteAlphaHigh(VideoIndex, ExtColors.RangeHigh.Alpha);
                ImagerFG.set_PaletteAlphaMid(VideoIndex, ExtColors.RangeMid.Alpha);
                ImagerFG.set_PaletteAlphaLow(VideoIndex, ExtColors.RangeLow.Alpha);

                ImagerFG.SetIsothermes(VideoIndex, ExtColors.Threshold1, ExtColors.Threshold2);

                ImagerFG.set_ExtendedColorsModeHigh(VideoIndex, (TExtColorsMode)ExtColors.RangeHigh.Mode);
                ImagerFG.set_ExtendedColorsModeMid(VideoIndex, (TExtColorsMode)ExtColors.RangeMid.Mode);
                ImagerFG.set_ExtendedColorsModeLow(VideoIndex, (TExtColorsMode)ExtColors.RangeLow.Mode);
                ImagerFG.set_ExtendedColorHigh(VideoIndex, ExtColors.RangeHigh.Color);
                ImagerFG.set_ExtendedColorMid(VideoIndex, ExtColors.RangeMid.Color);
                ImagerFG.set_ExtendedColorLow(VideoIndex, ExtColors.RangeLow.Color);
                ImagerFG.set_ExtendedPaletteRangeMinHigh(VideoIndex, ExtColors.RangeHigh.ExtMin);
                ImagerFG.set_ExtendedPaletteRangeMaxHigh(VideoIndex, ExtColors.RangeHigh.ExtMax);
                ImagerFG.set_ExtendedPaletteRangeMinMid(VideoIndex, ExtColors.RangeMid.ExtMin);
                ImagerFG.set_ExtendedPaletteRangeMaxMid(VideoIndex, ExtColors.RangeMid.ExtMax);
                ImagerFG.set_ExtendedPaletteRangeMinLow(VideoIndex, ExtColors.RangeLow.ExtMin);
                ImagerFG.set_ExtendedPaletteRangeMaxLow(VideoIndex, ExtColors.RangeLow.ExtMax);

                // Only video 0 drives the reference bar, and only when that tool exists.
                if (toolReferenceBar != null && VideoIndex == 0)
                {
                    ConfigConf.ExtColorsSection ecolors = Conf.Settings.ExtColors;
                    // Threshold1 is shown when the high or mid range is not Off; Threshold2 when
                    // the low or mid range is not Off.
                    toolReferenceBar.Threshold1Enable = ecolors.RangeHigh.Mode != ConfigConf.ExtColorsMode.Off || ecolors.RangeMid.Mode != ConfigConf.ExtColorsMode.Off;
                    toolReferenceBar.Threshold2Enable = ecolors.RangeLow.Mode != ConfigConf.ExtColorsMode.Off || ecolors.RangeMid.Mode != ConfigConf.ExtColorsMode.Off;
                    toolReferenceBar.Threshold1 = ecolors.Threshold1;
                    toolReferenceBar.Threshold2 = ecolors.Threshold2;
                }
            }

            levels = null;
            if (Conf.Settings.useNonLinearColorTable)
            {
                // The indices are fetched into levels before the table is recalculated for this
                // video.
                ImagerFG.GetNonLinearColorTableIndices(VideoIndex, ref levels, true);
                ImagerFG.RecalcNonLinearColorTable(VideoIndex);
            }

            if (VideoIndex == 0)
            {
                // The same palette array is handed to every consumer that exists. A null result
                // leaves all of them unchanged, and the 3D chart is skipped while holdEventGrabber
                // is set.
                Color[] pal = ImagerFG.GetRGBPalette(0, -1);
                if (pal != null)
                {
                    if (toolReferenceBar != null)
                        toolReferenceBar.PaletteData = pal;
                    if (toolHistogram != null)
                        toolHistogram.PaletteData = pal;
                    if (videoCanvasIR[0] != null)
                        videoCanvasIR[0].PaletteData = pal;
                    if (tool3DChart != null && !holdEventGrabber)
                        tool3DChart.PaletteData = pal;
                }
            }
        }

        /// <summary>
        /// Restores location through Program.GetVisibleLocation with a 10,10 offset, and restores
        /// the stored size. A viewer instance is then shifted a further 20 pixels right and down
        /// from the main window's spot. Marks the position as loaded so SavePosition may write it
        /// back.
        /// </summary>
        private void LoadPosition()
        {
            if (Appl != null)
            {
                // Main Window Position:
                Point mainWindowPos = Appl.Main.MainWindowPos.rect.Location;
                Point mainWindowPosOffset = new Point(10, 10);
                Location = Program.GetVisibleLocation(mainWindowPos, mainWindowPosOffset);
                Size = Appl.Main.MainWindowPos.rect.Size;

                // Load Viewer Instance position:
                if (IsViewerInstance)
                {
                    Size offset = new Size(20, 20);
                    Point p = Point.Add(Location, offset);
                    Location = p;
                }

                // A state given at launch wins. Only Normal falls back to the stored state; a
                // minimized start is applied in AppInit.
                FormWindowState state = WindowStateOnCall;
                // Example: a launch with Maximized keeps Maximized, Normal takes the stored state,
                // and Minimized is turned into Normal here.
                if (state == FormWindowState.Normal)
                    state = Appl.Main.MainWindowState;
                else if (state == FormWindowState.Minimized)
                    state = FormWindowState.Normal;

                WindowState = state;

                // SavePosition checks this flag, so values are not written back before they were
                // loaded.
                Appl.PositionLoaded = true;

                if (Appl.Main.FullScreen)
                    StartFullScreen = true;
            }
        }

        /// <summary>
        /// Bounds are stored only in the Normal state, so a maximized or minimized window keeps its
        /// last normal rectangle in the settings. The state and the full-screen flag, which is
        /// derived from formFullscreen being open, are stored every time.
        /// </summary>
        private void SavePosition()
        {
            if (Appl != null && Appl.PositionLoaded)
            {
                if (WindowState == FormWindowState.Normal)
                    Appl.Main.MainWindowPos = new ConfigFile.Rect(Location, Size);

                Appl.Main.MainWindowState = WindowState;
                Appl.Main.FullScreen = (formFullscreen != null);
            }
        }

        /// <summary>
        /// The string tags are the identifiers used in saved toolbar strings and matched by
        /// LoadToolStripItem. Changing a number here leaves older saved strings pointing at a tag
        /// no item carries, so that button silently disappears. The numbers are grouped in ranges:
        /// 0–12 file, 50–75 view, 80–85 palette and tools, 100–102 line scanner, 200–205 extended
        /// and device, 999 test.
        /// </summary>
        private void SetToolStripItemIndices()
        {
            this.toolStripButton_File_Open.Tag = "0";
            this.toolStripButton_File_Save.Tag = "1";
            this.toolStripButton_File_Play.Tag = "2";
            this.toolStripButton_File_Pause.Tag = "3";
            this.toolStripButton_File_Stop.Tag = "4";
            this.toolStripButton_File_Record.Tag = "5";
            this.toolStripButton_File_Snapshot_Save.Tag = "6";
            this.toolStripButton_File_Snapshot_Copy.Tag = "7";
            this.toolStripButton_File_Screenshot_Save.Tag = "8";
            this.toolStripButton_File_Screenshot_Copy.Tag = "9";
            this.toolStripButton_File_Exit.Tag = "10";
            this.toolStripButton_File_CaptureScreen_Record.Tag = "11";
            this.toolStripButton_File_CaptureScreen_Replay.Tag = "12";

            this.toolStripButton_View_ReferenceBar.Tag = "50";
            this.toolStripButton_View_Histogram.Tag = "51";
            this.toolStripButton_View_VisVideo.Tag = "52";
            this.toolStripButton_View_3DChart.Tag = "53";
            this.toolStripButton_View_TempProfileH.Tag = "54";
            this.toolStripButton_View_TempProfileV.Tag = "55";
            this.toolStripButton_View_TempTimeDiagram.Tag = "56";
            this.toolStripButton_View_Control.Tag = "57";
            this.toolStripButton_View_DigitalArea.Tag = "58";
            this.toolStripButton_View_DigitalCursor.Tag = "59";
            this.toolStripButton_View_DigitalFlow.Tag = "60";
            this.toolStripButton_View_History.Tag = "61";
            this.toolStripButton_View_Distance.Tag = "62";
            this.toolStripButton_View_FlagCheck.Tag = "63";
            this.toolStripButton_View_Keys.Tag = "64";
            this.toolStripButton_View_TempTable.Tag = "65";
            this.toolStripButton_View_GPS.Tag = "66";
            this.toolStripButton_View_PerfCheck.Tag = "67";
            this.toolStripButton_View_EventGrabber.Tag = "68";
            this.toolStripButton_View_EventProtocol.Tag = "69";
            this.toolStripButton_View_CloseAllTools.Tag = "70";
            this.toolStripButton_View_Fullscreen.Tag = "71";
            this.toolStripButton_View_Fusion.Tag = "72";
            this.toolStripButton_View_ToggleUserMode.Tag = "73";
            this.toolStripButton_View_DebugReport.Tag = "74";
            this.toolStripButton_View_Graph.Tag = "75";

            this.toolStripButton_ToggleMinMeanMax.Tag = "80";
            this.toolStripButton_View_PaletteNext.Tag = "81";
            this.toolStripButton_View_PalettePrev.Tag = "82";

            this.toolStripButton_Tools_Configuration.Tag = "83";
            this.toolStripButton_Help_Help.Tag = "84";
            this.toolStripButton_Tools_Merger.Tag = "85";

            this.toolStripButton_Linescanner_Enable.Tag = "100";
            this.toolStripButton_Linescanner_SightingView.Tag = "101";
            this.toolStripButton_Linescanner_Config.Tag = "102";

            this.toolStripButton_Tools_Extended_DifferenceImage.Tag = "200";
            this.toolStripButton_Tools_Extended_DifferenceImageFromFile.Tag = "201";

            this.toolStripButton_Device_Flag.Tag = "202";
            this.toolStripButton_Device_AckAlarm.Tag = "203";
            this.toolStripButton_Device_SetConfig.Tag = "204";
            this.toolStripButton_Device_GetConfig.Tag = "205";

            this.toolStripButtonTest.Tag = "999";
        }

        /// <summary>
        /// Returns null outside Tablet mode. In Tablet mode it returns the seven items (two
        /// screenshot, three line-scanner, two difference-image) handed to the customize dialog as
        /// hidden.
        /// </summary>
        private List<ToolStripItem> GetHiddenItems()
        {
            if (Appl.Main.Mode != ConfigAppl.UserMode.Tablet)
                return null;

            List<ToolStripItem> list = new List<ToolStripItem>();

            list.Add(this.toolStripButton_File_Screenshot_Save);
            list.Add(this.toolStripButton_File_Screenshot_Copy);

            list.Add(this.toolStripButton_Linescanner_Enable);
            list.Add(this.toolStripButton_Linescanner_SightingView);
            list.Add(this.toolStripButton_Linescanner_Config);

            list.Add(this.toolStripButton_Tools_Extended_DifferenceImage);
            list.Add(this.toolStripButton_Tools_Extended_DifferenceImageFromFile);

            return list;
        }

        private void LoadToolStrips()
        {
            #region setup tool strip
            // Clearing a tag removes the item from GetAvailableToolStripItems, so a stored string
            // that still names it simply skips it.
            if (IRSight == false)
            {
                this.toolStripButton_View_Keys.Tag = null;
            }

            if (IsDebug == false)
            {
                this.toolStripButton_View_Control.Tag = null;
                this.toolStripButton_View_DebugReport.Tag = null;
                this.toolStripButton_View_PerfCheck.Tag = null;
                this.toolStripButton_View_Graph.Tag = null;
                this.toolStripButtonTest.Tag = null;
            }

            // FlagCheck and TempTable stay available when either the debug or the calibration flag
            // is set.
            if (IsDebug == false && IsCali == false)
            {
                this.toolStripButton_View_FlagCheck.Tag = null;
                this.toolStripButton_View_TempTable.Tag = null;
            }

            if (IsGPS == false)
                this.toolStripButton_View_GPS.Tag = null;
            #endregion

            int mode_num;
            // Collected only after the tag clearing above, so disabled features cannot be matched.
            ToolStripItem[] AvailableToolStripItems = GetAvailableToolStripItems();

            try
            {
                // Layout is suspended while the strip is emptied and refilled, and resumed in
                // finally even if loading throws.
                this.toolStripContainer.SuspendLayout();
                this.toolStrip.Items.Clear();

                mode_num = (int)Appl.Main.Mode;
                string itemsEng;

                // An empty stored string is replaced by the mode's default and written back into
                // the settings, so the default persists. Example: the Tablet default starts with
                // "0 1 Sep 4 5 6", which gives Open, Save, a separator, Stop, Record and Snapshot
                // Save. A mode outside these three keeps the empty string and loads nothing.
                if (Appl.Main.ToolBarItems[mode_num].Length == 0)
                {
                    switch (Appl.Main.Mode)
                    {
                        case ConfigAppl.UserMode.Desk:
                            itemsEng = "0 1 Sep 2 3 4 5 6 7 Sep 8 9 Sep 11 12 Sep 50 56 61 Sep 81 82 Sep 83 Sep 100 101 102 Sep 85 Sep 62 204 205 Sep 202 203";
                            Appl.Main.ToolBarItems[mode_num] = itemsEng;
                            break;
                        case ConfigAppl.UserMode.Touch:
                            itemsEng = "0 1 Sep 2 3 4 5 6 7 Sep 50 51 56 61 Sep 73 71 81 82 Sep 83 Sep 85 Sep 100 101 102 Sep 62 204 205 Sep 10 84 202 203";
                            Appl.Main.ToolBarItems[mode_num] = itemsEng;
                            break;
                        case ConfigAppl.UserMode.Tablet:
                            itemsEng = "0 1 Sep 4 5 6 Sep 50 51 Sep 73 81 Sep 83 Sep 62 204 205 Sep 10 84 202 203";
                            Appl.Main.ToolBarItems[mode_num] = itemsEng;
                            break;
                    }
                }


                // Load Items from active toolbar
                LoadToolStripItems(this.toolStrip, AvailableToolStripItems, Appl.Main.ToolBarItems[mode_num]);
            }
            finally
            {
                this.toolStripContainer.ResumeLayout();
            }
        }

        /// <summary>
        /// Splits ItemTags at single spaces and loads each token in order; runs of spaces are
        /// skipped one character at a time, and an empty string loads nothing. Example "0  Sep 5":
        /// "0" is loaded and start goes to 1; two spaces advance start to 3; "Sep" is loaded and
        /// start goes to 6; one space moves it to 7; IndexOf then returns -1, so "5" runs to the
        /// end of the string.
        /// </summary>
        private void LoadToolStripItems(ToolStrip toolStrip, ToolStripItem[] AvailableToolStripItems, string ItemTags)
        {
            int separatorIndex;
            int startIndex = 0;

            // Loop for all item tags in List
            while (startIndex < ItemTags.Length)
            {
                separatorIndex = ItemTags.IndexOf(" ", startIndex);

                if (separatorIndex < 0)
                    separatorIndex = ItemTags.Length;

                // Seperator of two item tags, but not two spaces between -> Get item tag and load item:
                if (separatorIndex > startIndex)
                {
                    LoadToolStripItem(toolStrip, AvailableToolStripItems, ItemTags.Substring(startIndex, separatorIndex - startIndex));
                    startIndex = separatorIndex;
                    continue;
                }

                // Two seperators: two times space -> Skip one:
                if (separatorIndex == startIndex)
                {
                    startIndex++;
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// "Sep" always adds a new separator. Any other token is compared case-sensitively with
        /// each available item's non-empty string tag, and the first match is added. Unmatched
        /// tokens, such as "X" or tags cleared in LoadToolStrips, add nothing. Adding an item that
        /// belongs to another strip moves it, because a WinForms item has only one owner.
        /// </summary>
        private void LoadToolStripItem(ToolStrip toolStrip, ToolStripItem[] AvailableToolStripItems, string ItemTag)
        {
            // Handle Separators:
            if (String.Compare("Sep", ItemTag) == 0)
            {
                ToolStripSeparator seperator = new ToolStripSeparator();
                toolStrip.Items.Add(seperator);
                return;
            }

            // Handle Items:
            int i;
            ToolStripItem item = null;
            for (i = 0; i < AvailableToolStripItems.Length; i++)
            {
                item = AvailableToolStripItems[i];

                if ((((item.Tag != null) && (item.Tag.GetType() == typeof(string))) && (((item.Tag != null) && (((string)item.Tag) != null)) && !(((string)item.Tag) == "")))
                    && (String.Compare(((string)item.Tag), ItemTag) == 0))
                    break;

            }
            // The index is tested rather than item, because after a failed search item still holds
            // the last array element.
            if (i < AvailableToolStripItems.Length)
                toolStrip.Items.Add(item);
        }

        /// <summary>
        /// Writes each ToolStrip in the panel for the current orientation as tokens: "Sep" for a
        /// separator, the string tag for a tagged item, and "X" otherwise; the trailing space is
        /// removed, so Open, a separator and Record give "0 Sep 5". Every strip writes to the same
        /// ToolBarItems slot for the current mode, so with several strips the last one in control
        /// order is what remains.
        /// </summary>
        private void SaveToolStrips()
        {
            string FilterTags = "";

            Control.ControlCollection controls = GetToolStripPanel(Appl.Main.IsLandscape ? Conf.Main.ToolbarLandscape : Conf.Main.ToolbarPortrait).Controls;
            foreach (Control control in controls)
                if (control.GetType() == typeof(ToolStrip))
                {
                    // control is a toolstrip
                    FilterTags = "";

                    ToolStrip toolStrip = (ToolStrip)control;

                    for (int i = 0; i < toolStrip.Items.Count; i++)
                    {
                        ToolStripItem ToolBarItem = toolStrip.Items[i];

                        if (ToolBarItem.GetType() == typeof(ToolStripSeparator))
                        {
                            FilterTags += "Sep ";
                        }
                        else
                        {
                            if (ToolBarItem.Tag != null && ToolBarItem.Tag.GetType() == typeof(string))
                            {
                                string tbItemIndex = (string)ToolBarItem.Tag;
                                if (tbItemIndex != null)
                                    FilterTags += tbItemIndex + " ";
                            }
                            else
                            {
                                // None of the tags assigned in SetToolStripItemIndices is "X", so
                                // such entries are dropped by LoadToolStripItem on the next load.
                                FilterTags += "X ";
                            }
                        }
                    }

                    // Delete last " "
                    if (FilterTags.Length > 0)
                        FilterTags = FilterTags.Remove(FilterTags.Length - 1);

                    Appl.Main.ToolBarItems[(int)Appl.Main.Mode] = FilterTags;
                }
        }

        private void RaiseCustomizeDialog()
        {
            int i;
            int iToolStrip;

            ToolStripPanel ActiveToolStripPanel = GetToolStripPanel(Appl.Main.IsLandscape ? Conf.Main.ToolbarLandscape : Conf.Main.ToolbarPortrait);
            Control.ControlCollection controls = ActiveToolStripPanel.Controls;

            // count toolstrips in panel
            int nbToolStrips = 0;
            // Two passes over the panel's controls: the first counts the ToolStrips to size the
            // array, and the second fills it in the same order.
            foreach (Control control in controls)
                if (control.GetType() == typeof(ToolStrip))
                    nbToolStrips++;

            // create toolstrip array
            ToolStrip[] toolStrips = new ToolStrip[nbToolStrips];

            // fill toolstrip array
            iToolStrip = 0;
            foreach (Control control in controls)
                if (control.GetType() == typeof(ToolStrip))
                {
                    // control is a toolstrip
                    toolStrips[iToolStrip] = (ToolStrip)control;
                    iToolStrip++;
                }

            // Icons are offset by 16 in Desk mode and by 32 in every other mode.
            int iconOffset = (Appl.Main.Mode == ConfigAppl.UserMode.Desk) ? 16 : 32;

            // open dialog for customizing toolbars
            FormCustomizeToolbars CustomizeToolbars = new FormCustomizeToolbars(toolStrips, toolStrip, iconOffset, GetHiddenItems());
            CustomizeToolbars.rm = this.rm;
            CustomizeToolbars.SelectedToolStripChanged += new FormCustomizeToolbars.SelectedToolStripChangedEventHandler(customizeToolStrip_SelectedToolStripChanged);
            if (CustomizeToolbars.ShowDialog(this) == DialogResult.OK)
            {
                FormCustomizeToolbars.ToolStripWithItems[] toolStripsAndItems = CustomizeToolbars.GetToolStripsAndItems();

                try
                {
                    this.SuspendLayout();

                    // clear toolstrips
                    for (i = 0; i < toolStripsAndItems.Length; i++)
                        toolStripsAndItems[i].Strip.Items.Clear();

                    // add items to toolstrips
                    for (i = 0; i < toolStripsAndItems.Length; i++)
                    {
                        FormCustomizeToolbars.ToolStripWithItems ts = toolStripsAndItems[i];
                        ts.Strip.Items.AddRange(ts.Items);
                    }
                    // Saved after the items are re-added, since SaveToolStrips reads the strips
                    // back from the panel.
                    SaveToolStrips();
                    UpdateToolStripButtonImages();
                }
                finally
                {
                    this.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, naming the current mode with the text of its menu item. Yes
        /// clears the stored string for that mode, and LoadToolStrips then fills in and stores the
        /// mode's default. A mode outside the three leaves modeText null, which string.Format shows
        /// as empty.
        /// </summary>
        private void ResetToolBarToStandard()
        {
            string modeText = null;

            switch (Appl.Main.Mode)
            {
                case ConfigAppl.UserMode.Desk:
                    modeText = MenuItem_View_UserMode_Desktop.Text;
                    break;
                case ConfigAppl.UserMode.Touch:
                    modeText = MenuItem_View_UserMode_Touch.Text;
                    break;
                case ConfigAppl.UserMode.Tablet:
                    modeText = MenuItem_View_UserMode_Tablet.Text;
                    break;
            }

            string messageText = rm.GetString("Str_ResetToolBar");
            messageText = string.Format(messageText, modeText);
            if (MessageBox.Show(messageText, rm.GetString("Str_Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                string defaultSettings = "";

                // Clear stored settings for current mode
                int mode = (int)Appl.Main.Mode;
                Appl.Main.ToolBarItems[mode] = defaultSettings;

                LoadToolStrips();
                UpdateToolStripButtonImages();
            }
        }

        /// <summary>
        /// Uses reflection over FormMain's non-public instance fields and keeps those whose
        /// declared type is exactly one of the seven listed ToolStrip item types; subclasses and
        /// menu items do not match. Of these, only items whose Tag is a non-empty string are
        /// returned, which is what SetToolStripItemIndices and the tag clearing in LoadToolStrips
        /// control.
        /// </summary>
        private ToolStripItem[] GetAvailableToolStripItems()
        {
            ArrayList toolStripItems = new ArrayList();
            FieldInfo[] fields = typeof(FormMain).GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField);

            for (int i = 0; i < fields.Length; i++)
            {
                Type type = fields[i].FieldType;
                if ((((type == typeof(ToolStripButton)) || (type == typeof(ToolStripSeparator))) ||
                    ((type == typeof(ToolStripComboBox)) || (type == typeof(ToolStripDropDownButton))) ||
                    ((type == typeof(ToolStripLabel)) || (type == typeof(ToolStripTextBox)) || (type == typeof(ToolStripSplitButton)))))
                {
                    ToolStripItem item = (ToolStripItem)fields[i].GetValue(this);
                    if (((item.Tag != null) && (item.Tag.GetType() == typeof(string))) &&
                        (((item.Tag != null) && (((string)item.Tag) != null)) && !(((string)item.Tag) == "")))
                    {
                        toolStripItems.Add(item);
                    }
                }
            }

            return (ToolStripItem[])toolStripItems.ToArray(typeof(ToolStripItem));
        }
    }
}
