/*
 * Hosts a dockable imager view: a video panel framed by two rulers, a vertical zoom slider beside
 * it, and below it temperature-range controls, a horizontal zoom slider and a media bar for
 * seeking and playing files. User input on these controls becomes calls on TDordeLioFilterGraph
 * (zoom edges, imager range, position, pause, play) and events for subscribers. A 10 ms timer
 * pulls the graph's position back into the seek bar and time label, and decides when playback
 * wraps or ends. The zoom window lives in the zoomX/zoomY fields and is mirrored to the sliders,
 * the graph and the rulers by SetZoomX and SetZoomY. Panel heights are managed by hand: the Show*
 * and Touch setters undock panels and set heights from those captured in the constructor, then
 * SetVisibilityOf_panelMainContentControls sums the heights and docks everything again.
 * InitMediaControl sets Duration, StopPos and the time format and only then enables the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DoubleTrackbar;
using DordeLio.FilterGraph;
using WeifenLuo.WinFormsUI.Docking;

namespace DordeLio
{
    public partial class MainDockContent : DockContent
    {
        /// <summary>
        /// Graph that receives every playback, zoom and imager-range call made from this view.
        /// </summary>
        public TDordeLioFilterGraph ImagerFG;
        public ConfigAppl.Config Appl;
        /// <summary>
        /// Settings object whose Playing and Settings sections are read and toggled by the toolbar
        /// and auto-range handlers.
        /// </summary>
        public ConfigConf.Config Conf;
        /// <summary>
        /// Backing field of Touch; panelMediaResize and the Show* setters read it to pick enlarged
        /// sizes.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] private bool touch;
        private Panel panelMediaLeft;
        private Panel panelMediaRight;
        private Label labelStopPos;
        private Label labelCurPos;
        private Timer timerMedia;
        private ToolStrip toolStripMedia;
        private ToolStripButton toolStripButtonStepFwd;
        private ToolStripButton toolStripButtonStepBwd;
        private ToolStripButton toolStripButtonStepFwdFast;
        private ToolStripButton toolStripButtonStepBwdStart;
        private ToolStripButton toolStripButtonStepBwdFast;
        private ToolStripButton toolStripButtonStepFwdEnd;
        private ToolStripButton toolStripButtonPause;
        private ToolStripButton toolStripButtonPlay;
        private ToolStripSeparator toolStripSeparator1;
        private Panel panelVideo;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonInfinite;
        private Panel panelVideoRulers;
        private Panel panelHorizontalRuler;
        private Panel panelVerticalRuler;
        private Ruler.RulerControl rulerControlHorizontal;
        private Ruler.RulerControl rulerControlVertical;
        private SelectionTrackbar.SelectionTrackbarControl trackBarMediaControl;
        private ToolStripButton toolStripButtonSelectionOnly;
        private Button buttonARM_MinMax;
        private Button buttonARM_3Sigma;
        private Button buttonARM_Manual;
        private Button buttonARM_1Sigma;
        private Panel panelARM_Separator1;
        private Button buttonARM_Optimization;
        private Panel VideoPanel;
        public Panel panelTempRange;
        private Panel panelMainContentControls;
        /// <summary>
        /// Smallest gap kept between the two temperature slider values; set by SetRanges and
        /// enforced by the slider handlers.
        /// </summary>
        public Decimal Minimum_RangeDiff;
        public ResourceManager rm;
        /// <summary>
        /// Designer heights taken in the constructor; the Touch and Show* setters restore panels to
        /// these, or to zero, before any scaling.
        /// </summary>
        public int origHeight_panelTempRange;
        public int origHeight_panelZoomWidth;
        public int origHeight_panelMedia;
        public int origHeight_panelMainContentControls;
        /// <summary>
        /// Height the media bar adds to panelMainContentControls, computed by panelMediaResize.
        /// </summary>
        public int Height_toolStripMedia;
        /// <summary>
        /// Duration is in DateTime ticks of 100 ns, since ReferenceTimeToString builds a DateTime
        /// from it. CurPos and StopPos are in the graph's position units, so a time is CurPos *
        /// Duration / StopPos.
        /// </summary>
        public long Duration;
        public int CurPos;
        public int StopPos;
        /// <summary>
        /// DateTime format built by InitMediaControl, with as many fraction digits as needed to
        /// tell neighbouring positions apart.
        /// </summary>
        public string Format;
        /// <summary>
        /// Pause state captured when the seek bar is pressed, so MouseUp knows whether to resume.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)] public bool WasPaused;
        [MarshalAs(UnmanagedType.U1)] public bool LinescannerSingleStepFwd;
        private ToolTip toolTip;
        private ValueType videoRect;
        /// <summary>
        /// Auto-range mode as set by the mode buttons: 1 manual, 2 min/max, 3 one sigma, 4 three
        /// sigma.
        /// </summary>
        private byte autoRangeMode;
        [MarshalAs(UnmanagedType.U1)] private bool useNonLinearColorTable;
        private long currentTime;
        [MarshalAs(UnmanagedType.U1)] private bool LinescannerEnabled;
        private Panel panelZoomWidth;
        public DoubleTrackbarControl trackbarZoomWidth;
        private Button buttonZoomInWidth;
        private Button buttonZoomOutWidth;
        private Panel panelZoomHeight;
        private Button buttonZoomInHeight;
        private Button buttonZoomOutHeight;
        public DoubleTrackbarControl trackbarZoomHeight;
        private Button buttonZoomOutMax;
        /// <summary>
        /// Zoom window in image pixels: zoomX0..zoomX1 and zoomY0..zoomY1 are its edges, MinDiff is
        /// the narrowest window allowed and MaxValue the full extent.
        /// </summary>
        private int zoomX0;
        private int zoomX1;
        private int zoomX_MinDiff;
        private int zoomX_MaxValue;
        private int zoomY0;
        private int zoomY1;
        private int zoomY_MinDiff;
        private int zoomY_MaxValue;
        private Panel panelMedia;
        [MarshalAs(UnmanagedType.U1)] private bool LockZoom;
        public DoubleTrackbarControl trackbarTempRange;
        private IContainer components;

        #pragma warning disable 0067

        /// <summary>
        /// Raised by the timer when playback passes the end of the file or of the selection.
        /// </summary>
        public event MainDockContent.EventEndOfFile EndOfFile;

        /// <summary>
        /// Play and Pause only raise these two events and then refresh the toolbar check marks.
        /// </summary>
        public event EventHandler dockPanel_Play_Click;

        public event EventHandler dockPanel_Pause_Click;

        public event EventHandler ConfigChanged;

        public event EventHandler AutoRangeModeChanged;

        /// <summary>
        /// OnZoomRectChanged is raised by SetZoomX and SetZoomY when an edge is pushed;
        /// OnZoomRectLimitsChanged is raised when the limit setters receive new limits.
        /// </summary>
        public event EventHandler OnZoomRectChanged;

        public event EventHandler OnZoomRectLimitsChanged;

        #pragma warning restore 0067

        [SpecialName]
        protected void raise_EndOfFile(object value0, [MarshalAs(UnmanagedType.U1)] bool value1)
        {
           // The delegate is copied to a local before the null test, so an unsubscribe on another
           // thread between test and call cannot leave a null to invoke. The other raise_ methods
           // follow the same pattern.
           MainDockContent.EventEndOfFile endOfFile = this.EndOfFile;
           if (endOfFile == null)
              return;
           endOfFile(value0, value1);
        }

        [SpecialName]
        protected void raise_dockPanel_Play_Click(object value0, EventArgs value1)
        {
           EventHandler eventHandler = this.dockPanel_Play_Click;
           if (eventHandler == null)
              return;
           eventHandler(value0, value1);
        }

        [SpecialName]
        protected void raise_dockPanel_Pause_Click(object value0, EventArgs value1)
        {
           EventHandler eventHandler = this.dockPanel_Pause_Click;
           if (eventHandler == null)
              return;
           eventHandler(value0, value1);
        }

        [SpecialName]
        protected void raise_ConfigChanged(object value0, EventArgs value1)
        {
           EventHandler eventHandler = this.ConfigChanged;
           if (eventHandler == null)
              return;
           eventHandler(value0, value1);
        }

        [SpecialName]
        protected void raise_AutoRangeModeChanged(object value0, EventArgs value1)
        {
           EventHandler eventHandler = this.AutoRangeModeChanged;
           if (eventHandler == null)
              return;
           eventHandler(value0, value1);
        }

        [SpecialName]
        protected void raise_OnZoomRectChanged(object value0, EventArgs value1)
        {
           EventHandler eventHandler = this.OnZoomRectChanged;
           if (eventHandler == null)
              return;
           eventHandler(value0, value1);
        }

        [SpecialName]
        protected void raise_OnZoomRectLimitsChanged(object value0, EventArgs value1)
        {
           EventHandler eventHandler = this.OnZoomRectLimitsChanged;
           if (eventHandler == null)
              return;
           eventHandler(value0, value1);
        }

        public MainDockContent(TDordeLioFilterGraph imagerFG, ConfigAppl.Config appl, ConfigConf.Config conf)
        {
            // flag becomes true only after the last step; if anything before it throws, the
            // finally disposes the partly built control before the exception leaves the
            // constructor.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this.Appl = appl;
                this.Conf = conf;
                this.ImagerFG = imagerFG;
                this.VideoPanel = (Panel) null;
                // Later setters shrink these panels to zero or scale them, so the designer heights
                // have to be read here before any setter runs.
                this.origHeight_panelTempRange = this.panelTempRange.Height;
                this.origHeight_panelZoomWidth = this.panelZoomWidth.Height;
                this.origHeight_panelMedia = this.panelMedia.Height;
                this.origHeight_panelMainContentControls = this.panelMainContentControls.Height;
                // Ruler thickness is the pixel width of one digit in the ruler's font plus 10.
                // MeasureText returns a Size, and the Point built from it carries that width in X.
                // The horizontal ruler gets this value as its height and the vertical ruler
                // control gets it as its width.
                int x = new Point(TextRenderer.MeasureText("9", ((Control) this.rulerControlHorizontal).Font)).X + 10;
                Size size1 = new Size(((Control) this.panelHorizontalRuler).Width, x);
                ((Control) this.panelHorizontalRuler).Size = size1;
                Size size2 = new Size(((Control) this.rulerControlHorizontal).Width, x);
                ((Control) this.rulerControlHorizontal).Size = size2;
                int num1 = new Point(TextRenderer.MeasureText("9", ((Control) this.rulerControlVertical).Font)).X + 10;
                Size size3 = new Size(((Control) this.panelVerticalRuler).Width, num1);
                ((Control) this.panelVerticalRuler).Size = size3;
                Size size4 = new Size(num1, ((Control) this.rulerControlVertical).Height);
                ((Control) this.rulerControlVertical).Size = size4;
                this.LinescannerEnabled = false;
                this.LinescannerSingleStepFwd = false;
                this.LockZoom = false;
                flag = true;
            }
            finally
            {
                if (!flag)
                    base.Dispose(true);
            }
        }

        private void DisposeComponents()
        {
            if (this.components == null)
                return;
            this.components.Dispose();
        }

        /// <summary>
        /// Caches the graph's linescanner flag in LinescannerEnabled, which GotoPosition and the
        /// seek-bar MouseUp also consult, and disables both backward step buttons while the flag is
        /// on.
        /// </summary>
        public void Enabling()
        {
            this.LinescannerEnabled = this.ImagerFG.LinescannerEnable;
            this.toolStripButtonStepBwd.Enabled = !this.LinescannerEnabled;
            this.toolStripButtonStepBwdFast.Enabled = !this.LinescannerEnabled;
        }

        public void AddVideoPanel(Panel pnl)
        {
            // The panel is remembered so RemoveVideoPanel can take it out again.
            this.VideoPanel = pnl;
            this.panelVideo.Controls.Add((Control) pnl);
        }

        public void RemoveVideoPanel()
        {
            // Membership is checked before removal and the reference is cleared either way, so a
            // second call, or a call with no panel added, does no more than that.
            if (this.VideoPanel != null && this.panelVideo.Controls.Contains((Control) this.VideoPanel))
                this.panelVideo.Controls.Remove((Control) this.VideoPanel);
            this.VideoPanel = (Panel) null;
        }

        /// <summary>
        /// Sets the temperature slider bounds so the low thumb stays at least minimum_RangeDiff
        /// below the high one, then clamps the current values. Example: min 20, max 100 and gap 2
        /// give Minimum1 20, Maximum1 98, Minimum2 22 and Maximum2 100.
        /// </summary>
        public void SetRanges(float min, float max, float minimum_RangeDiff)
        {
            this.Minimum_RangeDiff = (decimal) minimum_RangeDiff;
            this.trackbarTempRange.Minimum1 = (decimal) min;
            this.trackbarTempRange.Maximum1 = (decimal) max - this.Minimum_RangeDiff;
            this.trackbarTempRange.Minimum2 = (decimal) min + this.Minimum_RangeDiff;
            this.trackbarTempRange.Maximum2 = (decimal) max;
            // The checks run in a set order: raise Value1 to its floor, push Value2 to at least
            // Value1 plus the gap, cap Value2 at the top, then pull Value1 under Value2. With the
            // designer values 10 and 20 and the bounds above, Value1 becomes 20 and Value2 becomes
            // 22. The last check also keeps Value1 at or below Maximum1.
            if (this.trackbarTempRange.Value1 < this.trackbarTempRange.Minimum1)
                this.trackbarTempRange.Value1 = this.trackbarTempRange.Minimum1;
            if (this.trackbarTempRange.Value2 < this.trackbarTempRange.Value1 + this.Minimum_RangeDiff)
                this.trackbarTempRange.Value2 = this.trackbarTempRange.Value1 + this.Minimum_RangeDiff;
            if (this.trackbarTempRange.Value2 > this.trackbarTempRange.Maximum2)
                this.trackbarTempRange.Value2 = this.trackbarTempRange.Maximum2;
            if (this.trackbarTempRange.Value1 > this.trackbarTempRange.Value2 - this.Minimum_RangeDiff)
                this.trackbarTempRange.Value1 = this.trackbarTempRange.Value2 - this.Minimum_RangeDiff;
        }

        /// <summary>
        /// With no play graph built and no raw replay running, placeholders are used: position 0,
        /// length 10000 and a one-tick duration. Otherwise length and position come from the graph.
        /// In both cases the seek bar, labels, selection and tick spacing are reset and the timer
        /// is started.
        /// </summary>
        public void InitMediaControl()
        {
            if (!this.ImagerFG.IsPlayGraphBuilt && !this.ImagerFG.IsRawFileReplaying)
            {
                this.CurPos = 0;
                this.StopPos = 10000;
                this.Duration = 1L;
            }
            else
            {
                this.Duration = this.ImagerFG.Duration;
                this.CurPos = this.ImagerFG.CurrentPosition;
                this.StopPos = this.ImagerFG.StopPosition;
            }
            // num1 is positions per second: StopPos divided by Duration in seconds, where one
            // second is 10,000,000 ticks. Its digit count becomes the number of 'f' fraction
            // digits. Example: 500 positions over 20 s gives 25; log10 of 24.99975 is about 1.4,
            // so num2 is 2 and Format is "H:mm:ss,ff". The 0.99999 factor keeps an exact power of
            // ten from gaining a digit, so 10 per second gives one 'f', not two.
            double num1 = System.Math.Round((double) this.StopPos * 10000000.0 / (double) this.Duration);
            this.Format = "H:mm:ss";
            int num2 = (int) System.Math.Log10(num1 * 0.99999) + 1;
            if (num2 > 0)
            {
                this.Format = this.Format + ",";
                do
                {
                    this.Format = this.Format + "f";
                    --num2;
                }
                while (num2 != 0);
            }
            // currentTime briefly holds the total length so labelStopPos shows the whole duration;
            // the timer later overwrites it with the running time.
            this.currentTime = this.Duration;
            this.labelStopPos.Text = this.ReferenceTimeToString(this.currentTime);
            this.trackBarMediaControl.Value = 0;
            this.trackBarMediaControl.Maximum = this.StopPos;
            int num3 = this.StopPos;
            // LargeChange is the larger of StopPos/20 and min(StopPos, 5). For example, 500
            // positions step by 25, 60 positions by 5 and 3 positions by 3. The fast step buttons
            // use this value.
            int num4 = num3 / 20;
            int num5 = num3 >= 5 ? 5 : num3;
            this.trackBarMediaControl.LargeChange = num5 > num4 ? (num3 >= 5 ? 5 : num3) : num4;
            this.trackBarMediaControl.TickFrequency = 1000;
            this.trackBarMediaControl.SelectionStart = 0;
            this.trackBarMediaControl.SelectionEnd = this.StopPos;
            // The selection is reset to the whole range 0..StopPos; the SelectionOnly setting
            // decides whether dragging is held inside it.
            this.trackBarMediaControl.LimitTrackingToSelection = this.Conf.Playing.SelectionOnly;
            // The fixed 1000 is a fallback, kept only when SetTickFrequency cannot derive a
            // spacing from the control width.
            this.SetTickFrequency();
            this.timerMedia.Enabled = true;
        }

        public void StopMediaControl()
        {
            this.timerMedia.Enabled = false;
        }

        /// <summary>
        /// Handles a drag of the seek bar and acts only while the graph plays or replays a raw
        /// file. The new position goes to the graph and the label time is recomputed: position 250
        /// of 500 with Duration 200,000,000 ticks gives 100,000,000 ticks, which is 10 seconds. The
        /// linescanner presentation is reset after every seek.
        /// </summary>
        public void Track()
        {
            if (!this.ImagerFG.IsPlaying && !this.ImagerFG.IsRawFileReplaying)
                return;
            int num = this.trackBarMediaControl.Value;
            this.CurPos = num;
            this.ImagerFG.CurrentPosition = num;
            this.currentTime = (long) this.CurPos * this.Duration / (long) this.StopPos;
            this.labelCurPos.Text = this.ReferenceTimeToString(this.currentTime);
            this.ImagerFG.LinescannerResetPresenting();
        }

        /// <summary>
        /// Clamps Pos into 0..StopPosition-1 of the graph before seeking: with StopPosition 500,
        /// 600 becomes 499 and -3 becomes 0. CurPos is not set here; the next timer tick reads it
        /// back from the graph.
        /// </summary>
        public void GotoPosition(int Pos)
        {
            if (!this.ImagerFG.IsPlaying && !this.ImagerFG.IsRawFileReplaying)
                return;
            int num = this.ImagerFG.StopPosition - 1;
            this.ImagerFG.CurrentPosition = (Pos >= num ? num : Pos) <= 0 ? 0 : (Pos >= num ? num : Pos);
            // In linescanner mode the presentation is reset, and a paused graph is resumed through
            // Play, which raises the play event.
            if (!this.LinescannerEnabled)
                return;
            this.ImagerFG.LinescannerResetPresenting();
            if (!this.ImagerFG.IsPaused)
                return;
            this.Play();
        }

        /// <summary>
        /// Syncs the toolbar check marks with Conf and the graph. Play is checked when either the
        /// play graph or raw replay runs unpaused; Pause is checked when either one is paused.
        /// </summary>
        public void CheckButtons()
        {
            this.toolStripButtonInfinite.Checked = this.Conf.Playing.Infinite;
            this.toolStripButtonSelectionOnly.Checked = this.Conf.Playing.SelectionOnly;
            this.toolStripButtonPlay.Checked = this.ImagerFG.IsPlaying && !this.ImagerFG.IsPaused || this.ImagerFG.IsRawFileReplaying && !this.ImagerFG.IsRawFilePlayPaused;
            this.toolStripButtonPause.Checked = this.ImagerFG.IsPaused || this.ImagerFG.IsRawFilePlayPaused;
        }

        /// <summary>
        /// Aims for at most one tick per 10 px of usable track (width minus height), with no more
        /// than 20 ticks. The positions per tick are then raised to the smallest ladder value above
        /// them, and at least 10. Example: width 400 and height 40 give 36, capped to 20; StopPos
        /// 5000 gives 250 per tick, which becomes 500. With no room or no duration the old
        /// frequency stays, and spacings past the last rung are used as computed.
        /// </summary>
        public void SetTickFrequency()
        {
            int num1 = (((Control) this.trackBarMediaControl).Width - ((Control) this.trackBarMediaControl).Height) / 10;
            int num2 = 20;
            int x = num1 < num2 ? num1 : num2;
            if (x <= 0 || this.Duration <= 0L)
                return;
            int num3 = this.StopPos / x;
            if (num3 < 10)
                num3 = 10;
            else if (num3 < 20)
                num3 = 20;
            else if (num3 < 50)
                num3 = 50;
            else if (num3 < 100)
                num3 = 100;
            else if (num3 < 200)
                num3 = 200;
            else if (num3 < 500)
                num3 = 500;
            else if (num3 < 1000)
                num3 = 1000;
            else if (num3 < 2000)
                num3 = 2000;
            else if (num3 < 3000)
                num3 = 3000;
            else if (num3 < 6000)
                num3 = 6000;
            else if (num3 < 12000)
                num3 = 12000;
            else if (num3 < 30000)
                num3 = 30000;
            else if (num3 < 60000)
                num3 = 60000;
            else if (num3 < 90000)
                num3 = 90000;
            else if (num3 < 120000)
                num3 = 120000;
            else if (num3 < 180000)
                num3 = 180000;
            else if (num3 < 360000)
                num3 = 360000;
            else if (num3 < 720000)
                num3 = 720000;
            else if (num3 < 1440000)
                num3 = 1440000;
            else if (num3 < 2880000)
                num3 = 2880000;
            else if (num3 < 4320000)
                num3 = 4320000;
            else if (num3 < 8640000)
                num3 = 8640000;
            else if (num3 < 17280000)
                num3 = 17280000;
            else if (num3 < 34560000)
                num3 = 34560000;
            else if (num3 < 60480000)
                num3 = 60480000;
            this.trackBarMediaControl.TickFrequency = num3;
        }

        /// <summary>
        /// Reads val as DateTime ticks counted from year 1 and prints the time-of-day part with
        /// Format. The H field runs 0 to 23, so the output suits lengths under a day.
        /// </summary>
        public string ReferenceTimeToString(long val)
        {
            return new DateTime(val).ToString(this.Format);
        }

        /// <summary>
        /// Touch mode enlarges the lower panels and the media icons. Setting it resets the
        /// temperature and zoom-width panels to their designer heights (zero if hidden), multiplies
        /// them by 3/2 when turning on (30 px becomes 45), resizes the media toolbar and then docks
        /// everything again.
        /// </summary>
        public bool Touch
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.touch;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value == this.touch)
                    return;
                // Panels are undocked first so their Height can be set freely;
                // SetVisibilityOf_panelMainContentControls docks them again at the end.
                this.panelMedia.Dock = DockStyle.None;
                this.panelTempRange.Dock = DockStyle.None;
                this.panelZoomWidth.Dock = DockStyle.None;
                this.panelTempRange.Height = this.panelTempRange.Visible ? this.origHeight_panelTempRange : 0;
                this.panelZoomWidth.Height = this.panelZoomWidth.Visible ? this.origHeight_panelZoomWidth : 0;
                // touch has to be updated before panelMediaResize, which reads it to choose 32 or
                // 16 px icons and the extra padding.
                this.touch = value;
                if (value)
                {
                    this.panelTempRange.Height = this.panelTempRange.Height * 3 / 2;
                    this.panelZoomWidth.Height = this.panelZoomWidth.Height * 3 / 2;
                }
                this.panelMediaResize();
                // The media panel height follows the left panel that holds the toolbar, plus 2 px.
                this.panelMedia.Height = this.panelMediaLeft.Height + 2;
                this.SetVisibilityOf_panelMainContentControls();
            }
        }

        /// <summary>
        /// Hiding the panel sets its height to zero, which drops it from the sum in
        /// SetVisibilityOf_panelMainContentControls. Showing it restores the designer height,
        /// doubled in touch mode. The container stays visible while any of the three lower panels
        /// is visible.
        /// </summary>
        public bool ShowTempRange
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.panelTempRange.Visible;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.panelTempRange.Visible == value)
                    return;
                this.panelMedia.Dock = DockStyle.None;
                this.panelTempRange.Dock = DockStyle.None;
                this.panelTempRange.Visible = value;
                this.panelTempRange.Height = value ? this.origHeight_panelTempRange : 0;
                if (this.touch)
                    this.panelTempRange.Height <<= 1;
                this.panelMainContentControls.Visible = value || this.panelMedia.Visible ||
                                                        this.panelZoomWidth.Visible;
                this.SetVisibilityOf_panelMainContentControls();
            }
        }

        /// <summary>
        /// The vertical zoom panel beside the video is shown and hidden together with the
        /// horizontal one, but the getter reports only the horizontal panel.
        /// </summary>
        public bool ShowZoom
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.panelZoomWidth.Visible;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.panelZoomWidth.Visible == value)
                    return;
                this.panelZoomHeight.Visible = value;
                this.panelMedia.Dock = DockStyle.None;
                this.panelZoomWidth.Dock = DockStyle.None;
                this.panelZoomWidth.Visible = value;
                this.panelZoomWidth.Height = value ? this.origHeight_panelZoomWidth : 0;
                if (this.touch)
                    this.panelZoomWidth.Height <<= 1;
                this.panelMainContentControls.Visible = value || this.panelMedia.Visible ||
                                                        this.panelTempRange.Visible;
                this.SetVisibilityOf_panelMainContentControls();
            }
        }

        /// <summary>
        /// Same height handling as ShowTempRange, applied to the media bar.
        /// </summary>
        public bool ShowMediaControl
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.panelMedia.Visible;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.panelMedia.Visible == value)
                    return;
                this.panelMedia.Dock = DockStyle.None;
                this.panelTempRange.Dock = DockStyle.None;
                this.panelMedia.Visible = value;
                this.panelMedia.Height = value ? this.origHeight_panelMedia : 0;
                if (this.touch)
                    this.panelMedia.Height <<= 1;
                this.panelMainContentControls.Visible = value || this.panelTempRange.Visible ||
                                                        this.panelZoomWidth.Visible;
                this.SetVisibilityOf_panelMainContentControls();
            }
        }

        /// <summary>
        /// Only toggles visibility; the ruler thickness was fixed in the constructor.
        /// </summary>
        public bool ShowVerticalRuler
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.panelVerticalRuler.Visible;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.panelVerticalRuler.Visible == value)
                    return;
                this.panelVerticalRuler.Visible = value;
            }
        }

        public bool ShowHorizontalRuler
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.panelHorizontalRuler.Visible;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.panelHorizontalRuler.Visible == value)
                    return;
                this.panelHorizontalRuler.Visible = value;
            }
        }

        public ValueType VideoRect
        {
            get
            {
                return this.videoRect;
            }
        }

        /// <summary>
        /// Rebinds the horizontal zoom slider to new limits, keeping the current window where it
        /// fits. zoomX0 and zoomX1 are re-read from the clamped slider, and OnZoomRectLimitsChanged
        /// is raised, only when MaxValue or MinDiff differ from the stored values. Repeated calls
        /// with equal limits therefore raise nothing.
        /// </summary>
        public void SetImagerZoomRectWidthLimits(int MaxValue, int MinDiff)
        {
            int num = this.zoomX_MaxValue != MaxValue || this.zoomX_MinDiff != MinDiff ? 1 : 0;
            this.zoomX_MaxValue = MaxValue;
            this.zoomX_MinDiff = MinDiff;
            this.LockZoom = true;
            this.OnZoomRangeChanged_Helper(this.trackbarZoomWidth, MaxValue, MinDiff);
            this.LockZoom = false;
            if (num == 0)
                return;
            this.zoomX0 = (int) this.trackbarZoomWidth.Value1;
            this.zoomX1 = (int) this.trackbarZoomWidth.Value2;
            this.raise_OnZoomRectLimitsChanged(this, null);
        }

        /// <summary>
        /// Height counterpart of the width-limit setter, working on zoomY and the vertical slider.
        /// </summary>
        public void SetImagerZoomRectHeightLimits(int MaxValue, int MinDiff)
        {
            int num = this.zoomY_MaxValue != MaxValue || this.zoomY_MinDiff != MinDiff ? 1 : 0;
            this.zoomY_MaxValue = MaxValue;
            this.zoomY_MinDiff = MinDiff;
            this.LockZoom = true;
            this.OnZoomRangeChanged_Helper(this.trackbarZoomHeight, MaxValue, MinDiff);
            this.LockZoom = false;
            if (num == 0)
                return;
            this.zoomY0 = (int) this.trackbarZoomHeight.Value1;
            this.zoomY1 = (int) this.trackbarZoomHeight.Value2;
            this.raise_OnZoomRectLimitsChanged(this, null);
        }

        /// <summary>
        /// Rebinds a two-thumb slider to 0..MaxValue with a MinDiff gap: Minimum1 is 0, Maximum1 is
        /// MaxValue-MinDiff, Minimum2 is MinDiff and Maximum2 is MaxValue. The old values are
        /// saved, both thumbs are parked at 0 while the bounds change, and then the values are
        /// restored clamped. A null slider is ignored.
        /// </summary>
        public void OnZoomRangeChanged_Helper(DoubleTrackbarControl doubleTrackbar, int MaxValue, int MinDiff)
        {
            if (doubleTrackbar == null)
                return;
            Decimal num1 = doubleTrackbar.Value1;
            Decimal num2 = doubleTrackbar.Value2;
            Decimal max2 = doubleTrackbar.Maximum2;
            doubleTrackbar.Value1 = (Decimal) 0;
            doubleTrackbar.Value2 = (Decimal) 0;
            doubleTrackbar.Minimum1 = (Decimal) 0;
            doubleTrackbar.Minimum2 = (Decimal) MinDiff;
            doubleTrackbar.Maximum1 = (Decimal) (MaxValue - MinDiff);
            doubleTrackbar.Maximum2 = (Decimal) MaxValue;
            // The nested conditions clamp each old value into its thumb's new range. Example:
            // MaxValue 640 and MinDiff 16 turn old values 100 and 700 into 100 and 640, and an old
            // Value1 of 630 into 624.
            doubleTrackbar.Value1 = !(num1 >= doubleTrackbar.Minimum1 &&
                                      (num1 > doubleTrackbar.Maximum1 ? doubleTrackbar.Maximum1 : num1) >
                                      doubleTrackbar.Minimum1)
                ? doubleTrackbar.Minimum1
                : (!(num1 >= doubleTrackbar.Maximum1) ? (num1 > doubleTrackbar.Maximum1 ? doubleTrackbar.Maximum1 : num1) : doubleTrackbar.Maximum1);
            doubleTrackbar.Value2 = !(num2 >= doubleTrackbar.Minimum2 &&
                                      (num2 > doubleTrackbar.Maximum2 ? doubleTrackbar.Maximum2 : num2) >
                                      doubleTrackbar.Minimum2)
                ? doubleTrackbar.Minimum2
                : (!(num2 >= doubleTrackbar.Maximum2) ? (num2 > doubleTrackbar.Maximum2 ? doubleTrackbar.Maximum2 : num2) : doubleTrackbar.Maximum2);
            // A slider at its old maximum (the whole image) stays at the new one.
            if (num2 >= max2)
                doubleTrackbar.Value2 = doubleTrackbar.Maximum2;
        }

        /// <summary>
        /// The setter recolours the four mode buttons so only the active one is red; a value
        /// outside 1..4 leaves all of them black. It neither writes Conf nor raises events, because
        /// the button handlers do both.
        /// </summary>
        public byte AutoRangeMode
        {
            get
            {
                return this.autoRangeMode;
            }

            set
            {
                if (value == this.autoRangeMode)
                    return;
                this.autoRangeMode = value;
                this.buttonARM_Manual.ForeColor = value != (byte) 1 ? Color.Black : Color.Red;
                this.buttonARM_MinMax.ForeColor = this.autoRangeMode != (byte) 2 ? Color.Black : Color.Red;
                this.buttonARM_1Sigma.ForeColor = this.autoRangeMode != (byte) 3 ? Color.Black : Color.Red;
                this.buttonARM_3Sigma.ForeColor = this.autoRangeMode != (byte) 4 ? Color.Black : Color.Red;
            }
        }

        /// <summary>
        /// The flag is shown by the red colour of the Optimization button;
        /// NonLinearColorTableAccess enables or disables that same button.
        /// </summary>
        public bool NonLinearColorTable
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.useNonLinearColorTable;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value == this.useNonLinearColorTable)
                    return;
                this.useNonLinearColorTable = value;
                this.buttonARM_Optimization.ForeColor = value ? Color.Red : Color.Black;
            }
        }

        public bool NonLinearColorTableAccess
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.buttonARM_Optimization.Enabled;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value == this.buttonARM_Optimization.Enabled)
                    return;
                this.buttonARM_Optimization.Enabled = value;
            }
        }

        /// <summary>
        /// The ruler properties forward to the ruler controls and convert between double and
        /// decimal. Converting NaN, an infinity or a double outside decimal's range throws
        /// OverflowException.
        /// </summary>
        public double VerticalRulerStart
        {
            get
            {
                return Decimal.ToDouble(this.rulerControlVertical.Start);
            }
            set
            {
                this.rulerControlVertical.Start = (Decimal) value;
            }
        }

        public double VerticalRulerRange
        {
            get
            {
                return Decimal.ToDouble(this.rulerControlVertical.Range);
            }
            set
            {
                this.rulerControlVertical.Range = (Decimal) value;
            }
        }

        public double VerticalRulerRangeFactor
        {
            get
            {
                return Decimal.ToDouble(this.rulerControlVertical.RangeFactor);
            }
            set
            {
                this.rulerControlVertical.RangeFactor = (Decimal) value;
            }
        }

        public bool VerticalRulerFlipDirection
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.rulerControlVertical.FlipDirection;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.rulerControlVertical.FlipDirection = value;
            }
        }

        public bool VerticalRulerValueAsPixel
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.rulerControlVertical.ValueAsPixel;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.rulerControlVertical.ValueAsPixel = value;
            }
        }

        public string VerticalRulerUnit
        {
            get
            {
                return this.rulerControlVertical.Unit;
            }
            set
            {
                this.rulerControlVertical.Unit = value;
            }
        }

        public double VerticalRulerValue
        {
            get
            {
                return Decimal.ToDouble(this.rulerControlVertical.Value);
            }
            set
            {
                this.rulerControlVertical.Value = (Decimal) value;
            }
        }

        /// <summary>
        /// Horizontal counterparts of the vertical ruler properties; SetZoomX writes Start and
        /// Range through them.
        /// </summary>
        public double HorizontalRulerStart
        {
            get
            {
                return Decimal.ToDouble(this.rulerControlHorizontal.Start);
            }
            set
            {
                this.rulerControlHorizontal.Start = (Decimal) value;
            }
        }

        public double HorizontalRulerRange
        {
            get
            {
                return Decimal.ToDouble(this.rulerControlHorizontal.Range);
            }
            set
            {
                this.rulerControlHorizontal.Range = (Decimal) value;
            }
        }

        public double HorizontalRulerRangeFactor
        {
            get
            {
                return Decimal.ToDouble(this.rulerControlHorizontal.RangeFactor);
            }
            set
            {
                this.rulerControlHorizontal.RangeFactor = (Decimal) value;
            }
        }

        public bool HorizontalRulerFlipDirection
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.rulerControlHorizontal.FlipDirection;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.rulerControlHorizontal.FlipDirection = value;
            }
        }

        public bool HorizontalRulerValueAsPixel
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                return this.rulerControlHorizontal.ValueAsPixel;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.rulerControlHorizontal.ValueAsPixel = value;
            }
        }

        public string HorizontalRulerUnit
        {
            get
            {
                return this.rulerControlHorizontal.Unit;
            }
            set
            {
                this.rulerControlHorizontal.Unit = value;
            }
        }

        public double HorizontalRulerValue
        {
            get
            {
                return Decimal.ToDouble(this.rulerControlHorizontal.Value);
            }
            set
            {
                this.rulerControlHorizontal.Value = (Decimal) value;
            }
        }

        public Ruler.RulerConfig HorizontalRulerConfig
        {
            set
            {
                this.rulerControlHorizontal.Config = value;
            }
        }

        public Ruler.RulerConfig VerticalRulerConfig
        {
            set
            {
                this.rulerControlVertical.Config = value;
            }
        }

        /// <summary>
        /// Last time in ticks computed by Track or the timer; right after InitMediaControl it holds
        /// the whole Duration.
        /// </summary>
        public long CurrentTime
        {
            get
            {
                return this.currentTime;
            }
        }

        /// <summary>
        /// The selection bounds are kept in the seek bar itself; the timer reads them to loop or
        /// stop inside the selection.
        /// </summary>
        public int PlayFileSelectionStart
        {
            get
            {
                return this.trackBarMediaControl.SelectionStart;
            }
            set
            {
                this.trackBarMediaControl.SelectionStart = value;
            }
        }

        public int PlayFileSelectionEnd
        {
            get
            {
                return this.trackBarMediaControl.SelectionEnd;
            }
            set
            {
                this.trackBarMediaControl.SelectionEnd = value;
            }
        }

        /// <summary>
        /// Recomputes the toolbar size after the icon size changes. Each item is shrunk to 1x1 and
        /// AutoSize is switched back on so it re-measures for the new ImageScalingSize. Widths plus
        /// margins are summed from a 2 px start, and the tallest height is kept.
        /// Height_toolStripMedia adds 4 px (8 in touch mode) to the larger of that height and the
        /// designer media height, so a 39 px item in touch mode over a 30 px designer height gives
        /// 47.
        /// </summary>
        public void panelMediaResize()
        {
            int num1 = 2;
            int num2 = 0;
            this.toolStripMedia.ImageScalingSize = this.touch ? new Size(32, 32) : new Size(16, 16);
            foreach (ToolStripItem toolStripItem in this.toolStripMedia.Items)
            {
                toolStripItem.AutoSize = false;
                toolStripItem.Size = new Size(1, 1);
                toolStripItem.AutoSize = true;
                num1 = toolStripItem.Size.Width + toolStripItem.Margin.Left + toolStripItem.Margin.Right + num1;
                num2 = toolStripItem.Size.Height <= num2 ? num2 : toolStripItem.Size.Height;
            }
            int num3 = this.origHeight_panelMedia;
            int num4 = !this.Touch ? 4 : 8;
            this.Height_toolStripMedia = num4 + (num3 > num2 ? num3 : num2);
            this.toolStripMedia.Size = new Size(num1, num2);
            // The left panel is widened to the toolbar width plus 2 px; its height is left
            // unchanged.
            this.panelMediaLeft.Size = new Size(num1 + 2, this.panelMediaLeft.Size.Height);
        }

        /// <summary>
        /// Sets the container height to the sum of the three lower panels: hidden temperature and
        /// zoom panels were already set to 0, and the media bar counts only when visible. Docking
        /// panelVideo to Top, refreshing, then docking it back to Fill makes it lay out again
        /// against the new space. The last docks restore what the setters removed.
        /// </summary>
        public void SetVisibilityOf_panelMainContentControls()
        {
            int val1 = 0;
            if (this.panelTempRange != null)
                val1 = this.panelTempRange.Height;
            if (this.panelZoomWidth != null)
                val1 = this.panelZoomWidth.Height + val1;
            if (this.panelMedia.Visible)
                val1 = this.Height_toolStripMedia + val1;
            this.panelMainContentControls.Height = val1;
            this.panelVideo.Dock = DockStyle.Top;
            this.panelVideo.Refresh();
            this.panelVideo.Dock = DockStyle.Fill;
            this.panelTempRange.Dock = DockStyle.Bottom;
            this.panelZoomWidth.Dock = DockStyle.Bottom;
            this.panelMedia.Dock = DockStyle.Fill;
            this.Refresh();
        }

        /// <summary>
        /// Every step method goes through GotoPosition, which clamps the target. The fast steps
        /// move by the seek bar's LargeChange, and StepFwdEnd aims at StopPos-1.
        /// </summary>
        public void StepBwdStart()
        {
            this.GotoPosition(0);
        }

        public void StepBwdFast()
        {
            this.GotoPosition(this.CurPos - this.trackBarMediaControl.LargeChange);
        }

        public void StepBwd()
        {
            this.GotoPosition(this.CurPos - 1);
        }

        /// <summary>
        /// In linescanner mode a forward step works by starting play with LinescannerSingleStepFwd
        /// set, and only while paused. Otherwise it seeks one position on.
        /// </summary>
        public void StepFwd()
        {
            if (this.ImagerFG.LinescannerEnable)
            {
                if (!this.ImagerFG.IsPaused)
                    return;
                this.LinescannerSingleStepFwd = true;
                this.ImagerFG.StartPlay();
            }
            else
                this.GotoPosition(this.CurPos + 1);
        }

        public void StepFwdFast()
        {
            this.GotoPosition(this.trackBarMediaControl.LargeChange + this.CurPos);
        }

        public void StepFwdEnd()
        {
            this.GotoPosition(this.StopPos - 1);
        }

        /// <summary>
        /// Pause and Play only raise their events and then refresh the button check marks.
        /// </summary>
        public void Pause()
        {
            this.raise_dockPanel_Pause_Click(this, new EventArgs());
            this.CheckButtons();
        }

        public void Play()
        {
            this.raise_dockPanel_Play_Click(this, new EventArgs());
            this.CheckButtons();
        }

        /// <summary>
        /// Rewinds to position 0 only when one of the two play modes is paused and CurPos has
        /// reached the selection end.
        /// </summary>
        public void CheckAutoRewind()
        {
            if ((!this.ImagerFG.IsPlaying || !this.ImagerFG.IsPaused) &&
                (!this.ImagerFG.IsRawFileReplaying || !this.ImagerFG.IsRawFilePlayPaused) ||
                this.CurPos < this.trackBarMediaControl.SelectionEnd)
                return;
            this.StepBwdStart();
        }

        /// <summary>
        /// Builds the control tree. panelVideoRulers holds the video panel and both rulers,
        /// panelZoomHeight sits beside it, and panelMainContentControls holds the media bar,
        /// horizontal zoom and temperature-range panels; sizes and texts come from the resource
        /// file. Slider and seek bar values set here are defaults until SetRanges, InitMediaControl
        /// and the zoom limit setters replace them. The media timer gets a 10 ms interval but is
        /// started only by InitMediaControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = (IContainer) new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (MainDockContent));
            this.panelTempRange = new Panel();
            this.trackbarTempRange = new DoubleTrackbarControl();
            this.buttonARM_Optimization = new Button();
            this.panelARM_Separator1 = new Panel();
            this.buttonARM_3Sigma = new Button();
            this.buttonARM_1Sigma = new Button();
            this.buttonARM_MinMax = new Button();
            this.buttonARM_Manual = new Button();
            this.panelMainContentControls = new Panel();
            this.panelMedia = new Panel();
            this.trackBarMediaControl = new SelectionTrackbar.SelectionTrackbarControl();
            this.panelMediaRight = new Panel();
            this.labelStopPos = new Label();
            this.labelCurPos = new Label();
            this.panelMediaLeft = new Panel();
            this.toolStripMedia = new ToolStrip();
            this.toolStripButtonStepBwdStart = new ToolStripButton();
            this.toolStripButtonStepBwdFast = new ToolStripButton();
            this.toolStripButtonStepBwd = new ToolStripButton();
            this.toolStripButtonStepFwd = new ToolStripButton();
            this.toolStripButtonStepFwdFast = new ToolStripButton();
            this.toolStripButtonStepFwdEnd = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButtonPlay = new ToolStripButton();
            this.toolStripButtonPause = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripButtonInfinite = new ToolStripButton();
            this.toolStripButtonSelectionOnly = new ToolStripButton();
            this.panelZoomWidth = new Panel();
            this.trackbarZoomWidth = new DoubleTrackbarControl();
            this.buttonZoomInWidth = new Button();
            this.buttonZoomOutWidth = new Button();
            this.buttonZoomOutMax = new Button();
            this.timerMedia = new Timer(this.components);
            this.panelVideo = new Panel();
            this.panelVideoRulers = new Panel();
            this.panelHorizontalRuler = new Panel();
            this.rulerControlHorizontal = new Ruler.RulerControl();
            this.panelVerticalRuler = new Panel();
            this.rulerControlVertical = new Ruler.RulerControl();
            this.toolTip = new ToolTip(this.components);
            this.panelZoomHeight = new Panel();
            this.trackbarZoomHeight = new DoubleTrackbarControl();
            this.buttonZoomInHeight = new Button();
            this.buttonZoomOutHeight = new Button();
            this.panelTempRange.SuspendLayout();
            this.panelMainContentControls.SuspendLayout();
            this.panelMedia.SuspendLayout();
            this.panelMediaRight.SuspendLayout();
            this.panelMediaLeft.SuspendLayout();
            this.toolStripMedia.SuspendLayout();
            this.panelZoomWidth.SuspendLayout();
            this.panelVideoRulers.SuspendLayout();
            this.panelHorizontalRuler.SuspendLayout();
            this.panelVerticalRuler.SuspendLayout();
            this.panelZoomHeight.SuspendLayout();
            this.SuspendLayout();
            this.panelTempRange.Controls.Add((Control) this.trackbarTempRange);
            this.panelTempRange.Controls.Add((Control) this.buttonARM_Optimization);
            this.panelTempRange.Controls.Add((Control) this.panelARM_Separator1);
            this.panelTempRange.Controls.Add((Control) this.buttonARM_3Sigma);
            this.panelTempRange.Controls.Add((Control) this.buttonARM_1Sigma);
            this.panelTempRange.Controls.Add((Control) this.buttonARM_MinMax);
            this.panelTempRange.Controls.Add((Control) this.buttonARM_Manual);
            resources.ApplyResources((object) this.panelTempRange, "panelTempRange");
            this.panelTempRange.Name = "panelTempRange";
            this.trackbarTempRange.Appearance = DoubleTrackbarControl.TrackbarAppearance.SelectionRange;
            this.trackbarTempRange.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources((object) this.trackbarTempRange, "trackbarTempRange");
            this.trackbarTempRange.Maximum1 = new Decimal(new int[4]
            {
                100,
                0,
                0,
                0
            });
            this.trackbarTempRange.Maximum2 = new Decimal(new int[4]
            {
                100,
                0,
                0,
                0
            });
            this.trackbarTempRange.Minimum1 = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.trackbarTempRange.Minimum2 = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.trackbarTempRange.Name = "trackbarTempRange";
            this.trackbarTempRange.Orientation = Orientation.Horizontal;
            this.trackbarTempRange.Value1 = new Decimal(new int[4]
            {
                10,
                0,
                0,
                0
            });
            this.trackbarTempRange.Value2 = new Decimal(new int[4]
            {
                20,
                0,
                0,
                0
            });
            this.trackbarTempRange.Value2Changed += new EventHandler(this.trackbarTempRange_Value2Changed);
            this.trackbarTempRange.Value1Changed += new EventHandler(this.trackbarTempRange_Value1Changed);
            this.trackbarTempRange.MouseDown += new MouseEventHandler(this.trackbarTempRange_MouseDown);
            resources.ApplyResources((object) this.buttonARM_Optimization, "buttonARM_Optimization");
            this.buttonARM_Optimization.Name = "buttonARM_Optimization";
            this.toolTip.SetToolTip((Control) this.buttonARM_Optimization,
                resources.GetString("buttonARM_Optimization.ToolTip"));
            this.buttonARM_Optimization.Click += new EventHandler(this.buttonARM_Optimization_Click);
            resources.ApplyResources((object) this.panelARM_Separator1, "panelARM_Separator1");
            this.panelARM_Separator1.Name = "panelARM_Separator1";
            resources.ApplyResources((object) this.buttonARM_3Sigma, "buttonARM_3Sigma");
            this.buttonARM_3Sigma.Name = "buttonARM_3Sigma";
            this.toolTip.SetToolTip((Control) this.buttonARM_3Sigma, resources.GetString("buttonARM_3Sigma.ToolTip"));
            this.buttonARM_3Sigma.Click += new EventHandler(this.buttonARM_3Sigma_Click);
            resources.ApplyResources((object) this.buttonARM_1Sigma, "buttonARM_1Sigma");
            this.buttonARM_1Sigma.Name = "buttonARM_1Sigma";
            this.toolTip.SetToolTip((Control) this.buttonARM_1Sigma, resources.GetString("buttonARM_1Sigma.ToolTip"));
            this.buttonARM_1Sigma.Click += new EventHandler(this.buttonARM_1Sigma_Click);
            resources.ApplyResources((object) this.buttonARM_MinMax, "buttonARM_MinMax");
            this.buttonARM_MinMax.Name = "buttonARM_MinMax";
            this.toolTip.SetToolTip((Control) this.buttonARM_MinMax, resources.GetString("buttonARM_MinMax.ToolTip"));
            this.buttonARM_MinMax.Click += new EventHandler(this.buttonARM_MinMax_Click);
            resources.ApplyResources((object) this.buttonARM_Manual, "buttonARM_Manual");
            this.buttonARM_Manual.Name = "buttonARM_Manual";
            this.toolTip.SetToolTip((Control) this.buttonARM_Manual, resources.GetString("buttonARM_Manual.ToolTip"));
            this.buttonARM_Manual.Click += new EventHandler(this.buttonARM_Manual_Click);
            this.panelMainContentControls.Controls.Add((Control) this.panelMedia);
            this.panelMainContentControls.Controls.Add((Control) this.panelZoomWidth);
            this.panelMainContentControls.Controls.Add((Control) this.panelTempRange);
            resources.ApplyResources((object) this.panelMainContentControls, "panelMainContentControls");
            this.panelMainContentControls.Name = "panelMainContentControls";
            this.panelMedia.BorderStyle = BorderStyle.Fixed3D;
            this.panelMedia.Controls.Add((Control) this.trackBarMediaControl);
            this.panelMedia.Controls.Add((Control) this.panelMediaRight);
            this.panelMedia.Controls.Add((Control) this.panelMediaLeft);
            resources.ApplyResources((object) this.panelMedia, "panelMedia");
            this.panelMedia.Name = "panelMedia";
            resources.ApplyResources((object) this.trackBarMediaControl, "trackBarMediaControl");
            this.trackBarMediaControl.LargeChange = 0;
            this.trackBarMediaControl.LimitTrackingToSelection = false;
            this.trackBarMediaControl.Maximum = 1000;
            this.trackBarMediaControl.Minimum = 0;
            this.trackBarMediaControl.Name = "trackBarMediaControl";
            this.trackBarMediaControl.SelectionEnd = 900;
            this.trackBarMediaControl.SelectionStart = 100;
            this.trackBarMediaControl.SmallChange = 0;
            this.trackBarMediaControl.TickFrequency = 100;
            this.trackBarMediaControl.Value = 400;
            this.trackBarMediaControl.ValueChanged += new EventHandler(this.trackBarMediaControl_ValueChanged);
            this.trackBarMediaControl.ScrollSelectionEnd +=
                new EventHandler(this.trackBarMediaControl_ScrollSelection);
            this.trackBarMediaControl.ScrollSelectionStart +=
                new EventHandler(this.trackBarMediaControl_ScrollSelection);
            this.trackBarMediaControl.ScrollValue += new EventHandler(this.trackBarMediaControl_Scroll);
            this.trackBarMediaControl.MouseDown += new MouseEventHandler(this.trackBarMediaControl_MouseDown);
            this.trackBarMediaControl.MouseUp += new MouseEventHandler(this.trackBarMediaControl_MouseUp);
            this.trackBarMediaControl.Resize += new EventHandler(this.trackBarMediaControl_Resize);
            resources.ApplyResources((object) this.panelMediaRight, "panelMediaRight");
            this.panelMediaRight.Controls.Add((Control) this.labelStopPos);
            this.panelMediaRight.Controls.Add((Control) this.labelCurPos);
            this.panelMediaRight.Name = "panelMediaRight";
            resources.ApplyResources((object) this.labelStopPos, "labelStopPos");
            this.labelStopPos.Name = "labelStopPos";
            resources.ApplyResources((object) this.labelCurPos, "labelCurPos");
            this.labelCurPos.Name = "labelCurPos";
            this.panelMediaLeft.Controls.Add((Control) this.toolStripMedia);
            resources.ApplyResources((object) this.panelMediaLeft, "panelMediaLeft");
            this.panelMediaLeft.Name = "panelMediaLeft";
            this.toolStripMedia.AllowMerge = false;
            resources.ApplyResources((object) this.toolStripMedia, "toolStripMedia");
            this.toolStripMedia.Items.AddRange(new ToolStripItem[12]
            {
                (ToolStripItem) this.toolStripButtonStepBwdStart,
                (ToolStripItem) this.toolStripButtonStepBwdFast,
                (ToolStripItem) this.toolStripButtonStepBwd,
                (ToolStripItem) this.toolStripButtonStepFwd,
                (ToolStripItem) this.toolStripButtonStepFwdFast,
                (ToolStripItem) this.toolStripButtonStepFwdEnd,
                (ToolStripItem) this.toolStripSeparator1,
                (ToolStripItem) this.toolStripButtonPlay,
                (ToolStripItem) this.toolStripButtonPause,
                (ToolStripItem) this.toolStripSeparator2,
                (ToolStripItem) this.toolStripButtonInfinite,
                (ToolStripItem) this.toolStripButtonSelectionOnly
            });
            this.toolStripMedia.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStripMedia.Name = "toolStripMedia";
            this.toolStripMedia.RenderMode = ToolStripRenderMode.System;
            this.toolStripButtonStepBwdStart.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonStepBwdStart, "toolStripButtonStepBwdStart");
            this.toolStripButtonStepBwdStart.Name = "toolStripButtonStepBwdStart";
            this.toolStripButtonStepBwdStart.Click += new EventHandler(this.toolStripButtonStepBwdStart_Click);
            this.toolStripButtonStepBwdFast.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonStepBwdFast, "toolStripButtonStepBwdFast");
            this.toolStripButtonStepBwdFast.Name = "toolStripButtonStepBwdFast";
            this.toolStripButtonStepBwdFast.Click += new EventHandler(this.toolStripButtonStepBwdFast_Click);
            this.toolStripButtonStepBwd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonStepBwd, "toolStripButtonStepBwd");
            this.toolStripButtonStepBwd.Name = "toolStripButtonStepBwd";
            this.toolStripButtonStepBwd.Click += new EventHandler(this.toolStripButtonStepBwd_Click);
            this.toolStripButtonStepFwd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonStepFwd, "toolStripButtonStepFwd");
            this.toolStripButtonStepFwd.Name = "toolStripButtonStepFwd";
            this.toolStripButtonStepFwd.Click += new EventHandler(this.toolStripButtonStepFwd_Click);
            this.toolStripButtonStepFwdFast.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonStepFwdFast, "toolStripButtonStepFwdFast");
            this.toolStripButtonStepFwdFast.Name = "toolStripButtonStepFwdFast";
            this.toolStripButtonStepFwdFast.Click += new EventHandler(this.toolStripButtonStepFwdFast_Click);
            this.toolStripButtonStepFwdEnd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonStepFwdEnd, "toolStripButtonStepFwdEnd");
            this.toolStripButtonStepFwdEnd.Name = "toolStripButtonStepFwdEnd";
            this.toolStripButtonStepFwdEnd.Click += new EventHandler(this.toolStripButtonStepFwdEnd_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources((object) this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripButtonPlay.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonPlay, "toolStripButtonPlay");
            this.toolStripButtonPlay.Name = "toolStripButtonPlay";
            this.toolStripButtonPlay.Click += new EventHandler(this.toolStripButtonPlay_Click);
            this.toolStripButtonPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonPause, "toolStripButtonPause");
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Click += new EventHandler(this.toolStripButtonPause_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources((object) this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripButtonInfinite.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonInfinite, "toolStripButtonInfinite");
            this.toolStripButtonInfinite.Name = "toolStripButtonInfinite";
            this.toolStripButtonInfinite.Click += new EventHandler(this.toolStripButtonInfinite_Click);
            this.toolStripButtonSelectionOnly.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources((object) this.toolStripButtonSelectionOnly, "toolStripButtonSelectionOnly");
            this.toolStripButtonSelectionOnly.Name = "toolStripButtonSelectionOnly";
            this.toolStripButtonSelectionOnly.Click += new EventHandler(this.toolStripButtonSelectionOnly_Click);
            this.panelZoomWidth.Controls.Add((Control) this.trackbarZoomWidth);
            this.panelZoomWidth.Controls.Add((Control) this.buttonZoomInWidth);
            this.panelZoomWidth.Controls.Add((Control) this.buttonZoomOutWidth);
            this.panelZoomWidth.Controls.Add((Control) this.buttonZoomOutMax);
            resources.ApplyResources((object) this.panelZoomWidth, "panelZoomWidth");
            this.panelZoomWidth.Name = "panelZoomWidth";
            this.trackbarZoomWidth.Appearance = DoubleTrackbarControl.TrackbarAppearance.SelectionRange;
            this.trackbarZoomWidth.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources((object) this.trackbarZoomWidth, "trackbarZoomWidth");
            this.trackbarZoomWidth.Maximum1 = new Decimal(new int[4]
            {
                100,
                0,
                0,
                0
            });
            this.trackbarZoomWidth.Maximum2 = new Decimal(new int[4]
            {
                100,
                0,
                0,
                0
            });
            this.trackbarZoomWidth.Minimum1 = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.trackbarZoomWidth.Minimum2 = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.trackbarZoomWidth.Name = "trackbarZoomWidth";
            this.trackbarZoomWidth.Orientation = Orientation.Horizontal;
            this.trackbarZoomWidth.Value1 = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.trackbarZoomWidth.Value2 = new Decimal(new int[4]
            {
                100,
                0,
                0,
                0
            });
            this.trackbarZoomWidth.Value2Changed += new EventHandler(this.trackbarZoomWidth_Value2Changed);
            this.trackbarZoomWidth.Value1Changed += new EventHandler(this.trackbarZoomWidth_Value1Changed);
            resources.ApplyResources((object) this.buttonZoomInWidth, "buttonZoomInWidth");
            this.buttonZoomInWidth.Name = "buttonZoomInWidth";
            this.buttonZoomInWidth.UseVisualStyleBackColor = true;
            this.buttonZoomInWidth.Click += new EventHandler(this.buttonZoomInWidth_Click);
            resources.ApplyResources((object) this.buttonZoomOutWidth, "buttonZoomOutWidth");
            this.buttonZoomOutWidth.Name = "buttonZoomOutWidth";
            this.buttonZoomOutWidth.UseVisualStyleBackColor = true;
            this.buttonZoomOutWidth.Click += new EventHandler(this.buttonZoomOutWidth_Click);
            resources.ApplyResources((object) this.buttonZoomOutMax, "buttonZoomOutMax");
            this.buttonZoomOutMax.Name = "buttonZoomOutMax";
            this.buttonZoomOutMax.UseVisualStyleBackColor = true;
            this.buttonZoomOutMax.Click += new EventHandler(this.buttonZoomOutMax_Click);
            this.timerMedia.Interval = 10;
            this.timerMedia.Tick += new EventHandler(this.timerMedia_Tick);
            resources.ApplyResources((object) this.panelVideo, "panelVideo");
            this.panelVideo.Name = "panelVideo";
            this.panelVideoRulers.Controls.Add((Control) this.panelVideo);
            this.panelVideoRulers.Controls.Add((Control) this.panelHorizontalRuler);
            this.panelVideoRulers.Controls.Add((Control) this.panelVerticalRuler);
            resources.ApplyResources((object) this.panelVideoRulers, "panelVideoRulers");
            this.panelVideoRulers.Name = "panelVideoRulers";
            this.panelHorizontalRuler.Controls.Add((Control) this.rulerControlHorizontal);
            resources.ApplyResources((object) this.panelHorizontalRuler, "panelHorizontalRuler");
            this.panelHorizontalRuler.Name = "panelHorizontalRuler";
            ((Control) this.rulerControlHorizontal).BackColor = SystemColors.ControlLightLight;
            this.rulerControlHorizontal.BorderStyle = BorderStyle.Fixed3D;
            this.rulerControlHorizontal.FlipDirection = false;
            resources.ApplyResources((object) this.rulerControlHorizontal, "rulerControlHorizontal");
            this.rulerControlHorizontal.Name = "rulerControlHorizontal";
            this.rulerControlHorizontal.Orientation = Orientation.Horizontal;
            this.rulerControlHorizontal.PointerColor = Color.Red;
            this.rulerControlHorizontal.Range = new Decimal(new int[4]
            {
                160,
                0,
                0,
                0
            });
            this.rulerControlHorizontal.Start = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.rulerControlHorizontal.Unit = (string) null;
            this.rulerControlHorizontal.Value = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.rulerControlHorizontal.ValueAsPixel = false;
            this.panelVerticalRuler.Controls.Add((Control) this.rulerControlVertical);
            resources.ApplyResources((object) this.panelVerticalRuler, "panelVerticalRuler");
            this.panelVerticalRuler.Name = "panelVerticalRuler";
            ((Control) this.rulerControlVertical).BackColor = SystemColors.ControlLightLight;
            this.rulerControlVertical.BorderStyle = BorderStyle.Fixed3D;
            this.rulerControlVertical.FlipDirection = false;
            resources.ApplyResources((object) this.rulerControlVertical, "rulerControlVertical");
            this.rulerControlVertical.Name = "rulerControlVertical";
            this.rulerControlVertical.Orientation = Orientation.Vertical;
            this.rulerControlVertical.PointerColor = Color.Red;
            this.rulerControlVertical.Range = new Decimal(new int[4]
            {
                120,
                0,
                0,
                0
            });
            this.rulerControlVertical.Start = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.rulerControlVertical.Unit = (string) null;
            this.rulerControlVertical.Value = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.rulerControlVertical.ValueAsPixel = false;
            this.panelZoomHeight.Controls.Add((Control) this.trackbarZoomHeight);
            this.panelZoomHeight.Controls.Add((Control) this.buttonZoomInHeight);
            this.panelZoomHeight.Controls.Add((Control) this.buttonZoomOutHeight);
            resources.ApplyResources((object) this.panelZoomHeight, "panelZoomHeight");
            this.panelZoomHeight.Name = "panelZoomHeight";
            this.trackbarZoomHeight.Appearance = DoubleTrackbarControl.TrackbarAppearance.SelectionRange;
            this.trackbarZoomHeight.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources((object) this.trackbarZoomHeight, "trackbarZoomHeight");
            this.trackbarZoomHeight.Maximum1 = new Decimal(new int[4]
            {
                100,
                0,
                0,
                0
            });
            this.trackbarZoomHeight.Maximum2 = new Decimal(new int[4]
            {
                100,
                0,
                0,
                0
            });
            this.trackbarZoomHeight.Minimum1 = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.trackbarZoomHeight.Minimum2 = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.trackbarZoomHeight.Name = "trackbarZoomHeight";
            this.trackbarZoomHeight.Orientation = Orientation.Vertical;
            this.trackbarZoomHeight.Value1 = new Decimal(new int[4]
            {
                0,
                0,
                0,
                0
            });
            this.trackbarZoomHeight.Value2 = new Decimal(new int[4]
            {
                100,
                0,
                0,
                0
            });
            this.trackbarZoomHeight.Value2Changed += new EventHandler(this.trackbarZoomHeight_Value2Changed);
            this.trackbarZoomHeight.Value1Changed += new EventHandler(this.trackbarZoomHeight_Value1Changed);
            resources.ApplyResources((object) this.buttonZoomInHeight, "buttonZoomInHeight");
            this.buttonZoomInHeight.Name = "buttonZoomInHeight";
            this.buttonZoomInHeight.UseVisualStyleBackColor = true;
            this.buttonZoomInHeight.Click += new EventHandler(this.buttonZoomInHeight_Click);
            resources.ApplyResources((object) this.buttonZoomOutHeight, "buttonZoomOutHeight");
            this.buttonZoomOutHeight.Name = "buttonZoomOutHeight";
            this.buttonZoomOutHeight.UseVisualStyleBackColor = true;
            this.buttonZoomOutHeight.Click += new EventHandler(this.buttonZoomOutHeight_Click);
            resources.ApplyResources((object) this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CloseButton = false;
            this.Controls.Add((Control) this.panelVideoRulers);
            this.Controls.Add((Control) this.panelZoomHeight);
            this.Controls.Add((Control) this.panelMainContentControls);
            this.Name = "MainDockContent";
            this.WindowState = FormWindowState.Maximized;
            this.Shown += new EventHandler(this.MainDockContent_Shown);
            this.panelTempRange.ResumeLayout(false);
            this.panelTempRange.PerformLayout();
            this.panelMainContentControls.ResumeLayout(false);
            this.panelMedia.ResumeLayout(false);
            this.panelMedia.PerformLayout();
            this.panelMediaRight.ResumeLayout(false);
            this.panelMediaRight.PerformLayout();
            this.panelMediaLeft.ResumeLayout(false);
            this.toolStripMedia.ResumeLayout(false);
            this.toolStripMedia.PerformLayout();
            this.panelZoomWidth.ResumeLayout(false);
            this.panelVideoRulers.ResumeLayout(false);
            this.panelHorizontalRuler.ResumeLayout(false);
            this.panelVerticalRuler.ResumeLayout(false);
            this.panelZoomHeight.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Resets both axes to the full slider range and pushes all four edges.
        /// </summary>
        private void buttonZoomOutMax_Click(object sender, EventArgs e)
        {
            this.zoomX0 = 0;
            this.zoomX1 = (int) this.trackbarZoomWidth.Maximum2;
            this.SetZoomX(true, true);
            this.zoomY0 = 0;
            this.zoomY1 = (int) this.trackbarZoomHeight.Maximum2;
            this.SetZoomY(true, true);
        }

        /// <summary>
        /// Each zoom button adjusts the stored edges with a helper, then pushes both edges through
        /// SetZoomX or SetZoomY.
        /// </summary>
        private void buttonZoomInWidth_Click(object sender, EventArgs e)
        {
            this.buttonZoomIn_Helper(ref this.zoomX0, ref this.zoomX1, this.zoomX_MinDiff);
            this.SetZoomX(true, true);
        }

        private void buttonZoomOutWidth_Click(object sender, EventArgs e)
        {
            this.buttonZoomOut_Helper(ref this.zoomX0, ref this.zoomX1, this.zoomX_MaxValue);
            this.SetZoomX(true, true);
        }

        private void buttonZoomInHeight_Click(object sender, EventArgs e)
        {
            this.buttonZoomIn_Helper(ref this.zoomY0, ref this.zoomY1, this.zoomY_MinDiff);
            this.SetZoomY(true, true);
        }

        private void buttonZoomOutHeight_Click(object sender, EventArgs e)
        {
            this.buttonZoomOut_Helper(ref this.zoomY0, ref this.zoomY1, this.zoomY_MaxValue);
            this.SetZoomY(true, true);
        }

        /// <summary>
        /// Pushes the chosen edges to the slider and the graph, raises OnZoomRectChanged if any
        /// edge was pushed, and always realigns the horizontal ruler. A flipped ruler measures its
        /// start from the far edge: RangeFactor 0.5, window 100..300 and MaxValue 640 give Start
        /// 170 flipped or 50 unflipped, with Range 100 in both cases.
        /// </summary>
        private void SetZoomX([MarshalAs(UnmanagedType.U1)] bool X0, [MarshalAs(UnmanagedType.U1)] bool X1)
        {
            if (X0)
            {
                this.trackbarZoomWidth.Value1 = (Decimal) this.zoomX0;
                this.ImagerFG.SetVideoZoomX0(this.zoomX0);
            }
            if (X1)
            {
                this.trackbarZoomWidth.Value2 = (Decimal) this.zoomX1;
                this.ImagerFG.SetVideoZoomX1(this.zoomX1);
            }
            if (X0 || X1)
                this.raise_OnZoomRectChanged(this, null);
            this.HorizontalRulerStart = this.HorizontalRulerRangeFactor *
                                        (double) (!this.HorizontalRulerFlipDirection
                                            ? this.zoomX0
                                            : this.zoomX_MaxValue - this.zoomX1);
            this.HorizontalRulerRange = this.HorizontalRulerRangeFactor * (double) (this.zoomX1 - this.zoomX0);
        }

        /// <summary>
        /// Vertical counterpart of SetZoomX, using zoomY and the vertical ruler.
        /// </summary>
        private void SetZoomY([MarshalAs(UnmanagedType.U1)] bool Y0, [MarshalAs(UnmanagedType.U1)] bool Y1)
        {
            if (Y0)
            {
                this.trackbarZoomHeight.Value1 = (Decimal) this.zoomY0;
                this.ImagerFG.SetVideoZoomY0(this.zoomY0);
            }
            if (Y1)
            {
                this.trackbarZoomHeight.Value2 = (Decimal) this.zoomY1;
                this.ImagerFG.SetVideoZoomY1(this.zoomY1);
            }
            if (Y0 || Y1)
                this.raise_OnZoomRectChanged(this, null);
            this.VerticalRulerStart = this.VerticalRulerRangeFactor *
                                      (double) (!this.VerticalRulerFlipDirection
                                          ? this.zoomY0
                                          : this.zoomY_MaxValue - this.zoomY1);
            this.VerticalRulerRange = this.VerticalRulerRangeFactor * (double) (this.zoomY1 - this.zoomY0);
        }

        /// <summary>
        /// Cuts a quarter of the window off each side, treating a window narrower than 2*MinDiff as
        /// 2*MinDiff wide, so 0..640 becomes 160..480. A result narrower than MinDiff is re-centred
        /// to exactly MinDiff: 100..120 with MinDiff 16 first gives 108..112 and then 102..118.
        /// </summary>
        private void buttonZoomIn_Helper(ref int Value1, ref int Value2, int MinDiff)
        {
            int num1 = Value2 - Value1;
            int num2 = num1 <= MinDiff * 2 ? MinDiff * 2 : num1;
            int num3 = num2 / 4 + Value1;
            int num4 = Value2 - num2 / 4;
            int num5 = num4 - num3;
            if (num5 < MinDiff)
            {
                num3 = (num5 - MinDiff) / 2 + num3;
                num4 = num3 + MinDiff;
            }
            Value1 = num3;
            Value2 = num4;
        }

        /// <summary>
        /// Widens the window by half its width on each side, clamped to 0..MaxValue: 160..480 with
        /// MaxValue 640 becomes 0..640, and 102..118 becomes 94..126.
        /// </summary>
        private void buttonZoomOut_Helper(ref int Value1, ref int Value2, int MaxValue)
        {
            int num1 = (Value2 - Value1) >> 1;
            int num2 = Value1 - num1;
            int num3 = num1 + Value2;
            int num4 = num2 <= 0 ? 0 : num2;
            Value1 = num4;
            int num5 = num3 >= MaxValue ? MaxValue : num3;
            Value2 = num5;
        }

        /// <summary>
        /// A moved edge that would leave less than MinDiff to the other edge is pushed back. With
        /// zoomX1 at 200 and MinDiff 16, dragging Value1 to 190 sets zoomX0 to 184, which SetZoomX
        /// writes back to the slider. The other edge is not pushed.
        /// </summary>
        private void trackbarZoomWidth_Value1Changed(object sender, EventArgs e)
        {
            this.zoomX0 = (int) this.trackbarZoomWidth.Value1;
            if (this.zoomX1 - this.zoomX0 < this.zoomX_MinDiff)
                this.zoomX0 = this.zoomX1 - this.zoomX_MinDiff;
            this.SetZoomX(true, false);
        }

        private void trackbarZoomWidth_Value2Changed(object sender, EventArgs e)
        {
            this.zoomX1 = (int) this.trackbarZoomWidth.Value2;
            if (this.zoomX1 - this.zoomX0 < this.zoomX_MinDiff)
                this.zoomX1 = this.zoomX_MinDiff + this.zoomX0;
            this.SetZoomX(false, true);
        }

        private void trackbarZoomHeight_Value1Changed(object sender, EventArgs e)
        {
            this.zoomY0 = (int) this.trackbarZoomHeight.Value1;
            if (this.zoomY1 - this.zoomY0 < this.zoomY_MinDiff)
                this.zoomY0 = this.zoomY1 - this.zoomY_MinDiff;
            this.SetZoomY(true, false);
        }

        private void trackbarZoomHeight_Value2Changed(object sender, EventArgs e)
        {
            this.zoomY1 = (int) this.trackbarZoomHeight.Value2;
            if (this.zoomY1 - this.zoomY0 < this.zoomY_MinDiff)
                this.zoomY1 = this.zoomY_MinDiff + this.zoomY0;
            this.SetZoomY(false, true);
        }

        /// <summary>
        /// Keeps the gap at Minimum_RangeDiff by moving the dragged thumb back, then sends the
        /// range to the graph for indexes 0 and 1. The Value2 handler below does the same from the
        /// other side.
        /// </summary>
        private void trackbarTempRange_Value1Changed(object sender, EventArgs e)
        {
            if (this.trackbarTempRange.Value2 - this.trackbarTempRange.Value1 < this.Minimum_RangeDiff)
                this.trackbarTempRange.Value1 = this.trackbarTempRange.Value2 - this.Minimum_RangeDiff;
            this.ImagerFG.SetImagerRange(0, (float) this.trackbarTempRange.Value1,
                (float) this.trackbarTempRange.Value2);
            this.ImagerFG.SetImagerRange(1, (float) this.trackbarTempRange.Value1,
                (float) this.trackbarTempRange.Value2);
        }

        private void trackbarTempRange_Value2Changed(object sender, EventArgs e)
        {
            if (this.trackbarTempRange.Value2 - this.trackbarTempRange.Value1 < this.Minimum_RangeDiff)
                this.trackbarTempRange.Value2 = this.trackbarTempRange.Value1 + this.Minimum_RangeDiff;
            this.ImagerFG.SetImagerRange(0, (float) this.trackbarTempRange.Value1,
                (float) this.trackbarTempRange.Value2);
            this.ImagerFG.SetImagerRange(1, (float) this.trackbarTempRange.Value1,
                (float) this.trackbarTempRange.Value2);
        }

        /// <summary>
        /// Each mode button returns early if its mode is already active. Otherwise it stores the
        /// mode in Conf, mirrors it into AutoRangeMode for the colours and raises
        /// AutoRangeModeChanged.
        /// </summary>
        private void buttonARM_MinMax_Click(object sender, EventArgs e)
        {
            if (this.Conf.Settings.AutoRangeMode == 2)
                return;
            this.Conf.Settings.AutoRangeMode = (byte) 2;
            this.AutoRangeMode = this.Conf.Settings.AutoRangeMode;
            this.raise_AutoRangeModeChanged(this, new EventArgs());
        }

        private void buttonARM_Manual_Click(object sender, EventArgs e)
        {
            if (this.Conf.Settings.AutoRangeMode == 1)
                return;
            this.Conf.Settings.AutoRangeMode = (byte) 1;
            this.AutoRangeMode = this.Conf.Settings.AutoRangeMode;
            this.raise_AutoRangeModeChanged(this, new EventArgs());
        }

        private void buttonARM_1Sigma_Click(object sender, EventArgs e)
        {
            if (this.Conf.Settings.AutoRangeMode == 3)
                return;
            this.Conf.Settings.AutoRangeMode = (byte) 3;
            this.AutoRangeMode = this.Conf.Settings.AutoRangeMode;
            this.raise_AutoRangeModeChanged(this, new EventArgs());
        }

        private void buttonARM_3Sigma_Click(object sender, EventArgs e)
        {
            if (this.Conf.Settings.AutoRangeMode == 4)
                return;
            this.Conf.Settings.AutoRangeMode = (byte) 4;
            this.AutoRangeMode = this.Conf.Settings.AutoRangeMode;
            this.raise_AutoRangeModeChanged(this, new EventArgs());
        }

        /// <summary>
        /// Flips the colour-table flag in Conf, updates the button colour and reuses
        /// AutoRangeModeChanged to announce the change.
        /// </summary>
        private void buttonARM_Optimization_Click(object sender, EventArgs e)
        {
            this.Conf.Settings.useNonLinearColorTable = !this.Conf.Settings.useNonLinearColorTable;
            this.NonLinearColorTable = this.Conf.Settings.useNonLinearColorTable;
            this.raise_AutoRangeModeChanged(this, new EventArgs());
        }

        /// <summary>
        /// Runs every 10 ms once InitMediaControl has enabled it, and does work only while a graph
        /// plays or replays a raw file. CurPos is read from the graph again on each tick.
        /// </summary>
        private void timerMedia_Tick(object sender, EventArgs e)
        {
            if (!this.ImagerFG.IsPlaying && !this.ImagerFG.IsRawFileReplaying)
                return;
            bool flag = this.toolStripButtonSelectionOnly.Checked;
            this.CurPos = this.ImagerFG.CurrentPosition;
            // Endless play with SelectionOnly: passing SelectionEnd or reaching StopPos raises
            // EndOfFile(true) and jumps to SelectionStart, and a position before SelectionStart is
            // pulled up to it. Without SelectionOnly, reaching StopPos raises EndOfFile(true) and
            // wraps to 0.
            if (this.toolStripButtonInfinite.Checked)
            {
                if (flag)
                {
                    int curPos = this.CurPos;
                    if (curPos > this.trackBarMediaControl.SelectionEnd || curPos >= this.StopPos)
                    {
                        this.raise_EndOfFile(this, true);
                        this.CurPos = this.ImagerFG.CurrentPosition = this.trackBarMediaControl.SelectionStart;
                    }
                    if (this.CurPos < this.trackBarMediaControl.SelectionStart)
                        this.CurPos = this.ImagerFG.CurrentPosition = this.trackBarMediaControl.SelectionStart;
                }
                else if (this.CurPos >= this.StopPos)
                {
                    this.raise_EndOfFile(this, true);
                    this.CurPos = 0;
                    this.ImagerFG.CurrentPosition = 0;
                }
            }
            else
            {
                // Single play still enforces the selection start, and raises EndOfFile(false)
                // while unpaused and past the selection end or at StopPos.
                if (flag && this.CurPos < this.trackBarMediaControl.SelectionStart)
                    this.CurPos = this.ImagerFG.CurrentPosition = this.trackBarMediaControl.SelectionStart;
                if (!this.ImagerFG.IsPaused && !this.ImagerFG.IsRawFilePlayPaused &&
                    (flag && this.CurPos > this.trackBarMediaControl.SelectionEnd || this.CurPos >= this.StopPos))
                    this.raise_EndOfFile(this, false);
            }
            this.currentTime = (long) this.CurPos * this.Duration / (long) this.StopPos;
            this.labelCurPos.Text = this.ReferenceTimeToString(this.currentTime);
            int curPos1 = this.CurPos;
            // Positions beyond StopPos are not written to the seek bar, whose Maximum is StopPos.
            if (curPos1 > this.StopPos)
                return;
            this.trackBarMediaControl.Value = curPos1;
        }

        private void trackBarMediaControl_ValueChanged(object sender, EventArgs e)
        {
        }

        private void trackBarMediaControl_Scroll(object sender, EventArgs e)
        {
            this.Track();
        }

        /// <summary>
        /// Pauses playback while the seek bar is dragged, remembering whether it was already
        /// paused.
        /// </summary>
        private void trackBarMediaControl_MouseDown(object sender, MouseEventArgs e)
        {
            this.WasPaused = this.ImagerFG.IsPaused;
            if (this.WasPaused)
                return;
            this.ImagerFG.PausePlay();
        }

        private void trackBarMediaControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Resumes if playback was running before the press, and always in linescanner mode.
            // labelStopPos is reset to the full length because dragging a selection edge replaces
            // it with the selection length.
            if (!this.WasPaused || this.LinescannerEnabled)
                this.Play();
            this.labelStopPos.Text = this.ReferenceTimeToString(this.Duration);
        }

        /// <summary>
        /// A left click on the temperature slider switches to manual auto-range mode through the
        /// Manual button's handler.
        /// </summary>
        private void trackbarTempRange_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            this.buttonARM_Manual_Click(sender, new EventArgs());
        }

        private void toolStripButtonStepBwdStart_Click(object sender, EventArgs e)
        {
            this.StepBwdStart();
        }

        private void toolStripButtonStepBwdFast_Click(object sender, EventArgs e)
        {
            this.StepBwdFast();
        }

        private void toolStripButtonStepBwd_Click(object sender, EventArgs e)
        {
            this.StepBwd();
        }

        private void toolStripButtonStepFwd_Click(object sender, EventArgs e)
        {
            this.StepFwd();
        }

        private void toolStripButtonStepFwdFast_Click(object sender, EventArgs e)
        {
            this.StepFwdFast();
        }

        private void toolStripButtonStepFwdEnd_Click(object sender, EventArgs e)
        {
            this.StepFwdEnd();
        }

        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            this.Pause();
        }

        private void toolStripButtonPlay_Click(object sender, EventArgs e)
        {
            this.Play();
        }

        /// <summary>
        /// Flips endless play in Conf; the timer reads it through the button's check state, which
        /// CheckButtons updates.
        /// </summary>
        private void toolStripButtonInfinite_Click(object sender, EventArgs e)
        {
            this.Conf.Playing.Infinite = !this.Conf.Playing.Infinite;
            this.CheckButtons();
        }

        /// <summary>
        /// SelectionOnly also decides whether dragging the seek bar is held inside the selection.
        /// </summary>
        private void toolStripButtonSelectionOnly_Click(object sender, EventArgs e)
        {
            this.Conf.Playing.SelectionOnly = !this.Conf.Playing.SelectionOnly;
            this.trackBarMediaControl.LimitTrackingToSelection = this.Conf.Playing.SelectionOnly;
            this.CheckButtons();
        }

        /// <summary>
        /// Shows the selection length while an edge is dragged, always with two fraction digits.
        /// Example: 100..350 of 500 positions over 200,000,000 ticks gives 100,000,000 ticks, shown
        /// as "0:00:10,00".
        /// </summary>
        private void trackBarMediaControl_ScrollSelection(object sender, EventArgs e)
        {
            this.labelStopPos.Text = new DateTime((long) (this.trackBarMediaControl.SelectionEnd -
                                                          this.trackBarMediaControl.SelectionStart) * this.Duration /
                                                  (long) this.StopPos).ToString("H:mm:ss,ff");
        }

        /// <summary>
        /// Tick spacing depends on the seek bar width, so it is recomputed on every resize.
        /// </summary>
        private void trackBarMediaControl_Resize(object sender, EventArgs e)
        {
            this.SetTickFrequency();
        }

        /// <summary>
        /// Sizes the toolbar and stacks the lower panels once the form has been shown.
        /// </summary>
        private void MainDockContent_Shown(object sender, EventArgs e)
        {
            this.panelMediaResize();
            this.SetVisibilityOf_panelMainContentControls();
        }

        /// <summary>
        /// Components such as the timer and tooltip are disposed inside try, and base.Dispose runs
        /// in finally, so the base cleanup still happens if component disposal throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        /// <summary>
        /// Replay is true when the timer has just wrapped the position for endless play, and false
        /// when playback reached its end without wrapping.
        /// </summary>
        public delegate void EventEndOfFile(object sender, [MarshalAs(UnmanagedType.U1)] bool Replay);
    }
}
