using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Threading;
using System.Drawing.Imaging;
using System.IO.Ports;
#if Remote
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
#endif



using DordeLio.ConfigConf;
using DordeLio.Merger;


namespace DordeLio
{
    public partial class FormMain : Form
    {
        private void AutoFlagControl()
        {
            uint TimeNow;
            float dTimeBoxC, dTimeFlagC, dTimeChipC;

            TimeNow = Module1.timeGetTime(); // returns a 'now' with milliseconds
            TimeNow /= 1000; // into seconds

            if (FlagCountDown != 0)
            {
                FlagCountDown -= 1;
            }
            else
            {
                dTimeFlagC = (float)Math.Abs(LastFlag_TFlag - Effective.Temps.Flag);
                dTimeBoxC = (float)Math.Abs(LastFlag_TBox - Effective.Temps.Box);
                dTimeChipC = (float)Math.Abs(LastFlag_TChip - Effective.Temps.Chip);

                if (FlagMode_Auto)
                {
                    bool NoChange;

                    if (ImagerFG.HardwareRev >= 20)
                    {
                        if ((ImagerFG.HardwareRev >= 2100U && ImagerFG.HardwareRev <= 2198U) || 
                            (ImagerFG.HardwareRev >= 4000U && ImagerFG.HardwareRev <= 4198U))
                        {
                            NoChange = dTimeFlagC < 1.0 && dTimeChipC < 0.2;
                        }
                        else
                        {
                            NoChange = dTimeFlagC < 0.05 && dTimeBoxC < 0.05 && dTimeChipC < 0.2;
                        }
                    }
                    else if (dTimeFlagC < 0.05 && dTimeBoxC < 0.05 && dTimeChipC < 0.2)
                    {
                        /// Check if we are beyond a time, at which an irregular flag is due
                        bool Irregular_Flag = Flag_IrregularTimeDist != 0 && TimeNow > Flag_IrregularTime;
                        bool Irregular_Box = Box_IrregularTimeDist != 0 && TimeNow > Box_IrregularTime;

                        NoChange = !Irregular_Flag && !Irregular_Box;

                        if (!NoChange)
                        {
                            Flag_IrregularTime = TimeNow + Flag_IrregularTimeDist;
                            Box_IrregularTime = TimeNow + Box_IrregularTimeDist;

                            if (Irregular_Flag && Flag_IrregularTime > LastFlag_RegularTimeDist + LastFlag_RegularTime1)
                            {
                                Flag_IrregularTimeDist = 0;
                            }
                            if (Irregular_Box && Box_IrregularTime > LastBox_RegularTimeDist + LastBox_RegularTime1)
                            {
                                Box_IrregularTimeDist = 0;
                            }
                        }
                    }
                    else
                    {
                        if (dTimeFlagC != 0)
                        {
                            LastFlag_RegularTime2 = LastFlag_RegularTime1;
                            LastFlag_RegularTime1 = TimeNow;
                            /// Detection window: half of the regular flag interval,
                            /// at least 60 seconds
                            LastFlag_RegularTimeDist = TimeNow - LastFlag_RegularTime2;
                            uint irregularHalf = LastFlag_RegularTimeDist / 2;
                            Flag_IrregularTimeDist = (irregularHalf <= 60U) ? 60U : irregularHalf;
                        }
                        if (dTimeBoxC != 0)
                        {
                            LastBox_RegularTime2 = LastBox_RegularTime1;
                            LastBox_RegularTime1 = TimeNow;
                            /// Detection window: half of the regular box interval,
                            /// at least 60 seconds
                            LastBox_RegularTimeDist = TimeNow - LastBox_RegularTime2;
                            uint irregularHalf = LastBox_RegularTimeDist / 2;
                            Box_IrregularTimeDist = (irregularHalf <= 60U) ? 60U : irregularHalf;
                        }

                        Flag_IrregularTime = Flag_IrregularTimeDist + TimeNow;
                        Box_IrregularTime = Box_IrregularTimeDist + TimeNow;
                        NoChange = false;
                    }

                    if (!NoChange && !AfterInit && RenewFlagConditional())
                    {
                        return;
                    }
                }
            }

            SetCorrectionData();
        }

