/*
 * Dockable tool window that lets the user pick either a distance or a focus-motor position with
 * one trackbar, step buttons and the mouse wheel. IsRohrspatz chooses the mode for every handler.
 * In distance mode the trackbar position holds log10(distance)*100000, and each change raises
 * OnDistance_ValueChanged. In the other mode the trackbar is a motor target written to ImagerFG,
 * and timerFocusmotor polls the reported motor position into the slave thumb, first as a reset
 * animation and then until the motor settles. Changes enable the one-shot timerPaint, which
 * repaints panel2 with the value label, and the skew buttons run an adjust, then write or cancel,
 * sequence through events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace DordeLio
{
  public partial class ToolDist : WeifenLuo.WinFormsUI.Docking.DockContent
  {
    ConfigConf.Config    Conf;
    ConfigAppl.Config    Appl;
    /// <summary>
    /// Current distance, kept in the range 0.01 to 100 by the Distance setter and rounded by
    /// trackbar_ValueChanged.
    /// </summary>
    double distance;
    /// <summary>
    /// Value of fusion stored when skew adjustment starts; buttonCancelSkew_Click puts it back.
    /// </summary>
    TFusion    OldFusion;
    TFusion fusion;
    /// <summary>
    /// Whether the window was visible when HideExt ran, so that ShowExt reopens it only in that
    /// case.
    /// </summary>
    bool MustRestore;
    /// <summary>
    /// -1 while a down button is held and +1 while an up button is held, multiplied into each
    /// timerButton step.
    /// </summary>
    int  Timer_Direction;
    int  Timer_Counter;
    /// <summary>
    /// Number of steps per timerButton tick; it starts at 1 and doubles every tenth tick while a
    /// button stays pressed.
    /// </summary>
    int  Timer_Factor;
    Brush  Brush;
    Brush  GrayBrush;
    bool IsAdjustSkew;
    Pen    Pen;

    /// <summary>
    /// Last motor position read from ImagerFG; -1 means no reading has been taken since the last
    /// Reset or trackbar change.
    /// </summary>
    int Focusmotor_Position;
    /// <summary>
    /// Consecutive timerFocusmotor ticks in which the reported motor position stayed within 2 of
    /// Focusmotor_Position.
    /// </summary>
    int Focusmotor_Stopped_Counter;
    /// <summary>
    /// True from Reset until the reported motor position first changes; while set,
    /// timerFocusmotor_Tick animates the slave thumb.
    /// </summary>
    bool  IsReset;
    /// <summary>
    /// Tick count for the reset animation; modulo 5 it selects one of five slave-thumb positions.
    /// </summary>
    short Reset_Chaser;

    public  ResourceManager   rm;
    public  DordeLio.FilterGraph.TDordeLioFilterGraph  ImagerFG;
    /// <summary>
    /// While this is itNone, panel2_Paint draws nothing.
    /// </summary>
    public  TImagerType        ImagerType;

    string debugString;

    /// <summary>
    /// Set while the middle button is held on the trackbar or panel2; trackbar_MouseWheel then
    /// moves 20 times as far.
    /// </summary>
    bool MouseWheelIsDown;

    bool IsRohrspatz;
    int lastdim;
    /// <summary>
    /// Divides the window's long side into size levels that decide which step buttons are shown;
    /// ToolDist_Load replaces the start value of 50.
    /// </summary>
    int dim_devider;
    /// <summary>
    /// When true, trackbar changes in motor mode are not sent to the motor.
    /// </summary>
    bool LockTrackbar;
    Font LargeFont;

    /// <summary>
    /// In distance mode the FocusPos setter only records the request here and in SetFocusPos,
    /// without moving the trackbar.
    /// </summary>
    bool Pending_SetFocusPos;
    double SetFocusPos;
    /// <summary>
    /// Run length of same-direction wheel notches in motor mode, signed by direction; button clicks
    /// and trackbar mouse-up reset it to 0.
    /// </summary>
    int MousewheelDir;

    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Timer timerPaint;
    private System.Windows.Forms.Timer timerButton;
    private FocusTrackbar.FocusTrackbarControl trackbar;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.Panel panelUp;
    private System.Windows.Forms.Panel panelDown;
    private System.Windows.Forms.Button buttonDown;
    private System.Windows.Forms.Button buttonUp;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button buttonAdjustSkew;
    private System.Windows.Forms.Button buttonCancelSkew;
    private System.Windows.Forms.Button buttonWriteSkew;
    private System.Windows.Forms.Panel panelUpEnd;
    private System.Windows.Forms.Button buttonUpEnd;
    private System.Windows.Forms.Panel panelUpFast;
    private System.Windows.Forms.Button buttonUpFast;
    private System.Windows.Forms.Panel panelDownEnd;
    private System.Windows.Forms.Button buttonDownEnd;
    private System.Windows.Forms.Panel panelDownFast;
    private System.Windows.Forms.Button buttonDownFast;
    private System.Windows.Forms.Timer timerFocusmotor;
    private System.ComponentModel.IContainer components;

    public event EventHandler OnDistance_ValueChanged;
    public event EventHandler OnAdjustSkew;
    public event EventHandler OnWriteSkew;
    public event EventHandler OnCancelSkew;

    /// <summary>
    /// Motor position as a fraction of the trackbar range, or 0 in distance mode.
    /// </summary>
    public double FocusPos
    {
      get{ if(IsRohrspatz) 
              {
              decimal  Focusmotor_FullScale = trackbar.Maximum - trackbar.Minimum;
              decimal  Focusmotor_Offset = trackbar.Minimum;
              // Example: Minimum 0, Maximum 100, ValueMaster 25 gives 0.25; when Minimum equals
              // Maximum this is a double division by zero, so it returns NaN or infinity rather
              // than throwing.
              return (double)(trackbar.ValueMaster - Focusmotor_Offset) / (double)(Focusmotor_FullScale);
              }
              else
              return 0;
         }
      set{ if(IsRohrspatz) 
              {
              int Focusmotor_FullScale = (int)(trackbar.Maximum - trackbar.Minimum);
              int Focusmotor_Offset =    (int)trackbar.Minimum;
              // The fraction is scaled to the range and truncated to a whole position: 0.5 over
              // 0..100 gives 50, and 0.257 gives 25.
              decimal f = (UInt16)(Focusmotor_FullScale*value) + Focusmotor_Offset;
              trackbar.ValueMaster = f;
              }
              else
              {
              Pending_SetFocusPos = true;
              SetFocusPos = value;
              }
         }
    }
    /// <summary>
    /// Clamps to 0.01..100 and moves the trackbar to the matching log position;
    /// trackbar_ValueChanged, when it fires, derives distance back from that position.
    /// </summary>
    public double Distance
    {
      get{ return distance; }
      set
      {
        double v;
        // Written as negated comparisons so that NaN fails both tests' inner comparison and ends
        // up as 100.
        if(!(value < 100))
          v = 100;
        else if(!(value > 0.01))
          v = 0.01;
        else 
          v = value;

        // Skips the trackbar write when the clamped value equals the current distance, so setting
        // the same value raises no change.
        if(distance != v)
        {
          distance = v;
          // Log scale with five decimals: 100 maps to 200000, 1 to 0 and 0.01 to -200000; 3 maps
          // to 47712.
          int p = (int)(Math.Log10(v)*100000);
          if(trackbar.ValueMaster != p)
            trackbar.ValueMaster = p;
        }
      }
    }

    public TFusion Fusion
    {
      get{ return fusion; }
      // Assigns without raising any event; buttonCancelSkew_Click writes the field directly
      // instead.
      set{ if(fusion != value) fusion = value; }
    }

    /// <summary>
    /// Step size for buttons, wheel and the repeat timer, taken from the current distance band:
    /// from 10 up it is 1, from 3 it is 0.1, from 0.3 it is 0.01, below that 0.001. Example: down
    /// from 3.0 gives 2.9, and the next step from 2.9 is 0.01, giving 2.89.
    /// </summary>
    double Step()
    {
      double d = distance;
      if(d >= 10) return     1;
      if(d >= 3 ) return     0.1;
      if(d >= 0.3 ) return 0.01;
      return 0.001;
    }

    /// <summary>
    /// Number of decimals that matches Step for the same band (0 to 3); trackbar_ValueChanged
    /// rounds distance to it.
    /// </summary>
    int Step1()
    {
      double d = distance;
      if(d >= 10) return 0;
      if(d >= 3 ) return 1;
      if(d >= 0.3 ) return 2;
      return 3;
    }

    /// <summary>
    /// Called on mouse-down of the single-step buttons; the Click that follows mouse-up adds one
    /// more step, so a short press moves one step and a held press repeats.
    /// </summary>
    void StartTimer(bool IsBottunDown)
    {
      int v;
      v = -1;
      if(!IsBottunDown)
        v = -v;
      Timer_Direction = v;
      Timer_Counter = 0;
      Timer_Factor = 1;
      timerButton.Enabled = true;
    }

    void StopTimer()
    {
      timerButton.Enabled = false;
    }

    static short Reset_Chaser_Divider = 5;
    /// <summary>
    /// If anything throws before success is set, the finally block disposes the base control so
    /// that a half-built window is released.
    /// </summary>
    public ToolDist(DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG, ConfigConf.Config conf, ConfigAppl.Config appl, Units units, bool isAdjustSkew)
    {
      bool success = false;
      try
      {
      Conf     = conf;    
      Appl     = appl; 
      ImagerFG = imagerFG;
      debugString = "";
      ImagerType = TImagerType.itNone;
      MouseWheelIsDown = false;

      IsRohrspatz = false;
      dim_devider = 50;
      LockTrackbar = false;

      this.DoubleBuffered = true;
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      UpdateStyles();

      InitializeComponent();
      // Must follow InitializeComponent, because Reset uses the trackbar and timerFocusmotor
      // created there.
      Reset();

      Brush = new SolidBrush(Color.Black);
      GrayBrush = new SolidBrush(Color.Gray);
      Pen = new Pen(Color.Black);
      // Font one and a half times the window font, used for the maximum label in motor mode.
      LargeFont = new Font(Font.FontFamily, (float)(Font.Size*3*0.5));

      distance = 1;
      IsAdjustSkew = isAdjustSkew;
      buttonAdjustSkew.Visible = isAdjustSkew;
      buttonWriteSkew .Visible = false;
      buttonCancelSkew.Visible = false;

      // Derives distance from the trackbar's start position 0, which gives 10^0 = 1; IsRohrspatz
      // is already false here, so the distance branch runs.
      trackbar_ValueChanged(this, new EventArgs());

      MouseWheel += new MouseEventHandler( this.OnMouseWheel );
      MousewheelDir = 0;

      success = true;
      }
      finally
      { 
        if(!success)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// Hides the window but remembers whether it had been visible, so that the next ShowExt can
    /// restore it.
    /// </summary>
    public void HideExt()
    {
      MustRestore = this.Visible;
      this.Hide();
    }

    /// <summary>
    /// Does nothing if HideExt has not run or the window was already hidden at that time.
    /// </summary>
    public void ShowExt()
    {
      if(MustRestore)
        this.Show();
    }

    /// <summary>
    /// Starts the reset phase: timerFocusmotor animates the slave thumb until the motor reports a
    /// changed position, and the trackbar range becomes 0..100.
    /// </summary>
    public void Reset()
    {
      int FocusmotorMinimum = 0;
      int FocusmotorMaximum = 100;
      IsReset = true;
      Reset_Chaser = 0;
      timerFocusmotor.Enabled = true;
      // The -1 marker makes timerFocusmotor_Tick treat its first reading as a sample and not as a
      // change.
      Focusmotor_Position = -1;
      trackbar.Minimum = FocusmotorMinimum;
      trackbar.Maximum = FocusmotorMaximum;
    }

    /// <summary>
    /// Window-level wheel handler that acts only in motor mode and speeds up over long runs of
    /// notches in one direction.
    /// </summary>
    private void OnMouseWheel(object sender, MouseEventArgs e) 
    {
      if(IsRohrspatz)
        {
          int delta = e.Delta / 120;
          // A notch in the same direction lengthens the run; a reversal starts a new run at +1 or
          // -1. A sub-notch event (Delta below 120) gives delta 0, which restarts the run at +1.
          if(MousewheelDir*delta > 0)
            MousewheelDir += (delta>=0) ? 1 : -1;
          else
            MousewheelDir = (delta>=0) ? 1 : -1;

          // Every five notches in a run add one extra step: the 7th upward notch has MousewheelDir
          // 7, so it moves 1 + 7/5 = 2.
          delta = MousewheelDir / 5 + delta;

          decimal val;
          val = ((int)trackbar.ValueMaster + delta) > (int)(trackbar.Maximum)
             ? (int)trackbar.Maximum
             : (int)trackbar.ValueMaster + delta;
          val = val < (int)trackbar.Minimum
              ? (int)trackbar.Minimum
              : val;

          trackbar.ValueMaster = val;

        }
    }


    private void trackBarDist_Scroll(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Disposes the designer container that owns the image list, the tooltip and the three timers.
    /// </summary>
    private void ana()
    {
      if(components != null) components.Dispose();
    }

    /// <summary>
    /// Disposing the components runs inside try so that base.Dispose(true) still runs if it throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing)
      {
        try
        {
          ana();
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
    /// Designer setup: the trackbar starts with range 0..0 until Reset widens it. The image list is
    /// ordered up, down, left, right, then their fast versions at +4 and end versions at +8, which
    /// ToolDist_Resize relies on. No timer interval is set here.
    /// </summary>
    void InitializeComponent()
    {
      this.components     = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolDist));
      this.buttonDown  = new System.Windows.Forms.Button();
      this.imageList   = new System.Windows.Forms.ImageList(this.components);
      this.buttonUp    = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.trackbar = new FocusTrackbar.FocusTrackbarControl();
      this.panelUp = new System.Windows.Forms.Panel();
      this.panelUpFast = new System.Windows.Forms.Panel();
      this.buttonUpFast = new System.Windows.Forms.Button();
      this.panelUpEnd = new System.Windows.Forms.Panel();
      this.buttonUpEnd = new System.Windows.Forms.Button();
      this.panelDown = new System.Windows.Forms.Panel();
      this.panelDownFast = new System.Windows.Forms.Panel();
      this.buttonDownFast = new System.Windows.Forms.Button();
      this.panelDownEnd = new System.Windows.Forms.Panel();
      this.buttonDownEnd = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.buttonCancelSkew = new System.Windows.Forms.Button();
      this.buttonWriteSkew = new System.Windows.Forms.Button();
      this.buttonAdjustSkew = new System.Windows.Forms.Button();
      this.timerButton = new System.Windows.Forms.Timer(this.components);
      this.timerFocusmotor = new System.Windows.Forms.Timer(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.timerPaint = new System.Windows.Forms.Timer(this.components);
      this.panel1.SuspendLayout();
      this.panelUp.SuspendLayout();
      this.panelUpFast.SuspendLayout();
      this.panelUpEnd.SuspendLayout();
      this.panelDown.SuspendLayout();
      this.panelDownFast.SuspendLayout();
      this.panelDownEnd.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonDown
      // 
      resources.ApplyResources(this.buttonDown, "buttonDown");
      this.buttonDown.FlatAppearance.BorderSize = 0;
      this.buttonDown.ImageList = this.imageList;
      this.buttonDown.Name = "buttonDown";
      this.buttonDown.UseVisualStyleBackColor = true;
      this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
      this.buttonDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseDown);
      this.buttonDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseUp);
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Fuchsia;
      this.imageList.Images.SetKeyName(0, "ArrUp.bmp");
      this.imageList.Images.SetKeyName(1, "ArrDown.bmp");
      this.imageList.Images.SetKeyName(2, "ArrLeft.bmp");
      this.imageList.Images.SetKeyName(3, "ArrRight.bmp");
      this.imageList.Images.SetKeyName(4, "ArrUpFast.bmp");
      this.imageList.Images.SetKeyName(5, "ArrDownFast.bmp");
      this.imageList.Images.SetKeyName(6, "ArrLeftFast.bmp");
      this.imageList.Images.SetKeyName(7, "ArrRightFast.bmp");
      this.imageList.Images.SetKeyName(8, "ArrUpEnd.bmp");
      this.imageList.Images.SetKeyName(9, "ArrDownEnd.bmp");
      this.imageList.Images.SetKeyName(10, "ArrLeftEnd.bmp");
      this.imageList.Images.SetKeyName(11, "ArrRightEnd.bmp");
      // 
      // buttonUp
      // 
      resources.ApplyResources(this.buttonUp, "buttonUp");
      this.buttonUp.FlatAppearance.BorderSize = 0;
      this.buttonUp.ImageList = this.imageList;
      this.buttonUp.Name = "buttonUp";
      this.buttonUp.UseVisualStyleBackColor = true;
      this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
      this.buttonUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseDown);
      this.buttonUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseUp);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.trackbar);
      this.panel1.Controls.Add(this.panelUp);
      this.panel1.Controls.Add(this.panelUpFast);
      this.panel1.Controls.Add(this.panelUpEnd);
      this.panel1.Controls.Add(this.panelDown);
      this.panel1.Controls.Add(this.panelDownFast);
      this.panel1.Controls.Add(this.panelDownEnd);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // trackbar
      // 
      this.trackbar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.trackbar, "trackbar");
      this.trackbar.ForecolorMaster = System.Drawing.Color.LightGray;
      this.trackbar.ForecolorSlave = System.Drawing.Color.DimGray;
      this.trackbar.MasterThumbHeight = new decimal(new int[] {
            7,
            0,
            0,
            0});
      this.trackbar.MasterThumbWidth = new decimal(new int[] {
            30,
            0,
            0,
            0});
      this.trackbar.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.trackbar.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.trackbar.Name = "trackbar";
      this.trackbar.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.trackbar.SlaveThumbGap = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.trackbar.SlaveThumbWidth = new decimal(new int[] {
            20,
            0,
            0,
            0});
      this.trackbar.SlaveVisible = false;
      this.trackbar.ValueMaster = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.trackbar.ValueSlave = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.trackbar.ValueMasterChanged += new System.EventHandler(this.trackbar_ValueChanged);
      this.trackbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseDown);
      this.trackbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
      this.trackbar.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseWheel);
      // 
      // panelUp
      // 
      this.panelUp.Controls.Add(this.buttonUp);
      resources.ApplyResources(this.panelUp, "panelUp");
      this.panelUp.Name = "panelUp";
      // 
      // panelUpFast
      // 
      this.panelUpFast.Controls.Add(this.buttonUpFast);
      resources.ApplyResources(this.panelUpFast, "panelUpFast");
      this.panelUpFast.Name = "panelUpFast";
      // 
      // buttonUpFast
      // 
      resources.ApplyResources(this.buttonUpFast, "buttonUpFast");
      this.buttonUpFast.FlatAppearance.BorderSize = 0;
      this.buttonUpFast.ImageList = this.imageList;
      this.buttonUpFast.Name = "buttonUpFast";
      this.buttonUpFast.UseVisualStyleBackColor = true;
      this.buttonUpFast.Click += new System.EventHandler(this.buttonUpFast_Click);
      // 
      // panelUpEnd
      // 
      this.panelUpEnd.Controls.Add(this.buttonUpEnd);
      resources.ApplyResources(this.panelUpEnd, "panelUpEnd");
      this.panelUpEnd.Name = "panelUpEnd";
      // 
      // buttonUpEnd
      // 
      resources.ApplyResources(this.buttonUpEnd, "buttonUpEnd");
      this.buttonUpEnd.FlatAppearance.BorderSize = 0;
      this.buttonUpEnd.ImageList = this.imageList;
      this.buttonUpEnd.Name = "buttonUpEnd";
      this.buttonUpEnd.UseVisualStyleBackColor = true;
      this.buttonUpEnd.Click += new System.EventHandler(this.buttonUpEnd_Click);
      // 
      // panelDown
      // 
      this.panelDown.Controls.Add(this.buttonDown);
      resources.ApplyResources(this.panelDown, "panelDown");
      this.panelDown.Name = "panelDown";
      // 
      // panelDownFast
      // 
      this.panelDownFast.Controls.Add(this.buttonDownFast);
      resources.ApplyResources(this.panelDownFast, "panelDownFast");
      this.panelDownFast.Name = "panelDownFast";
      // 
      // buttonDownFast
      // 
      resources.ApplyResources(this.buttonDownFast, "buttonDownFast");
      this.buttonDownFast.FlatAppearance.BorderSize = 0;
      this.buttonDownFast.ImageList = this.imageList;
      this.buttonDownFast.Name = "buttonDownFast";
      this.buttonDownFast.UseVisualStyleBackColor = true;
      this.buttonDownFast.Click += new System.EventHandler(this.buttonDownFast_Click);
      // 
      // panelDownEnd
      // 
      this.panelDownEnd.Controls.Add(this.buttonDownEnd);
      resources.ApplyResources(this.panelDownEnd, "panelDownEnd");
      this.panelDownEnd.Name = "panelDownEnd";
      // 
      // buttonDownEnd
      // 
      resources.ApplyResources(this.buttonDownEnd, "buttonDownEnd");
      this.buttonDownEnd.FlatAppearance.BorderSize = 0;
      this.buttonDownEnd.ImageList = this.imageList;
      this.buttonDownEnd.Name = "buttonDownEnd";
      this.buttonDownEnd.UseVisualStyleBackColor = true;
      this.buttonDownEnd.Click += new System.EventHandler(this.buttonDownEnd_Click);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.buttonCancelSkew);
      this.panel2.Controls.Add(this.buttonWriteSkew);
      this.panel2.Controls.Add(this.buttonAdjustSkew);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
      this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
      this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseUp);
      // 
      // buttonCancelSkew
      // 
      resources.ApplyResources(this.buttonCancelSkew, "buttonCancelSkew");
      this.buttonCancelSkew.Name = "buttonCancelSkew";
      this.buttonCancelSkew.TabStop = false;
      this.buttonCancelSkew.UseVisualStyleBackColor = true;
      this.buttonCancelSkew.Click += new System.EventHandler(this.buttonCancelSkew_Click);
      // 
      // buttonWriteSkew
      // 
      resources.ApplyResources(this.buttonWriteSkew, "buttonWriteSkew");
      this.buttonWriteSkew.Name = "buttonWriteSkew";
      this.buttonWriteSkew.TabStop = false;
      this.buttonWriteSkew.UseVisualStyleBackColor = true;
      this.buttonWriteSkew.Click += new System.EventHandler(this.buttonWriteSkew_Click);
      // 
      // buttonAdjustSkew
      // 
      resources.ApplyResources(this.buttonAdjustSkew, "buttonAdjustSkew");
      this.buttonAdjustSkew.Name = "buttonAdjustSkew";
      this.buttonAdjustSkew.TabStop = false;
      this.buttonAdjustSkew.UseVisualStyleBackColor = true;
      this.buttonAdjustSkew.Click += new System.EventHandler(this.buttonAdjustSkew_Click);
      // 
      // timerButton
      // 
      this.timerButton.Tick += new System.EventHandler(this.timerButton_Tick);
      // 
      // timerFocusmotor
      // 
      this.timerFocusmotor.Tick += new System.EventHandler(this.timerFocusmotor_Tick);
      // 
      // timerPaint
      // 
      this.timerPaint.Tick += new System.EventHandler(this.timerPaint_Tick);
      // 
      // ToolDist
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
      this.DoubleBuffered = true;
      this.HideOnClose = true;
      this.Name = "ToolDist";
      this.Load += new System.EventHandler(this.ToolDist_Load);
      this.Resize += new System.EventHandler(this.ToolDist_Resize);
      this.panel1.ResumeLayout(false);
      this.panelUp.ResumeLayout(false);
      this.panelUpFast.ResumeLayout(false);
      this.panelUpEnd.ResumeLayout(false);
      this.panelDown.ResumeLayout(false);
      this.panelDownFast.ResumeLayout(false);
      this.panelDownEnd.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Lays the controls out horizontally when the window is wider than tall and vertically
    /// otherwise, and shows more step buttons as the window grows.
    /// </summary>
    void ToolDist_Resize(object sender, EventArgs e)
    {
      Orientation orientation;
      if(this.Width > this.Height)
        orientation = Orientation.Horizontal;
      else
        orientation = Orientation.Vertical;

      // Size level of the window's long side; with dim_devider 56, a width of 200 gives level 3.
      int dim = (orientation == Orientation.Horizontal ? this.Width : this.Height)/dim_devider;

      // The layout is rebuilt only when orientation or size level changes; lastdim starts at 0, so
      // the first resize with a level above 0 always rebuilds.
      if(orientation != trackbar.Orientation || dim != lastdim)
      {
        if(orientation == Orientation.Horizontal)
        {
          panel1.Dock      = DockStyle.Top;
          panel1.Height     = 40;

          panelDown.Dock    = DockStyle.Left;
          panelUp.Dock      = DockStyle.Right;
          panelDownFast.Dock= panelDown.Dock;
          panelDownEnd.Dock = panelDown.Dock;
          panelUpFast.Dock  =   panelUp.Dock;
          panelUpEnd.Dock   =   panelUp.Dock;

          int s, en, f;
          // A panel width of 0 hides that button pair: single steps appear from level 3, end
          // buttons from 4 and fast buttons from 5.
          s = (dim < 3) ? 0 : buttonDown.Width + 4;
          en = (dim < 4) ? 0 : buttonDownEnd.Width + 4;
          f = (dim < 5) ? 0 : buttonDownFast.Width + 4;

          panelDown.Width = s;
          panelDownEnd.Width = en;
          panelDownFast.Width = f;

          panelUp.Width = s;
          panelUpEnd.Width = en;
          panelUpFast.Width = f;

          // Horizontal layout uses the left and right arrows (indexes 2 and 3); the vertical
          // branch uses down and up (1 and 0).
          buttonDown.ImageIndex = 2;
          buttonUp.ImageIndex = 3;

          buttonAdjustSkew.Location = new Point(12,35);
          buttonWriteSkew .Location = new Point(12,35);
          buttonCancelSkew.Left = buttonWriteSkew.Right + 5;
          buttonCancelSkew.Top  = buttonWriteSkew.Top;
        }
        else
        {
          panel1.Dock      = DockStyle.Left;
          panel1.Width     = 40;

          panelDown.Dock    = DockStyle.Bottom;
          panelUp.Dock      = DockStyle.Top;
          panelDownFast.Dock= panelDown.Dock;
          panelDownEnd.Dock = panelDown.Dock;
          panelUpFast.Dock  =   panelUp.Dock;
          panelUpEnd.Dock   =   panelUp.Dock;

          int s, en, f;
          s = (dim < 3) ? 0 : buttonDown.Height + 4;
          en = (dim < 4) ? 0 : buttonDownEnd.Height + 4;
          f = (dim < 5) ? 0 : buttonDownFast.Height + 4;

          panelDown.Height    = s;
          panelDownEnd.Height = en;
          panelDownFast.Height= f;

          panelUp.Height    = s;
          panelUpEnd.Height = en;
          panelUpFast.Height= f;

          buttonDown.ImageIndex = 1;
          buttonUp.ImageIndex = 0;

          buttonAdjustSkew.Location = new Point(40, 12);
          buttonWriteSkew .Location = new Point(40, 12);
          buttonCancelSkew.Left = buttonWriteSkew.Left;
          buttonCancelSkew.Top  = buttonWriteSkew.Bottom + 5;
        }

        if(trackbar.Orientation != orientation)
          trackbar.Orientation = orientation;
        lastdim = dim;

        // Fast and end icons sit 4 and 8 places after the plain arrow of the same direction in the
        // image list.
        buttonDownFast.ImageIndex = buttonDown.ImageIndex + 4;
        buttonDownEnd.ImageIndex  = buttonDown.ImageIndex + 8;
        buttonUpFast.ImageIndex   = buttonUp  .ImageIndex + 4;
        buttonUpEnd.ImageIndex    = buttonUp  .ImageIndex + 8;
        // Shifting right by one halves the free space, which centers each button in its panel.
        buttonDown   .Left = ( panelDown.Width - buttonDown.Width  )>>1;
        buttonDownFast.Left = buttonDown   .Left;
        buttonDownEnd .Left = buttonDown   .Left;
        buttonUp     .Left =   ( panelUp  .Width - buttonUp.Width  )>>1;
        buttonUpFast .Left = buttonUp     .Left;
        buttonUpEnd  .Left = buttonUp     .Left;
        buttonDown   .Top = (  panelDown .Height - buttonDown.Height )>>1;
        buttonDownFast.Top = buttonDown   .Top;
        buttonDownEnd .Top = buttonDown   .Top;
        buttonUp     .Top = (  panelUp   .Height - buttonUp  .Height )>>1;
        buttonUpFast .Top = buttonUp     .Top;
        buttonUpEnd  .Top = buttonUp     .Top;
      }

      // Requests a deferred repaint of panel2 even when the layout stayed the same.
      timerPaint.Enabled = true;
    }

    /// <summary>
    /// Draws the current value next to the trackbar thumb, and in motor mode also the minimum and
    /// maximum labels.
    /// </summary>
    void panel2_Paint(object sender, PaintEventArgs e)
    {
      string str = null;
      string strMax = null;
      string posString = null;

      // Nothing is drawn until ImagerType has been set to something other than itNone.
      if (ImagerType != TImagerType.itNone)
      {
        Graphics graph = e.Graphics;
        // capture string
        String str1;
        if(IsRohrspatz)
        {
          int FocusmotorMinimum = (int)trackbar.Minimum;
          int FocusmotorMaximum = (int)trackbar.Maximum;
          if(Appl.Debug.FocusmotorPosition)
          {
            str = ((int)FocusmotorMinimum).ToString();
            strMax = ((int)FocusmotorMaximum).ToString();
            posString = Focusmotor_Position.ToString();
            str1 = ((int)trackbar.ValueMaster).ToString();
          }
          else
          {
            str = rm.GetString("Str_DistanceMinPos");
            strMax = rm.GetString("Str_DistanceMaxPos");
            float FocusmotorRange = (float)(FocusmotorMaximum-FocusmotorMinimum);
            // Without the debug flag, positions are shown as a percentage of the range: with range
            // 0..100 and ValueMaster 37 the label reads 37.0, and an unknown motor position of -1
            // reads -1.0.
            posString = ((float)((Focusmotor_Position-FocusmotorMinimum)*100.0/FocusmotorRange)).ToString("F1");
            str1 = ((float)(((int)trackbar.ValueMaster-FocusmotorMinimum)*100.0/FocusmotorRange)).ToString("F1");
          }
        }
        else
        {
          str1 = FormatDistance();
        }
        Size SizeText = System.Windows.Forms.TextRenderer.MeasureText(str1, this.Font);
        // Offsetting by the thumb's pixel position makes the label follow the thumb along the
        // trackbar.
        int  p = trackbar.PositionMaster;
        // draw capture string at measured position
        Point point;
        if(trackbar.Orientation == Orientation.Horizontal)
          point = new Point(trackbar.Left+p, 0);
        else
          point = new Point(0, trackbar.Top+p);
        PointF pointf = point;
        graph.DrawString(str1, this.Font, Brush, pointf);
        // draw min/max string, if required
        if(IsRohrspatz)
        {
          StringFormat Format = new StringFormat();
          Point pointMinMax;
          if(trackbar.Orientation == Orientation.Horizontal)
          {
            // Far alignment ends the minimum text at the trackbar's left edge, and Near starts the
            // maximum text at its right edge.
            Format.Alignment = StringAlignment.Far ;
            pointMinMax = new Point(trackbar.Left, point.Y);
            pointf = pointMinMax;
            graph.DrawString(str, this.Font, Brush, pointf, Format);
            Format.Alignment = StringAlignment.Near;
            pointMinMax = new Point(trackbar.Right, point.Y);
            pointf = pointMinMax;
            graph.DrawString(strMax, LargeFont, Brush, pointf, Format);
          }
          else
          {
            // In vertical layout the minimum goes below the trackbar bottom and the maximum ends
            // just above its top.
            Format.LineAlignment = StringAlignment.Near ;
            pointMinMax = new Point(point.X, trackbar.Bottom);
            pointf = pointMinMax;
            graph.DrawString(str, this.Font, Brush, pointf, Format);
            Format.LineAlignment = StringAlignment.Far;
            pointMinMax = new Point(point.X, trackbar.Top);
            pointf = pointMinMax;
            graph.DrawString(strMax, LargeFont, Brush, pointf, Format);
          }
          // The raw motor reading goes on a line below the value label.
          point.Y += (int)(SizeText.Height + 5);
          if(Appl.Debug.FocusmotorPosition)
          {
            pointf = point;
            graph.DrawString("("+posString+")", this.Font, GrayBrush, pointf);
          }
        }
      }
    }


    /// <summary>
    /// Motor mode moves one position down, stopping at Minimum; distance mode subtracts one Step,
    /// which the Distance setter clamps at 0.01.
    /// </summary>
    void buttonDown_Click(object sender, EventArgs e)
    {
      if(IsRohrspatz)
      {
        decimal FocusmotorMinimum = trackbar.Minimum;
        if(trackbar.ValueMaster > FocusmotorMinimum)
          trackbar.ValueMaster--;
      }
      else
      {
        Distance = Distance - Step();
      }
      MousewheelDir = 0;
    }

    void buttonUp_Click(object sender, EventArgs e)
    {
      if(IsRohrspatz)
      {
        decimal FocusmotorMaximum = trackbar.Maximum;
        if(trackbar.ValueMaster < FocusmotorMaximum)
          trackbar.ValueMaster++;
      }
      else
      {
        Distance = Step() + Distance;
      }
      MousewheelDir = 0;
    }

    /// <summary>
    /// Motor mode moves a tenth of the range (10 for 0..100) and clamps to both limits; distance
    /// mode moves five Steps of the current band.
    /// </summary>
    void buttonUpFast_Click(object sender, EventArgs e)
    {
      const int Focusmotor_Divider = 10;
      if(IsRohrspatz)
      {
        // Decimal division keeps fractions: a range of 0..105 gives a step of 10.5.
        decimal         Stepdelta = (trackbar.Maximum-trackbar.Minimum)/Focusmotor_Divider;
        decimal starty = trackbar.ValueMaster+Stepdelta;
        trackbar.ValueMaster = ((starty < trackbar.Maximum) ? starty : trackbar.Maximum) > trackbar.Minimum ? ((starty < trackbar.Maximum) ? starty : trackbar.Maximum) : trackbar.Minimum;
      }
      else
      {
        double Stepdelta = Step()*5;
        Distance = Distance + Stepdelta;
      }
      MousewheelDir = 0;
    }

    /// <summary>
    /// Jumps the trackbar to its Maximum in both modes; in distance mode the distance then follows
    /// from that position through trackbar_ValueChanged.
    /// </summary>
    void buttonUpEnd_Click(object sender, EventArgs e)
    {
      if(trackbar.ValueMaster != trackbar.Maximum)
        trackbar.ValueMaster = trackbar.Maximum;
      MousewheelDir = 0;
    }

    void buttonDownFast_Click(object sender, EventArgs e)
    {
      const int Focusmotor_Divider = 10;
      if(IsRohrspatz)
      {
        decimal         Stepdelta = (trackbar.Maximum-trackbar.Minimum)/Focusmotor_Divider;
        decimal starty = trackbar.ValueMaster-Stepdelta;
        trackbar.ValueMaster = ((starty < trackbar.Maximum) ? starty : trackbar.Maximum) > trackbar.Minimum ? ((starty < trackbar.Maximum) ? starty : trackbar.Maximum) : trackbar.Minimum;
      }
      else
      {
        double Stepdelta = Step()*5;
        Distance = Distance - Stepdelta;
      }
      MousewheelDir = 0;
    }

    void buttonDownEnd_Click(object sender, EventArgs e)
    {
      if(trackbar.ValueMaster != trackbar.Minimum)
        trackbar.ValueMaster = trackbar.Minimum;
      MousewheelDir = 0;
    }

    /// <summary>
    /// Central change handler, reached from trackbar events and from the constructor; every control
    /// path that moves the trackbar ends here.
    /// </summary>
    void trackbar_ValueChanged(object sender, EventArgs e)
    {
      if(IsRohrspatz)
      {
        if(!LockTrackbar)
          {
          decimal f = trackbar.ValueMaster;
          // The new target is sent to the motor as an unsigned 16-bit value.
          ImagerFG.FocusmotorPosition = (UInt16)f;
          timerPaint.Enabled = true;
          // Marking the reading unknown and restarting the stop counter makes timerFocusmotor
          // track the motor again until it settles.
          Focusmotor_Position = -1;
          Focusmotor_Stopped_Counter = 0;
          timerFocusmotor.Enabled = true;
          }
      }
      else
      {
        double v = (double)trackbar.ValueMaster/100000;
        v = Math.Pow(10, v);
        // Step1 takes its decimals from the new distance, not from the one before.
        distance = v;
        // Example: position 50000 gives 10^0.5 = 3.1623, which falls in the one-decimal band, so
        // distance becomes 3.2.
        distance = Math.Round(v, Step1());
        timerPaint.Enabled = true;
        if(OnDistance_ValueChanged != null)
          OnDistance_ValueChanged(sender, e);
      }
    }

    /// <summary>
    /// One step per wheel notch, 20 with the middle button held; in distance mode a positive Delta
    /// lowers the distance.
    /// </summary>
    void trackbar_MouseWheel(object sender, MouseEventArgs e) 
    {
      int delta = e.Delta/120;
      if(MouseWheelIsDown) delta *= 20;
      if(IsRohrspatz)
      {
        decimal val;
        val = (trackbar.ValueMaster + delta>(int)(trackbar.Maximum)) 
            ? (int)trackbar.Maximum
            : trackbar.ValueMaster + delta;
        val = val<(int)trackbar.Minimum
            ? (int)trackbar.Minimum
            : val;
        trackbar.ValueMaster = val;
      }
      else
      {
        // Example: at distance 2 the step is 0.01, so one notch gives 1.99, and with the middle
        // button held it gives 1.80.
        Distance = Distance - Step()*delta;
      }
    }

    void buttonDown_MouseDown(object sender, MouseEventArgs e)
    {
      StartTimer(true);
    }

    void buttonDown_MouseUp(object sender, MouseEventArgs e)
    {
      StopTimer();
    }

    void buttonUp_MouseDown(object sender, MouseEventArgs e)
    {
      StartTimer(false);
    }

    void buttonUp_MouseUp(object sender, MouseEventArgs e)
    {
      StopTimer();
    }

    /// <summary>
    /// Repeats a step in the held button's direction, with the same clamping as the other motor and
    /// distance moves.
    /// </summary>
    void timerButton_Tick(object sender, EventArgs e)
    {
      if(IsRohrspatz)
      {
        decimal val;
        val = (trackbar.ValueMaster + (Timer_Factor)*(Timer_Direction)>(int)(trackbar.Maximum)) 
            ? (int)trackbar.Maximum
            : trackbar.ValueMaster + (Timer_Factor)*(Timer_Direction);
        val = val<(int)trackbar.Minimum
            ? (int)trackbar.Minimum
            : val;
        trackbar.ValueMaster = val;
      }
      else
      {
        double Stepdelta = Step()*(Timer_Factor*Timer_Direction);
        Distance = Distance + Stepdelta;
      }

      // Timer_Counter is read before it is incremented, so the first tick already doubles the
      // factor: steps go 1, then ten ticks of 2, then ten of 4, and so on.
      int cto = Timer_Counter++;
      int m = cto % 10;
      if(m == 0)  
        Timer_Factor <<= 1;
    }

    /// <summary>
    /// Polls the motor position that ImagerFG reports; the reset phase animates until the motor
    /// first moves, and the normal phase mirrors the position until it stays settled.
    /// </summary>
    void timerFocusmotor_Tick(object sender, EventArgs e)
    {
      const int times = 5;
      const int Focusmotor_StopCounter = 50;
      int Focusmotor_Set = ImagerFG.FocusmotorPosition;
      if(IsReset)
      {
        // While the reading is unchanged, the slave thumb steps through five evenly spaced
        // positions.
        if(Focusmotor_Position == Focusmotor_Set)
        {
          short FocusmotorTest1 = (short)(Reset_Chaser % (short)times);
          short FocusmotorTest2 = (short)(times);
          decimal y = trackbar.Maximum - trackbar.Minimum;

          // Transformation s = m*x + d
          // Startwert d
          decimal d = trackbar.Minimum;
          // Steigung m = (y1-y0)/(x1-x0)
          decimal m = y / (decimal)FocusmotorTest2;
          // With range 0..100, the slope is 20 and the thumb cycles through 0, 20, 40, 60 and 80.
          decimal x = (FocusmotorTest1)       // x   Position   0 ..4
                   * m               // m   Steigung   (y1-y0)/(x1-x0)
                   + d;              // d   Start      y0
          trackbar.ValueSlave = x;

          Reset_Chaser++;
        }
        else
        {
          // The first reading after Reset only replaces the -1 marker; a later change ends the
          // reset phase and calls Init.
          if(Focusmotor_Position != -1)
          {
           IsReset = false;
           Init();
          }
          Focusmotor_Position = Focusmotor_Set;
        }
      }
      else
        {
        // if changed, reset counter
        if(Math.Abs(Focusmotor_Set - Focusmotor_Position)<=2)
        {
          // After 50 consecutive ticks within 2 of the last reading the timer stops;
          // trackbar_ValueChanged starts it again.
          if(++Focusmotor_Stopped_Counter >= Focusmotor_StopCounter)
          {
            Focusmotor_Stopped_Counter = 0;
            timerFocusmotor.Enabled = false;
          }
        }
        else
        {
          Focusmotor_Position = Focusmotor_Set;
          Focusmotor_Stopped_Counter = 0;
        }
        // transform value
        decimal x, xx;
        // The slave thumb shows the reading clamped into the trackbar's range.
        xx = (trackbar.Minimum>Focusmotor_Set) ? trackbar.Minimum : Focusmotor_Set;
        x = (trackbar.Maximum<xx) ? trackbar.Maximum : xx;
        trackbar.ValueSlave = x;
        }
    }


    /// <summary>
    /// Raises OnDistance_ValueChanged before OnAdjustSkew, then stores fusion and swaps in the
    /// write and cancel buttons.
    /// </summary>
    private void buttonAdjustSkew_Click(object sender, EventArgs e)
    {
      if(OnDistance_ValueChanged != null)
        OnDistance_ValueChanged(sender, e);
      if(OnAdjustSkew != null)
        OnAdjustSkew(sender, e);
      OldFusion = fusion;
      buttonAdjustSkew.Visible = false;
      buttonWriteSkew .Visible = true;
      buttonCancelSkew.Visible = true;
    }

    /// <summary>
    /// Keeps the current fusion and returns to the adjust button.
    /// </summary>
    private void buttonWriteSkew_Click(object sender, EventArgs e)
    {
      if(OnWriteSkew != null)
        OnWriteSkew(sender, e);
      buttonAdjustSkew.Visible = true;
      buttonWriteSkew .Visible = false;
      buttonCancelSkew.Visible = false;
    }

    /// <summary>
    /// fusion is restored before the events are raised, so their handlers see the restored value.
    /// </summary>
    private void buttonCancelSkew_Click(object sender, EventArgs e)
    {
      fusion = OldFusion;
      if(OnCancelSkew != null)
        OnCancelSkew(sender, e);
      if(OnDistance_ValueChanged != null)
        OnDistance_ValueChanged(sender, e);
      buttonAdjustSkew.Visible = true;
      buttonWriteSkew .Visible = false;
      buttonCancelSkew.Visible = false;
    }

    /// <summary>
    /// Formats distance with the same bands as Step, switching units below 1 m: 12.4 gives "12",
    /// 2.5 gives "2.50", 0.25 gives 25.0 centimeters and 0.05 gives 50 millimeters, with the unit
    /// text looked up by resource key.
    /// </summary>
    string FormatDistance()
    {
      double d = distance;
      if(d >= 10)
        return string.Format("{0:0} {1}", distance, rm.GetString("Str_UnitMeter"));
      if(d >= 3)
        return string.Format("{0:0.0} {1}", distance, rm.GetString("Str_UnitMeter"));
      if(d >= 1)
        return string.Format("{0:0.00} {1}", distance, rm.GetString("Str_UnitMeter"));
      if(d >= 0.3)
        return string.Format("{0:0} {1}", distance*100, rm.GetString("Str_UnitCentiMeter"));
      if(d >= 0.1)
        return string.Format("{0:0.0} {1}", distance*100, rm.GetString("Str_UnitCentiMeter"));
      return string.Format("{0:0} {1}", distance*1000, rm.GetString("Str_UnitMilliMeter"));
    }

    void trackbar_MouseDown(object sender, MouseEventArgs e)
    {
      if(e.Button == MouseButtons.Middle)
      {
        MouseWheelIsDown = true;
      }
    }

    void trackbar_MouseUp(object sender, MouseEventArgs e)
    {
      if(e.Button == MouseButtons.Middle)
      {
        MouseWheelIsDown = false;
      }
      MousewheelDir = 0;
    }

    void panel2_MouseDown(object sender, MouseEventArgs e)
    {
      if(e.Button == MouseButtons.Middle)
      {
        MouseWheelIsDown = true;
      }
    }

    void panel2_MouseUp(object sender, MouseEventArgs e)
    {
      if(e.Button == MouseButtons.Middle)
      {
        MouseWheelIsDown = false;
      }
    }

    /// <summary>
    /// Sets the size-level divisor from the step button's size in the current orientation, with a
    /// minimum of 30: a 24-pixel button gives 2*24+8 = 56, while a 10-pixel button gives 30.
    /// </summary>
    void ToolDist_Load(object sender, EventArgs e)
    {
      int dim = this.Width > this.Height ? buttonDown.Width : buttonDown.Height;
      dim_devider = dim*2 + 8 > 30 ? (this.Width > this.Height ? buttonDown.Width : buttonDown.Height)*2 + 8 : 30;
    }

    /// <summary>
    /// One-shot timer: disabling it first merges several change requests into a single invalidate
    /// of panel2.
    /// </summary>
    void timerPaint_Tick(object sender, EventArgs e)
    {
      timerPaint.Enabled = false;
      panel2.Invalidate();
    }
  }
}
