/*
 * Turns the configured measuring objects, calculated objects and uncommitted PIF inputs into
 * temperature-picker configurations and sends them to ImagerFG, one picker slot at a time on
 * channel 0 or channel 1. UpdateMeasureAreas does this in two passes over the measuring objects:
 * the first builds each clipped rectangle and mask, the second assigns picker indices, alarms and
 * reference settings and sends each config. It also builds a per-pixel alternative-emissivity
 * index matrix and hands it to both channels. The other methods feed it: UpdateBoundMeasureAreas
 * moves profile-bound areas and then calls it, and SetMeasureAreasDirty marks autonomous areas so
 * their masks are sent again. ResetToolDigitalFlow pushes placeholder temperatures of -100 for
 * every measuring and calculated object.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Windows.Forms;

using ImagerRemoteDevice;

namespace DordeLio
{
    /// <summary>
    /// Defines the <see cref="FormMain" />
    /// </summary>
    public partial class FormMain : Form
    {
        #region Methods

        /// <summary>
        /// The UpdateMeasureAreas
        /// </summary>
        /// <param name="setTemPickerCount">The setTemPickerCount<see cref="bool"/></param>
        /// <param name="ForceUpdatingNonMeasuringAreas">The ForceUpdatingNonMeasuringAreas<see cref="bool"/></param>
        /// <param name="DoSpotMatrciesOnly">The DoSpotMatrciesOnly<see cref="bool"/></param>
        /// <param name="DoCheckDeviceConfig">The DoCheckDeviceConfig<see cref="bool"/></param>
        /// <param name="UpdateSpotsOnly">The UpdateSpotsOnly<see cref="bool"/></param>
        private void UpdateMeasureAreas([MarshalAs(UnmanagedType.U1)] bool setTemPickerCount,
            [MarshalAs(UnmanagedType.U1)] bool ForceUpdatingNonMeasuringAreas, [MarshalAs(UnmanagedType.U1)] bool DoSpotMatrciesOnly,
            [MarshalAs(UnmanagedType.U1)] bool DoCheckDeviceConfig, [MarshalAs(UnmanagedType.U1)] bool UpdateSpotsOnly)
        {
            // Rebuilds every temperature picker from Conf. setTemPickerCount also resets the
            // picker and object counts first, and ForceUpdatingNonMeasuringAreas adds the
            // calculated and PIF-input pickers. DoSpotMatrciesOnly forces the inclusion mode of
            // each measuring picker to 255, and DoCheckDeviceConfig allows one CheckDeviceConfig
            // call when a config call returns 0. UpdateSpotsOnly limits the work to the hot-spot
            // and cold-spot objects. countOfAltEmissivities stays 0 unless an alternative
            // emissivity list exists.
            int temPickerCount2, countOfAltEmissivities = 0;
            FilterGraph.TempPickerConfig superConfig;
            int index;
            int i;
            ConfigConf.MeasuringObject measuringObject;
            ConfigFile.Rect rect;
            FilterGraph.TempPickerConfig Cfg;
            int index2;
            int b;
            int row, col;
            ConfigConf.MeasuringAlarms measuringAlarms;
            int a;
            ConfigConf.CalculatedObject calculatedObject;
            int temPickerCount;
            ConfigConf.AlarmConfig alarmConfig;
            bool c;
            int i2, i3;
            ConfigConf.MeasuringAlarms measuringAlarms2;
            // Per-pixel index into the alternative emissivity list, sized to the channel-0 IR
            // resolution; -1 marks pixels that use no alternative table. It stays null when there
            // is no list.
            int[,] AltEmissivityMatrix = null;
            VideoCanvasIR videoCanvasIR;
            short[] corrInd;
            bool isAutonomousMode;
            // Copy of an object's rectangle taken before centering. Shape modes pass it to the
            // mask builders together with the centered, clipped rectangle.
            ConfigFile.Rect rectOrg = null;
            bool standardObjectIsSecondary;
            VideoCanvasIR[] videoCanvasIRs;
            short i4;
            ConfigConf.AlarmConfig alarmConfig2;
            FilterGraph.TempPickerConfig[] CfgArray00;
            int calcObjectCount, pickerCount0, pickerCount1;
            float LowerThreshold, fLowerThreshForAltSubsection;
            Size resolution = default(Size);
            FormIPC formExtComm;
            IgnoreRefPixels ignore;
            ConfigConf.TReference tRef;
            decimal PollingCycle;
            decimal num2;
            ConfigConf.MeasureMode mode;
            Point point3;
            Size size;
            ConfigConf.CalcOperation operation;
            ConfigConf.MeasureMode2 mode2;
            ConfigConf.MeasureMode mode3;
            // Shared by reference across all PolygonToMatrix calls in one update, starting as
            // null.
            Bitmap textSplinesParseOnly = null;
            int measObjectCount;
            int standardObject;
            int imagerType;

            // Nothing is configured, and no state is changed, until at least one filter graph has
            // been built.
            if (ImagerFG.IsAnyGraphBuilt)
            {
                imagerType = (int)ImagerFG.ImagerType;
                // Imager types 10 through 19 count as autonomous mode; outside that range every
                // picker gets IsAutonomous false and AutonomousAreaIndex -1.
                isAutonomousMode = imagerType >= 10 && imagerType <= 19;
                measObjectCount = Conf.get_CondMeasObjLen(2);
                pickerCount0 = Conf.get_CondMeasObjLen(0);
                pickerCount1 = Conf.get_CondMeasObjLen(1);
                calcObjectCount = Conf[2];
                resolution = default(Size);
                // Each channel's picker count is its measuring-object count plus Conf[channel]
                // plus one extra slot. For example, 4 objects and Conf[0] = 2 give 7 pickers on
                // channel 0.
                pickerCount0 = pickerCount0 + Conf[0] + 1;
                pickerCount1 = pickerCount1 + Conf[1] + 1;
                bool[] boolArray = Effective.UseUncommittedPIFin;
                // Only the first two uncommitted PIF-input flags are checked here, and each set
                // flag adds one picker to channel 0, where the PIF-input pickers are configured
                // later.
                for (index = 0; index < 2; index++)
                {
                    if (boolArray[index])
                        pickerCount0++;
                }

                // When requested, the counts are set before any ConfigTempPicker call, so the
                // slots exist before they are filled.
                if (setTemPickerCount)
                {
                    ImagerFG.set_TempPickerCount(0, pickerCount0);
                    ImagerFG.set_TempPickerCount(1, pickerCount1);
                    ImagerFG.SetMeasureObjectsCount(0, pickerCount0);
                    ImagerFG.SetMeasureObjectsCount(1, pickerCount1);
                }

                // Effective.AltEmissivities is read only after CreateAlternativeEmissivityTable
                // has run for the current object count.
                CreateAlternativeEmissivityTable(measObjectCount);
                var altEmissivities2 = Effective.AltEmissivities;
                if (altEmissivities2 != null)
                {
                    countOfAltEmissivities = altEmissivities2.Length;
                    ImagerFG.set_AlternativeTemperatureTableCount(0, countOfAltEmissivities);
                    ImagerFG.set_AlternativeTemperatureTableCount(1, countOfAltEmissivities);
                    resolution = ImagerFG.get_ResolutionIR(0);
                    // The matrix is indexed [row, column], so its height comes first. Every cell
                    // is set to -1 so that only pixels later claimed by an object carry a table
                    // index.
                    AltEmissivityMatrix = new int[resolution.Height, resolution.Width];
                    i = 0;
                    if (0 < resolution.Height)
                        do
                        {
                            index2 = 0;
                            if (0 < resolution.Width)
                                do
                                {
                                    AltEmissivityMatrix[i, index2] = -1;
                                    index2++;
                                } while (index2 < resolution.Width);

                            i++;
                        } while (i < resolution.Height);
                }

                // index counts picker slots on channel 1 (secondary objects) and temPickerCount
                // counts slots on channel 0. Both start at 0 and grow as objects are assigned.
                index = 0;
                temPickerCount = 0;
                // The autonomous counts of measuring and calculated objects are reported before
                // any picker config is sent.
                if (ImagerFG.AllowAutonomousMode)
                {
                    byte measObjectsAutonomousCount = 0;
                    byte calcObjectsAutonomousCount = 0;
                    b = 0;
                    if (0 < measObjectCount)
                        do
                        {
                            if (Conf.Measuring.Objects[b].IsAutonomous)
                                measObjectsAutonomousCount++;
                            b++;
                        } while (b < measObjectCount);

                    b = 0;
                    if (0 < calcObjectCount)
                        do
                        {
                            if (Conf.Measuring.CalcObjects[b].IsAutonomous)
                                calcObjectsAutonomousCount++;
                            b++;
                        } while (b < calcObjectCount);

                    ImagerFG.SetAutonomousAreaCount(measObjectsAutonomousCount, calcObjectsAutonomousCount);
                }

                // corrInd maps a list index to its picker index. Measuring objects use
                // 0..measObjectCount-1 and calculated objects use measObjectCount+1 onward. With 3
                // measuring and 2 calculated objects the array has 6 entries and the calculated
                // objects sit at 4 and 5.
                corrInd = new short[measObjectCount + calcObjectCount + 1];
                // One config is created for every measuring object, even disabled or skipped ones,
                // because the second pass reads CfgArray00[b] for each b.
                CfgArray00 = new FilterGraph.TempPickerConfig[measObjectCount];
                b = 0;
                if (0 < measObjectCount)
                    do
                    {
                        measuringObject = Conf.Measuring.Objects[b];
                        rect = new ConfigFile.Rect(measuringObject.MRect);
                        // c marks an object as the hot-spot or cold-spot object, which
                        // UpdateSpotsOnly still processes.
                        c = false;
                        // The hot-spot and cold-spot objects take their position from the tracked
                        // spot locations rather than from their stored rectangle; size and mode
                        // still come from the object.
                        if (b == Conf.Measuring.HotSpotObject)
                        {
                            rect.X = Conf.HotSpotLoc.X;
                            rect.Y = Conf.HotSpotLoc.Y;
                            c = true;
                        }
                        else if (b == Conf.Measuring.ColdSpotObject)
                        {
                            rect.X = Conf.ColdSpotLoc.X;
                            rect.Y = Conf.ColdSpotLoc.Y;
                            c = true;
                        }

                        CfgArray00[b] = new FilterGraph.TempPickerConfig();
                        Cfg = CfgArray00[b];
                        Cfg.matrix = null;
                        Cfg.NormalInclusionExclusionMode = 0u;
                        mode = measuringObject.Mode;
                        // Objects with mode 0 keep a bare config with no rectangle. Under
                        // UpdateSpotsOnly, only spot objects get a new geometry here.
                        if (mode != 0)
                        {
                            if (!UpdateSpotsOnly || c)
                            {
                                switch (mode)
                                {
                                    case ConfigConf.MeasureMode.Point1x1:
                                        rect.Width = 1;
                                        rect.Height = 1;
                                        // Each point mode fixes the size and ORs flag 65536 into
                                        // the inclusion mode; the include/exclude switch below may
                                        // clear it again.
                                        Cfg.NormalInclusionExclusionMode |= 65536u;
                                        break;
                                    case ConfigConf.MeasureMode.Point2x2:
                                        rect.Width = 2;
                                        rect.Height = 2;
                                        Cfg.NormalInclusionExclusionMode |= 65536u;
                                        break;
                                    case ConfigConf.MeasureMode.Point3x3:
                                        // The 3x3 and 5x5 points are centered on the stored
                                        // location. For example, X = 40 becomes 39 for 3x3 and 38
                                        // for 5x5, so pixel 40 stays in the middle. The 1x1 and
                                        // 2x2 points start at the location itself.
                                        rect.X--;
                                        rect.Y--;
                                        rect.Width = 3;
                                        rect.Height = 3;
                                        Cfg.NormalInclusionExclusionMode |= 65536u;
                                        break;
                                    case ConfigConf.MeasureMode.Point5x5:
                                        rect.X -= 2;
                                        rect.Y -= 2;
                                        rect.Width = 5;
                                        rect.Height = 5;
                                        Cfg.NormalInclusionExclusionMode |= 65536u;
                                        break;
                                    case ConfigConf.MeasureMode.UserRect:
                                        Cfg.NormalInclusionExclusionMode = 65536u;
                                        // The stored X and Y are treated as the center. For
                                        // example, X = 100 with Width 11 gives a left edge of 95,
                                        // since 11 / 2 is 5 in integer division.
                                        rect.X -= rect.Width / 2;
                                        rect.Y -= rect.Height / 2;
                                        break;
                                    case ConfigConf.MeasureMode.Ellipse:
                                    case ConfigConf.MeasureMode.Polygon:
                                    case ConfigConf.MeasureMode.Spline:
                                    case ConfigConf.MeasureMode.Super:
                                    case ConfigConf.MeasureMode.Matrix:
                                        // Shape modes keep the uncentered rectangle in rectOrg
                                        // before shifting, because the mask builders receive both
                                        // rectangles.
                                        rectOrg = new ConfigFile.Rect(rect);
                                        rect.X -= rect.Width / 2;
                                        rect.Y -= rect.Height / 2;
                                        break;
                                }

                                // The rectangle is clipped against the IR resolution of the
                                // object's own channel: 1 for secondary objects, 0 otherwise.
                                size = ImagerFG.get_ResolutionIR(measuringObject.SecondaryObject ? 1 : 0);
                                point3 = new Point(0, 0);
                                rect.Clip(point3, size);
                                Cfg.rect = rect.rect;
                                // PixelCount is the clipped rectangle's area, not the number of
                                // masked pixels. The histogram reads it later.
                                measuringObject.PixelCount = rect.Height * rect.Width;
                                switch (measuringObject.Mode)
                                {
                                    case ConfigConf.MeasureMode.Ellipse:
                                        measuringObject.EllipseToMatrix(rectOrg, rect);
                                        break;
                                    case ConfigConf.MeasureMode.Polygon:
                                    case ConfigConf.MeasureMode.Spline:
                                        measuringObject.PolygonToMatrix(rectOrg, rect, ref textSplinesParseOnly);
                                        break;
                                    case ConfigConf.MeasureMode.Matrix:
                                        // A stored mask smaller than the clipped rectangle in
                                        // either dimension is discarded and its dirty flag
                                        // cleared. The mask is then rebuilt from MPoly if a
                                        // polygon exists; otherwise Matrix stays null.
                                        bool[,] numArray = measuringObject.Matrix;
                                        if (numArray != null)
                                            if (numArray.GetUpperBound(0) + 1 < rect.Height ||
                                                (measuringObject.Matrix.GetUpperBound(1) + 1 < rect.Width))
                                            {
                                                measuringObject.Matrix = null;
                                                measuringObject.DirtyMatrix = false;
                                            }

                                        if (measuringObject.Matrix == null && (measuringObject.MPoly != null))
                                            measuringObject.PolygonToMatrix(rectOrg, rect, ref textSplinesParseOnly);
                                        break;
                                }

                                // Normal resets the mode to 0, which also drops the point flag set
                                // above. Exclude ORs in bits 2 and 1, and Include ORs in bit 1,
                                // both on top of any point flag.
                                switch (measuringObject.currentNormalIncludeExcludeObjectMode)
                                {
                                    case ConfigConf.NormalIncludeExcludeObjectMode.Normal:
                                        Cfg.NormalInclusionExclusionMode = 0u;
                                        break;
                                    case ConfigConf.NormalIncludeExcludeObjectMode.Exclude:
                                        Cfg.NormalInclusionExclusionMode |= 2u;
                                        Cfg.NormalInclusionExclusionMode |= 1u;
                                        break;
                                    case ConfigConf.NormalIncludeExcludeObjectMode.Include:
                                        Cfg.NormalInclusionExclusionMode |= (1u);
                                        break;
                                }

                                // DoSpotMatrciesOnly overrides whatever inclusion mode was built
                                // above with 255.
                                if (DoSpotMatrciesOnly)
                                    Cfg.NormalInclusionExclusionMode = 255u;
                                Cfg.NormalInclusionExclusionModeVisualizeMode = (uint)Conf.Measuring.DisplayOverVideo
                                    .IncludeExcludeAreaVisualizerMode;
                            }
                        }

                        b++;
                    } while (b < measObjectCount);

                // Second pass: each config gets its picker slot and settings and is sent. c is
                // reset here and now records whether a device-config check is due.
                c = false;
                b = 0;
                if (0 < measObjectCount)
                    do
                    {
                        measuringObject = Conf.Measuring.Objects[b];
                        Cfg = CfgArray00[b];
                        // Secondary objects take the next channel-1 slot and the others the next
                        // channel-0 slot. Slots are assigned to every object, even skipped or
                        // disabled ones, so indices stay stable across updates.
                        if (measuringObject.SecondaryObject)
                        {
                            index2 = index;
                            index++;
                        }
                        else
                        {
                            index2 = temPickerCount;
                            temPickerCount++;
                        }

                        // The same filter as the first pass: under UpdateSpotsOnly only the
                        // hot-spot and cold-spot objects are sent.
                        if (!UpdateSpotsOnly || b == Conf.Measuring.HotSpotObject ||
                            b == Conf.Measuring.ColdSpotObject)
                        {
                            mode3 = measuringObject.Mode;
                            if (mode3 != 0)
                            {
                                // A Super area builds its mask from the other measuring objects
                                // within its own MRect.
                                if (mode3 == ConfigConf.MeasureMode.Super)
                                    measuringObject.SuperAreaToMatrix(Conf.Measuring.Objects, measuringObject.MRect, null);
                                // Mode2 value 0 maps to mode 0 and Max, Distr and Area map to
                                // their picker modes; any other value falls through to Min.
                                mode2 = measuringObject.Mode2;
                                if (mode2 == 0)
                                {
                                    Cfg.mode = 0;
                                } else if (mode2 == ConfigConf.MeasureMode2.Max)
                                {
                                    Cfg.mode = TTempPickerMode.Max;
                                } else if (mode2 == ConfigConf.MeasureMode2.Distr)
                                {
                                    Cfg.mode = TTempPickerMode.Distribution;
                                } else if (mode2 == ConfigConf.MeasureMode2.Area)
                                {
                                    Cfg.mode = TTempPickerMode.Area;
                                } else
                                {
                                    Cfg.mode = TTempPickerMode.Min;
                                }

                                Cfg.type = 0;
                                Cfg.TempPickerIndex = index2;
                                Cfg.TempPickerListIndex = b;
                                Cfg.polling = false;
                                Cfg.Operation = 0;
                                Cfg.matrix = measuringObject.Matrix;
                                Cfg.DistributionMin = measuringObject.DistrMin;
                                Cfg.DistributionMax = measuringObject.DistrMax;
                                Cfg.AreaSize = measuringObject.AreaSize;
                                Cfg.AltEmissivity = measuringObject.UseAltEmissivity
                                    ? ((float)measuringObject.AltEmissivity)
                                    : 0f;
                                // The conditional yields a float, so the matrix index passes
                                // through float before the int cast; -1 means no alternative
                                // emissivity.
                                Cfg.AltEmissivityIndex = (int)(measuringObject.UseAltEmissivity
                                    ? measuringObject.AltEmissivityMatrixIndex
                                    : (-1f));
                                Cfg.IsHotSpot = (b == Conf.Measuring.HotSpotObject);
                                Cfg.IsColdSpot = (b == Conf.Measuring.ColdSpotObject);
                                Cfg.ResetMatrix = Conf.Measuring.ResetMatrix;
                                Cfg.IsAutonomous = isAutonomousMode && measuringObject.IsAutonomous;
                                Cfg.AutonomousAreaIndex = isAutonomousMode ? measuringObject.AutonomousAreaIndex : (-1);
                                // The dirty flag is handed to the picker once and then cleared, so
                                // a mask is marked for resending only in the update after it
                                // changed.
                                Cfg.DirtyMatrix = measuringObject.DirtyMatrix;
                                measuringObject.DirtyMatrix = false;
                                // Only objects that are actually sent get a corrInd entry, which
                                // calculated objects later use to resolve their operands.
                                corrInd[Cfg.TempPickerListIndex] = (short)Cfg.TempPickerIndex;
                                alarmConfig = Conf.Settings.Alarm;
                                // Alarms are disabled, with limits of 0 and 65535 and every output
                                // off, unless the graph is previewing or capturing, or playback is
                                // running with AlarmWhilePlaying set.
                                if (!ImagerFG.IsPreviewingOrCapturing && (!alarmConfig.AlarmWhilePlaying || !ImagerFG.IsPlaying))
                                {
                                    Cfg.LoAlarm = 0f;
                                    Cfg.HiAlarm = 65535f;
                                    Cfg.SnapshotOnAlarm = false;
                                    Cfg.EnableAlarmToPIF = false;
                                    Cfg.EnableAlarmEvent = false;
                                    Cfg.SnapshotOnAlarmDelay = 0;
                                    Cfg.AlarmPIFAOChannels = 0;
                                    Cfg.AlarmPIFDOChannels = 0;
                                    Cfg.EventGrabber = new EventGrabber();
                                }
                                else
                                {
                                    measuringAlarms = measuringObject.Alarms;
                                    Cfg.LoAlarm = measuringAlarms.TempAlarmLo;
                                    Cfg.HiAlarm = measuringAlarms.TempAlarmHi;
                                    Cfg.EnableAlarmEvent = measuringAlarms.Appl;
                                    Cfg.EnableAlarmToPIF = measuringAlarms.ToPif;
                                    Cfg.AlarmPIFAOChannels = measuringAlarms.PIFAOChannels;
                                    Cfg.AlarmPIFDOChannels = measuringAlarms.PIFDOChannels;
                                    Cfg.SnapshotOnAlarm = alarmConfig.Snapshot.Enable;
                                    PollingCycle = (decimal)alarmConfig.Snapshot.Delay;
                                    // decimal.ToUInt16 throws OverflowException for delays outside
                                    // 0–65535 and drops the fraction; the result is then cast to
                                    // short.
                                    Cfg.SnapshotOnAlarmDelay = (short)decimal.ToUInt16(PollingCycle);
                                    Cfg.EventGrabber = Conf.Settings.EventGrabber;
                                    Cfg.EventGrabber.IsGrabberArea = (Conf.Settings.EventGrabber.GrabberIndex == b);
                                }

                                // Each threshold applies only when its Keep flag is set; otherwise
                                // -100 is passed.
                                LowerThreshold = (Conf.Settings.TRef.KeepIfTRefBelow) ? ((float)Conf.Settings.TRef.KeepIfTRefBelowValue) : (-100f);
                                fLowerThreshForAltSubsection = (Conf.Settings.TRef.KeepIfTCompBelow) ? ((float)Conf.Settings.TRef.KeepIfTCompBelowValue) : (-100f);
                                tRef = Conf.Settings.TRef;
                                // This object is the reference area only when a reference source
                                // is selected (Source not 0) and TRef.MeasuringObject equals its
                                // list index b.
                                Cfg.RefArea = new FilterGraph.ReferenceArea(tRef.Source != 0 && (tRef.MeasuringObject == b), Conf.Settings.TRef.IgnorePixels, LowerThreshold, fLowerThreshForAltSubsection);
                                Cfg.ObtainFromFirmware = (b == Appl.Debug.AreaFromFirmware);
                                // A return of 0 from ConfigTempPicker requests a device-config
                                // check, but only when DoCheckDeviceConfig is true; a pending
                                // request is never cleared inside the loop.
                                if (ImagerFG.ConfigTempPicker(measuringObject.SecondaryObject ? 1 : 0, Cfg) == 0)
                                    c = DoCheckDeviceConfig || c;
                                if (Effective.AltEmissivities != null)
                                {
                                    var rectAll = new Rectangle(new Point(0, 0), resolution);
                                    // Emissivity pixels are marked only when the whole clipped
                                    // rectangle lies within the channel-0 resolution that sized
                                    // AltEmissivityMatrix, which keeps every row and column index
                                    // in bounds.
                                    if (rectAll.Contains(Cfg.rect) && measuringObject.UseAltEmissivity)
                                    {
                                        int altEmissivityListIndex = 0;
                                        if (0 < countOfAltEmissivities)
                                        {
                                            var altEmissivities4 = Effective.AltEmissivities;
                                            var altEmissivity = measuringObject.AltEmissivity;
                                            do
                                            {
                                                // The first list entry exactly equal to the object's
                                                // emissivity supplies the table index; if none
                                                // matches, no pixel is marked.
                                                if (altEmissivities4[altEmissivityListIndex] == altEmissivity)
                                                {
                                                    row = Cfg.rect.Top;
                                                    if (row < Cfg.rect.Bottom)
                                                        do
                                                        {
                                                            col = Cfg.rect.Left;
                                                            if (col < Cfg.rect.Right)
                                                                do
                                                                {
                                                                    mode = measuringObject.Mode;
                                                                    // Rectangle and point modes mark every pixel in the
                                                                    // rectangle. Shape modes mark only pixels whose mask
                                                                    // cell is true, with the mask indexed relative to
                                                                    // the rectangle's top-left corner; a null mask marks
                                                                    // nothing.
                                                                    if ((mode != ConfigConf.MeasureMode.Ellipse && mode != ConfigConf.MeasureMode.Polygon &&
                                                                         mode != ConfigConf.MeasureMode.Spline && mode != ConfigConf.MeasureMode.Super &&
                                                                         mode != ConfigConf.MeasureMode.Matrix) ||
                                                                        (measuringObject.Matrix != null && measuringObject.Matrix[row - Cfg.rect.Top, col - Cfg.rect.Left]))
                                                                        if (AltEmissivityMatrix[row, col] == (-1))
                                                                            AltEmissivityMatrix[row, col] = altEmissivityListIndex;
                                                                    col++;
                                                                } while (col < Cfg.rect.Right);

                                                            row++;
                                                        } while (row < Cfg.rect.Bottom);

                                                    // Leaves the search loop once the matching entry has
                                                    // been applied.
                                                    break;
                                                }

                                                altEmissivityListIndex++;
                                            } while (altEmissivityListIndex < countOfAltEmissivities);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A disabled object gets -100 for both temperatures, with the same
                                // index passed in all three positions.
                                SetTempsOfMeasureAreas(b, b, b, -100f, -100f, false);
                            }
                        }

                        b++;
                    } while (b < measObjectCount);

                // Runs at most once per update, however many config calls returned 0.
                if (c)
                    CheckDeviceConfig(false);

                if (toolHistogram != null)
                {
                    // With a valid histogram object, the histogram uses that object's clipped
                    // PixelCount from the first pass; otherwise it uses the full channel-0 frame
                    // area.
                    if (Conf.Histogram.UseMObj && Conf.Histogram.MObj >= 0)
                    {
                        i2 = Conf.Histogram.MObj;
                        i3 = Conf.Measuring.Objects[i2].PixelCount;
                    } else
                    {
                        var resolutionIr2 = ImagerFG.get_ResolutionIR(0);
                        var resolutionIr = ImagerFG.get_ResolutionIR(0);
                        i3 = resolutionIr.Height * resolutionIr2.Width;
                    }

                    toolHistogram.PixelCount = i3;
                }

                if (toolPerfCheck != null)
                {
                    i4 = Conf.Measuring.StandardMeasuringObject;
                    Point point5;
                    // A standard-object index outside the measuring-object array, including a
                    // calculated-object index, falls back to pixel (0,0).
                    if (((i4 >= 0) && (i4 < Conf.Measuring.Objects.Length)))
                    {
                        point5 = Conf.Measuring.Objects[i4].MRect.location;
                    }
                    else
                    {
                        point5 = new Point(0, 0);
                    }

                    toolPerfCheck.PixelLocation = point5;
                }

                // Calculated and PIF-input pickers are configured only on request; without it
                // their existing configs are left alone.
                if (ForceUpdatingNonMeasuringAreas)
                {
                    // Both channel counters skip one slot, so calculated pickers start one past
                    // the last measuring picker on each channel.
                    index++;
                    temPickerCount++;
                    a = 0;
                    if (0 < calcObjectCount)
                        do
                        {
                            calculatedObject = Conf.Measuring.CalcObjects[a];
                            superConfig = new FilterGraph.TempPickerConfig();
                            superConfig.matrix = null;
                            superConfig.mode = TTempPickerMode.Calculated;
                            superConfig.type = TTempPickerType.Calculated;
                            if (calculatedObject.SecondaryObject)
                            {
                                index2 = index;
                                index++;
                            } else
                            {
                                index2 = temPickerCount;
                                temPickerCount++;
                            }

                            superConfig.TempPickerIndex = index2;
                            // After the measuring loops b equals measObjectCount, so the first
                            // calculated object gets list index measObjectCount+1 and each later
                            // one gets the next index.
                            superConfig.TempPickerListIndex = (b + 1);
                            superConfig.polling = false;
                            operation = calculatedObject.Operation;
                            superConfig.Operation = (TTempPickerCalculationOperation)operation;
                            // Operation 0 sends the picker with no operands, params or options,
                            // and leaves the corrInd entry unset.
                            if (operation != 0)
                            {
                                corrInd[superConfig.TempPickerListIndex] = (short)superConfig.TempPickerIndex;
                                superConfig.Operands = new short[calculatedObject.Operands.Length];
                                superConfig.OperandsAutonomous = new short[calculatedObject.Operands.Length];
                                index2 = 0;
                                short[] operands = calculatedObject.Operands;
                                if (0 < operands.Length)
                                    do
                                    {
                                        var some = operands[index2];
                                        short int3;
                                        // Operands are list indices and are translated through
                                        // corrInd to picker indices. Negative or out-of-range
                                        // values pass through unchanged.
                                        if (some >= 0 && some < corrInd.Length)
                                        {
                                            int3 = corrInd[some];
                                        } else
                                        {
                                            int3 = some;
                                        }

                                        superConfig.Operands[index2] = int3;
                                        if (some < 0)
                                        {
                                            superConfig.OperandsAutonomous[index2] = some;
                                        } else
                                        {
                                            // An operand below measObjectCount refers to a
                                            // measuring object. A larger one refers to
                                            // CalcObjects[operand - measObjectCount - 1]; for
                                            // example, with 3 objects operand 5 reaches
                                            // CalcObjects[1]. An operand equal to measObjectCount
                                            // falls in neither range, so its autonomous entry
                                            // stays 0.
                                            if (some < measObjectCount)
                                            {
                                                superConfig.OperandsAutonomous[index2] =
                                                    Conf.Measuring.Objects[some].AutonomousAreaIndex;
                                            } else if ((-1 - measObjectCount + some >= 0) &&
                                                       (-1 - measObjectCount + some < calcObjectCount))
                                            {
                                                superConfig.OperandsAutonomous[index2] = Conf.Measuring.CalcObjects[
                                                    -1 - measObjectCount + some].AutonomousAreaIndex;
                                            }
                                        }

                                        index2++;
                                        operands = calculatedObject.Operands;
                                    } while (index2 < operands.Length);

                                superConfig.Params = calculatedObject.Params;
                                superConfig.Options = calculatedObject.Options;
                            } else
                            {
                                superConfig.Operands = null;
                                superConfig.Params = null;
                                superConfig.Options = null;
                                superConfig.OperandsAutonomous = null;
                            }

                            superConfig.ResetMatrix = Conf.Measuring.ResetMatrix;
                            superConfig.IsAutonomous = isAutonomousMode && calculatedObject.IsAutonomous;
                            superConfig.AutonomousAreaIndex =
                                isAutonomousMode ? calculatedObject.AutonomousAreaIndex : (-1);
                            superConfig.DirtyMatrix = false;
                            alarmConfig2 = Conf.Settings.Alarm;
                            // Alarms follow the same preview, capture and playback rule as for
                            // measuring objects, but use the calculated object's own alarm limits.
                            if (!ImagerFG.IsPreviewingOrCapturing && (!alarmConfig2.AlarmWhilePlaying || !ImagerFG.IsPlaying))
                            {
                                superConfig.LoAlarm = 0f;
                                superConfig.HiAlarm = 65535f;
                                superConfig.SnapshotOnAlarm = false;
                                superConfig.EnableAlarmToPIF = false;
                                superConfig.EnableAlarmEvent = false;
                                superConfig.SnapshotOnAlarmDelay = 0;
                                superConfig.AlarmPIFAOChannels = 0;
                                superConfig.AlarmPIFDOChannels = 0;
                                superConfig.EventGrabber = new EventGrabber();
                            } else
                            {
                                measuringAlarms2 = calculatedObject.Alarms;
                                superConfig.LoAlarm = measuringAlarms2.TempAlarmLo;
                                superConfig.HiAlarm = measuringAlarms2.TempAlarmHi;
                                superConfig.EnableAlarmEvent = measuringAlarms2.Appl;
                                superConfig.EnableAlarmToPIF = measuringAlarms2.ToPif;
                                superConfig.AlarmPIFAOChannels = measuringAlarms2.PIFAOChannels;
                                superConfig.AlarmPIFDOChannels = measuringAlarms2.PIFDOChannels;
                                superConfig.SnapshotOnAlarm = alarmConfig2.Snapshot.Enable;
                                num2 = (decimal)alarmConfig2.Snapshot.Delay;
                                superConfig.SnapshotOnAlarmDelay = (short)decimal.ToUInt16(num2);
                                superConfig.EventGrabber = Conf.Settings.EventGrabber;
                                superConfig.EventGrabber.IsGrabberArea =
                                    (Conf.Settings.EventGrabber.GrabberIndex == superConfig.TempPickerListIndex);
                            }

                            fLowerThreshForAltSubsection =
                                (Conf.Settings.TRef.KeepIfTCompBelow) ? ((float)Conf.Settings.TRef.KeepIfTCompBelowValue) : (-100f);
                            float num4 = (Conf.Settings.TRef.KeepIfTRefBelow) ? ((float)Conf.Settings.TRef.KeepIfTRefBelowValue) : (-100f);

                            // Ignore pixels are passed only when the effective range maximum is
                            // exactly 250.0; otherwise null is passed.
                            if (Effective.TempRange.Max == 250.0)
                                ignore = Conf.Settings.TRef.IgnorePixels;
                            else
                                ignore = null;
                            index2 = superConfig.TempPickerListIndex;
                            tRef = Conf.Settings.TRef;
                            bool flag4;
                            if (tRef.Source != 0 && (tRef.MeasuringObject == index2))
                                flag4 = true;
                            else
                                flag4 = false;
                            superConfig.RefArea = new FilterGraph.ReferenceArea(flag4, ignore, num4,
                                fLowerThreshForAltSubsection);
                            // Calculated pickers always get inclusion mode 255 and are never taken
                            // from firmware.
                            superConfig.NormalInclusionExclusionMode = 255u;
                            superConfig.ObtainFromFirmware = false;
                            ImagerFG.ConfigTempPicker(calculatedObject.SecondaryObject ? 1 : 0, superConfig);
                            a++;
                            // b advances in step with a, so after this loop b equals
                            // measObjectCount + calcObjectCount.
                            b++;
                        } while (a < calcObjectCount);

                    // The number of PIF inputs checked is the smaller of the flag array length and
                    // the configured channel count, so neither array is read past its end.
                    i2 = Effective.UseUncommittedPIFin.Length;
                    if (Conf.Settings.PIF.In.Channel.Length < i2)
                        temPickerCount2 = Conf.Settings.PIF.In.Channel.Length;
                    else
                        temPickerCount2 = i2;

                    index2 = 0;
                    if (0 < temPickerCount2)
                    {
                        // PIF-input list indices continue after the last calculated object. Only
                        // inputs whose flag is set consume a list index and a channel-0 slot.
                        i3 = b + 1;
                        do
                        {
                            if (Effective.UseUncommittedPIFin[index2])
                            {
                                superConfig = new FilterGraph.TempPickerConfig();
                                superConfig.matrix = null;
                                superConfig.mode = TTempPickerMode.PIFin;
                                superConfig.type = TTempPickerType.PIFin;
                                superConfig.PIFinChn = (short)index2;
                                superConfig.TempPickerIndex = temPickerCount;
                                temPickerCount++;
                                superConfig.TempPickerListIndex = i3;
                                i3++;
                                alarmConfig2 = Conf.Settings.Alarm;
                                superConfig.IsAutonomous = false;
                                superConfig.DirtyMatrix = false;
                                if (!ImagerFG.IsPreviewingOrCapturing && (!alarmConfig2.AlarmWhilePlaying || !ImagerFG.IsPlaying))
                                {
                                    superConfig.LoAlarm = 0f;
                                    superConfig.HiAlarm = 65535f;
                                    superConfig.SnapshotOnAlarm = false;
                                    superConfig.EnableAlarmToPIF = false;
                                    superConfig.EnableAlarmEvent = false;
                                    superConfig.SnapshotOnAlarmDelay = 0;
                                    superConfig.AlarmPIFAOChannels = 0;
                                    superConfig.AlarmPIFDOChannels = 0;
                                    superConfig.EventGrabber = new EventGrabber();
                                } else
                                {
                                    // Alarm limits for an uncommitted input are stored as values
                                    // and converted through that channel's slope with FVolt before
                                    // being sent.
                                    measuringAlarms2 = Conf.Settings.AlarmsUncValue[index2];
                                    superConfig.LoAlarm =
                                        Conf.Settings.PIF.In.Channel[index2].Unc.Slope.FVolt(measuringAlarms2
                                            .TempAlarmLo);
                                    superConfig.HiAlarm =
                                        Conf.Settings.PIF.In.Channel[index2].Unc.Slope.FVolt(measuringAlarms2
                                            .TempAlarmHi);
                                    superConfig.EnableAlarmEvent = measuringAlarms2.Appl;
                                    superConfig.EnableAlarmToPIF = measuringAlarms2.ToPif;
                                    superConfig.AlarmPIFAOChannels = measuringAlarms2.PIFAOChannels;
                                    superConfig.AlarmPIFDOChannels = measuringAlarms2.PIFDOChannels;
                                    superConfig.SnapshotOnAlarm = alarmConfig2.Snapshot.Enable;
                                    PollingCycle = (decimal)alarmConfig2.Snapshot.Delay;
                                    superConfig.SnapshotOnAlarmDelay = (short)decimal.ToUInt16(PollingCycle);
                                    superConfig.EventGrabber = Conf.Settings.EventGrabber;
                                }

                                superConfig.RefArea = null;
                                superConfig.ObtainFromFirmware = false;
                                // PIF-input pickers always go to channel 0 and have no reference
                                // area.
                                ImagerFG.ConfigTempPicker(0, superConfig);
                            }

                            index2++;
                        } while (index2 < temPickerCount2);
                    }
                }

                // ResetMatrix is cleared only after every config has copied it, so a reset applies
                // to one update.
                Conf.Measuring.ResetMatrix = false;
                // Both channels share the same index matrix. Without an alternative list the table
                // count is set to 0 on both channels.
                if (Effective.AltEmissivities != null)
                {
                    ImagerFG.SetAlternativeTempTable_IndexMatrix(0, AltEmissivityMatrix);
                    ImagerFG.SetAlternativeTempTable_IndexMatrix(1, AltEmissivityMatrix);
                } else
                {
                    ImagerFG.set_AlternativeTemperatureTableCount(0, 0);
                    ImagerFG.set_AlternativeTemperatureTableCount(1, 0);
                }

                formExtComm = this.formExtComm;
                if (formExtComm != null)
                {
                    // The external communication form is resized to the current object counts, and
                    // its target temperature is zeroed when there are no measuring objects.
                    formExtComm.ResizeTemps((ushort)measObjectCount, (ushort)calcObjectCount);
                    if (measObjectCount == 0)
                        this.formExtComm.TargetTemp = 0f;
                }

                index = 0;
                // -1 means no standard object, which is also used when the measuring-object array
                // is null or empty.
                if ((Conf.Measuring.Objects != null) && Conf.Measuring.Objects.Length != 0)
                    standardObject = Conf.Measuring.StandardMeasuringObject;
                else
                    standardObject = (-1);
                standardObjectIsSecondary = false;
                if (-1 < standardObject)
                {
                    if (standardObject >= Conf.Measuring.Objects.Length)
                    {
                        // Indices at or beyond the measuring-object count refer to calculated
                        // objects numbered as in operands. For example, with 3 objects, index 5
                        // selects CalcObjects[1].
                        standardObject = standardObject - Conf.Measuring.Objects.Length - 1;
                        standardObjectIsSecondary = Conf.Measuring.CalcObjects[standardObject].SecondaryObject;
                    } else
                    {
                        standardObjectIsSecondary = Conf.Measuring.Objects[standardObject].SecondaryObject;
                    }
                }

                videoCanvasIRs = this.videoCanvasIR;
                b = 0;
                // Canvas b is paired with channel b, since index restarts at 0 and advances with
                // b.
                if (0 < videoCanvasIRs.Length)
                    do
                    {
                        videoCanvasIR = videoCanvasIRs[b];
                        if (videoCanvasIR != null)
                        {
                            // A channel with no pickers shows -100 as its area temperature.
                            if (0 >= ImagerFG.get_TempPickerCount(index))
                                videoCanvasIR.TempAtMeasureArea = -100f;
                            videoCanvasIR.HotSpot = Conf.HotSpotLoc;
                            videoCanvasIR.ColdSpot = Conf.ColdSpotLoc;
                            // Only the canvas whose channel matches the standard object's
                            // secondary flag shows it; the other canvas gets -1.
                            if (standardObjectIsSecondary == (index == 1))
                                videoCanvasIR.StandardMeasuringObject = Conf.Measuring.StandardMeasuringObject;
                            else
                                videoCanvasIR.StandardMeasuringObject = -1;
                        }

                        index++;
                        b++;
                    } while (b < videoCanvasIRs.Length);
            }
        }

        /// <summary>
        /// The SetMeasureAreasDirty
        /// </summary>
        private void SetMeasureAreasDirty()
        {
            // Marks the mask of every autonomous measuring object as dirty, keeping any flag
            // already set on others. The next UpdateMeasureAreas passes the flag to the picker and
            // clears it.
            int nMeas;
            int MeasureObjectListIndex;
            ConfigConf.MeasuringObject currConfigAry;
            nMeas = Conf.get_CondMeasObjLen(2);
            MeasureObjectListIndex = 0;
            if (0 < nMeas)
                do
                {
                    currConfigAry = Conf.Measuring.Objects[MeasureObjectListIndex];
                    currConfigAry.DirtyMatrix = currConfigAry.IsAutonomous | currConfigAry.DirtyMatrix;
                    MeasureObjectListIndex = MeasureObjectListIndex + 1;
                } while (MeasureObjectListIndex < nMeas);
        }

        /// <summary>
        /// The UpdateBoundMeasureAreas
        /// </summary>
        private void UpdateBoundMeasureAreas()
        {
            // Moves and resizes every profile-bound measuring object along its temperature profile
            // line. If any rectangle changed, it reruns UpdateMeasureAreas and hands the object
            // array to both video canvases.
            ConfigConf.MeasuringObject measuringObject;
            int num;
            int y, index;
            ConfigFile.Rect rect;
            int num2;
            int num3;
            int num4, num5;
            Point boundProfileLocation;
            Point boundProfileSize;
            bool updateTdls;
            int nMeas = Conf.get_CondMeasObjLen(2);
            updateTdls = false;
            num = 0;
            if (0 < nMeas)
                do
                {
                    measuringObject = Conf.Measuring.Objects[num];
                    if (measuringObject.BindToProfile)
                    {
                        boundProfileSize = default(Point);
                        boundProfileLocation = default(Point);
                        // ProfileIndex 0 uses profile 0; any other value uses profile 1. Despite
                        // the names, P1 is the line's start and P2 its end.
                        if (measuringObject.ProfileIndex == 0)
                        {
                            boundProfileSize = tempProfiles[0].P1;
                            boundProfileLocation = tempProfiles[0].P2;
                        } else
                        {
                            boundProfileSize = tempProfiles[1].P1;
                            boundProfileLocation = tempProfiles[1].P2;
                        }

                        // index holds the horizontal extent of the profile line and y the vertical
                        // extent; either may be negative.
                        index = (boundProfileLocation.X - boundProfileSize.X);
                        y = (boundProfileLocation.Y - boundProfileSize.Y);
                        num5 = measuringObject.AtProfileSizeMin;
                        // The height is AtProfileSize percent of the vertical extent, truncated,
                        // but never below AtProfileSizeMin. The width below does the same with the
                        // horizontal extent.
                        if ((int)(Math.Abs(y) * (measuringObject.AtProfileSize * 0.01)) > num5)
                            num3 = (int)(Math.Abs(y) * (measuringObject.AtProfileSize * 0.01));
                        else
                            num3 = num5;

                        num4 = measuringObject.AtProfileSizeMin;
                        if ((int)(Math.Abs(index) * (measuringObject.AtProfileSize * 0.01)) > num4)
                            num2 = (int)(Math.Abs(index) * (measuringObject.AtProfileSize * 0.01));
                        else
                            num2 = num4;

                        // The position is the line start plus AtProfileLoc percent of the extent.
                        // For example, a start of (10,20), an end of (110,60), a location of 50, a
                        // size of 20 and a minimum of 3 give position (60,40) with a width of 20
                        // and a height of 8.
                        rect = new ConfigFile.Rect(
                            boundProfileSize.X - (int)(measuringObject.AtProfileLoc * -0.01 * index),
                            boundProfileSize.Y - (int)(measuringObject.AtProfileLoc * -0.01 * y),
                            num2, num3);
                        // Only a real change replaces MRect, with a copy, and triggers the rebuild
                        // below.
                        if (measuringObject.MRect != rect)
                        {
                            measuringObject.MRect = new ConfigFile.Rect(rect);
                            updateTdls = true;
                        }
                    }

                    num++;
                } while (num < nMeas);

            if (updateTdls)
            {
                // The rebuild keeps picker counts, includes calculated and PIF pickers, rebuilds
                // every area rather than only spots, and allows a device-config check.
                UpdateMeasureAreas(false, true, false, true, false);
                if (videoCanvasIR[0] != null)
                    videoCanvasIR[0].MObjects = Conf.Measuring.Objects;
                if (videoCanvasIR[1] != null)
                    videoCanvasIR[1].MObjects = Conf.Measuring.Objects;
            }
        }

        /// <summary>
        /// The ResetToolDigitalFlow
        /// </summary>
        private void ResetToolDigitalFlow()
        {
            // Pushes placeholder temperatures of -100 for every measuring object and then for
            // every calculated object, with the last argument true, unlike the call for disabled
            // objects.
            int j, k, i2, i3, num;
            int nMeas = Conf.get_CondMeasObjLen(2);
            i3 = Conf[2];
            j = 0;
            if (0 < nMeas)
                do
                {
                    SetTempsOfMeasureAreas(j, j, j, -100f, -100f, true);
                    j = j + 1;
                } while (j < nMeas);

            // Calculated objects continue from j. With 3 measuring and 2 calculated objects the
            // calls are (4,3,3) and (5,4,4), so the first argument matches the list indices
            // measObjectCount+1 onward.
            if (0 < i3)
            {
                i2 = i3;
                do
                {
                    k = j + 1;
                    SetTempsOfMeasureAreas(k, j, j, -100f, -100f, true);
                    j = k;
                    num = i2 - 1;
                    i2 = num;
                } while (num > 0);
            }
        }
        #endregion Methods
    }
}