        /// <summary>
        /// Decides on each control tick whether the flag is to be renewed.
        /// </summary>
        void FlagControl(bool renew)
        {
  
            uint TimeNow = Module1.timeGetTime(); // returns a 'now' with milliseconds

            if (FlagMode_MaxTime && !AfterInit && (TimeNow > FlagShutTime_Count))
            {
                renew = true;
            }

            if (AfterInit)
            {
                if (InitialBlackoutTimer == 0 ||
                    InitialBlackoutTimer != 0 &&
                    TimeNow > (InitialBlackoutTimer - 2000))
                {
                    AfterInit = false;

                    if (!ImagerFG.IsMergedDevice) { renew = true; }

                    if (Check_IsPIFExternal(false))
                    {
                        SetCorrectionData();
                    }

                    if (!ImagerFG.IsMergedDevice) { ForceFlagAfterInit((uint)(Conf.Settings.AutoFlag.IntervalAfterInit + 2)); }
                }
            }

            /// Wait for the next timed flag until the flag is open
            if (DateTime.Now >= RenewFlagTimed)
            {
                if (LastFlagState != FlagState.Open)
                {
                    RenewFlagTimed = DateTime.Now + new System.TimeSpan(0, 0, 1); // seconds;
                }
                else
                {
                    renew = true;
                    RenewFlagTimed = DateTime.MaxValue;

                    if (InitialBlackoutTimer_WaitOnTimedFlagOpen == 2)
                        InitialBlackoutTimer_WaitOnTimedFlagOpen = 1;
                }
            }

            /// In merged setting, flag once after all mergers are connected
            if (ImagerFG.IsMergedDevice && DateTime.Now > TimeToFlagAfterAllMergersAreConnected)
            {
                TimeToFlagAfterAllMergersAreConnected = DateTime.MaxValue;
                RenewFlagConditional();
            }
            else if (renew)
            {
                RenewFlagConditional();
            }

            if (ImagerFG.IsPreviewingOrCapturing && ImagerFG.IsRawFileStopped)
                AutoFlagControl();
        }


        void TimedRenewFlag(int sec)
        {
            if (RenewFlagTimed == DateTime.MaxValue)
            {
                RenewFlagTimed = DateTime.Now + new System.TimeSpan(0, 0, sec); // seconds
            }
        }

        bool CheckFlagOperation()
        {
            if (!ImagerFG.IsCapturing)
                FlagOperation = DordeLio.ConfigConf.FlagAutomatic.Operation.Use;
            else
                FlagOperation = Conf.Settings.AutoFlag.WhileRecording;

            // OverwriteSettings
            if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && !Conf.Linescanner.SightingView &&
                    ImagerFG.IsTriggeredLinescanning && Conf.Linescanner.Mode != DordeLio.ConfigConf.LSMode.Continuous &&
                    Conf.Linescanner.FlagAvoidDuringScan)
                FlagOperation = DordeLio.ConfigConf.FlagAutomatic.Operation.Avoid;

            // catch up on an avoided flag
            if (FlagOperation == DordeLio.ConfigConf.FlagAutomatic.Operation.Use && FlagWasAvoided)
            {
                if (InvokeRequired)
                    Invoke(new EventHandler(RenewFlag));
                else
                    RenewFlag();
                return true;
            }
            return false;
        }

        bool CheckFlagOperation_FastCaptureStart()
        {
            FlagOperation = Conf.Settings.AutoFlag.WhileRecording;

            // OverwriteSettings
            if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && !Conf.Linescanner.SightingView &&
                    ImagerFG.IsTriggeredLinescanning && Conf.Linescanner.Mode != DordeLio.ConfigConf.LSMode.Continuous &&
                    Conf.Linescanner.FlagAvoidDuringScan)
                FlagOperation = DordeLio.ConfigConf.FlagAutomatic.Operation.Avoid;

