/*
 * Keeps the main window's video canvases, temperature-calculation parameters and periodic
 * housekeeping in step with the current configuration and imager state. SetupVideoCanvas and
 * ConfigVideoCanvasIR create, resize or dispose the two IR canvases and the visible canvas and
 * push measuring objects, linescanner geometry and scale ranges into them. Temperature settings go
 * through a fixed chain: PrepareSettingTemperatureTable builds the parameter object,
 * SetTemperatureTable hands it to ImagerFG, and AfterSettingTemperatureTable applies the results
 * on the UI thread. MainTimer is polled and fans out into 100 ms to 5000 ms handlers from one
 * shared set of next-due times.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using Miralor.Utils;
using DordeLio.FastSnapshotLoader;
using DordeLio.FastWebserver;
using DordeLio.FilterGraph;

namespace DordeLio
{
    public partial class FormMain : Form
    {
        void Handle_ContextMenuStrip_VideoPanelOpening()
        {
            // Action picks the state of the CSV export menu item: 0 hides it, 1 shows it disabled,
            // 2 shows it enabled. With no point in the Wait state it stays 0.
            int Action = 0;
            // Every object's export flag is cleared first, so at most one object ends up flagged
            // by the search below.
            for (int i = 0; i < Conf.get_CondMeasObjLen(2); i++)
                Conf.Measuring.Objects[i].currentExportasCSV = false;
            var x = videoCanvasIR[0];
            // Only the first point in the Wait state decides the result. The break after the
            // switch leaves this loop, so any later waiting points are ignored.
            for (int i = 0; i < x.Points.Length; i++)
                if (x.Points[i].pmState == PointMouseState.Wait)
                    if (Conf.Measuring.Objects != null && Conf.Measuring.Objects.Length > 0)
                    {
                        int idxObject = videoCanvasIR[0].Points[i].idxObject;
                        Conf.Measuring.Objects[idxObject].currentExportasCSV = true;
                        int obj = videoCanvasIR[0].Points[i].idxObject;
                        switch (Conf.Measuring.Objects[obj].Mode) 
                        {
                            case ConfigConf.MeasureMode.Point1x1:
                            case ConfigConf.MeasureMode.Point2x2:
                            case ConfigConf.MeasureMode.Point3x3:
                            case ConfigConf.MeasureMode.Point5x5:
                            case ConfigConf.MeasureMode.UserRect:
                            case ConfigConf.MeasureMode.Ellipse:
                            case ConfigConf.MeasureMode.Polygon:
                            case ConfigConf.MeasureMode.Super:
                                Action = 1;
                                break;
                            case ConfigConf.MeasureMode.Spline:
                                Action = 2;
                                break;
                            case ConfigConf.MeasureMode.Matrix:
                                Action = 0;
                                break;
                            default:
                                Action = 0;
                                break;
                        }
                        break;
                    }
            // Find with false searches only the top level of the strip. The item is taken as index
            // 0 of the result, so it must exist under that exact name.
            var tsitem = VideoPanel.ContextMenuStrip.Items.Find("ContextMenuItem_ExportasCSV", false);
            switch (Action)
            {
                case 0:
                    tsitem[0].Enabled = false;
                    tsitem[0].Visible = false;
                    break;
                case 1:
                    tsitem[0].Enabled = false;
                    tsitem[0].Visible = true;
                    break;
                case 2:
                    tsitem[0].Enabled = true;
                    tsitem[0].Visible = true;
                    break;
                // Action is only ever 0, 1 or 2 above, so this branch is not reached.
                default:
                    tsitem[0].Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Copies the current effective temperatures, PIF inputs and hardware frame counter into
        /// ImagerFG. It does nothing while the imager is previewing or capturing. The LastCorr_
        /// fields keep the values that were last sent.
        /// </summary>
        void SetCorrectionData()
        {
            if (ImagerFG.IsPreviewingOrCapturing) return;
            float rhsval;
            ushort val;

            rhsval = Effective.Temps.Flag;
            LastCorr_TFlag = rhsval;
            ImagerFG.TempFlag = rhsval;

            rhsval = Effective.Temps.Box;
            LastCorr_TBox = rhsval;
            ImagerFG.TempBox = rhsval;

            rhsval = Effective.Temps.Chip;
            LastCorr_TChip = rhsval;
            ImagerFG.TempChip = rhsval;

            // Each analog input keeps only its low 10 bits, which gives a range of 0 to 1023. For
            // example, 0x1234 & 0x3ff is 0x234, or 564. The masking writes into the array obtained
            // from Effective.PIFAI before that array is handed to ImagerFG.
            ushort[] PIFAI = Effective.PIFAI;
            for (int i = 0; i < PIFAI.Length; i++)
            {
                val = PIFAI[i];
                PIFAI[i] = (ushort)(val & 0x3ff);
            }
            ImagerFG.PIFAI = PIFAI;
            ImagerFG.PIFDI = Effective.PIFDI;
            ImagerFG.FrameCounter = Effective.CounterHW;
        }

        /// <summary>
        /// Short form for callers that do not need a forced field-calibration read; it passes false
        /// for that flag.
        /// </summary>
        void SetTemperatureTable([MarshalAs(UnmanagedType.U1)] bool ShowADUs,
                                 [MarshalAs(UnmanagedType.U1)] bool forceSetting)
        {
            SetTemperatureTable(ShowADUs, forceSetting, false);
        }

        void SetTemperatureTable(
            [MarshalAs(UnmanagedType.U1)] bool ShowADUs,
            [MarshalAs(UnmanagedType.U1)] bool forceSetting,
            [MarshalAs(UnmanagedType.U1)] bool ForceReadFieldCal)
        {
            TemperatureCalcParams TCP = null;
            // Without forceSetting, a linescanner whose show graph is not yet built gets a new
            // table only in sighting view or after LinescannerReferencing returns true.
            if (!forceSetting && (Conf.Linescanner.Enable == true) && !ImagerFG.IsShowGraphBuilt)
            {
                if (!Conf.Linescanner.SightingView && !LinescannerReferencing()) return;
            }

            if (ImagerFG != null)
            {
                // TCP stays null when no effective values exist or emissivity or transmissivity is
                // zero. Nothing is sent to the imager in that case.
                PrepareSettingTemperatureTable(ref TCP);

                if (TCP != null)
                {
                    // These override the defaults set during preparation. ADUValues comes from the
                    // parameter here, not from the debug setting.
                    TCP.ADUValues = ShowADUs;
                    TCP.ForceReadFieldCal = ForceReadFieldCal;
                    TCP.CalcOnTBBLevel = Conf.Measuring.CalcOnTBBLevel;

                    // The reference count is copied back only if the imager accepts the table (a
                    // result of 0 or more) and referencing is on. AfterSettingTemperatureTable
                    // runs regardless of that result.
                    if (ImagerFG.SetTemperatureTable(TCP) >= 0)
                        if (TCP.UseReferencing) Effective.Ref.Count = TCP.Ref.Count;  // Only for preview purpose

                    AfterSettingTemperatureTable(TCP);
                }
            }
        }

        /// <summary>
        /// Builds a fresh parameter set from Effective and the configuration, or leaves TCP null
        /// when emissivity or transmissivity is zero.
        /// </summary>
        void PrepareSettingTemperatureTable(ref TemperatureCalcParams TCP)
        {
            TCP = null;

            EffectiveValues EffVals = Effective;
            if (EffVals != null && EffVals.Emissivity != 0 && EffVals.Transmissivity != 0)
            {
                TCP = new TemperatureCalcParams();
                TCP.ADUValues = Appl.Debug.ShowADUs;
                TCP.ForceReadFieldCal = false;
                TCP.Emissivity = Effective.Emissivity;
                TCP.Transmissivity = Effective.Transmissivity;
                TCP.AltEmissivities = Effective.AltEmissivities;
                TCP.TempFlag = Effective.Temps.Flag;
                TCP.TempAmb = Effective.TDAmb;
                TCP.UseReferencing = Effective.Ref.Use;
                if (TCP.UseReferencing)
                {
                    TCP.Ref = new TemperatureCalcRefParams();
                    TCP.Ref.FitMode = (TRefFitMode)Conf.Settings.TRef.FitMode;
                    TCP.Ref.TRef = Effective.Ref.TRef;
                    EffVals = Effective;
                    // The last emissivity is looked up by temperature range and by the product of
                    // transmissivity and emissivity. For example, 0.9 × 0.95 gives a key of 0.855.
                    var emP = Appl.Settings.Get_LastEmiss(EffVals.TempRange, (float)(EffVals.Transmissivity * EffVals.Emissivity));
                    TCP.Ref.Emissivity = emP.Emiss;
                    TCP.Ref.TAmbient = emP.TAmb;
                    TCP.Ref.Count = Effective.Ref.Count;
                    // A count below 1 is raised to 1, seeded with TComp equal to TRef. This is
                    // skipped only for a triggered linescan, which is the exact case
                    // IsTriggeredLinescan marks below; there the count stays as it is.
                    if ((TCP.Ref.Count < 1))
                    {
                        if (!Conf.Linescanner.Enable || ImagerFG.IsShowGraphBuilt || (Conf.Linescanner.Mode == ConfigConf.LSMode.Continuous))
                        {
                            TCP.Ref.Count = 1;
                            TCP.Ref.TComp = TCP.Ref.TRef;
                        }
                    }
                    TCP.Ref.ConsiderFlag = Conf.Settings.TRef.ConsiderFlag;
                    TCP.Ref.IsTriggeredLinescan = (Conf.Linescanner.Enable == true) && (ImagerFG.IsShowGraphBuilt == false) && (Conf.Linescanner.Mode != ConfigConf.LSMode.Continuous);
                    TCP.Ref.MinEmissivity = Conf.Settings.TRef.MinEmiss;
                    TCP.Ref.MaxEmissivity = Conf.Settings.TRef.MaxEmiss;
                }
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it re-posts itself with BeginInvoke and
        /// returns at once, so the work below always runs on the UI thread and after the caller has
        /// moved on.
        /// </summary>
        void AfterSettingTemperatureTable(TemperatureCalcParams TCP)
        {
            if (this.InvokeRequired)
            {
                var args = new Object[] { TCP };
                this.BeginInvoke(new OnAfterNewTemperatureTableEventHandler(AfterSettingTemperatureTable), args);
            }
            else
            {
                if (TCP.UseReferencing)
                {
                    // During the first linescanner referencing pass the result is applied but not
                    // stored as the last emissivity for this range.
                    if (!LinescannerFirstReferencing)
                    {
                        var tcRef = TCP.Ref;
                        Appl.Settings.Set_LastEmiss(Effective.TempRange, (float)tcRef.Emissivity, (float)tcRef.TAmbient);
                    }
                    SetEffectiveEmissivityByReferencing(TCP.Ref.Emissivity);
                }
                SetStatusLabelTempRange();
            }
        }

        /// <summary>
        /// Builds Effective.AltEmissivities as a list of distinct alternative emissivities from the
        /// first Len measuring objects. Each active object with UseAltEmissivity gets its slot
        /// index. For example, objects with 0.9, 0.8 and 0.9 give the table [0.9, 0.8] and indices
        /// 0, 1 and 0. The table stays null if no object qualifies. Objects that do not qualify
        /// keep their previous index. Len must not exceed the length of Conf.Measuring.Objects.
        /// </summary>
        void CreateAlternativeEmissivityTable(int Len)
        {
            Effective.AltEmissivities = null;
            Effective.AltEmissivities = null;
            int j;
            int z;
            double[] arr;
            ConfigConf.MeasuringObject measObject;
            for (j = 0; j < Len; j++)
            {
                measObject = Conf.Measuring.Objects[j];
                if (measObject.Mode != ConfigConf.MeasureMode.Off && measObject.UseAltEmissivity)
                {
                    var EffVals = Effective;
                    arr = EffVals.AltEmissivities;
                    if (arr == null)
                    {
                        EffVals.AltEmissivities = new double[1];
                        EffVals.AltEmissivities[0] = measObject.AltEmissivity;
                        measObject.AltEmissivityMatrixIndex = 0;
                    }
                    else
                    {
                        int ArrLen = arr.Length;
                        // This is an exact double comparison, so values that differ only by
                        // rounding get separate slots.
                        for (z = 0; z < ArrLen; z++)
                        {
                            if (arr[z] == measObject.AltEmissivity)
                                break;
                        }
                        if (z < ArrLen)
                        {
                            measObject.AltEmissivityMatrixIndex = z;
                        }
                        else
                        {
                            // The array grows by one element per new value, and the new value
                            // takes the last slot.
                            System.Array.Resize(ref EffVals.AltEmissivities, ArrLen + 1);
                            EffVals.AltEmissivities[ArrLen] = measObject.AltEmissivity;
                            measObject.AltEmissivityMatrixIndex = ArrLen;
                        }
                    }
                }
            }
        }

        void RemoveAllMeasureArea()
        {
            // -1 marks that there is no standard, hot-spot or cold-spot object. This matters
            // because the object arrays are emptied below.
            Conf.Measuring.StandardMeasuringObject = -1;
            Conf.Measuring.HotSpotObject = -1;
            Conf.Measuring.ColdSpotObject = -1;
            for (int i = 0; i < Conf.Settings.PIF.Out.Channel.Length; i++)
            {
                var chan = Conf.Settings.PIF.Out.Channel[i];
                // Only channel modes tied to a measuring-object index are touched, since those
                // indices would point past the emptied array. Other modes keep their setting.
                switch (chan.Mode)
                {
                    case ConfigConf.PifOutMode.TTarget:
                    case ConfigConf.PifOutMode.TObjX:
                    case ConfigConf.PifOutMode.Alarm:
                        chan.Mode = ConfigConf.PifOutMode.Off;
                        Conf.Settings.PIF.Out.Channel[i].MObjIndex = 0;
                        break;
                }
            }
            // The arrays are resized to length zero rather than set to null, so later code can
            // read Length without a null check.
            Array.Resize<ConfigConf.MeasuringObject>(ref Conf.Measuring.Objects, 0);
            Array.Resize<ConfigConf.CalculatedObject>(ref Conf.Measuring.CalcObjects, 0);
        }

        /// <summary>
        /// Index 0 and 1 are the primary and secondary IR canvases and 2 is the visible-light
        /// canvas. A negative index or one above 2 returns without any change. A canvas is created
        /// on first use; later calls resize it and refresh its settings.
        /// </summary>
        void SetupVideoCanvas(int Index)
        {
            if (Index < 0) return;
            if (Index > 1)
            {
                if (Index == 2)
                {
                    // The visible canvas exists only while ImagerFG delivers a visible stream.
                    // Without one it is disposed. With one it is either created or resized to the
                    // current visible rendering resolution.
                    if (!ImagerFG.VisibleStream)
                    {
                        videoCanvasVis?.Dispose();
                        videoCanvasVis = null;
                    }

                    if (ImagerFG.VisibleStream)
                    {
                        if(videoCanvasVis == null)
                        {
                            videoCanvasVis = new VideoCanvasVis(Conf, ImagerFG);
                            videoCanvasVis.rm = rm;
                        }
                        else
                        {
                            var VisRes = ImagerFG.get_ResolutionForRenderingVis(0);
                            videoCanvasVis.ResizeCanvas(VisRes);
                        }
                        videoCanvasVis.NormRectIR = Conf.Settings.Fusion.Rect;
                    }
                }
                return;
            }

            bool primvisible;
            // The secondary canvas is disposed and cleared whenever no secondary graph is in use,
            // so callers must null-check videoCanvasIR[1].
            if (!ImagerFG.UseSecondaryGraph && Index == 1)
            {
                videoCanvasIR[1]?.Dispose();
                videoCanvasIR[1] = null;
                return;
            }

            if (videoCanvasIR[Index] == null)
            {
                var cSize = Cursor.Size;
                // The constructor takes the cursor size, the units, the temperature unit and the
                // index. An existing canvas only has its unit, ADU flag and overlay flag refreshed
                // and is resized to the current panel size and IR rendering resolution.
                videoCanvasIR[Index] = new VideoCanvasIR(Conf, ImagerFG, Appl.Debug.ShowADUs, cSize, units, Appl.Settings.TemperatureUnit, Index);
                videoCanvasIR[Index].rm = rm;
                videoCanvasIR[Index].displayOverVideo = Conf.Measuring.DisplayOverVideo;
                videoCanvasIR[Index].OnDebugText += new VideoCanvas.OnDebugTextEventHandler2(OnDebugText);
            }
            else
            {
                videoCanvasIR[Index].Unit = Appl.Settings.TemperatureUnit;
                videoCanvasIR[Index].ShowADUs = Appl.Debug.ShowADUs;
                videoCanvasIR[Index].displayOverVideo = Conf.Measuring.DisplayOverVideo;
                var VidSize = ImagerFG.get_VideoPanelSize(Index);
                var IRRes = ImagerFG.get_ResolutionForRenderingIR(Index);
                videoCanvasIR[Index].ResizeCanvas(IRRes, VidSize);
            }
            videoCanvasIR[Index].VideoZoomRect = ImagerFG.GetVideoZoom(Index, false);
            if (Conf.Main.OptimizeOvl == ConfigConf.Optimization.Perf) videoCanvasIR[Index].NormRectIR = Conf.Settings.Fusion.Rect;
            // Setting TimeStamp to MinValue clears the canvas time stamp, except while
            // holdEventGrabber is set.
            if (holdEventGrabber == false)
            {
                videoCanvasIR[Index].TimeStamp = DateTime.MinValue;
            }

            // Sighting-view drawing is used only for an enabled linescanner whose show graph is
            // not built and that is not showing. It applies in sighting view on either canvas, and
            // always on the secondary canvas.
            primvisible = Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && (Conf.Linescanner.SightingView || (Index == 1)) && !ImagerFG.IsShowing;
            videoCanvasIR[Index].LinescannerSightingView = primvisible;
            videoCanvasIR[Index].DeltaTMode = MenuItem_Tools_Extended_DifferenceImage.Checked;
           videoCanvasIR[Index].EnableMouseButtons = (!DialogVisible && !PWLocked);
        }

        /// <summary>
        /// Sets measuring objects or linescanner spline points on the IR canvases that already
        /// exist, then runs the per-index setup for all three canvases. A canvas first created by
        /// those calls does not receive objects or points in this pass.
        /// </summary>
        void SetupVideoCanvas()
        {
            if (videoCanvasIR[0] != null)
            {
                // In linescanner sighting view the canvas draws the source spline points instead
                // of the measuring objects. Only one of the two is assigned.
                if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView)
                    videoCanvasIR[0].LinescannerSourceSplinePoints = Conf.Linescanner.Points;
                else
                    videoCanvasIR[0].MObjects = Conf.Measuring.Objects;
            }

            if (videoCanvasIR[1] != null)
            {
                if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView)
                    videoCanvasIR[1].LinescannerSourceSplinePoints = Conf.Linescanner.Points;
                else
                    videoCanvasIR[1].MObjects = Conf.Measuring.Objects;
            }

            SetupVideoCanvas(0);
            SetupVideoCanvas(1);
            SetupVideoCanvas(2);
        }

        void MainDockContent_OnZoomRectLimitsChanged(object sender, EventArgs e)
        {
            // The limits follow the device's frame size: areas and profiles go over to the new size.
            Conf.CheckResolution(ImagerFG.get_EffectiveResolutionIR(0));
            // The steps run in this order: the configuration is checked against the new
            // resolution, the zoom is set, the rulers are rebuilt, and then the canvas is resized
            // and its screen coordinates are recomputed.
            ImagerFG.SetVideoZoom(0, mainDockContent.ImagerZoomRect);
            InitRulers(sender, e);
            if (videoCanvasIR[0] != null)
            {
                videoCanvasIR[0].VideoZoomRect = mainDockContent.ImagerZoomRect;
                var VidSize = ImagerFG.get_VideoPanelSize(0);
                var IRRes = ImagerFG.get_ResolutionForRenderingIR(0);
                videoCanvasIR[0].ResizeCanvas(IRRes, VidSize);
                ScreenVideoCoordinates();
            }
        }

        void MainDockContent_OnZoomRectChanged(object sender, EventArgs e)
        {
            if (videoCanvasIR[0] != null)
            {
                // The zoom is read back from ImagerFG rather than taken from the dock content.
                videoCanvasIR[0].VideoZoomRect = ImagerFG.GetVideoZoom(0, false);
                var VidSize = ImagerFG.get_VideoPanelSize(0);
                var IRRes = ImagerFG.get_ResolutionForRenderingIR(0);
                videoCanvasIR[0].ResizeCanvas(IRRes, VidSize);
                ScreenVideoCoordinates();
                // The relative zoom is saved only while the primary video is zoomable and showing.
                // Otherwise the saved zoom falls back to the full frame, 0,0 to 1,1 in normalized
                // units.
                if (Conf != null && ImagerFG.IsVideoZoomable(0) && ImagerFG.IsShowing)
                    Conf.Settings.VideoZoom = ImagerFG.GetVideoZoomRelative(0, false);
                else
                {
                    RectangleF rectVal = new RectangleF(0, 0, 1, 1);
                    Conf.Settings.VideoZoom = rectVal;
                }
            }
        }

        void TempProfileH_OnDoubleClick(object sender, EventArgs e)
        {
            // The reset is only flagged here and is carried out later by whatever code reads
            // ResetTempProfileHGlobalScaling_Pending.
            if (toolTempProfileH.RangeMode == Diagram.ScaleMode.Variable)
                ResetTempProfileHGlobalScaling_Pending = true;
        }

        void TempProfileV_OnDoubleClick(object sender, EventArgs e)
        {
            if (toolTempProfileH.RangeMode == Diagram.ScaleMode.Variable)
                ResetTempProfileVGlobalScaling_Pending = true;
        }

        /// <summary>
        /// Pushes hot and cold spot indices, objects or linescanner points, the temperature scale,
        /// the unit, the linescanner source area and the decimal setting into one IR canvas. It
        /// does nothing when that canvas does not exist.
        /// </summary>
        void ConfigVideoCanvasIR(int VideoIndex)
        {
            if (videoCanvasIR[VideoIndex] != null)
            {
                var meas = Conf.Measuring;
                videoCanvasIR[VideoIndex].HotSpotObject = meas.HotSpotObject;
                videoCanvasIR[VideoIndex].ColdSpotObject = meas.ColdSpotObject;
                var lscan = Conf.Linescanner;
                if( (Conf.Linescanner.Enable == true) && (ImagerFG.IsShowGraphBuilt == false) && 
                    (Conf.Linescanner.SightingView || (VideoIndex == 1)))
                    videoCanvasIR[VideoIndex].LinescannerSourceSplinePoints = lscan.Points;
                else
                {
                    videoCanvasIR[VideoIndex].MObjects = meas.Objects;
                    videoCanvasIR[VideoIndex].CObjects = meas.CalcObjects;
                }
                videoCanvasIR[VideoIndex].UpdatePoints();
                Range ran;

                // The alternative sighting-view scale is used only in linescanner sighting view
                // with UseTempRangeScale set. Otherwise the main temperature range scale applies.
                if (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && Conf.Linescanner.SightingView && Conf.Linescanner.AltSV.UseTempRangeScale)
                    ran = lscan.AltSV.TempRangeScale;
                else
                    ran = Conf.Settings.TempRangeScale;
                videoCanvasIR[VideoIndex].MinRangeTemp = ran.Min;
                videoCanvasIR[VideoIndex].MaxRangeTemp = ran.Max;
                videoCanvasIR[VideoIndex].Unit = Appl.Settings.TemperatureUnit;

                var spp = lscan.Points;
                int x0, x1, y0, y1;
                var IRRes = ImagerFG.get_ResolutionIR(VideoIndex);
                switch (lscan.SrcOrientation)
                {
                    case ConfigConf.Orientation.AutoHorz:
                    case ConfigConf.Orientation.TopDown:
                    case ConfigConf.Orientation.BottomUp:
                        y0 = lscan.SrcFirstLine;
                        y1 = lscan.SrcLastLine;
                        videoCanvasIR[VideoIndex].LinescannerSourceLinesRect = new ConfigFile.Rect(-1, y0, IRRes.Width + 2, y1 - y0);
                        break;
                    case ConfigConf.Orientation.UserLine:
                        // The user line uses the first two spline points as opposite corners, so
                        // Points must hold at least two entries in this orientation.
                        videoCanvasIR[VideoIndex].LinescannerSourceLinesRect = new ConfigFile.Rect(spp[0].X, spp[0].Y, spp[1].X - spp[0].X, spp[1].Y - spp[0].Y);
                        break;
                    case ConfigConf.Orientation.AutoVert:
                    case ConfigConf.Orientation.LeftToRight:
                    case ConfigConf.Orientation.RightToLeft:
                    default:
                        x0 = lscan.SrcFirstLine;
                        x1 = lscan.SrcLastLine;
                        videoCanvasIR[VideoIndex].LinescannerSourceLinesRect = new ConfigFile.Rect(x0, -1, x1 - x0, IRRes.Height + 2);
                        break;
                }
                videoCanvasIR[VideoIndex].LinescannerSightingView = (Conf.Linescanner.Enable && !ImagerFG.IsShowGraphBuilt && (Conf.Linescanner.SightingView || (VideoIndex == 1)) && !ImagerFG.IsShowing);
                videoCanvasIR[VideoIndex].Decimal = ImagerFG.TemprangeDecimal_EffValue;
            }
        }

        //***************************************************************************************

        [return: MarshalAs(UnmanagedType.U1)]
        bool CheckCreatingInitialBlackoutPanel()
        {
            // The blackout panel is created only for imagers that need direct auto-skim while
            // auto-flag is off or there is no configuration. The method returns true only on the
            // call that creates it.
            if (ImagerFG.ImagerNeedsDirectAutoSkim && (Conf == null || !Conf.Settings.AutoFlag.Enable))
                if (InitialBlackoutPanel == null)
                {
                    // Starts a 5000 ms deadline on the multimedia millisecond counter. That
                    // counter is an unsigned 32-bit value, so the sum wraps on overflow.
                    InitialBlackoutTimer = Module1.timeGetTime() + (UInt32)5000;
                    CreateInitialBlackoutPanel();
                    return true;
                }
            return false;
        }

        void CreateInitialBlackoutPanel()
        {
            float maxTemp;
            // The panel and its control are built once and then reused. Each call still swaps the
            // panel into the dock content in place of the video panel.
            if (InitialBlackoutPanel == null)
            {
                InitialBlackoutPanel = new Panel();
                InitialBlackoutPanel.Dock = DockStyle.Fill;
                Point point = new Point(0, 0);
                InitialBlackoutPanel.Location = point;
                InitialBlackoutPanel.Name = "InitialBlackoutPanel";
                InitialBlackoutPanel.ContextMenuStrip = contextMenuStrip_VideoPanel;

                InitialBlackoutControl = new ControlInitialBlackout();
                InitialBlackoutControl.Name = "InitialBlackoutControl";
                InitialBlackoutPanel.Controls.Add(InitialBlackoutControl);
                InitialBlackoutControl.Dock = DockStyle.Fill;
                InitialBlackoutControl.progressBar.Minimum = 0;
                // The progress bar maximum is IBOT multiplied by 1000.
                InitialBlackoutControl.progressBar.Maximum = Appl.Main.IBOT * 1000;
            }

            mainDockContent.RemoveVideoPanel();
            mainDockContent.AddVideoPanel(InitialBlackoutPanel);

            //  reset .........
            toolReferenceBar.Min = 0;
            toolReferenceBar.Max = 100;
            toolTempProfileH.MinY = 0;
            // While no temperatures are available, the profile, 3D chart and histogram scales are
            // reset to 0 to 1000 in ADU mode or 0 to 100 otherwise. The histogram is redrawn at
            // once.
            maxTemp = (Appl.Debug.ShowADUs ? 1000 : 100);
            toolTempProfileH.MaxY = maxTemp;
            toolTempProfileV.MinY = toolTempProfileH.MinY;
            toolTempProfileV.MaxY = toolTempProfileH.MaxY;
            tool3DChart.Min = toolTempProfileH.MinY;
            tool3DChart.Max = toolTempProfileH.MaxY;
            toolHistogram.MinRangeX = toolTempProfileH.MinY;
            toolHistogram.MaxRangeX = toolTempProfileH.MaxY;
            toolHistogram.MinX = toolTempProfileH.MinY;
            toolHistogram.MaxX = toolTempProfileH.MaxY;
            toolHistogram.MinY = 0;
            toolHistogram.MaxY = 1000;
            toolHistogram.Mean = 20;
            toolHistogram.Variance = 0;
            toolHistogram.Invalidate();
        }

        /// <summary>
        /// Polled handler that runs the 100 ms to 5000 ms handlers when they are due. The checks
        /// are nested: 200 ms and 500 ms are tested only on a 100 ms tick, 1000 ms only on a 500 ms
        /// tick, and 2000 ms and 5000 ms only on a 1000 ms tick. A slower handler therefore runs
        /// only as often as the handler it is nested under.
        /// </summary>
        void MainTimer()
        {
            DateTime DateTimeNow = DateTime.Now;

            if (DateTimeNow >= Timer100Next)
            {
                MainTimer100ms();
                // The next time is advanced from the previous schedule to keep a steady cadence.
                // If it is still not in the future after a stall, it is reset to now plus the
                // period, so missed ticks are dropped instead of run in a burst. For example, a
                // due time of .000 reached at .350 would give .100, which is past, so it becomes
                // .450.
                Timer100Next = Timer100Next + new TimeSpan(100 * TimeSpan.TicksPerMillisecond);
                if (Timer100Next <= DateTimeNow)
                    Timer100Next = DateTimeNow + new TimeSpan(100 * TimeSpan.TicksPerMillisecond);

                if (DateTimeNow >= Timer200Next)
                {
                    MainTimer200ms();
                    Timer200Next = Timer200Next + new TimeSpan(200 * TimeSpan.TicksPerMillisecond);
                    if (Timer200Next <= DateTimeNow)
                        Timer200Next = DateTimeNow + new TimeSpan(200 * TimeSpan.TicksPerMillisecond);
                }

                if (DateTimeNow >= Timer500Next)
                {
                    MainTimer500ms();
                    Timer500Next = Timer500Next + new TimeSpan(500 * TimeSpan.TicksPerMillisecond);
                    if (Timer500Next <= DateTimeNow)
                        Timer500Next = DateTimeNow + new TimeSpan(500 * TimeSpan.TicksPerMillisecond);

                    if (DateTimeNow >= Timer1000Next)
                    {
                        MainTimer1000ms();
                        Timer1000Next = Timer1000Next + new TimeSpan(1000 * TimeSpan.TicksPerMillisecond);
                        if (Timer1000Next <= DateTimeNow)
                            Timer1000Next = DateTimeNow + new TimeSpan(1000 * TimeSpan.TicksPerMillisecond);

                        if (DateTimeNow >= Timer2000Next)
                        {
                            MainTimer2000ms();
                            Timer2000Next = Timer2000Next + new TimeSpan(2000 * TimeSpan.TicksPerMillisecond);
                            if (Timer2000Next <= DateTimeNow)
                                Timer2000Next = DateTimeNow + new TimeSpan(2000 * TimeSpan.TicksPerMillisecond);
                        }

                        if (DateTimeNow >= Timer5000Next)
                        {
                            MainTimer5000ms();
                            Timer5000Next = Timer5000Next + new TimeSpan(5000 * TimeSpan.TicksPerMillisecond);
                            if (Timer5000Next <= DateTimeNow)
                                Timer5000Next = DateTimeNow + new TimeSpan(5000 * TimeSpan.TicksPerMillisecond);
                        }
                    }

                    // On 500 ms ticks the performance tool gets the elapsed time of this pass in
                    // milliseconds. The tool is re-initialised when its visibility has changed.
                    if (toolPerfCheck != null)
                    {
                        if (toolPerfCheck.Visible != toolPerfCheck.OldVisible)
                            toolPerfCheck.Init();
                        if (toolPerfCheck.Visible)
                            toolPerfCheck.Jetzt( Convert.ToSingle((DateTime.Now - DateTimeNow).TotalMilliseconds) );
                    }
                }
            }
        }

        /// <summary>
        /// Runs the 100 ms housekeeping: playback repeat and fusion, the blackout countdown,
        /// temperature picking, timed snapshots, the external-trigger progress display and the
        /// devices menu animation. The result is always 0.
        /// </summary>
        int MainTimer100ms()
        {
            int l,lx;
            ToolStripMenuItem item;

            if (ImagerFG.IsPlaying)
            {
                // While playback is paused, the current frame is repeated each tick.
                if (ImagerFG.IsPaused)
                    ImagerFG.RepeatFrame();

                if (ImagerFG.FusionActive)
                {
                    var r = ImagerFG.RecMD_Fusion_Rect;
                    // The recorded fusion rectangle and distance are applied to both IR indices, 0
                    // and 1.
                    SetFusionRect(r, ImagerFG.RecMD_Fusion_Dist, 0);
                    var ir = ImagerFG.RecMD_Fusion_Rect;
                    SetFusionRect(ir, ImagerFG.RecMD_Fusion_Dist, 1);
                }
            }
            UpdateInitialBlackoutTimer();
            // A snapshot deferred by the blackout is taken once, after the blackout timer has
            // reached 0 and AfterInit is false, and is then cleared.
            if (SnapshotAfterBlackout != null && InitialBlackoutTimer == 0 && !AfterInit)
            {
                ImagerFG.ObtainSnapshot(SnapshotAfterBlackout);
                SnapshotAfterBlackout = null;
            }
            DequeueTempPickerQueues(true);

            DoPickTemp();

            // No new timed snapshot starts while an earlier one is still pending.
            if (IsTimedSnapshotting && ImagerFG.ObtainSnapshotDataOfPendingSnapshot == null)
            {
                var td = DateTime.Now - RecordingStartTime;
                // With an interval of 0, m is always counter plus 1, so a snapshot is taken every
                // tick without a pending snapshot. Otherwise m is the elapsed seconds divided by
                // the interval. For example, 5 s at a 2 s interval gives 2.5, which triggers while
                // the counter is 2 and then raises it to 3.
                bool pmode = (Conf.Recording.SnapshotRecInterval == 0);
                double m;
                if (pmode)
                    m = TimedSnapshottingCounter + 1;
                else
                    m = td.TotalSeconds / Conf.Recording.SnapshotRecInterval;

                if (m >= TimedSnapshottingCounter)
                {
                    ++TimedSnapshottingCounter;
                    // The count limit applies except for triggered recording that is not
                    // time-controlled; that case has no upper bound here.
                    if (!(IsTriggeredRecording && !IsTimeControlledRecording) && TimedSnapshottingCounter > Conf.Recording.SnapshotRecCount)
                    {
                        StopSnapshotting();
                    }
                    else
                    {
                        var ff = Conf.Recording.DisableNotifier == false;
                        Snapshot(false, ff, false);

                        if (pmode)
                        {
                            // The fraction is cut from the TimeSpan text, so 00:01:23.4560000
                            // becomes 00:01:23. The status then shows, for example, 00:01:23
                            // (3/10), or only (3) when there is no count limit.
                            var s = td.ToString();
                            var pe = s.LastIndexOf(".");
                            if( pe >= 0 )
                                s = s.Remove(pe);
                            string c;
                            if (IsTriggeredRecording && !IsTimeControlledRecording)
                                c = string.Format(" ({0})", TimedSnapshottingCounter);
                            else
                                c = string.Format(" ({0}/{1})", TimedSnapshottingCounter, Conf.Recording.SnapshotRecCount);
                            s = s + c;
                            StatusLabel_Text.Text = RecordingStatusString + " " + s;
                        }

                        // Reaching the count exactly stops snapshotting straight after the last
                        // snapshot, in all recording modes.
                        if (TimedSnapshottingCounter == Conf.Recording.SnapshotRecCount)
                        {
                            StopSnapshotting();
                        }
                    }
                }
            }

            if (ModeOfProgressBar == ProgressBarMode.TimerExtTrigger)
            {
                DateTime DateTimeNow = DateTime.Now;
                // The remaining time is counted in tenths of a second and subtracted from the bar
                // maximum, so the bar fills as the trigger time nears. For example, a maximum of
                // 50 with 1200 ms left gives 50 - 12 = 38. The value is clamped to the bar's
                // range.
                var DiffMs = (TimeExtTrigger - DateTimeNow).TotalMilliseconds;
                var L = (int)DiffMs;
                lx = L / 100;
                l = (StatusLabelProgressBar.Maximum - lx > 0) ? (StatusLabelProgressBar.Maximum - lx) : 0;
                if (l < StatusLabelProgressBar.Minimum) l = StatusLabelProgressBar.Minimum;
                if (l > StatusLabelProgressBar.Maximum) l = StatusLabelProgressBar.Maximum;
                StatusLabelProgressBar.Value = l;
                // The format receives the remaining time in seconds, here 1.2, followed by the
                // seconds unit text.
                StatusLabelProgressBar.Text = String.Format(rm.GetString("Str_Progress_ExtTriggerTimer"), (((double)(L)) * 0.001), units.Seconds);
                if (formProgressBar != null)
                {
                    formProgressBar.StatusLabelProgressBar.Value = StatusLabelProgressBar.Value;
                    formProgressBar.StatusLabelProgressBar.Text = StatusLabelProgressBar.Text;
                }
            }

            // While the devices menu is open, the item at RunTimeEthernetDevicesIndex cycles its
            // image index by one each tick through 11, 12, …, 18 and back to 11. An index of 11 or
            // less goes to 12. The method returns early if that index is outside the menu items.
            if (MenuItemDevicesDroppedDown && (RunTimeEthernetDevicesIndex > 0))
            {
                l = RunTimeEthernetDevicesIndex;
                if (l >= MenuItem_Devices.DropDown.Items.Count) return 0;
                item = (ToolStripMenuItem)MenuItem_Devices.DropDown.Items[l];
                l = item.ImageIndex;
                lx = ((l > 11) ? ((l < 18) ? l : 18) : 11) + 1;
                if (lx > 18) lx = 11;
                l = lx;
                item.ImageIndex = l;
            }
            return 0;
        }
    }
}
