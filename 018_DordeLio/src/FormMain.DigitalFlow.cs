/*
 * Builds the digital display list from the measuring configuration, sets frame-rate reducing on
 * the filter graphs, and handles GPS input, power, session and display events, toolbar placement
 * and several menu commands. UpdateToolDigitalFlow adds entries in a fixed order: measuring
 * objects, cursor, calc objects, uncommitted inputs, internal, chip, then reference. It records
 * each entry's position in the Index*_Digital fields. UpdateDisplayReducing derives one Reducing
 * for display and one for recording and pushes them to the internal and external graph slots.
 * Handlers that may run off the UI thread re-enter through Invoke or BeginInvoke. The resume
 * handler sets BackFromSuspending, and the next session unlock clears it and chooses a full
 * reinit.
 */
using System;
using System.Media;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Text;
using DordeLio.FilterGraph;
using DordeLio.Helper;
using DordeLio.Merger;
using DordeLio.ConfigConf;
using DordeLio.ConfigAppl;
using DordeLio.Temperature;
using NorviVo;
using WeifenLuo.WinFormsUI.Docking;


namespace DordeLio {
  public partial class FormMain : System.Windows.Forms.Form, IWin32Window {
    /// <summary>
    /// Counts the entries the current configuration needs and clears toolDigitalFlow when rebuild
    /// is set or the count differs. It then calls UpdateItem for each entry in order. When the list
    /// was cleared it passes -1 as the index, otherwise the running position idx.
    /// </summary>
    private void UpdateToolDigitalFlow(bool rebuild) {
      // Nothing is built until a filter graph exists. If ImagerFG is null the method returns at
      // once.
      if ((ImagerFG == null) || !ImagerFG.IsAnyGraphBuilt) {
        return;
      }

      // Without the display tool or a configuration there is nothing to fill, so the method stops
      // before any index field is touched.
      if ((toolDigitalFlow == null) || (Conf == null)) {
        return;
      }

      bool useRef = ImagerFG.UseExternalProbeForReferencing;
      if (Appl != null) toolDigitalFlow.Unit = Appl.Settings.TemperatureUnit;

      // Positions are reset so that an entry not shown this time keeps -1; each one is set again
      // only where its item is added below.
      IndexTempRef_Digital = -1;
      IndexTempIntern_Digital = -1;
      IndexTempChip_Digital = -1;
      IndexTempCursor_Digital = -1;

      for (int i = 0; i < Effective.UseUncommittedPIFin.Length; i++) {
        IndexPIFinUncommitted_Digital[i] = -1;
      }

      // len bounds the walk over Conf.Measuring.Objects and calcObjLen the walk over
      // Conf.Measuring.CalcObjects further down.
      int len = Conf.get_CondMeasObjLen(2);
      int calcObjLen = Conf[2];

      IndexTempCursorG[(int)DordeLio.FilterGraph.RefreshDigital.TemperatureValueType.CalcValue] = Conf.get_CondMeasObjLen(0);
      IndexTempCursorG[(int)DordeLio.FilterGraph.RefreshDigital.TemperatureValueType.MeasuredValue] = Conf.get_CondMeasObjLen(1);

      // Uncommitted inputs in use get consecutive slots after Conf[0] + get_CondMeasObjLen(0) + 1.
      // With Conf[0]=3, get_CondMeasObjLen(0)=4 and inputs 0 and 1 both in use, they get 8 and 9.
      int j = Conf[0] + Conf.get_CondMeasObjLen(0) + 1;

      for (int i = 0; i < Effective.UseUncommittedPIFin.Length; i++) {
        if (Effective.UseUncommittedPIFin[i]) {
          IndexPIFinUncommittedG[i] = j;
          j++;
        }
      }

      // if rebuild reinitialize ToolDigitalFlow
      int numEntries = calcObjLen + len;
      // numEntries must match the items added below: all measuring and calc objects, plus one each
      // for cursor, internal and chip when shown, and for reference only when Effective.Ref.Use is
      // also set.
      if (Conf.Settings.DigitalDisplay.ShowTempAtCursor) {
        numEntries++;
      }
      if (Conf.Settings.DigitalDisplay.ShowTempInternal) {
        numEntries++;
      }
      if (Conf.Settings.DigitalDisplay.ShowTempChip) {
        numEntries++;
      }
      if (Conf.Settings.DigitalDisplay.ShowTempRef) {
        if (Effective.Ref.Use) {
          numEntries++;
          Effective.Ref.ForceUpdate = true;
        }
      }

      // Input 0 counts only when external probe referencing is off; any other shown input in use
      // always counts. The adding loop below applies the same test.
      for (int i = 0; i < Effective.UseUncommittedPIFin.Length; i++) {
        if (Conf.Settings.DigitalDisplay.ShowUncValue[i] && Effective.UseUncommittedPIFin[i]) {
          if (i == 0) {
            if (!useRef) {
              numEntries++;
            }
          } else {
            numEntries++;
          }
        }
      }

      // A changed count, for example after a measuring object was added, forces a clear, so items
      // are appended fresh instead of updated in place by position.
      bool recreateDigitalFlow = rebuild || (numEntries != toolDigitalFlow.Count);
      if (recreateDigitalFlow) toolDigitalFlow.Clear();

      // relTemps is true if any of the AreasMinMax, SpotsMinMax or RangeMinMax flags is set in
      // RelTemps.Use.
      bool relTemps = ((Conf.Settings.RelTemps.Use & (UseRelativeTemps.AreasMinMax | UseRelativeTemps.SpotsMinMax | UseRelativeTemps.RangeMinMax)) != 0);
      bool differenceMode = ImagerFG.get_DifferenceMode(0);

      // idx is declared outside the loop because, once the loop ends at len, it goes on as the
      // running position for the cursor, calc, input and temperature entries.
      int idx = 0;
      for (idx = 0; idx < len; idx++) {
        MeasuringObject mob = Conf.Measuring.Objects[idx];
        // Only UserRect, Polygon and Super objects pass false here; every other mode passes true.
        bool incExcModeConsideredOnce = true;
        if (mob.Mode == MeasureMode.UserRect || mob.Mode == MeasureMode.Polygon || mob.Mode == MeasureMode.Super) {
          incExcModeConsideredOnce = false;
        }
        switch (mob.Mode2) {
          // Distribution and area entries show the configured DistrMin to DistrMax range,
          // formatted in the application temperature unit. The unit is the object's area unit, or
          // "%" when it is not a distribution area.
          case MeasureMode2.Distr:
          case MeasureMode2.Area: {
            string valStr;
            Temperature.Temperature formatter = new Temperature.Temperature(units, 0f, Appl.Settings.TemperatureUnit, false);
            valStr = String.Format(rm.GetString("Str_ContentBetween"), formatter.Format(mob.DistrMin), formatter.Format(mob.DistrMax));

            string unit;
            if (mob.IsDistrArea)
              unit = mob.AreaUnit;
            else
              unit = "%";

            toolDigitalFlow.UpdateItem(mob.Name, valStr, ToolDigitalFlowItem.FlowItemMode.MeasureArea, true, mob.ShowInDigiDispGroup,
              false, false, false, unit, 1, (int)mob.Mode2, relTemps, mob.Alarms,
              0, recreateDigitalFlow ? -1 : idx);
            break;
          }
          default: {
            string info = null;
            // For a Super object the info text lists its member area names, skipping indexes
            // beyond Objects. Once the line passes 25 characters it is moved into info with a
            // newline and a new line starts. "Super area: " alone is already 12 characters.
            if (mob.Mode == MeasureMode.Super)
            {
              var ss = mob.Super;
              if ((ss != null) && (ss.Areas != null)) {
                string prefix = "Super area: ";
                info = "";
                for (int ss_idx = 0; ss_idx < ss.Areas.Length; ss_idx++) {
                  int objIdx_tmp = ss.Areas[ss_idx];
                  if (objIdx_tmp < Conf.Measuring.Objects.Length) {
                    if (ss_idx != 0) prefix += " ";
                    prefix += Conf.Measuring.Objects[objIdx_tmp].Name;
                    if (ss_idx < mob.Super.Areas.Length - 1) {
                      prefix += ",";
                    }
                  }
                  if (prefix.Length > 25) {
                    info += prefix + "\n";
                    prefix = "";
                  }
                }
                if (prefix.Length > 0) {
                  info += prefix;
                }
              }
            }
            int index_tmp = recreateDigitalFlow ? -1 : idx;
            // Zero is passed when the object has no alternative emissivity.
            double dEmiss = mob.UseAltEmissivity ? mob.AltEmissivity : 0;
            toolDigitalFlow.UpdateItem(mob.Name, info, ToolDigitalFlowItem.FlowItemMode.MeasureArea, true,
              mob.ShowInDigiDispGroup, true, incExcModeConsideredOnce, differenceMode, null,
              Effective.TemprangeDecimal, (int)mob.Mode2, relTemps, mob.Alarms, dEmiss, index_tmp);
            break;
          }
        }
        // Update ExcludeMode value
        switch (mob.currentNormalIncludeExcludeObjectMode) {
          case NormalIncludeExcludeObjectMode.Normal:
            toolDigitalFlow.CommunicateNormalIncludeExcludeModeSetting(idx, 0);
            break;
          case NormalIncludeExcludeObjectMode.Exclude:
            toolDigitalFlow.CommunicateNormalIncludeExcludeModeSetting(idx, 2);
            break;
          case NormalIncludeExcludeObjectMode.Include:
            toolDigitalFlow.CommunicateNormalIncludeExcludeModeSetting(idx, 1);
            break;
        }
      }
      // The cursor entry comes right after the measuring objects, so its position equals len.
      toolDigitalFlow.ShowTempAtCursor = Conf.Settings.DigitalDisplay.ShowTempAtCursor;
      if (toolDigitalFlow.ShowTempAtCursor) {
        int index = recreateDigitalFlow ? -1 : idx;
        toolDigitalFlow.UpdateItem(
          rm.GetString("Cursor") + ":", null,
          ToolDigitalFlowItem.FlowItemMode.Other,
          true, true, true, false, differenceMode,
          null, Effective.TemprangeDecimal,
          0, false, Conf.Settings.AlarmsTempAtCursor,
          0, index);
        IndexTempCursor_Digital = idx;
        idx++;
      }

      // Calc

      if (calcObjLen > 0) {
        // Marks the first calc entry; this field is only written when at least one calc object
        // exists.
        IndexTempCalcObjects_Digital = idx;
        for (int j2 = 0; j2 < calcObjLen; j2++) {
          var co = Conf.Measuring.CalcObjects[j2];
          bool incExcModeConsideredOnce;

          string s = rm.GetString("Str_CalcOperation") + " " + FormMeasuring.OperationText(co, Conf.Measuring.Objects, Conf.Measuring.CalcObjects, rm);
          int index_tmp = recreateDigitalFlow ? -1 : idx;

          // True in difference mode or for Diff and AbsDiff operations. It is passed in the
          // argument position where measuring entries pass differenceMode.
          if (differenceMode || co.Operation == CalcOperation.AbsDiff || co.Operation == CalcOperation.Diff)
            incExcModeConsideredOnce = true;
          else
            incExcModeConsideredOnce = false;
          switch (co.Mode2) {
            case CalcMode2.Temps: {
              toolDigitalFlow.UpdateItem(co.Name, s, ToolDigitalFlowItem.FlowItemMode.CalculatedArea, true,
                co.ShowInDigiDispGroup, true, false, incExcModeConsideredOnce, null,
                Effective.TemprangeDecimal, 0, false, co.Alarms, 0, index_tmp);
              break;
            }
            // The unit and the mode code come from the first operand, whose index is used directly
            // on Objects.
            case CalcMode2.Distr:
            case CalcMode2.Area: {
              s += " / " + rm.GetString("Distribution");
              int o1 = co.Operands[0];
              var mo1 = Conf.Measuring.Objects[o1];
              String fmt;
              if (mo1.IsDistrArea)
                fmt = mo1.AreaUnit;
              else
                fmt = "%";

              int index_tmp2 = recreateDigitalFlow ? -1 : idx;

              toolDigitalFlow.UpdateItem(co.Name, s, ToolDigitalFlowItem.FlowItemMode.CalculatedArea, true, co.ShowInDigiDispGroup,
                false, false, incExcModeConsideredOnce,
                fmt, 1, (int)mo1.Mode2, false, co.Alarms,
                0, index_tmp2);
              break;
            }
            // Invalid calc objects are added with false as the fourth argument, no text and an
            // empty unit.
            case CalcMode2.Invalid:
              int index_tmp3 = recreateDigitalFlow ? -1 : idx;
              toolDigitalFlow.UpdateItem(co.Name, null, ToolDigitalFlowItem.FlowItemMode.CalculatedArea, false, co.ShowInDigiDispGroup,
                false, false, incExcModeConsideredOnce, "", 1, 0, false, co.Alarms, 0, index_tmp3);

              break;
          }

          // idx advances for every calc object, including modes matched by no case, so positions
          // stay aligned with calc object order.
          idx++;
        }
      }

      int no_of_unc_inputs;
      // At most two inputs are considered; channels beyond index 1 never get an entry here.
      if (Conf.Settings.PIF.In.Channel.Length > 2) {
        no_of_unc_inputs = 2;
      } else {
        no_of_unc_inputs = Conf.Settings.PIF.In.Channel.Length;
      }
      for (int ThIdx = 0; ThIdx < no_of_unc_inputs; ThIdx++) {
        if (Conf.Settings.DigitalDisplay.ShowUncValue[ThIdx] && Effective.UseUncommittedPIFin[ThIdx]) {
          // Matches the counting loop: input 0 is skipped while the external probe is used for
          // referencing.
          if ((ThIdx == 1) || (ThIdx == 0 && useRef == false)) {
            PIFinChannel pifCh = Conf.Settings.PIF.In.Channel[ThIdx];
            int index_tmp = recreateDigitalFlow ? -1 : idx;

            // Empty or missing unit and name fall back to "" and the "PifIn" resource string; a
            // colon is appended to the name.
            string uncUnit;
            if ((pifCh.Unc.Unit != null) && (pifCh.Unc.Unit.Length > 0))
              uncUnit = pifCh.Unc.Unit;
            else
              uncUnit = "";
            string name;
            if ((pifCh.Unc.Name != null) && (pifCh.Unc.Name.Length > 0))
              name = pifCh.Unc.Name;
            else {
              name = rm.GetString("PifIn");
            }
            toolDigitalFlow.UpdateItem(name + ":", null, ToolDigitalFlowItem.FlowItemMode.Other, true, true,
              false, false, false, uncUnit, pifCh.Unc.Deci, 0, false,
              Conf.Settings.AlarmsUncValue[ThIdx], 0, index_tmp);
            IndexPIFinUncommitted_Digital[ThIdx] = idx;
            idx++;
          }
        }
      }

      // Temps (Internal, Chip and Ref)
      if (Conf.Settings.DigitalDisplay.ShowTempInternal) {
        int index = recreateDigitalFlow ? -1 : idx;
        toolDigitalFlow.UpdateItem(rm.GetString("Internal") + ":", null, ToolDigitalFlowItem.FlowItemMode.TInternal,
          true, true, true, false, false, null, 1, 0, false, Conf.Settings.AlarmsTempInternal,
          0, index);
        IndexTempIntern_Digital = idx;
        idx++;
      }
      if (Conf.Settings.DigitalDisplay.ShowTempChip) {
        TChipOperation.OpMode mode;
        // -100f marks "no override", and then no sub-info is shown. Fixed takes the configured
        // value, Auto takes ImagerFG.TempChipRef, and any other mode leaves -100f.
        float fixedValueOverride = -100f;

        // The configured mode applies to hardware revision 20 and up, except 2100 to 2198 and 4000
        // to 4198, which are forced to Auto. For example, rev 2150 gets Auto and rev 2200 gets the
        // configured mode.
        if (ImagerFG.HardwareRev >= 20 &&
          !(ImagerFG.HardwareRev >= 2100 && ImagerFG.HardwareRev < 2199) &&
          !(ImagerFG.HardwareRev >= 4000 && ImagerFG.HardwareRev < 4199)) {
          mode = Conf.Settings.TChipOp.Mode;
        } else {
          mode = TChipOperation.OpMode.Auto;
        }

        switch (mode) {
          case TChipOperation.OpMode.Fixed: {
            fixedValueOverride = (float)Conf.Settings.TChipOp.FixedValue;
            break;
          }
          case TChipOperation.OpMode.Auto: {
            fixedValueOverride = ImagerFG.TempChipRef;
            break;
          }
        }

        string tch_subinfo = null;
        if (fixedValueOverride != -100f) {
          tch_subinfo = new Temperature.Temperature(units, fixedValueOverride, Appl.Settings.TemperatureUnit, false).ToString();
          tch_subinfo = String.Format(rm.GetString("Str_TChipOp_FixedTo"), tch_subinfo);
        }
        int index = recreateDigitalFlow ? -1 : idx;
        toolDigitalFlow.UpdateItem(rm.GetString("Chip"), tch_subinfo, ToolDigitalFlowItem.FlowItemMode.TChip,
          true, true, true, false, false, null, 1, (int)mode, false, Conf.Settings.AlarmsTempChip,
          0, index);
        IndexTempChip_Digital = idx;
        idx++;
      }
      // The reference entry is last, so idx is not advanced after it; its value is set at once
      // from Effective.Ref.TRef.
      if (Conf.Settings.DigitalDisplay.ShowTempRef && Effective.Ref.Use) {
        int index = recreateDigitalFlow ? -1 : idx;
        toolDigitalFlow.UpdateItem(rm.GetString("Reference") + ":", null, ToolDigitalFlowItem.FlowItemMode.Other, true,
          true, true, false, false, null, 1, 0, false, Conf.Settings.AlarmsTempRef, 0, index);
        IndexTempRef_Digital = idx;
        toolDigitalFlow.SetValue(idx, (float)Effective.Ref.TRef);
      }

      SetShowADUs();

      // When the cursor entry is hidden, a standard object index above len moves down by one. With
      // len=3 and a standard object of 5, the tool gets 4.
      int standardObj = Conf.Measuring.StandardMeasuringObject;
      if (Conf.Settings.DigitalDisplay.ShowTempAtCursor == false) {
        if (standardObj > len)
          standardObj -= 1;
      }
      toolDigitalFlow.StandardMeasuringObject = standardObj;

      toolDigitalFlow.HotSpotObject = Conf.Measuring.HotSpotObject;
      toolDigitalFlow.ColdSpotObject = Conf.Measuring.ColdSpotObject;
    }

