/*
 * Keeps the main form's effective measurement values (emissivity, transmissivity, ambient and
 * reference temperature) in step with the imager filter graph, its recording metadata and the
 * temperature table, and switches every view between raw ADU and temperature display. Each setter
 * stores the value on Effective and, only when it changed, pushes it to a capturing graph and
 * calls SetTemperatureTable. SetShowADUs ends in SetRanges, which gives the graph and the dock
 * content their range limits and gives the views the widened range from EffectiveTempRange. The
 * rest of the code sets up the external-communication form, the inter-instance remoting channel
 * and the device watcher. It also keeps the reopen-file list, prompts for unsaved data and copies
 * norm tables at startup.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Threading;
using System.Collections.Generic;

using DordeLio;
using DordeLio.FilterGraph;
using DordeLio.Temperature;
using Diagram;
using DordeLio.Helper;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Streaming;
using Microsoft.Win32;
using System.Management;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters;






namespace DordeLio
{
    partial class FormMain
{
    private void Notifier(string str)
    {
        // Forwards to the two-argument overload, passing 800 as its second argument.
        Notifier(str, 800);
    }

    ////Get emissitvity fixed value
    private double GetEmissivityFixedValue()
    {
        // Range-specific emissivities apply only while external temperature range switching is on;
        // otherwise, or when no enabled slot matches, the global setting is returned.
        if (Conf.Settings.PIF.IsExternalTempRange != 0)
        {
            ConfigConf.PIFSwitchTempRange switchTempRange = Conf.Settings.PIF.In.SwitchTempRange; ;
            sbyte tr = Effective.nTempRange;

            // TR1 is tested before TR2, so if both slots name the current range and both are
            // enabled, Emissivity1 wins.
            if (tr == switchTempRange.TR1 && switchTempRange.UseEmiss1)
                return switchTempRange.Emissivity1;
            if (tr == switchTempRange.TR2 && switchTempRange.UseEmiss2)
                return switchTempRange.Emissivity2;
        }

        return Conf.Settings.Emissivity;
    }

    //Set effective emissitvity
    private void SetEffectiveEmissivity(double Emissivity)
    {
        EffectiveValues effectiveValues = Effective;

        // The whole update runs only when the value changes, so repeating a value never rebuilds
        // the temperature table.
        if (effectiveValues.Emissivity != Emissivity)
        {
            effectiveValues.Emissivity = Emissivity;

            TDordeLioFilterGraph dordeLioFG = ImagerFG;

            // The recording metadata holds emissivity as an integer in thousandths, truncated: 0.5
            // becomes 500. It is written only while a radiometric graph is capturing.
            if (dordeLioFG != null && dordeLioFG.IsCapturing && Radiometric)
                ImagerFG.RecMD_Emissivity =(int)( Emissivity * 1000);

            SetTemperatureTable(Appl.Debug.ShowADUs, false);
        }

        // The emissivity status label is refreshed even when the value did not change.
        SetStatuslabelEmissivity();
    }

    //Set effective emissitvity by referencing
    private void SetEffectiveEmissivityByReferencing(double EmissivityByRef)
    {
        Effective.EmissivityByReferencing = EmissivityByRef;
        // BeginInvoke queues the label update onto the form's thread and returns at once, so this
        // setter can be called off the UI thread.
        BeginInvoke(new EventHandler(SetStatuslabelEmissivity), this, null);
    }

    //Set effective transmissivity
    private void SetEffectiveTransmissivity(double Transmissivity)
    {
        EffectiveValues effectiveValues = Effective;

        if (effectiveValues.Transmissivity != Transmissivity)
        {
            effectiveValues.Transmissivity = Transmissivity;

            TDordeLioFilterGraph dordeLioFG = ImagerFG;

            // Same thousandths encoding as emissivity: a transmissivity of 0.5 is recorded as 500.
            if (dordeLioFG != null && dordeLioFG.IsCapturing && Radiometric)
                ImagerFG.RecMD_Transmissivity = (int)(Transmissivity * 1000);

            SetTemperatureTable(Appl.Debug.ShowADUs, false);
        }
    }

    //Set effective TAmbient
    private void SetEffectiveTAmbient(double TAmbient)
    {
        EffectiveValues effectiveValues = Effective;

        // TDAmb keeps the double value and TAmb keeps an encoded short; both are updated only when
        // the double changes.
        if (effectiveValues.TDAmb != TAmbient)
        {
            effectiveValues.TDAmb = TAmbient;
            // Encodes tenths of a degree plus an offset of 1000, rounded and masked to 16 bits:
            // 23.4 gives 234 + 1000.5 = 1234.5, truncated to 1234; -20 gives 800.
            Effective.TAmb = (short)((uint)(TAmbient * 10 + 1000.5) & 0xffff);
            TDordeLioFilterGraph dordeLioFG = ImagerFG;

            if (dordeLioFG != null && dordeLioFG.IsCapturing && Radiometric)
                ImagerFG.RecMD_TAmb = Effective.TAmb;

            SetTemperatureTable(Appl.Debug.ShowADUs, false);
        }

        // The ambient label is rewritten on every call, converted to the user's temperature unit.
        if (StatusLabel_TAmb != null)
        {
            DordeLio.Temperature.Temperature temperature1 = new DordeLio.Temperature.Temperature(units, (float)Effective.TDAmb, Appl.Settings.TemperatureUnit);
            StatusLabel_TAmb.Text = rm.GetString("TAmb") + temperature1.ToString();
        }
    }

    //Set effective TReference
    private void SetEffectiveTReference(double TReference, bool ForceSetting)
    {
        // A value of -100 bypasses the clamping below; any other value is held within the extended
        // temperature range.
        if(TReference != -100)
        {
            //範囲内に収まるようにする
            Range range1 = Effective.ExtendedTempRange;
            // Example with an extended range of 0 to 500: 600 is cut to 500, -5 is raised to 0,
            // and 250 passes unchanged.
            float refTExt = range1.Max;

            double refTExtCorr = (TReference < refTExt) ? TReference : refTExt;

            float refTLowLimit = range1.Min;
            if (refTExtCorr <= refTLowLimit)
                TReference = refTLowLimit;
            else
                TReference = (TReference < refTExt) ? TReference : refTExt;
        }

        // ForceSetting rebuilds the table and rewrites the recording value even if the reference
        // temperature is unchanged.
        if (ForceSetting || Effective.Ref.TRef != TReference)
        {
            Effective.Ref.TRef = TReference;
            SetTemperatureTable(Appl.Debug.ShowADUs, ForceSetting);
            TDordeLioFilterGraph dordeLioFG = ImagerFG;

            // Uses the same tenths-plus-1000 encoding as the ambient temperature, so 30.0 is
            // recorded as 1300.
            if (dordeLioFG != null && dordeLioFG.IsCapturing)
                ImagerFG.RecMD_TRef = (int)(((uint)(TReference * 10 + 1000.5) & 0xffff));
        }

        // The digital flow view shows the reference temperature on every call, whether or not it
        // changed.
        int num1 = IndexTempRef_Digital;

        if (num1 >= 0)
            toolDigitalFlow.SetValue(num1, (float)Effective.Ref.TRef);

        // Clears the pending forced update once the value has been applied.
        Effective.Ref.ForceUpdate = false;
    }

    //Possible linescanner referencing
    private bool LinescannerReferencing()
    {
        bool fRet;

        // Referencing is allowed when the mode is Always, when the mode is Running and the line
        // scanner runs, or when the scanner works in continuous mode.
        if (Conf.Linescanner.RefMode != ConfigConf.LSRefMode.Always)
        {
            if (Conf.Linescanner.RefMode == ConfigConf.LSRefMode.Running && LinescannerRunning)
                fRet = true;
            else if (Conf.Linescanner.Mode == ConfigConf.LSMode.Continuous)
                fRet = true;
            else
                fRet = false;
        }
        else
            fRet = true;

        return fRet;
    }

    private bool ResetReferencing()
    {
        Referencing referencing = this.Effective.Ref;

        // Returns false and does nothing when referencing is off.
        if (!referencing.Use)
            return false;

        // Referencing is switched off only while the temperature table is rebuilt, so the forced
        // rebuild runs without it; it is switched back on afterwards.
        referencing.Use = false;

        this.SetTemperatureTable(this.Appl.Debug.ShowADUs, true);
        this.Effective.Ref.Use = true;

        return true;
    }

    //Get internal TAmbient
    private float InternalTAmbient()
    {
        // The box-to-ambient difference comes from the calibration when one is loaded, otherwise
        // from the debug settings; the internal ambient temperature is the box temperature minus
        // that difference.
        float TBoxDiff = (Cali != null) ? Cali.Main.TBoxTAmbDiff : Appl.Debug.TBoxTAmbDiff;
        return (float)(Effective.Temps.Box - TBoxDiff);
    }

    //Set show ADU's
    private void SetShowADUs()
    {
        // Reads the flag from the debug settings and pushes it to every view that exists, skipping
        // null views, then sets ranges to match.
        bool showADUs = Appl.Debug.ShowADUs;


        SetTemperatureTable(showADUs, true);



        if (Temperature != null)
            Temperature.ShowADUs = showADUs;



        // The decimal setting from the filter graph goes to the IR canvases and the digital area
        // and cursor views along with the flag.
        var decimal1 = ImagerFG.TemprangeDecimal_EffValue;



        if (videoCanvasIR[0] != null)
        {
            VideoCanvasIR videoCanvasIR1 = videoCanvasIR[0];
            videoCanvasIR1.ShowADUs = showADUs;
            videoCanvasIR[0].Decimal = decimal1;
        }

        if (videoCanvasIR[1] != null)
        {
            VideoCanvasIR videoCanvasIR1 = videoCanvasIR[1];
            videoCanvasIR1.ShowADUs = showADUs;
            videoCanvasIR[1].Decimal = decimal1;
        }

        if (toolTempProfileH != null)
            toolTempProfileH.ShowADUs = showADUs;

        if (toolTempProfileV != null)
            toolTempProfileV.ShowADUs = showADUs;

        if (toolHistogram != null)
            toolHistogram.ShowADUs = showADUs;



        if (toolReferenceBar != null)
            toolReferenceBar.ShowADUs = showADUs;



        if (toolDigitalArea != null)
        {
            toolDigitalArea.ShowADUs = showADUs;
            toolDigitalArea.Decimal = decimal1;
        }

        if (toolDigitalCursor != null)
        {
            toolDigitalCursor.ShowADUs = showADUs;
            toolDigitalCursor.Decimal = decimal1;
        }

        int index;

        // The digital flow view is set per entry: the conditional measurement objects from index
        // 0, the temperature cursor entry, and the block of calculated objects that starts at
        // IndexTempCalcObjects_Digital.
        if (toolDigitalFlow != null)
        {
            int length = Conf.get_CondMeasObjLen(2);
            for (index = 0; index < length; ++index)
                toolDigitalFlow.SetShowADUs(index, showADUs);

            int num1 = IndexTempCursor_Digital;
            if (num1 >= 0)
                toolDigitalFlow.SetShowADUs(num1, showADUs);

            int num2 = Conf[2];
            int num3 = IndexTempCalcObjects_Digital;

            if (num3 >= 0)
            {
                for (int index1 = 0; index1 < num2; ++index1)
                    toolDigitalFlow.SetShowADUs(num3 + index1, showADUs);
            }
        }

        if (tool3DChart != null)
            tool3DChart.ShowADUs = showADUs;



        if (formExtComm != null)
            formExtComm.ShowADUs = showADUs;



        ToolTempTimeDiagram tempTimeDiagram = toolTempTimeDiagram;

        // The time diagram is redrawn only when its flag actually changes.
        if (tempTimeDiagram != null && tempTimeDiagram.ShowADUs != showADUs)
        {
            toolTempTimeDiagram.ShowADUs = showADUs;
            UpdateTempTimeDiagram(true);
        }

        // Range limits differ between ADU and temperature display, so they are recomputed last,
        // after every view has the new flag.
        SetRanges(showADUs);
    }

    //Set show ADU's
    private bool SetShowADUs(bool value)
    {
        // With the control panel present, the value goes through its checkbox. Otherwise the
        // setting is written here and applied directly. The return value is the setting as it
        // stands afterwards.
        if (toolControl != null)
            toolControl.checkBoxShowADUs.Checked = value;
        else
        {
            Appl.Debug.ShowADUs = value;
            SetShowADUs();
        }

        return Appl.Debug.ShowADUs;
    }

    //Set ranges
    private void SetRanges(bool showADUs)
    {
        // Hardware revisions in the two bands tested here get fixed range steps; all other
        // revisions get steps chosen by the calibration's decimal setting.
        bool isDervis_K1 = true;
        if ((ImagerFG.HardwareRev >= 2100 && ImagerFG.HardwareRev < 2199) || (ImagerFG.HardwareRev >= 4000 && ImagerFG.HardwareRev < 4199))
            isDervis_K1 = true;
        else
            isDervis_K1 = false;

        float ADURange;
        float min1;
        float max1;
        if (showADUs)
        {
            short stemp2;
            short stemp;

            // In difference-image mode the ADU range becomes symmetric around zero: Min 1000 and
            // Max 3000 give -2000 to 2000.
            if (MenuItem_Tools_Extended_DifferenceImage.Checked)
            {
                stemp = (short)(Appl.Debug.MaxRange_ADU - Appl.Debug.MinRange_ADU);
                stemp2 = (short)-stemp;
            }
            else
            {
                stemp2 = Appl.Debug.MinRange_ADU;
                stemp = Appl.Debug.MaxRange_ADU;
            }

            // Minimum range width is 400 ADU for the listed revisions, else 25 when the
            // calibration decimal value is 2, else 100. The tolerance is always half of it.
            if (isDervis_K1)
                ADURange = 400.0f;
            else
                ADURange = (ImagerFG.TemprangeDecimal_CaliValue == 2) ? 25 : 100;

            max1 = stemp;
            min1 = stemp2;

            // The ADU branch configures graph 0 only and uses a difference offset of 0.
            mainDockContent.SetRanges(min1, max1, ADURange);
            ImagerFG.SetImagerRangeLimits(0, min1, max1);
            ImagerFG.set_ImagerRangeTolerance(0, ADURange * 0.5f);
            ImagerFG.set_ImagerMinRangeDiff(0, ADURange);
            ImagerFG.SetImagerDiffOffset(0, 0);
        }

        else
        {
            Range tRangeCur = Effective.TempRange;

            // A zero-width effective range is reset from the configuration. The alternate
            // sighting-view range is used when the line scanner is enabled with sighting view, the
            // show graph is not built, and that alternate range is enabled.
            if ((tRangeCur.Max - tRangeCur.Min) == 0)
            {
                Range t_range = (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRange)
                    ? Conf.Linescanner.AltSV.TempRange : Conf.Settings.TempRange; ;

                if (Effective.TempRange != t_range)
                    Effective.TempRange = new Range(Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRange
                        ? Conf.Linescanner.AltSV.TempRange : Conf.Settings.TempRange);
            }

            Range effectiveTempRange;

            // Limits come from the normal range when the extended temperature range mode is Off,
            // otherwise from the extended range.
            if (Conf.Main.ExtTempRangeMode == ExtendedTempRangeMode.Off)
            {
                effectiveTempRange = Effective.TempRange;
                min1 = effectiveTempRange.Min;
                max1 = effectiveTempRange.Max;
            }
            else
            {
                effectiveTempRange = Effective.ExtendedTempRange;
                min1 = effectiveTempRange.Min;
                max1 = effectiveTempRange.Max;
            }

            // In difference mode the range is made symmetric using its width: 20 to 120 becomes
            // -100 to 100.
            if (ImagerFG.get_DifferenceMode(0))
            {
                max1 -= min1;
                min1 = -max1;
            }

            float upper;
            float lower;
            // Temperature steps are 20 with tolerance 10 for the listed revisions, else 1 or 4
            // depending on the decimal value, with half that as tolerance.
            if (isDervis_K1)
            {
                upper = 20.0f;
                lower = upper * 0.5f;
            }
            else
            {
                float num;
                if (ImagerFG.TemprangeDecimal_CaliValue == 2)
                    num = 1;
                else
                    num = 4;

                upper = num;
                lower = num * 0.5f;
            }

            mainDockContent.SetRanges(min1, max1, upper);

            ImagerFG.SetImagerRangeLimits(0, min1, max1);
            ImagerFG.set_ImagerRangeTolerance(0, lower);
            ImagerFG.set_ImagerMinRangeDiff(0, upper);
            // Temperature display uses a difference offset of 1000, unlike the 0 used for ADUs.
            ImagerFG.SetImagerDiffOffset(0, 1000);

            toolKeys.ImagerMinRangeDiff = upper;


            // A secondary graph, when used, gets the same limits at index 1.
            if (ImagerFG.UseSecondaryGraph)
            {
                ImagerFG.SetImagerRangeLimits(1, min1, max1);
                ImagerFG.set_ImagerRangeTolerance(1, lower);
                ImagerFG.set_ImagerMinRangeDiff(1, upper);
                ImagerFG.SetImagerDiffOffset(1, 1000);
            }

            // The views get the widened range from EffectiveTempRange, not the raw limits set
            // above.
            Range range1 = EffectiveTempRange();

            if (videoCanvasIR[0] != null)
                videoCanvasIR[0].TempRange = range1;

            if (videoCanvasIR[1] != null)
                videoCanvasIR[1].TempRange = range1;

            if (toolDigitalFlow != null)
                toolDigitalFlow.TempRange = range1;

            if (toolDigitalArea != null)
                toolDigitalArea.TempRange = range1;

            if (toolDigitalCursor != null)
                toolDigitalCursor.TempRange = range1;
        }
    }

    //Get effective temp range
    private Range EffectiveTempRange()
    {
        // Works on a copy, so Effective.TempRange itself is not widened.
        Range range1 = new Range(Effective.TempRange);
        float ofs_tRange;
        // Outside the listed revisions the range grows by 25 on each side: 0 to 100 becomes -25 to
        // 125.
        if ((ImagerFG.HardwareRev >= 2100 && ImagerFG.HardwareRev < 2199) || (ImagerFG.HardwareRev >= 4000 && ImagerFG.HardwareRev < 4199))
            ofs_tRange = 0.0f;
        else
            ofs_tRange = 25;

        range1.Min -= ofs_tRange;
        range1.Max += ofs_tRange;

        // In WithoutTemps mode the result also covers the extended range: with an extended range
        // of -20 to 250, -25 to 125 becomes -25 to 250.
        if (Conf.Main.ExtTempRangeMode == ExtendedTempRangeMode.WithoutTemps)
        {
            Range transRange = Effective.ExtendedTempRange;
            range1.Min = Math.Min(transRange.Min, range1.Min);
            range1.Max = Math.Max(transRange.Max, range1.Max);
        }

        return range1;
    }

    //Create ExternalCommunication
    private void CreateExtComm()
    {
        // The communication form receives the shared graph, settings, calibration and effective
        // values, and reaches back into this form through the handlers assigned below.
        formExtComm = new FormIPC(ImagerFG, Appl, Cali, Conf, Effective, Version, units, InstanceName, this, VideoPanel, IsReportCom);
        formExtComm.InitCounter = (short)InitialBlackoutTimer;
        // Handlers assigned with = hold one callback each. The state, error, debug, serial and
        // focus callbacks use +=, so they are added to events.
        formExtComm.SetShowADUsHandler = SetShowADUs;
        formExtComm.SetFlagHandler = SetFlag;
        formExtComm.RenewFlagHandler = RenewFlagByIPC;
        formExtComm.ResetFlagHandler = ResetFlag;
        formExtComm.ConfigChangedHandler = OnExternalCommunication_ConfigChanged;
        formExtComm.SetupVideoCanvasHandler = SetupVideoCanvas;
        formExtComm.ToolCommandSettingChangedHandler = ToolCommandSettingChanged;
        formExtComm.MeasureAreaLocationChangedHandler = MeasureAreaLocationChanged;
        formExtComm.CloseApplHandler = ApplClose;
        formExtComm.ReinitDevHandler = ApplReinit;
        formExtComm.EmbeddedHandler = ApplEmbedded;
        formExtComm.WindowPosHandler = ApplWindowPosChanged;
        formExtComm.IPCStateHandler += OnExternalCommunication_IPCEvent;
        formExtComm.COMStateHandler += OnExternalCommunication_COMEvent;
        formExtComm.WebserverStateHandler += OnExternalCommunication_WebserverEvent;
        formExtComm.FileCommandHandler = OnExternalCommunication_FileCommand;
        formExtComm.OnNewCurrentPositionHandler = OnExternalCommunication_FileCurrentPosition;
        formExtComm.RawFileCommandHandler = OnExternalCommunication_RawFileCommand;
        formExtComm.LayoutCommandHandler = OnExternalCommunication_LayoutCommand;
        formExtComm.FileOpenHandler = OnExternalCommunication_FileOpen;
        formExtComm.LoadLayoutHandler = OnExternalCommunication_LoadLayout;
        formExtComm.SaveLayoutHandler = OnExternalCommunication_SaveLayout;
        formExtComm.MasterInstanceNameHandler = OnExternalCommunication_MasterInstanceName;
        formExtComm.ErrorHandler += OnExternalCommunication_Error;
        formExtComm.OnDebugText += OnDebugText;
        formExtComm.OnSerialReport += OnSerialReport;
        formExtComm.OnFocusDistChanged += OnFocusDistChanged;

        // Show creates the form's window; hiding it right away keeps it off screen while it stays
        // in use.
        formExtComm.Show();
        formExtComm.Visible = false;
    }

    //Recreate ExternalCommunication
    private void RecreateExtComm()
    {
        // Any existing communication form is disposed before a new one is created, so only one is
        // in use at a time.
        if (formExtComm != null)
        {
            formExtComm.Dispose();
            formExtComm = null;
        }

        // When the mode is Off, formExtComm stays null after this call.
        if (Conf.ExtComm.Mode != ConfigConf.ExternalCommunicationMode.Off)
            CreateExtComm();

        // The engine announces the IPC frames when its graph starts, so a running graph is built
        // anew for the new link to get them.
        ImagerFG.IPCFramemode = Conf.ExtComm.Mode == ConfigConf.ExternalCommunicationMode.IPC ? Conf.ExtComm.IPCFramemode : IPCFrameMode.Off;
        // Records the communication section now in effect as a new object built from the current
        // configuration.
        ExtCommApplied = new ConfigConf.ExternalCommunicationSection(Conf.ExtComm);
        if (ImagerFG.IPCFramemode != IPCFrameMode.Off && ImagerFG.IsAnyGraphBuilt)
            RebuiltFiltergraph();
        // The fast webserver mode sends command 10000 and then starts the server. Every other
        // mode, Off included, stops the server.
        if (Conf.ExtComm.Mode == ConfigConf.ExternalCommunicationMode.FastWebserver)
        {
            ImagerFG.currentWebserver.Command(10000, new uint[1], "");
            WebServerProcessON = true;
            ImagerFG.currentWebserver.ServerStart();
        }
        else
            ImagerFG.currentWebserver.ServerStop();
    }

    //Add to MRU list
    private void AddToMRUList(string filename)
    {
        ToolStripItemCollection items = MenuItem_File_ReopenFile.DropDown.Items;

        // The placeholder entry is removed once the first real file is added.
        if (items[0].Name == "MenuItem_File_ReopenFile_empty")
            items.RemoveAt(0);

        int index1;
        // Entries are named by file path, so a file already in the list is removed and re-added at
        // the top, never duplicated.
        for (index1 = 0; index1 < items.Count; ++index1)
        {
            if (items[index1].Name == filename)
                break;
        }

        if (index1 < items.Count)
            items.RemoveAt(index1);

        // Trimming to 9 before inserting keeps at most 10 entries: a full list of 10 loses its
        // last entry, then the new file goes in first.
        if (items.Count > 9)
        {
            do
            {
                items.RemoveAt(items.Count - 1);
            }
            while (items.Count > 9);
        }

        // The fourth argument sets the item's Name to the path, which OnClick_File_ReopenFile
        // reads back from the sender.
        items.Insert(0, new ToolStripMenuItem(filename, null, OnClick_File_ReopenFile, filename));
    }

    //Click on file->reopen file
    private void OnClick_File_ReopenFile(object sender, EventArgs e)
    {
        // Gives up when the user cancels the unsaved-data prompt or saving fails.
        if (!CheckSaving())
            return;

        string name = ((ToolStripMenuItem)sender).Name;

        if (File.Exists(name))
            OpenFile(name, true);
        else
            Program.ShowError(rm, "Str_FileDoesNotExist", new object[] { name });
    }

    //Checks whether dirty data are there
    private bool CheckSaving()
    {
        bool status1 = true;

        // Returns true at once when nothing is dirty.
        if (Dirty != DirtyMode.none)
        {
            // When no stored answer exists, the Ask flag is set again.
            if (Appl.Messages.MsgAskForSaving.Answ == DialogResult.None)
                Appl.Messages.MsgAskForSaving.Ask = true;

            string txt1 = rm.GetString("Str_UnsavedData");
            DialogResult dialogResult1 = new FormMessage(rm, txt1, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null, true, Appl.Messages.MsgAskForSaving).ShowMessage(this, true);
            bool canceled1 = false;
            bool save1 = false;

            switch (dialogResult1)
            {
                // No discards the unsaved state by clearing the dirty flag, and the caller may go
                // on.
                case DialogResult.No:
                    Dirty = DirtyMode.none;
                    break;

                // Yes saves; the result is the save's success, so a failed save stops the caller
                // too.
                case DialogResult.Yes:
                    save1 = SaveCaptureFile(!IsTriggeredRecording);
                    status1 = save1;
                    break;

                // Cancel and any other result return false.
                default:
                    canceled1 = true;
                    break;
            }

            if (canceled1)
                status1 = false;
        }

        return status1;
    }

    //Checks the format definition
    private bool CheckFormatsDef(bool CheckFormat = false)
    {
        string sCurDir = Path.GetDirectoryName(Application.ExecutablePath);
        string sFormatsDef1 = Path.Combine(sCurDir, "Formats.def");
        string sCorporateFile = Path.Combine(sCurDir, "Corporate.xml");

        bool showWarning;
        // With CheckFormat the warning concerns an invalid video format on a local or Ethernet
        // device; without it, a missing Formats.def next to the executable.
        if (CheckFormat)
            showWarning = ImagerFG.IsLocalOrEthernetDevice && !ImagerFG.ValidVideoFormat;
        else
            showWarning = !File.Exists(sFormatsDef1);

        // No warning needed means the caller proceeds.
        if (!showWarning)
            return true;

        // A non-empty download URL from the corporate info lets the user fetch formats; otherwise
        // an error is logged and shown instead.
        string URLdownload = new Corporate.CorporateInfo().URLdownload;
        if (URLdownload != null && URLdownload.Length != 0)
        {
            string str;
            if (CheckFormat)
                str = "Str_MsgWarningVideoFormatNotValid";
            else
                str = "Str_MsgWarningFormatsDefNotFound";

            string text = rm.GetString(str);
            DialogResult dialogResult1 = new FormMessage(rm, text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null, true, Appl.Messages.MsgVideoFormatNotValid).ShowMessage(this, true);
            // Cancel returns false, Yes downloads the formats and returns true, and No returns
            // true without downloading.
            if (dialogResult1 == DialogResult.Cancel)
                return false;

            if (dialogResult1 == DialogResult.Yes)
                DownloadFormats();

            return true;
        }
        else
        {
            string str1 = string.Format(rm.GetString("Err_CorporateXmlNotFound"), sCorporateFile) + "\n\n" + rm.GetString("Err_DLL_close");
            object[] param1 = new object[]
            {
                    str1
            };
            EventLog(EventSource.Appl, "General", NotifierMessagePriority.Error, true, param1);
            // In the error case, answering Yes returns false and No returns true.
            if (MessageBox.Show(str1, rm.GetString("Error"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                return false;
            else
                return true;
        }
    }

    //Check the directory normtable from appl's location to the user's location
    private bool CheckNormtableDirectory()
    {
        string path1 = Path.GetDirectoryName(Application.ExecutablePath);
        string directory1 = Appl.Directories.NormtblPath;
        string path2 = Path.Combine(CaliPath, "Norm");
        // Returns false only when the source directory is missing; the target Norm folder under
        // CaliPath is created when needed.
        if (!Directory.Exists(directory1))
            return false;

        if (!Directory.Exists(path2))
            _ = Directory.CreateDirectory(path2);

        // Norm.xml is handled first, then every Norm-*.prn file; each is copied only through the
        // helper's rules.
        string[] files1 = Directory.GetFiles(directory1, "Norm.xml");
        if (files1 != null && files1.Length > 0)
            _ = CheckNormtableDirectory_Helper(files1[0], Path.Combine(path2, Path.GetFileName(files1[0])));

        files1 = Directory.GetFiles(directory1, "Norm-*.prn");

        if (files1 != null)
        {
            for (int index1 = 0; index1 < files1.Length; ++index1)
            {
                string str1 = files1[index1];
                _ = CheckNormtableDirectory_Helper(str1, Path.Combine(path2, Path.GetFileName(str1)));
            }
        }

        return true;
    }

    //Checks the directory normtable from appl's location to the user's location helper
    private bool CheckNormtableDirectory_Helper(string Src, string Dst)
    {
        // Returns true when Dst was written, false when it was left as it is.
        if (!File.Exists(Dst))
        {
            File.Copy(Src, Dst);
            return true;
        }
        // Byte-identical files are left alone.
        if (FileEquals(Src, Dst))
            return false;

        // Only debug builds ask before overwriting a differing file; in other builds the copy is
        // replaced without asking.
        if (IsDebug)
        {
            string str5 = string.Format(rm.GetString("Str_DiffNormTableFiles"), Src, Dst);

            if (!(new FormMessage(rm, str5, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null, false, Appl.Messages.MsgLoadingCalifilesOpenImport).ShowMessage(this, true) == DialogResult.Yes))
                return false;
        }

        File.Delete(Dst);

        // Pauses for a millisecond when the deleted file still shows as existing before copying.
        if (File.Exists(Dst))
            Thread.Sleep(1);

        File.Copy(Src, Dst);
        return true;
    }

    //Compares the contents of two files byte by byte
    private bool FileEquals(string path1, string path2)
    {
        // Both files are read fully into memory; unequal lengths return false without comparing
        // bytes.
        byte[] firstHash = File.ReadAllBytes(path1);
        byte[] secondHash = File.ReadAllBytes(path2);
        int length = firstHash.Length;

        if (length == secondHash.Length)
        {
            for (int index1 = 0; index1 < length; ++index1)
            {
                if (firstHash[index1] != secondHash[index1])
                    return false;
            }

            return true;
        }
        else
            return false;
    }

    //Check highspeed temps
    private bool CheckHighspeedTemps()
    {
        // Warns only when highspeed temperatures are enabled and the device frame rate is 1000 or
        // more. Yes returns false; No, or no warning, returns true.
        if (Conf.Main.HighspeedTemps && ImagerFG.FramerateDevice >= 1000.0)
        {
            DialogResult dialogResult = new FormMessage(rm, rm.GetString("Str_MsgWarningLS1kHzAndHighSpeed"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null, true, Appl.Messages.MsgWarningLS1kHzAndHighSpeed).ShowMessage(this, true);

            if (dialogResult == DialogResult.Yes)
                return false;
        }
        return true;
    }

    //Inits the device watcher
    private void InitDeviceWatcher()
    {
        // Watches WMI system configuration change events; BlockSize 1 delivers each event to
        // DeviceWatcher_EventArrived as it arrives, not in batches.
        DeviceWatcher = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM Win32_SystemConfigurationChangeEvent"));
        DeviceWatcher.EventArrived += new EventArrivedEventHandler(DeviceWatcher_EventArrived);
        DeviceWatcher.Options = new EventWatcherOptions { BlockSize = 1 };
        DeviceWatcher.Start();
    }

    //Inits inter-instance communication
    private void InitIPCBetweenInstances()
    {
        BinaryServerFormatterSinkProvider serverProvider1 = new BinaryServerFormatterSinkProvider();
        BinaryClientFormatterSinkProvider clientProvider1 = new BinaryClientFormatterSinkProvider();
        // TypeFilterLevel.Low limits remoting deserialization to the basic type set.
        serverProvider1.TypeFilterLevel = TypeFilterLevel.Low;
        Dictionary<string, string> properties1 = new Dictionary<string, string>();
        // The port name is per instance: an InstanceName of "Line2" gives "ImagerInstComm_Line2";
        // an empty name keeps the plain base name.
        string portName1 = "ImagerInstComm";
        if (InstanceName.Length > 0)
            portName1 += "_" + InstanceName;

        properties1["portName"] = portName1;
        // The authorizedGroup property limits channel access to the current Windows account.
        using (WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent())
            properties1["authorizedGroup"] = currentIdentity.Name;
        ipcChannel = new IpcChannel(properties1, clientProvider1, serverProvider1);
        ChannelServices.RegisterChannel(ipcChannel, false);
        instCommObject = new InstCommObject();
        // The channel is registered before the object is published under the URI "InstCommObject";
        // the remote requests then come in through the four events wired below.
        RemotingServices.Marshal(instCommObject, "InstCommObject");
        instCommObject.OnArguments += new InstCommObject.Arguments(InvokeArguments);
        instCommObject.OnClose += new InstCommObject.Close(InvokeClose);
        instCommObject.OnReinit += new InstCommObject.Reinit(InvokeReinit);
        instCommObject.OnActivate += new InstCommObject.Activate(InvokeActivate);
    }

    private void ApplArguments(string args)
    {
        // Arguments are matched case-insensitively. "/minimized" takes precedence over
        // "/maximized", and with neither the window is restored to normal.
        string text1 = args.ToLower();
        if (text1.Contains("/minimized"))
            WindowState = FormWindowState.Minimized;
        else if (text1.Contains("/maximized"))
            WindowState = FormWindowState.Maximized;
        else
            WindowState = FormWindowState.Normal;

        // "/invisible" removes the taskbar button; the window state is set independently of it.
        ShowInTaskbar = !text1.Contains("/invisible");
        Enabling();
    }

    private void ApplClose()
    {
        Close();
    }

    private void ApplReinit()
    {
        // Lets the filter graph choose the devices again, then applies the configuration as
        // changed.
        AfterChooseDevices(ImagerFG.ChooseDevices(true));
        ConfigChanged(this, true, true);
    }

    private void ApplActivate()
    {
        // Restores a minimized or maximized window to normal before bringing it to the front.
        this.WindowState = FormWindowState.Normal;
        this.Activate();
    }
}
}
