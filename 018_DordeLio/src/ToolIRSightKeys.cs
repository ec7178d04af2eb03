/*
 * Shows three clickable keys, a central mode key between an up key and a down key, and turns their
 * presses into actions or menu edits. Presses come from the mouse or from the DeviceKeys bit mask,
 * and each key's effective state combines both. Mode presses are timed by timerKey: a single press
 * runs a hotkey or selects a menu item, while a long or double press opens or closes the menu. Up
 * and Down run their hotkeys or browse and edit menu items, writing Conf.Settings and raising
 * ConfigChanged, and timerAccelerator repeats steps while a key is held. Resize builds the key
 * geometry that Paint and the hit tests use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using DordeLio.ConfigAppl;
using DordeLio.ConfigConf;
using DordeLio.ConfigCali;

using DordeLio.FilterGraph;

namespace DordeLio
{
    public partial class ToolIRSightKeys : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Bit flags with one bit per key, so a single value can hold any mix of held keys; Mode |
        /// Down, for example, is 0x05 and means both are held at once.
        /// </summary>
        public enum DevKeys {
            None = 0x00,
            Mode = 0x01,
            Up   = 0x02,
            Down = 0x04
        }

        /// <summary>
        /// Asked for the optics definition whose temperature ranges ChangeTempRange cycles through.
        /// With several subscribers, only the last one's return value reaches raise_OnGetOpticsDef,
        /// as with any multicast delegate.
        /// </summary>
        public delegate ConfigCali.OpticsDef OnGetOpticsDefEventHandler();
        public event OnGetOpticsDefEventHandler OnGetOpticsDef;

        /**
         * Event ConfigChanged
         * 
         * Event handler is called when changes in settings are made
         **/
        public event EventHandler ConfigChanged;

        /**
         * Event OnSnapshot
         * 
         **/
        public event EventHandler OnSnapshot;

        /**
         * Event OnStartRecording
         * 
         **/
        public event EventHandler OnStartRecording;

        /**
         * Event OnStopRecording
         * 
         **/
        public event EventHandler OnStopRecording;

        /**
         * Event OnFlag
         * 
         **/
        public event EventHandler OnFlag;

        /**
         * Event OnPaletteNext
         * 
         **/
        public event EventHandler OnPaletteNext;

        /// <summary>
        /// Raised by Down to step back through palettes, either from an active Palette menu item or
        /// as the Down hotkey; OnPaletteNext is the matching event for Up.
        /// </summary>
        public event EventHandler OnPalettePrev;
        /// <summary>
        /// Raised when a key whose assigned hotkey is FullScr fires.
        /// </summary>
        public event EventHandler OnFullScreen;

        /// <summary>
        /// Returns null when nobody subscribes, which makes ChangeTempRange return without changing
        /// anything.
        /// </summary>
        protected ConfigCali.OpticsDef raise_OnGetOpticsDef()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot turn the call into a null dereference.
            OnGetOpticsDefEventHandler handler = OnGetOpticsDef;
            if (handler != null)
                return handler();
            return null;
        }

        /// <summary>
        /// Every raise_ helper below has the same shape: it takes a snapshot of the delegate and
        /// calls it only when at least one handler is attached, so raising with no listeners does
        /// nothing.
        /// </summary>
        protected void raise_ConfigChanged(object sender, EventArgs e)
        {
            EventHandler handler = ConfigChanged;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnSnapshot(object sender, EventArgs e)
        {
            EventHandler handler = OnSnapshot;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Raised by a Rec hotkey only while the filter graph reports IsPreviewing.
        /// </summary>
        protected void raise_OnStartRecording(object sender, EventArgs e)
        {
            EventHandler handler = OnStartRecording;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Raised by a Rec hotkey only while the filter graph reports IsCapturing and not
        /// IsPreviewing.
        /// </summary>
        protected void raise_OnStopRecording(object sender, EventArgs e)
        {
            EventHandler handler = OnStopRecording;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Besides the Flag hotkey, this also fires for Rec when the filter graph is neither
        /// previewing nor capturing.
        /// </summary>
        protected void raise_OnFlag(object sender, EventArgs e)
        {
            EventHandler handler = OnFlag;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnPaletteNext(object sender, EventArgs e)
        {
            EventHandler handler = OnPaletteNext;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnPalettePrev(object sender, EventArgs e)
        {
            EventHandler handler = OnPalettePrev;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnFullScreen(object sender, EventArgs e)
        {
            EventHandler handler = OnFullScreen;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Set by HideExt to whether the form was visible, and read by ShowExt. It starts false, so
        /// calling ShowExt before any HideExt shows nothing.
        /// </summary>
        private bool MustRestore;

        //--- resource manager --------------------------------------------------
        //
        public float ImagerMinRangeDiff;
        public ResourceManager rm;

        /// <summary>
        /// Looks up every caption shown on the keys, using the prefixes Str_, HK_ and Item_
        /// followed by an identifier or an enum name.
        /// </summary>
        protected ResourceManager rmKeys;

        /// <summary>
        /// Supplies the laser, preview and capture flags that decide the LED colour, the Rec
        /// behaviour and some captions, and receives the laser toggle.
        /// </summary>
        protected FilterGraph.TDordeLioFilterGraph ImagerFG;

        protected ConfigAppl.Config Appl;
        protected ConfigConf.Config Conf;
        protected Units units;

        /// <summary>
        /// Pens, brushes and the bold font are created once in the constructor and shared by every
        /// paint. BackColorBrush holds the BackColor the form had at that moment, so a later
        /// BackColor change does not reach the LED background.
        /// </summary>
        protected Pen BlackPen;
        protected Brush DarkRedBrush;
        protected Brush RedBrush;
        protected Brush WhiteBrush;
        protected Brush DarkBrush;
        protected Brush LightBrush;
        protected Brush BlackBrush;
        protected Brush BackColorBrush;
        /// <summary>
        /// Made a quarter larger than the form font (Size * 5 * 0.25 = Size * 1.25); it is used for
        /// caption lines flagged in the Bold arrays.
        /// </summary>
        protected Font BoldFont;

        /// <summary>
        /// Bits last set through DeviceKeys. Wherever a key's bit is set, that key counts as down
        /// whatever the mouse is doing.
        /// </summary>
        protected DevKeys deviceKeys = DevKeys.None;

        /// <summary>
        /// Three steps per key: none, over (the pointer is inside the key shape) and down
        /// (pressed).
        /// </summary>
        protected enum PushMode { none = 0, over = 1, down = 2 };
        /// <summary>
        /// Mouse-only state of each key, driven by OnMouseMove, OnMouseDown and OnMouseUp.
        /// </summary>
        protected PushMode pmMode, pmUp, pmDown;
        /// <summary>
        /// Effective state per key: down whenever the matching DevKeys bit is set, otherwise the
        /// mouse state. The press and release handlers act only when this value changes, so a key
        /// held both on the device and with the mouse triggers once.
        /// </summary>
        protected PushMode pmModeEff  = PushMode.none,
                         pmUpEff   = PushMode.none,
                         pmDownEff = PushMode.none;

        /// <summary>
        /// Hit-test and fill shapes for the three keys, rebuilt on every Resize. Before the first
        /// Resize they are empty, so no mouse position lands on a key.
        /// </summary>
        protected GraphicsPath gpUp = new GraphicsPath();
        protected GraphicsPath gpDown = new GraphicsPath();
        protected GraphicsPath gpMode = new GraphicsPath();

        /// <summary>
        /// Outline points in client pixels, filled by Resize from fixed fractions of Width and
        /// Height. Each nine-point array is a left half of five points followed by four mirrored
        /// points.
        /// </summary>
        protected PointF[] PointsOuter = new PointF[9];
        protected PointF[] PointsInner = new PointF[9];
        protected PointF[] PointsBottom = new PointF[4];
        protected PointF[] PointsMode = new PointF[9];
        protected PointF[] PointsUp = new PointF[3];
        protected PointF[] PointsDown = new PointF[3];

        /// <summary>
        /// Pixel widths available for text inside each key. Resize derives them, and
        /// TryMergeStrings uses them to decide whether two caption parts fit on one line.
        /// </summary>
        protected float MaxWidthMode, MaxWidthUp, MaxWidthDown;
        /// <summary>
        /// Small box at the top centre that Paint fills red while the laser is enabled.
        /// </summary>
        protected RectangleF RectLED;

        /// <summary>
        /// Three caption lines per key, with index 0 at the top. PaintKeyText stacks them upward
        /// from the key and skips empty entries; the menu array holds up to three lines drawn at
        /// the top left.
        /// </summary>
        protected string[] StringMode = new string[3];
        protected string[] StringUp = new string[3];
        protected string[] StringDown = new string[3];
        protected string[] StringMenu = new string[3];

        /// <summary>
        /// Per-line flag that makes PaintKeyText use BoldFont instead of the form font for the
        /// matching entry of StringMode, StringUp or StringDown.
        /// </summary>
        protected bool[] BoldMode = new bool[3];
        protected bool[] BoldUp = new bool[3];
        protected bool[] BoldDown = new bool[3];

        /// <summary>
        /// Counts Mode releases since timerKey started, so timerKey_Tick can tell one press from
        /// two.
        /// </summary>
        protected int ModeKeyUpCounter;
        protected DateTime KeyTimerStartTime;

        /// <summary>
        /// Menu navigation state. mainMenuItemActive means the selected main item is being edited
        /// rather than browsed, and subMenuItemActive means the same one level deeper, in LevelSpan
        /// or Hotkeys.
        /// </summary>
        protected bool mainMenuItemActive;
        protected bool subMenuItemActive;
        /// <summary>
        /// When set, PaintKeyText draws every mode caption line except index 1 in light gray.
        /// </summary>
        protected bool ModeIsMenu;

        /// <summary>
        /// Repeat-step state of timerAccelerator, set by InitAccelerator: the current step, how
        /// many ticks pass before it grows, and the offset and factor applied each time it grows.
        /// </summary>
        protected double AccelerateVal;
        protected double AccelerateOffs;
        protected double AccelerateFact;
        protected int AccelerateSteps;
        protected int AccelerateCnt;

        /// <summary>
        /// Currently selected items. MainMenuItem.None means the menu is closed, and Up, Down and
        /// Mode then act as hotkeys.
        /// </summary>
        protected MainMenuItem mainMenuItem;
        protected SubMenuItemLS subMenuItemLS;
        protected SubMenuItemHK subMenuItemHK;

        /// <summary>
        /// Owns both timers, so Dispose releases them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerKey;
        private System.Windows.Forms.Timer timerAccelerator;

        /**
         * Constructor
         **/
        public ToolIRSightKeys(ConfigAppl.Config appl, ConfigConf.Config conf,
            FilterGraph.TDordeLioFilterGraph imagerFG, Units _units)
        {
            // Stays false until every step has run, so the finally block can tell an exception
            // from a normal return without catching it; the exception still propagates after the
            // base class is disposed.
            bool result = false;
            try
            {
                Appl = appl;
                Conf = conf;
                units = _units;
                ImagerFG = imagerFG;

                // The resource base name is DordeLio.StringsIRSKeys, looked up in the executing
                // assembly.
                rmKeys = new ResourceManager("DordeLio.StringsIRSKeys",
                    System.Reflection.Assembly.GetExecutingAssembly());

                BlackPen = new Pen(Color.Black);
                RedBrush = new SolidBrush(Color.Red);
                DarkRedBrush = new SolidBrush(Color.DarkRed);
                WhiteBrush = new SolidBrush(Color.White);
                BlackBrush = new SolidBrush(Color.Black);
                DarkBrush = new SolidBrush(Color.DarkGray);
                LightBrush = new SolidBrush(Color.LightGray);
                BackColorBrush = new SolidBrush(this.BackColor);
                BoldFont = new Font(this.Font.Name,
                    (float)(this.Font.Size * 5.0 * 0.25), FontStyle.Bold, this.Font.Unit);

                // Paint redraws the whole panel on every Invalidate, and double buffering keeps
                // those full redraws from flickering.
                this.DoubleBuffered = true;

                // The menu starts closed, so the first Up or Down press runs the configured
                // hotkey.
                mainMenuItem = MainMenuItem.None;
                subMenuItemLS = SubMenuItemLS.None;
                subMenuItemHK = SubMenuItemHK.None;

                subMenuItemActive = false;
                mainMenuItemActive = false;

                StringMenu = new string[3];
                StringMode = new string[3];
                StringUp = new string[3];
                StringDown = new string[3];

                BoldMode = new bool[3];
                BoldUp = new bool[3];
                BoldDown = new bool[3];

                PointsOuter = new PointF[9];
                PointsInner = new PointF[9];
                PointsBottom = new PointF[4];
                PointsMode = new PointF[9];
                PointsUp = new PointF[3];
                PointsDown = new PointF[3];

                // Creates both timers and wires Paint and Resize; it has to run before any key
                // handler touches timerKey or timerAccelerator.
                InitializeComponent();

                // Runs only after the configuration fields and the timers exist.
                UpdateKeys();
                result = true;
            }
            finally
            {
                if (!result)
                {
                    // call Dispose of base class,
                    // if there was a failure during initialisation
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// This method hides the dialog form.
        /// This method is called from outside.
        /// </summary>
        public void HideExt()
        {
            // The old visibility is stored before hiding, because after Hide the Visible property
            // is false and the earlier state would be lost.
            MustRestore = this.Visible;
            this.Hide();
        }

        /// <summary>
        /// This method reveals the dialog form.
        /// This method is called from outside.
        /// </summary>
        public void ShowExt()
        {
            // A form that was already hidden when HideExt ran stays hidden.
            if (this.MustRestore)
            {
                this.Show();
            }
        }

        /// <summary>
        /// Gets or sets the state of the device keys and handles the key changes.
        /// </summary>
        public DevKeys DeviceKeys
        {
            get
            {
                return this.deviceKeys;
            }
            set
            {
                // Compares the old and new masks bit by bit. A bit going from 0 to 1 calls that
                // key's press handler and a bit going from 1 to 0 calls its release handler, in
                // the order Mode, Down, Up. Example: old Mode|Up (0x03) and new Up|Down (0x06)
                // call ModeKeyUp, then DownKeyDown; Up is held in both masks and triggers nothing.
                DevKeys dk_o = this.deviceKeys;
                if (dk_o != value)
                {
                    // Stored before the handlers run, because each of them reads deviceKeys to
                    // work out the effective key state.
                    deviceKeys = value;
                    int change;

                    change = (int)(dk_o & DevKeys.Mode);
                    if (  (change == 0) && ((value & DevKeys.Mode) != 0) )
                        ModeKeyDown();
                    if ((change != 0) && ((this.deviceKeys & DevKeys.Mode) == 0))
                        ModeKeyUp();

                    change = (int)(dk_o & DevKeys.Down);
                    if ((change == 0) && ((this.deviceKeys & DevKeys.Down) != 0))
                        DownKeyDown();
                    if ((change != 0) && ((this.deviceKeys & DevKeys.Down) == 0))
                        DownKeyUp();

                    change = (int)(dk_o & DevKeys.Up);
                    if ((change == 0) && ((this.deviceKeys & DevKeys.Up) != 0))
                        UpKeyDown();
                    if ((change != 0) && ((this.deviceKeys & DevKeys.Up) == 0))
                        UpKeyUp();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose sits in finally, so the form itself is released even if disposing the
            // components throws.
            try
            {
                if (disposing)
                {
                    // components owns both timers, so disposing it releases them.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                // Call Dispose of the base class.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// This method is called when the mouse is moved over the control.
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            PushMode key;

            // Entering a shape moves its key from none to over, and leaving it drops over back to
            // none. A key that is down stays down after the pointer leaves, so OnMouseUp still
            // sees the release.
            if (gpUp.IsVisible((float)e.X, (float)e.Y))
            {
                if (pmUp == PushMode.none)
                    pmUp = PushMode.over;
            }
            else if (pmUp == PushMode.over)
                pmUp = PushMode.none;

            if (gpDown.IsVisible((float)e.X, (float)e.Y))
            {
                if (pmDown == PushMode.none)
                    pmDown = PushMode.over;
            }
            else if (pmDown == PushMode.over)
                pmDown = PushMode.none;

            if (gpMode.IsVisible((float)e.X, (float)e.Y))
            {
                if (pmMode == PushMode.none)
                    pmMode = PushMode.over;
            }
            else if (pmMode == PushMode.over)
                pmMode = PushMode.none;

            // Recomputes each key's effective state and repaints only when it changed, so moving
            // inside a key causes no redraw. This path never calls the press or release handlers.
            if ((deviceKeys & DevKeys.Mode) != 0) key = PushMode.down; else key = pmMode;
            if (key != pmModeEff)
            {
                pmModeEff = key;
                Invalidate();
            }

            if ((deviceKeys & DevKeys.Up) != 0) key = PushMode.down; else key = pmUp;
            if (key != pmUpEff)
            {
                pmUpEff = key;
                Invalidate();
            }

            if ((deviceKeys & DevKeys.Down) != 0) key = PushMode.down; else key = pmDown;
            if (key != pmDownEff)
            {
                pmDownEff = key;
                Invalidate();
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// This method is called when the mouse button is pressed while the mouse pointer hovers the control.
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a key already in the over state can be pressed, so a click outside every shape
            // does nothing, and any mouse button counts. The mouse state is set to down before the
            // handler runs, so the handler sees the key as down.
            if (pmUp == PushMode.over)
            {
                pmUp = PushMode.down;
                UpKeyDown();
            }

            if (pmDown == PushMode.over)
            {
                pmDown = PushMode.down;
                DownKeyDown();
            }

            if (pmMode == PushMode.over)
            {
                pmMode = PushMode.down;
                ModeKeyDown();
            }
        }

        /// <summary>
        /// This method is called when the mouse button is released while the mouse pointer hovers the control.
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // On release the key goes back to over rather than none; if the pointer has left the
            // shape, the next OnMouseMove drops it to none.
            if (pmUp == PushMode.down)
            {
                pmUp = PushMode.over;
                UpKeyUp();
            }

            if (pmDown == PushMode.down)
            {
                pmDown = PushMode.over;
                DownKeyUp();
            }

            if (pmMode == PushMode.down)
            {
                pmMode = PushMode.over;
                ModeKeyUp();
            }
        }

        /// <summary>
        /// This method is called, when the control is double clicked.
        /// </summary>
        /// <param name="e">Event Arguments</param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Mode press. If the effective state changed, a new press starts the timing window for
        /// timerKey_Tick by recording the start time and clearing the release counter. A press
        /// while timerKey is already running keeps the first start time, which is how a second
        /// press inside the window counts as a double press.
        /// </summary>
        protected void ModeKeyDown()
        {
            PushMode key;

            if ((deviceKeys & DevKeys.Mode) != 0) key = PushMode.down; else key = pmMode;
            if (key != pmModeEff)
            {
                pmModeEff = key;
                if (!timerKey.Enabled)
                {
                    DateTime time = DateTime.Now;
                    KeyTimerStartTime = time;
                    ModeKeyUpCounter = 0;
                    timerKey.Enabled = true;
                }
                this.UpdateKeys();
            }
        }

        /// <summary>
        /// Counts a release only while timerKey runs, so releases after the window has been decided
        /// are ignored.
        /// </summary>
        protected void ModeKeyUp()
        {
            PushMode key;

            if ((deviceKeys & DevKeys.Mode) != 0) key = PushMode.down; else key = pmMode;
            if (key != pmModeEff)
            {
                pmModeEff = key;
                if (timerKey.Enabled)
                    ModeKeyUpCounter++;
            }
        }

        /// <summary>
        /// Up press. It acts only when the effective state really changes, then dispatches on the
        /// selected main item. With the menu closed it runs the Up hotkey; otherwise it either
        /// moves the selection with prevmenu(…, 1) or, when the item is active, changes that item's
        /// value. UpdateKeys runs at the end in every case.
        /// </summary>
        protected void UpKeyDown()
        {
            PushMode key;

            if ((deviceKeys & DevKeys.Up) != 0) key = PushMode.down; else key = pmUp;
            if (key != pmUpEff)
            {
                pmUpEff = key;

                switch (this.mainMenuItem)
                {
                case MainMenuItem.None:
                        {
                        HKUpKeyDown(Conf.Keys.HKUp);
                        break;
                        }
                // Exit has no value to change, so an active Exit ignores Up.
                case MainMenuItem.Exit:
                    {
                        if (this.mainMenuItemActive)
                            ; // no up/down
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, 1);
                        break;
                    }
                case MainMenuItem.Palette:
                    {
                        if (this.mainMenuItemActive)
                            this.raise_OnPaletteNext(this, new EventArgs());
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, 1);
                        break;
                    }
                // Three levels: browsing the main menu, browsing the LevelSpan submenu, and
                // editing the chosen entry. Level and Span step by 0.1 and start the repeat, while
                // Auto cycles the range mode upward.
                case MainMenuItem.LevelSpan:
                    {
                        if (this.mainMenuItemActive)
                        {
                            if (this.subMenuItemActive)
                            {
                                switch (this.subMenuItemLS)
                                {
                                case SubMenuItemLS.Level:
                                    {
                                        this.ChangeLevel(0.1f, true);
                                        break;
                                    }
                                case SubMenuItemLS.Span:
                                    {
                                        this.ChangeSpan(0.1f, true);
                                        break;
                                    }
                                case SubMenuItemLS.Auto:
                                    {
                                        this.ChangeAutoRangeMode(false);
                                        break;
                                    }
                                }
                            }
                            else
                                subMenuItemLS = (SubMenuItemLS)prevmenu(subMenuItemLS, 1);
                        }
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, 1);
                        break;
                    }
                // Up moves to the next entry of the optics range list through
                // ChangeTempRange(false); Down passes true and goes back.
                case MainMenuItem.TempRange:
                    {
                        if (this.mainMenuItemActive)
                        {
                            this.ChangeTempRange(false);
                        }
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, 1);
                        break;
                    }
                // Emissivity steps by 0.001 per press, then keeps stepping, in growing steps,
                // through timerAccelerator while the key is held.
                case MainMenuItem.Emiss:
                    {
                        if (this.mainMenuItemActive)
                        {
                            this.ChangeEmissivity(0.001, true);
                        }
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, 1);
                        break;
                    }
                // Inside an active Hotkeys entry, Up gives the chosen key the next hotkey value,
                // wrapping after the last one.
                case MainMenuItem.Hotkeys:
                    {
                        if (this.mainMenuItemActive)
                        {
                            if (this.subMenuItemActive)
                            {
                                switch (this.subMenuItemHK)
                                {
                                case SubMenuItemHK.Mode:
                                    {
                                        Conf.Keys.HKMode = nexthotkey(Conf.Keys.HKMode, 1);
                                        break;
                                    }
                                case SubMenuItemHK.Up:
                                    {
                                        Conf.Keys.HKUp = nexthotkey(Conf.Keys.HKUp, 1);
                                        break;
                                    }
                                case SubMenuItemHK.Down:
                                    {
                                        Conf.Keys.HKDown = nexthotkey(Conf.Keys.HKDown, 1);
                                        break;
                                    }
                                }
                            }
                            else
                                subMenuItemHK = (SubMenuItemHK)prevmenu(subMenuItemHK, 1);
                        }
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, 1);
                        break;
                    }
                }

                this.UpdateKeys();
            }
        }

        /// <summary>
        /// The repeat stops on every release, even when the effective state stays down because the
        /// device bit is still set.
        /// </summary>
        protected void UpKeyUp()
        {
            this.timerAccelerator.Enabled = false;
            PushMode key;

            if ((deviceKeys & DevKeys.Up) != 0) key = PushMode.down; else key = pmUp;
            if (key != pmUpEff)
            {
                pmUpEff = key;
                this.UpdateKeys();
            }
        }

        /// <summary>
        /// Mirror of UpKeyDown. It uses prevmenu(…, -1) to move back, negative steps for level,
        /// span and emissivity, ChangeAutoRangeMode(true) and ChangeTempRange(true) for the reverse
        /// direction, and the previous hotkey instead of the next.
        /// </summary>
        protected void DownKeyDown()
        {
            PushMode key;

            if ((deviceKeys & DevKeys.Down) != 0) key = PushMode.down; else key = pmDown;
            if (key != pmDownEff)
            {
                pmDownEff = key;
                switch (this.mainMenuItem)
                {
                case MainMenuItem.None:
                        {
                        HKDownKeyDown(Conf.Keys.HKDown);
                        break;
                        }
                case MainMenuItem.Exit:
                    {
                        if (this.mainMenuItemActive)
                            ; // no up/down
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, -1);
                        break;
                    }
                case MainMenuItem.Palette:
                    {
                        if (this.mainMenuItemActive)
                            this.raise_OnPalettePrev(this, new EventArgs());
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, -1);
                        break;
                    }
                case MainMenuItem.LevelSpan:
                    {
                        if (this.mainMenuItemActive)
                        {
                            if (this.subMenuItemActive)
                            {
                                switch (this.subMenuItemLS)
                                {
                                case SubMenuItemLS.Level:
                                    {
                                        this.ChangeLevel(-0.1f, true);
                                        break;
                                    }
                                case SubMenuItemLS.Span:
                                    {
                                        this.ChangeSpan(-0.1f, true);
                                        break;
                                    }
                                case SubMenuItemLS.Auto:
                                    {
                                        this.ChangeAutoRangeMode(true);
                                        break;
                                    }
                                }
                            }
                            else
                                subMenuItemLS = (SubMenuItemLS)prevmenu(subMenuItemLS, -1);
                        }
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, -1);
                        break;
                    }
                case MainMenuItem.TempRange:
                    {
                        if (this.mainMenuItemActive)
                        {
                            this.ChangeTempRange(true);
                        }
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, -1);
                        break;
                    }
                case MainMenuItem.Emiss:
                    {
                        if (this.mainMenuItemActive)
                        {
                            this.ChangeEmissivity(-0.001, true);
                        }
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, -1);
                        break;
                    }
                case MainMenuItem.Hotkeys:
                    {
                        if (this.mainMenuItemActive)
                        {
                            if (this.subMenuItemActive)
                            {
                                switch (this.subMenuItemHK)
                                {
                                case SubMenuItemHK.Mode:
                                    {
                                        Conf.Keys.HKMode = nexthotkey(Conf.Keys.HKMode, -1);
                                        break;
                                    }
                                case SubMenuItemHK.Up:
                                    {
                                        Conf.Keys.HKUp = nexthotkey(Conf.Keys.HKUp, -1);
                                        break;
                                    }
                                case SubMenuItemHK.Down:
                                    {
                                        Conf.Keys.HKDown = nexthotkey(Conf.Keys.HKDown, -1);
                                        break;
                                    }
                                }
                            }
                            else
                                subMenuItemHK = (SubMenuItemHK)prevmenu(subMenuItemHK, -1);
                        }
                        else
                            mainMenuItem = (MainMenuItem)prevmenu(mainMenuItem, -1);
                        break;
                    }
                }

                this.UpdateKeys();
            }
        }

        /// <summary>
        /// Stops any repeat, then updates the effective state and repaints through Invalidate when
        /// that state changed.
        /// </summary>
        protected void DownKeyUp()
        {
            this.timerAccelerator.Enabled = false;
            PushMode key;

            if ((deviceKeys & DevKeys.Down) != 0) key = PushMode.down; else key = pmDown;
            if (key != pmDownEff)
            {
                pmDownEff = key;
                Invalidate();
            }
        }


        /// <summary>
        /// Assigns both parts, then lets TryMergeStrings join them onto one line if they fit.
        /// </summary>
        protected void SetAndTryMergeStrings(ref string String1, ref string String2,
            string Set1, string Set2, float MaxWidth)
        {
            String1 = Set1;
            String2 = Set2;
            TryMergeStrings(ref String1, ref String2, MaxWidth);
        }

        /// <summary>
        /// Appends String2 to String1 and empties String2 when their separately measured widths, in
        /// the form font, add up to less than MaxWidth. Example: MaxWidth 120 with widths 50 and 60
        /// merges, since 120 &gt; 110; widths 50 and 70 do not, because 120 is not greater than
        /// 120. Both strings are passed by ref, so array slots are edited in place.
        /// </summary>
        protected void TryMergeStrings(ref string String1, ref string String2, float MaxWidth)
        {
            Size size1, size2;

            size1 = TextRenderer.MeasureText(String1, this.Font);
            size2 = TextRenderer.MeasureText(String2, this.Font);

            if ((double)MaxWidth > (double)(size1.Width + size2.Width))
            {
                String1 += String2;
                String2 = "";
            }
        }

        protected void SetStandardStrings(string SetMode, string ID_Up, string ID_Down, string ID_UpDown)
        {
            string ID_pre = "Str_";
            StringMode[2] = SetMode;
            TryMergeStrings(ref StringMode[1], ref StringMode[2], MaxWidthMode);
            SetAndTryMergeStrings(ref StringUp[1], ref StringUp[2],
                rmKeys.GetString(ID_pre + ID_Up),   " " + rmKeys.GetString(ID_pre + ID_UpDown), MaxWidthUp);
            SetAndTryMergeStrings(ref StringDown[1], ref StringDown[2],
                rmKeys.GetString(ID_pre + ID_Down), " " + rmKeys.GetString(ID_pre + ID_UpDown), MaxWidthDown);
        }

        /// <summary>
        /// Starts the repeat for a held key. The first tick comes after 400 ms, and
        /// timerAccelerator_Tick then shortens the interval to 200 ms. Calling it again restarts
        /// the count and the step from StartVal.
        /// </summary>
        protected void InitAccelerator(double StartVal, int Steps, double Offs, double Fact)
        {
            AccelerateVal = StartVal;
            AccelerateCnt = 0;
            AccelerateSteps = Steps;
            AccelerateOffs = Offs;
            AccelerateFact = Fact;

            timerAccelerator.Interval = 400;
            timerAccelerator.Enabled = true;
        }

        /// <summary>
        /// Adds val to the emissivity and clamps the result to 0.1 … 1.1, stopping any repeat when
        /// it reaches a limit. Example: 1.0995 + 0.001 = 1.1005, which is set to 1.1. ConfigChanged
        /// is raised on every call. With initAccelerator true, a repeat then starts at step val,
        /// growing by a factor of 2 every fourth tick.
        /// </summary>
        protected void ChangeEmissivity(double val, bool initAccelerator)
        {
            Conf.Settings.Emissivity += val;
            if (val > 0.0)
            {
                if (Conf.Settings.Emissivity >= 1.1)
                {
                    Conf.Settings.Emissivity = 1.1;
                    timerAccelerator.Enabled = false;
                }
            }
            else
            {
                if (val < 0.0)
                {
                    if (Conf.Settings.Emissivity <= 0.1)
                    {
                        Conf.Settings.Emissivity = 0.1;
                        timerAccelerator.Enabled = false;
                    }
                }
            }
            raise_ConfigChanged(this, new EventArgs());

            if (initAccelerator)
                InitAccelerator(val, 3, 0.0, 2.0);
        }

        /// <summary>
        /// Moves the displayed scale window by val without changing its width, and sets
        /// AutoRangeMode to 1. When one end passes the matching end of TempRange, the window is
        /// pinned there with its original width. Example: scale 24.95 … 34.95 (width 10), TempRange
        /// max 35 and val 0.1 give Max 35.05, which is pinned to 35 with Min 25, and the repeat
        /// stops.
        /// </summary>
        protected void ChangeLevel(float val, bool initAccelerator)
        {
            ConfigConf.SettingsSection Settings = Conf.Settings;
            // The width is measured before the shift, so it can rebuild the other end when one end
            // is pinned.
            float span = Settings.TempRangeScale.Max - Settings.TempRangeScale.Min;

            Settings.AutoRangeMode = 1;
            Settings.TempRangeScale.Min += val;
            Settings.TempRangeScale.Max += val;

            float maxval = Settings.TempRange.Max;
            float minval = Settings.TempRange.Min;
            if (val > 0.0)
            {
                if (Settings.TempRangeScale.Max >= maxval)
                {
                    Settings.TempRangeScale.Max = maxval;
                    Settings.TempRangeScale.Min = Settings.TempRangeScale.Max - span;
                    timerAccelerator.Enabled = false;
                }
            }
            else
            {
                if (val < 0.0)
                {
                    if (Settings.TempRangeScale.Min <= minval)
                    {
                        Settings.TempRangeScale.Min = minval;
                        Settings.TempRangeScale.Max = Settings.TempRangeScale.Min + span;
                        timerAccelerator.Enabled = false;
                    }
                }
            }
            raise_ConfigChanged(this, new EventArgs());

            if (initAccelerator)
                InitAccelerator(val, 3, 0.0, 2.0);
        }

        /// <summary>
        /// Widens (val &gt; 0) or narrows (val &lt; 0) the scale window by val at each end, so the
        /// width changes by 2 × val. Widening clamps each end to TempRange separately and stops the
        /// repeat only once both ends sit on the limits. Narrowing below ImagerMinRangeDiff
        /// recentres the window at exactly that width.
        /// </summary>
        protected void ChangeSpan(float val, bool initAccelerator)
        {
            ConfigConf.SettingsSection Settings = Conf.Settings;

            Settings.AutoRangeMode = 1;
            Settings.TempRangeScale.Min -= val;
            Settings.TempRangeScale.Max += val;

            if (val > 0.0)
            {
                float maxval = Settings.TempRange.Max;
                float minval = Settings.TempRange.Min;

                if (Settings.TempRangeScale.Max >= maxval)
                    Settings.TempRangeScale.Max = maxval;
                if (Settings.TempRangeScale.Min <= minval)
                    Settings.TempRangeScale.Min = minval;
                float max = Settings.TempRangeScale.Max;
                float min = Settings.TempRangeScale.Min;
                float maxmax = Settings.TempRange.Max;
                float minmin = Settings.TempRange.Min;
                if ((max == maxmax) && (min == minmin))
                    timerAccelerator.Enabled = false;
            }
            else
            {
                if (val < 0.0)
                {
                    float max = Settings.TempRangeScale.Max;
                    float min = Settings.TempRangeScale.Min;
                    float diff = ImagerMinRangeDiff;
                    float mdif = max - min;

                    // Example: 20 … 21 narrowed by 0.1 gives 20.1 … 20.9, a width of 0.8. With
                    // ImagerMinRangeDiff 1, the midpoint 20.5 gives 20.0 … 21.0 and the repeat
                    // stops.
                    if (mdif < diff)
                    {
                        float mittl = (max + min) * 0.5f;

                        Settings.TempRangeScale.Min = mittl - diff * 0.5f;
                        Settings.TempRangeScale.Max = Settings.TempRangeScale.Min + ImagerMinRangeDiff;
                        timerAccelerator.Enabled = false;
                    }
                }
            }
            raise_ConfigChanged(this, new EventArgs());

            if (initAccelerator)
                InitAccelerator(val, 3, 0.0, 2.0);
        }

        /// <summary>
        /// Cycles AutoRangeMode through 1 … 4 with wrap-around: up from 4 gives 1 and down from 1
        /// gives 4. The down step is cast to byte, so from 0 it gives 255, which the upper-bound
        /// check also turns into 4.
        /// </summary>
        protected void ChangeAutoRangeMode(bool Down)
        {
            ConfigConf.SettingsSection Settings = Conf.Settings;

            if (!Down)
            {
                Settings.AutoRangeMode = (byte)(Settings.AutoRangeMode + 1);
                if (Settings.AutoRangeMode > 4)
                    Settings.AutoRangeMode = 1;
            }
            else
            {
                Settings.AutoRangeMode = (byte)(Settings.AutoRangeMode - 1);
                if ((Settings.AutoRangeMode < 1) || (Settings.AutoRangeMode > 4))
                    Settings.AutoRangeMode = 4;
            }
            raise_ConfigChanged(this, new EventArgs());
        }

        /// <summary>
        /// Steps the measuring range to the next entry (Down false) or the previous entry of the
        /// optics range list. The current entry is the last one whose TempLo and TempHi equal the
        /// settings' Min and Max. If none matches, the index stays -1, so forward picks entry 0 and
        /// backward picks the last entry. Nothing happens without an optics definition or with an
        /// empty list.
        /// </summary>
        protected void ChangeTempRange(bool Down)
        {
            ConfigCali.OpticsDef OpticsDef;

            ConfigConf.SettingsSection Settings = Conf.Settings;
            ConfigCali.TemperatureRange[] TempRanges;
            ConfigCali.TemperatureRange trObj;
            Range iTemperatureRange = Settings.TempRange;
            int j, numTempRanges, currentTempRangeIndex;

            currentTempRangeIndex = -1;
            OpticsDef = raise_OnGetOpticsDef();
            if (OpticsDef == null)
                return;
            TempRanges = OpticsDef.TempRanges;
            numTempRanges = TempRanges.Length;
            if (numTempRanges > 0)
            {
                float minTemp = iTemperatureRange.Min;

                for (j = 0; j < numTempRanges; j++)
                {
                    trObj = TempRanges[j];
                    // Both bounds must be exactly equal; no tolerance is applied.
                    if (((double)trObj.TempLo == (double)minTemp) && ((double)trObj.TempHi == (double)iTemperatureRange.Max))
                        currentTempRangeIndex = j;
                }

                if (!Down)
                {
                    if (++currentTempRangeIndex >= numTempRanges)
                        currentTempRangeIndex = 0;
                }
                else
                {
                    if (--currentTempRangeIndex < 0)
                        currentTempRangeIndex = numTempRanges - 1;
                }

                Range r = Settings.TempRange;

                r.Min = TempRanges[currentTempRangeIndex].TempLo;
                r.Max = TempRanges[currentTempRangeIndex].TempHi;

                raise_ConfigChanged(this, new EventArgs());
            }
        }

        /**
         * This method is called by the designer.
         * It initialises the designer components.
         */
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ToolIRSightKeys));
            timerKey = new System.Windows.Forms.Timer(this.components);
            timerAccelerator = new System.Windows.Forms.Timer(this.components);
            SuspendLayout();
            // 
            // timerKey
            // 
            timerKey.Interval = 50;
            timerKey.Tick += new System.EventHandler(this.timerKey_Tick);
            // 
            // timerAccelerator
            // 
            timerAccelerator.Interval = 250;
            timerAccelerator.Tick += new System.EventHandler(this.timerAccelerator_Tick);
            // 
            // ToolIRSightKeys
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)));
            HideOnClose = true;
            Name = "ToolIRSightKeys";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolIRSightKeys_Paint);
            this.Resize += new System.EventHandler(this.ToolIRSightKeys_Resize);
            ResumeLayout(false);

        }

        /// <summary>
        /// Redraws everything from the geometry Resize built: the outlines, the three key fills,
        /// the mode ring, the two arrows, the LED, the menu lines at the top left and the caption
        /// lines above each key.
        /// </summary>
        private void ToolIRSightKeys_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            int i;
            PushMode key;

            BlackPen.Width = 1.0f;
            gr.DrawCurve(BlackPen, PointsOuter);
            gr.DrawCurve(BlackPen, PointsInner);
            gr.DrawPolygon(BlackPen, PointsBottom);

            // A key is filled dark when it is hovered, or when it is pressed while the mouse state
            // is not none. A key that is down only through DeviceKeys, with mouse state none,
            // stays white. The same test sets the highlight flag that turns that key's captions
            // white.
            if ((pmModeEff != PushMode.none) && ((pmModeEff != PushMode.down) ||  (pmMode != PushMode.none)))
                key = PushMode.down;
            else
                key = PushMode.none;
            bool highlightMode = key != PushMode.none;
            Brush brsh = highlightMode ? this.DarkBrush : this.WhiteBrush;
            gr.FillPath(brsh, gpMode);
            gr.DrawPath(BlackPen, gpMode);

            if ((pmUpEff != PushMode.none) && ((pmUpEff != PushMode.down) ||  (pmUp != PushMode.none)))
                key = PushMode.down;
            else
                key = PushMode.none;
            bool highlightUp = key != PushMode.none;
            Brush brsu = highlightUp ? this.DarkBrush : this.WhiteBrush;
            gr.FillPath(brsu, gpUp);
            gr.DrawPath(BlackPen, gpUp);

            if ((pmDownEff != PushMode.none) && ((pmDownEff != PushMode.down) ||  (pmDown != PushMode.none)) )
                key = PushMode.down;
            else
                key = PushMode.none;
            bool highlightDown = key != PushMode.none;
            Brush brsd = highlightDown ? this.DarkBrush : this.WhiteBrush;
            gr.FillPath(brsd, gpDown);
            gr.DrawPath(BlackPen, gpDown);


            // The ring diameter is the smaller of a third of the width and a sixth of the height.
            // Example: 300 × 600 gives 100 and a stroke of 12.5, with the ring box at x = (300 −
            // 100)/2 = 100 and y = (100 + 600)/4 = 175.
            double dx1 = Width / 3.0;
            double dy1 = Height / 6.0;

            float diamMode;
            if (dx1 < dy1)
                diamMode = (float)dx1;
            else
                diamMode = (float)dy1;

            float diamStroke = diamMode * 0.125f;

            RectangleF mainFrame = new RectangleF((float)((Width - diamMode) * 0.5),
                (float)((diamMode + Height) * 0.25), diamMode, diamMode);

            RectangleF r = mainFrame;
            float scale1;

            // While Mode is effectively down, the ring grows by one stroke, shifts up and left by
            // half a stroke so it stays centred, and uses a red stroke 10 % thicker.
            if (pmModeEff == PushMode.down)
            {
                double diamShift = diamStroke * 0.5;
                brsh = RedBrush;
                scale1 = diamStroke * 1.1f;
                r = new RectangleF((float)(r.X - diamShift), (float)(r.Y - diamShift),
                    (float)(mainFrame.Width + diamStroke), 
                    (float)(mainFrame.Height + diamStroke));
            }
            else
            {
                brsh = DarkRedBrush;
                scale1 = diamStroke;
            }

            // The four calls draw quadrants at 0, 90, 180 and 270 degrees. Each covers 73 degrees
            // starting 8.5 degrees in, which leaves 17-degree gaps between them. The one path
            // object is reset inside each call.
            GraphicsPath gpath = new GraphicsPath();
            PaintArc(gr, gpath, brsh, r, scale1, 0.0f);
            PaintArc(gr, gpath, brsh, r, scale1, 90.0f);
            PaintArc(gr, gpath, brsh, r, scale1, 180.0f);
            PaintArc(gr, gpath, brsh, r, scale1, 270.0f);


            // The arrow stroke is the ring stroke times about the square root of two.
            diamStroke *=  1.41421f;

            // The up arrow box is diamMode wide and half as tall, centred at a quarter of the
            // width and three quarters of the height. When pressed it moves up by 3/16 of a
            // stroke, since (Height − s/4) × 3/4 = 3H/4 − 3s/16, and its stroke grows by 20 %.
            if (pmUpEff == PushMode.down)
            {
                brsh = RedBrush;
                float diamArrow = (float)(diamMode * 0.5);
                double diamArrow2 = diamMode * 0.25;
                double diamArrow3 = diamMode * 0.5;
                r = new RectangleF((float)(Width * 0.25 - diamArrow3), 
                    (float)((Height - diamStroke * 0.25) * 3.0 * 0.25 - diamArrow2),
                    diamMode, diamArrow);
                PaintArrow(gr, brsh, r, (float)(diamStroke * 1.2), false);
            }
            else
            {
                brsh = DarkRedBrush;
                float diamArrow = (float)(diamMode * 0.5);
                double diamArrow2 = diamMode * 0.25;
                double diamArrow3 = diamMode * 0.5;
                r = new RectangleF((float)(Width * 0.25 - diamArrow3), 
                    (float)(Height * 3.0 * 0.25 - diamArrow2),
                    diamMode, diamArrow);
                PaintArrow(gr, brsh, r, diamStroke, false);
            }
        
            // The down arrow mirrors this at three quarters of the width and moves down by the
            // same amount when pressed.
            if (pmDownEff == PushMode.down)
            {
                brsh = RedBrush;
                float diamArrow = (float)(diamMode * 0.5);
                double diamArrow2 = diamMode * 0.25;
                double posX = Width * 3.0 * 0.25;
                double diamArrow3 = diamMode * 0.5;
                r = new RectangleF((float)(posX - diamArrow3), 
                    (float)((diamStroke * 0.25 + Height) * 3.0 * 0.25 - diamArrow2),
                    diamMode, diamArrow);
                PaintArrow(gr, brsh, r, (float)(diamStroke * 1.2), true);
            }
            else
            {
                brsh = DarkRedBrush;
                float diamArrow = (float)(diamMode * 0.5);
                double diamArrow2 = diamMode * 0.25;
                double posX = Width * 3.0 * 0.25;
                double diamArrow3 = diamMode * 0.5;
                r = new RectangleF((float)(posX - diamArrow3), 
                    (float)(Height * 3.0 * 0.25 - diamArrow2),
                    diamMode, diamArrow);
                PaintArrow(gr, brsh, r, diamStroke, true);
            }

            Brush led_b;
            // The LED box is red while the laser is enabled and takes the background brush
            // otherwise.
            if (ImagerFG.LaserEnable)
                led_b = RedBrush;
            else
                led_b = BackColorBrush;
            gr.FillRectangle(led_b, RectLED);
            gr.DrawRectangle(BlackPen, RectLED.X, RectLED.Y, RectLED.Width, RectLED.Height);

            int next, maxSize = TextRenderer.MeasureText(StringMenu[0], Font).Height + 2;
            for (i = 0, next = 2; StringMenu[i].Length != 0; i++, next += maxSize)
            {
                gr.DrawString(new string(' ', i) + StringMenu[i], Font, BlackBrush, (float)2, next);
                if (i == 2)
                    break;
            }

            // Captions are centred on each key's horizontal centre and stacked upward from a point
            // on its shape: the first mode point for the mode key, and the first Up or Down point
            // for the side keys.
            PointF startLine = new PointF(this.Width * 0.5f, (float)PointsMode[0].Y);
            PaintKeyText(gr, StringMode, BoldMode, this.ModeIsMenu, highlightMode, startLine);

            startLine = new PointF(this.Width * 0.25f, PointsUp[0].Y);
            PaintKeyText(gr, StringUp, BoldUp, false, highlightUp, startLine);

            startLine = new PointF((float)(this.Width * 3.0 * 0.25), PointsDown[0].Y);
            PaintKeyText(gr, StringDown, BoldDown, false, highlightDown, startLine);
        }

        private void PaintKeyText(Graphics g, string[] Strings, bool[] Bold,
            bool IsMenu, bool Highlight, PointF Pos)
        {
            Font font;
            int i, _height, height = 2;

            i = 2;
            do
            {
                if (Strings[i].Length != 0)
                {
                    if (Bold[i])
                        font = BoldFont;
                    else
                        font = this.Font;

                    Brush brsh;
                    if (IsMenu && (i != 1))
                        brsh = LightBrush;
                    else
                        brsh = Highlight ? WhiteBrush : BlackBrush;

                    // Measured with the font actually used for the line, so bold lines get their
                    // own width and height.
                    Size size = TextRenderer.MeasureText(Strings[i], font);
                    _height = size.Height;
                    height += _height;
                    float _x = Pos.X;
                    g.DrawString(Strings[i], font, brsh,
                        _x - (float)((uint)size.Width >> 1), Pos.Y - height);
                }
                i--;
            }
            while (i >= 0);
        }

        /// <summary>
        /// Builds one ring segment of thickness d. It adds an outer arc of 73 degrees from Angle +
        /// 8.5, then the arc of a box shrunk by d on every side, traced backwards to the start
        /// angle, and closes the figure. Example: Angle 90 covers 98.5 … 171.5 degrees. The path is
        /// reset first so earlier segments are not drawn again.
        /// </summary>
        private void PaintArc(Graphics g,
            GraphicsPath gp, Brush brush, RectangleF r,
            float d, float Angle)
        {
            gp.Reset();
            gp.StartFigure();
            gp.AddArc(r.X, r.Y, r.Width, r.Height, Angle + 8.5f, 73f);
            r = RectangleF.Inflate(r, -d, -d);
            gp.AddArc(r, (float)(Angle + 8.5 + 73.0), -73f);
            gp.CloseFigure();
            g.FillPath(brush, gp);
            g.DrawPath(BlackPen, gp);
        }

        /// <summary>
        /// Builds a six-point chevron inside r with arms d thick. For an up arrow the base is the
        /// bottom edge and the tip is the top centre. The points run bottom-left, tip,
        /// bottom-right, d inward along the base, an inner apex d below the tip, and d right of
        /// bottom-left. A down arrow uses the top edge as base and the bottom centre as tip.
        /// </summary>
        private void PaintArrow(Graphics g, Brush brush, RectangleF r, float d, bool down)
        {
            float yBase, ySpitze;
            PointF[] arrow = new PointF[6];

            if (down)
            {
                yBase = (float)r.Y;
            }
            else
            {
                yBase = (float)r.Y;
                yBase += r.Height;
            }

            PointF p = new PointF(r.X, yBase);
            arrow[0] = p;

            if (down)
            {
                double yBaseSave = r.Y;
                ySpitze = (float)(r.Height + yBaseSave);
            }
            else
                ySpitze = (float)r.Y;
            double rXSpitze = r.Width * 0.5;

            p = new PointF((float)(r.X + rXSpitze), ySpitze);
            arrow[1] = p;

            double RXPosForwadShift = r.X;
            p = new PointF((float)(r.Width + RXPosForwadShift), yBase);
            arrow[2] = p;

            double r2XPosForwadShift = r.X;
            p = new PointF((float)(r.Width + r2XPosForwadShift - d), yBase);
            arrow[3] = p;

            if (down)
            {
                double yBaseSaveInn = r.Y;
                yBase = (float)(r.Height + yBaseSaveInn - d);
            }
            else
                yBase = (float)(r.Y + d);

            double BXPosForwadShift = r.X;
            p = new PointF((float)(r.Width * 0.5 + BXPosForwadShift), yBase);
            arrow[4] = p;

            double cPosX = r.X;
            p = new PointF((float)(cPosX + d), arrow[0].Y);
            arrow[5] = p;

            // draw arrow
            g.FillPolygon(brush, arrow);
            g.DrawPolygon(BlackPen, arrow);
        }

        /// <summary>
        /// Converts fixed fractions of Width and Height into pixel points for the outline, the mode
        /// key, the side keys and the LED, rebuilds the three hit-test paths and text widths, and
        /// then calls UpdateKeys. Only left-half points are listed; the right half mirrors each x
        /// as 1 − x, so the drawing is symmetric about the centre.
        /// </summary>
        private void ToolIRSightKeys_Resize(object sender, EventArgs e)
        {
            int i, l;
            int j, k;

            float W___ = Width;
            float _H__ = Height;

            PointF[] outer = new PointF[5];
            PointF[] inner = new PointF[5];
            PointF[] basetop = new PointF[2];
            PointF[] basebottom = new PointF[5];
            PointF[] up = new PointF[2];

            outer[0] = new PointF(0.003f, 1f);
            outer[1] = new PointF(0.062f, 0.584f);
            outer[2] = new PointF(0.164f, 0.321f);
            outer[3] = new PointF(0.341f, 0.149f);
            outer[4] = new PointF(0.5f,   0.102f);

            inner[0] = new PointF(0.018f, 1f);
            inner[1] = new PointF(0.077f, 0.584f);
            inner[2] = new PointF(0.179f, 0.325f);
            inner[3] = new PointF(0.351f, 0.161f);
            inner[4] = new PointF(0.5f,   0.113f);

            basetop[0] = new PointF(0.022f, 1f);
            basetop[1] = new PointF(0.025f, 0.973f);

            basebottom[0] = new PointF(0.085f, 0.624f);
            basebottom[1] = new PointF(0.117f, 0.505f);
            basebottom[2] = new PointF(0.195f, 0.33f);
            basebottom[3] = new PointF(0.362f, 0.169f);
            basebottom[4] = new PointF(0.5f,   0.127f);

            up[0] = new PointF(0.038f, 0.966f);
            up[1] = new PointF(0.057f, 0.788f);

            // Left halves go into indices 0 … 4, with point 4 at the centre x of 0.5.
            for (i = 0; i < 5; i ++)
            {
                PointF p = new PointF((float)(outer[i].X * W___), (float)(outer[i].Y * _H__));
                PointsOuter[i] = p;
                p = new PointF((float)(inner[i].X * W___), (float)(inner[i].Y * _H__));
                PointsInner[i] = p;
                p = new PointF((float)(basebottom[i].X * W___), (float)(basebottom[i].Y * _H__));
                PointsMode[i] = p;
            }

            // Mirrored points are added in reverse order, 3 down to 0, into indices 5 … 8, so each
            // curve runs from its left end over the centre to its right end. Example at width 400:
            // outer x 0.003 gives 1.2 on the left and 398.8 on the right.
            l = 5;
            for (j = 3; j > -1; j--)
            {
                PointF p = new PointF((float)((1.0 - outer[j].X) * W___), (float)(outer[j].Y * _H__));
                PointsOuter[l] = p;
                p = new PointF((float)((1.0 - inner[j].X) * W___), (float)(inner[j].Y * _H__));
                PointsInner[l] = p;
                p = new PointF((float)((1.0 - basebottom[j].X) * W___), (float)(basebottom[j].Y * _H__));
                PointsMode[l] = p;
                l++;
            }

            for (k = 0; k < 2; k ++)
            {
                PointF p = new PointF((float)(basetop[k].X * W___), (float)(basetop[k].Y * _H__));
                PointsBottom[k] = p;
            }

            // PointsBottom becomes a four-point polygon: the two left points, then their mirrors
            // in reverse order.
            l = 2;
            for (i = 1; i > -1; i --)
            {
                PointF p = new PointF((float)((1.0 - basetop[i].X) * W___), (float)(basetop[i].Y * _H__));
                PointsBottom[l] = p;
                l++;
            }

            // The mode key is a smooth curve through all nine points, closed by a straight line
            // between its two ends.
            gpMode.Reset();
            gpMode.StartFigure();
            gpMode.AddCurve(PointsMode);
            gpMode.AddLine(PointsMode[8], PointsMode[0]);
            gpMode.CloseFigure();

            // The text width inside the mode key is the straight distance between those two ends.
            double maxdiff = PointsMode[8].X - PointsMode[0].X;
            MaxWidthMode = (float)maxdiff;

            for (j = 0; j < 2; j ++)
            {
                PointF p = new PointF((float)(up[j].X * W___), (float)(up[j].Y* _H__));
                PointsUp[j] = p;

                p = new PointF((float)((1.0 - up[j].X) * W___), (float)(up[j].Y * _H__));
                PointsDown[j] = p;
            }

            // Each side key gets a third point 4 pixels below the left or right end of the mode
            // key's curve.
            PointF pk = new PointF(PointsMode[0].X, PointsMode[0].Y + 4.0f);
            PointsUp[2] = pk;
            pk = new PointF((float)(W___ - PointsMode[0].X), PointsMode[0].Y + 4.0f);
            PointsDown[2] = pk;

            PointF[] linepu = new PointF[2];
            float fk = (float)((W___ - 4.0) * 0.5);
            pk = new PointF(fk, PointsUp[2].Y);
            linepu[0] = pk;
            pk = new PointF(fk, PointsUp[0].Y);
            linepu[1] = pk;
            PointF[] linepd = new PointF[2];
            fk = (float)((W___ + 4.0) * 0.5);
            pk = new PointF(fk, PointsDown[2].Y);
            linepd[0] = pk;
            pk = new PointF(fk, PointsDown[0].Y);
            linepd[1] = pk;

            // The up key is a curve through its three points, then straight edges to the centre
            // line and back to the start.
            gpUp.Reset();
            gpUp.StartFigure();
            gpUp.AddCurve(PointsUp);
            gpUp.AddLine(PointsUp[2], linepu[0]);
            gpUp.AddLine(linepu[0], linepu[1]);
            gpUp.AddLine(linepu[1], PointsUp[0]);
            gpUp.CloseFigure();
            // The text width of each side key runs from its outer top point to its centre line.
            maxdiff = linepu[1].X - PointsUp[0].X;
            MaxWidthUp = (float)maxdiff;

            gpDown.Reset();
            gpDown.StartFigure();
            gpDown.AddCurve(PointsDown);
            gpDown.AddLine(PointsDown[2], linepd[0]);
            gpDown.AddLine(linepd[0], linepd[1]);
            gpDown.AddLine(linepd[1], PointsDown[0]);
            gpDown.CloseFigure();
            maxdiff = PointsDown[0].X - linepd[1].X;
            MaxWidthDown = (float)maxdiff;

            // The LED box is 2 % of the width, centred at the top, and spans 1 % to 9 % of the
            // height.
            RectangleF r = new RectangleF((float)(W___ * 0.490f), _H__ * 0.010f, W___ * 0.020f, _H__ * 0.080f);
            RectLED = r;

            UpdateKeys();
        }

        /// <summary>
        /// Runs every 50 ms while a Mode press is being timed. At 2000 ms or more, or within 500 ms
        /// with more than one release, the menu opens at Exit, or closes and clears both active
        /// flags if it was open. After 500 ms with exactly one release the press counts as a single
        /// press. With no release yet, or more than one release after 500 ms, it waits for the 2000
        /// ms limit.
        /// </summary>
        private void timerKey_Tick(object sender, EventArgs e)
        {
            TimeSpan elapsed = DateTime.Now - KeyTimerStartTime;
            double elapsedMs = elapsed.TotalMilliseconds;

            if ((elapsedMs >= 2000.0) || ((elapsedMs <= 500.0) && (ModeKeyUpCounter > 1)))
            {
                // long press or double press: open or leave the menu
                timerKey.Enabled = false;
                if (mainMenuItem == MainMenuItem.None)
                    mainMenuItem = MainMenuItem.Exit;
                else
                {
                    subMenuItemActive = false;
                    mainMenuItemActive = false;
                    mainMenuItem = MainMenuItem.None;
                }
                UpdateKeys();
            }
            else if ((elapsedMs > 500.0) && (ModeKeyUpCounter == 1))
            {
                // single press
                timerKey.Enabled = false;
                // A single press also stops any repeat that is still running.
                timerAccelerator.Enabled = false;

                switch (mainMenuItem)
                {
                // With the menu closed, a single press runs the Mode hotkey; on Exit it closes the
                // menu.
                case MainMenuItem.None:
                        {
                            HKTimerKey_Click(Conf.Keys.HKMode);
                            break;
                        }
                case MainMenuItem.Exit:
                    {
                        mainMenuItem = MainMenuItem.None;
                        break;
                    }
                // Palette, TempRange and Emiss only toggle between browsing and editing.
                case MainMenuItem.Palette:
                    {
                        if (!mainMenuItemActive)
                            mainMenuItemActive = true;
                        else
                            mainMenuItemActive = false;
                        break;
                    }
                // LevelSpan and Hotkeys open on their Back entry. A press on Back clears the
                // submenu selection and returns to the main level; a press on any other entry
                // toggles editing of that entry.
                case MainMenuItem.LevelSpan:
                    {
                        if (!mainMenuItemActive)
                        {
                            mainMenuItemActive = true;
                            this.subMenuItemLS = SubMenuItemLS.Back;
                        }
                        else
                        {
                            if (this.subMenuItemLS == SubMenuItemLS.Back)
                            {
                                this.subMenuItemLS = SubMenuItemLS.None;
                                mainMenuItemActive = false;
                            }
                            else
                                subMenuItemActive = !subMenuItemActive;
                        }
                        break;
                    }
                case MainMenuItem.TempRange:
                    {
                        if (!mainMenuItemActive)
                            mainMenuItemActive = true;
                        else
                            mainMenuItemActive = false;
                        break;
                    }
                case MainMenuItem.Emiss:
                    {
                        if (!mainMenuItemActive)
                            mainMenuItemActive = true;
                        else
                            mainMenuItemActive = false;
                        break;
                    }
                case MainMenuItem.Hotkeys:
                    {
                        if (!mainMenuItemActive)
                        {
                            mainMenuItemActive = true;
                            this.subMenuItemHK = SubMenuItemHK.Back;
                        }
                        else
                        {
                            if (this.subMenuItemHK == SubMenuItemHK.Back)
                            {
                                this.subMenuItemHK = SubMenuItemHK.None;
                                mainMenuItemActive = false;
                            }
                            else
                                subMenuItemActive = !subMenuItemActive;
                        }
                        break;
                    }
                }
                UpdateKeys();
            }
        }

        /// <summary>
        /// Applies the current step again while a key is held: to Level or Span while one is being
        /// edited, to emissivity while it is being edited, or, with the menu closed, to emissivity
        /// when the key for the step's sign has Emiss as its hotkey. The step count advances
        /// whether or not anything was applied.
        /// </summary>
        private void timerAccelerator_Tick(object sender, EventArgs e)
        {
            if (this.mainMenuItemActive)
            {
                switch (this.mainMenuItem)
                {
                case MainMenuItem.LevelSpan:
                    {
                        if (this.subMenuItemActive)
                        {
                            switch (this.subMenuItemLS)
                            {
                            case SubMenuItemLS.Level:
                                {
                                    this.ChangeLevel((float)this.AccelerateVal, false);
                                    break;
                                }
                            case SubMenuItemLS.Span:
                                {
                                    this.ChangeSpan((float)this.AccelerateVal, false);
                                    break;
                                }
                            }
                        }
                        break;
                    }
                case MainMenuItem.Emiss:
                    {
                        this.ChangeEmissivity(this.AccelerateVal, false);
                        break;
                    }
                }
            }
            else
            {
                if (AccelerateVal > 0.0) 
                {
                    if(Conf.Keys.HKUp == HotkeyUp.Emiss)
                        this.ChangeEmissivity(this.AccelerateVal, false);
                }
                else
                {
                    if(Conf.Keys.HKDown == HotkeyDown.Emiss)
                        this.ChangeEmissivity(this.AccelerateVal, false);
                }
            }

            // With Steps 3, the step becomes (Offs + step) × Fact every fourth tick. Example with
            // 0.001, offset 0 and factor 2: ticks 1–4 add 0.001, ticks 5–8 add 0.002 and ticks
            // 9–12 add 0.004.
            if (++AccelerateCnt > AccelerateSteps)
            {
                AccelerateCnt = 0;
                AccelerateVal = (AccelerateOffs + AccelerateVal) * AccelerateFact;
            }
            // After the first 400 ms delay set by InitAccelerator, later ticks come every 200 ms.
            timerAccelerator.Interval = 200;
        }

        /// <summary>
        /// Carries out the hotkey assigned to Mode after a single press. Rec starts recording while
        /// previewing, stops it while capturing and raises OnFlag otherwise; Laser flips the filter
        /// graph's laser flag directly.
        /// </summary>
        protected void HKTimerKey_Click(HotkeyMode item)
        {
            switch (item)
            {
            case HotkeyMode.Snap:
                {
                    this.raise_OnSnapshot(this, new EventArgs());
                    break;
                }
            case HotkeyMode.Rec:
                {
                    if (this.ImagerFG.IsPreviewing)
                        this.raise_OnStartRecording(this, new EventArgs());
                    else if (this.ImagerFG.IsCapturing)
                        this.raise_OnStopRecording(this, new EventArgs());
                    else
                        this.raise_OnFlag(this, new EventArgs());
                    break;
                }
            case HotkeyMode.Flag:
                {
                    this.raise_OnFlag(this, new EventArgs());
                    break;
                }
            case HotkeyMode.Laser:
                {
                    this.ImagerFG.LaserEnable = !this.ImagerFG.LaserEnable;
                    break;
                }
            case HotkeyMode.FullScr:
                {
                    this.raise_OnFullScreen(this, new EventArgs());
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the Up hotkey on press. Besides the Mode choices it can step the palette forward or
        /// start an emissivity increase of 0.001 with repeat.
        /// </summary>
        protected void HKUpKeyDown(HotkeyUp item)
        {
            switch (item)
            {
            case HotkeyUp.Snap:
                {
                    this.raise_OnSnapshot(this, new EventArgs());
                    break;
                }
            case HotkeyUp.Rec:
                {
                    if (this.ImagerFG.IsPreviewing)
                        this.raise_OnStartRecording(this, new EventArgs());
                    else if (this.ImagerFG.IsCapturing)
                        this.raise_OnStopRecording(this, new EventArgs());
                    else
                        this.raise_OnFlag(this, new EventArgs());
                    break;
                }
            case HotkeyUp.Flag:
                {
                    this.raise_OnFlag(this, new EventArgs());
                    break;
                }
            case HotkeyUp.Laser:
                {
                    this.ImagerFG.LaserEnable = !this.ImagerFG.LaserEnable;
                    break;
                }
            case HotkeyUp.FullScr:
                {
                    this.raise_OnFullScreen(this, new EventArgs());
                    break;
                }
            case HotkeyUp.Palette:
                {
                    this.raise_OnPaletteNext(this, new EventArgs());
                    break;
                }
            case HotkeyUp.Emiss:
                {
                    ChangeEmissivity( 0.001, true); 
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the Down hotkey on press with the same choices as Up, except that the palette steps
        /// back and emissivity goes down.
        /// </summary>
        protected void HKDownKeyDown(HotkeyDown item)
        {
            switch (item)
            {
            case HotkeyDown.Snap:
                {
                    this.raise_OnSnapshot(this, new EventArgs());
                    break;
                }
        
            case HotkeyDown.Rec:
                {
                    if (this.ImagerFG.IsPreviewing)
                        this.raise_OnStartRecording(this, new EventArgs());
                    else if (this.ImagerFG.IsCapturing)
                        this.raise_OnStopRecording(this, new EventArgs());
                    else
                        this.raise_OnFlag(this, new EventArgs());
                    break;
                }
            case HotkeyDown.Flag:
                {
                    this.raise_OnFlag(this, new EventArgs());
                    break;
                }
            case HotkeyDown.Laser:
                {
                    this.ImagerFG.LaserEnable = !this.ImagerFG.LaserEnable;
                    break;
                }
            case HotkeyDown.FullScr:
                {
                    this.raise_OnFullScreen(this, new EventArgs());
                    break;
                }
            case HotkeyDown.Palette:
                {
                    this.raise_OnPalettePrev(this, new EventArgs());
                    break;
                }
            case HotkeyDown.Emiss:
                {
                    ChangeEmissivity(-0.001, true); 
                    break;
                }
            }
        }

        /// <summary>
        /// Moves a hotkey value by offs with wrap-around, using the number of declared values as
        /// the bound. Past the end it returns Snap, below zero it returns the value at length − 1,
        /// and offs 0 returns the input. Example, for an enum of five values numbered from 0: 4 + 1
        /// gives Snap and 0 − 1 gives 4.
        /// </summary>
        protected HotkeyMode nexthotkey(HotkeyMode item, short offs)
        {
            short length = (short)Enum.GetValues(typeof(HotkeyMode)).Length;
            short v = (short)((short)item + offs);
            HotkeyMode r;
            if (offs > 0)
            {
                r = v < length ? (HotkeyMode)v : HotkeyMode.Snap;
            }
            else if (offs < 0)
            {
                r = v >= 0 ? (HotkeyMode)v : (HotkeyMode)(length - 1);
            }
            else
            {
                r = item;
            }
            return r;
        }

        /// <summary>
        /// Same wrap rule, for the values that can be assigned to Up.
        /// </summary>
        protected HotkeyUp nexthotkey(HotkeyUp item, short offs)
        {
            short length = (short)Enum.GetValues(typeof(HotkeyUp)).Length;
            short v = (short)((short)item + offs);
            HotkeyUp r;
            if (offs > 0)
            {
                r = v < length ? (HotkeyUp)v : HotkeyUp.Snap;
            }
            else if (offs < 0)
            {
                r = v >= 0 ? (HotkeyUp)v : (HotkeyUp)(length - 1);
            }
            else
            {
                r = item;
            }
            return r;
        }

        /// <summary>
        /// Same wrap rule, for the values that can be assigned to Down.
        /// </summary>
        protected HotkeyDown nexthotkey(HotkeyDown item, short offs)
        {
            short length = (short)Enum.GetValues(typeof(HotkeyDown)).Length;
            short v = (short)((short)item + offs);
            HotkeyDown r;
            if (offs > 0)
            {
                r = v < length ? (HotkeyDown)v : HotkeyDown.Snap;
            }
            else if (offs < 0)
            {
                r = v >= 0 ? (HotkeyDown)v : (HotkeyDown)(length - 1);
            }
            else
            {
                r = item;
            }
            return r;
        }

        /// <summary>
        /// These short forms pass offset 0, so they name the value itself.
        /// </summary>
        protected string hotkeyName(HotkeyMode item)
        {
            return hotkeyName(item, (short)0);
        }
        protected string hotkeyName(HotkeyUp item)
        {
            return hotkeyName(item, (short)0);
        }
        protected string hotkeyName(HotkeyDown item)
        {
            return hotkeyName(item, (short)0);
        }

        /// <summary>
        /// The caption key is HK_ followed by the enum name, so each value needs a matching
        /// resource entry.
        /// </summary>
        protected string hotkeyName(HotkeyMode item, short offs)
        {
            item = nexthotkey(item, offs);
            return rmKeys.GetString("HK_" + item.ToString());
        }
        protected string hotkeyName(HotkeyUp item, short offs)
        {
            item = nexthotkey(item, offs);
            return rmKeys.GetString("HK_" + item.ToString());
        }
        protected string hotkeyName(HotkeyDown item, short offs)
        {
            item = nexthotkey(item, offs);
            return rmKeys.GetString("HK_" + item.ToString());
        }

        /// <summary>
        /// Gives a longer caption for values whose meaning depends on the current state. Rec reads
        /// as start while previewing and stop while capturing, and as the plain name otherwise.
        /// Laser offers the opposite of the current state, off while on. Every other value uses the
        /// plain name.
        /// </summary>
        protected string hotkeyExt(HotkeyMode item)
        {
            switch (item)
            {
                case HotkeyMode.Rec:
                    {
                        if (this.ImagerFG.IsPreviewing)
                        {
                            return string.Format(rmKeys.GetString("HK_Rec_Ext"), 
                                rmKeys.GetString("Str_Start"));
                        }
                        else
                        {
                            if (this.ImagerFG.IsCapturing)
                            {
                                return string.Format(rmKeys.GetString("HK_Rec_Ext"), 
                                    rmKeys.GetString("Str_Stop"));
                            }
                        }
                        break;
                    }
                case HotkeyMode.Laser:
                    {
                        string onOff;
                        if (this.ImagerFG.LaserEnable)
                            onOff = "Str_Off";
                        else
                            onOff = "Str_On";
                        return string.Format(rmKeys.GetString("HK_Laser_Ext"), 
                            rmKeys.GetString(onOff));
                    }
            }
            return hotkeyName(item, (short)0);
        }

        /// <summary>
        /// Same state-dependent captions for the values that can be assigned to Up.
        /// </summary>
        protected string hotkeyExt(HotkeyUp item)
        {
            switch (item)
            {
                case HotkeyUp.Rec:
                    {
                        if (this.ImagerFG.IsPreviewing)
                        {
                            return string.Format(rmKeys.GetString("HK_Rec_Ext"), 
                                rmKeys.GetString("Str_Start"));
                        }
                        else
                        {
                            if (this.ImagerFG.IsCapturing)
                            {
                                return string.Format(rmKeys.GetString("HK_Rec_Ext"), 
                                    rmKeys.GetString("Str_Stop"));
                            }
                        }
                        break;
                    }
                case HotkeyUp.Laser:
                    {
                        string onOff;
                        if (this.ImagerFG.LaserEnable)
                            onOff = "Str_Off";
                        else
                            onOff = "Str_On";
                        return string.Format(rmKeys.GetString("HK_Laser_Ext"), 
                            rmKeys.GetString(onOff));
                    }
            }
            return hotkeyName(item, (short)0);
        }

        /// <summary>
        /// Same state-dependent captions for the values that can be assigned to Down.
        /// </summary>
        protected string hotkeyExt(HotkeyDown item)
        {
            switch (item)
            {
                case HotkeyDown.Rec:
                    {
                        if (this.ImagerFG.IsPreviewing)
                        {
                            return string.Format(rmKeys.GetString("HK_Rec_Ext"), 
                                rmKeys.GetString("Str_Start"));
                        }
                        else
                        {
                            if (this.ImagerFG.IsCapturing)
                            {
                                return string.Format(rmKeys.GetString("HK_Rec_Ext"), 
                                    rmKeys.GetString("Str_Stop"));
                            }
                        }
                        break;
                    }
                case HotkeyDown.Laser:
                    {
                        string onOff;
                        if (this.ImagerFG.LaserEnable)
                            onOff = "Str_Off";
                        else
                            onOff = "Str_On";
                        return string.Format(rmKeys.GetString("HK_Laser_Ext"), 
                            rmKeys.GetString(onOff));
                    }
            }
            return hotkeyName(item, (short)0);
        }

        /// <summary>
        /// A positive offs moves to the higher value. None (0) lies outside the cycle: forward past
        /// the last item wraps to Exit, and backward below Exit wraps to the last item. Example
        /// with the seven MainMenuItem values: Hotkeys (6) + 1 gives Exit, and Exit (1) − 1 gives
        /// Hotkeys.
        /// </summary>
        protected MainMenuItem prevmenu(MainMenuItem item, short offs)
        {
            short length = (short)Enum.GetValues(typeof(MainMenuItem)).Length;
            short v = (short)(item + offs);
            MainMenuItem r;
            if (offs > 0)
            {
                r = v < length ? (MainMenuItem)v : MainMenuItem.Exit;
            }
            else if (offs < 0)
            {
                r = v >= (short)MainMenuItem.Exit ? (MainMenuItem)v : (MainMenuItem)(length - 1);
            }
            else
            {
                r = item;
            }
            return r;
        }

        /// <summary>
        /// Submenu entries cycle the same way between Back and the last entry, skipping None.
        /// Example: Auto (4) + 1 gives Back, and Back (1) − 1 gives Auto.
        /// </summary>
        protected SubMenuItemLS prevmenu(SubMenuItemLS item, short offs)
        {
            short length = (short)Enum.GetValues(typeof(SubMenuItemLS)).Length;
            short v = (short)(item + offs);
            SubMenuItemLS r;
            if (offs > 0)
            {
                r = v < length ? (SubMenuItemLS)v : SubMenuItemLS.Back;
            }
            else if (offs < 0)
            {
                r = v >= (short)SubMenuItemLS.Back ? (SubMenuItemLS)v : (SubMenuItemLS)(length - 1);
            }
            else
            {
                r = item;
            }
            return r;
        }

        /// <summary>
        /// Same cycle for the Hotkeys submenu: Down (4) + 1 gives Back, and Back (1) − 1 gives
        /// Down.
        /// </summary>
        protected SubMenuItemHK prevmenu(SubMenuItemHK item, short offs)
        {
            short length = (short)Enum.GetValues(typeof(SubMenuItemHK)).Length;
            short v = (short)(item + offs);
            SubMenuItemHK r;
            if (offs > 0)
            {
                r = v < length ? (SubMenuItemHK)v : SubMenuItemHK.Back;
            }
            else if (offs < 0)
            {
                r = v >= (short)SubMenuItemHK.Back ? (SubMenuItemHK)v : (SubMenuItemHK)(length - 1);
            }
            else
            {
                r = item;
            }
            return r;
        }

        /// <summary>
        /// These short forms pass offset 0, so they name the item itself.
        /// </summary>
        protected string itemName(MainMenuItem item)
        {
            return itemName(item, (short)0);
        }

        protected string itemName(SubMenuItemLS item)
        {
            return itemName(item, (short)0);
        }
        protected string itemName(SubMenuItemHK item)
        {
            return itemName(item, (short)0);
        }

        /// <summary>
        /// The caption key is Item_ followed by the enum name; None gives an empty string without
        /// any lookup.
        /// </summary>
        protected string itemName(MainMenuItem item, short offs)
        {
            item = prevmenu(item, offs);
            return item != MainMenuItem.None ? rmKeys.GetString("Item_" + item.ToString()) : "";
        }

        protected string itemName(SubMenuItemLS item, short offs)
        {
            item = prevmenu(item, offs);
            return item != SubMenuItemLS.None ? rmKeys.GetString("Item_" + item.ToString()) : "";
        }
        protected string itemName(SubMenuItemHK item, short offs)
        {
            item = prevmenu(item, offs);
            return item != SubMenuItemHK.None ? rmKeys.GetString("Item_" + item.ToString()) : "";
        }

        /// <summary>
        /// Declaration order is the order prevmenu steps through, with None at 0 meaning the menu
        /// is closed. A new value joins the cycle and needs an Item_ resource.
        /// </summary>
        protected enum MainMenuItem { None, Exit, Palette, LevelSpan, TempRange, Emiss, Hotkeys };
        /// <summary>
        /// Back comes first in each submenu, so opening one lands on the entry that leads out
        /// again.
        /// </summary>
        protected enum SubMenuItemLS { None, Back, Level, Span, Auto };
        protected enum SubMenuItemHK { None, Back, Mode, Up, Down };
    }
}