            return true;
        }

        bool CheckFlagOperation_FastCaptureStop()
        {
            FlagOperation = DordeLio.ConfigConf.FlagAutomatic.Operation.Use;

            // OverwriteSettings
            if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && !Conf.Linescanner.SightingView &&
                    ImagerFG.IsTriggeredLinescanning && Conf.Linescanner.Mode != DordeLio.ConfigConf.LSMode.Continuous &&
                    Conf.Linescanner.FlagAvoidDuringScan)
                FlagOperation = DordeLio.ConfigConf.FlagAutomatic.Operation.Avoid;

            // catch up on an avoided flag
            if (FlagOperation == DordeLio.ConfigConf.FlagAutomatic.Operation.Use && FlagWasAvoided)
            {
                if (InvokeRequired)
                    Invoke(new EventHandler(RenewFlag));
                else
                    RenewFlag();
                return true;
            }
            return false;
        }

        void RenewFlag(object sender, EventArgs e)
        {
            RenewFlag();
        }

        bool RenewFlagByIPC()
        {
            if (!Conf.Settings.AutoFlag.Enable || IsMergedInstance)
                return RenewFlag();
            else
                return false;
        }

        bool RenewFlag(bool Force_Checking_IsPIFExternal)
        {
            System.TimeSpan Time;
            EffectiveValues LocalEff;



            Time = DateTime.Now - LastRenewFlagTime;
            if (Time.TotalMilliseconds < 750) { return false; }

            FlagWasSmartAvoided = false;
            FlagWasAvoided = false;


            if (Force_Checking_IsPIFExternal && Check_IsPIFExternal(false))
                return false;

            if (!ImagerFG.IsRemoteDevice)
            {
                ImagerFG.set_FreezeImage(0, (Appl.Debug.DontFreezeFlag ? false : true));
            }

            int TimerMajorTime = 5;
            if (FlagMode_MinTime)
            {
                TimerMajorTime = (Conf.Settings.AutoFlag.MinInterval > 5) ? Conf.Settings.AutoFlag.MinInterval : 5;
            }
            FlagCountDown = (uint)TimerMajorTime - 1;

            uint ShutterTimeCount = (uint)(Conf.Settings.AutoFlag.MaxInterval * 1000);
            FlagShutTime_Count = Module1.timeGetTime() + ShutterTimeCount;

            if (Appl.Debug.FlagOldStyle)
            {
                RenewFlagOldStyle = true;
                FlagTimer.Interval = 100;
                FlagTimer_StateMachine = 0;
                FlagTimer_StateMachine_Lock = false;
                FlagTimer.Enabled = true;
            }
            else
            {
                FlagIsOpen = false;
                ImagerFG.StartImagerFlag(Appl.Debug.DontFreezeFlag ? false : true);
                RenewFlagOldStyle = false;
            }

            LastRenewFlagTime = DateTime.Now;

            toolFlagCheck?.FlagCycle();

            SetCorrectionData();

            LocalEff = Effective;
            LastFlag_TFlag = LocalEff.Temps.Flag;
            LastFlag_TChip = LocalEff.Temps.Chip;
            LastFlag_TBox = LocalEff.Temps.Box;
            
            return true;
   
        }

        bool RenewFlag()
        {
            return RenewFlag(true);
        }



        /// <summary>
        /// Renews the flag depending on the current flag operation.
        /// Returns false when the flag was avoided.
        /// </summary>
        bool RenewFlagConditional()
        {
            switch (FlagOperation)
            {
                case DordeLio.ConfigConf.FlagAutomatic.Operation.Use:
                    {
                        return RenewFlag();
                    }
                case DordeLio.ConfigConf.FlagAutomatic.Operation.Smart:
                    {
                        TimeSpan TimeSpanToFlag = ImagerFG.get_TimeWeSkipForRecording(0);
                        if (TimeSpanToFlag.TotalMilliseconds > 500) { return RenewFlag(); }
                        // else silently continue
                        FlagWasSmartAvoided = true;
                    }
                    break;
                default:
                    break;
            }
            FlagWasAvoided = true;
            return false;
        }

        bool ForceFlagAfterInit(double Delay)
        {
            if (Conf.Settings.AutoFlag.ForceAfterInit)
            {
                int i = SetOccasionalTimer(Delay);
                int j = IsForceFlagPendingTimer;
                IsForceFlagPendingTimer = (j < i) ? i : j;

                return true;
            }
            return false;
        }

        #region External Sources missing after Init

        int ForcePendingFlagAfterInit(int timer)
        {
            switch (timer + 30)
            {
                case 0:
                    {
                        ImagerFG.ToggleExternalFlag();
                        return 0;
                    }
                case 10:
                case 20:
                    {
                        ImagerFG.ToggleExternalFlag();
                        return timer;
                    }
                case 18:
                    {
                        FlagState flagState = LastFlagState;
                        if (flagState == FlagState.Open ||
                             flagState == FlagState.Opening)
                        {
                            return 0;
                        }
                        else
                        {
                            return timer;
                        }
                    }
                case 31:
                    {
                        if (!Check_IsPIFExternal(true))
                        {
                            RenewFlag(false);
                            return 0;
                        }
                        else
                        {
                            ImagerFG.ToggleExternalFlag();
                            return -1;
                        }
                    }
                default:
                    {
                        return timer;
                    }
            }
        }

        void ImagerHID_SetTempTEC()
        {
            if (ImagerFG.IsPreviewingOrCapturing)
            {
                DordeLio.ConfigConf.TChipOperation.OpMode opMode = Conf.Settings.TChipOp.Mode;
                opMode = (ImagerFG.HardwareRev >= 20) ? opMode : DordeLio.ConfigConf.TChipOperation.OpMode.Auto;
                opMode = ((ImagerFG.HardwareRev >= 2100 && ImagerFG.HardwareRev <= 2198) || (ImagerFG.HardwareRev >= 4000 && ImagerFG.HardwareRev <= 4198)) ? DordeLio.ConfigConf.TChipOperation.OpMode.Auto : opMode;

                if (Cali != null && Effective != null && Effective.nOptics >= 0)
                {
                    if (Effective.nOptics < Cali.Temperature.Optics.Length)
                    {
                        if (Cali.Temperature.Optics[Effective.nOptics].IsG7)
                        {
                            opMode = DordeLio.ConfigConf.TChipOperation.OpMode.Auto;
                        }
                        if (Cali.Temperature.Optics[Effective.nOptics].IsDDG)
                        {
                            opMode = DordeLio.ConfigConf.TChipOperation.OpMode.Standard;
                        }
                    }
                }

                switch (opMode)
                {
                    case DordeLio.ConfigConf.TChipOperation.OpMode.Standard:
                        {
                            ImagerFG.TempTec = (float)Conf.Settings.TChipOp.FixedValue;
                            ImagerFG.TecEnable = false;
                            break;
                        }
                    case DordeLio.ConfigConf.TChipOperation.OpMode.Auto:
                        {
                            ImagerFG.TempTec = IsCali ? (float)Conf.Settings.TChipOp.FixedValue : ImagerFG.TempChipRef;
                            ImagerFG.TecEnable = true;
                            break;
                        }
                    case DordeLio.ConfigConf.TChipOperation.OpMode.Fixed:
                        {
                            ImagerFG.TempTec = (float)Conf.Settings.TChipOp.FixedValue;
                            ImagerFG.TecEnable = true;       /* == Manual value */
                            break;
                        }
                }
            }
        }
        #endregion 
        #region ------------------------------------- splash screen window: -------------------------------------
        /// <summary>
        /// The splash screen is a Windows form with a user control as its content,
        /// incl. invisible progress bar.
        /// </summary>
        void ShowSplash()
        {
            ControlInitialBlackout mySplash = new ControlInitialBlackout();
            mySplash.Name = "SplashCibo";
            mySplash.Dock = System.Windows.Forms.DockStyle.Fill;

            mySplash.progressBar.Visible = false;
            mySplash.labelProgress.Text = 
                $"Loading {new Corporate.CorporateInfo().ApplicationName} ...";
            mySplash.labelProgress.Anchor = (AnchorStyles.Top| AnchorStyles.Left);
            mySplash.panelProgress.Height -= mySplash.progressBar.Height;
            FormSplash = new System.Windows.Forms.Form();
            FormSplash.StartPosition = FormStartPosition.CenterScreen;

            double SplashAspect = (double)mySplash.pictureBox.Image.Width
                / (double)mySplash.pictureBox.Image.Height;
            FormSplash.Size = new System.Drawing.Size((int)(SplashAspect * 300), 300);

            FormSplash.ControlBox = false;
            FormSplash.MinimizeBox = false;
            FormSplash.MaximizeBox = false;
            FormSplash.ShowIcon = false;
            FormSplash.ShowInTaskbar = false;
            FormSplash.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            FormSplash.TopMost = true;
            FormSplash.Opacity = 0.4;
            FormSplash.Controls.Add(mySplash);
            FormSplash.Show();
            FormSplash.Update();

            FormSplash.TopMost = false;
        }

        void UpdateSplash()
        {
            if (FormSplash != null)
            {
                if (FormSplash.Opacity < 1)
                {
                    FormSplash.Opacity += 0.05;
                }
            }
        }

        void UpdateSplashText(string str)
        {
            if (FormSplash != null && FormSplash.Controls != null 
                    && FormSplash.Controls.Count > 0)
            {
                Control aControl = (Control)FormSplash.Controls[0];
                ControlInitialBlackout mySplash = (ControlInitialBlackout)aControl;
                mySplash.labelProgress.Text = str;
                mySplash.Update();
            }
        }

        /// <summary>
        /// The /object/ will be disposed after closing the form.
        /// </summary>
        void CloseSplash()
        {
            if (FormSplash != null)
            {
                FormSplash.Close();
                FormSplash?.Dispose();
                FormSplash = null;
            }
        }