    /// <summary>
    /// Builds display and recording Reducing settings, adjusts them for GPS-free cases such as
    /// visible stream, frame limit, playback and fast capture, and pushes them to the graph slots.
    /// Nothing happens, and the pending flag stays set, until a graph is built.
    /// </summary>
    private void UpdateDisplayReducing() {
      if (ImagerFG.IsAnyGraphBuilt) {
        this.UpdateDisplayReducingPending = false;
        Reducing redProc = new Reducing(Conf.Settings.DisplayReducing);
        Reducing redRecord = new Reducing(Conf.Recording.RecordingReducing);

        // With a visible stream, Skip becomes Avg unless the EnableSkipWithVisCam debug setting
        // allows it.
        if (ImagerFG.VisibleStream)
          if (redProc.Mode == ReduceMode.Skip
          && !Appl.Debug.EnableSkipWithVisCam) redProc.Mode = ReduceMode.Avg;

        // Under the limit, Off mode gets exactly 9 fps and other modes are capped at 9. For
        // example, 25 fps becomes 9 and 5 fps stays 5.
        bool limitFramerate = LimitFramerate && ImagerFG.IsPreviewingOrCapturing;
        if (limitFramerate) {
          // Limit framerate to 9 fps
          if (redProc.Mode == ReduceMode.Off) redProc.Framerate = 9.0;
          else {
            double fps = redProc.Framerate;
            if (fps >= 9.0) {
              fps = 9.0;
            }
            redProc.Framerate = fps;
          }
        }

        // ExtAvgTime is the given percentage of one frame period in ms, computed as
        // per*1000/(fps*100). At 50% and 10 fps that is 50 ms. Results under 10 ms are raised to
        // 10.
        double poc = redProc.ExtAvgPercentage;
        double per = poc < 100.0 ? poc : 100.0;	// Percentage of the time the external average is active (range 0 to <= 100)
        double frt = redProc.Framerate;				  // Number of frames per second (framerate)
        uint exa = (uint)((per * 1000.0) / (frt * 100.0));  // The time that the average is active (external average time) in ms
        redProc.ExtAvgTime = exa;
        if (exa < 10) {
          redProc.ExtAvgTime = 10;
        }
        // This overrides the computed time: a limited, unreduced stream switches to AvgExt with a
        // fixed 50 ms.
        if (limitFramerate && redProc.Mode == ReduceMode.Off) {
          // FramerateCrop with 9 fps and ExtAverage 50 ms
          redProc.Mode = ReduceMode.AvgExt;
          redProc.ExtAvgTime = 50;
        }

        // These checks come after the limit handling, so a paused or non-radiometric playback
        // always ends with reducing Off.
        if (ImagerFG.IsPlayGraphBuilt && (ImagerFG.IsPaused || !Radiometric)) {
          redProc.Mode = ReduceMode.Off;
        }
        if (ImagerMerger.MasterIsPlayingAndPaused) {
          // Turn off (temporarily set) Time Masking (AverageMode) on set mode, while paused while playing (so we don't get zero pixel lines)
          redProc.Mode = ReduceMode.Off;
        }

        ImagerFG.set_DisplayReducingIR(ImagerFilterGraphIdxInt, redProc);

        // Only FastCaptureII sets the recording reducing. An unreduced recording gets the device's
        // maximum frame rate, and under the frame limit switches to Skip.
        if (currentFastCaptureMode == FastCaptureMode.FastCaptureII) {
          /*
           * We don't mess with timemasking / extavgtime here,
           * since red record will be the camera preset resolution (not reduced by redProc / DisplayReducing).
           */
          if (redRecord.Mode == ReduceMode.Off) redRecord.Framerate = this.DeviceMaxFramerate;
          if (LimitFramerate && redRecord.Mode == ReduceMode.Off) {
            redRecord.Mode = ReduceMode.Skip;
          }
          ImagerFG.set_RecordingReducing(ImagerFilterGraphIdxInt, redRecord);
        }

        // With a secondary graph, a linescanner without a show graph gets settings built from
        // redProc. Any other external graph gets 9 fps with reducing Off for both IR and visible.
        if (ImagerFG.UseSecondaryGraph) {
          /* on linescanner, distribute redProc only */

          Reducing redProcShow;
          if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt) {
            redProcShow = new Reducing(redProc);
          } else {
            // In case we already have a second filtergraph (e.g. merging), make it idle via minimal framerate
            redProcShow = new Reducing();
            redProcShow.Framerate = 9;
            redProcShow.Mode = ReduceMode.Off;
          }
          ImagerFG.set_DisplayReducingIR(ImagerFilterGraphIdxExt, redProcShow);
          ImagerFG.set_DisplayReducingVis(ImagerFilterGraphIdxExt, redProcShow);

        }
        // The visible stream only supports Skip or Off, so the mode is changed only after the IR
        // calls above have taken redProc.
        if (redProc.Mode != ReduceMode.Off) redProc.Mode = ReduceMode.Skip;
        ImagerFG.set_DisplayReducingVis(ImagerFilterGraphIdxInt, redProc);

        Calculate_Frames_TempPicker();
      }
    }

