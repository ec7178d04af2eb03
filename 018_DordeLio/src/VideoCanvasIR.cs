/*
 * Draws the infrared canvas overlay and turns mouse input into edits of its objects. The Points
 * array holds every draggable handle in IR image pixels: 0 to 3 for the two temperature profiles,
 * 4 to 7 for the self-trigger rectangle, 8 for the clipping format position, 9 and 10 for the
 * fixed linescanner lines, and from 11 either measure area points or linescanner user line points.
 * The CursorPos, MouseButtons and MouseWheelPosition setters drive MouseMove and the mouse key
 * handlers. RecalcMeasurePoints writes Points back to the objects and configuration, and
 * CheckDrawing copies the other way. Paint maps IR pixels to the canvas with the scale and offsets
 * that NormRectIR sets.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using DordeLio.ConfigConf;
using DordeLio.Temperature;
using Miralor.Utils;

using Orientation = DordeLio.ConfigConf.Orientation;

namespace DordeLio
{
    partial class VideoCanvasIR : VideoCanvas
    {
        /// <summary>
        /// DrawDebugData uses this as a composite format string, with {0} filled by the IR
        /// resolution and {1} by the zoomed output size.
        /// </summary>
        public String debugString = "";

        #region protected variables

        /// <summary>
        /// Bitmaps for the reference bar; the constructor clears both, and DrawRefBarPal stores its
        /// newly built palette strip in BmpRefBarPal.
        /// </summary>
        protected Bitmap BmpRefBar   = null;
        protected Bitmap BmpRefBarPal = null;

        /// <summary>
        /// Hit rectangle for each fusion corner; MouseMove sets a corner to Wait when the canvas
        /// cursor is inside its rectangle but outside RectIR.
        /// </summary>
        protected Rectangle[] EndP_Fusion = new Rectangle[4];

        /// <summary>
        /// Outline polygon of seven points for each fusion corner, drawn by DrawFusionRectGrippers
        /// once any corner is hovered or dragged.
        /// </summary>
        protected Point[][] EndPoly_Fusion;

        /// <summary>
        /// Fusion rectangle corners in canvas pixels, in the order top-left, top-right,
        /// bottom-right, bottom-left; moving one corner pulls the x of its vertical neighbour and
        /// the y of its horizontal neighbour along with it.
        /// </summary>
        protected Point[] P_Fusion;
        /// <summary>
        /// Mouse state for each fusion corner, at the same index as in P_Fusion: None, Wait while
        /// hovered, Click while dragged.
        /// </summary>
        protected PointMouseState[] PMState_Fusion;
        /// <summary>
        /// State of the two-click fine adjustment used while AdjustSkew is on: None, then FixP1
        /// after the first click inside RectIR, then FixP2 after the second, then back to None.
        /// </summary>
        protected PointMouseAdjustSkewState PMAdjustSkewState = PointMouseAdjustSkewState.None;
        /// <summary>
        /// True while a fusion corner or the skew adjustment is being dragged; DrawTempAtCursor
        /// hides the cursor temperature during that time.
        /// </summary>
        protected bool FusionRectDragging = false;

        /// <summary>
        /// Set when measure areas were edited, either on mouse release after a drag or right after
        /// a wheel zoom step; read and reset through MeasureAreasChanged.
        /// </summary>
        protected bool measureAreasChanged;
        /// <summary>
        /// Set by every move or stretch of the fusion rectangle; read and reset through
        /// FusionRectChanged.
        /// </summary>
        protected bool fusionRectChanged;

        /// <summary>
        /// Collects edits that MoveMeasureRectPoint makes during a drag; LeftMouseKeyUp turns it
        /// into measureAreasChanged, so the owner sees one change per release rather than one per
        /// mouse move.
        /// </summary>
        protected bool pending_measureAreasChanged = false;

        /// <summary>
        /// Chooses how the fusion rectangle reacts to the mouse: false drags single corners, true
        /// runs the two-point move and stretch of the skew adjustment.
        /// </summary>
        protected bool adjustSkew;

        /// <summary>
        /// Palette colours of the reference bar; DrawRefBarPal spreads them over the bar, last
        /// entry at the top of a vertical bar and first entry at the left of a horizontal one.
        /// </summary>
        protected System.Drawing.Color[] paletteData = null;
        protected DordeLio.FilterGraph.LSSlit[] slit = null;
        /// <summary>
        /// Centre line points of the detected linescanner slit, in IR pixels;
        /// DrawLinescannerSourceAutoLine draws them as a curve.
        /// </summary>
        protected System.Drawing.Point[] LSSlitCenterline;
        protected ValueType RefBarRect = null;
        /// <summary>
        /// Boxed rectangle where null means not set; the CursorPos setter ignores all input while
        /// this is null, so the constructor gives it a default.
        /// </summary>
        protected ValueType videoRectIR = null;

        /// <summary>
        /// For rectangle, ellipse and single point modes, X and Y hold the centre or the location:
        /// CheckDrawing subtracts half the size to get the top-left corner.
        /// </summary>
        protected ConfigFile.Rect[] measureRect = null;   // measure area points in pixel (integer) of optimized video image
        protected ConfigFile.RectF[] measureRectF = null; // measure area points in pixel (float)
        protected ConfigFile.Polygon[] measurePoly = null; // poly points in pixel (integer) of optimized video image
        protected ConfigFile.PolygonF[] measurePolyF = null; // poly points in pixel (float)

        /// <summary>
        /// Index of the object whose mode is shown; indexes beyond the measure objects select
        /// calculated objects, as UpdateStandardMeasuringObject works out.
        /// </summary>
        protected int standardMeasuringObject;
        /// <summary>
        /// Measure object indexes whose area is drawn at the hotspot or coldspot position instead
        /// of their own, with their own pens and without grippers; -1 means none.
        /// </summary>
        protected int hotspotObject = -1;
        protected int coldspotObject = -1;
        protected Point hotspot;
        protected Point coldspot;
        /// <summary>
        /// DateTime.MinValue means no time stamp, and DrawGPSDataOrDateTime then draws no date or
        /// time.
        /// </summary>
        protected DateTime timeStamp = DateTime.MinValue;
        /// <summary>
        /// Comma separated GPS sentence; DrawGPSDataOrDateTime needs more than twelve fields to
        /// show anything from it.
        /// </summary>
        protected String nmeaString;
        /// <summary>
        /// User line control points of the linescanner in canvas pixels; their count decides
        /// whether the line is drawn as a straight two-point line or as a spline.
        /// </summary>
        protected Point[] linescannerSourceSplinePoints = null;
        /// <summary>
        /// Points of the computed user line curve in canvas pixels, drawn as connected segments.
        /// </summary>
        protected Point[] linescannerSplinePoints = null;
        /// <summary>
        /// Source line band in canvas pixels; a negative X marks horizontal lines across the whole
        /// width, and a negative Y marks vertical lines over the whole height.
        /// </summary>
        protected ConfigFile.Rect linescannerSourceLinesRect = null;
        /// <summary>
        /// True while the linescanner sighting view is shown; it switches Paint to linescanner
        /// items and decides which Points slots react to the mouse.
        /// </summary>
        protected Boolean linescannerSightingView = false;

        protected VideoCanvas.PaintObject LSPO = null;

        /// <summary>
        /// Logo frame chosen by LoadCorporateLogo and recoloured by UpdateCorporateLogoColor; null
        /// when the logo is off or has no usable frame.
        /// </summary>
        protected Bitmap CorporateLogo;
        protected Rectangle PaintRect;

        /// <summary>
        /// Measure objects, index-aligned with MPO, measureRect, measureRectF, measurePoly and
        /// measurePolyF; the MObjects setter rebuilds all of them together.
        /// </summary>
        protected MeasuringObject[] measuring;
        /// <summary>
        /// Calculated objects, addressed by StandardMeasuringObject after the measure objects and
        /// one separator slot.
        /// </summary>
        protected CalculatedObject[] calculated = null;

        /// <summary>
        /// cursorPos is the canvas cursor, cursorPosIR the cursor in IR image pixels, and
        /// cursorPosIRPreM the IR position mapped back to canvas scale; the CursorPos setter sets
        /// all three, and (-1000,-1000) in all of them marks a cursor that left the image.
        /// </summary>
        protected Point cursorPos, cursorPosIR, cursorPosIRPreM;
        /// <summary>
        /// Resolution of the IR image that Points refer to; profile and user line moves clamp to 0
        /// through its width and height.
        /// </summary>
        protected Size ResIR;
        protected Size ResIR_Rend;
        protected Size CanvasResolution;
        /// <summary>
        /// Bounds for clamping and hit-testing measure points while fusion is off; MouseMove
        /// ignores a cursor outside it.
        /// </summary>
        protected Rectangle ResIRRect;
        /// <summary>
        /// RectIR is the IR image on the canvas, set by the NormRectIR setter; RectVis bounds the
        /// cursor for point editing while fusion is active.
        /// </summary>
        protected Rectangle RectIR, RectVis;
        protected ValueType imageRect = null;

        /// <summary>
        /// Pushed in through TempAtCursor and TempAtMeasureArea; DrawTempAtCursor formats the first
        /// one next to the cursor.
        /// </summary>
        protected float tempAtCursor = 0;
        protected float tempAtMeasureArea = 0;
        protected DordeLio.Range tempRange = null;
        protected float minRangeTemp = 0;
        protected float maxRangeTemp = 0;

        /// <summary>
        /// Only X is read here: it picks the reference bar margins in DrawRefBarPal and divides the
        /// canvas width in MoveTempProfilePoint_Helper.
        /// </summary>
        protected Point PreM;
        /// <summary>
        /// GripperSize offsets the linescanner line gripper from the cursor and sizes the ellipse
        /// call; ReticleLen adds distance for the names of point measure areas.
        /// </summary>
        protected int d_TempMeasureArea, GripperSize, FusionGripperSize, ReticleLen;
        /// <summary>
        /// Reset at the start of each Paint and set by DrawGripper or DrawLSLineGripper when they
        /// draw a label; DrawTempAtCursor, called last, then leaves out the cursor temperature so
        /// the two labels do not overlap.
        /// </summary>
        protected Boolean GripperLabelWasDrawn;
        /// <summary>
        /// ModeString holds the mode text of the standard object; DeltaTString is the delta-mode
        /// suffix that SetDeltaTString builds and MeasureLabel appends to temperatures.
        /// </summary>
        protected String ModeString, DeltaTString;

        protected System.Windows.Forms.MouseButtons mouseButtons;
        /// <summary>
        /// Modifier keys of the latest input: Control makes drags move whole objects, Shift alone
        /// toggles group selection, and Alt without Control toggles the pivot of a linescanner user
        /// line.
        /// </summary>
        protected System.Windows.Forms.Keys modifierKeys;

        /// <summary>
        /// False when the standard object reports a distribution or area share rather than a
        /// temperature.
        /// </summary>
        protected Boolean tempAtMeasureAreaIsTemp = true;
        protected Boolean isDistrArea = false;
        /// <summary>
        /// Single line flags: measure rectangles are then drawn as one staggered line (the top edge
        /// for horizontal, the left edge for vertical), and only that line's end grippers show.
        /// </summary>
        protected Boolean isSingleLineVertical = false;
        protected Boolean isSingleLineHorizontal = false;
        /// <summary>
        /// Area size and unit for area mode; MeasureLabel multiplies an object's percentage by
        /// fAreaSize and divides by 100.
        /// </summary>
        protected float fAreaSize = 0;
        protected String sAreaUnit;

        /// <summary>
        /// While true, Paint draws only the clipping format rectangle (plus the temperature mode
        /// notice), and only Points slot 8 can be edited.
        /// </summary>
        protected bool showClippingFormatRect = false;
        protected bool temperatureMode = false;
        /// <summary>
        /// Clipping format rectangle in canvas pixels, set by the ClippingFormatRect setter;
        /// clippingFormatPos and clippingFormatSize keep the IR values it was built from.
        /// </summary>
        protected ConfigFile.Rect clippingFormatRect = null;
        protected Point clippingFormatPos;
        /// <summary>
        /// Largest allowed clipping format position; dragging clamps Points[8] to 0 through this
        /// value on each axis.
        /// </summary>
        protected Point clippingFormatMaxPos;
        protected Size clippingFormatSize;
        protected String clippingFormatText = null;

        /// <summary>
        /// Points index of the user line point that the line rotates around, or -1; Alt on mouse
        /// down toggles it, and RotateLinescannerLine uses it.
        /// </summary>
        protected int PivotPointIndex = -1;

        //mouse dependent zoom for measuring object
        protected enum ZoomStepModes
        {
            /// <summary>
            /// The first eleven wheel steps in one direction use two pixels each, and later steps
            /// on the same point use eight; the members are in order, so adding one moves to the
            /// next counted step.
            /// </summary>
            ZoomStepModeUP1, ZoomStepModeUP2, ZoomStepModeUP3, ZoomStepModeUP4, ZoomStepModeUP5, ZoomStepModeUP6, ZoomStepModeUP7, ZoomStepModeUP8, ZoomStepModeUP9, ZoomStepModeUP10,
            ZoomStepModeDOWN1, ZoomStepModeDOWN2, ZoomStepModeDOWN3, ZoomStepModeDOWN4, ZoomStepModeDOWN5, ZoomStepModeDOWN6, ZoomStepModeDOWN7, ZoomStepModeDOWN8, ZoomStepModeDOWN9, ZoomStepModeDOWN10,
            ZoomStepModeIdle, ZoomStepModeDOWN_FAST, ZoomStepModeUP_Fast
        };
        /// <summary>
        /// Points index that entered a Fast state; a Fast state ends as soon as the wheel acts on
        /// any other point.
        /// </summary>
        protected int currentPointusedforZoomIndex = -1;
        /// <summary>
        /// Wheel direction set by MouseWheelPosition: 1 after the position fell, -1 after it rose,
        /// 0 once a zoom step has used it.
        /// </summary>
        protected int MouseWheelDependentZoomMode = 0;
        protected int OldMouseWheelPosition = 0;
        protected ZoomStepModes currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
        #endregion

        /// <summary>
        /// Allocates the four fusion corners with their states and seven-point gripper outlines,
        /// resets all mode flags, and sizes the canvas from the filter graph. videoRectIR gets a
        /// default so the CursorPos setter, which does nothing while it is null, works before a
        /// real value arrives.
        /// </summary>
        public VideoCanvasIR(Config conf, DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG, Boolean showADUs, Size cursorSize, Units units, TUnit unit, int IRIndex)
            : base(conf, imagerFG, IRIndex)
        {
            VideoIndex = IRIndex;
            EndP_Fusion = new Rectangle[4];
            PMState_Fusion = new PointMouseState[4];
            P_Fusion = new Point[4];
            EndPoly_Fusion = new Point[4][];
            // Each corner gets position (0,0), a zeroed seven-point outline and the None state.
            for (int x = 0; x < 4; x++)
            {
                P_Fusion[x] = new Point(0,0);
                EndPoly_Fusion[x] = new Point[7];
                for (int y = 0; y < 7; y++)
                {
                    EndPoly_Fusion[x][y] = new Point(0,0);
                }
                PMState_Fusion[x] = PointMouseState.None;
            }

            FusionRectDragging = false;
            PMAdjustSkewState = PointMouseAdjustSkewState.None;

            CursorSize = cursorSize;
            // Temperature formatter used for all labels; the unit is hidden, and the number of
            // decimals comes from the filter graph's temperature range setting.
            Temperature = new DordeLio.Temperature.Temperature(units, unit, false);
            Temperature.ShowUnit = false;
            Temperature.Decimal = (short)imagerFG.TemprangeDecimal_EffValue;

            fusionRectChanged = false;
            measureAreasChanged = false;
            pending_measureAreasChanged = false;

            tempAtMeasureAreaIsTemp = true;
            EnableMouseButtons = true;

            RefBarRect = null;
            BmpRefBar = null;
            BmpRefBarPal = null;
            ModeString = DeltaTString = "";

            hotspotObject = coldspotObject = -1;

            PivotPointIndex = -1;

            // Marks the fusion geometry as stale so the first Paint runs RecalcMeasurePoints
            // before drawing.
            NormRectIR_Dirty = true;
            videoRectIR = new Rectangle(0, 0, 640, 480);

            isSingleLineHorizontal = false;
            isSingleLineVertical = false;
            // Gives the filter graph the same TransparentColor that Overlay and DrawRefBarPal use
            // as the see-through background.
            ImagerFG.SetTransparentColor(IRIndex, TransparentColor);
            Size panelSize = ImagerFG.get_VideoPanelSize(IRIndex);
            Size ResolutionIR = ImagerFG.get_ResolutionForRenderingIR(IRIndex);
            // Sizes the canvas from the filter graph's IR rendering resolution and the video panel
            // size for this index.
            ResizeCanvas(ResolutionIR, panelSize);

            OldMouseWheelPosition = 0;
            currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
            currentPointusedforZoomIndex = -1;
        }


        /// <summary>
        /// Decides whether this canvas draws anything, tells the filter graph, and copies positions
        /// from the configuration and measure objects into Points so the handles match the current
        /// state. Only groups that are shown are copied; if any was, gripper rectangles and name
        /// positions are rebuilt. The setters that change shown items call this.
        /// </summary>
        public void CheckDrawing()
        {
            // A reference bar that is not switched off also needs the overlay, even when no other
            // item is shown.
            int irDrawing = displayOverVideo.RefBarAlign == TRefBarAlign.Off ? 0 : 1;

            drawing = (displayOverVideo.TempProfile[0].ShowInImage || 
                        displayOverVideo.TempProfile[1].ShowInImage ||
                        displayOverVideo.ShowLinescannerSelfTriggerRect ||
                        displayOverVideo.ShowLinescannerSourceLinesRect ||
                        displayOverVideo.ShowGPSData || 
                        displayOverVideo.ShowDateTime ||
                        displayOverVideo.ShowIRrect || 
                        displayOverVideo.ShowMeasureArea ||
                        displayOverVideo.ShowModeOfMeasureArea || 
                        displayOverVideo.ShowTempAtMeasureArea ||
                        displayOverVideo.ShowTempAtCursor) ||
                      (irDrawing==1);

            // The filter graph is told for this video index only, so each canvas controls its own
            // overlay.
            ImagerFG.SetDrawing(this.VideoIndex, drawing);

            Boolean needUpdatePoints = false;

            // Create points (polygon), format is Points[x] , where x = *.Index to Index + *.Count-1

            if (displayOverVideo.TempProfile[0].ShowInImage)
            {
                // Profile endpoints go to slots 0 and 1 for the first profile and to 2 and 3 for
                // the second; DrawTemperatureProfile and RecalcMeasurePoints rely on this pairing.
                Points[0].P = displayOverVideo.TempProfile[0].P1;
                Points[1].P = displayOverVideo.TempProfile[0].P2;
                needUpdatePoints = true;
            }
            if (displayOverVideo.TempProfile[1].ShowInImage)
            {
                Points[2].P = displayOverVideo.TempProfile[1].P1;
                Points[3].P = displayOverVideo.TempProfile[1].P2;
                needUpdatePoints = true;
            }
            if (showClippingFormatRect)
            {
                // Slot 8 holds the clipping format position in IR pixels; its drag is clamped by
                // clippingFormatMaxPos.
                Points[8].P = Conf.Settings.ClipFormatPos;
            }

            // Linescanner points

            if (linescannerSightingView)
            {
                // The self-trigger rectangle and the source lines are copied only in sighting
                // view, where their slots can be edited.
                ConfigConf.LinescannerSection linescannerSec = Conf.Linescanner;

                switch (linescannerSec.SrcOrientation)
                {
                    case Orientation.TopDown:
                    case Orientation.BottomUp:
                    case Orientation.AutoHorz:
                        // Horizontal source lines get their grippers in the middle column, at x =
                        // ResIR.Width / 2 (for example 320 on a 640 pixel wide image), with the
                        // line number as the row.
                        Points[9].P = new Point(ResIR.Width >> 1, linescannerSec.SrcFirstLine);
                        Points[10].P = new Point(ResIR.Width >> 1, linescannerSec.SrcLastLine);
                        break;

                    case Orientation.LeftToRight:
                    case Orientation.RightToLeft:
                    case Orientation.AutoVert:
                        // Vertical source lines swap the roles: the line number is the column, and
                        // the gripper sits at mid height.
                        Points[9].P = new Point(linescannerSec.SrcFirstLine, ResIR.Height >> 1);
                        Points[10].P = new Point(linescannerSec.SrcLastLine, ResIR.Height >> 1);
                        break;

                    case Orientation.UserLine:
                        // User line points are copied only when slots 11 and 12 already belong to
                        // a user line, as the LinescannerSourceSplinePoints setter arranges; the
                        // loop stops at the end of Points if the configuration holds more points
                        // than there are slots.
                        if (Points.Length > 12 && Points[11].ObjType == ObjectType.LSUserLine && Points[12].ObjType == ObjectType.LSUserLine)
                        {
                            for (int i = 0; i < linescannerSec.Points.Length; i++)
                            {
                                if (i + 11 >= Points.Length) break;

                                Points[i+11].P = linescannerSec.Points[i];
                            }
                        }
                        break;
                }

                ConfigFile.Rect rect;

                // The self-trigger rectangle becomes corners 4 top-left, 5 top-right, 6
                // bottom-right and 7 bottom-left; a rectangle at (10,20) of size 100 by 50 gives
                // (10,20), (110,20), (110,70) and (10,70).
                rect = linescannerSec.SelfTriggerRect;
                Points[4].P = new Point(rect.X,                        rect.Y);

                rect = linescannerSec.SelfTriggerRect;
                Points[5].P = new Point(rect.X + rect.Width,           rect.Y);

                rect = linescannerSec.SelfTriggerRect;
                Points[6].P = new Point(rect.X + rect.Width,           rect.Y + rect.Height);

                rect = linescannerSec.SelfTriggerRect;
                Points[7].P = new Point(rect.X,                        rect.Y + rect.Height);

                needUpdatePoints = true;
            }

            // Fusion rect

            if (ImagerFG.FusionActive && (P_Fusion != null))
            {
                // The fusion corners are the IR image corners (0,0) and (ResIR.Width,
                // ResIR.Height) mapped with scale and offset; with gX 1.6, oX 64 and 320 columns,
                // the right edge lands at x 576.
                Point FP4 = new Point((int)((gX * 0.0f) + oX), (int)((gY * 0.0f) + oY));
                P_Fusion[0] = FP4;

                Point FP2 = new Point((int)((gX * ResIR.Width) + oX), (int)((gY * 0.0f) + oY));
                P_Fusion[1] = FP2;

                Point FP1 = new Point((int)((gX * ResIR.Width) + oX), (int)((gY * ResIR.Height) + oY));
                P_Fusion[2] = FP1;

                Point FP3 = new Point((int)((gX * 0.0f) + oX), (int)((gY * ResIR.Height) + oY));
                P_Fusion[3] = FP3;
            }

            // Measure area

            if (displayOverVideo.ShowMeasureArea)
            {
                int i;

                // Needs both the objects and their MPO layout, which the MObjects setter builds
                // together and the linescanner setter clears together.
                if (measuring != null && MPO != null)
                {
                    for (i = 0; i < measuring.Length; i++)
                    {
                        // MPO gives each object's first slot in Points; each case writes as many
                        // slots as the MObjects setter reserved for that mode.
                        int idx = MPO[i].Index;
                        switch (measuring[i].Mode)
                        {
                            case MeasureMode.Off:
                                break;
                            case MeasureMode.UserRect:
                            case MeasureMode.Ellipse:
                            case MeasureMode.Super:
                                Size s = new Size(measureRect[i].Width, measureRect[i].Height);
                                Point pCenter = new Point();

                                // Hotspot and coldspot objects are centred on the measured spot
                                // instead of their own centre, so the drawn area follows the spot.
                                if (i == hotspotObject)
                                {
                                    pCenter = hotspot;
                                }
                                else if (i == coldspotObject)
                                {
                                    pCenter = coldspot;
                                }
                                else
                                {
                                    pCenter = new Point(measureRect[i].X, measureRect[i].Y);
                                }

                                // measureRect holds the centre, so half the size is subtracted to
                                // reach the top-left corner: centre (100,80) with size 40 by 20
                                // gives corners (80,70), (120,70), (120,90) and (80,90).
                                pCenter.X -= s.Width / 2;
                                pCenter.Y -= s.Height / 2;
                                Points[idx + 0].P = pCenter;
                                Points[idx + 1].P = new Point(pCenter.X + s.Width, pCenter.Y);
                                Points[idx + 2].P = new Point(pCenter.X + s.Width, pCenter.Y + s.Height);
                                Points[idx + 3].P = new Point(pCenter.X, pCenter.Y + s.Height);
                                break;
                            case MeasureMode.Polygon:
                            case MeasureMode.Spline:
                                // Polygon and spline vertices are copied one to one, stopping at
                                // the end of Points.
                                ConfigFile.Polygon poly = measurePoly[i];
                                for (int j = 0; j < poly.Count; j++)
                                {
                                    if (idx + j >= Points.Length) break;

                                    Points[idx + j].P = poly.Points[j];
                                }
                                break;
                            // Matrix objects get no slots (the MObjects setter gives them a count
                            // of zero), so nothing is copied.
                            case MeasureMode.Matrix:
                                break;
                            // Every other mode is a single point: the hotspot, the coldspot, or
                            // the object's own location.
                            default:
                                if (i == hotspotObject)
                                {
                                    Points[idx].P = hotspot;
                                }
                                else if (i == coldspotObject)
                                {
                                    Points[idx].P = coldspot;
                                }
                                else
                                {
                                    ConfigFile.Rect rect = measureRect[i];
                                    Point p = new Point(rect.X, rect.Y);
                                    Points[idx].P = p;
                                }
                                break;
                        }
                    }

                    needUpdatePoints = true;
                }
            }

            if (needUpdatePoints)
            {
                // Gripper hit rectangles and label positions depend on the point positions, so
                // both are rebuilt after any copy.
                CalcGripperRects();
                CalcNameLocations();
            }
        }

        /// <summary>
        /// Refreshes ModeString, the value kind and the delta flag for the object chosen by
        /// standardMeasuringObject, then switches the temperature formatter to difference output
        /// when delta mode is on or the chosen calculated object computes a difference. Does
        /// nothing while no measure objects are set.
        /// </summary>
        public void UpdateStandardMeasuringObject()
        {
            if (measuring != null)
            {
                int index = standardMeasuringObject;
                // Indexes 0 up to the measure object count select measure objects; anything else,
                // negative included, falls to the calculated object branch.
                if ((index >= 0) && (index < measuring.Length))
                {
                    tempAtMeasureAreaIsTemp = true;
                    isDelta = false;

                    ModeString = GetModeString(measuring[index].Mode2);

                    // Distribution and area modes report a share rather than a temperature; area
                    // size and unit are kept for MeasureLabel's area conversion.
                    switch (measuring[index].Mode2)
                    {
                        case MeasureMode2.Distr:
                        case MeasureMode2.Area:
                            tempAtMeasureAreaIsTemp = false;
                            isDistrArea = measuring[index].IsDistrArea;
                            fAreaSize = measuring[index].AreaSize;
                            sAreaUnit = measuring[index].AreaUnit;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // An index outside the measure objects shows no mode text, whether or not it
                    // then matches a calculated object.
                    ModeString = "";

                    if (calculated != null)
                    {
                        int n = calculated.Length;
                        if (n > 0)
                        {
                            // Indexes above the measure object count point to calculated
                            // objects, after one separator row. Example: with 3 measure objects,
                            // index 5 gives calculated index 1.
                            index = (-1 - measuring.Length) + index;
                            if ((index >= 0) && (index < n))
                            {
                                // Only a calculated object in temperature mode counts as a
                                // temperature; the Diff and AbsDiff operations make its value a
                                // difference.
                                tempAtMeasureAreaIsTemp = (calculated[index].Mode2 == CalcMode2.Temps);

                                switch (calculated[index].Operation)
                                {
                                    case CalcOperation.Diff:
                                    case CalcOperation.AbsDiff:
                                        isDelta = true;
                                        break;

                                    default:
                                        isDelta = false;
                                        break;
                                }
                            }
                        }
                    }
                }
                // When the index matches neither list, isDelta keeps its previous value.
                Temperature.IsDifference = (deltaTMode || isDelta);
            }
        }

        /// <summary>
        /// Redraws the reference bar with DrawRefBar(true), the same call the PaletteData setter
        /// makes after a palette change.
        /// </summary>
        public void UpdateReferenceBar()
        {
            DrawRefBar(true);
        }

        /// <summary>
        /// Draws the whole overlay into g. With sweepout the surface is first cleared and
        /// displayOverVideo is read again from the configuration; Overlay passes false when drawing
        /// over an image that must stay visible. Stale fusion geometry is resolved before drawing.
        /// Sighting view draws only linescanner items, and the clipping format rectangle replaces
        /// all items except the temperature mode notice. The cursor temperature comes last so it
        /// can give way to a gripper label drawn earlier in the same pass.
        /// </summary>
        public void Paint(Graphics g, bool sweepout)
        {
            if (sweepout)
            {
                // SourceCopy replaces the pixels, alpha included, instead of blending them, which
                // removes the previous frame; the second fill then blends over it with normal
                // compositing.
                g.CompositingMode = CompositingMode.SourceCopy;
                g.FillRectangle(TransparentBrush0, 0, 0, Width, Height);
                g.CompositingMode = CompositingMode.SourceOver;
                g.FillRectangle(TransparentBrush1, 0, 0, Width, Height);

                // Read again on every cleared frame, so display settings changed in the
                // configuration take effect on the next repaint.
                displayOverVideo = Conf.Measuring.DisplayOverVideo;
            }

            // The NormRectIR setter only sets this flag; the measure points are brought up to date
            // here, once per paint, rather than on every corner move.
            if (NormRectIR_Dirty)
            {
                NormRectIR_Dirty = false;
                RecalcMeasurePoints();
            }

            // Reset before drawing so DrawTempAtCursor sees only labels from this pass.
            GripperLabelWasDrawn = false;

            if (temperatureMode)
            {
                // The temperature mode notice goes into all four corners, 10 pixels from each
                // edge; the measured text size places the right and bottom copies.
                string s = rm.GetString("Str_TemperatureMode");
                Size textSize = System.Windows.Forms.TextRenderer.MeasureText(s, TempFont);
                DrawContrastedTextOut(g, 10, 10, 1, s, TempFont, 0, 4, (StringFormat)StringFormatDefault);                                                    // oben-links
                DrawContrastedTextOut(g, -10 - textSize.Width + Width, 10, 1, s, TempFont, 0, 4, (StringFormat)StringFormatDefault);                           // oben-rechts
                DrawContrastedTextOut(g, 10, -10 - textSize.Height + Height, 1, s, TempFont, 0, 4, (StringFormat)StringFormatDefault);                          // unten-links
                DrawContrastedTextOut(g, -10 - textSize.Width + Width, -10 - textSize.Height + Height, 1, s, TempFont, 0, 4, (StringFormat)StringFormatDefault);  // unten-rechts
            }

            if (!showClippingFormatRect)
            {
                if (!linescannerSightingView)
                {
                    // Normal view order: logo, IR outline, reference bar, measure areas, measure
                    // temperature, GPS or time, profiles and fusion handles, each drawn over the
                    // ones before.
                    DrawCorporateLogo(g);
                    DrawIRRect(g);
                    DrawReferenceBar(g);
                    DrawMeasureAreas(g);
                    DrawTempAtMeasureArea(g);
                    DrawGPSDataOrDateTime(g);
                    DrawTemperatureProfile(g);
                    DrawFusionRectGrippersOrFixPoints(g);
                }
                else
                {
                    // Sighting view replaces the normal items with the self-trigger rectangle and
                    // the source lines.
                    DrawLinescannerSelfTriggerRect(g);
                    DrawLinescannerSourceLines(g);
                }

                DrawTempAtCursor(g);
            }
            else
            {
                DrawClippingFormatRect(g);
            }
        }

        /// <summary>
        /// Repaints the canvas surface G with a full clear, but only when G exists and CheckDrawing
        /// found something to draw, then reads two pixels of hdc and calls CopyDC.
        /// </summary>
        public void Paint()
        {
            Graphics g = G;
            if (g != null && drawing)
            {
                Paint(g, true);

                // check if handle is still valid
                TestPixel = Module1.GetPixel(hdc, 0, 0);
                TestPixel = Module1.GetPixel(hdc, 1, 1);

                CopyDC();
            }
        }

        /// <summary>
        /// Draws the overlay into Bmp. If Bmp has the canvas size, the overlay is painted straight
        /// onto it without clearing. Otherwise it is painted into a canvas-sized bitmap, the
        /// transparent colour is made see-through, and the result is scaled onto Bmp; a 640 by 480
        /// overlay, for example, is stretched over a 1280 by 960 image. A canvas of zero width or
        /// height draws nothing.
        /// </summary>
        public void Overlay(Bitmap Bmp)
        {
            if (Width != 0 && Height != 0)
            {
                if (Width == Bmp.Width && Height == Bmp.Height)
                {
                    // paint temperature information in original image
                    Graphics g = Graphics.FromImage(Bmp);
                    Paint(g, false);
                }
                else
                {
                    // first create a completely independent virtual image
                    Bitmap BmpTemp = new Bitmap(Width, Height, Bmp.PixelFormat);
                    Graphics gTemp = Graphics.FromImage(BmpTemp);
                    Paint(gTemp, true);

                    // make background of virtual image transparent
                    BmpTemp.MakeTransparent(TransparentColor);

                    // overlay original image with virtual image
                    Graphics.FromImage(Bmp).DrawImage(BmpTemp, 0, 0, Bmp.Width, Bmp.Height);
                }
            }
        }

        /// <summary>
        /// Writes the canvas width and height through the two pointers; the caller must pass valid
        /// int locations.
        /// </summary>
        public unsafe void OverlayforWebServer(int* loc_width, int* loc_height)
        {
            *loc_width = Width;
            *loc_height = Height;
        }

        #region Test (Update points of measure area)
        /// <summary>
        /// Public entry point to RecalcMeasurePoints, which writes the current Points back to the
        /// measuring objects and configuration.
        /// </summary>
        public void UpdatePoints()
        {
            RecalcMeasurePoints();
        }
        #endregion

        #region abstract routines from parent class

        /// <summary>
        /// Reports this canvas's video index as its IR index.
        /// </summary>
        protected override int GetIRIndex()
        {
            return VideoIndex;
        }

        #endregion

        #region protected routines

        /// <summary>
        /// Draws debugString at (10,38) after formatting it with the IR resolution and the zoomed
        /// video size, in that order.
        /// </summary>
        protected void DrawDebugData(Graphics g)
        {
            Size outputResolution = RectVideoZoom.Size;
            String s = String.Format(debugString, ResIR, outputResolution); //memo order of param is important
            DrawContrastedTextOut(g, 10, 38, 1, s, SmallFont, 0, 4, (StringFormat)StringFormatDefault);
        }

        /// <summary>
        /// With fusion on and ShowIRrect set, outlines the IR image on the canvas between fusion
        /// corner 0 (top-left) and corner 2 (bottom-right).
        /// </summary>
        protected void DrawIRRect(Graphics g)
        {
            if (ImagerFG.FusionActive)
            {
                if (displayOverVideo.ShowIRrect)
                {
                    DrawContrastedRectangle(g, P_Fusion[0].X, P_Fusion[0].Y, P_Fusion[2].X, P_Fusion[2].Y, 12, 13);
                }
            }
        }

        /// <summary>
        /// Draws each visible measure object that belongs to this canvas: its label at the position
        /// CalcNameLocations stored, its shape mapped from IR pixels to the canvas, group selection
        /// marks, and either the super area frame or its grippers. Hidden objects and objects of
        /// the other video index are skipped. Hotspot and coldspot objects get their own pens and
        /// show no grippers or group marks.
        /// </summary>
        protected void DrawMeasureAreas(Graphics g)
        {
            if (displayOverVideo.ShowMeasureArea)
            {
                if (measuring != null && MPO != null)
                {

                    for (int i = 0; i < measuring.Length; i++)
                    {
                        MeasuringObject mo = measuring[i];
                        
                        // Do NOT draw hidden measure areas

                        if (mo.currentMeasureAreaHiddenMode)
                        {
                            continue;
                        }

                        // SecondaryObject objects belong to video index 1 and all others to index
                        // 0; each canvas draws only its own.
                        if ((mo.SecondaryObject ? 1 : 0) != VideoIndex)
                        {
                            continue;
                        }

                        VideoCanvas.PaintObject mpo = MPO[i];

                        // Highlight hot spot and cold spot objects

                        ushort PenIdx, PenIdxContrast;

                        // Pen pairs are 1 with 5 for normal objects, 2 with 6 for the hotspot and
                        // 3 with 7 for the coldspot; the contrast pen is the main index plus 4 for
                        // shapes and plus 8 for reticles.
                        if (i == hotspotObject)
                        {
                            PenIdx = 2;
                            PenIdxContrast = 6;
                        }
                        else if (i == coldspotObject)
                        {
                            PenIdx = 3;
                            PenIdxContrast = 7;
                        }
                        else
                        {
                            PenIdx = 1;
                            PenIdxContrast = 5;
                        }

                        // NameP was computed by CalcNameLocations after the last point change, in
                        // canvas pixels.
                        Point pToDraw = mpo.NameP;

                        if (mo.MeasureAreaNameLoc != ShowNameMode.Off)
                        {
                            String MAName = MeasureLabel(mo);
                            if (MAName.Length > 0)
                            {
                                DrawContrastedTextOut(g, pToDraw.X, pToDraw.Y, 1, MAName, TempMOLabelFont, PenIdx, (ushort)(PenIdx + 4), (StringFormat)StringFormatDefault);
                            }
                        }

                        int idx;
                        Point p, p0 = new Point(), p2 = new Point();

                        idx = mpo.Index;

                        Boolean singleLineDrawn = false;

                        // In single line mode every mode whose value is at least UserRect's
                        // becomes one edge, passed through PointS_YStaggered or PointS_XStaggered
                        // with the object count and its index.
                        if (isSingleLineHorizontal || isSingleLineVertical)
                        {
                            if ((int)mo.Mode >= (int)MeasureMode.UserRect)
                            {
                                p0 = Points[idx].P;

                                if (isSingleLineHorizontal)
                                {
                                    p2 = Points[idx + 1].P;

                                    Point p0t = PointS_YStaggered(p0, measuring.Length, i);
                                    Point p1t = PointS_YStaggered(p2, measuring.Length, i);

                                    DrawContrastedLine(g, p0t, p1t, PenIdx, (ushort)(PenIdx + 4));
                                }
                                else
                                {
                                    p2 = Points[idx + 3].P;

                                    Point p0t = PointS_XStaggered(p0, measuring.Length, i);
                                    Point p1t = PointS_XStaggered(p2, measuring.Length, i);

                                    DrawContrastedLine(g, p0t, p1t, PenIdx, (ushort)(PenIdx + 4));
                                }
                                singleLineDrawn = true;
                            }
                        }

                        if (!singleLineDrawn)
                        {
                            //Draw shape of highlighted area
                            switch (mo.Mode)
                            {
                                case MeasureMode.Off:
                                    break;

                                case MeasureMode.Point1x1:
                                case MeasureMode.Point2x2:
                                case MeasureMode.Point3x3:
                                case MeasureMode.Point5x5:
                                default:
                                    p = Points[idx].P;
                                    // Point modes draw a reticle at the pixel centre (the Middst
                                    // offsets add half a scaled pixel); its inner size is the
                                    // mode's numeric value times gX plus 4, the same distance
                                    // CalcNameLocations keeps the label away.
                                    int reticleY = (int)(gY * p.Y + oY_Middst);
                                    DrawContrastedReticle(g, (int)(oX_Middst + p.X * gX), reticleY, (int)((int)mo.Mode * gX) + 4, ReticleLen, PenIdx, (ushort)(PenIdx + 8));
                                    break;

                                case MeasureMode.UserRect:
                                    //Rectangle shape for user defined mearuring rectangle

                                    p0 = Points[idx].P;
                                    // Corner 0 is top-left and corner 2 bottom-right; each maps as
                                    // screen = g times IR pixel plus o, so with gX 1.6 and oX 64
                                    // an IR x of 100 lands at 224.
                                    p2 = Points[idx + 2].P;

                                    int bottom = p2.Y;
                                    int bottom_s = (int)((gY * bottom) + oY);
                                    int right = p2.X;
                                    int right_s = (int)((gX * right) + oX);

                                    int top = p0.Y;
                                    int top_s = (int)((gY * top) + oY);
                                    int left = p0.X;
                                    int left_s = (int)((gX * left) + oX);

                                    DrawContrastedRectangle(g, left_s, top_s, right_s, bottom_s, PenIdx, (ushort)(PenIdx + 4));
                                    break;

                                case MeasureMode.Ellipse:
                                    p0 = Points[idx].P;
                                    p2 = Points[idx + 2].P;

                                    int bottom2 = p2.Y;
                                    int bottom_s2 = (int)((gY * bottom2) + oY);
                                    int right2 = p2.X;
                                    int right_s2 = (int)((gX * right2) + oX);

                                    int top2 = p0.Y;
                                    int top_s2 = (int)((gY * top2) + oY);
                                    int left2 = p0.X;
                                    int left_s2 = (int)((gX * left2) + oX);

                                    DrawContrastedEllipse(g, left_s2, top_s2, right_s2, bottom_s2, new Point(cursorPosIRPreM.X, cursorPosIRPreM.Y), GripperSize * 2, PenIdx, (ushort)(PenIdx + 4));
                                    break;

                                case MeasureMode.Polygon:
                                case MeasureMode.Spline:
                                    // Polygon and spline outlines come from XPoly, the copy the
                                    // MObjects setter made from MPoly and RecalcMeasurePoints
                                    // keeps in step with the dragged handles.
                                    System.Drawing.Point[] points = mo.XPoly.Points;
                                    int pointsCount = points.Length;
                                    Point[] pointScaled = new Point[pointsCount];

                                    for (int k = 0; k < pointsCount; k++)
                                    {
                                        int polyY = (int)(gY * points[k].Y + oY);
                                        int polyX = (int)(gX * points[k].X + oX);
                                        Point temp1 = new Point(polyX, polyY);
                                        pointScaled[k] = temp1;
                                    }

                                    switch (mo.Mode)
                                    {
                                        case MeasureMode.Polygon:
                                            DrawContrastedPolygon(g, pointScaled, PenIdx, (ushort)(PenIdx + 4));
                                            break;
                                        case MeasureMode.Spline:
                                            DrawContrastedClosedCurve(g, pointScaled, PenIdx, (ushort)(PenIdx + 4));
                                            break;
                                        default:
                                            break;
                                    }
                                    break;

                                case MeasureMode.Super:
                                    p0 = Points[idx].P;
                                    p2 = Points[idx + 2].P;

                                    int bottom3 = p2.Y;
                                    int bottom_s3 = (int)((gY * bottom3) + oY);
                                    int right3 = p2.X;
                                    int right_s3 = (int)((gX * right3) + oX);

                                    int top3 = p0.Y;
                                    int top_s3 = (int)((gY * top3) + oY);
                                    int left3 = p0.X;
                                    int left_s3 = (int)((gX * left3) + oX);

                                    // Super areas use pens 14 and 15 whatever their hotspot or
                                    // coldspot status.
                                    DrawContrastedRectangle(g, left_s3, top_s3, right_s3, bottom_s3, 14, 15);
                                    break;

                                case MeasureMode.Matrix:
                                    //matrix shape
                                    ConfigFile.Polygon polygon = mo.XPoly;
                                    System.Drawing.Point[] templateList = polygon.Points;

                                    // The split of the matrix template into sub-polygons is built
                                    // once and cached in MPolyPoints. Entries whose X is -1
                                    // separate sub-polygons, so A, B, C, separator, D, E, F gives
                                    // two arrays of three; a trailing separator leaves an empty
                                    // last array.
                                    if (mo.MPolyPoints == null)
                                    {
                                        int count = 1;
                                        for (int x = 0; x < templateList.Length; x++)
                                        {
                                            if ((templateList[x].X == -1) && (templateList[x].X == -1))
                                            {
                                                count++;
                                            }
                                        }
                                        mo.MPolyPoints = new Point[count][];
                                        int listIndex = 0;
                                        int pointIndex = 0;
                                        for (int x = 0; x < templateList.Length; x++)
                                        {
                                            if ((templateList[x].X == -1) && (templateList[x].X == -1))
                                            {
                                                mo.MPolyPoints[listIndex] = new Point[pointIndex];
                                                listIndex++;
                                                pointIndex = 0;
                                            }
                                            else
                                            {
                                                pointIndex++;
                                            }

                                        }
                                        if (listIndex < count)
                                        {
                                            mo.MPolyPoints[listIndex] = new Point[pointIndex];
                                        }

                                    }

                                    // index walks the flat template; the extra step after each
                                    // sub-polygon skips its separator entry.
                                    int index = 0;
                                    for (int k = 0; k < mo.MPolyPoints.Length; k++)
                                    {
                                        Point[] temp = mo.MPolyPoints[k];
                                        for (int j = 0; j < temp.Length; j++)
                                        {
                                            int polyY = (int)(gY * templateList[index].Y + oY);
                                            int polyX = (int)(gX * templateList[index].X + oX);
                                            Point temp1 = new Point(polyX, polyY);
                                            mo.MPolyPoints[k][j] = temp1;
                                            index++;
                                        }
                                        // Each matrix sub-polygon is drawn with pens 12 and 13.
                                        DrawContrastedPolygon(g, mo.MPolyPoints[k], 12, 13);
                                        index++;
                                    }
                                    break;
                            }
                        }

                        // Group selection shows as a rhombus on each of the object's handles when
                        // its first handle is in GroupObject mode.
                        if (mo.Mode != MeasureMode.Off && !mo.BindToProfile && i != hotspotObject && i != coldspotObject)
                        {
                            // display that point selection is on at group object
                            int m = mpo.Index;
                            if (m >= 0 && Points[m].currentPointSelectionMode == PointSelectionMode.GroupObject)
                            {
                                int j = mpo.Index;
                                int mx = mpo.Count;
                                ushort ContFactor =  (ushort)(PenIdx + 4);
                                for (int k = 0; k < mx; k++)
                                {
                                    DrawGroupSelectionSign(g, k + j, PenIdx, ContFactor);
                                }
                            }
                        }

                        // Super areas show no grippers. While the canvas cursor is inside the
                        // frame, its corners get circles, and with HighlightSuperArea so do the
                        // member areas listed in Super.Areas.
                        if (mo.Mode == MeasureMode.Super)
                        {
                            //draw frame around super area
                            ConfigFile.Rect areaRectangle = mo.MRect;

                            int w = areaRectangle.Width;
                            int h = areaRectangle.Height;
                            float gXH = gX;
                            float gYH = gY;

                            // MRect holds the centre, so the frame starts half the size up and to
                            // the left; centre (100,80), size 40 by 20, scale 2 and offset 0 give
                            // the canvas rectangle (160,140,80,40).
                            Rectangle clipRect = new Rectangle((int)((areaRectangle.X - (w / 2)) * gXH + oX), (int)((areaRectangle.Y - (h / 2)) * gYH + oY), (int)(w * gXH), (int)(h * gYH));
                            if (clipRect.Contains(cursorPosIRPreM))
                            {
                                ushort PI = (ushort)(PenIdx + 4);

                                DrawContrastedCircleAtRectangleCorners(g, clipRect, 3, PenIdx, PI);

                                if (displayOverVideo.HighlightSuperArea == true)
                                {
                                    for (int k = 0; k < mo.Super.Areas.Length; k++)
                                    {
                                        int j = mo.Super.Areas[k];
                                        MeasuringObject subArea = measuring[j];

                                        switch (subArea.Mode)
                                        {
                                            case MeasureMode.Polygon:
                                            case MeasureMode.Spline:
                                                {
                                                    // draw center crosses of polygons

                                                    VideoCanvas.PaintObject polyMPO = MPO[j];

                                                    for (int dp = 0; dp < polyMPO.Count; dp++)
                                                    {
                                                        // Polygon and spline members mark each vertex with a
                                                        // small reticle.
                                                        DrawContrastedReticle(g, (int)(gX * subArea.XPoly.Points[dp].X + oX), (int)(gY * subArea.XPoly.Points[dp].Y + oY), (4 - 1), 0, PenIdx, PI);
                                                    }
                                                }
                                                break;

                                            default:
                                                {
                                                    // draw corner circles

                                                    ConfigFile.Rect r = subArea.MRect;

                                                    w = r.Width;
                                                    h = r.Height;
                                                    gXH = gX;
                                                    gYH = gY;

                                                    // Ellipse members get circles at the corners of the
                                                    // ellipse, other members at the corners of their
                                                    // rectangle.
                                                    Rectangle myRect = new Rectangle((int)((r.X - (w / 2)) * gXH + oX), (int)((r.Y - (h / 2)) * gYH + oY), (int)(w * gXH), (int)(h * gYH));
                                                    if (subArea.Mode == MeasureMode.Ellipse)
                                                    {
                                                        DrawContrastedEllipseCorners(g, myRect.Left, myRect.Top, myRect.Right, myRect.Bottom, 4 - 1, PenIdx, PI);
                                                    }
                                                    else
                                                    {
                                                        DrawContrastedCircleAtRectangleCorners(g, myRect, 4 - 1, PenIdx, PI);
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (displayOverVideo.ShowMeasureAreaGrippers)
                        {
                            // Grippers appear only on editable objects: not off, not bound to a
                            // profile, and not the hotspot or coldspot object.
                            if (mo.Mode != MeasureMode.Off && !mo.BindToProfile && i != hotspotObject && i != coldspotObject)
                            {
                                int m = mpo.Index;

                                if (m >= 0)
                                {
                                    int j = mpo.Index;
                                    // Horizontal single lines keep only k 0 and 1, the ends of the
                                    // top edge; vertical single lines keep k 0 and 3, the ends of
                                    // the left edge.
                                    for (int k = 0; k < mpo.Count; k++)
                                    {
                                        // For single lines draw only Pn0 (Hor or Ver) and Pn3 (Ver) as resp. start points
                                        // For Hor and Vert also Pn1 an Pn2 as end points

                                        if (isSingleLineHorizontal && k >= 2)
                                        {
                                            continue;
                                        }
                                        else if (isSingleLineVertical && k != 0 && k < 3)
                                        {
                                            continue;
                                        }

                                        int PI_Factor;
                                        // j equals m, so the label number j + k + 1 - m comes out
                                        // as k + 1: handles are counted P1, P2 and so on within
                                        // each object, whatever their slot in Points.
                                        int pIdx = 1 - m;

                                        // The polygon point selected through
                                        // PolygonPointSelected_IdxMeasureObject and
                                        // PolygonPointSelected_IdxPoint is drawn with a cross even
                                        // when not hovered.
                                        if (i == PolygonPointSelected_idxMeasureObject && k == PolygonPointSelected_idxPoint)
                                        {
                                            PI_Factor = 1;
                                        }
                                        else
                                        {
                                            PI_Factor = 0;
                                        }

                                        bool cross = PI_Factor != 0;

                                        // Only hovered or dragged handles, or the selected one,
                                        // get a gripper.
                                        if (Points[j + k].pmState != PointMouseState.None || cross == true)
                                        {
                                            if (displayOverVideo.ShowMeasureAreaGripperLabels)
                                            {
                                                String MAName;
                                                // When the area's name is already shown next to it,
                                                // the gripper label is just the point number;
                                                // otherwise the quoted name comes first.
                                                if ((mo.MeasureAreaNameLoc != ShowNameMode.Off) && mo.ShowMeasureAreaName)
                                                {
                                                    MAName = String.Format("P{0}", j + k + pIdx);
                                                }
                                                else
                                                {
                                                    MAName = String.Format("\"{0}\"-P{1}", mo.Name, j + k + pIdx);
                                                }
                                                DrawGripper(g, MAName, j + k, PenIdx, (ushort)(PenIdx + 4), cross);
                                            }
                                            else
                                            {
                                                DrawGripper(g, "", j + k, PenIdx, (ushort)(PenIdx + 4), cross);
                                            }
                                        }
                                    }

                                    //draw corner point of polygon
                                    switch (mo.Mode)
                                    {
                                        case MeasureMode.Polygon:
                                        case MeasureMode.Spline:
                                            ConfigFile.Polygon polygon = mo.XPoly;

                                            // Vertex reticles appear only while the canvas cursor
                                            // is inside the polygon's bounding box in canvas
                                            // pixels.
                                            Rectangle bounds = new Rectangle((int)(polygon.BoundsRect.X * gX + oX), (int)(polygon.BoundsRect.Y * gY + oY), (int)(polygon.BoundsRect.Width * gX), (int)(polygon.BoundsRect.Height * gY));
                                            if (bounds.Contains(cursorPosIRPreM))
                                            {
                                                for (int k = 0; k < mpo.Count; k++)
                                                {
                                                    p = polygon.Points[k];
                                                    int polyY = (int)(gY * p.Y + oY);

                                                    DrawContrastedReticle(g, (int)(gX * p.X + oX), polyY, (4), 0, PenIdx, (ushort)(PenIdx + 4));
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes the temperature at the cursor next to it, unless a fusion drag is active, a
        /// gripper label was drawn in this pass, or the cursor is off the image (negative
        /// coordinates). The label goes right of and below the cursor in the left and top halves of
        /// the canvas, and left of and above it in the right and bottom halves, so it stays on
        /// screen; on a 640 wide canvas, a cursor at x 500 with a 60 pixel label puts the label at
        /// x 434.
        /// </summary>
        protected void DrawTempAtCursor(Graphics g)
        {
            if (!FusionRectDragging)
            {
                if (!GripperLabelWasDrawn)
                {
                    if (displayOverVideo.ShowTempAtCursor && cursorPosIRPreM.X >= 0 && cursorPosIRPreM.Y >= 0)
                    {
                        // The formatter is shared, so its value and unit flag are set again before
                        // every use.
                        Temperature.TempF = tempAtCursor;
                        Temperature.ShowUnit = false;
                        string s = "";
                        s = Temperature.ToString();
                        Size sz = TextRenderer.MeasureText(s, TempCursorFont);
                        int x, y;

                        if (cursorPosIRPreM.X < (Width >> 1))
                        {
                            // CursorSize keeps the label clear of the cursor image.
                            x = CursorSize.Width + cursorPosIRPreM.X;
                        }
                        else
                        {
                            x = (cursorPosIRPreM.X) - 6 - sz.Width;
                        }

                        if (cursorPosIRPreM.Y < (Height >> 1))
                        {
                            y = CursorSize.Height + cursorPosIRPreM.Y;
                        }
                        else
                        {
                            y = (cursorPosIRPreM.Y) - 4 - sz.Height;
                        }
                        DrawContrastedTextOut(g, x, y, 1, s, TempCursorFont, 0, 4, (StringFormat)StringFormatDefault);
                    }
                }
            }
        }
        
        /// <summary>
        /// Draws one line of GPS data, or the time stamp when GPS display is off. Field 1 is shown
        /// as three two-character groups with colons and field 9 as three groups with dots; fields
        /// 3 and 4 give hemisphere letter, two-digit degrees and minutes, and fields 5 and 6 the
        /// same with three-digit degrees. Fields that are too short are left out, and an empty
        /// sentence or fewer than thirteen fields give the resource text for missing GPS data.
        /// </summary>
        protected void DrawGPSDataOrDateTime(Graphics g)
        {
            if (displayOverVideo.ShowGPSData == true)
            {
                string s;
                if (nmeaString != null && nmeaString.Length > 0)
                {
                    // Empty fields stay in the array, so field positions hold even when some
                    // values are missing.
                    string[] gpsData = nmeaString.Split(new Char[] { ',' });
                    if (gpsData.Length > 12)
                    {
                        s = "";
                        if (gpsData[1].Length >= 6)
                        {
                            // For example, field 1 "123519" becomes "12:35:19 ".
                            s += String.Format("{0}:{1}:{2} ", gpsData[1].Substring(0, 2), gpsData[1].Substring(2, 2), gpsData[1].Substring(4, 2));
                        }
                        if (gpsData[9].Length >= 6)
                        {
                            s += String.Format("{0}.{1}.{2} : ", gpsData[9].Substring(0, 2), gpsData[9].Substring(2, 2), gpsData[9].Substring(4, 2));
                        }
                        if ((gpsData[3].Length >= 9) && (gpsData[4].Length == 1))
                        {
                            // For example, "4807.0380" with "N" gives "N48°07.0380' / "; the
                            // length checks of at least 9 and 10 characters keep both Substring
                            // calls in range.
                            s += String.Format("{0}{1}°{2}' / ", gpsData[4], gpsData[3].Substring(0, 2), gpsData[3].Substring(2));
                        }
                        if ((gpsData[5].Length >= 10) && (gpsData[6].Length == 1))
                        {
                            s += String.Format("{0}{1}°{2}' ", gpsData[6], gpsData[5].Substring(0, 3), gpsData[5].Substring(3));
                        }
                    }
                    else
                    {
                        s = rm.GetString("Str_NoGpsData");
                    }
                }
                else
                {
                    s = rm.GetString("Str_NoGpsData");
                }
                DrawContrastedData(g, s);
            }
            else if ((displayOverVideo.ShowDateTime == true) && (timeStamp != DateTime.MinValue))
            {
                // Date and time show only when GPS display is off and a time stamp has been set.
                DrawContrastedData(g, timeStamp.ToString());
            }
        }

        /// <summary>
        /// Draws the two temperature profile lines from slots 0 to 3, with grippers when enabled.
        /// While the event grabber records temperature profiles they are drawn only on video index
        /// 1, and otherwise only on index 0; RecalcMeasurePoints uses the same test before
        /// converting profiles to relative coordinates.
        /// </summary>
        protected void DrawTemperatureProfile(Graphics g)
        {
            Boolean tempRecordingState;

            if ((Conf.Settings.EventGrabber.Mode != EventGrabber.TriggerMode.Off) && Conf.Settings.EventGrabber.TempProf)
            {
                tempRecordingState = true;
            }
            else
            {
                tempRecordingState = false;
            }

            if (tempRecordingState == (VideoIndex == 0 ? false : true))
            {
                if (displayOverVideo.TempProfile[0].ShowInImage)
                {
                    if (displayOverVideo.ShowTempProfileGrippers)
                    {
                        // forceDrawing is false, so profile grippers appear only while the handle
                        // is hovered or dragged.
                        DrawGripper(g, displayOverVideo.ShowTempProfileGripperLabels ? "1-P1" : "",0, 1,5, false);
                        DrawGripper(g, displayOverVideo.ShowTempProfileGripperLabels ? "1-P2" : "",1, 1,5, false);
                    }

                    // Endpoints are mapped to pixel centres with the Middst offsets, matching the
                    // reticles of point measure areas.
                    int p1_s_y = (int)(gY * Points[1].P.Y + oY_Middst);
                    int p1_s_x = (int)(gX * Points[1].P.X + oX_Middst);
                    int p0_s_y = (int)(gY * Points[0].P.Y + oY_Middst);
                    int p0_s_x = (int)(gX * Points[0].P.X + oX_Middst);
                    DrawContrastedLine(g, p0_s_x, p0_s_y, p1_s_x, p1_s_y, 1, 5);
                }

                if (displayOverVideo.TempProfile[1].ShowInImage)
                {
                    if (displayOverVideo.ShowTempProfileGrippers)
                    {
                        DrawGripper(g, displayOverVideo.ShowTempProfileGripperLabels ? "2-P1" : "",2, 1,5, false);
                        DrawGripper(g, displayOverVideo.ShowTempProfileGripperLabels ? "2-P2" : "",3, 1,5, false);
                    }

                    int p3_s_y = (int)(gY * Points[3].P.Y + oY_Middst);
                    int p3_s_x = (int)(gX * Points[3].P.X + oX_Middst);
                    int p2_s_y = (int)(gY * Points[2].P.Y + oY_Middst);
                    int p2_s_x = (int)(gX * Points[2].P.X + oX_Middst);
                    DrawContrastedLine(g, p2_s_x, p2_s_y, p3_s_x, p3_s_y, 1, 5);
                }
            }
        }

        /// <summary>
        /// Fusion handles belong to video index 0 only; during skew adjustment the chosen fix
        /// points replace the corner grippers.
        /// </summary>
        protected void DrawFusionRectGrippersOrFixPoints(Graphics g)
        {
            if (VideoIndex == 0)
            {
                if (ImagerFG.FusionActive)
                {
                    if (!adjustSkew)
                    {
                        DrawFusionRectGrippers(g);
                    }
                    else
                    {
                        DrawFusionRectFixPoints(g);

                    }
                }
            }
        }

        /// <summary>
        /// In self-triggered mode, outlines the self-trigger rectangle from corner slots 4 and 6,
        /// labels it and draws the grippers P1 to P4. The label is centred; if it does not fit
        /// inside, it moves above the rectangle, and it is then pushed inside the canvas.
        /// </summary>
        protected void DrawLinescannerSelfTriggerRect(Graphics g)
        {
            if (Conf.Linescanner.Mode == ConfigConf.LSMode.SelfTriggered && displayOverVideo.ShowLinescannerSelfTriggerRect)
            {
                // Slots 4 (top-left) and 6 (bottom-right) are converted to canvas pixels through
                // PointS_UL.
                ConfigFile.Rect rect = new ConfigFile.Rect(PointS_UL(Points[4].P), PointS_UL(Points[6].P));

                String s = rm.GetString("fStr_SelfTriggerArea");

                Size sz = TextRenderer.MeasureText(s, TempFont);
                // In C#, shift binds more weakly than minus, so this is (rect.Width - sz.Width) /
                // 2: a 200 wide rectangle and an 80 wide text give an offset of 60.
                Point p = new Point((rect.Width - sz.Width >> 1) + rect.X, (rect.Height - sz.Height >> 1) + rect.Y);
                if ((sz.Width > rect.Width) || (sz.Height > rect.Height))
                    p.Y = rect.Y - sz.Height;

                // Clamps so the label lies within the canvas, with its left edge at least 0 and
                // its right edge at most Width; Width 640, text 100 and x 600 give 540.
                p.X = p.X > 0 ? p.X : 0;
                p.X = (p.X + sz.Width < Width) ? p.X + sz.Width : Width;
                p.X -= sz.Width;

                p.Y = p.Y > 0 ? p.Y : 0;
                p.Y = (p.Y + sz.Height < Height) ? p.Y + sz.Height : Height;
                p.Y -= sz.Height;

                DrawContrastedTextOut(g, p.X, p.Y, 1, s, TempFont, 0, 4, (StringFormat)StringFormatDefault);
                DrawContrastedRectangle(g, rect.X, rect.Y, rect.Width + rect.X, rect.Height + rect.Y, 12, 13);

                DrawGripper(g, "P1", 4, 1, 5, false);
                DrawGripper(g, "P2", 5, 1, 5, false);
                DrawGripper(g, "P3", 6, 1, 5, false);
                DrawGripper(g, "P4", 7, 1, 5, false);
            }
        }

        /// <summary>
        /// Chooses the drawing for the configured source orientation: fixed horizontal or vertical
        /// lines, the user line, or for auto modes the detected centre line and slit, plus the
        /// fixed lines when the detected location is limited.
        /// </summary>
        protected void DrawLinescannerSourceLines(Graphics g)
        {
            if (displayOverVideo.ShowLinescannerSourceLinesRect)
            {
                switch (Conf.Linescanner.SrcOrientation)
                {
                    //Horizontal lines
                    case Orientation.TopDown:
                    case Orientation.BottomUp:
                    //Vertical lines
                    case Orientation.LeftToRight:
                    case Orientation.RightToLeft:
                        DrawLinescannerSourceFixedLines(g);
                        break;

                    //User defined line
                    case Orientation.UserLine:
                        DrawLinescannerSourceUserDefLine(g);
                        break;

                    //auto horz lines
                    case Orientation.AutoHorz:
                    //auto vert lines
                    case Orientation.AutoVert:

                        DrawLinescannerSourceAutoLine(g);
                        DrawLinescannerSourceAutoSlit(g);
                        // With a limited location, the fixed lines show the bounds that
                        // RecalcMeasurePoints writes into AutoDetect.MinLoc and MaxLoc.
                        if(Conf.Linescanner.AutoDetect.LimitLoc)
                        { DrawLinescannerSourceFixedLines(g); }

                        break;

                }
            }
        }

        /// <summary>
        /// Draws the two source lines from linescannerSourceLinesRect: horizontal when its X is
        /// negative, vertical when its Y is negative, the marks that RecalcMeasurePoints sets. In
        /// quality mode the lines stretch over the whole IR image on the canvas. Auto orientations
        /// use pens 12 and 13 with minimum and maximum labels, and fixed ones pens 14 and 15 with
        /// first and last labels; slot 9 gets the first or minimum label and slot 10 the last or
        /// maximum.
        /// </summary>
        protected void DrawLinescannerSourceFixedLines(Graphics g)
        {
            // Works on a new Rect built from the stored one, so the width and position changes
            // below stay local to this drawing.
            ConfigFile.Rect rectSource = new ConfigFile.Rect(linescannerSourceLinesRect);
            if (rectSource != null)
            {
                //Source lines horizontal
                if (rectSource.X < 0)
                {
                    if (Conf.Main.OptimizeOvl == Optimization.Qual)
                    {
                        // Spans from the first pixel centre to the column past the last: gX 1.6
                        // and oX_Middst 64.8 with 320 columns run from 64 to 576.
                        rectSource.X = (int)(gX * 0.0f + oX_Middst);
                        rectSource.Width = (int)(gX * ResIR.Width + oX_Middst) - rectSource.X;
                    }
                    else
                    {
                        // Outside quality mode the lines start at x -1 and keep the width the
                        // setter converted.
                        rectSource.X = -1;
                    }

                    // Auto orientation only changes pens and labels; the geometry is the same as
                    // for fixed lines.
                    if (Conf.Linescanner.SrcOrientation == Orientation.AutoHorz)
                    {
                        int y0 = rectSource.Y, x0 = rectSource.X;
                        DrawContrastedLine(g, x0, y0, rectSource.Width + x0, y0, 12, 13);

                        int y1 = rectSource.Y + rectSource.Height, x1 = rectSource.X;
                        DrawContrastedLine(g, x1, y1, rectSource.Width + x1, y1, 12, 13);

                        DrawLSLineGripper(g, rm.GetString("Minimum"), 10);
                        DrawLSLineGripper(g, rm.GetString("Maximum"), 9);
                    }
                    else
                    {
                        int y0 = rectSource.Y, x0 = rectSource.X;
                        DrawContrastedLine(g, x0, y0, rectSource.Width + x0, y0, 14, 15);

                        int y1 = rectSource.Y + rectSource.Height, x1 = rectSource.X;
                        DrawContrastedLine(g, x1, y1, rectSource.Width + x1, y1, 14, 15);

                        DrawLSLineGripper(g, rm.GetString("str_LS_LastRow"), 10);
                        DrawLSLineGripper(g, rm.GetString("str_LS_FirstRow"), 9);
                    }
                }

                //Source lines vertical
                else if (rectSource.Y < 0)
                {
                    // The vertical case mirrors the horizontal one with X and Y swapped.
                    if (Conf.Main.OptimizeOvl == Optimization.Qual)
                    {
                        rectSource.Y = (int)(gY * 0.0f + oY_Middst);
                        rectSource.Height = (int)(gY * ResIR.Height + oY_Middst) - rectSource.Y;
                    }
                    else
                    {
                        rectSource.Y = -1;
                    }

                    if (Conf.Linescanner.SrcOrientation == Orientation.AutoVert)
                    {
                        int y0 = rectSource.Y, x0 = rectSource.X;
                        DrawContrastedLine(g, x0, y0, x0, rectSource.Height + y0, 12, 13);

                        int y1 = rectSource.Y, x1 = rectSource.X + rectSource.Width;
                        DrawContrastedLine(g, x1, y1, x1, rectSource.Height + y1, 12, 13);

                        DrawLSLineGripper(g, rm.GetString("Minimum"), 10);
                        DrawLSLineGripper(g, rm.GetString("Maximum"), 9);
                    }
                    else
                    {
                        int y0 = rectSource.Y, x0 = rectSource.X;
                        DrawContrastedLine(g, x0, y0, x0, rectSource.Height + y0, 14, 15);

                        int y1 = rectSource.Y, x1 = rectSource.X + rectSource.Width;
                        DrawContrastedLine(g, x1, y1, x1, rectSource.Height + y1, 14, 15);

                        DrawLSLineGripper(g, rm.GetString("str_LS_LastCol"), 10);
                        DrawLSLineGripper(g, rm.GetString("str_LS_FirstCol"), 9);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the linescanner user line: a label rotated along the line from its first to its
        /// last point, a size message while a point is hovered or dragged, and either a straight
        /// two-point line with grippers P1 and P2 or the spline with a gripper or marker per
        /// control point. Needs more than twelve Points slots, that is, at least the two user line
        /// points in slots 11 and 12.
        /// </summary>
        protected void DrawLinescannerSourceUserDefLine(Graphics g)
        {
            if (Points.Length > 12)
            {
                int p;
                // p is the offset from slot 11 to the last control point: 1 for a straight
                // two-point line, otherwise one less than the number of control points.
                if ((linescannerSourceSplinePoints == null) || (linescannerSourceSplinePoints.Length <= 2))
                {
                    p = 1;
                }
                else
                {
                    p = linescannerSourceSplinePoints.Length - 1;
                }

                int lIdx = p + 11;

                // The label and straight line centre is the IR midpoint of the first and last
                // point, halved with a right shift.
                int x_middle = (Points[11].P.X + Points[lIdx].P.X) >> 1;
                int y_middle = (Points[lIdx].P.Y + Points[11].P.Y) >> 1;

                int y_middle_S = (int)(gY * y_middle + oY_Middst);
                int x_middle_S = (int)(gX * x_middle + oX_Middst);

                double dx = Points[lIdx].P.X - Points[11].P.X;
                double dy = Points[lIdx].P.Y - Points[11].P.Y;

                // Atan2 gives -180 to 180 degrees; a line from (100,100) to (50,100) gives 180.
                double angleInDegree = System.Math.Atan2(dy, dx) / System.Math.PI * 180;

                double Angle = angleInDegree;

                string s = rm.GetString("fStr_ScanLine");

                // Beyond 90 degrees either way the label would read upside down, so it is turned
                // by half a turn; 180 becomes 360, which draws like 0.
                if (System.Math.Abs(angleInDegree) > 90)
                {
                    angleInDegree += 180;
                }

                Size fontSize = TextRenderer.MeasureText(s, TempFont);

                // Moves the origin to the line centre and rotates, so the label is centred at
                // (0,4) just below the line in its own frame; ResetTransform undoes this before
                // the lines are drawn.
                g.TranslateTransform(x_middle_S, y_middle_S);
                g.RotateTransform((float)angleInDegree);

                DrawContrastedTextOut(g, -fontSize.Width >> 1, 4, 1, s, TempFont, 0, 4, (StringFormat)StringFormatDefault);

                string t = null;

                PointMouseState p0 = Points[11].pmState, p1 = Points[lIdx].pmState;

                if (p.Equals(1))
                {
                    if ((p0 != PointMouseState.None) || (p1 != PointMouseState.None))
                    {
                        // Length plus one, rounded up to an even number: dx 30 and dy 40 give 50,
                        // then 51, then 52.
                        int line = (int)System.Math.Sqrt((dy * dy) + (dx * dx)) + 1;
                        if ((line % 2) != 0)
                        {
                            line += 1;
                        }

                        t = String.Format(rm.GetString("fStr_ScanLine_2"), line, Angle.ToString("F1"));
                    }
                }
                else
                {
                    Boolean showMessage = false;

                    // The message appears when any control point is hovered or dragged.
                    for (int i = 0; i < linescannerSourceSplinePoints.Length; i++)
                    {
                        showMessage |= ((Points[i + 11].pmState != PointMouseState.None) ? true : false);
                    }

                    if (showMessage)
                    {
                        // For a spline the count is the number of computed user line points,
                        // rounded up to even.
                        int nLines = Conf.Linescanner.UserLine.Length;
                        if ((nLines % 2) != 0)
                        {
                            nLines++;
                        }
                        t = String.Format(rm.GetString("fStr_ScanLine_1"), nLines);
                    }
                }

                if (t != null)
                {
                    Size s_Angle = TextRenderer.MeasureText(t, SmallFont);

                    DrawContrastedTextOut(g, -s_Angle.Width >> 1, fontSize.Height + 4, 1, t, SmallFont, 0, 4, (StringFormat)StringFormatDefault);
                }

                g.ResetTransform();

                if (p.Equals(1))
                {
                    {
                        int ny = Points[11].P.Y;
                        int y_s = (int)(gY * ny + oY_Middst);
                        int nx = Points[11].P.X;
                        int x_s = (int)(gX * nx + oX_Middst);
                        // The straight line is drawn as two halves, each from an endpoint to the
                        // centre.
                        DrawContrastedLine(g, x_s, y_s, x_middle_S, y_middle_S, 0, 4);
                    }

                    {
                        int ny = Points[lIdx].P.Y;
                        int y_s = (int)(gY * ny + oY_Middst);
                        int nx = Points[lIdx].P.X;
                        int x_s = (int)(gX * nx + oX_Middst);
                        DrawContrastedLine(g, x_s, y_s, x_middle_S, y_middle_S, 0, 4);
                    }
                    DrawGripper(g, "P1", 11, 1, 5, false);
                    DrawGripper(g, "P2", lIdx, 1, 5, false);
                }
                else
                {
                    if (linescannerSplinePoints != null)
                    {
                        if (linescannerSplinePoints.Length > 0)
                        {
                            // The computed curve is drawn as connected straight segments between
                            // its canvas points.
                            DrawContrastedLines(g, linescannerSplinePoints, 1, 5);
                        }
                    }
                    // Slots from 11 on hold the control points P1, P2 and so on; a point without a
                    // drawn gripper gets a small reticle, or the pivot marker when it is the
                    // rotation pivot.
                    for (int i = 11; (i - 11) < linescannerSourceSplinePoints.Length; i++)
                    {
                        int nr = i - 10;
                        if (!DrawGripper(g, "P" + nr, i, 1, 5, false))
                        {
                            Point P = PointS(Points[i].P);

                            if (i != PivotPointIndex)
                            {
                                DrawContrastedReticle(g, P.X, P.Y, 3, 0, 1, 5);
                            }
                            else
                            {
                                DrawContrastedPivotPoint(g, P.X, P.Y, 6, 1, 5);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the detected slit centre line: a reticle at every point, then the curve with
        /// tension 0 (which gives straight segments), once in pen 14 and again shifted one pixel
        /// right and down in pen 15 for contrast. Fewer than two points draw nothing.
        /// </summary>
        protected void DrawLinescannerSourceAutoLine(Graphics g)
        {
            if (LSSlitCenterline != null)
            {
                Point[] autoSlitPtsScaled;

                int count = LSSlitCenterline.Length;

                if (count > 1)
                {
                    autoSlitPtsScaled = new Point[count];
                    for (int i = 0; i < count; i++)
                    {
                        Point P = PointS(LSSlitCenterline[i]);
                        autoSlitPtsScaled[i] = P;

                        DrawContrastedReticle(g, autoSlitPtsScaled[i].X, autoSlitPtsScaled[i].Y, 3, 0, 1, 5);
                    }

                    g.DrawCurve(Pens[14], autoSlitPtsScaled, 0, count - 1, 0.0f);

                    for (int i = 0; i < count; i++)
                    {
                        Size s = new Size(1, 1);
                        autoSlitPtsScaled[i] = Point.Add(autoSlitPtsScaled[i], s);
                    }

                    g.DrawCurve(Pens[15], autoSlitPtsScaled, 0, count - 1, 0.0f);
                }
            }
        }

        /// <summary>
        /// Draws the clipping format rectangle in canvas pixels with its label. The label is
        /// centred horizontally and kept inside the canvas. Vertically it goes just below the
        /// rectangle when its centred position is in the upper half and just above it otherwise:
        /// adding half of text height plus rectangle height to the centred top gives the bottom
        /// edge. The outline uses pens 0 and 4 while slot 8 is hovered or dragged, and pens 12 and
        /// 13 otherwise.
        /// </summary>
        protected void DrawClippingFormatRect(Graphics g)
        {
            ConfigFile.Rect r = clippingFormatRect;

            string str = rm.GetString("fStr_ClipFormatRect");
            Size sz = TextRenderer.MeasureText(str, SmallFont);
            Point p = new Point((r.Width - sz.Width >> 1) + r.X, (r.Height - sz.Height >> 1) + r.Y);

            p.X = p.X > 0 ? p.X : 0;
            p.X = (p.X + sz.Width < Width) ? p.X + sz.Width : Width;
            p.X -= sz.Width;

            if (p.Y < (Height >> 1))
            {
                p.Y = p.Y + (sz.Height + r.Height >> 1);
            }
            else
            {
                p.Y = p.Y - (sz.Height + r.Height >> 1);
            }

            DrawContrastedTextOut(g, p.X, p.Y, 1, str, SmallFont, 0, 4, (StringFormat)StringFormatDefault);

            // Width and height are reduced by one so the outline stays on the rectangle's last
            // pixel row and column.
            if (Points[8].pmState == PointMouseState.None)
            {
                DrawContrastedRectangle(g, r.X, r.Y, r.Width + r.X - 1, r.Height + r.Y - 1, 12, 13);
            }
            else
            {
                DrawContrastedRectangle(g, r.X, r.Y, r.Width + r.X - 1, r.Height + r.Y - 1, 0, 4);
            }
        }

        /// <summary>
        /// Reads NormRectIR and writes it back: the getter normalises the current fusion corners,
        /// and the setter rebuilds the corners, RectIR, scale and offsets from them and marks the
        /// geometry dirty.
        /// </summary>
        protected void UpdateNormRectIR()
        {
            RectangleF nr = NormRectIR;
            NormRectIR = nr;
        }

        #region Helper for measuring
        /// <summary>
        /// Computes where each measure object's label goes, in canvas pixels, and stores it in the
        /// NameP of its MPO entry for DrawMeasureAreas. Rectangle-like modes align the label to
        /// their screen edges, polygon, spline and matrix modes to their bounding box, and point
        /// modes to the reticle; Center and unlisted positions centre it. With AdjustNameAtBorder
        /// the label is then pushed inside the canvas.
        /// </summary>
        protected void CalcNameLocations()
        {
            int i, j;

            if (measuring != null && MPO != null)
            {
                for (i = 0; i < measuring.Length; i++)
                {
                    MeasuringObject mo = measuring[i];
                    // A ref local, so the assignments below land in the NameP stored in MPO[i].
                    ref Point nameP = ref MPO[i].NameP;

                    // The label size comes from the same text DrawMeasureAreas draws, so alignment
                    // to a right or bottom edge is exact.
                    Size s = TextRenderer.MeasureText(MeasureLabel(mo), TempMOLabelFont);

                    j = MPO[i].Index;
                    MeasuringObject mo1 = (MeasuringObject)measuring[i];

                    switch (mo1.Mode)
                    {
                        case MeasureMode.UserRect:
                        case MeasureMode.Ellipse:
                        case MeasureMode.Super:

                            // Corners 0, 1 and 2 give left, right, top and bottom on the canvas;
                            // the first switch sets x and the second sets y.
                            int left = (int)(gX * Points[j].P.X + oX_Middst);
                            int right = (int)(gX * Points[j + 1].P.X + oX_Middst);
                            int top = (int)(gY * Points[j].P.Y + oY_Middst);
                            int bottom = (int)(gY * Points[j + 2].P.Y + oY_Middst);

                            switch (mo.MeasureAreaNameLoc)
                            {
                                case ShowNameMode.TopLeft:
                                case ShowNameMode.BottomLeft:
                                    nameP.X = left;
                                    break;

                                case ShowNameMode.TopRight:
                                case ShowNameMode.BottomRight:
                                    nameP.X = right - s.Width;
                                    break;

                                case ShowNameMode.LeftTop:
                                case ShowNameMode.LeftCenter:
                                case ShowNameMode.LeftBottom:
                                    nameP.X = left - s.Width;
                                    break;

                                case ShowNameMode.RightTop:
                                case ShowNameMode.RightCenter:
                                case ShowNameMode.RightBottom:
                                    nameP.X = right;
                                    break;

                                default:
                                    // Centred: left 100, right 200 and a 40 wide label give x 130.
                                    nameP.X = (left + right - s.Width) >> 1;
                                    break;
                            }

                            switch (mo.MeasureAreaNameLoc)
                            {
                                case ShowNameMode.TopLeft:
                                case ShowNameMode.TopCenter:
                                case ShowNameMode.TopRight:
                                    nameP.Y = top - s.Height;
                                    break;

                                case ShowNameMode.BottomLeft:
                                case ShowNameMode.BottomCenter:
                                case ShowNameMode.BottomRight:
                                    nameP.Y = bottom;
                                    break;

                                case ShowNameMode.LeftTop:
                                case ShowNameMode.RightTop:
                                    nameP.Y = top;
                                    break;

                                case ShowNameMode.LeftBottom:
                                case ShowNameMode.RightBottom:
                                    nameP.Y = bottom - s.Height;
                                    break;

                                default:
                                    nameP.Y = (bottom + top - s.Height) >> 1;
                                    break;
                            }
                            break;

                        case MeasureMode.Polygon:
                        case MeasureMode.Spline:
                        case MeasureMode.Matrix:
                            Rectangle rr;
                            if (mo1.Mode == MeasureMode.Polygon)
                            {
                                // Polygon mode uses the outline's bounds, spline and matrix use
                                // the bounds of the spline curve.
                                rr = mo1.MPoly.BoundsRect;
                            }
                            else
                            {
                                rr = mo1.MPoly.SplineBoundsRect;
                            }
                            switch (mo.MeasureAreaNameLoc)
                            {
                                case ShowNameMode.TopLeft:
                                case ShowNameMode.BottomLeft:
                                    nameP.X = (int)(gX * rr.Left + oX_Middst);
                                    break;

                                case ShowNameMode.TopRight:
                                case ShowNameMode.BottomRight:
                                    nameP.X = (int)(gX * rr.Right + oX_Middst) - s.Width;
                                    break;

                                case ShowNameMode.LeftTop:
                                case ShowNameMode.LeftCenter:
                                case ShowNameMode.LeftBottom:
                                    nameP.X = (int)(gX * rr.Left + oX_Middst) - s.Width;
                                    break;

                                case ShowNameMode.RightTop:
                                case ShowNameMode.RightCenter:
                                case ShowNameMode.RightBottom:
                                    nameP.X = (int)(gX * rr.Right + oX_Middst);
                                    break;

                                default:
                                    int n1 = (int)(gX * rr.Left + oX_Middst);
                                    int n2 = (int)(gX * rr.Right + oX_Middst);
                                    nameP.X = (n1 + n2 - s.Width) >> 1;
                                    break;
                            }

                            switch (mo.MeasureAreaNameLoc)
                            {
                                case ShowNameMode.TopLeft:
                                case ShowNameMode.TopCenter:
                                case ShowNameMode.TopRight:
                                    nameP.Y = (int)(gY * rr.Top + oY_Middst) - s.Height;
                                    break;

                                case ShowNameMode.BottomLeft:
                                case ShowNameMode.BottomCenter:
                                case ShowNameMode.BottomRight:
                                    nameP.Y = (int)(gY * rr.Bottom + oY_Middst);
                                    break;

                                case ShowNameMode.LeftTop:
                                case ShowNameMode.RightTop:
                                    nameP.Y = (int)(gY * rr.Top + oY_Middst);
                                    break;

                                case ShowNameMode.LeftBottom:
                                case ShowNameMode.RightBottom:
                                    nameP.Y = (int)(gY * rr.Bottom + oY_Middst) - s.Height;
                                    break;

                                default:
                                    int n1 = (int)(gY * rr.Top + oY_Middst);
                                    int n2 = (int)(gY * rr.Bottom + oY_Middst);
                                    nameP.Y = (n2 + n1 - s.Height) >> 1;
                                    break;
                            }
                            break;

                        default:
                            nameP.X = (int)(gX * Points[j].P.X + oX_Middst);
                            nameP.Y = (int)(gY * Points[j].P.Y + oY_Middst);

                            // Same distance as the reticle's inner size in DrawMeasureAreas; the
                            // centred sides add ReticleLen as well.
                            int offs = (int)((int)measuring[i].Mode * gX) + 4;

                            switch (mo.MeasureAreaNameLoc)
                            {
                                default:
                                    break;

                                case ShowNameMode.Center:
                                    nameP.X -= s.Width >> 1;
                                    nameP.Y -= s.Height >> 1;
                                    break;

                                case ShowNameMode.TopLeft:
                                case ShowNameMode.LeftTop:
                                    nameP.X -= offs;
                                    nameP.X -= s.Width;
                                    nameP.Y -= offs;
                                    nameP.Y -= s.Height;
                                    break;

                                case ShowNameMode.TopCenter:
                                    nameP.X -= s.Width >> 1;
                                    nameP.Y -= offs + ReticleLen;
                                    nameP.Y -= s.Height;
                                    break;

                                case ShowNameMode.TopRight:
                                case ShowNameMode.RightTop:
                                    nameP.X += offs;
                                    nameP.Y -= offs;
                                    nameP.Y -= s.Height;
                                    break;

                                case ShowNameMode.BottomLeft:
                                case ShowNameMode.LeftBottom:
                                    nameP.X -= offs;
                                    nameP.X -= s.Width;
                                    nameP.Y += offs;
                                    break;

                                case ShowNameMode.BottomCenter:
                                    nameP.X -= s.Width >> 1;
                                    nameP.Y += ReticleLen + offs;
                                    break;

                                case ShowNameMode.BottomRight:
                                case ShowNameMode.RightBottom:
                                    nameP.X += offs;
                                    nameP.Y += offs;
                                    break;

                                case ShowNameMode.LeftCenter:
                                    nameP.X -= offs + ReticleLen;
                                    nameP.X -= s.Width;
                                    nameP.Y -= s.Height >> 1;
                                    break;

                                case ShowNameMode.RightCenter:
                                    nameP.X += ReticleLen + offs;
                                    nameP.Y -= s.Height >> 1;
                                    break;
                            }
                            break;
                    }

                    // Right and bottom are clamped first and left and top last, so a label wider
                    // than the canvas ends up at x 0.
                    if (mo.AdjustNameAtBorder)
                    {
                        if (nameP.X > (Width - s.Width))
                        {
                            nameP.X = Width - s.Width;
                        }
                        if (nameP.X < 0)
                        {
                            nameP.X = 0;
                        }

                        if (nameP.Y > (Height - s.Height))
                        {
                            nameP.Y = Height - s.Height;
                        }
                        if (nameP.Y < 0)
                        {
                            nameP.Y = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a measure object's label from up to three parts chosen by bit flags: 1 for the
        /// name (when shown and not empty), 2 for the mode (not for distribution), 4 for the value
        /// (when it formats to text). The value is a percentage for distribution, the percentage
        /// times fAreaSize over 100 with the unit for area, and a temperature plus the delta suffix
        /// otherwise. With Show2Lines a line feed follows "Name:", else a space, so name and value
        /// give "A:" and the value on two lines or "A: 23.5" on one.
        /// </summary>
        protected String MeasureLabel(MeasuringObject mo)
        {
            String s1 = null;
            char k = (char)0x0A;
            String crlf;
            if (mo.Show2Lines)
            {
                crlf = k.ToString();
            }
            else
            {
                crlf = " ";
            }

            int mix = 0;
            if (mo.ShowMeasureAreaName)
            {
                if ((mo.Name != null) && (mo.Name.Length > 0))
                {
                    mix += 1;
                }
            }
            if (mo.ShowMode)
            {
                if (mo.Mode2 != MeasureMode2.Distr)
                {
                    mix += 2;
                }
            }
            if (mo.ShowValue)
            {
                switch (mo.Mode2)
                {
                    case MeasureMode2.Distr:
                        float perc = mo.Temp;
                        s1 = String.Format("{0:F1}" + " %", perc);
                        break;
                    case MeasureMode2.Area:
                        // A share of 25 with fAreaSize 8 gives 2.0, followed by sAreaUnit.
                        float area = (mo.Temp * fAreaSize) / 100;
                        s1 = area.ToString("F1") + sAreaUnit;
                        break;
                    default:
                        s1 = Temperature.ToString(mo.Temp, true) + DeltaTString;
                        break;
                }
                if (s1 != null && s1.Length > 0)
                {
                    mix += 4;
                }
            }
            // Combinations: 3 joins name and mode, 5 name and value, 6 mode and value, 7 all
            // three; 0 gives an empty label, which DrawMeasureAreas skips.
            switch (mix)
            {
                case 1:
                    return mo.Name;

                case 2:
                    return GetModeString(mo.Mode2);

                case 3:
                    return mo.Name + ": " + GetModeString(mo.Mode2);

                case 4:
                    return s1;

                case 5:
                    return mo.Name + ":" + crlf + s1;

                case 6:
                    return GetModeString(mo.Mode2) + " " + s1;

                case 7:
                    return mo.Name + ":" + crlf + GetModeString(mo.Mode2) + " " + s1;

                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps Min, Max and Mean to their resource icon strings; every other mode has no mode
        /// text.
        /// </summary>
        protected String GetModeString(MeasureMode2 mode)
        {
            String s;
            switch (mode)
            {
                case MeasureMode2.Min:
                    s = rm.GetString("MinIcon");
                    break;
                case MeasureMode2.Max:
                    s = rm.GetString("MaxIcon");
                    break;
                case MeasureMode2.Mean:
                    s = rm.GetString("MeanIcon");
                    break;
                default:
                    s = "";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Move temperature profile to given point
        /// </summary>
        /// <param name="i"></param>
        protected void MoveTempProfilePoint(int i)
        {
            // Keeps the grab offset: the point lands at the cursor plus the distance it had from
            // the cursor at mouse down, so a point grabbed 3 pixels left of the cursor stays 3
            // pixels left. No clamping to the image happens here.
            int deltaX = OldPointPos.X - OldCursorPos.X;
            Points[i].P.X = cursorPosIR.X + deltaX;

            int deltaY = OldPointPos.Y - OldCursorPos.Y;
            Points[i].P.Y = cursorPosIR.Y + deltaY;

            // After the move, the partner of a pair (0 and 1, 2 and 3, 9 and 10, and 11 and 12 for
            // a user line) is nudged if the two now nearly coincide; slots 4 to 8 have no partner.
            switch (i)
            {
                case 0:
                    MoveTempProfilePoint_Helper(Points[1], Points[0]);
                    break;

                case 1:
                    MoveTempProfilePoint_Helper(Points[0], Points[1]);
                    break;

                case 2:
                    MoveTempProfilePoint_Helper(Points[3], Points[2]);
                    break;

                case 3:
                    MoveTempProfilePoint_Helper(Points[2], Points[3]);
                    break;

                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    break;

                case 8:
                    break;

                case 9:
                    MoveTempProfilePoint_Helper(Points[10], Points[9]);
                    break;

                case 10:
                    MoveTempProfilePoint_Helper(Points[9], Points[10]);
                    break;

                case 11:
                    if (Conf.Linescanner.SrcOrientation == Orientation.UserLine)
                    {
                        MoveTempProfilePoint_Helper(Points[12], Points[11]);
                    }
                    break;

                case 12:
                    if (Conf.Linescanner.SrcOrientation == Orientation.UserLine)
                    {
                        MoveTempProfilePoint_Helper(Points[11], Points[12]);
                    }
                    break;
            }
        }

        //Move first point of temp profil away from second point to avoid mouse grabbing behind point --> grap second point (happens in "small" containers like self triggered Linescanner rect or ClippingFormat rect)
        protected void MoveTempProfilePoint_Helper(PaintPoint P1, PaintPoint P2)
        {
            // When the two points are within 5 pixels on both axes, the partner P1 is pushed 5
            // pixels sideways so the next click does not pick it instead. It moves away from P2,
            // except within 20 pixels of the left edge or of Width / PreM.X - 20 on the right,
            // where it moves the other way. P1 is changed in place.
            if ((Math.Abs(P2.P.X - P1.P.X) < 5) && (Math.Abs(P2.P.Y - P1.P.Y) < 5))
            {
                if (P1.P.X > P2.P.X)
                {
                    P1.P.X += ((Width / PreM.X - 20) <= P1.P.X ? -5 : 5);
                }
                else
                {
                    P1.P.X += ((20 >= P1.P.X) ? 5 : -5);
                }
            }
        }

        /// <summary>
        /// Control-drag of a whole line: shifts both points of the grabbed pair by the same step,
        /// each clamped to 0 through ResIR.Width and ResIR.Height. newPoint_x is the step from the
        /// grabbed point's current position to its target; grabbed at 100 with the cursor at 102,
        /// and with the point now at 100 and the cursor at 112, it is -102 + 112 = 10.
        /// </summary>
        protected void MoveTempProfile(int i)
        {
            int newPoint_x, newPoint_y; //new position of fist point of profile
            uint t;

            int delta_x = OldPointPos.X - Points[i].P.X - OldCursorPos.X;
            newPoint_x = cursorPosIR.X + delta_x; //new x

            int delta_y = OldPointPos.Y - Points[i].P.Y - OldCursorPos.Y;
            newPoint_y = cursorPosIR.Y + delta_y; //new y

            // Rounds i down to the even index, so the loop always moves the pair (0,1) or (2,3),
            // or the linescanner fixed line pair (9,10), whichever endpoint was grabbed.
            int j = (i == 9 || i == 10) ? 9 : (i / 2) * 2; //floor j to start with first profile

            // Clamp: the sum is capped at ResIR.Width and then floored at 0, so with width 640 a
            // sum of 650 gives 640 and -3 gives 0. Each point is clamped on its own, so a line
            // pushed against an edge can get shorter.
            for (t = 2; t > 0; t--)
            {
                //x
                Points[j].P.X = ((newPoint_x + Points[j].P.X) < ResIR.Width ? newPoint_x + Points[j].P.X : ResIR.Width) > 0 ? ((newPoint_x + Points[j].P.X) < ResIR.Width ? Points[j].P.X + newPoint_x : ResIR.Width) : 0;

                //y
                Points[j].P.Y = ((newPoint_y + Points[j].P.Y) < ResIR.Height ? newPoint_y + Points[j].P.Y : ResIR.Height) > 0 ? ((newPoint_y + Points[j].P.Y) < ResIR.Height ? Points[j].P.Y + newPoint_y : ResIR.Height) : 0;

                j++;
            }
        }

        /// <summary>
        /// move user line of linescanner
        /// </summary>
        /// <param name="i"></param>
        protected void MoveLinescannerLine(int i)
        {
            // Control-drag of the user line without a pivot: shifts every user line point from
            // slot 11 up to the first slot of another type by the grabbed point's step, worked out
            // as in MoveTempProfile.
            int newPoint_x, newPoint_y; //new position of fist point of profile

            int delta_x = OldPointPos.X - Points[i].P.X - OldCursorPos.X;
            newPoint_x = cursorPosIR.X + delta_x; //new x

            int delta_y = OldPointPos.Y - Points[i].P.Y - OldCursorPos.Y;
            newPoint_y = cursorPosIR.Y + delta_y; //new y

            // Each point is clamped to 0 through ResIR.Width and ResIR.Height separately, like the
            // profile points.
            for (int n = 11; n < Points.Length; n++)
            {
                if (Points[n].ObjType != ObjectType.LSUserLine)
                {
                    break;
                }
                //x
                Points[n].P.X = ((newPoint_x + Points[n].P.X) < ResIR.Width ? newPoint_x + Points[n].P.X : ResIR.Width) > 0 ? ((newPoint_x + Points[n].P.X) < ResIR.Width ? Points[n].P.X + newPoint_x : ResIR.Width) : 0;

                //y
                Points[n].P.Y = ((newPoint_y + Points[n].P.Y) < ResIR.Height ? newPoint_y + Points[n].P.Y : ResIR.Height) > 0 ? ((newPoint_y + Points[n].P.Y) < ResIR.Height ? Points[n].P.Y + newPoint_y : ResIR.Height) : 0;

            }
        }

        /// <summary>
        /// Rotates the user line about a fixed point while one of its points is dragged; with
        /// stretch it also scales the line by the ratio of the new distance to the old one. The
        /// fixed point is the pivot when one is set on another user line point, otherwise the other
        /// end of a two-point line; any other case returns without change. All points are computed
        /// from OldP, the positions saved at mouse down, so the result depends only on the total
        /// drag.
        /// </summary>
        protected void RotateLinescannerLine(int i, bool stretch)
        {
            int j;
            float scale = 1; //scale factor
            float x, y;

            int k = PivotPointIndex;

            if (k >= 0 && k != i && Points[k].ObjType == ObjectType.LSUserLine)
            {
                j = k;
            }
            else if (i == 11)
            {
                j = 12;
            }
            else if (i == 12)
            {
                j = 11;
            }
            else
            {
                return;
            }

            // The dragged point's target is the cursor plus its grab offset from mouse down.
            int delta_y = OldPointPos.Y - OldCursorPos.Y;
            int delta_x = OldPointPos.X - OldCursorPos.X;
            Point MovedP = new Point(cursorPosIR.X + delta_x, cursorPosIR.Y + delta_y);

            Point MMP = Points[j].P;

            double x_offs, y_offs;
            //distance old cursor point
            x_offs = (OldPointPos.X - MMP.X);
            y_offs = (OldPointPos.Y - MMP.Y);

            float d = (float)Math.Sqrt(y_offs * y_offs + x_offs * x_offs);

            //angle line    
            float a;
            if (x_offs != 0)
            {
                // Atan of the slope gives -90 to 90 degrees and cannot tell a direction from its
                // opposite; a vertical offset (x of 0) is treated as angle 0.
                a = (float)Math.Atan(y_offs / x_offs);
            }
            else
            {
                a = 0;
            }

            double x_new, y_new;
            //calculate new poit
            x_new = (MovedP.X - MMP.X);
            y_new = (MovedP.Y - MMP.Y);

            //recalc scale factor
            if (stretch)
            {
                // Stretch scale is new distance over old distance from the fixed point.
                scale = ((float)Math.Sqrt(y_new * y_new + x_new * x_new) / d);
            }
            else
            {
                scale = 1.0f;
            }

            // From here on d is the scale factor applied to every rotated offset, not the
            // distance.
            d = scale;

            //calculate new angle
            float na;
            if (x_new != 0)
            {
                na = (float)Math.Atan(y_new / x_new);
            }
            else
            {
                na = 0;
            }

            //angle difference
            float alpha = (float)(a - na);

            float cosAlpha = (float)Math.Cos(alpha);
            float sinAlpha = (float)Math.Sin(alpha);

            // When the drag crossed to the other side of the fixed point, negating the scale
            // restores the half turn that Atan lost.
            if ((x_new * x_offs) < 0)
            {
                d = d * -1;
            }

            for (int n = 11; n < Points.Length; n++)
            {
                VideoCanvas.PaintPoint PP = Points[n];
                if (PP.ObjType != ObjectType.LSUserLine)
                {
                    break;
                }

                float xRot = (PP.OldP.X - MMP.X);
                float yRot = (Points[n].OldP.Y - MMP.Y);

                // Rotation by alpha. With the fixed point at (100,100) and the old point (110,100)
                // dragged to (105,105): a is 0, na is 45 degrees, alpha is -45; the offset (10,0)
                // turns to about (7.07,7.07), and the stretch scale of about 0.707 puts the point
                // at (105,105).
                float RotatedX = (yRot * sinAlpha) + (xRot * cosAlpha);
                float RotatedY = (yRot * cosAlpha) - (xRot * sinAlpha);

                // Both results are clamped to 0 through ResIR.Width and ResIR.Height; x and y
                // serve only as temporaries here.
                y = (float)(RotatedX * d) + MMP.X < ResIR.Width ? (float)((float)(RotatedX * d) + MMP.X) : (float)ResIR.Width;
                x = (y > 0) ? ((float)(RotatedX * d) + MMP.X < ResIR.Width ? (float)(RotatedX * d) + MMP.X : (float)ResIR.Width) : 0;
                Points[n].P.X = (int)x;
                y = (float)(RotatedY * d) + MMP.Y < ResIR.Height ? (float)(RotatedY * d) + MMP.Y : (float)ResIR.Height;
                x = (y > 0) ? ((float)(RotatedY * d) + MMP.Y < ResIR.Height ? (float)((float)(RotatedY * d) + MMP.Y) : (float)ResIR.Height) : 0;
                Points[n].P.Y = (int)x;
            }
        }


        /// <summary>
        /// Moves one handle to the cursor and keeps rectangles axis aligned by moving the
        /// neighbouring corners; single-point and polygon handles just follow the cursor. With
        /// fusion off the handle is clamped to ResIRRect; with fusion on it may leave the image.
        /// The change is only recorded in pending_measureAreasChanged until the mouse is released.
        /// </summary>
        protected void MoveMeasureRectPoint(int i)
        {
            // Protects the measuring lookup below: measure object handles move only while measure
            // objects are set.
            if (Points[i].ObjType != ObjectType.MeasureObject || measuring != null)
            {
                Points[i].P.X = cursorPosIR.X;
                Points[i].P.Y = cursorPosIR.Y;

                int index = -1;
                VideoCanvas.PaintPoint p = Points[i];

                if (ImagerFG != null && ImagerFG.FusionActive)
                {
                    // repaint measure area also when cursor outside of border
                }
                else
                {
                    // only walk through measure areas which are inside the border
                    Points[i].P.X = (Points[i].P.X < ResIRRect.Right) ? Points[i].P.X : ResIRRect.Right;
                    // Clamps the handle into ResIRRect on both axes, so with fusion off areas
                    // cannot be dragged off the image.
                    Points[i].P.X = (Points[i].P.X > ResIRRect.Left) ? Points[i].P.X : ResIRRect.Left;
                    Points[i].P.Y = (Points[i].P.Y < ResIRRect.Bottom) ? Points[i].P.Y : ResIRRect.Bottom;
                    Points[i].P.Y = (Points[i].P.Y > ResIRRect.Top) ? Points[i].P.Y : ResIRRect.Top;
                }


                int idx;
                MeasureMode mm;

                // Only the self-trigger rectangle and rectangle or ellipse measure areas have
                // corners to keep aligned; index stays -1 for all other handles.
                switch (p.ObjType)
                {
                    case ObjectType.SelfTriggerRect:
                        index = 4;
                        break;

                    case ObjectType.MeasureObject:
                        idx = p.idxObject;
                        mm = measuring[idx].Mode;
                        if (mm == MeasureMode.UserRect || mm == MeasureMode.Ellipse)
                        {
                            index = MPO[idx].Index;
                        }
                        break;
                }

                if (index >= 0)
                {
                    // Corners are 0 top-left, 1 top-right, 2 bottom-right and 3 bottom-left.
                    // Moving corner 0 sets the x of corner 3 and the y of corner 1, so the
                    // rectangle stays axis aligned; dragged past the opposite side it turns inside
                    // out until LeftMouseKeyUp swaps the coordinates back.
                    switch (i - index)
                    {
                        case 0:
                            Points[index + 3].P.X = p.P.X;
                            Points[index + 1].P.Y = Points[i].P.Y;
                            break;

                        case 1:
                            Points[index + 2].P.X = p.P.X;
                            Points[index + 0].P.Y = Points[i].P.Y;
                            break;

                        case 2:
                            Points[index + 1].P.X = p.P.X;
                            Points[index + 3].P.Y = Points[i].P.Y;
                            break;

                        case 3:
                            Points[index + 0].P.X = p.P.X;
                            Points[index + 2].P.Y = Points[i].P.Y;
                            break;
                    }
                }

                pending_measureAreasChanged = true;
            }
        }

        /// <summary>
        /// Drags one fusion corner in canvas pixels: the cursor's move since mouse down, with the
        /// old cursor mapped through PointIR and PointS_UL to canvas scale, is added to the
        /// corner's position at mouse down. The two neighbouring corners follow in one coordinate
        /// each, so the rectangle stays axis aligned.
        /// </summary>
        protected void MoveFusionRectPoint(int i)
        {
            Size diffOrgCMP1=new Size(PointS_UL(PointIR(OldCursorPos)));
            Point diffOldCMP1NewMP1 = Point.Subtract(cursorPosIRPreM, diffOrgCMP1);
            Size VisCPDelta = new Size(diffOldCMP1NewMP1); 

            P_Fusion[i] = Point.Add(OldPointPos, VisCPDelta);
            switch (i)
            {
                case 0:
                    P_Fusion[3].X = P_Fusion[0].X;
                    P_Fusion[1].Y = P_Fusion[0].Y;
                    break;

                case 1:
                    P_Fusion[2].X = P_Fusion[1].X;
                    P_Fusion[0].Y = P_Fusion[1].Y;
                    break;

                case 2:
                    P_Fusion[1].X = P_Fusion[2].X;
                    P_Fusion[3].Y = P_Fusion[2].Y;
                    break;

                case 3:
                    P_Fusion[0].X = P_Fusion[3].X;
                    P_Fusion[2].Y = P_Fusion[3].Y;
                    break;
            }
            // The owner sees the edit through FusionRectChanged; MouseMove then rebuilds the scale
            // and offsets from the corners.
            fusionRectChanged = true;
        }

        /// <summary>
        /// Shifts all four fusion corners by the step that brings corner i to its mouse-down
        /// position plus the cursor's move, clamping each to 0 through Width and Height. In the
        /// FixP1 skew state the fixed point moves with the rectangle, so a later stretch is
        /// anchored where the rectangle was left.
        /// </summary>
        protected void MoveFusionRect(int i)
        {
            int newPoint_x, newPoint_y; //new position of first point of profile
            uint t;

            Point diffOldCMPreM = Point.Subtract(cursorPosIRPreM, new Size(PointS_UL (PointIR(OldCursorPos))));
            Size cursorBasedDelta = new Size(diffOldCMPreM);

            int delta_x = OldPointPos.X - P_Fusion[i].X;
            newPoint_x = cursorBasedDelta.Width + delta_x;

            int delta_y = OldPointPos.Y - P_Fusion[i].Y;
            newPoint_y = cursorBasedDelta.Height + delta_y;


            // Corners are clamped one by one, so a rectangle pushed against the canvas edge gets
            // narrower.
            for (t = 0; t < 4; t++)
            {
                //x
                P_Fusion[t].X = ((newPoint_x + P_Fusion[t].X) < Width ? newPoint_x + P_Fusion[t].X : Width) > 0 ? ((newPoint_x + P_Fusion[t].X) < Width ? P_Fusion[t].X + newPoint_x : Width) : 0;

                //y
                P_Fusion[t].Y = ((newPoint_y + P_Fusion[t].Y) < Height ? newPoint_y + P_Fusion[t].Y : Height) > 0 ? ((newPoint_y + P_Fusion[t].Y) < Height ? P_Fusion[t].Y + newPoint_y : Height) : 0;

            }

            if (PMAdjustSkewState == PointMouseAdjustSkewState.FixP1)
            {
                FixedP1.X = ((newPoint_x + FixedP1.X) < Width ? newPoint_x + FixedP1.X : Width) > 0 ? ((newPoint_x + FixedP1.X) < Width ? FixedP1.X + newPoint_x : Width) : 0;

                //y
                FixedP1.Y = ((newPoint_y + FixedP1.Y) < Height ? newPoint_y + FixedP1.Y : Height) > 0 ? ((newPoint_y + FixedP1.Y) < Height ? FixedP1.Y + newPoint_y : Height) : 0;
            }

            fusionRectChanged = true;
        }

        /// <summary>
        /// Scales the fusion rectangle about FixedP1 so that the point picked as FixedP2 follows
        /// the cursor. DiffP1P2 is FixedP2 minus FixedP1, and DiffP_Fusion[t] is FixedP1 minus
        /// corner t, both stored by LeftMouseKeyDown. The scale -(cursor - FixedP1) / DiffP1P2 is
        /// -1 with the cursor on FixedP2, which gives back the original corners. With FixedP1
        /// (100,100), FixedP2 (200,150), a corner at (300,100) and the cursor at x 300, the x scale
        /// is -2 and the new x is 100 + (-200) × (-2) = 500.
        /// </summary>
        protected void StretchFusionRect()
        {
            int t;
            float scaley, scalex;
            int x, y;

            double delta=-(cursorPosIRPreM.X - FixedP1.X);
            scalex = (float)delta/ (float)DiffP1P2.Width;
            delta=-(cursorPosIRPreM.Y - FixedP1.Y);
            scaley = (float)delta / (float)DiffP1P2.Height;

            for (t = 0; t < 4; t++)
            {
                //Position related to fixed position
                double mytrythenx= ((float)(DiffP_Fusion[t].Width) * scalex);
                x = (int)(FixedP1.X + mytrythenx);
                x = ((x) < Width ? x : Width) > 0 ? ((x) < Width ? x : Width) : 0;
                P_Fusion[t].X = x;

                y = (int)(FixedP1.Y + ((float)(DiffP_Fusion[t].Height) * scaley));

                y = ((y) < Height ? y : Height) > 0 ? ((y) < Height ? y : Height) : 0;
                P_Fusion[t].Y = y;
            }

            // FixedP2 follows the cursor so DrawFusionRectFixPoints marks the current stretch
            // point.
            FixedP2=cursorPosIRPreM;
            fusionRectChanged = true;
        }

        /// <summary>
        /// Here is the heart of VideoCanvasIR, this routine contains the secrets of mouse input
        /// </summary>
        /// <param name="ResetPoints"></param>
        protected void MouseMove(Boolean ResetPoints)
        {
            // Handles one cursor move, or with ResetPoints a cursor that left the image. Dragged
            // handles (Click) move according to their object type and the Control key; other
            // handles are hit-tested and set to Wait when the cursor is over them and their object
            // is editable in the current view, and hovered measure objects take pending wheel zoom
            // steps. Fusion corners or the skew adjustment follow on video index 0. If anything
            // changed, gripper rectangles and labels are rebuilt and the canvas is repainted.
            int i;
            Boolean needUpdatePoints = false;
            Boolean doRepaint = false;

            Boolean digital = ImagerFG != null && ImagerFG.FusionActive ? true : false;

            Point p = new Point();

            // Hit tests use the canvas cursor only when both optimisation settings are Qual, and
            // otherwise the IR cursor mapped back to canvas scale.
            if ((Conf.Main.OptimizeOvl == Optimization.Qual) && (Conf.Main.Optimize == Optimization.Qual))
            {
                p = cursorPos;
            }
            else
            {
                p = cursorPosIRPreM;
            }

            // first move measure areas (if any)

            if (EnableMouseButtons == true)
            {
                needUpdatePoints = false;
                if (!ResetPoints)
                {
                    for (i = 0; i < Points.Length; i++)
                    {
                        VideoCanvas.PaintPoint p_i;

                        p_i = Points[i];

                        // While the cursor is outside the editable area no handle changes state or
                        // moves; that area is RectVis with fusion and ResIRRect without.
                        if (digital)
                        {
                            if (!RectVis.Contains(cursorPosIR))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (!ResIRRect.Contains(cursorPosIR))
                            {
                                continue;
                            }
                        }

                        if (p_i.pmState == PointMouseState.Click)
                        {
                            needUpdatePoints = true;

                            // Control moves whole objects: both ends of a line, the whole user
                            // line (rotated and stretched when a pivot is set), or a measure
                            // object on its own or with its group.
                            if ((modifierKeys & Keys.Control) != 0)
                            {
                                switch (p_i.ObjType)
                                {
                                    case ObjectType.TempProfile:
                                    case ObjectType.LSFixLine:
                                        MoveTempProfile(i);
                                        break;
                                    case ObjectType.LSUserLine:
                                        if (PivotPointIndex >= 0)
                                        {
                                            RotateLinescannerLine(i, true);
                                        }
                                        else
                                        {
                                            MoveLinescannerLine(i);
                                        }
                                        break;
                                    case ObjectType.SelfTriggerRect:
                                    case ObjectType.MeasureObject:
                                        switch (Points[i].currentPointSelectionMode)
                                        {
                                            //not bind together, move only current point
                                            case PointSelectionMode.SingleObject:
                                                MoveMeasureRect(i);
                                                break;

                                            case PointSelectionMode.GroupObject:
                                                MoveMeasureRectGroupObject(i);
                                                break;
                                        }
                                        break;

                                    case ObjectType.ClipFormatRect:
                                        int deltaX = OldPointPos.X - OldCursorPos.X;
                                        int newX = cursorPosIR.X + deltaX;
                                        // The clipping format position keeps its grab offset and
                                        // is clamped to 0 through clippingFormatMaxPos on each
                                        // axis.
                                        p_i.P.X = ((newX < clippingFormatMaxPos.X) ? newX : clippingFormatMaxPos.X) > 0 ? ((newX < clippingFormatMaxPos.X) ? newX : clippingFormatMaxPos.X) : 0;

                                        int deltaY = OldPointPos.Y - OldCursorPos.Y;
                                        int newY = cursorPosIR.Y + deltaY;
                                        p_i.P.Y = ((newY < clippingFormatMaxPos.Y) ? newY : clippingFormatMaxPos.Y) > 0 ? ((newY < clippingFormatMaxPos.Y) ? newY : clippingFormatMaxPos.Y) : 0;
                                        break;
                                }
                            }
                            else
                            {
                                switch (p_i.ObjType)
                                {
                                    case ObjectType.TempProfile:
                                    case ObjectType.LSFixLine:
                                        MoveTempProfilePoint(i);
                                        break;

                                    case ObjectType.LSUserLine:
                                        // Without a pivot a user line point moves on its own; with
                                        // one, the line rotates about the pivot without
                                        // stretching.
                                        if (PivotPointIndex < 0)
                                        {
                                            MoveTempProfilePoint(i);
                                            continue;
                                        }
                                        RotateLinescannerLine(i, false);
                                        break;

                                    case ObjectType.SelfTriggerRect:
                                    case ObjectType.MeasureObject:
                                        MoveMeasureRectPoint(i);
                                        break;

                                    case ObjectType.ClipFormatRect:
                                        int deltaX = OldPointPos.X - OldCursorPos.X;
                                        int newX = cursorPosIR.X + deltaX;
                                        p_i.P.X = ((newX < clippingFormatMaxPos.X) ? newX : clippingFormatMaxPos.X) > 0 ? ((newX < clippingFormatMaxPos.X) ? newX : clippingFormatMaxPos.X) : 0;

                                        int deltaY = OldPointPos.Y - OldCursorPos.Y;
                                        int newY = cursorPosIR.Y + deltaY;
                                        p_i.P.Y = ((newY < clippingFormatMaxPos.Y) ? newY : clippingFormatMaxPos.Y) > 0 ? ((newY < clippingFormatMaxPos.Y) ? newY : clippingFormatMaxPos.Y) : 0;
                                        break;
                                }
                            }
                        }
                        else /* PointMouseState.None, PointMouseState.Wait */
                        {
                            ObjectType objType = p_i.ObjType;

                            Boolean isClippingFormatRect = objType == ObjectType.ClipFormatRect;

                            // Fixed temp profile line for linescanner is not parallel to sourceLine  
                            Boolean tempProfileDistinct = objType == ObjectType.LSFixLine && Conf.Linescanner.SrcOrientation != Orientation.UserLine;

                            // The clipping format rectangle, and fixed linescanner lines outside
                            // user line mode, are hit-tested with the extended gripper rectangle;
                            // all other handles use their end rectangle.
                            Rectangle endP = (isClippingFormatRect || tempProfileDistinct) ? p_i.EndP_ExtGripper : p_i.EndP;

                            if (endP.Contains(p))
                            {
                                Boolean enableMouse = false;

                                ConfigConf.LinescannerSection linescannerSec = Conf.Linescanner;

                                switch (p_i.ObjType)
                                {
                                    //typical VideoCanvas objects
                                    case ObjectType.TempProfile:
                                    case ObjectType.MeasureObject:
                                        // Measure object and profile handles are editable outside
                                        // sighting view, linescanner lines only inside it, the
                                        // self-trigger rectangle only when it is in self-triggered
                                        // mode and shown, and the clipping format rectangle only
                                        // while shown outside sighting view.
                                        enableMouse = !linescannerSightingView;

                                        switch (Points[i].currentPointSelectionMode)
                                        {
                                            case PointSelectionMode.SingleObject:
                                                // ZoomMeasureRect requires Wait, the state left by
                                                // the previous move, so a wheel step takes effect
                                                // only once the cursor already rests on the handle.
                                                if (ZoomMeasureRect(i))
                                                {
                                                    needUpdatePoints = true;
                                                }
                                                break;

                                            case PointSelectionMode.GroupObject:
                                                if (ZoomMeasureRect_GroupObject(i))
                                                {
                                                    needUpdatePoints = true;
                                                }
                                                break;
                                        }
                                        break;

                                    //Linescanner VideoCanvas objects
                                    case ObjectType.LSFixLine:
                                    case ObjectType.LSUserLine:
                                        enableMouse = linescannerSightingView;
                                        break;
                                    case ObjectType.SelfTriggerRect:
                                        enableMouse = linescannerSightingView && linescannerSec.Mode == ConfigConf.LSMode.SelfTriggered && displayOverVideo.ShowLinescannerSelfTriggerRect;
                                        break;

                                    //Clipping format rect VideoCanvas objects
                                    case ObjectType.ClipFormatRect:
                                        enableMouse = !linescannerSightingView && showClippingFormatRect;
                                        break;
                                }

                                // A handle under the cursor that is not editable in this view is
                                // set to None, so it cannot be grabbed.
                                p_i.PMState = enableMouse ? PointMouseState.Wait : PointMouseState.None;
                            }
                            else
                            {
                                p_i.PMState = PointMouseState.None;
                            }

                            // A user line point cannot become hovered while the other end of slots
                            // 11 and 12 is being dragged, so one drag never picks up both.
                            if (p_i.ObjType == ObjectType.LSUserLine)
                            {
                                //User defined line disable second point if first point is enabled.
                                switch (i)
                                {
                                    case 11:
                                        if (Points[12].pmState == PointMouseState.Click)
                                        {
                                            p_i.PMState = PointMouseState.None;
                                        }
                                        break;

                                    case 12:
                                        if (Points[11].pmState == PointMouseState.Click)
                                        {
                                            p_i.PMState = PointMouseState.None;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A reset releases every handle; any handle that was not None forces a
                    // recalculation.
                    for (i = 0; i < Points.Length; i++)
                    {
                        PaintPoint p_i;

                        p_i = Points[i];
                        if (p_i.pmState != PointMouseState.None)
                        {
                            p_i.PMState = PointMouseState.None;
                            needUpdatePoints = true;
                        }
                    }
                }

                if (needUpdatePoints)
                {
                    // Writes the moved points back to the measuring objects and configuration
                    // before anything is drawn.
                    RecalcMeasurePoints();
                }

                // and then the fusion rect

                if (VideoIndex == 0)
                {
                    // Fusion editing runs only on video index 0, with fusion on and the cursor
                    // inside the image.
                    if (digital && cursorPosIRPreM.X >= 0 && cursorPosIRPreM.Y >= 0)
                    {
                        doRepaint = false;

                        if (!adjustSkew)
                        {
                            for (i = 0; i < 4; i++)
                            {
                                if (PMState_Fusion[i] == PointMouseState.Click)
                                {
                                    doRepaint = true;

                                    if ((modifierKeys & Keys.Control) != 0)
                                    {
                                        MoveFusionRect(i);
                                    }
                                    else
                                    {
                                        MoveFusionRectPoint(i);
                                    }
                                }
                                else
                                {
                                    // A corner is hovered only when the canvas cursor is inside
                                    // its end rectangle and outside the IR image, so clicks inside
                                    // the image stay free for measure areas.
                                    PMState_Fusion[i] = EndP_Fusion[i].Contains(cursorPosIRPreM) && (!RectIR.Contains(cursorPosIRPreM)) ? PointMouseState.Wait : PointMouseState.None;
                                }
                            }
                        }
                        else
                        {
                            // In skew mode the rectangle reacts only while the button is held
                            // after a click, which LeftMouseKeyDown flags.
                            if (FusionRectDragging == true)
                            {
                                doRepaint = true;

                                switch (PMAdjustSkewState)
                                {
                                    case PointMouseAdjustSkewState.FixP1:
                                        MoveFusionRect(0);
                                        break;

                                    case PointMouseAdjustSkewState.FixP2:
                                        StretchFusionRect();
                                        break;
                                }
                            }
                        }

                        if (doRepaint == true)
                        {
                            // Writing the normalised rectangle back rebuilds RectIR, scale and
                            // offsets from the moved corners and marks them dirty, so the next
                            // Paint recalculates the measure points.
                            RectangleF newNormRect = this.NormRectIR;
                            this.NormRectIR = newNormRect;
                        }
                    }
                }
            }
            if (needUpdatePoints || doRepaint)
            {
                CalcGripperRects();
                CalcNameLocations();
                Paint();
            }
        }

        /// <summary>
        /// Starts a drag: saves every handle's position in OldP, turns the first hovered and
        /// enabled handle into Click, and records the cursor and handle positions that the move
        /// routines measure from. Shift alone instead toggles the handle's object between single
        /// and group selection, and Alt without Control on a user line point sets or clears the
        /// pivot. A click that hits no handle resets all handles to single selection. With fusion,
        /// hovered corners start dragging, or in skew adjustment a click inside the IR image steps
        /// through fixing P1 and P2.
        /// </summary>
        protected void LeftMouseKeyDown()
        {
            int i, j, tmpPointIndex;
            Boolean pointActive = false;

            for (i = 0; i < Points.Length; i++)
            {
                PaintPoint point = Points[i];

                // Writing through a ref to OldP updates the stored point itself;
                // RotateLinescannerLine computes from these saved positions.
                ref Point p = ref point.OldP;
                p = point.P;

                if (!pointActive && point.pmState == PointMouseState.Wait)
                {
                    switch (point.ObjType)
                    {
                        case ObjectType.MeasureObject:
                            ConfigConf.TDisplayOverVideo mov = displayOverVideo;
                            // Hidden grippers, hotspot and coldspot objects, and super areas
                            // cannot be grabbed; continue skips them, and a later hovered handle
                            // may be taken instead.
                            if (!mov.ShowMeasureArea || !mov.ShowMeasureAreaGrippers)
                            {
                                continue;
                            }

                            tmpPointIndex = point.idxObject;

                            if (tmpPointIndex == hotspotObject || tmpPointIndex == coldspotObject)
                            {
                                continue;
                            }

                            if (tmpPointIndex < measuring.Length)
                            {
                                if (measuring[tmpPointIndex].Mode == MeasureMode.Super)
                                {
                                    continue;
                                }
                            }
                            break;

                        case ObjectType.TempProfile:
                            // idxObject 0 is the first profile, and anything above it the second.
                            if (point.idxObject < 1)
                            {
                                if (!displayOverVideo.TempProfile[0].ShowInImage || !displayOverVideo.ShowTempProfileGrippers)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (!displayOverVideo.TempProfile[1].ShowInImage || !displayOverVideo.ShowTempProfileGrippers)
                                {
                                    continue;
                                }
                            }
                            break;

                        default:
                            break;
                    }

                    // The move routines compute each new position as cursor plus (OldPointPos
                    // minus OldCursorPos).
                    OldCursorPos = cursorPosIR;
                    OldPointPos = Points[i].P;

                    // Only Shift with no other modifier toggles selection; with other modifiers as
                    // well, the handle is clicked normally.
                    if (modifierKeys == Keys.Shift)
                    {
                        switch (point.currentPointSelectionMode)
                        {
                            //point not bind
                            case PointSelectionMode.SingleObject:
                                point.currentPointSelectionMode = PointSelectionMode.GroupObject;
                                ObjectSelctionModeCompleteEnableDisableRoutine(i, true);
                                break;

                            //currently bind
                            case PointSelectionMode.GroupObject:
                                point.currentPointSelectionMode = PointSelectionMode.SingleObject;
                                ObjectSelctionModeCompleteEnableDisableRoutine(i, false);
                                break;
                        }
                    }
                    else
                    {
                        Points[i].PMState = PointMouseState.Click;
                    }

                    if (((modifierKeys & (Keys.Control | Keys.Alt)) == Keys.Alt) && Points[i].ObjType == ObjectType.LSUserLine)
                    {
                        tmpPointIndex = PivotPointIndex;
                        // Alt on a handle while no pivot exists makes that handle the pivot, Alt
                        // on the pivot itself clears it, and Alt on another point while a pivot
                        // exists leaves the pivot unchanged.
                        if (tmpPointIndex < 0)
                        {
                            this.PivotPointIndex = i;
                        }
                        else if (tmpPointIndex == i)
                        {
                            this.PivotPointIndex = -1;
                        }
                    }

                    pointActive = true;
                }
            }

            // Clicking empty space ends every group selection.
            if (!pointActive)
            {
                for (j = 0; j < Points.Length; j++)
                {
                    Points[j].currentPointSelectionMode = PointSelectionMode.SingleObject;
                }
            }

            if (ImagerFG != null && ImagerFG.FusionActive)
            {
                //mouse down for fusion skew fine adjustment
                if (!adjustSkew)
                {
                    // Every hovered corner starts dragging, and OldCursorPos switches to the
                    // canvas cursor that MoveFusionRectPoint expects.
                    for (i = 0; i < 4; i++)
                    {
                        if (PMState_Fusion[i] == PointMouseState.Wait)
                        {
                            OldCursorPos = cursorPos;
                            OldPointPos = P_Fusion[i];
                            PMState_Fusion[i] = PointMouseState.Click;
                            FusionRectDragging = true;
                        }
                    }
                }
                else
                {
                    //implementation of fine adjustment for fusion rect
                    //the first left mouse click selects the point of fusion rect which stays and the second click selectes the second point of fusion rect
                    if (RectIR.Contains(cursorPosIRPreM))
                    {
                        switch (PMAdjustSkewState)
                        {
                            // move the fusion rect around the fixP1
                            case PointMouseAdjustSkewState.None:
                                // First click: P1 is fixed at the cursor, and the whole rectangle
                                // moves with the mouse while the button is held.
                                PMAdjustSkewState = PointMouseAdjustSkewState.FixP1;
                                FixedP1 = cursorPosIRPreM;
                                OldCursorPos = cursorPos;
                                OldPointPos = P_Fusion[0];
                                FusionRectDragging = true;
                                break;

                            // fix P1, then
                            case PointMouseAdjustSkewState.FixP1:
                                // Second click: FixedP2 is recorded, and the offsets
                                // StretchFusionRect needs are stored, P2 minus P1 and P1 minus
                                // each corner; P1 (100,100) and P2 (200,150) give DiffP1P2
                                // (100,50).
                                PMAdjustSkewState = PointMouseAdjustSkewState.FixP2;
                                FixedP2 = cursorPosIRPreM;
                                OldCursorPos = cursorPos;
                                OldPointPos = P_Fusion[0];
                                //Diff between Point at cursor backdrop and Points of fusion rect
                                Size VisFusionDiff = new Size(FixedP1);
                                Size VisFusionDiff2 = new Size(FixedP2);

                                Size TotalDiffP1_CursN= Size.Subtract(VisFusionDiff2,VisFusionDiff);
                                DiffP1P2 = TotalDiffP1_CursN;
                                Point[] pFus = P_Fusion;
                                DiffP_Fusion = new Size[pFus.Length];
                                for (int n = 0; n < P_Fusion.Length; n++)
                                {
                                    Size sz1 = new Size(P_Fusion[n]);
                                    Size sz2 = new Size(FixedP1);

                                    Size VisFusionDiff3 = Size.Subtract(sz2, sz1);
                                    DiffP_Fusion[n] = VisFusionDiff3;
                                }

                                FusionRectDragging = true;//Both points have been chosen
                                break;

                            case PointMouseAdjustSkewState.FixP2:
                                // A third click ends the adjustment; LeftMouseKeyUp also ends it
                                // on release from FixP2.
                                PMAdjustSkewState = PointMouseAdjustSkewState.None;
                                break;
                        }
                    }
                }
            }
            Paint();
        }

        /// <summary>
        /// Ends a drag: publishes pending measure area changes, returns clicked handles to Wait,
        /// clears the pivot unless the pivot itself is released with Alt held, and ends fusion
        /// dragging. If any handle was active, rectangle and ellipse areas and the self-trigger
        /// rectangle that were dragged inside out get their coordinates swapped back so corner 0 is
        /// top-left again; after a swap the points are rewritten and all handles drop to None. The
        /// canvas is then repainted.
        /// </summary>
        protected void LeftMouseKeyUp()
        {
            int i, j;
            Boolean needRecalc = false;

            // Measure area edits become visible to the owner only here, once per drag.
            if (pending_measureAreasChanged)
            {
                pending_measureAreasChanged = false;
                measureAreasChanged = true;
            }

            for (i = 0; i < Points.Length; i++)
            {
                PaintPoint point = Points[i];

                if (point.pmState != PointMouseState.None)
                {
                    needRecalc = true;
                }

                // Clicked handles go back to Wait rather than None, because the cursor is still
                // over them.
                if (point.pmState == PointMouseState.Click)
                {
                    point.PMState = PointMouseState.Wait;

                    if (Points[i].ObjType == ObjectType.LSUserLine)
                    {
                        j = PivotPointIndex;
                        if (j >= 0)
                        {
                            if (j != i || (modifierKeys & Keys.Alt) == 0)
                            {
                                PivotPointIndex = (-1);
                            }
                        }
                    }
                }
            }

            if (ImagerFG != null && ImagerFG.FusionActive)
            {
                if (!adjustSkew)
                {
                    for (i = 0; i < 4; i++)
                    {
                        if (PMState_Fusion[i] == PointMouseState.Click)
                        {
                            PMState_Fusion[i] = PointMouseState.Wait;
                            FusionRectDragging = false;
                        }
                    }
                }
                else
                {
                    // Releasing after the second skew click ends the stretch; after the first
                    // click the state stays FixP1 and the rectangle stops following the mouse.
                    if (PMAdjustSkewState == PointMouseAdjustSkewState.FixP2)
                    {
                        PMAdjustSkewState = PointMouseAdjustSkewState.None;
                    }
                    FusionRectDragging = false;
                }
            }

            if (needRecalc)
            {
                Boolean delta = false;

                if (measuring != null)
                {
                    for (i = 0; i < MPO.Length; i++)
                    {
                        VideoCanvas.PaintObject mpo = MPO[i];
                        j = mpo.Index;
                        MeasureMode mm = mpo.Mode;

                        switch (mm)
                        {
                            case MeasureMode.UserRect:
                            case MeasureMode.Ellipse:

                                // If corner 0 is at x 150 and corner 1 at x 100 after a drag, they
                                // become 100 and 150; each pair of opposite corners is checked
                                // separately.
                                if (Points[j].P.X > Points[j + 1].P.X)
                                {
                                    int temp = Points[j].P.X;
                                    Points[j].P.X = Points[j + 1].P.X;
                                    Points[j + 1].P.X = temp;
                                    delta = true;
                                }
                                if (Points[j + 3].P.X > Points[j + 2].P.X)
                                {
                                    int temp = Points[j + 3].P.X;
                                    Points[j + 3].P.X = Points[j + 2].P.X;
                                    Points[j + 2].P.X = temp;
                                    delta = true;
                                }
                                if (Points[j].P.Y > Points[j + 3].P.Y)
                                {
                                    int temp = Points[j].P.Y;
                                    Points[j].P.Y = Points[j + 3].P.Y;
                                    Points[j + 3].P.Y = temp;
                                    delta = true;
                                }
                                if (Points[j + 1].P.Y > Points[j + 2].P.Y)
                                {
                                    int temp = Points[j + 1].P.Y;
                                    Points[j + 1].P.Y = Points[j + 2].P.Y;
                                    Points[j + 2].P.Y = temp;
                                    delta = true;
                                }
                                break;
                        }
                    }
                }
                //exchange x and y coordinates for user self triggerd Rect if negative width and height is specified
                if (linescannerSightingView)
                {
                    // The self-trigger rectangle gets the same normalisation in sighting view.
                    if (Points[4].P.X > Points[5].P.X)
                    {
                        int temp = Points[4].P.X;
                        Points[4].P.X = Points[5].P.X;
                        Points[5].P.X = temp;
                        delta = true;
                    }
                    if (Points[7].P.X > Points[6].P.X)
                    {
                        int temp = Points[7].P.X;
                        Points[7].P.X = Points[6].P.X;
                        Points[6].P.X = temp;
                        delta = true;
                    }

                    if (Points[4].P.Y > Points[7].P.Y)
                    {
                        int temp = Points[4].P.Y;
                        Points[4].P.Y = Points[7].P.Y;
                        Points[7].P.Y = temp;
                        delta = true;
                    }
                    if (Points[5].P.Y > Points[6].P.Y)
                    {
                        int temp = Points[5].P.Y;
                        Points[5].P.Y = Points[6].P.Y;
                        Points[6].P.Y = temp;
                        delta = true;
                    }
                }
                if (delta)
                {
                    RecalcMeasurePoints();

                    CalcGripperRects();

                    CalcNameLocations();

                    // Resetting to None makes the next MouseMove hit-test the handles at their new
                    // places.
                    for (i = 0; i < Points.Length; i++)
                    {
                        Points[i].PMState = PointMouseState.None;
                    }
                }

                Paint();
            }
        }

        /// <summary>
        /// Writes the positions in Points back: temperature profile endpoints into the display
        /// settings, slot 8 into the clipping format position, the self-trigger rectangle and
        /// source lines into the linescanner section, and measure area points into each object's
        /// rectangle or polygon. A changed area marks its object's matrix dirty when the object is
        /// autonomous. When the filter graph reports an effective resolution and no clipping
        /// control is set, relative coordinates are updated as well. Super areas come last because
        /// their bounds depend on their members.
        /// </summary>
        protected void RecalcMeasurePoints()
        {
            int i, j;
            ConfigFile.Rect rect;
            ConfigFile.RectF rectF;
            ConfigFile.Polygon poly;

            Size effectiveResoution = ImagerFG.get_EffectiveResolutionIR(VideoIndex);

            // A zero effective resolution or an active clipping control leaves all relative
            // coordinates untouched.
            Boolean dirtyResolution = effectiveResoution != new Size(0, 0);
            dirtyResolution &= Conf.Settings.ClippingControl == null;

            //Recalc rects for temp profile
            int pointsCount = displayOverVideo.TempProfile.Length;
            TTempProfile TProf = displayOverVideo.TempProfile[0];
            if (TProf.ShowInImage)
            {
                TProf.P1 = Points[0].P;
                TProf.P2 = Points[1].P;
            }
            TProf = displayOverVideo.TempProfile[1];
            if (TProf.ShowInImage)
            {
                TProf.P1 = Points[2].P;
                TProf.P2 = Points[3].P;
            }

            if (dirtyResolution)
            {
                if (displayOverVideo.TempProfile[0].ShowInImage || displayOverVideo.TempProfile[1].ShowInImage)
                {
                    Boolean profileUpdate_ = (Conf.Settings.EventGrabber.Mode != EventGrabber.TriggerMode.Off) && Conf.Settings.EventGrabber.TempProf;

                    // Same canvas rule as DrawTemperatureProfile: index 1 while profiles are being
                    // recorded, index 0 otherwise.
                    if(profileUpdate_ == ((VideoIndex == 0) ? false : true))
                    {
                        displayOverVideo.PixelToRelative(effectiveResoution);
                    }
                }
            }

            //Recalc rect for clipping format rect
            if (showClippingFormatRect)
            {
                // Setting ClippingFormatRect also rebuilds the rectangle in canvas pixels, so the
                // drawing follows the dragged position.
                Conf.Settings.ClipFormatPos = Points[8].P;
                ClippingFormatRect = new ConfigFile.Rect(Points[8].P, clippingFormatSize);
            }

            //Recalc rect for liniescanner

            if (linescannerSightingView)
            {
                ConfigConf.LinescannerSection linescannerSec = Conf.Linescanner;
                rect = linescannerSec.SelfTriggerRect;
                rect.X = Points[4].P.X;
                rect = linescannerSec.SelfTriggerRect;
                rect.Y = Points[4].P.Y;
                rect = linescannerSec.SelfTriggerRect;
                // Width and height come from corner 6 minus the new corner 4: corners (10,20) and
                // (110,70) give a rectangle of 100 by 50.
                rect.Width = Points[6].P.X - rect.X;
                rect = linescannerSec.SelfTriggerRect;
                rect.Height = Points[6].P.Y - rect.Y;

                switch (linescannerSec.SrcOrientation)
                {
                    //horz lines
                    case Orientation.TopDown:
                    case Orientation.BottomUp:
                    //auto horz lines
                    case Orientation.AutoHorz:
                        linescannerSec.SrcFirstLine = Points[9].P.Y;
                        int y0 = linescannerSec.SrcFirstLine;
                        linescannerSec.SrcLastLine = Points[10].P.Y;
                        int y1 = linescannerSec.SrcLastLine;
                        // X of -1 and a width of ResIR.Width + 2 mark horizontal lines that reach
                        // one pixel past both sides; DrawLinescannerSourceFixedLines reads the
                        // negative X as horizontal.
                        LinescannerSourceLinesRect = new ConfigFile.Rect(-1, y0, ResIR.Width + 2, y1 - y0);
                        if (linescannerSec.SrcOrientation == Orientation.AutoHorz)
                        {
                            // In auto modes the line positions also bound the detection, stored as
                            // ushort, and LocationChanged flags the update.
                            linescannerSec.AutoDetect.MinLoc = (ushort)y0;
                            linescannerSec.AutoDetect.MaxLoc = (ushort)y1;
                            linescannerSec.AutoDetect.LocationChanged = true;
                        }
                        break;

                    //Linescanner
                    //vert lines
                    case Orientation.LeftToRight:
                    case Orientation.RightToLeft:
                    //auto vert lines
                    case Orientation.AutoVert:
                        linescannerSec.SrcFirstLine = Points[9].P.X;
                        int x0 = linescannerSec.SrcFirstLine;
                        linescannerSec.SrcLastLine = Points[10].P.X;
                        int x1 = linescannerSec.SrcLastLine;
                        LinescannerSourceLinesRect = new ConfigFile.Rect(x0, -1, x1 - x0, ResIR.Height + 2);
                        if (linescannerSec.SrcOrientation == Orientation.AutoVert)
                        {
                            linescannerSec.AutoDetect.MinLoc = (ushort)x0;
                            linescannerSec.AutoDetect.MaxLoc = (ushort)x1;
                            linescannerSec.AutoDetect.LocationChanged = true;
                        }
                        break;

                    case Orientation.UserLine:
                        PaintPoint[] tempPPointPointer = Points;
                        if (tempPPointPointer.Length > 11)
                        {
                            if (tempPPointPointer[11].ObjType == ObjectType.LSUserLine)
                            {
                                for (i = 0; i < linescannerSec.Points.Length; i++)
                                {
                                    tempPPointPointer = Points;
                                    //avoid index overflow
                                    if (i + 11 >= Points.Length)
                                    {
                                        break;
                                    }
                                    linescannerSec.Points[i] = tempPPointPointer[i + 11].P;
                                }
                                // UpdateUserLine recomputes the line from the copied control
                                // points; both are then passed to the setters, which convert them
                                // to canvas pixels.
                                linescannerSec.UpdateUserLine(Width, Height);
                                LinescannerSourceSplinePoints = linescannerSec.Points;
                                LinescannerSplinePoints = linescannerSec.UserLine;
                            }
                        }

                        break;
                }
                Size effectiveResolutionSource = ImagerFG.get_SourceResolutionIR(VideoIndex);
                // Linescanner settings are converted to relative form against the source
                // resolution, not the effective one.
                linescannerSec.PixelToRelative(effectiveResolutionSource);
            }

            //Recalc measure area points
            if (displayOverVideo.ShowMeasureArea)
            {
                if (measuring != null && MPO != null)
                {
                    pointsCount = measuring.Length;
                    // hasChanged records which objects moved in this pass so the super areas can
                    // pick that up afterwards.
                    Boolean[] hasChanged = new Boolean[pointsCount];
                    for (i = 0; i < pointsCount; i++)
                    {
                        hasChanged[i] = false;
                    }
                    for (i = 0; i < pointsCount; i++)
                    {
                        VideoCanvas.PaintObject mpo_i = MPO[i];
                        // Each canvas writes back only the objects that belong to its video index.
                        if (mpo_i.VideoIndex == VideoIndex)
                        {
                            j = mpo_i.Index;
                            switch (measuring[i].Mode)
                            {

                                case MeasureMode.Off:
                                    break;
                                case MeasureMode.UserRect:
                                case MeasureMode.Ellipse:
                                    // Corners to centre and size: (80,70) and (120,90) give centre
                                    // (100,80) and size 40 by 20, the reverse of CheckDrawing.
                                    Rectangle newRect = new Rectangle((Points[j + 1].P.X + Points[j + 0].P.X) / 2, (Points[j + 2].P.Y + Points[j].P.Y) / 2, Points[j + 1].P.X - Points[j + 0].P.X, Points[j + 2].P.Y - Points[j + 0].P.Y);
                                    if (measureRect[i].rect != newRect)
                                    {
                                        measuring[i].DirtyMatrix = measuring[i].IsAutonomous;
                                        measureRect[i].rect = newRect;
                                        hasChanged[i] = true;
                                    }
                                    break;

                                case MeasureMode.Polygon:
                                case MeasureMode.Spline:
                                    // In sighting view polygon data is left alone.
                                    if (ImagerFG.LinescannerSightingView)
                                    {
                                        break;
                                    }
                                    MeasuringObject mo = measuring[i];
                                    poly = mo.MPoly;
                                    ConfigFile.Polygon xPoly = mo.XPoly;
                                    int tempCount = MPO[i].Count;
                                    for (int k = 0; k < tempCount; k++)
                                    {
                                        if (measurePoly[i].Points[k] != Points[j + k].P)
                                        {
                                            measuring[i].DirtyMatrix = measuring[i].IsAutonomous;
                                            measurePoly[i].Points[k] = Points[j + k].P;
                                        }

                                        // Relative polygon points are updated only when the object
                                        // has a relative polygon.
                                        if ((dirtyResolution == true) && (measurePolyF[i].Points != null))
                                        {
                                            measurePolyF[i].Points[k] = Program.ToRelative(measurePoly[i].Points[k], effectiveResoution);
                                        }

                                        // XPoly mirrors the handles so DrawMeasureAreas draws the
                                        // current shape.
                                        xPoly.Points[k].X = Points[j + k].P.X;
                                        xPoly.Points[k].Y = Points[j + k].P.Y;
                                    }
                                    //update bounding rect for lowest handlers and text position
                                    Rectangle measureAreaRect;
                                    if (measuring[i].Mode == MeasureMode.Polygon)
                                    {
                                        measureAreaRect = poly.BoundsRect;
                                    }
                                    else
                                    {
                                        measureAreaRect = poly.SplineBoundsRect;
                                    }

                                    // The bounds are shifted to their centre, matching the centre
                                    // convention of measureRect.
                                    measureAreaRect.X += (measureAreaRect.Width / 2);
                                    measureAreaRect.Y += (measureAreaRect.Height / 2);

                                    if (measureRect[i].rect != measureAreaRect)
                                    {
                                        measuring[i].DirtyMatrix = measuring[i].IsAutonomous;
                                        measureRect[i].rect = measureAreaRect;
                                        hasChanged[i] = true;
                                    }
                                    break;

                                case MeasureMode.Super:
                                case MeasureMode.Matrix:
                                    break;

                                default:
                                    // Single point modes store the point as the rectangle's
                                    // location.
                                    if (measureRect[i].location != Points[j].P)
                                    {
                                        measuring[i].DirtyMatrix = measuring[i].IsAutonomous;
                                        measureRect[i].location = Points[j].P;
                                        hasChanged[i] = true;
                                    }
                                    break;
                            }
                            // Relative coordinates follow the pixel rectangle in every area mode,
                            // outside sighting view.
                            if ((dirtyResolution == true) && (!ImagerFG.LinescannerSightingView))
                            {
                                rectF = Program.ToRelative(measureRect[i], effectiveResoution);
                                measureRectF[i].X = rectF.X;
                                measureRectF[i].Y = rectF.Y;
                                measureRectF[i].Width = rectF.Width;
                                measureRectF[i].Height = rectF.Height;
                            }
                        }
                    }

                    for (i = 0; i < measuring.Length; i++)
                    {
                        if (MPO[i].VideoIndex == VideoIndex)
                        {
                            MeasuringObject mo = measuring[i];
                            if (mo.Mode == MeasureMode.Super)
                            {
                                // A super area's bounds are recomputed from its members and copied
                                // into measureRect, and its matrix goes dirty if any member moved
                                // in this pass.
                                mo.UpdateSuperAreaBoundsRect(measuring, effectiveResoution);
                                measureRect[i] = measuring[i].MRect;
                                measureRectF[i] = measuring[i].MRectF;

                                int[] a = measuring[i].Super.Areas;
                                if (a != null)
                                {
                                    for (int t = 0; t < a.Length; t++)
                                    {
                                        mo = measuring[i];
                                        mo.DirtyMatrix |= hasChanged[a[t]];
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the gripper box of slot i and, if given, a label, and returns whether anything was
        /// drawn. A handle that is neither hovered nor dragged is skipped unless forceDrawing is
        /// set. The label sits 5 pixels beside the box, on the side facing the canvas centre as
        /// judged by the cursor's half of the canvas; drawing it sets GripperLabelWasDrawn.
        /// </summary>
        protected Boolean DrawGripper(Graphics g, string str, int i, ushort PenIdx, ushort PenIdxContrast, Boolean forceDrawing)
        {
            VideoCanvas.PaintPoint p_i = Points[i];
            if (p_i.pmState == PointMouseState.None && (forceDrawing==false))
            {
                return false;
            }

            Rectangle ep = p_i.EndP;
            Size tSize = TextRenderer.MeasureText(str, TempFont);

            DrawContrastedRectangle(g, ep.Left, ep.Top, ep.Right, ep.Bottom, PenIdx, PenIdxContrast);

            if (str.Length > 0)
            {
                int y;
                // With the cursor in the upper half the label goes just inside the box top,
                // otherwise just inside its bottom.
                if (cursorPosIRPreM.Y < (Height >> 1))
                {
                    y = ep.Top + 5;
                }
                else
                {
                    y = ep.Bottom + (-5 - tSize.Height);
                }

                int x;
                if (cursorPosIRPreM.X < (Width >> 1))
                {
                    x = ep.Right + 5;
                }
                else
                {
                    x = ep.Left + (-5 - tSize.Width);
                }

                DrawContrastedTextOut(g, x, y, 1, str, TempFont, PenIdx, PenIdxContrast, (StringFormat)StringFormatDefault);
                GripperLabelWasDrawn = true;
            }
            return true;
        }

        /// <summary>
        /// Draws a linescanner line gripper only while its handle is active. For fixed lines the
        /// box slides along the line to the cursor, offset by GripperSize, so it stays under the
        /// mouse wherever the line is grabbed; the label is placed as in DrawGripper.
        /// </summary>
        protected void DrawLSLineGripper(Graphics g, string str, int i)
        {
            VideoCanvas.PaintPoint p_i = Points[i];

            if (p_i.pmState != PointMouseState.None)
            {
                Rectangle ep = p_i.EndP;

                //adjust the x values of the rectangles to cursor (for all rects with same x)
                switch (Conf.Linescanner.SrcOrientation)
                {
                    //horz lines
                    case Orientation.TopDown:
                    case Orientation.BottomUp:
                    case Orientation.AutoHorz:
                        ep.X = cursorPosIRPreM.X - GripperSize;
                        break;

                    //vert lines
                    case Orientation.LeftToRight:
                    case Orientation.RightToLeft:
                    case Orientation.AutoVert:
                        ep.Y = cursorPosIRPreM.Y - GripperSize;
                        break;

                    case Orientation.UserLine:
                        break;
                }

                Size tSize = TextRenderer.MeasureText(str, TempFont);

                DrawContrastedRectangle(g, ep.Left, ep.Top, ep.Right, ep.Bottom, 1, 5);

                if (str.Length > 0)
                {
                    int y;
                    if (cursorPosIRPreM.Y < (Height >> 1))
                    {
                        y = ep.Top + 5;
                    }
                    else
                    {
                        y = ep.Bottom + (-5 - tSize.Height);
                    }

                    int x;
                    if (cursorPosIRPreM.X < (Width >> 1))
                    {
                        x = ep.Right + 5;
                    }
                    else
                    {
                        x = ep.Left + (-5 - tSize.Width);
                    }

                    DrawContrastedTextOut(g, x, y, 1, str, TempFont, 1, 5, (StringFormat)StringFormatDefault);
                    GripperLabelWasDrawn = true;
                }
            }
        }

        /// <summary>
        /// Outlines all four fusion corner polygons once any corner is hovered or dragged.
        /// </summary>
        protected void DrawFusionRectGrippers(Graphics g)
        {
            int i;

            Boolean b = false;
            for (i = 0; i < 4; i++)
            {
                b |= PMState_Fusion[i] != PointMouseState.None;
            }
            if (b)
            {
                for (i = 0; i < 4; i++)
                {
                    DrawContrastedPolygon(g, EndPoly_Fusion[i], 0, 4);
                }
            }
        }

        /// <summary>
        /// Marks the skew fix points: P2 and P1 in FixP2, only P1 in FixP1, and nothing in None.
        /// </summary>
        protected void DrawFusionRectFixPoints(Graphics g)
        {
            switch (PMAdjustSkewState)
            {
                case PointMouseAdjustSkewState.FixP2:
                    Pen[] P_1hs = Pens;
                    DrawContrastedCornerPoint(g, FixedP2.X, FixedP2.Y, 10, P_1hs[1], P_1hs[5]);
                    String label = "P2";
                    DrawContrastedTextOut(g,FixedP2.X + 10, FixedP2.Y + 10, 1, label, TempFont, 0, 4, (StringFormat)StringFormatDefault);
                    break;

                case PointMouseAdjustSkewState.FixP1:
                    break;

                default:
                    return;
            }
            Pen[] P_1 = Pens;
            DrawContrastedCornerPoint(g, FixedP1.X, FixedP1.Y, 10, P_1[1], P_1[5]);
            String label2 = "P1";
            DrawContrastedTextOut(g, FixedP1.X + 10, FixedP1.Y + 10, 1, label2, TempFont, 0, 4, (StringFormat)StringFormatDefault);
        }

        /// <summary>
        /// Builds the reference bar's palette strip into a new bitmap stored in BmpRefBarPal. The
        /// background is filled with TransparentColor, then each pixel row (vertical bar) or column
        /// (horizontal bar) is drawn as a line in the palette entry at its position, inside margins
        /// given by offSize and topIndent. A vertical bar runs from the last entry at the top to
        /// the first at the bottom: 256 entries over 249 rows give a scale of about 1.028, row 0
        /// shows entry 255 and row 248 entry 1. With no palette only the background is drawn.
        /// </summary>
        protected void DrawRefBarPal(Size size, Boolean VertDir)
        {
            Graphics g;
            int x, z;
            int y;
            int b_l;
            int n;
            float scale;
            int n1, n2, n3, breite;

            // The margins depend on whether PreM.X is 4.
            byte offSize = PreM.X != 4 ? (byte)7 : (byte)10;
            byte topIndent = (PreM.X != 4 ? (byte)4 : (byte)5);

            // The new bitmap takes its resolution from G, and it is assigned before drawing, so
            // BmpRefBarPal holds it even when there is no palette.
            Bitmap BmpTemp = new Bitmap(size.Width, size.Height, G);
            BmpRefBarPal = BmpTemp;
            g = Graphics.FromImage(BmpTemp);

            // fill background with transparent color
            TransparentBrush.Color = TransparentColor;
            Rectangle r2 = new Rectangle(0, 0, size.Width, size.Height);
            g.FillRectangle(TransparentBrush, r2);

            if (paletteData != null)
            {
                n1 = size.Width;
                n2 = size.Height;
                n = paletteData.Length;

                if (VertDir)
                {
                    n3 = n2 - offSize;
                    scale = (float)n / (float)n3;
                    y = 0;
                    int col = topIndent;
                    if (0 < n3)
                    {
                        breite = n1 + topIndent - offSize;
                        do
                        {
                            pen.Color = paletteData[n - (int)((float)y * scale) - 1];
                            g.DrawLine(pen, topIndent, col, breite, col);
                            y++;
                            col++;
                        }
                        while (y < n3);
                    }
                }
                else
                {
                    n1 = size.Width - offSize;
                    scale = (float)n / (float)n1;
                    x = 0;
                    int row = topIndent;
                    if (0 < n1)
                    {
                        z = topIndent;
                        b_l = n2 + z - offSize;
                        do
                        {
                            // A horizontal bar runs from the first entry at the left to the last
                            // at the right.
                            pen.Color = paletteData[(int)((float)x * scale)];
                            g.DrawLine(pen, row, topIndent, row, b_l);
                            x++;
                            row++;
                        }
                        while (x < n1);
                    }
                }
            }

            if (g != null)
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Sets the suffix appended to temperature values: in delta mode a bracketed delta-ADU or
        /// delta-T resource text chosen by ShowADUs, otherwise empty.
        /// </summary>
        protected void SetDeltaTString()
        {
            DeltaTString = deltaTMode ? " (" + rm.GetString(Temperature.ShowADUs ? "fStr_DeltaADU" : "fStr_DeltaT") + ")" : "";
        }


        #endregion

        #region Mouse controlled zoom helper


        /// <summary>
        /// Applies one wheel step to a hovered measure object in single selection and returns
        /// whether its points changed. Steps run through a small state machine: the first eleven
        /// steps in one direction scale by 2 pixels, and further steps on the same point by 8.
        /// Turning the wheel the other way, or a fast state meeting another point, returns to Idle
        /// without change. Handles not in Wait, active fusion, the self-trigger rectangle or no
        /// pending wheel step leave everything as it is.
        /// </summary>
        protected Boolean ZoomMeasureRect(int i)
        {
            if (Points[i].ObjType == ObjectType.MeasureObject && measuring == null)
            {
                return false;
            }


            if (Points[i].pmState != PointMouseState.Wait)
            {
                return false;
            }

            if (ImagerFG != null && ImagerFG.FusionActive)
            {
                return false;
            }


            if (Points[i].ObjType == ObjectType.SelfTriggerRect)
            {
                return false;
            }


            switch (currentZoomStepMode)
            {
                case ZoomStepModes.ZoomStepModeUP1:
                case ZoomStepModes.ZoomStepModeUP2:
                case ZoomStepModes.ZoomStepModeUP3:
                case ZoomStepModes.ZoomStepModeUP4:
                case ZoomStepModes.ZoomStepModeUP5:
                case ZoomStepModes.ZoomStepModeUP6:
                case ZoomStepModes.ZoomStepModeUP7:
                case ZoomStepModes.ZoomStepModeUP8:
                case ZoomStepModes.ZoomStepModeUP9:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        // The next enum member is the next counted step; UP9 moves on to UP10.
                        currentZoomStepMode = currentZoomStepMode + 1;
                        return ZoomMeasureRect_ScaleUP(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;

                case ZoomStepModes.ZoomStepModeUP10:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        // The last counted step switches to the fast state and remembers the
                        // point, so only continued zooming on that point keeps the larger steps.
                        currentPointusedforZoomIndex = i;
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeUP_Fast;
                        return ZoomMeasureRect_ScaleUP(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;

                case ZoomStepModes.ZoomStepModeDOWN1:
                case ZoomStepModes.ZoomStepModeDOWN2:
                case ZoomStepModes.ZoomStepModeDOWN3:
                case ZoomStepModes.ZoomStepModeDOWN4:
                case ZoomStepModes.ZoomStepModeDOWN5:
                case ZoomStepModes.ZoomStepModeDOWN6:
                case ZoomStepModes.ZoomStepModeDOWN7:
                case ZoomStepModes.ZoomStepModeDOWN8:
                case ZoomStepModes.ZoomStepModeDOWN9:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = currentZoomStepMode + 1;
                        return ZoomMeasureRect_ScaleDOWN(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;


                case ZoomStepModes.ZoomStepModeDOWN10:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentPointusedforZoomIndex = i;
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeDOWN_FAST;
                        return ZoomMeasureRect_ScaleDOWN(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;

                case ZoomStepModes.ZoomStepModeIdle:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeUP1;
                        return ZoomMeasureRect_ScaleUP(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeDOWN1;
                        return ZoomMeasureRect_ScaleDOWN(i, 2);
                    }
                    break;

                case ZoomStepModes.ZoomStepModeDOWN_FAST:
                    if (this.currentPointusedforZoomIndex != i)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeDOWN_FAST;
                        return ZoomMeasureRect_ScaleDOWN(i, 8);
                    }
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;

                case ZoomStepModes.ZoomStepModeUP_Fast:

                    if (this.currentPointusedforZoomIndex != i)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeUP_Fast;
                        return ZoomMeasureRect_ScaleUP(i, 8);
                    }
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Enlarges a measure object about handle i by stepsize pixels. The factor is stepsize /
        /// dist + 1, where dist is the last vertex's distance from the centroid: dist 20 and
        /// stepsize 2 give 1.1, so a vertex 30 pixels right of the handle moves to 33. If any
        /// vertex would leave ResIRRect, all are restored and false is returned. For handles that
        /// are not measure objects nothing moves, yet the call still returns true and sets
        /// measureAreasChanged.
        /// </summary>
        protected Boolean ZoomMeasureRect_ScaleUP(int i, int stepsize)
        {
            int idx2 = -1, count = 0;
            float sum_x = 0, sum_y = 0;
            Boolean abortZoom;
            VideoCanvas.PaintPoint[] onTimePaintPoint;

            VideoCanvas.PaintPoint p = Points[i];

            VideoCanvas.ObjectType oType = p.ObjType;
            switch (oType)
            {
                case VideoCanvas.ObjectType.SelfTriggerRect:
                    return false;

                case VideoCanvas.ObjectType.MeasureObject:
                    {
                        VideoCanvas.PaintObject mpo_i = MPO[p.idxObject];
                        idx2 = mpo_i.Index;
                        count = mpo_i.Count;
                    }
                    break;
            }

            abortZoom = false;

            if (idx2 >= 0)
            {
                // A copy of the original points, restored if the zoom would push any vertex off
                // the image.
                onTimePaintPoint = new PaintPoint[count];
                for (int t = 0; t < count; t++)
                {
                    onTimePaintPoint[t] = new PaintPoint(ObjectType.MeasureObject);
                    onTimePaintPoint[t].P.X = Points[idx2 + t].P.X;
                    onTimePaintPoint[t].P.Y = Points[idx2 + t].P.Y;
                    sum_x += Points[idx2 + t].P.X;
                    sum_y += Points[idx2 + t].P.Y;
                }

                sum_x = sum_x / (float)count;
                sum_y = sum_y / (float)count;

                float dist_x = 0;
                float dist_y = 0;
                float dist = 0;
                float maxDist = 0;
                for (int t = 0; t < count; t++)
                {
                    dist_x = onTimePaintPoint[t].P.X;
                    dist_y = onTimePaintPoint[t].P.Y;
                    dist = (float)Math.Sqrt((Math.Pow((double)(dist_y - sum_y), 2.0)) + (Math.Pow((double)(dist_x - sum_x), 2.0)));
                    if ((double)dist > (double)maxDist)
                    {
                        maxDist = dist;
                    }
                }

                // Objects smaller than one step are not enlarged, which also keeps the factor
                // finite when all vertices coincide.
                if ((double)dist < (double)stepsize)
                {
                    return false;
                }

                float scaleFac = ((float)stepsize / (float)dist) + 1;
                float pp1_x = Points[i].P.X;
                float pp1_y = Points[i].P.Y;
                for (int t = 0; t < count; t++)
                {
                    dist_x = Points[idx2 + t].P.X;
                    dist_y = Points[idx2 + t].P.Y;
                    Points[idx2 + t].P.X = (int)(((((dist_x - pp1_x) * scaleFac) + pp1_x)));
                    Points[idx2 + t].P.Y = (int)(((((dist_y - pp1_y) * scaleFac) + pp1_y)));
                    if ((Points[idx2 + t].P.X < ResIRRect.Left) || (Points[idx2 + t].P.X > ResIRRect.Right))
                    {
                        abortZoom = true;
                    }
                    if ((Points[idx2 + t].P.Y < ResIRRect.Top) || (Points[idx2 + t].P.Y > ResIRRect.Bottom))
                    {
                        abortZoom = true;
                    }
                }

                if (abortZoom == true)
                {
                    for (int t = 0; t < count; t++)
                    {
                       Points[idx2 + t].P.X = onTimePaintPoint[t].P.X;
                       Points[idx2 + t].P.Y = onTimePaintPoint[t].P.Y;
                    }
                }
            }

            // The wheel step is used up whether or not the zoom succeeded, so one notch gives at
            // most one step.
            MouseWheelDependentZoomMode = 0;

            if (abortZoom == true)
            {
                return false;
            }

            measureAreasChanged = true;

            return true;
        }

        /// <summary>
        /// Shrinks a measure object towards handle i with factor 1 - stepsize / dist, where dist is
        /// again the last vertex's distance from the centroid; dist 20 and stepsize 2 give 0.9. A
        /// dist below twice the step is refused, which keeps the factor at 0.5 or more. Off-image
        /// results are undone as in ZoomMeasureRect_ScaleUP.
        /// </summary>
        protected Boolean ZoomMeasureRect_ScaleDOWN(int i, int stepsize)
        {
            int idx2 = -1, count = 0;
            float sum_x = 0, sum_y = 0;
            VideoCanvas.PaintPoint[] onTimePaintPoint;

            VideoCanvas.PaintPoint p = Points[i];

            VideoCanvas.ObjectType oType = p.ObjType;
            switch (oType)
            {
                case VideoCanvas.ObjectType.SelfTriggerRect:
                    return false;

                case VideoCanvas.ObjectType.MeasureObject:
                    {
                        VideoCanvas.PaintObject mpo_i = MPO[p.idxObject];
                        idx2 = mpo_i.Index;
                        count = mpo_i.Count;
                    }
                    break;
            }

            sum_x = 0;
            sum_y = 0;

            bool abortZoom = false;

            if (idx2 >= 0)
            {
                onTimePaintPoint = new PaintPoint[count];
                for (int t = 0; t < count; t++)
                {
                    onTimePaintPoint[t] = new PaintPoint(ObjectType.MeasureObject);
                    onTimePaintPoint[t].P.X = Points[idx2 + t].P.X;
                    onTimePaintPoint[t].P.Y = Points[idx2 + t].P.Y;
                    sum_x += Points[idx2 + t].P.X;
                    sum_y += Points[idx2 + t].P.Y;
                }

                sum_x = sum_x / (float)count;
                sum_y = sum_y / (float)count;

                float dist_x = 0;
                float dist_y = 0;
                float dist = 0;
                float maxDist = 0;
                for (int t = 0; t < count; t++)
                {
                    dist_x = onTimePaintPoint[t].P.X;
                    dist_y = onTimePaintPoint[t].P.Y;
                    dist = (float)Math.Sqrt((Math.Pow((double)(dist_y - sum_y), 2.0)) + (Math.Pow((double)(dist_x - sum_x), 2.0)));
                    if ((double)dist > (double)maxDist)
                    {
                        maxDist = dist;
                    }
                }

                if (dist < stepsize * 2)
                {
                    return false;
                }

                float scaleFac = 1 - ((float)stepsize / dist);
                float pp1_x = Points[i].P.X;
                float pp1_y = Points[i].P.Y;
                for (int t = 0; t < count; t++)
                {
                    dist_x = Points[idx2 + t].P.X;
                    dist_y = Points[idx2 + t].P.Y;
                    Points[idx2 + t].P.X = (int)((((dist_x - pp1_x) * scaleFac) + pp1_x));
                    Points[idx2 + t].P.Y = (int)((((dist_y - pp1_y) * scaleFac) + pp1_y));
                    if ((Points[idx2 + t].P.X < ResIRRect.Left) || (Points[idx2 + t].P.X > ResIRRect.Right))
                    {
                        abortZoom = true;
                    }
                    if ((Points[idx2 + t].P.Y < ResIRRect.Top) || (Points[idx2 + t].P.Y > ResIRRect.Bottom))
                    {
                        abortZoom = true;
                    }
                }

                if (abortZoom == true)
                {
                    for (int t = 0; t < count; t++)
                    {
                        Points[idx2 + t].P.X = onTimePaintPoint[t].P.X;
                        Points[idx2 + t].P.Y = onTimePaintPoint[t].P.Y;
                    }
                }
            }

            MouseWheelDependentZoomMode = 0;

            if (abortZoom == true)
            {
                return false;
            }

            measureAreasChanged = true;

            return true;
        }

        /// <summary>
        /// Same wheel state machine as ZoomMeasureRect, but for objects in group selection each
        /// step goes to ZoomMeasureRect_ScaleUP_GroupObject or
        /// ZoomMeasureRect_ScaleDOWN_GroupObject.
        /// </summary>
        protected Boolean ZoomMeasureRect_GroupObject(int i)
        {
            if (Points[i].ObjType == ObjectType.MeasureObject && measuring == null)
            {
                return false;
            }


            if (Points[i].pmState != PointMouseState.Wait)
            {
                return false;
            }

            if (ImagerFG != null && ImagerFG.FusionActive)
            {
                return false;
            }


            if (Points[i].ObjType == ObjectType.SelfTriggerRect)
            {
                return false;
            }

            switch (currentZoomStepMode)
            {
                case ZoomStepModes.ZoomStepModeUP1:
                case ZoomStepModes.ZoomStepModeUP2:
                case ZoomStepModes.ZoomStepModeUP3:
                case ZoomStepModes.ZoomStepModeUP4:
                case ZoomStepModes.ZoomStepModeUP5:
                case ZoomStepModes.ZoomStepModeUP6:
                case ZoomStepModes.ZoomStepModeUP7:
                case ZoomStepModes.ZoomStepModeUP8:
                case ZoomStepModes.ZoomStepModeUP9:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = currentZoomStepMode + 1;
                        return ZoomMeasureRect_ScaleUP_GroupObject(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;

                case ZoomStepModes.ZoomStepModeUP10:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentPointusedforZoomIndex = i;
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeUP_Fast;
                        return ZoomMeasureRect_ScaleUP_GroupObject(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;

                case ZoomStepModes.ZoomStepModeDOWN1:
                case ZoomStepModes.ZoomStepModeDOWN2:
                case ZoomStepModes.ZoomStepModeDOWN3:
                case ZoomStepModes.ZoomStepModeDOWN4:
                case ZoomStepModes.ZoomStepModeDOWN5:
                case ZoomStepModes.ZoomStepModeDOWN6:
                case ZoomStepModes.ZoomStepModeDOWN7:
                case ZoomStepModes.ZoomStepModeDOWN8:
                case ZoomStepModes.ZoomStepModeDOWN9:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = currentZoomStepMode + 1;
                        return ZoomMeasureRect_ScaleDOWN_GroupObject(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;


                case ZoomStepModes.ZoomStepModeDOWN10:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentPointusedforZoomIndex = i;
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeDOWN_FAST;
                        return ZoomMeasureRect_ScaleDOWN_GroupObject(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;

                case ZoomStepModes.ZoomStepModeIdle:
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeUP1;
                        return ZoomMeasureRect_ScaleUP_GroupObject(i, 2);
                    }
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeDOWN1;
                        return ZoomMeasureRect_ScaleDOWN_GroupObject(i, 2);
                    }
                    break;

                case ZoomStepModes.ZoomStepModeDOWN_FAST:
                    if (this.currentPointusedforZoomIndex != i)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeDOWN_FAST;
                        return ZoomMeasureRect_ScaleDOWN_GroupObject(i, 8);
                    }
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;

                case ZoomStepModes.ZoomStepModeUP_Fast:

                    if (this.currentPointusedforZoomIndex != i)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    if (MouseWheelDependentZoomMode == 0)
                        return false;
                    else if (MouseWheelDependentZoomMode > 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeUP_Fast;
                        return ZoomMeasureRect_ScaleUP_GroupObject(i, 8);
                    }
                    else if (MouseWheelDependentZoomMode < 0)
                    {
                        currentZoomStepMode = ZoomStepModes.ZoomStepModeIdle;
                        return false;
                    }
                    break;
            }

            return false;
        }




        /// <summary>
        /// Sets every handle of the measure object that owns slot i to group or single selection.
        /// For other handle types count stays 0 and nothing changes, and the self-trigger rectangle
        /// returns at once.
        /// </summary>
        protected void ObjectSelctionModeCompleteEnableDisableRoutine(int i, Boolean EnableGroupSelection)
        {
            int idx = -1, count = 0;
            VideoCanvas.PaintObject mpo_i;

            VideoCanvas.PaintPoint p = Points[i];

            VideoCanvas.ObjectType oType = p.ObjType;
            switch (oType)
            {
                case VideoCanvas.ObjectType.SelfTriggerRect:
                    return;

                case VideoCanvas.ObjectType.MeasureObject:
                    {
                        mpo_i = MPO[p.idxObject];
                        idx = mpo_i.Index;
                        count = mpo_i.Count;
                    }
                    break;
            }

            if (EnableGroupSelection == true)
            {
                for (int t = 0; t < count; t++)
                {
                    Points[t + idx].currentPointSelectionMode = VideoCanvas.PointSelectionMode.GroupObject;
                }
            }
            else
            {
                for (int t = 0; t < count; t++)
                {
                    Points[t + idx].currentPointSelectionMode = VideoCanvas.PointSelectionMode.SingleObject;
                }
            }
        }


        /// <summary>
        /// Draws the rhombus that marks group selection inside the end rectangle of handle i.
        /// </summary>
        protected void DrawGroupSelectionSign(Graphics g, int i, ushort PenIdx, ushort PenIdxContrast)
        {
            Rectangle ep = Points[i].EndP;
            DrawContrastedRhombus(g, ep.Left, ep.Top, ep.Right, ep.Bottom, PenIdx, PenIdxContrast);
        }

        #endregion Mouse controlled zoom helper

        /// <summary>
        /// Loads the logo and picks the frame that best fits the canvas. A frame must be at least
        /// 5/16 of the canvas width and 5/36 of its height, for example 200 by 66 on 640 by 480;
        /// among those, a frame is taken when its width or height is not larger than the best so
        /// far. If no frame meets the minimum, a frame larger in either dimension than the best so
        /// far is taken, starting from zero. The logo stays null when switched off or without
        /// frames.
        /// </summary>
        protected void LoadCorporateLogo()
        {
            if (displayOverVideo.ShowCorporateLogo)
            {
                Corporate.CorporateInfo ci = new Corporate.CorporateInfo();
                CorporateLogo = ci.Logo;

                int maxW = Width;
                int maxH = Height;
                int minW = maxW * 5 / 16;
                int minH = maxH * 5 / 36;

                int bestIndex = -1;
                int bestW = maxW;
                int bestH = maxH;

                if (CorporateLogo != null && CorporateLogo.FrameDimensionsList != null && CorporateLogo.FrameDimensionsList.Length > 0)
                {
                    // Frames are counted along the image's first frame dimension.
                    FrameDimension fd = new FrameDimension(CorporateLogo.FrameDimensionsList[0]);
                    int frameCount = CorporateLogo.GetFrameCount(fd);
                    for (int i = 0; i < frameCount; i++)
                    {
                        CorporateLogo.SelectActiveFrame(fd, i);
                        if (CorporateLogo.Width >= minW && CorporateLogo.Height >= minH)
                        {
                            if (CorporateLogo.Width <= bestW || CorporateLogo.Height <= bestH)
                            {
                                bestW = CorporateLogo.Width;
                                bestH = CorporateLogo.Height;
                                bestIndex = i;
                            }
                        }
                    }

                    // The fallback starts from a zero size, so the first frame is always taken and
                    // later ones replace it when larger in either dimension.
                    if (bestIndex < 0)
                    {
                        bestW = 0;
                        bestH = 0;
                        for (int i = 0; i < frameCount; i++)
                        {
                            CorporateLogo.SelectActiveFrame(fd, i);
                            if (CorporateLogo.Width > bestW || CorporateLogo.Height > bestH)
                            {
                                bestW = CorporateLogo.Width;
                                bestH = CorporateLogo.Height;
                                bestIndex = i;
                            }
                        }
                    }

                    if (bestIndex >= 0)
                    {
                        // The chosen frame is left active, so later uses of CorporateLogo see only
                        // that frame.
                        CorporateLogo.SelectActiveFrame(fd, bestIndex);
                        return;
                    }
                }
            }
            CorporateLogo = null;
        }

        /// <summary>
        /// Recolours the logo to Colors[0]: every pixel with nonzero alpha keeps its alpha and
        /// takes the colour's RGB, so 0x80123456 with white becomes 0x80FFFFFF. Pixels are read and
        /// written as 32-bit values between LockBits and UnlockBits, and fully transparent pixels
        /// stay as they were.
        /// </summary>
        protected void UpdateCorporateLogoColor()
        {
            if (displayOverVideo.ShowCorporateLogo)
            {
                if (CorporateLogo != null)
                {
                    Rectangle r = new Rectangle(0, 0, CorporateLogo.Width, CorporateLogo.Height);
                    BitmapData bmpData = CorporateLogo.LockBits(r, ImageLockMode.ReadWrite, CorporateLogo.PixelFormat);
                    // Get Pointer for corporate logo image
                    IntPtr scan0 = bmpData.Scan0;
                    // Copy image to array
                    int LogoW = CorporateLogo.Width * 4;
                    int stride = bmpData.Stride - LogoW;
                    int len = stride + CorporateLogo.Width;
                    int[] arr = new int[CorporateLogo.Height * len];
                    Marshal.Copy(scan0, arr, 0, arr.Length);

                    // The mask for the Colors
                    int maskRGB = Colors[0].ToArgb() & 0xffffff;
                    // The alpha mask is written with unchecked because 0xff000000 does not fit a
                    // signed int.
                    int alphaMask = unchecked((int)0xff000000);
                    int sourceValue;
                    for (int p = 0; p < arr.Length; p++)
                    {
                        // First get Value from Array
                        sourceValue = arr[p];
                        // Only if alpha channell is not 0
                        if ((sourceValue & alphaMask) != 0)
                        {
                            // Write new value to array
                            arr[p] = (sourceValue & alphaMask) | maskRGB;
                        }
                    }
                    // Update image
                    Marshal.Copy(arr, 0, scan0, arr.Length);
                    // Unlock Bits
                    CorporateLogo.UnlockBits(bmpData);
                }
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Installs the measure objects, outside sighting view only. Each object reserves slots in
        /// Points from 11 on: 4 for rectangle, ellipse and super, the polygon's point count for
        /// polygon and spline, none for matrix (whose MPO index is -1), and 1 otherwise. A
        /// rectangle, a point and a five-point polygon take 11 to 14, 15 and 16 to 20, so Points
        /// ends with 21 slots. Every slot from 11 becomes a new handle linked to its object, the
        /// per-object arrays are rebuilt, and CheckDrawing then fills in the positions.
        /// </summary>
        public MeasuringObject[] MObjects
        {
            set
            {
                if (!linescannerSightingView)
                {
                    // The user line data is dropped because slots from 11 now belong to measure
                    // objects.
                    linescannerSourceSplinePoints = null;
                    linescannerSplinePoints = null;
                    Array.Resize(ref MPO, value.Length);

                    int index = 11;
                    for (int i = 0; i < value.Length; i++)
                    {
                        MeasuringObject mo = value[i];
                        int count;
                        switch (mo.Mode)
                        {
                            case MeasureMode.UserRect:
                            case MeasureMode.Ellipse:
                            case MeasureMode.Super:
                                count = 4;
                                break;
                            case MeasureMode.Polygon:
                            case MeasureMode.Spline:
                                count = mo.MPoly.Count;
                                break;
                            case MeasureMode.Matrix:
                                count = 0;
                                break;
                            default:
                                count = 1;
                                break;
                        }

                        MPO[i] = new VideoCanvas.PaintObject(count != 0 ? index : -1, count, value[i].Mode);
                        // The video index follows the object's SecondaryObject flag, like the
                        // canvas test in DrawMeasureAreas.
                        MPO[i].VideoIndex = value[i].SecondaryObject ? 1 : 0;
                        index += count;
                    }

                    // Slots 0 to 10 keep their handles; only the measure part is replaced, which
                    // also resets its mouse states.
                    Array.Resize(ref Points, index);
                    for (int i = 11; i < Points.Length; i++)
                    {
                        Points[i] = new VideoCanvas.PaintPoint(ObjectType.MeasureObject);
                    }

                    for (int i = 0; i < MPO.Length; i++)
                    {
                        for (int k = 0; k < MPO[i].Count; k++)
                        {
                            Points[MPO[i].Index + k].idxObject = i;
                        }
                    }

                    measuring = new MeasuringObject[value.Length];
                    measureRect = new ConfigFile.Rect[value.Length];
                    measureRectF = new ConfigFile.RectF[value.Length];
                    measurePoly = new ConfigFile.Polygon[value.Length];
                    measurePolyF = new ConfigFile.PolygonF[value.Length];
                    for (int i = 0; i < value.Length; i++)
                    {
                        measuring[i] = value[i];
                        measureRect[i] = measuring[i].MRect;
                        measureRectF[i] = measuring[i].MRectF;
                        measurePoly[i] = measuring[i].MPoly;
                        measurePolyF[i] = measuring[i].MPolyF;
                        // XPoly is a separate polygon built from MPoly for drawing;
                        // RecalcMeasurePoints keeps it in step with the handles.
                        measuring[i].XPoly = new ConfigFile.Polygon(measuring[i].MPoly);
                        measuring[i].Super = value[i].Super;
                    }

                    UpdateStandardMeasuringObject();
                    CheckDrawing();
                }
            }
        }

        /// <summary>
        /// Copies the calculated objects into a new array, then refreshes the standard object and
        /// the drawing state.
        /// </summary>
        public CalculatedObject[] CObjects
        {
            set
            {
                calculated = new CalculatedObject[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    calculated[i] = value[i];
                }
                UpdateStandardMeasuringObject();
                CheckDrawing();
            }
        }

        /// <summary>
        /// Showing or hiding the rectangle changes what Paint draws and whether slot 8 is copied,
        /// so CheckDrawing runs.
        /// </summary>
        public bool ShowClippingFormatRect
        {
            get { return showClippingFormatRect; }
            set
            {
                showClippingFormatRect = value;
                CheckDrawing();
            }
        }

        public Point ClippingFormatMaxPosition
        {
            get { return clippingFormatMaxPos; }
            set { clippingFormatMaxPos = value; }
        }

        /// <summary>
        /// Takes the rectangle in IR pixels, keeps it for the getter, and converts it to canvas
        /// pixels: in performance mode by multiplying with gX and gY, otherwise through XS_UL and
        /// YS_UL. Negative coordinates pass through unscaled. With gX 2, X 10 and width 50,
        /// performance mode gives X 20 and width 100.
        /// </summary>
        public ConfigFile.Rect ClippingFormatRect
        {
            set
            {
                clippingFormatPos = new Point(value.X, value.Y);
                clippingFormatSize = new Size(value.Width, value.Height);
                clippingFormatRect = new ConfigFile.Rect();

                if (Conf.Main.OptimizeOvl == Optimization.Perf)
                {
                    clippingFormatRect.X = value.X < 0 ? value.X : (int)((double)gX * value.X);
                    clippingFormatRect.Y = value.Y < 0 ? value.Y : (int)((double)gY * value.Y);
                    clippingFormatRect.Width = (int)((double)(value.X + value.Width) * gX) - clippingFormatRect.X;
                    clippingFormatRect.Height = (int)((double)(value.Y + value.Height) * gY) - clippingFormatRect.Y;
                }
                else
                {
                    clippingFormatRect.X = value.X < 0 ? value.X : XS_UL(value.X);
                    clippingFormatRect.Y = value.Y < 0 ? value.Y : YS_UL(value.Y);
                    int right = value.X < 0 ? value.Width + value.X : XS_UL(value.Width + value.X);
                    clippingFormatRect.Width = right - clippingFormatRect.X;
                    int bottom = value.Y < 0 ? value.Height + value.Y : YS_UL(value.Height + value.Y);
                    clippingFormatRect.Height = bottom - clippingFormatRect.Y;
                }
                CheckDrawing();
            }
            get
            {
                return new ConfigFile.Rect(clippingFormatPos, clippingFormatSize);
            }
        }

        public String ClippingFormatText
        {
            get { return clippingFormatText; }
            set { clippingFormatText = value; }
        }

        /// <summary>
        /// In sighting view, drops the measure objects and resizes Points to 11 plus the control
        /// point count. Slots from 11 keep existing user line handles or get new ones, take the IR
        /// positions, and the canvas positions are stored in linescannerSourceSplinePoints. Outside
        /// sighting view the value is ignored.
        /// </summary>
        public Point[] LinescannerSourceSplinePoints
        {
            set
            {
                if (linescannerSightingView)
                {
                    // Measure objects and user line points share the slots from 11 on, so the
                    // objects must go before the slots are reused.
                    measuring = null;
                    MPO = null;
                    Array.Resize(ref Points, value.Length + 11);
                    linescannerSourceSplinePoints = new Point[value.Length];
                    for (int i = 0; i < value.Length; i++)
                    {
                        int n = i + 11;
                        if (Points[n] == null || Points[n].ObjType != ObjectType.LSUserLine)
                        {
                            Points[n] = new VideoCanvas.PaintPoint(ObjectType.LSUserLine);
                        }
                        Points[n].P = value[i];
                        Points[n].idxObject = i;
                        linescannerSourceSplinePoints[i] = PointS(value[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the computed user line in canvas pixels through PointSF.
        /// </summary>
        public PointF[] LinescannerSplinePoints
        {
            set
            {
                linescannerSplinePoints = new Point[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    linescannerSplinePoints[i] = PointSF(value[i]);
                }
            }
        }

        /// <summary>
        /// Converts the source line band to canvas pixels in the same way as ClippingFormatRect,
        /// keeping a negative X or Y as the horizontal or vertical mark.
        /// </summary>
        public ConfigFile.Rect LinescannerSourceLinesRect
        {
            set
            {
                linescannerSourceLinesRect = new ConfigFile.Rect();

                if (Conf.Main.OptimizeOvl == Optimization.Perf)
                {
                    linescannerSourceLinesRect.X = value.X < 0 ? value.X : (int)((double)gX * value.X);
                    linescannerSourceLinesRect.Y = value.Y < 0 ? value.Y : (int)((double)gY * value.Y);
                    linescannerSourceLinesRect.Width = (int)((double)(value.Width + value.X) * gX) - linescannerSourceLinesRect.X;
                    linescannerSourceLinesRect.Height = (int)((double)(value.Height + value.Y) * gY) - linescannerSourceLinesRect.Y;
                }
                else
                {
                    linescannerSourceLinesRect.X = value.X < 0 ? value.X : XS_UL(value.X);
                    linescannerSourceLinesRect.Y = value.Y < 0 ? value.Y : YS_UL(value.Y);
                    int right = value.X < 0 ? value.Width + value.X : XS_UL(value.Width + value.X);
                    linescannerSourceLinesRect.Width = right - linescannerSourceLinesRect.X;
                    int bottom = value.Y < 0 ? value.Height + value.Y : YS_UL(value.Height + value.Y);
                    linescannerSourceLinesRect.Height = bottom - linescannerSourceLinesRect.Y;
                }
                CheckDrawing();
            }
        }

        /// <summary>
        /// Switching the view changes which items are drawn and handled, so CheckDrawing runs.
        /// </summary>
        public bool LinescannerSightingView
        {
            get { return linescannerSightingView; }
            set
            {
                linescannerSightingView = value;
                CheckDrawing();
            }
        }

        /// <summary>
        /// Also rebuilds the delta suffix, which names ADUs or degrees.
        /// </summary>
        public bool ShowADUs
        {
            set
            {
                Temperature.ShowADUs = value;
                SetDeltaTString();
            }
            get { return Temperature.ShowADUs; }
        }

        public short Decimal
        {
            set
            {
                Temperature.Decimal = value;
                SetDeltaTString();
            }
            get { return Temperature.Decimal; }
        }

        public TUnit Unit
        {
            get { return Temperature.Unit; }
            set { Temperature.Unit = value; }
        }

        /// <summary>
        /// Difference output stays on while either delta mode or a difference-type standard object
        /// is active.
        /// </summary>
        public bool DeltaTMode
        {
            get { return deltaTMode; }
            set
            {
                deltaTMode = value;
                Temperature.IsDifference = (isDelta || value);
                SetDeltaTString();
            }
        }

        public float TempAtCursor
        {
            get { return tempAtCursor; }
            set { tempAtCursor = value; }
        }

        public float TempAtMeasureArea
        {
            get { return tempAtMeasureArea; }
            set { tempAtMeasureArea = value; }
        }

        /// <summary>
        /// The getter hands out a new Range built from the stored one. The setter casts to object
        /// so the null checks compare references instead of using Range's operators; a null value
        /// is ignored, and an unchanged one is not passed to the formatter.
        /// </summary>
        public DordeLio.Range TempRange
        {
            get { return new DordeLio.Range(tempRange); }
            set
            {
                if ((object)value != null)
                {
                    if ((object)tempRange == null || tempRange != value)
                    {
                        tempRange = value;
                        Temperature.TempRange = value;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the temperature mode notice that Paint writes in the four corners on or off.
        /// </summary>
        public bool TemperatureMode
        {
            get { return temperatureMode; }
            set
            {
                if (temperatureMode != value)
                {
                    temperatureMode = value;
                }
            }
        }

        /// <summary>
        /// Only a real change redraws the bar with DrawRefBar(false).
        /// </summary>
        public float MinRangeTemp
        {
            get { return minRangeTemp; }
            set
            {
                if (minRangeTemp != value)
                {
                    minRangeTemp = value;
                    DrawRefBar(false);
                }
            }
        }

        public float MaxRangeTemp
        {
            get { return maxRangeTemp; }
            set
            {
                if (maxRangeTemp != value)
                {
                    maxRangeTemp = value;
                    DrawRefBar(false);
                }
            }
        }

        /// <summary>
        /// Takes the cursor in canvas pixels and returns it in IR pixels. The setter maps it into
        /// the zoomed part of the video: a zoom rectangle (80,60,320,240) on a 640 by 480 image,
        /// with PointIR giving (320,240), yields the IR cursor (240,180). The value (-1000,-1000)
        /// is the one that resets all handles through MouseMove(true).
        /// </summary>
        public Point CursorPos
        {
            get { return cursorPosIR; }
            set
            {
                // Nothing happens, including no MouseMove, when the IR cursor value is unchanged
                // and the wheel has not turned, or no IR video rectangle has been set yet.
                if ((cursorPosIR != value || MouseWheelDependentZoomMode != 0) && videoRectIR != null)
                {
                    cursorPos = value;

                    // Any other value is a position on the canvas and runs a normal mouse move.
                    if (value != new Point(-1000, -1000))
                    {
                        cursorPosIR = PointIR(value);
                        if (RectVideoZoom.Width > 0 && RectVideoZoom.Height > 0 && ResIR.Width != 0 && ResIR.Height != 0)
                        {
                            cursorPosIR.X = RectVideoZoom.Width * cursorPosIR.X / ResIR.Width;
                            cursorPosIR.X = RectVideoZoom.Left + cursorPosIR.X;
                            cursorPosIR.Y = RectVideoZoom.Height * cursorPosIR.Y / ResIR.Height;
                            cursorPosIR.Y = RectVideoZoom.Top + cursorPosIR.Y;
                            // The canvas position goes the same way into the overlay, which is
                            // zoomed with the video.
                            cursorPos = new Point((RectVideoZoom.Left * Width + value.X * RectVideoZoom.Width) / ResIR.Width,
                                (RectVideoZoom.Top * Height + value.Y * RectVideoZoom.Height) / ResIR.Height);
                        }
                        // The IR position goes back to canvas scale for hit tests against grippers
                        // and fusion corners.
                        cursorPosIRPreM = PointS_UL(cursorPosIR);
                        MouseMove(false);
                    }
                    else
                    {
                        cursorPosIR = value;
                        cursorPosIRPreM = value;
                        MouseMove(true);
                    }
                }
            }
        }

        public Keys ModifierKeys
        {
            get { return modifierKeys; }
            set { modifierKeys = value; }
        }

        /// <summary>
        /// A change of the left button alone calls LeftMouseKeyDown (only while mouse buttons are
        /// enabled) or, on release, LeftMouseKeyUp; other button changes are only stored.
        /// </summary>
        public MouseButtons MouseButtons
        {
            get { return mouseButtons; }
            set
            {
                MouseButtons old = mouseButtons;
                if (old != value)
                {
                    // The new state is stored after the handler runs, so the handlers still see
                    // the old buttons.
                    if (EnableMouseButtons && old != MouseButtons.Left && value == MouseButtons.Left)
                    {
                        LeftMouseKeyDown();
                    }
                    else if (old == MouseButtons.Left && value != MouseButtons.Left)
                    {
                        LeftMouseKeyUp();
                    }
                    mouseButtons = value;
                }
            }
        }

        /// <summary>
        /// Set by edits on this canvas; the owner reads and resets it.
        /// </summary>
        public bool MeasureAreasChanged
        {
            get { return measureAreasChanged; }
            set { measureAreasChanged = value; }
        }

        public bool FusionRectChanged
        {
            get { return fusionRectChanged; }
            set { fusionRectChanged = value; }
        }

        /// <summary>
        /// Changing the mode restarts the skew adjustment at None.
        /// </summary>
        public bool AdjustSkew
        {
            get { return adjustSkew; }
            set
            {
                adjustSkew = value;
                PMAdjustSkewState = PointMouseAdjustSkewState.None;
            }
        }

        public ValueType VideoZoomRect
        {
            get { return RectVideoZoom; }
            set { RectVideoZoom = (Rectangle)value; }
        }

        /// <summary>
        /// The IR image on the canvas as fractions of canvas width and height. The getter reads the
        /// fusion corners, so corners (64,48), (576,48) and (576,432) on 640 by 480 give
        /// (0.1,0.1,0.8,0.8). The setter reverses this and sets gX to r.Width / ResIR.Width, oX to
        /// r.X and the Middst offsets half a scaled pixel further; with ResIR 320 by 240 that gives
        /// gX 1.6, oX 64 and oX_Middst 64.8.
        /// </summary>
        public RectangleF NormRectIR
        {
            get
            {
                int top = P_Fusion[0].Y < P_Fusion[3].Y ? P_Fusion[0].Y : P_Fusion[3].Y;
                int left = P_Fusion[0].X < P_Fusion[1].X ? P_Fusion[0].X : P_Fusion[1].X;
                float w = Width;
                return new RectangleF((float)left / w, (float)top / (float)Height, (float)Math.Abs(P_Fusion[1].X - P_Fusion[0].X) / w, (float)Math.Abs(P_Fusion[2].Y - P_Fusion[0].Y) / (float)Height);
            }
            set
            {
                // The IR image fills the normalised rectangle of the canvas: the fusion corners and
                // the IR to screen scale and offsets follow from it.
                Rectangle r = new Rectangle((int)(value.X * Width), (int)(value.Y * Height), (int)(value.Width * Width), (int)(value.Height * Height));
                P_Fusion[0] = new Point(r.Left, r.Top);
                P_Fusion[1] = new Point(r.Right, r.Top);
                P_Fusion[2] = new Point(r.Right, r.Bottom);
                P_Fusion[3] = new Point(r.Left, r.Bottom);
                RectIR = r;
                // With no IR resolution yet, the corners and RectIR are set but scale and offsets
                // keep their old values.
                if (ResIR.Width > 0 && ResIR.Height > 0)
                {
                    gX = (float)r.Width / ResIR.Width;
                    gY = (float)r.Height / ResIR.Height;
                    oX = r.X;
                    oY = r.Y;
                    oX_Middst = oX + gX * 0.5f;
                    oY_Middst = oY + gY * 0.5f;
                    PP = new PointF(gX, gY);
                }
                // Paint sees this flag and runs RecalcMeasurePoints before its next drawing.
                NormRectIR_Dirty = true;
            }
        }

        /// <summary>
        /// A new index refreshes the mode text and the delta state; setting the same index does
        /// nothing.
        /// </summary>
        public int StandardMeasuringObject
        {
            get { return standardMeasuringObject; }
            set
            {
                if (standardMeasuringObject != value)
                {
                    standardMeasuringObject = value;
                    UpdateStandardMeasuringObject();
                }
            }
        }

        /// <summary>
        /// A change moves the object's area to or from the hotspot, so CheckDrawing recomputes its
        /// handles.
        /// </summary>
        public int HotSpotObject
        {
            get { return hotspotObject; }
            set
            {
                if (hotspotObject != value)
                {
                    hotspotObject = value;
                    CheckDrawing();
                }
            }
        }

        public int ColdSpotObject
        {
            get { return coldspotObject; }
            set
            {
                if (coldspotObject != value)
                {
                    coldspotObject = value;
                    CheckDrawing();
                }
            }
        }

        /// <summary>
        /// A new spot position moves the handles of the hotspot object in CheckDrawing.
        /// </summary>
        public Point HotSpot
        {
            get { return hotspot; }
            set
            {
                if (hotspot != value)
                {
                    hotspot = value;
                    CheckDrawing();
                }
            }
        }

        public Point ColdSpot
        {
            get { return coldspot; }
            set
            {
                if (coldspot != value)
                {
                    coldspot = value;
                    CheckDrawing();
                }
            }
        }

        /// <summary>
        /// Compares element by element; only a different palette triggers CheckDrawing and a full
        /// redraw of the reference bar.
        /// </summary>
        public Color[] PaletteData
        {
            get { return paletteData; }
            set
            {
                Boolean changed = paletteData == null || value.Length != paletteData.Length;
                if (!changed)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (value[i] != paletteData[i])
                        {
                            changed = true;
                            break;
                        }
                    }
                }
                if (changed)
                {
                    paletteData = value;
                    CheckDrawing();
                    DrawRefBar(true);
                }
            }
        }

        public DordeLio.FilterGraph.LSSlit[] LinescannerSlit
        {
            get { return slit; }
        }

        /// <summary>
        /// A null value is ignored, and an equal array does not trigger CheckDrawing.
        /// </summary>
        public Point[] LinescannerSlitCenterline
        {
            get { return LSSlitCenterline; }
            set
            {
                if (value != null)
                {
                    Boolean changed = LSSlitCenterline == null || value.Length != LSSlitCenterline.Length;
                    if (!changed)
                    {
                        for (int i = 0; i < value.Length; i++)
                        {
                            if (value[i] != LSSlitCenterline[i])
                            {
                                changed = true;
                                break;
                            }
                        }
                    }
                    if (changed)
                    {
                        LSSlitCenterline = value;
                        CheckDrawing();
                    }
                }
            }
        }

        public ValueType VideoRectIR
        {
            get { return videoRectIR; }
            set { videoRectIR = value; }
        }

        public DateTime TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        public String NMEAString
        {
            get { return nmeaString; }
            set { nmeaString = value; }
        }

        /// <summary>
        /// Selects the polygon point that DrawMeasureAreas draws with a cross.
        /// </summary>
        public int PolygonPointSelected_IdxMeasureObject
        {
            get { return PolygonPointSelected_idxMeasureObject; }
            set
            {
                PolygonPointSelected_idxMeasureObject = value;
                CheckDrawing();
            }
        }

        public int PolygonPointSelected_IdxPoint
        {
            get { return PolygonPointSelected_idxPoint; }
            set
            {
                PolygonPointSelected_idxPoint = value;
                CheckDrawing();
            }
        }

        public Size Resolution
        {
            get { return new Size(Width, Height); }
        }

        public Rectangle IRRect
        {
            get { return RectIR; }
        }

        /// <summary>
        /// Turns an absolute wheel position into a direction for the next zoom step: a drop sets 1,
        /// which enlarges, a rise sets -1, which shrinks, and no change sets 0. A pending direction
        /// also lets the CursorPos setter run MouseMove when the cursor has not moved, and a zoom
        /// step resets it to 0.
        /// </summary>
        public int MouseWheelPosition
        {
            get { return OldMouseWheelPosition; }
            set
            {
                MouseWheelDependentZoomMode = 0;
                if (OldMouseWheelPosition > value)
                {
                    MouseWheelDependentZoomMode = 1;
                }
                if (OldMouseWheelPosition < value)
                {
                    MouseWheelDependentZoomMode = -1;
                }
                OldMouseWheelPosition = value;
            }
        }

        #endregion
    }
}
