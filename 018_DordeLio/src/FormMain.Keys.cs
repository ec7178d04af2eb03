/*
 * Routes keyboard shortcuts, toolbar and status bar interaction, and device configuration checks
 * for the main form. ProcessCmdKey is a two-stage key handler: a Ctrl+Alt+D chord sets
 * ActivateDebugKeys, and the next keystroke is then read as a debug command. The shared fields
 * autonomous and autonomousDirty carry the result of comparing the device configuration with the
 * layout. That result drives the SetConfig toolbar image, its debug tooltips and the save prompt
 * before closing. ModeOfProgressBar and formProgressBar let one progress mode at a time own both
 * the status bar progress bar and a floating progress window; ending a configuration flash
 * re-reads and re-compares the device configuration.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Diagnostics;
using System.Management;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using DordeLio;
using DordeLio.Avi2;
using DordeLio.Merger;
using DordeLio.FastWebserver;
using DordeLio.FastSnapshotLoader;
using DordeLio.FastScreenCapture;
using DordeLio.FilterGraph;
using DordeLio.Helper;
using NorviVo;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Keys are checked in a fixed priority: armed debug mode first, then playback keys while
        /// playing, then clipping keys while a valid clipping control exists, then global
        /// shortcuts. Returning true marks the key as handled; anything unmatched falls through to
        /// the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Debug mode is one-shot. The flag is cleared before the switch, so only a matching
            // chord ends it.
            if (ActivateDebugKeys == true)
            {
                ActivateDebugKeys = false;

                switch (keyData)
                {
                    case (Keys.C | Keys.Control): // ControlWindow
                        // The menu click is performed only when the tool window is hidden; a
                        // window that is already visible is left as it is.
                        if (toolControl.Visible == false)
                        {
                            MenuItem_View_Control.PerformClick();
                        }
                        return true;

                    case (Keys.D | Keys.Control): // DebugReportWindow
                        if (toolDebugReport.Visible == false)
                        {
                            MenuItem_View_DebugReport.PerformClick();
                        }
                        return true;

                    // With no layout mismatch dialog showing, the comparison is run again with
                    // debug output. For Ethernet imagers that run also calls
                    // AutonomousDebugOutput. While the dialog is open, only the last stored
                    // comparison is dumped and nothing is recomputed.
                    case (Keys.A | Keys.Control | Keys.Alt): // Autonomous
                        if (!LayoutMismatchDialogVisible)
                        {
                            CheckDeviceConfig(true);
                        }
                        else
                        {
                            AutonomousDebugOutput();
                        }
                        return true;

                    // Any other key sets the flag again and is swallowed, so every keystroke is
                    // consumed until one of the three debug chords arrives.
                    default:
                        ActivateDebugKeys = true;
                        return true;
                }
            }
            else
            {
                // Playback keys are matched before clipping and global keys. For example, Space
                // while playing pauses, even if a clipping control is valid. Escape is not in this
                // list and falls through.
                if (ImagerFG.IsPlaying == true)
                {
                    switch (keyData)
                    {
                        case Keys.Space: // Play/Pause
                            mainDockContent.Pause();
                            return true;

                        case Keys.PageUp: // StepBwdFast
                            mainDockContent.StepBwdFast();
                            return true;

                        case Keys.PageDown: // StepFwdFast
                            mainDockContent.StepFwdFast();
                            return true;

                        case Keys.End: // StepFwdEnd
                            mainDockContent.StepFwdEnd();
                            return true;

                        case Keys.Home: // StepBwdStart
                            mainDockContent.StepBwdStart();
                            return true;

                        case Keys.Left:
                        case Keys.Up: // StepBwd
                            mainDockContent.StepBwd();
                            return true;

                        case Keys.Right:
                        case Keys.Down: // StepFwd
                            mainDockContent.StepFwd();
                            return true;
                    }
                }

                // While the clipping control is valid, these keys are passed on to
                // SetupClippingFormatReady and consumed. Escape therefore never reaches the global
                // Escape case below in this state.
                if ((Conf.Settings.ClippingControl != null) && (Conf.Settings.ClippingControl.Valid == true))
                {
                    switch (keyData)
                    {
                        case Keys.Return:
                        case Keys.Escape:
                        case Keys.Space:
                        case Keys.Left:
                        case Keys.Up:
                        case Keys.Right:
                        case Keys.Down:
                            SetupClippingFormatReady(keyData);
                            return true;
                    }
                }

                switch (keyData)
                {
                    case (Keys.T | Keys.Alt):
                        ToggleUserMode();
                        return true;

                    case (Keys.H | Keys.Alt):
                        ToggleMirror(false, true);
                        return true;

                    case (Keys.V | Keys.Alt):
                        ToggleMirror(true, false);
                        return true;

                    // The chord is swallowed even when IsDebug is false; only then does it arm
                    // debug mode.
                    case (Keys.D | Keys.Control | Keys.Alt):
                        if (IsDebug == true)
                        {
                            ActivateDebugKeys = true;
                        }
                        return true;

                    // Acts only while InitialBlackoutTimer is non-zero. It restamps the timer with
                    // the current timeGetTime value and turns AutoSkimDirect off.
                    case (Keys.X | Keys.Control | Keys.Alt):
                        if (InitialBlackoutTimer != 0)
                        {
                            InitialBlackoutTimer = Module1.timeGetTime();
                            ImagerFG.AutoSkimDirect = false;
                        }
                        return true;

                    // A single Escape press can abort both a running copy and a pending Ethernet
                    // reconnection. The key is consumed even when neither is active.
                    case Keys.Escape:
                        if (IsCopying)
                        {
                            AviCopy_Abort();
                        }
                        if (ImagerFG.WaitForEthernetReconnection == true)
                        {
                            EthernetDevice_AbortReconnection(true);
                        }
                        return true;

                    default:
                        break;
                }
            }

            // Keys not handled above get default processing, such as menu shortcuts.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void toolStripButtonLinescannerStart_Click(object sender, EventArgs e)
        {
            TriggerLinescanner();
        }

        private bool ToolHistory_OpenClicked(object Sender, String Filename)
        {
            return OpenFile(Filename, true);
        }

        private bool ToolHistory_OpenNewClicked(object Sender, String Filename)
        {
            return OpenNewInstance(Filename);
        }

        private bool ToolHistory_DeleteClicked(object Sender, String Filename)
        {
            // The history snapshots are reloaded only after a successful delete; on failure false
            // is returned and the list is left unchanged.
            if (DeleteFile(Filename) == true)
            {
                ReloadToolHistorySnapshots();
                return true;
            }
            else
            {
                return false;
            }
        }

        // MenuItem View

        private void contextMenuStrip_ToolBar_Click(object sender, EventArgs e)
        {
            // This handler is wired only to the items created in FillToolBarCategories, so the
            // cast holds.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            // toggle check state
            item.Checked = !item.Checked;

            // Item names are "ContextMenuItem_" (16 characters) followed by a suffix, and toolbar
            // names are "toolStrip" followed by the same suffix. For example,
            // "ContextMenuItem_File" becomes "toolStripFile".
            string name = ("toolStrip" + item.Name.Substring(16));

            // Only the panel for the current orientation is searched. The exact type test skips
            // subclasses such as MenuStrip and StatusStrip.
            foreach (Control control in GetToolStripPanel(Appl.Main.IsLandscape ? Conf.Main.ToolbarLandscape : Conf.Main.ToolbarPortrait).Controls)
            {
                // find ToolStrips only
                if (control.GetType() == typeof(ToolStrip))
                {
                    if (control.Name == name)
                    {
                        control.Visible = item.Checked;
                    }
                }
            }
        }

        private void FillToolBarCategories(ToolStripItemCollection MenuItems)
        {
            // Removes entries from the front until two remain, so the last two fixed entries
            // survive and everything before them is rebuilt.
            if (MenuItems.Count > 2)
            {
                do
                {
                    MenuItems.RemoveAt(0);
                } while (MenuItems.Count > 2);
            }

            foreach (Control control in GetToolStripPanel(Appl.Main.IsLandscape ? Conf.Main.ToolbarLandscape : Conf.Main.ToolbarPortrait).Controls)
            {
                // find ToolStrips only
                if (control.GetType() == typeof(ToolStrip))
                {
                    // "toolStrip" is 9 characters, so this gives the suffix that
                    // contextMenuStrip_ToolBar_Click turns back into the strip name.
                    string name = control.Name.Substring(9);
                    ToolStripMenuItem item;

                    item = new ToolStripMenuItem(control.Text);
                    item.Click += new EventHandler(contextMenuStrip_ToolBar_Click);
                    item.Name = "ContextMenuItem_" + name;
                    // The check state mirrors the current visibility, so the click handler's
                    // toggle flips it correctly.
                    item.Checked = control.Visible;

                    // Inserting at Count - 2 keeps the new entries in panel order, ahead of the
                    // two fixed entries.
                    MenuItems.Insert(MenuItems.Count - 2, item);
                }
            }
        }

        // Toolbar

        private void UpdateToolStripButtonImages()
        {
            // File
            UpdateToolStripButtonImage("File", "Open");
            UpdateToolStripButtonImage("File", "Save");
            UpdateToolStripButtonImage("File", "Exit");
            UpdateToolStripButtonImage("File", "Play");
            UpdateToolStripButtonImage("File", "Pause");
            UpdateToolStripButtonImage("File", "Stop");
            UpdateToolStripButtonImage("File", "Record");
            UpdateToolStripButtonImage("File", "Snapshot_Save", "Snapshot");
            UpdateToolStripButtonImage("File", "Screenshot_Save", "ScreenshotSave");
            UpdateToolStripButtonImage("File", "Screenshot_Copy", "ScreenshotCopy");
            UpdateToolStripButtonImage("File", "CaptureScreen");
            UpdateToolStripButtonImage("File", "CaptureScreenReplay");

            // View
            UpdateToolStripButtonImage("View", "ReferenceBar");
            UpdateToolStripButtonImage("View", "Histogram");
            UpdateToolStripButtonImage("View", "TempProfileH", "ProfileH");
            UpdateToolStripButtonImage("View", "TempProfileV", "ProfileV");
            UpdateToolStripButtonImage("View", "TempTimeDiagram", "TempTime");
            UpdateToolStripButtonImage("View", "DigitalArea");
            UpdateToolStripButtonImage("View", "DigitalCursor");
            UpdateToolStripButtonImage("View", "DigitalFlow");
            UpdateToolStripButtonImage("View", "Keys");
            UpdateToolStripButtonImage("View", "ToggleUserMode", "Touch");
            UpdateToolStripButtonImage("View", "VisVideo");
            UpdateToolStripButtonImage("View", "EventProtocol", "Log");
            UpdateToolStripButtonImage("View", "CloseAllTools");
            UpdateToolStripButtonImage("View", "Fullscreen", "Fullscrn");
            UpdateToolStripButtonImage("View", "PaletteNext");
            UpdateToolStripButtonImage("View", "PalettePrev");

            // Tools
            UpdateToolStripButtonImage("Tools", "Configuration", "Config");
            UpdateToolStripButtonImage("Tools_Extended", "Merged", "ConfigMerger");

            // Device
            UpdateToolStripButtonImage("Device", "GetConfig");
            // The red variant marks a device configuration that differs from the layout;
            // CheckDeviceConfig sets the same image again after each comparison.
            UpdateToolStripButtonImage("Device", "SetConfig", (autonomousDirty == true) ? "SetConfigRed" : "SetConfig");
        }

        private void UpdateToolStripButtonImage(string Group, string Button, string Image)
        {
            ToolStripItem item;

            // For example, ("View", "TempProfileH", "ProfileH") looks up
            // toolStripButton_View_TempProfileH and assigns the image keyed ProfileH.bmp.
            string name = ("toolStripButton_" + Group + "_" + Button);
            string image = Image + ".bmp";

            // The string indexer returns null for an unknown name, so buttons that are not on the
            // toolbar are skipped.
            item = toolStrip.Items[name];

            if (item != null)
            {
                // Any mode other than Desk uses imageList_ToolBar_32; Desk uses
                // imageList_ToolBar_16.
                item.Image = (Appl.Main.Mode != ConfigAppl.UserMode.Desk ? imageList_ToolBar_32 : imageList_ToolBar_16).Images[image];
            }
        }

        private void UpdateToolStripButtonImage(string Group, string Button)
        {
            UpdateToolStripButtonImage(Group, Button, Button);
        }

        /// <summary>
        /// The tooltip's first line is kept, and any text after the first newline is rebuilt from
        /// the mismatch list. When not dirty and the tip has no newline, it is left untouched.
        /// IndexOf returning 0 for a leading newline counts as no suffix.
        /// </summary>
        private void UpdateToolStripButtonConfigToolTips(ToolStripButton tsb, bool set)
        {
            string tip, info;

            tip = tsb.ToolTipText;

            int i;

            if (autonomousDirty)
            {
                i = tip.IndexOf("\n");
                if (i > 0)
                {
                    tip = tip.Substring(0, i);
                }
            }
            else
            {
                i = tip.IndexOf("\n");
                if (i > 0)
                {
                    tip = tip.Substring(0, i);
                }
                else
                {
                    return;
                }
            }

            // The set flag swaps the direction. For example, name "Emis", Local 0.95 and Dev 1.0
            // give "Emis:   0.95 -> 1.0" for SetConfig and "Emis:   1.0 -> 0.95" for GetConfig.
            string fmt = (set) ? "\n{0}:   {1} -> {2}" : "\n{0}:   {2} -> {1}";

            info = "";

            if (autonomous != null)
            {
                foreach (Autonomous.DebugOutput db in autonomous.DebugOutputList)
                {
                    // Only entries with state "-" are listed; AutonomousDebugOutput shows the same
                    // entries in red.
                    if (db.State == "-")
                    {
                        info += String.Format(fmt, db.Name.Trim(), db.Local, db.Dev);
                    }
                }
            }

            if (info.Length != 0)
            {
                // The header follows the same direction as the lines: Layout -> Device for
                // SetConfig and Device -> Layout for GetConfig. With no mismatched entries, the
                // tip stays at its first line.
                string fmt2 = (set) ? "\n\n{0} -> {1}{2}" : "\n\n{1} -> {0}{2}";

                tip += String.Format(fmt2, rm.GetString("fStr_Layout"), rm.GetString("fStr_Device"), info);
            }

            tsb.ToolTipText = tip;
        }

        private void MenuItem_View_CustomizeToolBar_Click(object sender, EventArgs e)
        {
            RaiseCustomizeDialog();
        }

        private void contextMenuItem_ToolBar_Standard_Click(object sender, EventArgs e)
        {
            ResetToolBarToStandard();
        }

        private void contextMenuItem_ToolBar_Customize_Click(object sender, EventArgs e)
        {
            RaiseCustomizeDialog();
        }

        private void customizeToolStrip_SelectedToolStripChanged(object sender, FormCustomizeToolbars.CustomizeToolStripAvailableEventArgs ctsea)
        {
            ctsea.AvailableItems = GetAvailableToolStripItems();
        }

        private void FormMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        // Statusbar

        private bool DenyListingTemprangeOpticsFramerate()
        {
            // Returns true (deny) unless all of these hold: an imager exists and is previewing,
            // there is no valid clipping control, and the merger master is not playing.
            return !((ImagerFG != null) && (ImagerFG.IsPreviewing == true) && ((Conf.Settings.ClippingControl == null) || (Conf.Settings.ClippingControl.Valid == false)) && ((ImagerMerger == null) || (ImagerMerger.MasterIsPlaying == false)));
        }

        private void StatusLabel_TempRange_MouseEnter(object sender, EventArgs e)
        {
            if (DenyListingTemprangeOpticsFramerate() == false)
            {
                // The tooltip is still shown when the temperature range is external; only the
                // context menu is withheld.
                if (Conf.Settings.PIF.IsExternalTempRange == 0)
                {
                    StatusStrip.ContextMenuStrip = contextMenuStrip_StatusBar;
                    contextMenuStrip_StatusBar.Tag = StatusLabel_TempRange;
                }
                ShowToolTip(StatusLabel_TempRange);
            }
        }

        private void StatusLabel_Optics_MouseEnter(object sender, EventArgs e)
        {
            if (DenyListingTemprangeOpticsFramerate() == false)
            {
                StatusStrip.ContextMenuStrip = contextMenuStrip_StatusBar;
                contextMenuStrip_StatusBar.Tag = StatusLabel_Optics;
                ShowToolTip(StatusLabel_Optics);
            }
        }

        private void StatusLabel_Framerate_MouseEnter(object sender, EventArgs e)
        {
            if (DenyListingTemprangeOpticsFramerate() == false)
            {
                StatusStrip.ContextMenuStrip = contextMenuStrip_StatusBar;
                contextMenuStrip_StatusBar.Tag = StatusLabel_Framerate;
                ShowToolTip(StatusLabel_Framerate);
            }
        }

        private void StatusLabel_Emissivity_MouseEnter(object sender, EventArgs e)
        {
            // Emissivity is not gated by DenyListingTemprangeOpticsFramerate; its menu depends
            // only on emissivity not being external.
            if (Conf.Settings.PIF.IsExternalEmissivity == 0)
            {
                StatusStrip.ContextMenuStrip = contextMenuStrip_StatusBar;
                contextMenuStrip_StatusBar.Tag = StatusLabel_Emissivity;
            }
            ShowToolTip(StatusLabel_Emissivity);
        }

        private void StatusLabel_TAmb_MouseEnter(object sender, EventArgs e)
        {
            // The menu is offered only when ambient temperature is not external and a fixed value
            // is in use.
            if ((Conf.Settings.PIF.IsExternalTAmbient == 0) && (Conf.Settings.UseFixedTAmb == true))
            {
                StatusStrip.ContextMenuStrip = contextMenuStrip_StatusBar;
                contextMenuStrip_StatusBar.Tag = StatusLabel_TAmb;
            }
            ShowToolTip(StatusLabel_TAmb);
        }

        private void StatusLabel_Flag_MouseEnter(object sender, EventArgs e)
        {
            ShowToolTip(StatusLabel_Flag);
        }

        private void StatusLabel_PIFin_MouseEnter(object sender, EventArgs e)
        {
            ShowToolTip(StatusLabel_PIFin);
        }

        private void StatusLabel_Position_MouseEnter(object sender, EventArgs e)
        {
            ShowToolTip(StatusLabel_Position);
        }

        private void StatusLabel_Text_MouseEnter(object sender, EventArgs e)
        {
            ShowToolTip(StatusLabel_Text);
        }

        private void StatusLabel_Notifier_MouseEnter(object sender, EventArgs e)
        {
            ShowToolTip(StatusLabel_Notifier);
        }

        /// <summary>
        /// This leave handler is shared by the labels. It detaches the menu and its Tag so a
        /// right-click elsewhere on the strip does not open a stale menu.
        /// </summary>
        private void StatusLabel_MouseLeave(object sender, EventArgs e)
        {
            StatusStrip.ContextMenuStrip = null;
            contextMenuStrip_StatusBar.Tag = null;
            toolTip_StatusBar.Hide(this);
        }

        private void contextMenuStrip_StatusBar_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The Tag set on MouseEnter identifies the label. The menu is filled only while
            // previewing, except for emissivity, which fills without preview. A null ImagerFG
            // fills nothing.
            if ((ImagerFG != null) && ((ImagerFG.IsPreviewing == true) || (contextMenuStrip_StatusBar.Tag == StatusLabel_Emissivity)))
            {
                Fill_contextMenuStrip_StatusBar(contextMenuStrip_StatusBar.Tag);
            }
        }

        private void ShowToolTip(ToolStripStatusLabel statusLabel)
        {
            Point p = Cursor.Position;
            // The text is measured with the form's Font to get the line height used for the offset
            // below.
            Size s = TextRenderer.MeasureText(statusLabel.ToolTipText, Font);

            // Raises the tip by two text heights so that it, margins included, sits above the
            // cursor and does not cover the label (a tip under the cursor takes the mouse from it).
            p.Y -= 2 * s.Height;
            toolTip_StatusBar.Show(statusLabel.ToolTipText, this, PointToClient(p));
        }

        // MenuItem Tools

        private bool CompareDeviceConfig()
        {
            // With no comparison data this returns false, which CheckDeviceConfig reads as dirty.
            return (autonomous == null) ? false : autonomous.CompareConfig(Conf, Cali, Effective, PIFoutSlope);
        }

        private bool CheckDeviceConfig(bool debugoutput)
        {
            if (ImagerFG == null)
            {
                return false;
            }

            // Only Ethernet imager types are compared. Other types return false and leave
            // autonomousDirty as it was.
            switch (ImagerFG.ImagerType)
            {
                case global::TImagerType.itEthernetCL:
                case global::TImagerType.itEthernetGEVno:
                case global::TImagerType.itEthernetGEVim:
                    // For example, autonomous being null gives CompareDeviceConfig false, so
                    // autonomousDirty is true and the red SetConfig image is shown.
                    autonomousDirty = !CompareDeviceConfig();

                    if (debugoutput == true)
                    {
                        AutonomousDebugOutput();
                    }

                    if (toolStrip != null)
                    {
                        UpdateToolStripButtonImage("Device", "SetConfig", (autonomousDirty == true) ? "SetConfigRed" : "SetConfig");
                        // The mismatch tooltips are built only in debug mode; SetConfig shows the
                        // layout to device direction and GetConfig the reverse.
                        if (IsDebug == true)
                        {
                            UpdateToolStripButtonConfigToolTips(toolStripButton_Device_SetConfig, true);
                            UpdateToolStripButtonConfigToolTips(toolStripButton_Device_GetConfig, false);
                        }
                    }

                    return autonomousDirty;
            }

            return false;
        }

        private void ResetDeviceConfig()
        {
            autonomous = null;
            autonomousDirty = false;
        }

        /// <summary>
        /// Reads the configuration from the device and loads it as the layout, then saves it. The
        /// wait cursor covers the whole read, convert and save sequence.
        /// </summary>
        private void GetConfigFromDevice()
        {
            PifType pifType = Conf.Settings.PIF.PifType;
            int pifDeviceCount = Conf.Settings.PIF.PifDeviceCount;

            Cursor = Cursors.WaitCursor;

            // At most two passes. The second runs only when the first changed the PIF type or
            // device count from the values captured before the loop.
            for (int i = 0; i <= 1; i++)
            {
                ReadConfigFromDevice();
                // ReadConfigFromDevice fills autonomous, and a new layout built from it with Cali
                // is loaded into Conf.
                Conf.FromConfig(autonomous.CreateNewLayoutFromConfig(Cali));
                Effective.nOptics = Conf.Settings.nOptics;
                Effective.nTempRange = Conf.Settings.nTempRange;
                Effective.KeepAutonomousOpticsAndTempRange = true;  // above layout conversion has set the correct values already, so keep them
                ConfigChanged(this, true, true);

                if ((pifType == Conf.Settings.PIF.PifType) && (pifDeviceCount == Conf.Settings.PIF.PifDeviceCount))
                {
                    break;
                }
            }

            SaveConfig();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns whether the caller may go on. Not dirty or "No" returns true, and "No" also
        /// records the answer in CloseIfFlashingIsReady. Cancel or any other answer returns false.
        /// "Yes" starts SetConfigToDevice and returns false while closing, true otherwise.
        /// </summary>
        private bool CheckSavingConfigToDevice(bool IsFormClosing)
        {
            if (autonomousDirty == true)
            {
                // With no remembered answer, Ask is forced on so the dialog is shown.
                if (Appl.Messages.MsgAskForSavingConfigToDevice.Answ == DialogResult.None)
                {
                    Appl.Messages.MsgAskForSavingConfigToDevice.Ask = true;
                }

                ulong serialnumber = ImagerFG.GetSerialnumber();
                TImagerType deviceAttr = ImagerFG.GetImagerType(serialnumber);
                // For example, "TypeName  (#12345)" for serial number 12345.
                string name = GetDeviceTypeName(deviceAttr) + "  (#" + serialnumber.ToString() + ")";
                DialogResult result = (new FormMessage
                    (
                        rm,
                        String.Format(rm.GetString("Str_AskForSavingConfigToDevice"), name),
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1,
                        null,
                        true,
                        Appl.Messages.MsgAskForSavingConfigToDevice
                    )).ShowMessage(this, true);

                if (result != DialogResult.Yes)
                {
                    if (result != DialogResult.No)
                    {
                        return false;
                    }
                    else
                    {
                        CloseIfFlashingIsReady = CloseIfFlashingIsReadyMode.Asked;

                        return true;
                    }
                }

                SetConfigToDevice(IsFormClosing);

                return (IsFormClosing == true) ? false : true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The floating window is created on the first call even when another mode owns the bar. It
        /// is centred on the form: a form of 800x600 at (100,50) with a 300x100 window gives w=250,
        /// h=250 and location (350,300). Returns false, leaving the existing maximum, when another
        /// mode is active.
        /// </summary>
        private bool InitStatusProgressBar(ProgressBarMode pgMode, int maxval)
        {
            if (formProgressBar == null)
            {
                formProgressBar = new FormProgressBar();
                Point p;
                int h = (this.Height - formProgressBar.Height) / 2;
                int w = (this.Width - formProgressBar.Width) / 2;

                p = new Point(this.Left + w, this.Top + h);
                formProgressBar.Location = p;
                formProgressBar.Show();
            }

            if (ModeOfProgressBar == ProgressBarMode.Off)
            {
                ModeOfProgressBar = pgMode;
                StatusLabelProgressBar.Value = 0;
                StatusLabelProgressBar.Maximum = maxval;
                StatusLabelProgressBar.Visible = true;
                formProgressBar.StatusLabelProgressBar.Value = 0;
                formProgressBar.StatusLabelProgressBar.Maximum = maxval;
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool ResetStatusProgressBar(ProgressBarMode pgMode)
        {
            // Only the mode that owns the bar can reset it; a reset from any other mode returns
            // false and changes nothing.
            if (ModeOfProgressBar == pgMode)
            {
                if (formProgressBar != null)
                {
                    formProgressBar.Dispose();
                }
                formProgressBar = null;

                ModeOfProgressBar = ProgressBarMode.Off;
                StatusLabelProgressBar.Visible = false;
                StatusLabelProgressBar.Value = 0;

                // After a flash, the comparison state is cleared, the configuration is re-read and
                // compared without debug output so the SetConfig image is current, and Enabling
                // runs last.
                if (pgMode == ProgressBarMode.FlashConfiguration)
                {
                    FlashingConfigurationState = FlashConfigurationState.Inactive;
                    ResetDeviceConfig();
                    ReadConfigFromDevice();
                    CheckDeviceConfig(false);
                    Enabling();
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Auto-scroll is switched off while the table is written and then restored. Each line
        /// reads "state name:  dev  :  local". State "+" is printed with a green prefix and "-"
        /// with a red one, "---" becomes a separator, and any other state is printed as is.
        /// </summary>
        private void AutonomousDebugOutput()
        {
            if (autonomous != null)
            {
                bool save = toolDebugReport.checkBoxScroll.Checked;
                toolDebugReport.checkBoxScroll.Checked = false;

                foreach (Autonomous.DebugOutput db in autonomous.DebugOutputList)
                {
                    if (db.State.Equals("---"))
                    {
                        toolDebugReport.DebugText("---------------------", false);
                    }
                    else
                    {
                        string state;

                        if (db.State == "+")
                        {
                            state = "Color.Green:";
                        }
                        else if (db.State == "-")
                        {
                            state = "Color.Red:";
                        }
                        else
                        {
                            state = db.State;
                        }

                        toolDebugReport.DebugText(String.Format("{0} {1}:  {2}  :  {3}", state, db.Name, db.Dev, db.Local), false);
                    }
                }

                toolDebugReport.checkBoxScroll.Checked = save;
                toolDebugReport.DebugText(" ", false);
            }
        }

        private void MenuItem_View_PaletteFocus_Standard_Click(object sender, EventArgs e)
        {
            // Focus values in these handlers: 0 standard, 1 high range, 2 mid range, 3 low range.
            Conf.Settings.ExtColors.Focus = 0;
        }

        private void MenuItem_View_PaletteFocus_HighRange_Click(object sender, EventArgs e)
        {
            Conf.Settings.ExtColors.Focus = 1;
        }

        private void MenuItem_View_PaletteFocus_MidRange_Click(object sender, EventArgs e)
        {
            Conf.Settings.ExtColors.Focus = 2;
        }

        private void MenuItem_View_PaletteFocus_LowRange_Click(object sender, EventArgs e)
        {
            Conf.Settings.ExtColors.Focus = 3;
        }

        private void MenuItem_Tools_Extended_Calidata_FromInternet_Click(object sender, EventArgs e)
        {
            CheckCaliFilesAndDownload(true, true);
        }

        private void MenuItem_Tools_Extended_Calidata_FromDevice_Click(object sender, EventArgs e)
        {
            CheckCaliFilesAndDownload(true, false);
        }

        private void MenuItem_Tools_Extended_Calidata_FromDirectory_Click(object sender, EventArgs e)
        {
            // The calibration data is loaded first, then CheckCreatingInitialBlackoutPanel runs
            // against it.
            InitCali(false, true, true);
            CheckCreatingInitialBlackoutPanel();
        }

        private void MenuItem_Tools_Extended_Calidata_ToRemoteDevice_Click(object sender, EventArgs e)
        {
            SendCaliFilesToRemoteDevice(Effective.SerNum, true);
        }

        // UI

        private void MenuItem_View_UserMode_Desktop_Click(object sender, EventArgs e)
        {
            Appl.Main.Mode = ConfigAppl.UserMode.Desk;
            UpdateUserMode();
        }

        private void MenuItem_View_UserMode_Touch_Click(object sender, EventArgs e)
        {
            Appl.Main.Mode = ConfigAppl.UserMode.Touch;
            UpdateUserMode();
        }

        private void MenuItem_View_UserMode_Tablet_Click(object sender, EventArgs e)
        {
            Appl.Main.Mode = ConfigAppl.UserMode.Tablet;
            UpdateUserMode();
        }

        private void toolStripButton_View_ToggleUserMode_Click(object sender, EventArgs e)
        {
            ToggleUserMode();
        }

        private void toolStripContainer_LeftToolStripPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            // Each panel's ControlAdded records its side as the new toolbar alignment when a
            // toolbar is docked there.
            SaveToolbarAlignment(AnchorStyles.Left);
        }

        private void toolStripContainer_TopToolStripPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            SaveToolbarAlignment(AnchorStyles.Top);
        }

        private void toolStripContainer_RightToolStripPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            SaveToolbarAlignment(AnchorStyles.Right);
        }

        private void toolStripContainer_BottomToolStripPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            SaveToolbarAlignment(AnchorStyles.Bottom);
        }

        // MainMenu

        private void MenuItem_Tools_Extended_FirmwareUpdate_Click(object sender, EventArgs e)
        {
            new FormFirmwareUpdate(ImagerFG, rm, Appl, EventLog, ManualFirmwareUpdate).ShowDialog(this);
        }

        private void MenuItem_Tools_Extended_FormatsUpdate_Click(object sender, EventArgs e)
        {
            DownloadFormats();
        }

        private static void RecordWMV(Object obj)
        {
        }

        private void ContextMenuItem_TempUnit_Celsius_Click(object sender, EventArgs e)
        {
            ChangeTemperatureUnit(DordeLio.Temperature.TUnit.Celsius);
        }

        private void ContextMenuItem_TempUnit_Fahrenheit_Click(object sender, EventArgs e)
        {
            ChangeTemperatureUnit(DordeLio.Temperature.TUnit.Fahrenheit);
        }

        void OnFocusDistChanged()
        {
            toolDist.Reset();
        }

        void AllVideoCanvas_CheckDrawing()
        {
            // Null slots in videoCanvasIR are skipped.
            foreach (VideoCanvasIR i in videoCanvasIR)
            {
                if (i != null)
                {
                    i.CheckDrawing();
                }
            }
        }

        private void ImportExtendedCalibration()
        {
            // The file name comes from CaliPath and the effective serial number, the same way as
            // in ExportExtendedCalibration.
            string filename = new ConfigFieldCal.Config(CaliPath, (ulong)Effective.SerNum).Filename;

            // ExtCaliPath is passed by reference, so the call can change the stored directory. The
            // temperature table is rebuilt only after a successful import.
            if (FormExtCali.Import(filename, ref Appl.Directories.ExtCaliPath, rm) == true)
            {
                SetTemperatureTable(Appl.Debug.ShowADUs, true, true);
            }
        }

        private void ExportExtendedCalibration()
        {
            string filename = new ConfigFieldCal.Config(CaliPath, (ulong)Effective.SerNum).Filename;

            FormExtCali.Export(filename, ref Appl.Directories.ExtCaliPath);
        }

        private bool ChooseLocalDevices(bool enforceSelect)
        {
            // Without camera permission, no device selection is attempted and false is returned.
            if (FormCameraPermission.CheckCameraPermission() == false)
            {
                return false;
            }

            return ImagerFG.ChooseLocalDevices(enforceSelect);
        }

        private bool ChooseLocalDevices(ulong serialNo, bool explizit)
        {
            UpdateSplashText("Try connecting to device " + serialNo + " ...");

            if (FormCameraPermission.CheckCameraPermission() == false)
            {
                return false;
            }

            bool success = ImagerFG.ChooseLocalDevices(serialNo, explizit);

            // The splash text shows the serial number of the device actually selected. If none was
            // selected (0), it waits 500 ms instead. The earlier result is returned either way.
            serialNo = ImagerFG.Serialnumber;
            if (serialNo != 0)
            {
                UpdateSplashText("Connecting to device " + serialNo + " ...");
            }
            else
            {
                Module1.Sleep(500);
            }

            return success;
        }
    }
}