#endregion

        private void AppExit()
        {
            EventLog(EventSource.Appl, "Closed", NotifierMessagePriority.Info);

            timerMain.Enabled = false;

            if (IsGPS && serialPortGPS != null && serialPortGPS.IsOpen)
                serialPortGPS.Close();

            SavePosition();
#region MRU List
            SaveToolStrips();

            ToolStripItemCollection filesubmenu = MenuItem_File_ReopenFile.DropDown.Items;
            if (filesubmenu[0].Name != "MenuItem_File_ReopenFile_empty")
            {
                int Count = filesubmenu.Count;
                Appl.Main.MRUList = new string[Count];
                for (int i = 0; i < Count; ++i)
                {
                    Appl.Main.MRUList[i] = filesubmenu[i].Name;
                }
            }
#endregion

            // USB - removed the device
            if (DeviceWatcher != null)
                DeviceWatcher.Stop();

            // USB - unregister
            if (DevNotify != System.IntPtr.Zero)
            {
                UnregisterDeviceNotification(DevNotify);
                DevNotify = System.IntPtr.Zero;
            }

            // Debug menu window transfer
            Appl.Debug.Report.Report = toolDebugReport.checkBoxReport.Checked;
            Appl.Debug.Report.Scroll = toolDebugReport.checkBoxScroll.Checked;
            Appl.Debug.Report.ReportTime = toolDebugReport.checkBoxReportTime.Checked;
            decimal Count1 = toolDebugReport.numericUpDownStop.Value;
            Appl.Debug.Report.StopAfter = Decimal.ToInt32(Count1);
            Appl.Debug.Report.ReportHID = toolDebugReport.checkBoxReportHID.Checked;
            Appl.Debug.Report.ReportHIDFilter = toolDebugReport.textBoxReportHIDFilter.Text;
            Appl.Debug.Report.ReportHIDHighlight = toolDebugReport.textBoxReportHIDHighlight.Text;
            Appl.Debug.Report.Report = toolDebugReport.checkBoxReport.Checked;
            Appl.Debug.Report.Scroll = toolDebugReport.checkBoxScroll.Checked;
            Appl.Debug.Report.ReportTime = toolDebugReport.checkBoxReportTime.Checked;
            decimal Count2 = toolDebugReport.numericUpDownStop.Value;
            Appl.Debug.Report.StopAfter = Decimal.ToInt32(Count2);

            SaveConfig();

            Appl.Save();

            ImagerFG?.FailSafeHandler(true, true);
            
            #region Docking windows: Closing of common media control in a safe order
            mainDockContent.StopMediaControl();
            #endregion
            
            // TearDown must (!) be executed before FreeGraph(), otherwise the streams behind cannot be removed.
            ImagerFG?.TearDownGraph();
            ImagerFG?.FailSafeHandler(true, true);
            ImagerFG?.FreeCapFilters();
            ImagerFG?.FreeRemoteConnections();
            ImagerFG?.FreeGraph();
            ImagerFG?.FailSafeHandler(true, true);

            ImagerMerger?.Dispose();
            ImagerMerger = null;
        }

        #region Invisible menu items
        private void ShowMainForm()
        {
            Opacity = 1;
            CloseSplash();
        }

        /// <summary>
        /// Key shortcuts can be taken only when the entry is visible, so invisible items
        /// are added so far.
        /// </summary>
        private void CreateInvisibleMenuItems()
        {
            CreateInvisibleMenuItem("MenuItem_Invisible_ESC", MenuItem_File, Keys.Escape,
                OnClick_MenuItem_ESC);
        }

        private void CreateInvisibleMenuItem(string name, ToolStripMenuItem parentMenuItem, Keys shortcutKeys,
            EventHandler eventHandler)
        {
            var invisibleMenuEntry = new ToolStripMenuItem(name);
            invisibleMenuEntry.Name = name;
            invisibleMenuEntry.ShortcutKeys = shortcutKeys;
            invisibleMenuEntry.Visible = false;
            invisibleMenuEntry.Click += eventHandler;
            parentMenuItem.DropDownItems.Add(invisibleMenuEntry);
        }