    /// <summary>
    /// Cycles the standard object's mode Min, Mean, Max, Distr, then back to Min, and Area also
    /// goes to Min. Other modes stay as they are, but ConfigChanged is still called.
    /// </summary>
    private void toolStripButton_ToggleMinMeanMax_Click(Object sender, EventArgs e) {
      int stdobj = Conf.Measuring.StandardMeasuringObject;
      MeasuringObject mo = Conf.Measuring.Objects[stdobj];

      switch (mo.Mode2) {
        case MeasureMode2.Min: {
          mo.Mode2 = MeasureMode2.Mean;
          break;
        }
        case MeasureMode2.Mean: {
          mo.Mode2 = MeasureMode2.Max;
          break;
        }
        case MeasureMode2.Max: {
          mo.Mode2 = MeasureMode2.Distr;
          break;
        }
        case MeasureMode2.Distr: {
          mo.Mode2 = MeasureMode2.Min;
          break;
        }
        case MeasureMode2.Area: {
          mo.Mode2 = MeasureMode2.Min;
          break;
        }
      }

      ConfigChanged(this, false, false);
    }

    /// <summary>
    /// The test timer rebuilds the filter graph only while IsPreviewingAlt is set.
    /// </summary>
    private void OnTestTimer(Object sender, EventArgs e) {
      if (ImagerFG.IsPreviewingAlt) RebuiltFiltergraph();
    }

