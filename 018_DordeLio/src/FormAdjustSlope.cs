/*
 * Dialog for setting a two-point linear mapping between a measured value (temperature, percentage,
 * area or a user-named quantity) and an analog signal in volts or milliamps. The user either types
 * into four numeric fields or drags the Low and High handles on a diagram. Numeric changes go to
 * Enabling_Delayed, which may widen CurRange and writes the fields into SlopeInternal via
 * SetValues. It then restarts a one-second timer whose tick enables OK/Apply and, when auto-apply
 * is checked, calls EarnDialog. DiagramResize turns the field values into pixel positions in
 * Points and picks grid steps, which pictureBox_Paint then draws. Temperatures are shown in
 * Fahrenheit when IsFahrenheit is set but stored in Celsius, and IsDelta drops the 32 degree
 * offset.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using System.Threading;
using DordeLio.Temperature;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using Miralor.Utils;
using System.Xml.Serialization;
using ConfigFile;

namespace DordeLio {
	public partial class FormAdjustSlope : FormImagerOptions, IWin32Window {
		/// <summary>
		/// Application settings; its Main section receives the window rectangle on close and the
		/// raster choice from the context menu.
		/// </summary>
		public ConfigAppl.Config Appl;
		public ConfigConf.Config Conf;
		public TDordeLioFilterGraph ImagerFG;
		public MeasuringObjects Objects;
		public Object Mode;
		/// <summary>
		/// Copied into checkBoxAutoApply when the form is first shown.
		/// </summary>
		public bool AutoApply;

		public event System.EventHandler ConfigChanged;
		/// <summary>
		/// Recomputed on every unlocked Enabling pass from the checkbox's visibility and checked
		/// state.
		/// </summary>
		public bool IsAutonomousMode { get { return (isAutonomousMode); } }

		public Range AbsoltueTemperatureRange;
		public Range TemperatureRange;

		protected PIFSection Pif;
		/// <summary>
		/// SlopeInternal receives the field values in SetValues and supplies Factor, Offset and the
		/// FVolt/FTemp lookups for the labels; most code that may run before it is set checks it
		/// for null.
		/// </summary>
		protected PIFSlope Slope, SlopeInternal;
		/// <summary>
		/// Mouse snap steps in value units and in signal units, set by SetSlopeRaster as the field
		/// increment times 1, 5, 10 or 50.
		/// </summary>
		protected float SlopeRasterValue, SlopeRasterVolt;
		/// <summary>
		/// CurRange is the x-axis span in Celsius for temperatures; AbsRange bounds how far the
		/// extend buttons may widen it; DevRange feeds the temperature limit labels.
		/// </summary>
		protected Range CurRange, DevRange, AbsRange;

		/// <summary>
		/// While true, Enabling and Enabling_Delayed return at once, so fields set from code do not
		/// feed back into SlopeInternal or trigger auto-apply.
		/// </summary>
		protected bool LockEnabling;

		/// <summary>
		/// IsFahrenheit switches display conversion; IsDelta means values are differences, so
		/// conversions scale by 1.8 without the 32 offset.
		/// </summary>
		protected bool IsTemperature, IsFahrenheit, IsDelta;
		protected bool isAutonomousMode;
		protected ResourceManager rm;
		protected DordeLio.Temperature.Temperature Temp;
		/// <summary>
		/// Temperature field limits are widened to at least this span in Celsius, whatever CurRange
		/// is.
		/// </summary>
		protected const double UnitLimit_max=3000, UnitLimit_min=-50;
		protected Units units;
		protected String strModus, strValueUnit, strValueUnit1, strValueName, strValueSlopeUnit, strValueSlopeName;
		/// <summary>
		/// Pixel positions: 0 and 1 are the draggable Low and High handles, 2 and 3 the line
		/// extended to the field limits, 4 to 6 the breakpoint and horizontal segment drawn for the
		/// third output mode.
		/// </summary>
		private PointF[] Points;
		/// <summary>
		/// Signal axis bounds; MinValueSlope2 is the lowest live signal (4 for the 4–20 mA mode).
		/// ADU_SlopeValue_Ratio converts raw counts to signal units and stays zero until
		/// FillDialog1 first runs.
		/// </summary>
		protected float MinValueSlope, MinValueSlope2, MaxValueSlope, ADU_SlopeValue_Ratio;

		/// <summary>
		/// Index restored when the user picks an item marked as disabled.
		/// </summary>
		protected int cbAnalogOutputMode_LastValidIndex;

		protected Direction PifDirection;
		protected int PifIndex;

		/// <summary>
		/// Axis bounds and spans in display units for x and signal units for y.
		/// </summary>
		protected double xMin, xMax, xDiff, yMin, yMax, yDiff;
		/// <summary>
		/// gx and gy are pixels per unit; xDist and yDist are the grid step chosen in
		/// DiagramResize.
		/// </summary>
		protected double gx, gy, xDist, yDist;
		/// <summary>
		/// Origin is the bottom-left corner of the plot area and EndP its top-right corner, both in
		/// picture box pixels.
		/// </summary>
		protected Point Origin, EndP;
		protected String sx_min, sx_max, sy_min, sy_max;
		protected Size DSize;
		protected int xMaxLineCount, yMaxLineCount;
		protected SolidBrush brush;
		protected Pen pen, penDash;
		protected String YFormat, XFormat;
		/// <summary>
		/// Mouse state of the Low and High handles, indexed like Points.
		/// </summary>
		protected PointMouseState[] PMStates;

		private System.Windows.Forms.CheckBox checkBoxAutonomousMeasArea;
		private System.Windows.Forms.ComboBox comboBoxAnalogOutputMode;
		private System.Windows.Forms.Label labelAnalogOutputMode;
		private System.Windows.Forms.GroupBox groupBoxPIFoutMeasArea;
		private System.Windows.Forms.ComboBox comboBoxMeasArea;

		private System.Windows.Forms.Timer timerAutoApply;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripAdjSlpDiagram;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Raster;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Raster_Off;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Raster_Fine;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Raster_Medium;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Raster_Coarse;
		private System.Windows.Forms.GroupBox groupBoxPIFinUncommittedParams;
		private System.Windows.Forms.Label labelPIFinUncommittedSlopeDecimalPlaces;
		private System.Windows.Forms.TextBox textBoxPIFinUncommittedName;
		private System.Windows.Forms.TextBox textBoxPIFinUncommittedUnit;
		private System.Windows.Forms.NumericUpDown numericUpDownPIFinUncommittedSlopeDecimalPlaces;
		private System.Windows.Forms.Label labelPIFinUncommittedName;
		private System.Windows.Forms.Label labelPIFinUncommittedUnit;
		private System.Windows.Forms.Label labelRange;
		private System.Windows.Forms.Button buttonExtendHighRange;
		private System.Windows.Forms.Button buttonExtendLowRange;
		private System.Windows.Forms.CheckBox checkBoxAutoApply;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Panel panelControl;
		private System.Windows.Forms.Panel panelDiagram;
		private System.Windows.Forms.GroupBox groupInterface;
		private System.Windows.Forms.Label labelInterface;
		private System.Windows.Forms.Label labelModus;
		private System.Windows.Forms.GroupBox groupBoxLowRange;
		private System.Windows.Forms.Label labelLowEquMark;
		private System.Windows.Forms.Label labelLowSlopeUnit;
		private System.Windows.Forms.Label labelLowValueUnit;
		private System.Windows.Forms.Label labelLowSlopeName;
		private System.Windows.Forms.Label labelLowValueName;
		private System.Windows.Forms.NumericUpDown numericUpDownLowSlopeValue;
		private System.Windows.Forms.NumericUpDown numericUpDownLowValue;
		private System.Windows.Forms.GroupBox groupBoxHighRange;
		private System.Windows.Forms.Label labelHighEquMark;
		private System.Windows.Forms.Label labelHighSlopeUnit;
		private System.Windows.Forms.Label labelHighValueUnit;
		private System.Windows.Forms.Label labelHighSlopeName;
		private System.Windows.Forms.Label labelHighValueName;
		private System.Windows.Forms.NumericUpDown numericUpDownHighSlopeValue;
		private System.Windows.Forms.NumericUpDown numericUpDownHighValue;
		private System.Windows.Forms.GroupBox groupBoxLimits;
		private System.Windows.Forms.Label labelLimitLowValue;
		private System.Windows.Forms.Label labelLimitHighValue;
		private System.Windows.Forms.GroupBox groupBoxParameter;
		private System.Windows.Forms.Label labelGain;
		private System.Windows.Forms.Label labelOffset;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelLimitLowVolt;
		private System.Windows.Forms.Label labelLimitHighVolt;
		private System.Windows.Forms.Label labelGain1;
		private System.Windows.Forms.Label labelOffset1;
		private System.Windows.Forms.Label labelModus1;
		private System.Windows.Forms.Label labelInterface1;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.ComponentModel.IContainer components;

		public FormAdjustSlope(ConfigAppl.Config appl, ConfigConf.Config conf, MeasuringObjects objects, Object mode,
			   ResourceManager _rm, Units units, TUnit unit, TDordeLioFilterGraph imagerFG, Direction pifDirection, int pifIndex) 
		{
			// If construction fails, the form's components are disposed before the exception is
			// rethrown.
			try
			{
				Conf = conf;
				Appl = appl;
				Mode = mode;
				ImagerFG = imagerFG;
				Objects = objects;
				Pif = conf.Settings.PIF;
				rm = _rm;
				this.units = units;
				// Used only to format temperatures for labels; SetValues reassigns its TempF
				// before each ToString.
				this.Temp = new DordeLio.Temperature.Temperature(units, 0, unit, false);
				this.PifDirection = pifDirection;
				this.PifIndex = pifIndex;

				// Starts locked so ValueChanged events raised while controls are being set up do
				// not reach Enabling.
				LockEnabling = true;

				// Dash of 2 and gap of 4 in pen-width units, used for the dashed part of the
				// third-mode line.
				float[] livepattern = { 2, 4 };
				XFormat = YFormat = "{0:0.0}";
				pen = new Pen(Color.Black, 1);
				penDash = new Pen(Color.Red, 1); penDash.DashPattern = livepattern;
				brush = new SolidBrush(Color.Black);

				PMStates = new [] { PointMouseState.None, PointMouseState.None };
				Points = new PointF[7];

				// Placeholder positions; DiagramResize overwrites them from the field values.
				Points[0] = new PointF(100, 100);
				Points[1] = new PointF(200, 200);

				// init of PIFout dependant points
				Points[2] = new PointF(100, 100);
				Points[3] = new PointF(200, 200);
				Points[4] = new PointF(120, 120);

				// line to vertical margin
				Points[5] = new PointF(120, 120);
				Points[5] = new PointF(100, 120);

				// Dialog-Entwurf:
				InitializeComponent();
				// The autonomous option is offered only when the filter graph allows it.
				checkBoxAutonomousMeasArea.Visible = ImagerFG.AllowAllAutonomousMode;
				isAutonomousMode = false;
			}
			catch (Exception)
			{
				Dispose(true);
				throw;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Immediate update path: refreshes the autonomous flag, writes fields into SlopeInternal
		/// and enables OK/Apply at once, unlike Enabling_Delayed.
		/// </summary>
		private void Enabling() {
			if (!LockEnabling) {
				var mode = comboBoxMeasArea.SelectedIndex;

				checkBoxAutonomousMeasArea.Visible = this.ImagerFG.AllowAllAutonomousMode;
				// A hidden checkbox never counts as autonomous, even if it is still checked.
				this.isAutonomousMode = ( checkBoxAutonomousMeasArea.Visible && checkBoxAutonomousMeasArea.Checked );

				if (SlopeInternal != null) SlopeInternal.PriorityFactorOffset = false;
				SetValues();
				EnablingOKApply();
			}
		}

		/// <summary>
		/// Update path for the four value fields: widens the axis if needed, stores values, then
		/// defers OK/Apply through the timer.
		/// </summary>
		private void Enabling_Delayed() {
			if (!LockEnabling) {
				// scale axis if necessary
				bool doExtend = false;
				// Each call widens CurRange by about a fifth of its span, rounded to one
				// significant digit. With range 0..100 and a low field of -30, the first pass
				// gives -20 and the second -40, so the loop stops at -40..100.
				while (DisplayToCelsius(numericUpDownLowValue.Value) < CurRange.Min) {
					doExtend = true;
					ExtendRangeHelper(true, false);
				}
				while (DisplayToCelsius(numericUpDownHighValue.Value) > CurRange.Max) {
					doExtend = true;
					ExtendRangeHelper(false, true);
				}
				// Clamps to AbsRange and refreshes field limits and axis scale without widening
				// further.
				if (doExtend)
					ExtendRange(false, false);

				// no priority factor/offset change for this yet
				if (SlopeInternal != null) SlopeInternal.PriorityFactorOffset = false;
				SetValues(); // internally tookover: VoltHigh ...
				// instead of EnablingOKApply(), using timing meaning EarnDialog() gets called 
				// only after timerAutoApply time elapsed, or value changes more than elpased time
				timerAutoApply.Enabled = false;
				// Disabling and re-enabling restarts the 1000 ms interval, so OK/Apply only fire
				// once the values stop changing for a second.
				timerAutoApply.Enabled = true;
			}
		}

		/// <summary>
		/// Converts a field value to Celsius: 212 becomes 100, or 10 for a delta of 18.
		/// </summary>
		private float DisplayToCelsius(decimal v) {
			if (!IsFahrenheit) return (float)v;
			if (IsDelta) return (float)(v * (decimal)(5.0 / 9.0));
			return (float)((v - 32) * (decimal)(5.0 / 9.0));
		}

		/// <summary>
		/// Enables OK and Apply, and applies at once when auto-apply is checked.
		/// </summary>
		void EnablingOKApply() {
			buttonOK.Enabled = true;
			buttonApply.Enabled = true;
			
			if (checkBoxAutoApply.Checked)
				EarnDialog();
		}

		#region Dialog

		/// <summary>
		/// Chooses signal name, unit, axis bounds and count ratio from the output mode index,
		/// rescales the slope fields and refreshes the unit labels. An index that matches no case
		/// keeps the previous values.
		/// </summary>
		private void FillDialog1()
		{
            PifPortUnit mode = (PifPortUnit)comboBoxAnalogOutputMode.SelectedIndex;

			// A zero ratio marks the first call, when the slope fields are not rescaled from
			// SlopeInternal yet.
			Boolean doUpdatenumericUpDown = (this.ADU_SlopeValue_Ratio!=0);
			switch(mode)
			{
				case PifPortUnit.V0_10 : 
				{
					strValueSlopeName = this.rm.GetString("Str_Voltage");
					strValueSlopeUnit = units.Volt;
					this.MinValueSlope2 = 0f;
					this.MinValueSlope  = 0f;
					this.MaxValueSlope  = 10.0f;
					this.ADU_SlopeValue_Ratio = 0.01f;  // Std.: 10Bit, 0 .. 10V
					break;	
				}
				case PifPortUnit.mA0_20:
				case PifPortUnit.mA4_20:
				{
					strValueSlopeName = this.rm.GetString("Str_Current");
					strValueSlopeUnit = units.MilliAmp;
					// The 4–20 mA mode keeps the axis from 0 but records 4 as the lowest live
					// signal for the limit labels.
					this.MinValueSlope2 = (mode == PifPortUnit.mA4_20 ? 4 : 0);
					this.MinValueSlope =  0f;
					this.MaxValueSlope = 20.0f;
					this.ADU_SlopeValue_Ratio = 0.02f;   // Std.: 10Bit, 0 .. 20mA
					break;	
				}			
			}

			if(doUpdatenumericUpDown)
			{
				var old = LockEnabling;
				// Locks so that changing Minimum, Maximum and Value does not start
				// Enabling_Delayed. Restoring the old state keeps an outer caller's lock in place.
				LockEnabling = true;

				numericUpDownLowSlopeValue.Minimum = (decimal)this.MinValueSlope;
				numericUpDownLowSlopeValue.Maximum = (decimal)this.MaxValueSlope;
				numericUpDownHighSlopeValue.Minimum = numericUpDownLowSlopeValue.Minimum;
				numericUpDownHighSlopeValue.Maximum = numericUpDownLowSlopeValue.Maximum;

                // Stored values are raw counts; 500 counts show as 5.00 V at 0.01, or as 10.00 mA
                // after switching to 0.02.
                SetNumericUpDown(numericUpDownLowSlopeValue, (decimal)(SlopeInternal.VoltLow * this.ADU_SlopeValue_Ratio));
                SetNumericUpDown(numericUpDownHighSlopeValue, (decimal)(SlopeInternal.VoltHigh * this.ADU_SlopeValue_Ratio));

				LockEnabling = old;
			}

			// strValueUnit1 is the denominator of the gain label, "1" for a unitless value.
			strValueUnit1 = (this.strValueUnit.Length == 0 ? "1" : this.strValueUnit);
			if (IsTemperature)
				strValueName = rm.GetString("Str_Temperature");

			labelModus1.Text = strModus;

			labelLowValueName.Text = strValueName;
			labelHighValueName.Text = strValueName;
			labelLowValueUnit.Text = strValueUnit;
			labelHighValueUnit.Text = strValueUnit;

			labelHighSlopeName.Text = strValueSlopeName;
			labelLowSlopeName.Text = strValueSlopeName;
			labelLowSlopeUnit.Text = strValueSlopeUnit;
			labelHighSlopeUnit.Text = strValueSlopeUnit;
		}

		/// <summary>
		/// Percentage mode: fixed 0..100 for all three ranges.
		/// </summary>
		private void DistributionSettings()
		{
			CurRange = new Range(0, 100);
			DevRange = new Range(CurRange );
			AbsRange = new Range(CurRange);

			strValueUnit = "%";
			strValueName = rm.GetString("Str_Percentage");
		}

		/// <summary>
		/// Area mode: fixed 0..100 with the caller's unit.
		/// </summary>
		private void AreaSettings(String Unit)
		{
			CurRange = new Range(0, 100);
			DevRange = new Range(CurRange );
			AbsRange = new Range(CurRange);

			strValueUnit = Unit; 
			strValueName = rm.GetString("Str_Area");
		}

		/// <summary>
		/// Widens CurRange on the requested sides, then recomputes field limits, axis bounds,
		/// labels and diagram. Called with both flags false it only refreshes.
		/// </summary>
		private void ExtendRange(bool lo, bool hi)
		{
			ExtendRangeHelper(lo, hi);

			// With the uncommitted group hidden, CurRange is clamped into AbsRange and each extend
			// button hides once its side reaches the bound. Otherwise AbsRange simply follows
			// CurRange.
			if (!groupBoxPIFinUncommittedParams.Visible) {
				if (CurRange.Min <= AbsRange.Min) {
					CurRange.Min = AbsRange.Min;
					buttonExtendLowRange.Visible = false;
				}
				if (CurRange.Max >= AbsRange.Max) {
					CurRange.Max = AbsRange.Max;
					buttonExtendHighRange.Visible = false;
				}
			} else {
				AbsRange.Min = CurRange.Min;
				AbsRange.Max = CurRange.Max;
			}

			float lim1, lim2;
			// Field limits span at least -50..3000 °C; for a CurRange of 0..500 they become
			// -50..3000. lim1 is the upper limit and lim2 the lower.
			if (IsTemperature) {
				float md = CurRange.Min;
				if (UnitLimit_min < md)
					md = (float)UnitLimit_min;

				float mx = CurRange.Max;
				if (UnitLimit_max > mx)
					mx = (float)UnitLimit_max;

				lim1 = (float)mx;
				lim2 = (float)md;
			} else {
				// Other quantities allow at least ±100000.
				float md = CurRange.Min;
				if (-100000 < md)
					md = -100000;

				float mx = CurRange.Max;
				if (100000 > mx)
					mx = 100000;

				lim1 = (float)mx;
				lim2 = (float)md;
			}

			float t2;
			// Converts the lower limit to display units, for example -50 °C gives -58 °F, or -90
			// as a delta.
			if (IsDelta) {
				if (IsFahrenheit) {
					t2 = (float)(lim2 * 1.8f);
				} else {
					t2 = (float)lim2;
				}
			} else {
				if (IsFahrenheit) {
					t2 = (float)(lim2 * 1.8f + 32f);
				} else {
					t2 = (float)lim2;
				}
			}

            // use decimal for numericUpDownLowValue... 
			decimal max_2 = (decimal)t2;
			numericUpDownLowValue.Minimum = max_2;

			if (IsDelta) {
				if (IsFahrenheit) {
					lim1 = (float)(lim1 * 1.8f);
				} else {
					lim1 = (float)lim1;
				}
			} else {
				if (IsFahrenheit) {
					lim1 = (float)(lim1 * 1.8f + 32);
				} else {
					lim1 = (float)lim1;
				}
			}

			// use decimal for numericUpDownLowValue... 
			decimal max_1 = (decimal)lim1;
			numericUpDownLowValue.Maximum = max_1;
			// The high field shares the low field's limits, so either point may lie anywhere in
			// the range.
			numericUpDownHighValue.Minimum = numericUpDownLowValue.Minimum;
			numericUpDownHighValue.Maximum = numericUpDownLowValue.Maximum;

            decimal m2 = (decimal)MinValueSlope;
            numericUpDownLowSlopeValue.Minimum = m2;
            decimal m1 = (decimal)MaxValueSlope;
			numericUpDownLowSlopeValue.Maximum = m1;
            decimal mHigh2 = numericUpDownLowSlopeValue.Minimum;
            numericUpDownHighSlopeValue.Minimum = mHigh2;
            decimal mHigh1 = numericUpDownLowSlopeValue.Maximum;
            numericUpDownHighSlopeValue.Maximum = mHigh1;

            // please keep these ...

            yMin = MinValueSlope;
            yMax = MaxValueSlope;
            yDiff = yMax - yMin;

			xMin = CurRange.Min; 
			xMax = CurRange.Max;
			// Fahrenheit axes are rounded outward to multiples of 20: 0..100 °C becomes 32..212
			// °F, shown as 20..220.
			if (IsFahrenheit) {
				xMin = (Math.Floor((xMin * 1.8f + 32) / 20) * 20);
				xMax = (Math.Ceiling((xMax * 1.8f + 32) / 20) * 20);
			}
			xDiff = xMax-xMin;

			// Labels are updated before DiagramResize recomputes pixel positions from the new
			// field limits.
			SetValues();
			DiagramResize();
		}

		/// <summary>
		/// Moves Value by diff×dir and rounds it to one significant digit. If that does not pass
		/// the start value, it retries with dir×1.5 and gives up once dir exceeds 25. For 100, 100,
		/// 0.2 the results are 120→100, 130→100, 145→100 and 167.5→200, so it returns 200.
		/// </summary>
		private float ExtendRangeHelper(float Value, float diff, float dir) {
			if (dir > 25) return(Value);

			float tmp = Value; 
			Value = diff * dir + Value;
			// Zero is returned directly because its logarithm is undefined.
			if (Value==0) return(Value);
			double lg = Math.Log10(Math.Abs(Value));
			lg = Math.Floor(lg);

			double e = Math.Pow(10, lg);
			double m = Math.Abs(Value) / e;
			m = Math.Round(m);
			if (Value<0) m = -m;
			m = m * e;
 
			// Downward steps must land strictly below the start and upward steps strictly above.
			if ( dir<0 ? m>=tmp : m<=tmp ) m = ExtendRangeHelper(tmp, diff, dir*1.5f);
 
			return((float)m);
		}

		/// <summary>
		/// Widens CurRange in display units: ends are rounded to 0.1, the span is the step base,
		/// and the result is converted back to Celsius.
		/// </summary>
		private void ExtendRangeHelper(bool lo, bool hi)
		{
			float lim1, lim2;
			if (IsDelta) {
				if (IsFahrenheit) {
					lim2 = (float)(CurRange.Min * 1.8f);
				} else {
					lim2 = (float)CurRange.Min;
				}
			} else {
				if (IsFahrenheit) {
					lim2 = (float)(CurRange.Min * 1.8f + 32);
				} else {
					lim2 = (float)CurRange.Min;
				}
			}
			lim2 = (float)Math.Round(lim2, 1);
			if (IsDelta) {
				if (IsFahrenheit) {
					lim1 = (float)(CurRange.Max * 1.8f);
				} else {
					lim1 = (float)CurRange.Max;
				}
			} else {
				if (IsFahrenheit) {
					lim1 = (float)(CurRange.Max * 1.8f + 32);
				} else {
					lim1 = (float)CurRange.Max;
				}
			}
			lim1 = (float)Math.Round(lim1, 1);
            
			float diff;
			diff = Math.Abs((float)(lim1 - lim2));
            
			if (lo) {
				if (IsDelta) {
					if (IsFahrenheit) {
						CurRange.Min = (float)((ExtendRangeHelper(lim2, diff, -0.2f)) * 5 / 9);
					} else {
						CurRange.Min = (float)(ExtendRangeHelper(lim2, diff, -0.2f));
					}
				} else {
					if (IsFahrenheit) {
						CurRange.Min = (float)(((ExtendRangeHelper(lim2, diff, -0.2f)-32)) * 5 / 9);
					} else {
						CurRange.Min = (float)(ExtendRangeHelper(lim2, diff, -0.2f));
					}
				}
			}

			if (hi) {
				if (IsDelta) {
					if (IsFahrenheit) {
						CurRange.Max = (float)((ExtendRangeHelper(lim1, diff, 0.2f)) * 5 / 9);
					} else {
						CurRange.Max = (float)(ExtendRangeHelper(lim1, diff, 0.2f));
					}
				} else {
					if (IsFahrenheit) {
						CurRange.Max = (float)(((ExtendRangeHelper(lim1, diff, 0.2f)-32)) * 5 / 9);
					} else {
						CurRange.Max = (float)(ExtendRangeHelper(lim1, diff, 0.2f));
					}
				}
			}
		}

		//
		// picturebox for grafic presentation for pif in and out direction
		//
		void SetValues() {
			// Writes the four fields into SlopeInternal (values in Celsius, signals in counts) and
			// refreshes the gain, offset, range and limit labels.
			if (SlopeInternal != null) {
				float f;
                // Counts per signal unit: 100 per volt or 50 per milliamp.
                decimal m = (decimal)1 / (decimal)ADU_SlopeValue_Ratio;
                
				if (IsDelta) {
					if (IsFahrenheit) {
						f = (float)(numericUpDownLowValue.Value * (decimal)(5.0/9.0));
					} else {
						f = (float)numericUpDownLowValue.Value;
					}
				} else {
					if (IsFahrenheit) {
						f = (float)((numericUpDownLowValue.Value - 32) * (decimal)(5.0/9.0));
					} else {
						f = (float)numericUpDownLowValue.Value;
					}
				}
				SlopeInternal.Low = f;

				if (IsDelta) {
					if (IsFahrenheit) {
						f = (float)(numericUpDownHighValue.Value * (decimal)(5.0 / 9.0));
					} else {
						f = (float)numericUpDownHighValue.Value;
					}
				} else {
					if (IsFahrenheit) {
						f = (float)((numericUpDownHighValue.Value - 32) * (decimal)(5.0/9.0));
					} else {
						f = (float)numericUpDownHighValue.Value;
					}
				}
				SlopeInternal.High = f;

                // 2.50 V × 100 gives 250 counts and 12 mA × 50 gives 600. Convert.ToUInt16 throws
                // OverflowException outside 0..65535.
                decimal h1 = Math.Round(numericUpDownLowSlopeValue.Value * m);
                SlopeInternal.VoltLow = Convert.ToUInt16(h1);
                
				decimal h2 = Math.Round(numericUpDownHighSlopeValue.Value * m);
				SlopeInternal.VoltHigh = Convert.ToUInt16(h2);

                // Factor and offset are taken in the scale currently displayed.
                double r = (IsFahrenheit ? SlopeInternal.Factor_Fahrenheit : SlopeInternal.Factor);
                double a = (IsFahrenheit ? SlopeInternal.Offset_Fahrenheit : SlopeInternal.Offset);

                PifPortUnit mode = (PifPortUnit)comboBoxAnalogOutputMode.SelectedIndex;
                // Small gains are shown in milli or micro units. A Factor of 10 counts per °C at
                // 0.01 V per count shows as 100.00 mV/°C. The test always uses the Celsius Factor.
                if (Math.Abs(this.SlopeInternal.Factor) < 100)
                {
                    string f_unit = (mode == PifPortUnit.V0_10 ? units.MilliVolt : units.MicroAmp);
                    labelGain1.Text = string.Format("{0:0.00} {1}/{2}", (ADU_SlopeValue_Ratio * r * 1000), f_unit, strValueUnit1);
                }
                else
                {
                    string f_unit = (mode == PifPortUnit.V0_10 ? units.Volt : units.MilliAmp);
                    labelGain1.Text = string.Format("{0:0.00} {1}/{2}", (ADU_SlopeValue_Ratio * r), f_unit, strValueUnit1);
                }
                labelOffset1.Text = string.Format("{0:0.00} {1}", (ADU_SlopeValue_Ratio * a), strValueSlopeUnit);

                if (IsTemperature)
                {
                    Temp.TempF = CurRange.Min;
                    labelRange.Text = Temp.ToString() + " .. ";

                    Temp.TempF = CurRange.Max;
                    labelRange.Text += Temp.ToString();

                    Temp.TempF = DevRange.Min;
                    labelLimitLowValue.Text = Temp.ToString() + " " + labelLowEquMark.Text
                                    + " " + (SlopeInternal.FVoltUnlimited(Temp.TempF) * ADU_SlopeValue_Ratio) + strValueSlopeUnit;

                    Temp.TempF = DevRange.Max;
                    labelLimitHighValue.Text = Temp.ToString() + " " + labelLowEquMark.Text
                                    + " " + (SlopeInternal.FVolt(Temp.TempF) * ADU_SlopeValue_Ratio) + strValueSlopeUnit;

                    var v = MinValueSlope;
                    // Position of the lowest live signal on a 1000-count scale: (4-0)/(20-0)×1000
                    // = 200 for 4–20 mA, 0 for the other modes. FTemp(1000) below gives the
                    // full-scale value.
                    var w = SlopeInternal.FTemp((UInt16)((uint)(((MinValueSlope2 - v) / (MaxValueSlope - v)) * 1000) & 0xFFFF));
                    Temp.TempF = w;

                    labelLimitLowVolt.Text = MinValueSlope2 + strValueSlopeUnit + " " + labelLowEquMark.Text
                                    + " " + Temp.ToString();

                    w = SlopeInternal.FTemp(1000);
                    Temp.TempF = w;

                    labelLimitHighVolt.Text = MaxValueSlope + strValueSlopeUnit + " " + labelLowEquMark.Text
                                    + " " + Temp.ToString();
                }
                else
                {
                    labelRange.Text = string.Format("{0}{2} .. {1}{2}", CurRange.Min.ToString(), CurRange.Max.ToString(), strValueUnit);

                    labelLimitLowValue.Text = string.Format("{0}{1} {2} {3}{4}", CurRange.Min.ToString(), strValueUnit, labelLowEquMark.Text,
                                    (SlopeInternal.FVoltUnlimited(CurRange.Min) * ADU_SlopeValue_Ratio).ToString(), strValueSlopeUnit);

                    labelLimitHighValue.Text = string.Format("{0}{1} {2} {3}{4}", CurRange.Max.ToString(), strValueUnit, labelLowEquMark.Text,
                                    (SlopeInternal.FVolt(CurRange.Max) * ADU_SlopeValue_Ratio).ToString(), strValueSlopeUnit);

                    var v = MinValueSlope;
                    var w = SlopeInternal.FTemp((ushort)((uint)(((MinValueSlope2 - v) / (MaxValueSlope - v)) * 1000) & 0xFFFF));
                    // Non-temperature values are formatted with XFormat, one decimal place.
                    var s = string.Format(XFormat, w);

                    labelLimitLowVolt.Text = string.Format("{0}{1} {2} {3}{4}", MinValueSlope2, strValueSlopeUnit, labelLowEquMark.Text, s, strValueUnit);

                    w = SlopeInternal.FTemp(1000);
                    s = string.Format(XFormat, w);

                    labelLimitHighVolt.Text = string.Format("{0}{1} {2} {3}{4}", MaxValueSlope, strValueSlopeUnit, labelLowEquMark.Text, s, strValueUnit);
                }
			}
		}

		#endregion

		#region Diagramm

		/// <summary>
		/// Draws a handle with its caption. The caption sits right of and below the point, or flips
		/// left or above past the box centre so it stays inside. A hovered handle gets a second
		/// square, and a dragged one shows a circle with arrows and no caption.
		/// </summary>
		private void PaintPoint(Graphics g, int index, string s) {
			PointF p = Points[index];
			float x = 7;

			Size sz = TextRenderer.MeasureText(s, Font);
			if (p.X > (pictureBox.Width >> 1)) x = -((float)sz.Width + 7);

			float y = 2;
			if (p.Y > (pictureBox.Height >> 1)) y = -((float)sz.Height + 2);

			switch(PMStates[index]) {
				case PointMouseState.None : {
						PaintRect(g, p, 3);
						g.DrawString(s, Font, brush, p.X + x, p.Y + y);
						break;
					}
				case PointMouseState.Wait : {
						PaintRect(g, p, 3);
						PaintRect(g, p, 6);
						g.DrawString(s, Font, brush, p.X + x, p.Y + y);
						break;
					}
				case PointMouseState.Click : {
						PaintEllipse(g, p, 6, 3);
						break;
					}
			}
		}

		/// <summary>
		/// d is half the side of the square.
		/// </summary>
		private void PaintRect(Graphics g, PointF P, float d) {
			pen.Width = 2;
			float w = d * 2.0f;
			g.DrawRectangle(pen, P.X - d, P.Y - d, w, w);
		}

		/// <summary>
		/// Circle of radius d with four arrows running from 2d to 4d; w is the half-width of each
		/// arrowhead.
		/// </summary>
		private void PaintEllipse(Graphics g, PointF P, float d, float w) {
			pen.Width = 2;
			float wd = d * 2.0f;
			g.DrawEllipse(pen, P.X - d, P.Y - d, wd, wd);
			
			pen.Width = 1;
			float drb = d * 4.0f, dr = d * 2.0f, ddr = d * 3.0f;
			g.DrawLine(pen, P.X - dr, P.Y      , P.X - drb, P.Y     );
			g.DrawLine(pen, P.X - ddr, P.Y - w  , P.X - drb, P.Y     );
			g.DrawLine(pen, P.X - ddr, P.Y + w  , P.X - drb, P.Y     );
			g.DrawLine(pen, P.X + dr , P.Y      , P.X + drb, P.Y     );
			g.DrawLine(pen, P.X + ddr, P.Y - w  , P.X + drb, P.Y     );
			g.DrawLine(pen, P.X + ddr, P.Y + w  , P.X + drb, P.Y     );
			g.DrawLine(pen, P.X      , P.Y - dr , P.X      , P.Y - drb);
			g.DrawLine(pen, P.X + w  , P.Y - ddr, P.X      , P.Y - drb);
			g.DrawLine(pen, P.X - w  , P.Y - ddr, P.X      , P.Y - drb);
			g.DrawLine(pen, P.X      , P.Y + dr , P.X      , P.Y + drb);
			g.DrawLine(pen, P.X + w  , P.Y + ddr, P.X      , P.Y + drb);
			g.DrawLine(pen, P.X - w  , P.Y + ddr, P.X      , P.Y + drb);
		}

		/// <summary>
		/// Lays out the plot area from label sizes, chooses grid steps, maps the handles and line
		/// to pixels and requests a repaint.
		/// </summary>
		private void DiagramResize() {

			sx_min = string.Format(XFormat, xMin);
			sx_max = string.Format(XFormat, xMax);
			sy_min = string.Format(YFormat, yMin);
			sy_max = string.Format(YFormat, yMax);

			// Origin.X is the wider of the two y labels plus 4 px, so labels fit left of the axis.
			Size newSz = TextRenderer.MeasureText(sy_max, Font);
			Origin = new Point(newSz);
			newSz = TextRenderer.MeasureText(sy_min, Font);
			EndP = new Point(newSz);
			if (EndP.X > Origin.X) Origin.X = EndP.X;
			Origin.X += 4;

			newSz = TextRenderer.MeasureText(sx_max, Font);
			// Origin.Y leaves room below the axis for the taller x label, minus 4 px.
			Origin.Y = pictureBox.Height - newSz.Height;
			newSz = TextRenderer.MeasureText(sx_min, Font);
			EndP.Y = pictureBox.Height - newSz.Height;
			if(EndP.Y > Origin.Y) Origin.Y = EndP.Y;
			Origin.Y -= 4;

			Size s = TextRenderer.MeasureText(sx_max, Font);
			// The right end keeps half of the last x label plus 5 px free, so a centred label
			// fits.
			EndP.X = pictureBox.Width - 5 - (s.Width >> 1);
			EndP.Y = 5;

			DSize = new Size(EndP.X - Origin.X, Origin.Y - EndP.Y);

			// Pixels per unit, falling back to 1 when a span is empty so nothing divides by zero.
			gx = xDiff > 0 ? DSize.Width / xDiff : 1;
			gy = yDiff > 0 ? DSize.Height / yDiff : 1;
			Size n = TextRenderer.MeasureText(sy_min, Font);
			// Allows one grid line per 1.2 label heights.
			yMaxLineCount = (Int32)(DSize.Height / n.Height / 1.2);
			yDist = yMaxLineCount != 0 ? yDiff / yMaxLineCount : 100;
			// yDist berechnen, y-Punkte 1, 2, 5

			for (double d = 0.001; d < 1000; d *= 10) {
                if (d * 10 > (double)decimal.ToDouble(numericUpDownLowSlopeValue.Increment)) {
				if (yDist <= d) yDist = d;
				else if (yDist <= 2 * d) yDist = 2 * d;
				else if (yDist <= 5 * d) yDist = 5 * d;
                    else continue;
				break;
				}
			}
			yMaxLineCount = (Int32)(yDiff / yDist);


			s = TextRenderer.MeasureText(sx_max, Font);
			// Each x label gets at least its width plus 4 px, with 10% spare.
			xMaxLineCount = (Int32)((DSize.Width / (s.Width + 4)) / 1.1);
			xDist = xMaxLineCount != 0 ? xDiff / xMaxLineCount : 100;
			// xDist berechnen, x-Punkte 1, 2, 5

            for (double d = 0.001; d < 100000; d *= 10) {
                if (d * 10 > (double)decimal.ToDouble(numericUpDownLowValue.Increment))
                {
				if (xDist <= d) xDist = d;
				else if (xDist <= 2 * d) xDist = 2 * d;
				else if (xDist <= 5 * d) xDist = 5 * d;
                    else continue;
				break;
				}
			}
			xMaxLineCount = (Int32)(xDiff / xDist);

			// Value to pixel: x = (value - xMin)×gx + Origin.X. With yMin 0 and gy 20, 5 V lands
			// 100 px above Origin.Y.
			Points[0].X = (Single)((decimal.ToDouble(numericUpDownLowValue.Value) - xMin) * gx + Origin.X);
			Points[0].Y = (Single)((-decimal.ToDouble(numericUpDownLowSlopeValue.Value) - yMin) * gy + Origin.Y);
            Points[1].X = (Single)((decimal.ToDouble(numericUpDownHighValue.Value) - xMin) * gx + Origin.X);
            Points[1].Y = (Single)((-decimal.ToDouble(numericUpDownHighSlopeValue.Value) - yMin) * gy + Origin.Y);

			if(SlopeInternal!=null) {
                // A vertical line has no slope, so the extended points keep their previous
                // positions.
                if (Points[1].X != Points[0].X) {
				// Line through the handles in pixel space, y = m·x + b.
				float m = (Points[1].Y - Points[0].Y) / (Points[1].X - Points[0].X);
				float b = (float)(Points[0].Y - Points[0].X * m);

                // The line is extended to the field limits so it reaches across the whole plot.
                Points[2].X = (Single)((decimal.ToDouble(numericUpDownLowValue.Minimum) - xMin) * gx + Origin.X);
				Points[2].Y = (Single)(Points[2].X * m + b);
                Points[3].X = (Single)((decimal.ToDouble(numericUpDownLowValue.Maximum) - xMin) * gx + Origin.X);
				Points[3].Y = (Single)(Points[3].X * m + b);

			    // This is the limit according to the hardware filter scale 
				if (comboBoxAnalogOutputMode.SelectedIndex == 2) {
                    decimal limit = numericUpDownHighSlopeValue.Maximum;
                    double delta = decimal.ToDouble(numericUpDownHighSlopeValue.Minimum) * 4;
                    // Breakpoint level (max + 4×min)/5; with 0..20 mA it is 4.
                    double MaxValueSlope_reduced = (decimal.ToDouble(limit) + delta) / 5;
                    // A flat line collapses all three extra points onto one end, so only the solid
                    // line from Points[2] to Points[3] shows.
                    if (m == 0) {
						Points[4] = Points[2];
						Points[5] = Points[4];
						Points[6] = Points[5];
                    } else {
						// Pixel y grows downward, so m > 0 means a falling signal. The swap puts
						// the lowest-signal end in Points[2] in both directions.
						bool neg = (m < 0), rp = !neg;
						if (rp) {
							Points[4] = Points[2];
							Points[2] = Points[3];
							Points[3] = Points[4];
						}

                        // Breakpoint where the line meets the reduced level, found by inverting y
                        // = m·x + b.
                        Points[4].Y = (Single)(Origin.Y + (-MaxValueSlope_reduced - yMin) * gy);
						Points[4].X = (Single)((Points[4].Y - b) / m);

						// Breakpoint beyond the low-signal edge: the dashed and horizontal
						// segments collapse and the whole line is solid.
						if (((neg) && (Points[4].X < Origin.X)) || ((rp) && (Points[4].X > EndP.X))) {
							Points[4] = Points[2]; // draw horizontal line on limit
							Points[5] = Points[4];
							Points[6] = Points[5];
						} else if (((neg) && (Points[4].X > EndP.X)) || ((rp) && (Points[4].X < Origin.X))) {
							Points[6] = new PointF(EndP.X, Points[4].Y);
							Points[5] = new PointF(Origin.X, Points[4].Y);
							Points[4] = Points[3];
						} else {
							// Otherwise the line is dashed up to the breakpoint and solid after
							// it, with a horizontal segment from the breakpoint to the low-signal
							// edge.
							Points[6] = new PointF(rp ? EndP.X : Origin.X, Points[4].Y);
							Points[5] = Points[4];
						}
					}
				}
				}
			}
			pictureBox.Invalidate();
		}
		#endregion

		#region Dialog_Programming
		/// <summary>
		/// AutoApply is copied to the checkbox only after the first Enabling pass, so that pass
		/// does not auto-apply unless the box was already checked.
		/// </summary>
		private void FormAdjustSlope_Shown(object sender, EventArgs e) {
			if(!DesignMode)
			{
				FillDialog();
				Enabling();
				checkBoxAutoApply.Checked = AutoApply;
			}
		}

		/// <summary>
		/// The button's DialogResult then closes the dialog.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e) {
			EarnDialog();
		}

		#endregion

		private void buttonApply_Click(object sender, EventArgs e) {
			EarnDialog();			 
		}

		private void GeneralValueChanged(object sender, EventArgs e) {
			Enabling();
		}
		/// <summary>
		/// DiagramResize runs even while locked, so the handles follow values set from code.
		/// </summary>
		private void GeneralValueChanged_Delayed(object sender, EventArgs e) {
			Enabling_Delayed();
			DiagramResize();
		}

		#region Paint-Methoden
		private void pictureBox_Paint(object sender, PaintEventArgs e) {
			try {
				Graphics g = e.Graphics;
				Color LightColor = Color.DarkGray;

				brush.Color = Color.White;
				// The whole client area is cleared white before the axes are drawn.
				g.FillRectangle(brush, ClientRectangle);
				brush.Color = Color.Black;
				pen.Width = 1;
				pen.Color = Color.Black;
				g.DrawLine(pen, Origin, new Point(EndP.X, Origin.Y));
				g.DrawLine(pen, Origin, new Point(Origin.X, EndP.Y));

				g.DrawString(sy_max, Font, brush, 2, 2);
				Size s = TextRenderer.MeasureText(sy_min, Font);
				g.DrawString(sy_min, Font, brush, 2, Origin.Y - s.Height);
				s = TextRenderer.MeasureText(sx_min, Font);
				g.DrawString(sx_min, Font, brush, Origin.X - (s.Width >> 1), Origin.Y + 2);

				int ix;
				Int32 lastPosit = 0;
				// Horizontal grid lines with labels, stopping before a label would overlap the top
				// label drawn at y = 2.
				for (int i = 1; i <= yMaxLineCount; i++) {
					double d = i;
					int y = Origin.Y - (int)(((yDist * d) + yMin - yMin) * gy);

					Size s1 = TextRenderer.MeasureText(sy_max, Font);
					Size s2 = TextRenderer.MeasureText(sy_min, Font);
					if (y - (s1.Height >> 1) < s2.Height + 2) break;

					g.DrawLine(pen, Origin.X - 3, y, Origin.X, y);
					pen.Color = LightColor;
					pen.DashStyle = DashStyle.Dot;
					g.DrawLine(pen, Origin.X, y, EndP.X, y);

					Color _d = Color.Black;
					pen.Color = _d;
					pen.DashStyle = DashStyle.Solid;

					String s_max = string.Format(YFormat, yDist * d + yMin);
					Size size_max = TextRenderer.MeasureText(s_max, Font);
					g.DrawString(s_max, Font, brush, 2, y - (size_max.Height >> 1));
				}

				// Vertical grid lines; labels are centred under their tick, except the last one,
				// which ends at its tick when that does not overlap the previous label.
				for (int i = 1; i <= xMaxLineCount; i++) {
					double d = i;

					int x = Origin.X + (int)(xDist * d * gx);

					g.DrawLine(pen, x, Origin.Y - 3, x, Origin.Y);

					pen.Color = LightColor;
					pen.DashStyle = DashStyle.Dot;
					g.DrawLine(pen, x, Origin.Y, x, EndP.Y);

					Color _d = Color.Black;
					pen.Color = _d;
					pen.DashStyle = DashStyle.Solid;

					String x_max = string.Format(XFormat, xDist * d + xMin);
					Size size_x_max = TextRenderer.MeasureText(x_max, Font);
					ix = size_x_max.Width;
					if (i < xMaxLineCount || x - ix - 5 < lastPosit) ix = ix >> 1;
					g.DrawString(x_max, Font, brush, x - ix, Origin.Y + 2);
					// Right edge of this label, checked by the next one.
					lastPosit = x + ix;
				}

				// FIN/FOUT:
				double xMarkString, yMarkString;
				// Signal unit at the top of the y-axis, value unit at the right end of the x-axis.
				String t="["+strValueSlopeUnit+"]";
				g.DrawString(t, Font, brush, Origin.X + 5, EndP.Y);
				if(strValueUnit != null && strValueUnit.Length != 0)
				{
					t="["+strValueUnit+"]";
					Size s3 = TextRenderer.MeasureText(strValueUnit, Font);
					
					yMarkString = (Origin.Y - 5); xMarkString = (EndP.X);
					g.DrawString(t, Font, brush
                        , (float)(xMarkString - s3.Width)
                        , (float)(yMarkString - s3.Height)
						);
				}

				// Handles and line are drawn in red; the next paint resets the colours to black.
				pen.Color = Color.Red;
				brush.Color = Color.Red;
				PaintPoint(g, 0, "Low");
				PaintPoint(g, 1, "High");

				pen.Width = 1;
				// Other modes draw one straight line; the third mode draws the dashed, solid and
				// horizontal segments built in DiagramResize.
				if(comboBoxAnalogOutputMode.SelectedIndex!=2)
					g.DrawLine(pen, Points[2], Points[3]);
				else
				{
					g.DrawLine(penDash, Points[2], Points[4]);
					g.DrawLine(pen, Points[4], Points[3]);
					g.DrawLine(pen, Points[5], Points[6]);
				}
			}
			catch (Exception) { }
		}

		private void pictureBox_Resize(object sender, EventArgs e) {
			DiagramResize();
			}

		/// <summary>
		/// Saves the window position and size to the application settings on close.
		/// </summary>
		private void FormAdjustSlope_FormClosed(object sender, FormClosedEventArgs e) {
			var size = Size;
			var pos = Location;

			Appl.Main.AdjSlpWndPos = new Rect(pos, size);
		}
		#endregion

		#region Mouse-Methoden
		/// <summary>
		/// The cursor hit box is 8×8 px. Idle handles switch between None and Wait on hover. A
		/// dragged handle writes the cursor position back into its fields, whose ValueChanged
		/// events then move it.
		/// </summary>
		private void pictureBox_MouseMove(object sender, MouseEventArgs e) {
			Rectangle mRect = new Rectangle(e.X-4, e.Y-4, 8, 8);
			for (int i = 0; i < 2; i++) {
				if (PMStates[i] != PointMouseState.Click) {
					PointMouseState nv = mRect.Contains((int)Points[i].X, (int)Points[i].Y) ? PointMouseState.Wait : PointMouseState.None;
					if (PMStates[i] != nv) {
						PMStates[i] = nv;
						pictureBox.Invalidate();
						}
					}
					else {
					// Inverse of the DiagramResize mapping, pixel to value.
					Double x = (e.X - Origin.X) / gx + xMin;
					Double y = (Origin.Y - e.Y) / gy + yMin;
					if (Appl.Main.AdjSlpRaster != ConfigAppl.Raster.Off) {
						// Snaps to the raster: with a step of 0.5, 23.4 becomes 23.5.
						x = Math.Round(x / SlopeRasterValue) * SlopeRasterValue;
						y = Math.Round(y / SlopeRasterVolt) * SlopeRasterVolt;
					}

					SetNumericUpDown(i!=0 ? numericUpDownHighValue : numericUpDownLowValue, (decimal)(x));
					SetNumericUpDown(i!=0 ? numericUpDownHighSlopeValue : numericUpDownLowSlopeValue, (decimal)(y));
					}
				}
			}

		/// <summary>
		/// Only a hovered handle can be grabbed; two overlapping handles are grabbed together.
		/// </summary>
		private void pictureBox_MouseDown(object sender, MouseEventArgs e) {
			Rectangle mRect = new Rectangle(e.X-4, e.Y-4, 8, 8);
			for (int i = 0; i < 2; i++) {
				if (PMStates[i] == PointMouseState.Wait) {
						PMStates[i] = PointMouseState.Click;
						pictureBox.Invalidate();
					}
				}
			}

		/// <summary>
		/// A released handle goes back to Wait, since the cursor is still over it.
		/// </summary>
		private void pictureBox_MouseUp(object sender, MouseEventArgs e) {
			Rectangle mRect = new Rectangle(e.X - 4, e.Y - 4, 8, 8);
			for (Int32 i = 0; i < 2; i++) {
				if (PMStates[i] == PointMouseState.Click) {
						PMStates[i] = PointMouseState.Wait;
						pictureBox.Invalidate();
					}
				}
			}
		#endregion

		/// <summary>
		/// Fires once per restart: the timer is stopped and OK/Apply are updated.
		/// </summary>
		private void timerAutoApply_Tick(object sender, EventArgs e) {
			timerAutoApply.Enabled = false;
			EnablingOKApply();
		}

		#region MenuItem_Raster

		private void MenuItem_Raster_Off_Click(object sender, EventArgs e) {
			SetSlopeRaster(ConfigAppl.Raster.Off);
		}

		private void MenuItem_Raster_Fine_Click(object sender, EventArgs e) {
			SetSlopeRaster(ConfigAppl.Raster.Fine);
		}

		private void MenuItem_Raster_Medium_Click(object sender, EventArgs e) {
			SetSlopeRaster(ConfigAppl.Raster.Medium);
		}

		private void MenuItem_Raster_Coarse_Click(object sender, EventArgs e) {
			SetSlopeRaster(ConfigAppl.Raster.Coarse);
		}
		#endregion

		/// <summary>
		/// Sets the snap steps to the field increments times 1, 5, 10 or 50 and checks the matching
		/// menu item. With Medium, 0.1 and 0.01 become 1.0 and 0.1. Off still sets steps, but
		/// MouseMove then does not snap.
		/// </summary>
		private void SetSlopeRaster(ConfigAppl.Raster raster) {
			SlopeRasterValue = (float)numericUpDownLowValue.Increment;
			SlopeRasterVolt = (float)numericUpDownLowSlopeValue.Increment;
			Appl.Main.AdjSlpRaster = raster;
			MenuItem_Raster_Off.Checked = false;
			MenuItem_Raster_Fine.Checked = false;
			MenuItem_Raster_Medium.Checked = false;
			MenuItem_Raster_Coarse.Checked = false;
			
			float number = 1;
			switch (raster)
			{
				case ConfigAppl.Raster.Off:
					number = 1;
					MenuItem_Raster_Off.Checked = true;
					break;
				case ConfigAppl.Raster.Fine:
					number = 5;
					MenuItem_Raster_Fine.Checked = true;
					break;
				case ConfigAppl.Raster.Medium:
					number = 10;
					MenuItem_Raster_Medium.Checked = true;
					break;
				case ConfigAppl.Raster.Coarse:
					number = 50;
					MenuItem_Raster_Coarse.Checked = true;
					break;
			}
			
			this.SlopeRasterValue = this.SlopeRasterValue * number;
			this.SlopeRasterVolt = this.SlopeRasterVolt * number;
		}

		private void textBoxPIFinUncommittedName_TextChanged(object sender, EventArgs e) {
		}

		private void buttonExtendLowRange_Click(object sender, EventArgs e) {
			ExtendRange(true, false);
		}

		private void buttonExtendHighRange_Click(object sender, EventArgs e) {
			ExtendRange(false, true);
		}

		/// <summary>
		/// Name and unit are stored even while locked; labels and diagram refresh only when
		/// unlocked.
		/// </summary>
		private void UncommitedValueChanged(object sender, EventArgs e) {
			strValueUnit = textBoxPIFinUncommittedUnit.Text;
			strValueName = textBoxPIFinUncommittedName.Text;

			if (!LockEnabling) {
				FillDialog1();
				pictureBox.Invalidate();
				Enabling();
			}
		}

		private void comboBoxMeasArea_SelectedIndexChanged(object sender, EventArgs e) {
			// Entries starting with "-" cannot be selected, so the index stored in Tag is
			// restored. Tag must already hold an int from an earlier valid choice.
			if (comboBoxMeasArea.SelectedItem.ToString().StartsWith("-")) {
				comboBoxMeasArea.SelectedIndex = (int)comboBoxMeasArea.Tag;
			}
			else {
				comboBoxMeasArea.Tag = comboBoxMeasArea.SelectedIndex;
				Enabling();
			}
		}

		private void checkBoxAutonomousMeasArea_CheckedChanged(object sender, EventArgs e) {
			Enabling();
		}

        /// <summary>
        /// Items marked "-d-" are rejected by reselecting the last valid index. That reselection
        /// raises this event again with a valid item, which does the update, so the outer call
        /// skips it.
        /// </summary>
        private void comboBoxAnalogOutputMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isValid = true;
            var cb = sender as ComboBox;
            if(cb.SelectedIndex>=0)
			{
			string selectedItem = cb.SelectedItem.ToString();
			if(selectedItem.StartsWith("-d-"))
                {
                    cb.SelectedIndex = cbAnalogOutputMode_LastValidIndex;
                    isValid = false;
                }
                else
                {
                    cbAnalogOutputMode_LastValidIndex = cb.SelectedIndex;
                }
			}
			
            if (isValid)
            {
                FillDialog1();
                // Applies the new signal bounds to the fields and the y-axis.
                ExtendRange(false, false);
                Enabling();
            }
        }

        /// <summary>
        /// Owner draw shows marked items in light grey without their marker.
        /// </summary>
        private void comboBoxAnalogOutputMode_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
			if (e.Index < 0) return;
			string s = (sender as ComboBox).Items[e.Index].ToString();
			if(s.StartsWith("-d-"))
			{
				s = s.Remove(0, 3);
				var rect = (RectangleF)e.Bounds;
				e.Graphics.DrawString(s, e.Font, Brushes.LightGray, rect);
			}
			else
			{
				var rect = (RectangleF)e.Bounds;
			e.Graphics.DrawString((string)(sender as ComboBox).Items[e.Index].ToString(), e.Font, Brushes.Black, rect);
			}
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Marks an item as disabled by inserting a prefixed copy and removing the original, now
        /// one index further on. An index past the end is ignored.
        /// </summary>
        private void DisableComboBoxItem(ComboBox cb, int index)
        {
            if (index < cb.Items.Count)
            {
                string s = cb.Items[index].ToString();
                cb.Items.Insert(index, "-d-" + s);
                cb.Items.RemoveAt(index + 1);
            }
        }

		/// <summary>
		/// Creates and lays out the controls. The four value fields are wired to
		/// GeneralValueChanged_Delayed, the decimal-places field to GeneralValueChanged, and the
		/// timer interval is set to 1000 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdjustSlope));
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.checkBoxAutoApply = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.panelControl = new System.Windows.Forms.Panel();
			this.groupBoxLowRange = new System.Windows.Forms.GroupBox();
			this.labelLowEquMark = new System.Windows.Forms.Label();
			this.labelLowSlopeUnit = new System.Windows.Forms.Label();
			this.labelLowValueUnit = new System.Windows.Forms.Label();
			this.labelLowSlopeName = new System.Windows.Forms.Label();
			this.labelLowValueName = new System.Windows.Forms.Label();
			this.numericUpDownLowSlopeValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownLowValue = new System.Windows.Forms.NumericUpDown();
			this.groupBoxPIFoutMeasArea = new System.Windows.Forms.GroupBox();
			this.checkBoxAutonomousMeasArea = new System.Windows.Forms.CheckBox();
			this.comboBoxMeasArea = new System.Windows.Forms.ComboBox();
			this.groupBoxHighRange = new System.Windows.Forms.GroupBox();
			this.labelHighEquMark = new System.Windows.Forms.Label();
			this.labelHighSlopeUnit = new System.Windows.Forms.Label();
			this.labelHighValueUnit = new System.Windows.Forms.Label();
			this.labelHighSlopeName = new System.Windows.Forms.Label();
			this.labelHighValueName = new System.Windows.Forms.Label();
			this.numericUpDownHighSlopeValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownHighValue = new System.Windows.Forms.NumericUpDown();
			this.groupBoxLimits = new System.Windows.Forms.GroupBox();
			this.labelLimitLowVolt = new System.Windows.Forms.Label();
			this.labelLimitHighVolt = new System.Windows.Forms.Label();
			this.labelLimitLowValue = new System.Windows.Forms.Label();
			this.labelLimitHighValue = new System.Windows.Forms.Label();
			this.groupBoxPIFinUncommittedParams = new System.Windows.Forms.GroupBox();
			this.labelPIFinUncommittedSlopeDecimalPlaces = new System.Windows.Forms.Label();
			this.textBoxPIFinUncommittedName = new System.Windows.Forms.TextBox();
			this.textBoxPIFinUncommittedUnit = new System.Windows.Forms.TextBox();
			this.numericUpDownPIFinUncommittedSlopeDecimalPlaces = new System.Windows.Forms.NumericUpDown();
			this.labelPIFinUncommittedName = new System.Windows.Forms.Label();
			this.labelPIFinUncommittedUnit = new System.Windows.Forms.Label();
			this.groupBoxParameter = new System.Windows.Forms.GroupBox();
			this.labelGain1 = new System.Windows.Forms.Label();
			this.labelGain = new System.Windows.Forms.Label();
			this.labelOffset1 = new System.Windows.Forms.Label();
			this.labelOffset = new System.Windows.Forms.Label();
			this.groupInterface = new System.Windows.Forms.GroupBox();
			this.comboBoxAnalogOutputMode = new System.Windows.Forms.ComboBox();
			this.labelAnalogOutputMode = new System.Windows.Forms.Label();
			this.labelModus1 = new System.Windows.Forms.Label();
			this.labelModus = new System.Windows.Forms.Label();
			this.labelInterface1 = new System.Windows.Forms.Label();
			this.labelInterface = new System.Windows.Forms.Label();
			this.labelRange = new System.Windows.Forms.Label();
			this.buttonExtendHighRange = new System.Windows.Forms.Button();
			this.buttonExtendLowRange = new System.Windows.Forms.Button();
			this.panelDiagram = new System.Windows.Forms.Panel();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.contextMenuStripAdjSlpDiagram = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.MenuItem_Raster = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem_Raster_Off = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem_Raster_Fine = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem_Raster_Medium = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem_Raster_Coarse = new System.Windows.Forms.ToolStripMenuItem();
			this.timerAutoApply = new System.Windows.Forms.Timer(this.components);
			this.panelButtons.SuspendLayout();
			this.panelControl.SuspendLayout();
			this.groupBoxLowRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowSlopeValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowValue)).BeginInit();
			this.groupBoxPIFoutMeasArea.SuspendLayout();
			this.groupBoxHighRange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighSlopeValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighValue)).BeginInit();
			this.groupBoxLimits.SuspendLayout();
			this.groupBoxPIFinUncommittedParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFinUncommittedSlopeDecimalPlaces)).BeginInit();
			this.groupBoxParameter.SuspendLayout();
			this.groupInterface.SuspendLayout();
			this.panelDiagram.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.contextMenuStripAdjSlpDiagram.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonOK);
			this.panelButtons.Controls.Add(this.checkBoxAutoApply);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Controls.Add(this.buttonApply);
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.Name = "panelButtons";
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// checkBoxAutoApply
			// 
			resources.ApplyResources(this.checkBoxAutoApply, "checkBoxAutoApply");
			this.checkBoxAutoApply.Name = "checkBoxAutoApply";
			this.checkBoxAutoApply.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonApply
			// 
			resources.ApplyResources(this.buttonApply, "buttonApply");
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// panelControl
			// 
			this.panelControl.BackColor = System.Drawing.SystemColors.Window;
			this.panelControl.Controls.Add(this.groupBoxLowRange);
			this.panelControl.Controls.Add(this.groupBoxPIFoutMeasArea);
			this.panelControl.Controls.Add(this.groupBoxHighRange);
			this.panelControl.Controls.Add(this.groupBoxLimits);
			this.panelControl.Controls.Add(this.groupBoxPIFinUncommittedParams);
			this.panelControl.Controls.Add(this.groupBoxParameter);
			this.panelControl.Controls.Add(this.groupInterface);
			resources.ApplyResources(this.panelControl, "panelControl");
			this.panelControl.Name = "panelControl";
			// 
			// groupBoxLowRange
			// 
			this.groupBoxLowRange.Controls.Add(this.labelLowEquMark);
			this.groupBoxLowRange.Controls.Add(this.labelLowSlopeUnit);
			this.groupBoxLowRange.Controls.Add(this.labelLowValueUnit);
			this.groupBoxLowRange.Controls.Add(this.labelLowSlopeName);
			this.groupBoxLowRange.Controls.Add(this.labelLowValueName);
			this.groupBoxLowRange.Controls.Add(this.numericUpDownLowSlopeValue);
			this.groupBoxLowRange.Controls.Add(this.numericUpDownLowValue);
			resources.ApplyResources(this.groupBoxLowRange, "groupBoxLowRange");
			this.groupBoxLowRange.Name = "groupBoxLowRange";
			this.groupBoxLowRange.TabStop = false;
			// 
			// labelLowEquMark
			// 
			resources.ApplyResources(this.labelLowEquMark, "labelLowEquMark");
			this.labelLowEquMark.Name = "labelLowEquMark";
			// 
			// labelLowSlopeUnit
			// 
			resources.ApplyResources(this.labelLowSlopeUnit, "labelLowSlopeUnit");
			this.labelLowSlopeUnit.Name = "labelLowSlopeUnit";
			// 
			// labelLowValueUnit
			// 
			resources.ApplyResources(this.labelLowValueUnit, "labelLowValueUnit");
			this.labelLowValueUnit.Name = "labelLowValueUnit";
			// 
			// labelLowSlopeName
			// 
			resources.ApplyResources(this.labelLowSlopeName, "labelLowSlopeName");
			this.labelLowSlopeName.Name = "labelLowSlopeName";
			// 
			// labelLowValueName
			// 
			resources.ApplyResources(this.labelLowValueName, "labelLowValueName");
			this.labelLowValueName.Name = "labelLowValueName";
			// 
			// numericUpDownLowSlopeValue
			// 
			this.numericUpDownLowSlopeValue.DecimalPlaces = 2;
			this.numericUpDownLowSlopeValue.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numericUpDownLowSlopeValue, "numericUpDownLowSlopeValue");
			this.numericUpDownLowSlopeValue.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownLowSlopeValue.Name = "numericUpDownLowSlopeValue";
			this.numericUpDownLowSlopeValue.ValueChanged += new System.EventHandler(this.GeneralValueChanged_Delayed);
			// 
			// numericUpDownLowValue
			// 
			this.numericUpDownLowValue.DecimalPlaces = 1;
			this.numericUpDownLowValue.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			resources.ApplyResources(this.numericUpDownLowValue, "numericUpDownLowValue");
			this.numericUpDownLowValue.Name = "numericUpDownLowValue";
			this.numericUpDownLowValue.ValueChanged += new System.EventHandler(this.GeneralValueChanged_Delayed);
			// 
			// groupBoxPIFoutMeasArea
			// 
			this.groupBoxPIFoutMeasArea.Controls.Add(this.checkBoxAutonomousMeasArea);
			this.groupBoxPIFoutMeasArea.Controls.Add(this.comboBoxMeasArea);
			resources.ApplyResources(this.groupBoxPIFoutMeasArea, "groupBoxPIFoutMeasArea");
			this.groupBoxPIFoutMeasArea.Name = "groupBoxPIFoutMeasArea";
			this.groupBoxPIFoutMeasArea.TabStop = false;
			// 
			// checkBoxAutonomousMeasArea
			// 
			resources.ApplyResources(this.checkBoxAutonomousMeasArea, "checkBoxAutonomousMeasArea");
			this.checkBoxAutonomousMeasArea.Name = "checkBoxAutonomousMeasArea";
			this.checkBoxAutonomousMeasArea.UseVisualStyleBackColor = true;
			this.checkBoxAutonomousMeasArea.CheckedChanged += new System.EventHandler(this.checkBoxAutonomousMeasArea_CheckedChanged);
			// 
			// comboBoxMeasArea
			// 
			this.comboBoxMeasArea.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxMeasArea, "comboBoxMeasArea");
			this.comboBoxMeasArea.Name = "comboBoxMeasArea";
			this.comboBoxMeasArea.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeasArea_SelectedIndexChanged);
			// 
			// groupBoxHighRange
			// 
			this.groupBoxHighRange.Controls.Add(this.labelHighEquMark);
			this.groupBoxHighRange.Controls.Add(this.labelHighSlopeUnit);
			this.groupBoxHighRange.Controls.Add(this.labelHighValueUnit);
			this.groupBoxHighRange.Controls.Add(this.labelHighSlopeName);
			this.groupBoxHighRange.Controls.Add(this.labelHighValueName);
			this.groupBoxHighRange.Controls.Add(this.numericUpDownHighSlopeValue);
			this.groupBoxHighRange.Controls.Add(this.numericUpDownHighValue);
			resources.ApplyResources(this.groupBoxHighRange, "groupBoxHighRange");
			this.groupBoxHighRange.Name = "groupBoxHighRange";
			this.groupBoxHighRange.TabStop = false;
			// 
			// labelHighEquMark
			// 
			resources.ApplyResources(this.labelHighEquMark, "labelHighEquMark");
			this.labelHighEquMark.Name = "labelHighEquMark";
			// 
			// labelHighSlopeUnit
			// 
			resources.ApplyResources(this.labelHighSlopeUnit, "labelHighSlopeUnit");
			this.labelHighSlopeUnit.Name = "labelHighSlopeUnit";
			// 
			// labelHighValueUnit
			// 
			resources.ApplyResources(this.labelHighValueUnit, "labelHighValueUnit");
			this.labelHighValueUnit.Name = "labelHighValueUnit";
			// 
			// labelHighSlopeName
			// 
			resources.ApplyResources(this.labelHighSlopeName, "labelHighSlopeName");
			this.labelHighSlopeName.Name = "labelHighSlopeName";
			// 
			// labelHighValueName
			// 
			resources.ApplyResources(this.labelHighValueName, "labelHighValueName");
			this.labelHighValueName.Name = "labelHighValueName";
			// 
			// numericUpDownHighSlopeValue
			// 
			this.numericUpDownHighSlopeValue.DecimalPlaces = 2;
			this.numericUpDownHighSlopeValue.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numericUpDownHighSlopeValue, "numericUpDownHighSlopeValue");
			this.numericUpDownHighSlopeValue.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownHighSlopeValue.Name = "numericUpDownHighSlopeValue";
			this.numericUpDownHighSlopeValue.ValueChanged += new System.EventHandler(this.GeneralValueChanged_Delayed);
			// 
			// numericUpDownHighValue
			// 
			this.numericUpDownHighValue.DecimalPlaces = 1;
			this.numericUpDownHighValue.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			resources.ApplyResources(this.numericUpDownHighValue, "numericUpDownHighValue");
			this.numericUpDownHighValue.Name = "numericUpDownHighValue";
			this.numericUpDownHighValue.ValueChanged += new System.EventHandler(this.GeneralValueChanged_Delayed);
			// 
			// groupBoxLimits
			// 
			this.groupBoxLimits.Controls.Add(this.labelLimitLowVolt);
			this.groupBoxLimits.Controls.Add(this.labelLimitHighVolt);
			this.groupBoxLimits.Controls.Add(this.labelLimitLowValue);
			this.groupBoxLimits.Controls.Add(this.labelLimitHighValue);
			resources.ApplyResources(this.groupBoxLimits, "groupBoxLimits");
			this.groupBoxLimits.Name = "groupBoxLimits";
			this.groupBoxLimits.TabStop = false;
			// 
			// labelLimitLowVolt
			// 
			resources.ApplyResources(this.labelLimitLowVolt, "labelLimitLowVolt");
			this.labelLimitLowVolt.Name = "labelLimitLowVolt";
			// 
			// labelLimitHighVolt
			// 
			resources.ApplyResources(this.labelLimitHighVolt, "labelLimitHighVolt");
			this.labelLimitHighVolt.Name = "labelLimitHighVolt";
			// 
			// labelLimitLowValue
			// 
			resources.ApplyResources(this.labelLimitLowValue, "labelLimitLowValue");
			this.labelLimitLowValue.Name = "labelLimitLowValue";
			// 
			// labelLimitHighValue
			// 
			resources.ApplyResources(this.labelLimitHighValue, "labelLimitHighValue");
			this.labelLimitHighValue.Name = "labelLimitHighValue";
			// 
			// groupBoxPIFinUncommittedParams
			// 
			this.groupBoxPIFinUncommittedParams.Controls.Add(this.labelPIFinUncommittedSlopeDecimalPlaces);
			this.groupBoxPIFinUncommittedParams.Controls.Add(this.textBoxPIFinUncommittedName);
			this.groupBoxPIFinUncommittedParams.Controls.Add(this.textBoxPIFinUncommittedUnit);
			this.groupBoxPIFinUncommittedParams.Controls.Add(this.numericUpDownPIFinUncommittedSlopeDecimalPlaces);
			this.groupBoxPIFinUncommittedParams.Controls.Add(this.labelPIFinUncommittedName);
			this.groupBoxPIFinUncommittedParams.Controls.Add(this.labelPIFinUncommittedUnit);
			resources.ApplyResources(this.groupBoxPIFinUncommittedParams, "groupBoxPIFinUncommittedParams");
			this.groupBoxPIFinUncommittedParams.Name = "groupBoxPIFinUncommittedParams";
			this.groupBoxPIFinUncommittedParams.TabStop = false;
			// 
			// labelPIFinUncommittedSlopeDecimalPlaces
			// 
			resources.ApplyResources(this.labelPIFinUncommittedSlopeDecimalPlaces, "labelPIFinUncommittedSlopeDecimalPlaces");
			this.labelPIFinUncommittedSlopeDecimalPlaces.Name = "labelPIFinUncommittedSlopeDecimalPlaces";
			// 
			// textBoxPIFinUncommittedName
			// 
			resources.ApplyResources(this.textBoxPIFinUncommittedName, "textBoxPIFinUncommittedName");
			this.textBoxPIFinUncommittedName.Name = "textBoxPIFinUncommittedName";
			this.textBoxPIFinUncommittedName.TextChanged += new System.EventHandler(this.UncommitedValueChanged);
			// 
			// textBoxPIFinUncommittedUnit
			// 
			resources.ApplyResources(this.textBoxPIFinUncommittedUnit, "textBoxPIFinUncommittedUnit");
			this.textBoxPIFinUncommittedUnit.Name = "textBoxPIFinUncommittedUnit";
			this.textBoxPIFinUncommittedUnit.TextChanged += new System.EventHandler(this.UncommitedValueChanged);
			// 
			// numericUpDownPIFinUncommittedSlopeDecimalPlaces
			// 
			resources.ApplyResources(this.numericUpDownPIFinUncommittedSlopeDecimalPlaces, "numericUpDownPIFinUncommittedSlopeDecimalPlaces");
			this.numericUpDownPIFinUncommittedSlopeDecimalPlaces.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
			this.numericUpDownPIFinUncommittedSlopeDecimalPlaces.Name = "numericUpDownPIFinUncommittedSlopeDecimalPlaces";
			this.numericUpDownPIFinUncommittedSlopeDecimalPlaces.ValueChanged += new System.EventHandler(this.GeneralValueChanged);
			// 
			// labelPIFinUncommittedName
			// 
			resources.ApplyResources(this.labelPIFinUncommittedName, "labelPIFinUncommittedName");
			this.labelPIFinUncommittedName.Name = "labelPIFinUncommittedName";
			// 
			// labelPIFinUncommittedUnit
			// 
			resources.ApplyResources(this.labelPIFinUncommittedUnit, "labelPIFinUncommittedUnit");
			this.labelPIFinUncommittedUnit.Name = "labelPIFinUncommittedUnit";
			// 
			// groupBoxParameter
			// 
			this.groupBoxParameter.Controls.Add(this.labelGain1);
			this.groupBoxParameter.Controls.Add(this.labelGain);
			this.groupBoxParameter.Controls.Add(this.labelOffset1);
			this.groupBoxParameter.Controls.Add(this.labelOffset);
			resources.ApplyResources(this.groupBoxParameter, "groupBoxParameter");
			this.groupBoxParameter.Name = "groupBoxParameter";
			this.groupBoxParameter.TabStop = false;
			// 
			// labelGain1
			// 
			resources.ApplyResources(this.labelGain1, "labelGain1");
			this.labelGain1.Name = "labelGain1";
			// 
			// labelGain
			// 
			resources.ApplyResources(this.labelGain, "labelGain");
			this.labelGain.Name = "labelGain";
			// 
			// labelOffset1
			// 
			resources.ApplyResources(this.labelOffset1, "labelOffset1");
			this.labelOffset1.Name = "labelOffset1";
			// 
			// labelOffset
			// 
			resources.ApplyResources(this.labelOffset, "labelOffset");
			this.labelOffset.Name = "labelOffset";
			// 
			// groupInterface
			// 
			this.groupInterface.Controls.Add(this.comboBoxAnalogOutputMode);
			this.groupInterface.Controls.Add(this.labelAnalogOutputMode);
			this.groupInterface.Controls.Add(this.labelModus1);
			this.groupInterface.Controls.Add(this.labelModus);
			this.groupInterface.Controls.Add(this.labelInterface1);
			this.groupInterface.Controls.Add(this.labelInterface);
			resources.ApplyResources(this.groupInterface, "groupInterface");
			this.groupInterface.Name = "groupInterface";
			this.groupInterface.TabStop = false;
			// 
			// comboBoxAnalogOutputMode
			// 
			this.comboBoxAnalogOutputMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxAnalogOutputMode.FormattingEnabled = true;
			this.comboBoxAnalogOutputMode.Items.AddRange(new object[] {
				resources.GetString("comboBoxAnalogOutputMode.Items"),
				resources.GetString("comboBoxAnalogOutputMode.Items1"),
				resources.GetString("comboBoxAnalogOutputMode.Items2")});
			resources.ApplyResources(this.comboBoxAnalogOutputMode, "comboBoxAnalogOutputMode");
			this.comboBoxAnalogOutputMode.Name = "comboBoxAnalogOutputMode";
			this.comboBoxAnalogOutputMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxAnalogOutputMode_DrawItem);
			this.comboBoxAnalogOutputMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnalogOutputMode_SelectedIndexChanged);
			// 
			// labelAnalogOutputMode
			// 
			resources.ApplyResources(this.labelAnalogOutputMode, "labelAnalogOutputMode");
			this.labelAnalogOutputMode.Name = "labelAnalogOutputMode";
			// 
			// labelModus1
			// 
			resources.ApplyResources(this.labelModus1, "labelModus1");
			this.labelModus1.Name = "labelModus1";
			// 
			// labelModus
			// 
			resources.ApplyResources(this.labelModus, "labelModus");
			this.labelModus.Name = "labelModus";
			// 
			// labelInterface1
			// 
			resources.ApplyResources(this.labelInterface1, "labelInterface1");
			this.labelInterface1.Name = "labelInterface1";
			// 
			// labelInterface
			// 
			resources.ApplyResources(this.labelInterface, "labelInterface");
			this.labelInterface.Name = "labelInterface";
			// 
			// labelRange
			// 
			resources.ApplyResources(this.labelRange, "labelRange");
			this.labelRange.Name = "labelRange";
			// 
			// buttonExtendHighRange
			// 
			resources.ApplyResources(this.buttonExtendHighRange, "buttonExtendHighRange");
			this.buttonExtendHighRange.Name = "buttonExtendHighRange";
			this.buttonExtendHighRange.UseVisualStyleBackColor = true;
			this.buttonExtendHighRange.Click += new System.EventHandler(this.buttonExtendHighRange_Click);
			// 
			// buttonExtendLowRange
			// 
			resources.ApplyResources(this.buttonExtendLowRange, "buttonExtendLowRange");
			this.buttonExtendLowRange.Name = "buttonExtendLowRange";
			this.buttonExtendLowRange.UseVisualStyleBackColor = true;
			this.buttonExtendLowRange.Click += new System.EventHandler(this.buttonExtendLowRange_Click);
			// 
			// panelDiagram
			// 
			this.panelDiagram.BackColor = System.Drawing.SystemColors.Window;
			this.panelDiagram.Controls.Add(this.labelRange);
			this.panelDiagram.Controls.Add(this.pictureBox);
			this.panelDiagram.Controls.Add(this.buttonExtendLowRange);
			this.panelDiagram.Controls.Add(this.buttonExtendHighRange);
			resources.ApplyResources(this.panelDiagram, "panelDiagram");
			this.panelDiagram.Name = "panelDiagram";
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.ContextMenuStrip = this.contextMenuStripAdjSlpDiagram;
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
			this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
			this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
			this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
			this.pictureBox.Resize += new System.EventHandler(this.pictureBox_Resize);
			// 
			// contextMenuStripAdjSlpDiagram
			// 
			this.contextMenuStripAdjSlpDiagram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.MenuItem_Raster});
			this.contextMenuStripAdjSlpDiagram.Name = "contextMenuStripAdjSlpDiagram";
			resources.ApplyResources(this.contextMenuStripAdjSlpDiagram, "contextMenuStripAdjSlpDiagram");
			// 
			// MenuItem_Raster
			// 
			this.MenuItem_Raster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.MenuItem_Raster_Off,
				this.MenuItem_Raster_Fine,
				this.MenuItem_Raster_Medium,
				this.MenuItem_Raster_Coarse});
			this.MenuItem_Raster.Name = "MenuItem_Raster";
			resources.ApplyResources(this.MenuItem_Raster, "MenuItem_Raster");
			// 
			// MenuItem_Raster_Off
			// 
			this.MenuItem_Raster_Off.Name = "MenuItem_Raster_Off";
			resources.ApplyResources(this.MenuItem_Raster_Off, "MenuItem_Raster_Off");
			this.MenuItem_Raster_Off.Click += new System.EventHandler(this.MenuItem_Raster_Off_Click);
			// 
			// MenuItem_Raster_Fine
			// 
			this.MenuItem_Raster_Fine.Name = "MenuItem_Raster_Fine";
			resources.ApplyResources(this.MenuItem_Raster_Fine, "MenuItem_Raster_Fine");
			this.MenuItem_Raster_Fine.Click += new System.EventHandler(this.MenuItem_Raster_Fine_Click);
			// 
			// MenuItem_Raster_Medium
			// 
			this.MenuItem_Raster_Medium.Name = "MenuItem_Raster_Medium";
			resources.ApplyResources(this.MenuItem_Raster_Medium, "MenuItem_Raster_Medium");
			this.MenuItem_Raster_Medium.Click += new System.EventHandler(this.MenuItem_Raster_Medium_Click);
			// 
			// MenuItem_Raster_Coarse
			// 
			this.MenuItem_Raster_Coarse.Name = "MenuItem_Raster_Coarse";
			resources.ApplyResources(this.MenuItem_Raster_Coarse, "MenuItem_Raster_Coarse");
			this.MenuItem_Raster_Coarse.Click += new System.EventHandler(this.MenuItem_Raster_Coarse_Click);
			// 
			// timerAutoApply
			// 
			this.timerAutoApply.Interval = 1000;
			this.timerAutoApply.Tick += new System.EventHandler(this.timerAutoApply_Tick);
			// 
			// FormAdjustSlope
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelDiagram);
			this.Controls.Add(this.panelControl);
			this.Controls.Add(this.panelButtons);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAdjustSlope";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAdjustSlope_FormClosed);
			this.Load += new System.EventHandler(this.FormAdjustSlope_Load);
			this.Shown += new System.EventHandler(this.FormAdjustSlope_Shown);
			this.panelButtons.ResumeLayout(false);
			this.panelButtons.PerformLayout();
			this.panelControl.ResumeLayout(false);
			this.groupBoxLowRange.ResumeLayout(false);
			this.groupBoxLowRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowSlopeValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLowValue)).EndInit();
			this.groupBoxPIFoutMeasArea.ResumeLayout(false);
			this.groupBoxPIFoutMeasArea.PerformLayout();
			this.groupBoxHighRange.ResumeLayout(false);
			this.groupBoxHighRange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighSlopeValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighValue)).EndInit();
			this.groupBoxLimits.ResumeLayout(false);
			this.groupBoxLimits.PerformLayout();
			this.groupBoxPIFinUncommittedParams.ResumeLayout(false);
			this.groupBoxPIFinUncommittedParams.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPIFinUncommittedSlopeDecimalPlaces)).EndInit();
			this.groupBoxParameter.ResumeLayout(false);
			this.groupBoxParameter.PerformLayout();
			this.groupInterface.ResumeLayout(false);
			this.groupInterface.PerformLayout();
			this.panelDiagram.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.contextMenuStripAdjSlpDiagram.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