#endregion

        /// <summary>
        /// This is the file save GUI.
        /// </summary>
        bool SaveFileDialog(ref string Name, Miralor.Utils.ImagerFileTypes filetypes)
        {
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();

            dialog.InitialDirectory = Appl.Main.DataDirectory;
            dialog.FileName = Name;

            switch (filetypes)
            {
                case Miralor.Utils.ImagerFileTypes.ravi:
                    dialog.Filter = $"{rm.GetString("Str_Filetype_Ravi1")}|*.ravi";
                    dialog.Title = rm.GetString("Str_SavingFileRadiometric");
                    break;
                case Miralor.Utils.ImagerFileTypes.dat:
                    dialog.Filter = $"{rm.GetString("Str_Filetype_Dat1")}|*.dat";
                    dialog.Title = rm.GetString("Str_SavingFileTTDiagram");
                    break;
                default:
                    dialog.Filter = "";
                    break;
            }

            dialog.AddExtension = true;
            dialog.FilterIndex = 1;
            dialog.CheckFileExists = false;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string fileName = dialog.FileName;
                Name = fileName;

                if (Appl.Main.DataDirectory != Path.GetDirectoryName(fileName))
                {
                    Appl.Main.DataDirectory = Path.GetDirectoryName(Name);

                    FormControlledFolderAccess.CheckControlledFolderAccess(new string[] { ImagerPath, Appl.Main.DataDirectory },
                        new Corporate.CorporateInfo().ApplicationName);
                }

                if (filetypes != Miralor.Utils.ImagerFileTypes.dat)
                {
                    AddToMRUList(Name);
                    StatusLabel_Text.Text = Name;
                    StatusLabel_Text.ImageIndex = -1;
                    PlayAfterRecordingFilename = Name;
                }

                return true;
            }

            return false;
        }

        bool SetCaptureFile(string CaptureFile)
        {
            if (ImagerFG.CaptureFile != CaptureFile)
            {
                ImagerFG.CaptureFile = CaptureFile;
                ImagerFG.SetCaptureFileName();
                return true;
            }
            return false;
        }

        bool StopFile(bool ResetExtComm)
        {
            if (currentFastCaptureMode == FastCaptureMode.FastCaptureIIisrecording)
            {
                StopRecording(false);
                return true;
            }
            else
            if (ImagerFG.IsPreviewingAlt && Conf.Recording.RecMode == ConfigConf.RecordingMode.Raw && !ImagerFG.IsRawFileStopped)
            {
                StopRawfile();
                return true;
            }

            if (formExtComm != null)
            {
                formExtComm.Reset();
            }

            DevType devtype;

            if (ImagerFG.IsCapturingAlt)
            {
                // StopRecording starts the preview again and may open the recording for playing.
                StopRecording(false);
                return true;
            }
            else
            {
                if (ImagerFG.IsPreviewingAlt && IsTimedSnapshotting)
                {
                    StopSnapshotting();
                    return true;
                }
                else if (ImagerFG.IsPlaying)
                {
                    mainDockContent.StopMediaControl();
                    ImagerFG.StopPlay();
                    IsNotified_NormtableFilesNotFound = false;
                    toolFlagCheck.ResetCounter();
                }
                else if (ImagerFG.IsShowing)
                {
                    ImagerFG.StopShow();
                    IsNotified_NormtableFilesNotFound = false;
                }

                formExtComm?.NotifyFileCommand(TFileCommand.flStop);
            }

            devtype = Appl.Settings.UsedDevType;
            if (devtype == DevType.Ethernet)
            {
                // Re-enumerate all devs
                ImagerFG.EnumVideoDevices(Appl.EthernetDev.Enable);

                // See if the device is there, otherwise configure later
                if (!ImagerFG.IsEthernetDeviceBySerialNumber(Appl.Main.SerialNo))
                {
                    bool Result = ImagerFG.ChooseDevices(true);
                    AfterChooseDevices(Result);
                    StatusLabel_Text.Text = "";
                    StatusLabel_Text.ImageIndex = -1;
                    DeviceStatusString = "";
                }
            }
            if (!ImagerFG.CapFilters
                && devtype != DevType.Ethernet)
            {
                if (devtype == DevType.Remote)
                {
                    if (!Appl.RemoteDev.Enable || Appl.RemoteDev.IP == null)
                    {
                        devtype = DevType.Local;
                    }
                }
                else
                if (devtype == DevType.Merged)
                {
                    if (!Conf.Merging.Available)
                    {
                        devtype = DevType.Local;
                    }
                }

                bool Result = ImagerFG.ChooseDevices(false, devtype);
                AfterChooseDevices(Result);
            }
            else
            {
                DoPreview(false);
                OldOptics = new DordeLio.OPTICS(-1, OpticsId.FOV, null);
                ConfigChanged(this, true, true);
            }

            return true;
        }

        
        /// <summary>
        /// Opens a recording or an image file.
        /// </summary>
        bool OpenFile(string SrcFile, bool LoadConfigFromFile)
        {
            byte SourceFilter = 0;
            string Ext = Path.GetExtension(SrcFile);
            if (string.Compare(Ext, ".ravi", true) == 0)
            {
                SourceFilter = 1;
            }
            else if (string.Compare(Ext, ".~avi", true) == 0)
            {
                SourceFilter = 1;
            }
            else if (string.Compare(Ext, ".jpg", true) == 0)
            {
                SourceFilter = 3;
            }
            else if (string.Compare(Ext, ".tiff", true) == 0)
            {
                SourceFilter = 3;
            }
            else if (string.Compare(Ext, ".png", true) == 0)
            {
                SourceFilter = 3;
            }
            else
            {
                return false;
            }

            if (formExtComm != null)
            {
                formExtComm.Reset();
            }

            mainDockContent.StopMediaControl();

            switch (SourceFilter)
            {
                case 1:
                    if (!DoPlay(SrcFile, true, LoadConfigFromFile))
                        return false;
                    break;
                case 2:
                    if (!DoPlay(SrcFile, false, LoadConfigFromFile))
                        return false;
                    break;
                case 3:
                    if (!DoShow(SrcFile, LoadConfigFromFile))
                        return false;
                    break;
            }

            RecentFGAction.Filename = SrcFile;

            if (ImagerFG.FusionActive)
                Module1.Sleep(250);

            ConfigChanged(this, true, true);
            if (SrcFile != Conf.Recording.TempFilename)
            {
                AddToMRUList(SrcFile);
                StatusLabel_Text.Text = SrcFile;
            }
            else
            {
                StatusLabel_Text.Text = rm.GetString("Str_TempFile");
            }

            StatusLabel_Text.ImageIndex = -1;

            return true;
        }

        /// <summary>
        /// Shows the open file dialog and opens the chosen file.
        /// </summary>
        bool OpenFile(Miralor.Utils.ImagerFileTypes filetypes, ValueType RecentFilterIndex, bool LoadConfigFromFile, bool SamplesDir)
        {
            string Name = "";

            if (OpenFileDialog(ref Name, "Open file", filetypes, RecentFilterIndex, SamplesDir))
            {
                return OpenFile(Name, LoadConfigFromFile);
            }
            else
            {
                return false;
            }
        }

        bool DeleteFile(string Filename)
        {
            if (File.Exists(Filename))
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();

                File.Delete(Filename);

                if (File.Exists(Filename))
                {
                    Thread.Sleep(1);
                }
                return true;
            }
            else
                return false;
        }

        bool DeleteFiles(string[] Filenames)
        {
            bool r = true;
            for (int i = 0; i < Filenames.Length; ++i)
            {
                string filename = Filenames[i];
                r &= DeleteFile(filename);
            }

            return r;
        }

        bool MoveFile(string SrcFilename, string DstFilename)
        {
            if (File.Exists(SrcFilename))
            {
                if (File.Exists(DstFilename))
                {
                    DeleteFile(DstFilename);
                }

                GC.Collect();
                GC.WaitForPendingFinalizers();

                File.Move(SrcFilename, DstFilename);

                if (File.Exists(SrcFilename) || !File.Exists(DstFilename))
                {
                    Thread.Sleep(1);
                }
                return true;
            }
            else
                return false;
        }
    }
}