    /// <summary>
    /// Re-enters itself on the UI thread through a blocking Invoke. It splits the buffered text on
    /// '$', CR and LF and forwards only GPRMC sentences. Every exception is caught and ignored.
    /// </summary>
    private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e) {
      try {
        if (this.InvokeRequired) {
          // It's on a different thread, so use Invoke.
          this.Invoke(new SerialDataReceivedEventHandler(serialPort_DataReceived), new object[] { sender, e });
          return;
        }
        String[] strSplit;
        char[] sep = new char[3];
        sep[0] = '$';
        sep[1] = '\r';
        sep[2] = '\n';

        strSplit = serialPortGPS.ReadExisting().Split(sep);
        for (int index = 0; index < strSplit.Length; index++) {
          String gpsStr = strSplit[index];
          if (gpsStr.StartsWith("GPRMC")) {
            // Display targets and the external communication form get the sentence only while
            // previewing or capturing; the filter graph gets it only while capturing.
            if (ImagerFG != null && ImagerFG.IsPreviewingOrCapturing) {
              if (toolGPS.Visible)
                toolGPS.NMEAString = gpsStr;
              var canvasInt = videoCanvasIR[ImagerFilterGraphIdxInt];
              if (canvasInt != null) canvasInt.NMEAString = gpsStr;
              var canvas = videoCanvasIR[ImagerFilterGraphIdxExt];
              if (canvas != null) canvas.NMEAString = gpsStr;
              if (formExtComm != null) formExtComm.SendNMEAString(gpsStr);
            }
            if (ImagerFG != null && ImagerFG.IsCapturing) ImagerFG.NMEAString = gpsStr;
          }
        }
      } catch (Exception) {
      }
    }

    /// <summary>
    /// Unlike the serial handler, this one queues itself with BeginInvoke, so the caller does not
    /// wait for the UI update.
    /// </summary>
    private void OnNewNMEAString(string NMEAString) {
      if (this.InvokeRequired) {
        // It's on a different thread, so use Invoke.
        this.BeginInvoke(new OnStringEventHandler2(OnNewNMEAString), new object[] { NMEAString });
        return;
      }
      {
        if (toolGPS.Visible)
          toolGPS.NMEAString = NMEAString;
        var canvas1 = videoCanvasIR[ImagerFilterGraphIdxInt];
        if (canvas1 != null) canvas1.NMEAString = NMEAString;
        var canvas = videoCanvasIR[ImagerFilterGraphIdxExt];
        if (canvas != null) canvas.NMEAString = NMEAString;
        var formComm = formExtComm;
        if (formComm != null) formComm.SendNMEAString(NMEAString);
      }
    }

    /// <summary>
    /// The error is logged only when the alarm goes from inactive to active; repeated active calls
    /// log nothing more.
    /// </summary>
    private void OnMergerAlarm(bool active) {
      if (active && !showOffsetAlarm)
        EventLog(EventSource.Merged, "FailedOffsetAlarmMerger", NotifierMessagePriority.Error);
      showOffsetAlarm = active;
    }

    private void OnMergerNewFileCommand(object Sender, System.EventArgs ev) {
      UpdateDisplayReducing();
    }

    private void DeviceWatcher_EventArrived(object sender, EventArrivedEventArgs e) {
      var props = e.NewEvent.Properties;
    }

    /// <summary>
    /// These Invoke wrappers run the application command on the UI thread, and the caller waits
    /// until it finishes.
    /// </summary>
    public void InvokeArguments(String args) {
      this.Invoke(new InstCommObject.Arguments(ApplArguments), new object[] { args });
    }

    public void InvokeClose() {
      this.Invoke(new InstCommObject.Close(ApplClose));
    }

    public void InvokeReinit() {
      this.Invoke(new InstCommObject.Reinit(ApplReinit));
    }

    public void InvokeActivate() {
      this.Invoke(new InstCommObject.Activate(ApplActivate));
    }

    private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e) {
      switch (e.Mode) {
        case PowerModes.Resume:
          // The flag is read and cleared by OnSessionSwitch on the next unlock.
          BackFromSuspending = true;
          // Note: Instantly calling ApplReinit() here won't work (USB devices like cams might not be reaccessible immediately after resume),
          //       then the only way to restart the Cam will be power off/on it.
          //       Thus we now invoke a config changed handler with restart.
          this.AfterChooseDevices(this.ChooseLocalDevices(Appl.Main.SerialNo, true));
          ConfigChanged(this, true, true);
          break;
        case PowerModes.Suspend:
          // On suspend a running recording is stopped through the Stop menu handler, and
          // fullscreen is left with StartFullScreen set.
          if (MenuItem_File_Stop.Enabled)
            MenuItem_File_Stop_Click(this, new EventArgs());
          if (formFullscreen != null) {
            ToggleFullscreen();
            StartFullScreen = true;
          }
          break;
      };
    }

    /// <summary>
    /// Depending on ReinitOnDisplaySettingsChanged, does either a full reinit or only a restart of
    /// the display filter graph.
    /// </summary>
    private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e) {
      if (this.Appl.Main.ReinitOnDisplaySettingsChanged)
        this.ApplReinit();
      else
        RestartDisplayFilterGraph(true);
    }

    private void OnSessionSwitch(object sender, SessionSwitchEventArgs e) {
      switch (e.Reason) {
        case SessionSwitchReason.SessionUnlock:
          // After a resume the first unlock does a full reinit once; later unlocks only restart
          // the display filter graph.
          if (BackFromSuspending) {
            BackFromSuspending = false;
            this.ApplReinit();
          } else {
            RestartDisplayFilterGraph(true);
          }
          break;
      }
    }

    /// <summary>
    /// The alignment is stored separately for landscape and portrait. The toolbar context menu is
    /// moved to the panel for that side, and text runs vertically for Left and Right.
    /// </summary>
    private void SaveToolbarAlignment(AnchorStyles alignment) {
      if (Appl.Main.IsLandscape) {
        Conf.Main.ToolbarLandscape = alignment;
      } else {
        Conf.Main.ToolbarPortrait = alignment;
      }

      toolStripContainer.TopToolStripPanel.ContextMenuStrip = null;
      toolStripContainer.LeftToolStripPanel.ContextMenuStrip = null;
      toolStripContainer.RightToolStripPanel.ContextMenuStrip = null;
      toolStripContainer.BottomToolStripPanel.ContextMenuStrip = null;
      GetToolStripPanel(alignment).ContextMenuStrip = contextMenuStrip_ToolBar;

      switch (alignment) {
        case AnchorStyles.Left:
          toolStrip.TextDirection = ToolStripTextDirection.Vertical270;
          break;
        case AnchorStyles.Right:
          toolStrip.TextDirection = ToolStripTextDirection.Vertical90;
          break;
        default:
          toolStrip.TextDirection = ToolStripTextDirection.Horizontal;
          break;
      }
    }

    /// <summary>
    /// Only moves the toolbar into the stored panel; context menu and text direction are set by
    /// SaveToolbarAlignment.
    /// </summary>
    private void LoadToolbarAlignment() {
      AnchorStyles alignment;
      if (Appl.Main.IsLandscape) {
        alignment = Conf.Main.ToolbarLandscape;
      } else {
        alignment = Conf.Main.ToolbarPortrait;
      }
      GetToolStripPanel(alignment).Controls.Add(toolStrip);
    }

    /// <summary>
    /// Top, None and any combined or unknown value all map to the top panel.
    /// </summary>
    private ToolStripPanel GetToolStripPanel(AnchorStyles alignment) {
      switch (alignment) {
        case AnchorStyles.Bottom:
          return toolStripContainer.BottomToolStripPanel;
        case AnchorStyles.Left:
          return toolStripContainer.LeftToolStripPanel;
        case AnchorStyles.Right:
          return toolStripContainer.RightToolStripPanel;
        default:
          return toolStripContainer.TopToolStripPanel;
      }
    }

    /// <summary>
    /// Automatic skimming is switched off before the flag is renewed, and renewing is skipped while
    /// PWLocked is set.
    /// </summary>
    private void MenuItem_Device_Flag_Click(object sender, EventArgs e) {
      if (ImagerFG != null) ImagerFG.AutoSkimDirect = false;
      if (!PWLocked) RenewFlag();
    }

    /// <summary>
    /// Clears the confirmation requirement, hides both acknowledge controls and stops any playing
    /// alarm sound.
    /// </summary>
    private void MenuItem_Device_AckAlarm_Click(object sender, EventArgs e) {
      ApplAlarmMustConfirmed = false;
      MenuItem_Device_AckAlarm.Visible = false;
      toolStripButton_Device_AckAlarm.Visible = false;
      if (AlarmPlayer != null) AlarmPlayer.Stop();
    }

    private void MenuItem_View_PaletteNext_Click(object sender, System.EventArgs e) {
      TogglePalette(true);
      if (toolKeys != null) toolKeys.UpdateKeys();
    }

    private void MenuItem_View_PalettePrev_Click(object sender, System.EventArgs e) {
      TogglePalette(false);
      if (toolKeys != null) toolKeys.UpdateKeys();
    }

    private void MenuItem_Help_URL_Click(object sender, System.EventArgs e) {
      Program.ShellOpen(MenuItem_Help_URL.Text);
    }

    private void MenuItem_Help_Docu_Click(object sender, System.EventArgs e) {
      Program.ShellOpen(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "Documentation"));
    }

    private void MenuItem_Help_Samples_Click(object sender, System.EventArgs e) {
      FileOpen(true);
    }

    private void MenuItem_Help_Config_Click(object sender, System.EventArgs e) {
      Program.ShellOpen(ConfigPath);
    }

    /// <summary>
    /// Returns false while InitialBlackoutTimer is nonzero. Otherwise it queues InvokeOnFrame
    /// without waiting and returns true, marshalled as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private bool OnFailsafe() {
      // Note: OnFailsafe() can be called in a different thread. We protect that by using Invoke().
      if (InitialBlackoutTimer != 0)
        return false;
      this.BeginInvoke(new EventHandler(InvokeOnFrame));
      return true;
    }
    /// <summary>
    /// State is checked again here because preview or capture may have stopped between queueing and
    /// running.
    /// </summary>
    private void InvokeOnFrame(object sender, EventArgs e) {
      if (ImagerFG != null && ImagerFG.IsPreviewingOrCapturing) {
        ImagerFG.FailSafeHandler(false, true);
      }
    }
  }
}
