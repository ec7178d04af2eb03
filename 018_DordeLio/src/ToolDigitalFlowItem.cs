/*
 * A Windows Forms control that shows one reading, either a temperature held in a Temperature
 * object or a plain number with a unit string. It can also draw a horizontal bar graph with
 * triangle markers for the alarm and warning limits, and its tooltip lists the scale and alarm
 * limits. Property setters store the new value and then call SetstringValue, SetSize or RecalcBar.
 * SetstringValue formats the text and calls RecalcBar, which recomputes the bar geometry and
 * colours and invalidates, so Paint only draws state that is already computed. Menu clicks raise
 * events and change nothing themselves, so checkmarks move only when the host sets the matching
 * property.
 */
namespace DordeLio
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;
    using DordeLio.ConfigConf;
    using DordeLio.Temperature;

    /// <summary>
    /// The control owns its pens, brushes, fonts and three context menus. ItemMode decides which of
    /// those menus is attached.
    /// </summary>
    public class ToolDigitalFlowItem : UserControl
    {
        private FlowItemMode itemMode;
        private bool isStandardItem;
        private bool isHotSpotItem;
        private bool isColdSpotItem;
        /// <summary>
        /// Holds 0 for neither include nor exclude, 1 for include, 2 for exclude. Any other value
        /// is stored but leaves both checkmarks as they were.
        /// </summary>
        private int NormalIncludeExcludeState;
        /// <summary>
        /// Forces the first Mode2 assignment to update the menu checkmarks even when the value
        /// equals the field's default.
        /// </summary>
        private bool mode2_first;
        /// <summary>
        /// Does the same as mode2_first, but for the first ChipOp assignment.
        /// </summary>
        private bool chipop_first;
        private MeasureMode2 mode2;
        private TChipOperation.OpMode chipOp;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem minimumToolStripMenuItem;
        private ToolStripMenuItem meanValueToolStripMenuItem;
        private ToolStripMenuItem hotSpotToolStripMenuItem;
        private ToolStripMenuItem coldSpotToolStripMenuItem;
        private ToolTip toolTip;
        private ToolStripMenuItem distributionToolStripMenuItem;
        private ContextMenuStrip contextMenuStripTChip;
        private ToolStripMenuItem ToolStripMenuItemTChipStd;
        private ToolStripMenuItem ToolStripMenuItemTChipFixed;
        private ToolStripMenuItem ToolStripMenuItemTChipAuto;
        private ContextMenuStrip contextMenuStripCalculated;
        private ToolStripMenuItem standardCalcToolStripMenuItem;
        private ToolStripMenuItem maximumToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem standardToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem hideToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem hideCalcToolStripMenuItem;
        private ToolStripMenuItem AreaDistributionToolStripMenuItem;
        private ToolStripMenuItem IncludeToolStripMenu;
        private ToolStripMenuItem ExcludeToolStripMenu;
        /// <summary>
        /// Owns the tooltip and the three context menus. apc disposes it.
        /// </summary>
        private IContainer components;
        public string unitString;
        protected ResourceManager rm;
        protected Pen pen;
        protected SolidBrush brush;
        protected SolidBrush brushBackground;
        /// <summary>
        /// DrawRect is the bar outline set in the Resize handler. BarRect is the filled part inside
        /// it, set by RecalcBar.
        /// </summary>
        protected Rectangle DrawRect;
        protected Rectangle BarRect;
        protected Font fontTitle;
        protected Font fontValue;
        /// <summary>
        /// Only Y is used after construction: it is one title line high, so the value text starts
        /// just below the title.
        /// </summary>
        protected Point pointValue;
        /// <summary>
        /// Y marks where the bar area starts, below both the title and the value text. DrawRect.Top
        /// is 4 pixels lower.
        /// </summary>
        protected Point pointBarGraph;
        /// <summary>
        /// These four points are the downward tips of the limit triangles. RecalcBar fills them in
        /// from the alarm settings.
        /// </summary>
        protected Point pointAlarmLo;
        protected Point pointAlarmHi;
        protected Point pointWarnLo;
        protected Point pointWarnHi;
        /// <summary>
        /// SmallSize leaves room for title and value only. FullSize adds 14 pixels of height for
        /// the bar graph.
        /// </summary>
        protected Size FullSize;
        protected Size SmallSize;
        protected Color colorTitle;
        protected Color colorValue;
        protected Color colorGraphBar;
        protected string stringTitle;
        protected string stringSubTitle;
        protected string stringValue;
        protected string stringToolTipTitle;
        /// <summary>
        /// This is a composite format with the number as argument 0 and unit as argument 1, used
        /// only for non-temperature items. It stays null for temperature items.
        /// </summary>
        protected string stringFormat;
        protected bool showBarGraph;
        protected bool isTemperature;
        /// <summary>
        /// Makes the first Value assignment format the text even when the value equals the current
        /// TempF.
        /// </summary>
        protected bool FirstValue;
        /// <summary>
        /// Holds the shown value and its unit, decimals, difference flag and range. t_tmp is a
        /// scratch copy with the same unit, used by the tooltip to format limits without touching
        /// the shown value.
        /// </summary>
        private DordeLio.Temperature.Temperature temperature;
        private DordeLio.Temperature.Temperature t_tmp;
        private MeasuringAlarms Alarms;
        private double emissivity;
        /// <summary>
        /// This is the text length that fontValue was last fitted to in Paint. Zero forces a fit on
        /// the first paint of a non-temperature item.
        /// </summary>
        private int valueDigits;
        private bool valid;

        /// <summary>
        /// Raised by the standard item of both the measure menu and the calculated menu.
        /// </summary>
        public event EventHandler OnSetToStandard;

        public event EventHandler OnSetToHotSpot;

        public event EventHandler OnSetToColdSpot;

        public event EventHandler OnNormnalIncludeExcludeSelector_Include;

        public event EventHandler OnNormnalIncludeExcludeSelector_Exclude;

        public event EventHandler OnSetMin;

        public event EventHandler OnSetMax;

        public event EventHandler OnSetMean;

        public event EventHandler OnSetDistr;

        public event EventHandler OnSetAreaDistr;

        /// <summary>
        /// Raised by the hide item of both the measure menu and the calculated menu.
        /// </summary>
        public event EventHandler OnHide;

        /// <summary>
        /// Carries the mode the user picked from the TChip menu. The ChipOp checkmarks change only
        /// when the host sets ChipOp.
        /// </summary>
        public event SetTChipOpEventHandler OnSetTChipOp;

        /// <summary>
        /// temperature must exist before DecimalPlaces is assigned, because that setter reads and
        /// writes temperature.Decimal.
        /// </summary>
        public ToolDigitalFlowItem(ResourceManager _rm, Units units, TUnit unit, string _unitString, int _DecimalPlaces, bool _isTemperature, bool _permitSpot)
        {
            try
            {
                this.rm = _rm;
                this.temperature = new DordeLio.Temperature.Temperature(units, 0f, unit, false);
                this.t_tmp = new DordeLio.Temperature.Temperature(units, 0f, unit, false);
                this.unitString = _unitString;
                this.DecimalPlaces = _DecimalPlaces;
                this.isTemperature = _isTemperature;
                this.chipop_first = true;
                this.mode2_first = true;
                InitializeComponent();
                this.Alarms = new MeasuringAlarms();
                this.pen = new System.Drawing.Pen(Color.Black, 1f);
                this.brush = new System.Drawing.SolidBrush(Color.Black);
                this.brushBackground = new System.Drawing.SolidBrush(SystemColors.Control);
                this.fontTitle = new System.Drawing.Font("Arial", 8.25f);
                this.fontValue = new System.Drawing.Font("Arial", 20f);
                // The "X" measurement gives pointValue a Y of one title-line height. The "999.9°C"
                // sample gives the width the value area needs at 20 pt.
                this.pointValue = new System.Drawing.Point(TextRenderer.MeasureText("X", this.fontTitle));
                this.pointBarGraph = new System.Drawing.Point(TextRenderer.MeasureText("999.9°C", this.fontValue));
                // This moves the bar start below the title line, so it sits under both title and
                // value.
                this.pointBarGraph.Y += this.pointValue.Y;
                this.colorGraphBar = Color.Black;
                this.colorValue = this.colorGraphBar;
                this.colorTitle = this.colorValue;
                this.SmallSize = this.Size;
                this.FullSize = this.SmallSize;
                // Both sizes are 6 pixels wider than the sample value text. FullSize is 14 pixels
                // taller to make room for the bar.
                this.SmallSize = new System.Drawing.Size(this.pointBarGraph.X + 6, this.pointBarGraph.Y + 6);
                this.FullSize = new System.Drawing.Size(this.pointBarGraph.X + 6, this.pointBarGraph.Y + 20);
                // Only the measured widths were needed for the sizes, so both points are moved
                // back to the left edge.
                this.pointValue.X = 0;
                this.pointBarGraph.X = 0;
                this.DoubleBuffered = true;
                this.FirstValue = true;
                this.valueDigits = 0;
                // Runs after isTemperature is known, because the format depends on it.
                this.SetstringFormat();
                this.hotSpotToolStripMenuItem.Enabled = _permitSpot;
                this.coldSpotToolStripMenuItem.Enabled = _permitSpot;
                // valid defaults to false, so this assignment goes through the setter and requests
                // a repaint.
                this.Valid = true;
                // Computes DrawRect from the initial client size now, so RecalcBar and Paint have
                // a bar rectangle before any real resize happens.
                this.ToolDigitalFlowItem_Resize(this, new EventArgs());
            }
            catch
            {
                // Releases the partly built control and rethrows the original exception unchanged.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Write-only. It enables or disables only the items of the menu attached right now, so
        /// after ItemMode switches menus the lock has to be set again.
        /// </summary>
        public bool PWLocked
        {
            set
            {
                this.SetPWLocked(value);
            }
        }

        /// <summary>
        /// Any change repaints the control, because Paint draws the title.
        /// </summary>
        public string Title
        {
            get
            {
                return this.stringTitle;
            }
            set
            {
                if (this.stringTitle != value)
                {
                    this.stringTitle = value;
                    base.Invalidate();
                }
            }
        }

        public string SubTitle
        {
            get
            {
                return this.stringSubTitle;
            }
            set
            {
                if (this.stringSubTitle != value)
                {
                    this.stringSubTitle = value;
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// No repaint is needed. toolTip_Popup reads this value the next time the tooltip opens.
        /// </summary>
        public string ToolTipTitle
        {
            get
            {
                return this.stringToolTipTitle;
            }
            set
            {
                if (this.stringToolTipTitle != value)
                {
                    this.stringToolTipTitle = value;
                }
            }
        }

        /// <summary>
        /// The value is kept in temperature.Decimal as a short. A change rebuilds the number format
        /// and the shown text.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return this.temperature.Decimal;
            }
            set
            {
                if (this.temperature.Decimal != value)
                {
                    this.temperature.Decimal = (short) value;
                    this.SetstringFormat();
                    this.SetstringValue();
                }
            }
        }

        /// <summary>
        /// FormatValue uses this string only for non-temperature items, where it is appended to the
        /// number.
        /// </summary>
        public string UnitString
        {
            get
            {
                return this.unitString;
            }
            set
            {
                if (this.unitString != value)
                {
                    this.unitString = value;
                    this.SetstringValue();
                }
            }
        }

        /// <summary>
        /// Non-temperature items always report Celsius and ignore sets. Both Temperature objects
        /// are updated so the tooltip limits use the same unit as the value.
        /// </summary>
        public TUnit Unit
        {
            get
            {
                return this.isTemperature ? this.temperature.Unit : TUnit.Celsius;
            }
            set
            {
                if (this.isTemperature && (this.temperature.Unit != value))
                {
                    this.temperature.Unit = value;
                    this.t_tmp.Unit = value;
                    this.SetstringValue();
                }
            }
        }

        /// <summary>
        /// TempF is reset to -100. For temperature items FormatValue shows nothing at -100 or
        /// below, unless the value is a difference or ADUs are shown.
        /// </summary>
        public bool IsTemperature
        {
            get
            {
                return this.isTemperature;
            }
            set
            {
                if (this.isTemperature != value)
                {
                    this.isTemperature = value;
                    this.temperature.TempF = -100f;
                    this.SetstringFormat();
                    this.SetstringValue();
                }
            }
        }

        /// <summary>
        /// Enables or disables the hot spot and cold spot menu items together. Reading it returns
        /// the hot spot item's state.
        /// </summary>
        public bool PermitSpot
        {
            get
            {
                return this.hotSpotToolStripMenuItem.Enabled;
            }
            set
            {
                this.hotSpotToolStripMenuItem.Enabled = value;
                this.coldSpotToolStripMenuItem.Enabled = value;
            }
        }

        /// <summary>
        /// When this is false, Paint replaces the value and bar with a red "(…)" text taken from
        /// the resource "Str_Invalid".
        /// </summary>
        public bool Valid
        {
            get
            {
                return this.valid;
            }
            set
            {
                if (value != this.valid)
                {
                    this.valid = value;
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Only temperature items store this flag. It is set on both Temperature objects so the
        /// tooltip limits format the same way as the value.
        /// </summary>
        public bool IsDelta
        {
            get
            {
                return this.isTemperature ? this.temperature.IsDifference : false;
            }
            set
            {
                if (this.isTemperature)
                {
                    this.temperature.IsDifference = value;
                    this.t_tmp.IsDifference = value;
                }
            }
        }

        /// <summary>
        /// Setting the same value again does nothing after the first assignment. The first one
        /// always formats, because of FirstValue.
        /// </summary>
        public float Value
        {
            get
            {
                return this.temperature.TempF;
            }
            set
            {
                if ((this.temperature.TempF != value) || this.FirstValue)
                {
                    this.temperature.TempF = value;
                    this.SetstringValue();
                    this.FirstValue = false;
                }
            }
        }

        /// <summary>
        /// The tooltip shows emissivity only when it is above zero. RecalcBar is called here only
        /// to trigger a repaint.
        /// </summary>
        public double Emissivity
        {
            get
            {
                return this.emissivity;
            }
            set
            {
                if (this.emissivity != value)
                {
                    this.emissivity = value;
                    this.RecalcBar();
                }
            }
        }

        /// <summary>
        /// The alarm and warning limits use the same scale as Value. Each setter moves the matching
        /// triangle by calling RecalcBar.
        /// </summary>
        public float TempAlarmLo
        {
            get
            {
                return this.Alarms.TempAlarmLo;
            }
            set
            {
                if (this.Alarms.TempAlarmLo != value)
                {
                    this.Alarms.TempAlarmLo = value;
                    this.RecalcBar();
                }
            }
        }

        public float TempAlarmHi
        {
            get
            {
                return this.Alarms.TempAlarmHi;
            }
            set
            {
                if (this.Alarms.TempAlarmHi != value)
                {
                    this.Alarms.TempAlarmHi = value;
                    this.RecalcBar();
                }
            }
        }

        public float TempWarnLo
        {
            get
            {
                return this.Alarms.TempWarnLo;
            }
            set
            {
                if (this.Alarms.TempWarnLo != value)
                {
                    this.Alarms.TempWarnLo = value;
                    this.RecalcBar();
                }
            }
        }

        public float TempWarnHi
        {
            get
            {
                return this.Alarms.TempWarnHi;
            }
            set
            {
                if (this.Alarms.TempWarnHi != value)
                {
                    this.Alarms.TempWarnHi = value;
                    this.RecalcBar();
                }
            }
        }

        /// <summary>
        /// TempMin and TempMax are the ends of the bar scale. Changing either rescales the bar and
        /// every marker.
        /// </summary>
        public float TempMin
        {
            get
            {
                return this.Alarms.TempMin;
            }
            set
            {
                if (this.Alarms.TempMin != value)
                {
                    this.Alarms.TempMin = value;
                    this.RecalcBar();
                }
            }
        }

        public float TempMax
        {
            get
            {
                return this.Alarms.TempMax;
            }
            set
            {
                if (this.Alarms.TempMax != value)
                {
                    this.Alarms.TempMax = value;
                    this.RecalcBar();
                }
            }
        }

        /// <summary>
        /// Switches the control between SmallSize and FullSize, then recomputes the bar.
        /// </summary>
        public bool ShowBarGraph
        {
            get
            {
                return this.showBarGraph;
            }
            set
            {
                if (this.showBarGraph != value)
                {
                    this.showBarGraph = value;
                    this.SetSize();
                    this.RecalcBar();
                }
            }
        }

        /// <summary>
        /// Only temperature items can show ADUs. While it is on, the bar is hidden and the size
        /// falls back to SmallSize.
        /// </summary>
        public bool ShowADUs
        {
            get
            {
                return this.isTemperature && this.temperature.ShowADUs;
            }
            set
            {
                if (this.isTemperature && (this.temperature.ShowADUs != value))
                {
                    this.temperature.ShowADUs = value;
                    this.SetSize();
                    this.RecalcBar();
                }
            }
        }

        /// <summary>
        /// Turns on the warning triangles in Paint and the DodgerBlue and Orange warning colours in
        /// RecalcBar.
        /// </summary>
        public bool Warning
        {
            get
            {
                return this.Alarms.Warning;
            }
            set
            {
                if (this.Alarms.Warning != value)
                {
                    this.Alarms.Warning = value;
                    this.RecalcBar();
                }
            }
        }

        /// <summary>
        /// A standard item gets a bold title and a checkmark on the standard item in both the
        /// measure and calculated menus.
        /// </summary>
        public bool IsStandardItem
        {
            get
            {
                return this.isStandardItem;
            }
            set
            {
                if (this.isStandardItem != value)
                {
                    this.isStandardItem = value;
                    FontStyle style = value ? FontStyle.Bold : FontStyle.Regular;
                    this.fontTitle = new System.Drawing.Font(this.fontTitle, style);
                    this.standardToolStripMenuItem.Checked = value;
                    this.standardCalcToolStripMenuItem.Checked = value;
                    base.Invalidate();
                }
            }
        }

        public bool IsHotSpotItem
        {
            get
            {
                return this.isHotSpotItem;
            }
            set
            {
                if (this.isHotSpotItem != value)
                {
                    this.isHotSpotItem = value;
                    this.hotSpotToolStripMenuItem.Checked = value;
                    base.Invalidate();
                }
            }
        }

        public bool IsColdSpotItem
        {
            get
            {
                return this.isColdSpotItem;
            }
            set
            {
                if (this.isColdSpotItem != value)
                {
                    this.isColdSpotItem = value;
                    this.coldSpotToolStripMenuItem.Checked = value;
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// The switch keeps the Include and Exclude checkmarks mutually exclusive.
        /// </summary>
        public int NormalIncludeExcludeItem
        {
            get
            {
                return this.NormalIncludeExcludeState;
            }
            set
            {
                if (this.NormalIncludeExcludeState != value)
                {
                    this.NormalIncludeExcludeState = value;
                    switch (value)
                    {
                        case 0:
                            this.IncludeToolStripMenu.Checked = false;
                            this.ExcludeToolStripMenu.Checked = false;
                            break;
                        case 1:
                            this.IncludeToolStripMenu.Checked = true;
                            this.ExcludeToolStripMenu.Checked = false;
                            break;
                        case 2:
                            this.ExcludeToolStripMenu.Checked = true;
                            this.IncludeToolStripMenu.Checked = false;
                            break;
                    }
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one reassigns the menu on every set, even when the value
        /// is unchanged. TInternal and Other attach no menu at all.
        /// </summary>
        public FlowItemMode ItemMode
        {
            get
            {
                return this.itemMode;
            }
            set
            {
                this.itemMode = value;
                switch (value)
                {
                    case FlowItemMode.MeasureArea:
                        this.ContextMenuStrip = this.contextMenuStrip;
                        break;
                    case FlowItemMode.CalculatedArea:
                        this.ContextMenuStrip = this.contextMenuStripCalculated;
                        break;
                    case FlowItemMode.TChip:
                        this.ContextMenuStrip = this.contextMenuStripTChip;
                        break;
                    default:
                        this.ContextMenuStrip = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Exactly the menu item matching the new mode is checked. A mode outside the five listed
        /// leaves every item unchecked.
        /// </summary>
        public MeasureMode2 Mode2
        {
            get
            {
                return this.mode2;
            }
            set
            {
                if ((this.mode2 != value) || this.mode2_first)
                {
                    this.mode2_first = false;
                    this.mode2 = value;
                    this.maximumToolStripMenuItem.Checked = value == MeasureMode2.Max;
                    this.minimumToolStripMenuItem.Checked = this.mode2 == MeasureMode2.Min;
                    this.meanValueToolStripMenuItem.Checked = this.mode2 == MeasureMode2.Mean;
                    this.distributionToolStripMenuItem.Checked = this.mode2 == MeasureMode2.Distr;
                    this.AreaDistributionToolStripMenuItem.Checked = this.mode2 == MeasureMode2.Area;
                }
            }
        }

        /// <summary>
        /// Checks the one TChip menu item that matches the new mode.
        /// </summary>
        public TChipOperation.OpMode ChipOp
        {
            get
            {
                return this.chipOp;
            }
            set
            {
                if ((this.chipOp != value) || this.chipop_first)
                {
                    this.chipop_first = false;
                    this.chipOp = value;
                    this.ToolStripMenuItemTChipStd.Checked = value == TChipOperation.OpMode.Standard;
                    this.ToolStripMenuItemTChipAuto.Checked = this.chipOp == TChipOperation.OpMode.Auto;
                    this.ToolStripMenuItemTChipFixed.Checked = this.chipOp == TChipOperation.OpMode.Fixed;
                }
            }
        }

        /// <summary>
        /// For TChip and TInternal items the incoming value is ignored and the range is forced to
        /// -30 to 150. For other items null is ignored. The text is reformatted in every case.
        /// </summary>
        public Range TempRange
        {
            get
            {
                return new Range(this.temperature.TempRange);
            }
            set
            {
                if ((this.itemMode == FlowItemMode.TChip) || (this.itemMode == FlowItemMode.TInternal))
                {
                    this.temperature.TempRange = new Range(-30f, 150f);
                }
                else if (!object.ReferenceEquals(value, null))
                {
                    if (object.ReferenceEquals(this.temperature.TempRange, null) || (this.temperature.TempRange != value))
                    {
                        this.temperature.TempRange = value;
                    }
                }
                this.SetstringValue();
            }
        }

        /// <summary>
        /// Disposes the container and, with it, the tooltip and the three context menus.
        /// </summary>
        private void apc()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        private void areaDistributionToolMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnSetAreaDistr(this, new EventArgs());
        }

        private void coldSpotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnSetToColdSpot(this, new System.EventArgs());
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// When disposing, the finally block makes base disposal run even if freeing the components
        /// throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.apc();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void distributionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnSetDistr(this, new EventArgs());
        }

        private void ExcludeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnNormnalIncludeExcludeSelector_Exclude(this, new System.EventArgs());
        }

        /// <summary>
        /// Temperature items format through Temperature.ToString and show an empty string for
        /// readings of -100 or below, unless they are differences or ADUs. For other items, with
        /// Decimal 2 and unit "V", the value 3.14159 becomes "3.14V", with no space before the
        /// unit.
        /// </summary>
        private string FormatValue(DordeLio.Temperature.Temperature t)
        {
            if (this.IsTemperature)
            {
                return ((((t.TempF > -100f) || t.IsDifference) || t.ShowADUs) ? t.ToString() : "");
            }
            if ((this.stringFormat != null) && (this.stringFormat.Length > 0))
            {
                return string.Format(this.stringFormat, t.TempF, this.unitString);
            }
            return "";
        }

        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnHide(this, new EventArgs());
        }

        private void hotSpotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnSetToHotSpot(this, new System.EventArgs());
        }

        private void IncludeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnNormnalIncludeExcludeSelector_Include(this, new System.EventArgs());
        }

        /// <summary>
        /// Builds the three context menus, all owned by components, and attaches the measure menu
        /// by default until ItemMode is set. The standard and hide items of the calculated menu
        /// reuse the measure menu's click handlers, so they raise the same events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ToolDigitalFlowItem));
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.standardToolStripMenuItem = new ToolStripMenuItem();
            this.hotSpotToolStripMenuItem = new ToolStripMenuItem();
            this.coldSpotToolStripMenuItem = new ToolStripMenuItem();
            this.IncludeToolStripMenu = new ToolStripMenuItem();
            this.ExcludeToolStripMenu = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.minimumToolStripMenuItem = new ToolStripMenuItem();
            this.meanValueToolStripMenuItem = new ToolStripMenuItem();
            this.maximumToolStripMenuItem = new ToolStripMenuItem();
            this.distributionToolStripMenuItem = new ToolStripMenuItem();
            this.AreaDistributionToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.hideToolStripMenuItem = new ToolStripMenuItem();
            this.toolTip = new ToolTip(this.components);
            this.contextMenuStripTChip = new ContextMenuStrip(this.components);
            this.ToolStripMenuItemTChipStd = new ToolStripMenuItem();
            this.ToolStripMenuItemTChipAuto = new ToolStripMenuItem();
            this.ToolStripMenuItemTChipFixed = new ToolStripMenuItem();
            this.contextMenuStripCalculated = new ContextMenuStrip(this.components);
            this.standardCalcToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.hideCalcToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.contextMenuStripTChip.SuspendLayout();
            this.contextMenuStripCalculated.SuspendLayout();
            base.SuspendLayout();
            ToolStripItem[] items = new ToolStripItem[] { this.standardToolStripMenuItem, this.hotSpotToolStripMenuItem, this.coldSpotToolStripMenuItem, this.IncludeToolStripMenu, this.ExcludeToolStripMenu, this.toolStripSeparator1, this.minimumToolStripMenuItem, this.meanValueToolStripMenuItem, this.maximumToolStripMenuItem, this.distributionToolStripMenuItem, this.AreaDistributionToolStripMenuItem, this.toolStripSeparator2, this.hideToolStripMenuItem };
            this.contextMenuStrip.Items.AddRange(items);
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new CancelEventHandler(this.contextMenuStrip_Opening);
            this.standardToolStripMenuItem.Name = "standardToolStripMenuItem";
            resources.ApplyResources(this.standardToolStripMenuItem, "standardToolStripMenuItem");
            this.standardToolStripMenuItem.Click += new EventHandler(this.standardToolStripMenuItem_Click);
            this.hotSpotToolStripMenuItem.Name = "hotSpotToolStripMenuItem";
            resources.ApplyResources(this.hotSpotToolStripMenuItem, "hotSpotToolStripMenuItem");
            this.hotSpotToolStripMenuItem.Click += new EventHandler(this.hotSpotToolStripMenuItem_Click);
            this.coldSpotToolStripMenuItem.Name = "coldSpotToolStripMenuItem";
            resources.ApplyResources(this.coldSpotToolStripMenuItem, "coldSpotToolStripMenuItem");
            this.coldSpotToolStripMenuItem.Click += new EventHandler(this.coldSpotToolStripMenuItem_Click);
            this.IncludeToolStripMenu.Name = "IncludeToolStripMenu";
            resources.ApplyResources(this.IncludeToolStripMenu, "IncludeToolStripMenu");
            this.IncludeToolStripMenu.Click += new EventHandler(this.IncludeToolStripMenuItem_Click);
            this.ExcludeToolStripMenu.Name = "ExcludeToolStripMenu";
            resources.ApplyResources(this.ExcludeToolStripMenu, "ExcludeToolStripMenu");
            this.ExcludeToolStripMenu.Click += new EventHandler(this.ExcludeToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.minimumToolStripMenuItem.Name = "minimumToolStripMenuItem";
            resources.ApplyResources(this.minimumToolStripMenuItem, "minimumToolStripMenuItem");
            this.minimumToolStripMenuItem.Click += new EventHandler(this.minimumToolStripMenuItem_Click);
            this.meanValueToolStripMenuItem.Name = "meanValueToolStripMenuItem";
            resources.ApplyResources(this.meanValueToolStripMenuItem, "meanValueToolStripMenuItem");
            this.meanValueToolStripMenuItem.Click += new EventHandler(this.meanValueToolStripMenuItem_Click);
            this.maximumToolStripMenuItem.Name = "maximumToolStripMenuItem";
            resources.ApplyResources(this.maximumToolStripMenuItem, "maximumToolStripMenuItem");
            this.maximumToolStripMenuItem.Click += new EventHandler(this.maximumToolStripMenuItem_Click);
            this.distributionToolStripMenuItem.Name = "distributionToolStripMenuItem";
            resources.ApplyResources(this.distributionToolStripMenuItem, "distributionToolStripMenuItem");
            this.distributionToolStripMenuItem.Click += new EventHandler(this.distributionToolStripMenuItem_Click);
            this.AreaDistributionToolStripMenuItem.Name = "AreaDistributionToolStripMenuItem";
            resources.ApplyResources(this.AreaDistributionToolStripMenuItem, "AreaDistributionToolStripMenuItem");
            this.AreaDistributionToolStripMenuItem.Click += new EventHandler(this.areaDistributionToolMenuItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            resources.ApplyResources(this.hideToolStripMenuItem, "hideToolStripMenuItem");
            this.hideToolStripMenuItem.Click += new EventHandler(this.hideToolStripMenuItem_Click);
            this.toolTip.AutoPopDelay = 0x1388;
            this.toolTip.InitialDelay = 100;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.Popup += new PopupEventHandler(this.toolTip_Popup);
            items = new ToolStripItem[] { this.ToolStripMenuItemTChipStd, this.ToolStripMenuItemTChipAuto, this.ToolStripMenuItemTChipFixed };
            this.contextMenuStripTChip.Items.AddRange(items);
            this.contextMenuStripTChip.Name = "contextMenuStripTChip";
            resources.ApplyResources(this.contextMenuStripTChip, "contextMenuStripTChip");
            this.ToolStripMenuItemTChipStd.Name = "ToolStripMenuItemTChipStd";
            resources.ApplyResources(this.ToolStripMenuItemTChipStd, "ToolStripMenuItemTChipStd");
            this.ToolStripMenuItemTChipStd.Click += new EventHandler(this.ToolStripMenuItemTChipStd_Click);
            this.ToolStripMenuItemTChipAuto.Name = "ToolStripMenuItemTChipAuto";
            resources.ApplyResources(this.ToolStripMenuItemTChipAuto, "ToolStripMenuItemTChipAuto");
            this.ToolStripMenuItemTChipAuto.Click += new EventHandler(this.ToolStripMenuItemTChipAuto_Click);
            this.ToolStripMenuItemTChipFixed.Name = "ToolStripMenuItemTChipFixed";
            resources.ApplyResources(this.ToolStripMenuItemTChipFixed, "ToolStripMenuItemTChipFixed");
            this.ToolStripMenuItemTChipFixed.Click += new EventHandler(this.ToolStripMenuItemTChipFixed_Click);
            items = new ToolStripItem[] { this.standardCalcToolStripMenuItem, this.toolStripSeparator3, this.hideCalcToolStripMenuItem };
            this.contextMenuStripCalculated.Items.AddRange(items);
            this.contextMenuStripCalculated.Name = "contextMenuStripCalculated";
            resources.ApplyResources(this.contextMenuStripCalculated, "contextMenuStripCalculated");
            this.standardCalcToolStripMenuItem.Name = "standardCalcToolStripMenuItem";
            resources.ApplyResources(this.standardCalcToolStripMenuItem, "standardCalcToolStripMenuItem");
            this.standardCalcToolStripMenuItem.Click += new EventHandler(this.standardToolStripMenuItem_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.hideCalcToolStripMenuItem.Name = "hideCalcToolStripMenuItem";
            resources.ApplyResources(this.hideCalcToolStripMenuItem, "hideCalcToolStripMenuItem");
            this.hideCalcToolStripMenuItem.Click += new EventHandler(this.hideToolStripMenuItem_Click);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "ToolDigitalFlowItem";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new EventHandler(this.ToolDigitalFlowItem_Load);
            this.Paint += new PaintEventHandler(this.ToolDigitalFlowItem_Paint);
            this.Resize += new EventHandler(this.ToolDigitalFlowItem_Resize);
            this.contextMenuStrip.ResumeLayout(false);
            this.contextMenuStripTChip.ResumeLayout(false);
            this.contextMenuStripCalculated.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Like every menu handler in this control, it only raises an event. The Mode2 checkmarks
        /// change when the host sets Mode2.
        /// </summary>
        private void maximumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnSetMax(this, new EventArgs());
        }

        private void meanValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnSetMean(this, new EventArgs());
        }

        private void minimumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnSetMin(this, new EventArgs());
        }

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a null call. The same pattern is used in every raise_ method
        /// below.
        /// </summary>
        protected void raise_OnHide(object value0, EventArgs value1)
        {
            EventHandler onHideEvent = this.OnHide;
            if (onHideEvent != null)
            {
                onHideEvent(value0, value1);
            }
        }

        protected void raise_OnNormnalIncludeExcludeSelector_Exclude(object value0, EventArgs value1)
        {
            EventHandler normnalIncludeExcludeSelectorExcludeEvent = this.OnNormnalIncludeExcludeSelector_Exclude;
            if (normnalIncludeExcludeSelectorExcludeEvent != null)
            {
                normnalIncludeExcludeSelectorExcludeEvent(value0, value1);
            }
        }

        protected void raise_OnNormnalIncludeExcludeSelector_Include(object value0, EventArgs value1)
        {
            EventHandler normnalIncludeExcludeSelectorIncludeEvent = this.OnNormnalIncludeExcludeSelector_Include;
            if (normnalIncludeExcludeSelectorIncludeEvent != null)
            {
                normnalIncludeExcludeSelectorIncludeEvent(value0, value1);
            }
        }

        protected void raise_OnSetAreaDistr(object value0, EventArgs value1)
        {
            EventHandler setAreaDistrEvent = this.OnSetAreaDistr;
            if (setAreaDistrEvent != null)
            {
                setAreaDistrEvent(value0, value1);
            }
        }

        protected void raise_OnSetDistr(object value0, EventArgs value1)
        {
            EventHandler setDistrEvent = this.OnSetDistr;
            if (setDistrEvent != null)
            {
                setDistrEvent(value0, value1);
            }
        }

        protected void raise_OnSetMax(object value0, EventArgs value1)
        {
            EventHandler setMaxEvent = this.OnSetMax;
            if (setMaxEvent != null)
            {
                setMaxEvent(value0, value1);
            }
        }

        protected void raise_OnSetMean(object value0, EventArgs value1)
        {
            EventHandler setMeanEvent = this.OnSetMean;
            if (setMeanEvent != null)
            {
                setMeanEvent(value0, value1);
            }
        }

        protected void raise_OnSetMin(object value0, EventArgs value1)
        {
            EventHandler setMinEvent = this.OnSetMin;
            if (setMinEvent != null)
            {
                setMinEvent(value0, value1);
            }
        }

        protected void raise_OnSetToColdSpot(object value0, EventArgs value1)
        {
            EventHandler setToColdSpotEvent = this.OnSetToColdSpot;
            if (setToColdSpotEvent != null)
            {
                setToColdSpotEvent(value0, value1);
            }
        }

        protected void raise_OnSetToHotSpot(object value0, EventArgs value1)
        {
            EventHandler setToHotSpotEvent = this.OnSetToHotSpot;
            if (setToHotSpotEvent != null)
            {
                setToHotSpotEvent(value0, value1);
            }
        }

        protected void raise_OnSetToStandard(object value0, EventArgs value1)
        {
            EventHandler setToStandardEvent = this.OnSetToStandard;
            if (setToStandardEvent != null)
            {
                setToStandardEvent(value0, value1);
            }
        }

        /// <summary>
        /// Passes the chosen chip mode straight to the handler instead of an EventArgs.
        /// </summary>
        protected void raise_OnSetTChipOp(object value0, TChipOperation.OpMode value1)
        {
            SetTChipOpEventHandler setTChipOpEvent = this.OnSetTChipOp;
            if (setTChipOpEvent != null)
            {
                setTChipOpEvent(value0, value1);
            }
        }

        /// <summary>
        /// Nothing is recomputed while the bar is hidden or ADUs are shown, so the colours from the
        /// last visible state remain. Invalidate still runs on every call.
        /// </summary>
        private void RecalcBar()
        {
            if (this.showBarGraph && !this.ShowADUs)
            {
                float num3;
                // This is the scale in pixels per unit. For example, with DrawRect width 100,
                // TempMin 0 and TempMax 200, the scale is 0.5. An empty range gives a scale of 0,
                // which collapses the bar and every marker to the left edge.
                float num2 = this.Alarms.TempMax - this.Alarms.TempMin;
                if (num2 != 0f)
                {
                    num3 = this.DrawRect.Width / num2;
                }
                else
                {
                    num3 = 0f;
                }
                num2 = num3;
                float tempF = this.temperature.TempF;
                float tempMin = this.Alarms.TempMin;
                float num6 = (tempF > tempMin) ? tempF : tempMin;
                float tempMax = this.Alarms.TempMax;
                // The value is clamped to the scale. With TempMin 0 and TempMax 200, a value of
                // 250 becomes 200 and -10 becomes 0, so the bar never leaves its outline.
                float val = (num6 < tempMax) ? ((tempF > tempMin) ? tempF : tempMin) : tempMax;
                // With scale 0.5, a value of 50 gives a bar 25 pixels wide.
                int width = (int) ((val - tempMin) * num2);
                // Each marker sits at DrawRect.Left plus its offset from TempMin times the scale.
                // With Left 4 and scale 0.5, an AlarmHi of 150 lands at X 79.
                this.pointAlarmLo.X = this.DrawRect.Left + ((int) ((this.Alarms.TempAlarmLo - this.Alarms.TempMin) * num2));
                this.pointAlarmHi.X = this.DrawRect.Left + ((int) ((this.Alarms.TempAlarmHi - this.Alarms.TempMin) * num2));
                this.pointWarnLo.X = this.DrawRect.Left + ((int) ((this.Alarms.TempWarnLo - this.Alarms.TempMin) * num2));
                this.pointWarnHi.X = this.DrawRect.Left + ((int) ((this.Alarms.TempWarnHi - this.Alarms.TempMin) * num2));
                // pointBarGraph.Y + 4 is DrawRect.Top, so each triangle tip touches the top edge
                // of the bar outline and the triangle rises 4 pixels above it.
                this.pointAlarmLo.Y = this.pointBarGraph.Y + 4;
                this.pointAlarmHi.Y = this.pointBarGraph.Y + 4;
                this.pointWarnLo.Y = this.pointBarGraph.Y + 4;
                this.pointWarnHi.Y = this.pointBarGraph.Y + 4;
                int num10 = -1 - this.DrawRect.Top;
                // The filled bar starts 1 pixel inside the outline and is one pixel smaller in
                // width and height. With DrawRect height 6, the fill is 5 pixels high.
                Rectangle rectangle = new Rectangle(this.DrawRect.Left + 1, this.DrawRect.Top + 1, width - 1, this.DrawRect.Bottom + num10);
                this.BarRect = rectangle;
                // Colours are checked in this order: low alarm, low warning, high alarm, high
                // warning. The warning tests apply only when Warning is set. The unchecked value
                // is clamped for the bar but not for these tests.
                if (tempF < this.Alarms.TempAlarmLo)
                {
                    this.colorValue = Color.Blue;
                    this.colorGraphBar = Color.Blue;
                }
                else if (this.Alarms.Warning && (tempF < this.Alarms.TempWarnLo))
                {
                    this.colorValue = Color.DodgerBlue;
                    this.colorGraphBar = Color.DodgerBlue;
                }
                else if (tempF > this.Alarms.TempAlarmHi)
                {
                    this.colorValue = Color.Red;
                    this.colorGraphBar = Color.Red;
                }
                else if (this.Alarms.Warning && (tempF > this.Alarms.TempWarnHi))
                {
                    this.colorValue = Color.Orange;
                    this.colorGraphBar = Color.Orange;
                }
                else
                {
                    this.colorValue = Color.Black;
                    this.colorGraphBar = Color.Green;
                }
            }
            // ADU readings are always drawn in black, whatever colour the limits would give.
            if (this.ShowADUs)
            {
                this.colorValue = Color.Black;
            }
            base.Invalidate();
        }

        /// <summary>
        /// Only items of the currently attached menu are changed. With no menu attached, nothing
        /// happens.
        /// </summary>
        private void SetPWLocked(bool pwlocked)
        {
            if (this.ContextMenuStrip != null)
            {
                foreach (ToolStripItem item in this.ContextMenuStrip.Items)
                {
                    item.Enabled = !pwlocked;
                }
            }
        }

        private void SetSize()
        {
            // The full size is used only when a bar is actually drawn.
            this.Size = (this.showBarGraph && !this.ShowADUs) ? this.FullSize : this.SmallSize;
        }

        /// <summary>
        /// For non-temperature items, the decimal count is clamped to 0 through 5 zeros after the
        /// point. For example, Decimal 3 gives "{0:0.000}{1}" and Decimal 7 gives five zeros.
        /// </summary>
        private void SetstringFormat()
        {
            if (!this.isTemperature)
            {
                int num;
                // Both conditions together reduce to Decimal being zero or negative.
                if ((this.temperature.Decimal < 5) && (this.temperature.Decimal <= 0))
                {
                    num = 0;
                }
                else
                {
                    int num2;
                    if (this.temperature.Decimal < 5)
                    {
                        num2 = this.temperature.Decimal;
                    }
                    else
                    {
                        num2 = 5;
                    }
                    num = num2;
                }
                this.stringFormat = "{0:0." + "".PadRight(num, '0') + "}" + "{1}";
            }
            else
            {
                this.stringFormat = null;
            }
        }

        private void SetstringValue()
        {
            // When called from a worker thread, the update is queued onto the UI thread. It
            // returns before the text changes, so setters like Value can be called from any
            // thread.
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new SetTextDel(this.SetstringValue));
            }
            else
            {
                string str = this.FormatValue(this.temperature);
                this.stringValue = str;
                this.Text = str + " Text";
                // The bar length and colour depend on the value, so they are recomputed each time
                // the text changes.
                this.RecalcBar();
            }
        }

        private void standardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.raise_OnSetToStandard(this, new System.EventArgs());
        }

        /// <summary>
        /// Applies SmallSize or FullSize once the control loads, using whatever ShowBarGraph and
        /// ShowADUs are by then.
        /// </summary>
        private void ToolDigitalFlowItem_Load(object sender, EventArgs e)
        {
            this.SetSize();
        }

        /// <summary>
        /// For non-temperature items, the value font is refitted only when the text length changes,
        /// so "1.00" and "9.99" share a font. The fit grows Arial from 4 pt by 1 pt until the text
        /// height or width reaches SmallSize minus 5, and keeps that first font that reaches the
        /// limit. If nothing reaches the limit, it stops at 20 pt. Null text is measured as "1000".
        /// Temperature items keep the 20 pt font from the constructor.
        /// </summary>
        private void ToolDigitalFlowItem_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            if (!this.isTemperature)
            {
                string stringValue = this.stringValue;
                int num = this.valueDigits;
                string text = (stringValue != null) ? stringValue : "1000";
                if (text.Length != num)
                {
                    this.valueDigits = text.Length;
                    System.Drawing.FontFamily family = new System.Drawing.FontFamily("Arial");
                    SizeF ef = new SizeF();
                    float emSize = 4f;
                    do
                    {
                        Font font = new Font(family, emSize);
                        this.fontValue = font;
                        ef = e.Graphics.MeasureString(text, font);
                        double num3 = ef.Height;
                        if (num3 >= (this.SmallSize.Height - 5))
                        {
                            break;
                        }
                        double num4 = ef.Width;
                        if (num4 >= (this.SmallSize.Width - 5))
                        {
                            break;
                        }
                        emSize += 1f;
                    }
                    while (emSize <= 20f);
                }
            }
            // The drawing order is background, title, then either the invalid text or the value.
            // The bar outline, optional warning triangles, alarm triangles and the filled bar
            // follow, with the fill drawn last.
            Rectangle clientRectangle = this.ClientRectangle;
            graphics.FillRectangle(this.brushBackground, clientRectangle);
            this.brush.Color = this.colorTitle;
            graphics.DrawString(this.stringTitle, this.fontTitle, this.brush, (float) 0f, (float) 0f);
            if (!this.valid)
            {
                this.brush.Color = Color.Red;
                // The invalid message uses the small title font at the spot where the value would
                // go.
                graphics.DrawString("(" + this.rm.GetString("Str_Invalid") + ")", this.fontTitle, this.brush, (PointF) this.pointValue);
            }
            else
            {
                this.brush.Color = this.colorValue;
                graphics.DrawString(this.stringValue, this.fontValue, this.brush, (PointF) this.pointValue);
                if (this.showBarGraph && !this.ShowADUs)
                {
                    graphics.DrawRectangle(this.pen, this.DrawRect);
                    if (this.Alarms.Warning)
                    {
                        // Each triangle points down to its marker point, with a base 8 pixels wide
                        // lying 4 pixels higher. Low warnings are drawn DodgerBlue and high
                        // warnings Orange.
                        Point[] baseArray = new Point[] { this.pointWarnLo, new Point(this.pointWarnLo.X - 4, this.pointWarnLo.Y - 4), new Point(this.pointWarnLo.X + 4, this.pointWarnLo.Y - 4) };
                        Point[] points = new Point[] { this.pointWarnHi, new Point(this.pointWarnHi.X - 4, this.pointWarnHi.Y - 4), new Point(this.pointWarnHi.X + 4, this.pointWarnHi.Y - 4) };
                        this.brush.Color = Color.DodgerBlue;
                        graphics.FillPolygon(this.brush, baseArray);
                        this.brush.Color = Color.Orange;
                        graphics.FillPolygon(this.brush, points);
                    }
                    Point[] pointArray3 = new Point[] { this.pointAlarmLo, new Point(this.pointAlarmLo.X - 4, this.pointAlarmLo.Y - 4), new Point(this.pointAlarmLo.X + 4, this.pointAlarmLo.Y - 4) };
                    Point[] pointArray4 = new Point[] { this.pointAlarmHi, new Point(this.pointAlarmHi.X - 4, this.pointAlarmHi.Y - 4), new Point(this.pointAlarmHi.X + 4, this.pointAlarmHi.Y - 4) };
                    this.brush.Color = Color.Blue;
                    graphics.FillPolygon(this.brush, pointArray3);
                    this.brush.Color = Color.Red;
                    graphics.FillPolygon(this.brush, pointArray4);
                    this.brush.Color = this.colorGraphBar;
                    graphics.FillRectangle(this.brush, this.BarRect);
                }
            }
        }

        private void toolStripMenuItemColumns1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The tooltip text is rebuilt each time it pops up, so it always shows the current limits.
        /// The subtitle, when set, becomes the first line.
        /// </summary>
        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
            this.toolTip.ToolTipTitle = this.stringToolTipTitle;
            string str = (this.stringSubTitle != null) ? (this.stringSubTitle + "\n") : "";
            string str2 = null;
            if (!this.valid)
            {
                str2 = str + ("(" + this.rm.GetString("Str_Invalid") + ")");
            }
            else if (this.ShowADUs)
            {
                str2 = str + "ADU";
            }
            else
            {
                // TempMin, TempMax, TempAlarmLo and TempAlarmHi are formatted through t_tmp, so
                // they get the value's unit and decimals. They go to the resource format string as
                // arguments 0 through 3 in that order.
                this.t_tmp.TempF = this.Alarms.TempMin;
                string str3 = this.FormatValue(this.t_tmp);
                this.t_tmp.TempF = this.Alarms.TempMax;
                string str4 = this.FormatValue(this.t_tmp);
                this.t_tmp.TempF = this.Alarms.TempAlarmLo;
                string str5 = this.FormatValue(this.t_tmp);
                this.t_tmp.TempF = this.Alarms.TempAlarmHi;
                string str6 = this.FormatValue(this.t_tmp);
                str2 = str + string.Format(this.rm.GetString("fStr_DigitalFlowItemToolTip"), new object[] { str3, str4, str5, str6 });
                double emissivity = this.emissivity;
                if (emissivity > 0.0)
                {
                    // Emissivity gets one to three decimals: 0.9 shows as "0.9" and 0.9512 as
                    // "0.951".
                    str2 = str2 + string.Format("\n{0} {1:0.0##}", this.rm.GetString("fStr_DigitalFlowItemEmissToolTip"), emissivity);
                }
            }
            this.toolTip.SetToolTip(this, str2);
        }

        /// <summary>
        /// The three TChip handlers differ only in the mode they pass on.
        /// </summary>
        private void ToolStripMenuItemTChipAuto_Click(object sender, EventArgs e)
        {
            this.raise_OnSetTChipOp(this, TChipOperation.OpMode.Auto);
        }

        private void ToolStripMenuItemTChipFixed_Click(object sender, EventArgs e)
        {
            this.raise_OnSetTChipOp(this, TChipOperation.OpMode.Fixed);
        }

        private void ToolStripMenuItemTChipStd_Click(object sender, EventArgs e)
        {
            this.raise_OnSetTChipOp(this, TChipOperation.OpMode.Standard);
        }

        /// <summary>
        /// DrawRect is inset 4 pixels from the left, is the client width minus 8 wide and 6 pixels
        /// high, and its top is 4 pixels below pointBarGraph.Y. A client width of 108 gives a bar
        /// 100 wide at X 4. RecalcBar follows because the scale depends on this width.
        /// </summary>
        private void ToolDigitalFlowItem_Resize(object sender, EventArgs e)
        {
            Rectangle clientRectangle = base.ClientRectangle;
            this.DrawRect = new Rectangle(this.pointBarGraph.X + 4, this.pointBarGraph.Y + 4, clientRectangle.Width - 8, 6);
            this.RecalcBar();
        }

        /// <summary>
        /// Selects the attached context menu in ItemMode. TChip and TInternal also fix TempRange at
        /// -30 to 150.
        /// </summary>
        public enum FlowItemMode
        {
            MeasureArea,
            CalculatedArea,
            TChip,
            TInternal,
            Other
        }

        public delegate void SetTChipOpEventHandler(object sender, DordeLio.ConfigConf.TChipOperation.OpMode chipOp);

        /// <summary>
        /// Lets SetstringValue queue itself onto the UI thread through BeginInvoke.
        /// </summary>
        private delegate void SetTextDel();
    }
}
