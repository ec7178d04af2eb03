/*
 * A dockable window that shows one reading as large centred text, with a mode caption in the
 * top-left corner, and recolours itself when the reading crosses alarm or warning limits. Property
 * setters write into a shared Temperature object, then SetstringFormat and SetstringValue rebuild
 * the text, and RecalcBar picks colours and invalidates so that ToolDigital_Paint redraws. Init
 * must run before any setter, because setters dereference temperature and Alarms, and rm must be
 * assigned before either mode setter runs. ToolDigitalCursor repeats the same setup with its own
 * designer code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DordeLio.Temperature;
using DordeLio.ConfigConf;

namespace DordeLio
{
	public class ToolDigital : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		public ToolDigital(Units units, DordeLio.Temperature.TUnit unit)
		{
			// Double buffering keeps the full-window repaint from flickering.
			this.DoubleBuffered=true;
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();

			// Init creates the temperature and Alarms objects that every property setter relies
			// on.
			Init(units,unit);

		}
        /// <summary>
        /// Runs neither InitializeComponent nor Init, so temperature and Alarms stay null until
        /// Init is called.
        /// </summary>
        public ToolDigital()
        {
        }
		/// <summary>
		/// MustRestore records whether the window was visible, so ShowExt brings it back only if it
		/// was showing when hidden.
		/// </summary>
		public void HideExt()
		{
			MustRestore=this.Visible;
			this.Hide();
		}
		public void ShowExt()
		{
			if(MustRestore) 
				this.Show();
		}

		public DordeLio.ConfigConf.MeasureMode2 MeasureMode2
		{
			set
			{
                // IsCalculated must be cleared before SetstringFormat and SetstringValue run,
                // because both consult IsTemperature, which picks between measureMode2 and
                // calcMode2 by this flag.
                IsCalculated = false;
				measureMode2=value;
				SetstringFormat();
				SetstringValue();
				switch(value)
				{
					case DordeLio.ConfigConf.MeasureMode2.Min:
						ModeString=rm.GetString("Minimum");
						break;
					case DordeLio.ConfigConf.MeasureMode2.Max:
						ModeString=rm.GetString("Maximum");
						break;
					// Distr and Area share one label and both make IsTemperature false, so the
					// value is shown as a plain number followed by unitString.
					case DordeLio.ConfigConf.MeasureMode2.Distr:
					case DordeLio.ConfigConf.MeasureMode2.Area:
						ModeString=rm.GetString("Distribution");
						break;
					default:
						ModeString=rm.GetString("MeanValue");
						break;
				}
				ModeString+=":";
				this.RecalcBar();
			}
		}

        public DordeLio.ConfigConf.CalcMode2 CalcMode2
        {
            set
            {
                IsCalculated = true;
                calcMode2 = value;
                SetstringFormat();
                SetstringValue();
                // Any CalcMode2 other than Temps, Distr or Area gets the invalid label but still
                // counts as a temperature in IsTemperature.
                if (value == DordeLio.ConfigConf.CalcMode2.Temps) {
                    ModeString = rm.GetString("Str_Temperature");
                }
                else if ((value == DordeLio.ConfigConf.CalcMode2.Distr 
                            || value == DordeLio.ConfigConf.CalcMode2.Area)) {
                    ModeString = rm.GetString("Distribution");
                }
                else {
                    ModeString = rm.GetString("Str_Invalid");
                }
                ModeString += ":";
                this.RecalcBar();
            }
        }

		public bool ShowADUs
		{
			set
			{
				temperature.ShowADUs=value;
			}
		}

		public short Decimal
		{
			set
			{
				temperature.Decimal=value;
			}
		}

		public DordeLio.Temperature.TUnit Unit
		{
			get
			{
				return temperature.Unit;
			}
			set
			{
				if(temperature.Unit!=value)
				{
					temperature.Unit=value;
					SetstringValue();
					RecalcBar();
				}
			}
		}

		public bool DeltaTMode
		{
			get
			{
				return deltaTMode;
			}
			set
			{
				deltaTMode=value;
				// IsDifference is the OR of both flags, so clearing one leaves difference
				// formatting on while the other is still set.
				temperature.IsDifference=(isDelta|value);
			}
		}

		public bool IsDelta
		{
			get
			{
				return isDelta;
			}
			set
			{
				isDelta=value;
				temperature.IsDifference=(deltaTMode|value);
			}
		}

		public float Temp
		{
			get
			{
				return temperature.TempF;
			}
			set
			{
				// An unchanged reading skips the text rebuild and repaint.
				if(temperature.TempF!=value)
				{
					temperature.TempF=value;
					SetstringValue();
					RecalcBar();
				}
			}
		}

		public int DecimalPlaces
		{
			get
			{
				return (int)temperature.Decimal;
			}
			set
			{
				if(temperature.Decimal!=value)
				{
					temperature.Decimal=(short)value;
					SetstringFormat();
					SetstringValue();
				}
			}
		}

		public MeasuringAlarms TempAlarms
		{
			get
			{
				return Alarms;
			}
			set
			{
				if(Alarms!=value)
				{
					Alarms=value;
					RecalcBar();
				}
			}
		}

		public bool IsTemperature
		{
			get
			{
                // Reads whichever mode the most recent mode setter stored.
                if (IsCalculated) {
                    return (calcMode2 != DordeLio.ConfigConf.CalcMode2.Distr
                            && calcMode2 != DordeLio.ConfigConf.CalcMode2.Area);
                }
                return (measureMode2 != DordeLio.ConfigConf.MeasureMode2.Distr
                        && measureMode2 != DordeLio.ConfigConf.MeasureMode2.Area);
			}
		}

		public string UnitString
		{
			get
			{
				return unitString;
			}
			set
			{
				if(unitString!=value)
				{
					unitString=value;
					SetstringFormat();
					SetstringValue();
				}
			}
		}

		public float AreaSize
		{
			get
			{
				return fAreaSize;
			}
			set
			{
				fAreaSize=value;
				SetstringValue();
			}
		}

		public bool IsDistrArea
		{
			get
			{
				return isDistrArea;
			}
			set
			{
				isDistrArea=value;
			}
		}

		public Range TempRange
		{
			get
			{
				// The getter builds a new Range from the temperature's range.
				return new Range(temperature.TempRange);
			}
			set
			{
				// A null value is ignored and the previous range is kept.
				if(value!=null)
					if(temperature.TempRange==null || (temperature.TempRange!=value))
					{
						temperature.TempRange=value;
						SetstringValue();
					}
			}
		}

		/// <summary>
		/// Set by Init and on every resize so that the next paint searches for a font size again.
		/// </summary>
		bool CheckFontSize=true;
		/// <summary>
		/// Temperature/ADU values
		/// </summary>
		protected DordeLio.Temperature.Temperature temperature;
		private Font privateFont;
		private SizeF FontSize;
		/// <summary>
		/// Alarms
		/// </summary>
		protected MeasuringAlarms Alarms;
		protected string stringValue;
		protected string stringFormat;
		protected Brush brush;

        private bool MustRestore;

        protected DordeLio.ConfigConf.MeasureMode2 measureMode2;
        protected DordeLio.ConfigConf.CalcMode2 calcMode2;
        private bool IsCalculated;
        private bool isDelta;
        private bool deltaTMode;

		private float fAreaSize;
		private bool isDistrArea;
        public System.Resources.ResourceManager rm;

		public string unitString;
		protected string ModeString;


		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				
				try{
					
					if (components != null) 
					{
						components.Dispose();
					}
				}
				finally {
					// The finally block ensures base.Dispose runs even if disposing components
					// throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		protected void Init(Units units,DordeLio.Temperature.TUnit unit)
		{

			temperature=new DordeLio.Temperature.Temperature(units,0f,unit,false);
			Alarms=new MeasuringAlarms();

			CheckFontSize=true;
			ModeString="";
			Color color=this.ForeColor;
			brush=new SolidBrush(color);
            IsCalculated = false;
		}

		protected void RecalcBar()
		{
			Color color=Color.Empty;
			if(temperature!=null)
			{
				// A reading at or below -100 counts as no reading unless it is a difference, so
				// the low alarm and low warning checks skip it, matching FormatValue, which shows
				// empty text for such values.
				bool IsTemp=((temperature.TempF>-100)||(temperature.IsDifference));
				// The order sets the priority: low alarm, low warning, high alarm, then high
				// warning, and the first match wins; in ADU display every branch is skipped and
				// the default colours are used.
				if(!temperature.ShowADUs && IsTemp && (temperature.TempF<=Alarms.TempAlarmLo))
				{
					color=Color.Yellow;
					this.BackColor=Color.Blue;
				}
				else if(!temperature.ShowADUs && Alarms.Warning && IsTemp && (temperature.TempF<=Alarms.TempWarnLo))
				{
					color=Color.Yellow;
					this.BackColor=Color.DodgerBlue;
				}
				else if(!temperature.ShowADUs && temperature.TempF>=Alarms.TempAlarmHi)
				{
					color=Color.Yellow;
					this.BackColor=Color.Red;
				}
				else if(!temperature.ShowADUs && Alarms.Warning && temperature.TempF>=Alarms.TempWarnHi)
				{
					color=Color.Yellow;
					this.BackColor=Color.Orange;
				}
				else
				{
					color=SystemColors.ControlText;
					this.BackColor=SystemColors.Control;
				}
			}
			// A new brush is made only when the foreground colour changes, so that the paint
			// handler draws in the current colour.
			if(color!=this.ForeColor)
			{
				this.ForeColor=color;
				brush=new SolidBrush(this.ForeColor);
			}

			this.Invalidate();
		}

		protected void SetstringValue()
		{
			this.stringValue=FormatValue(temperature);
			this.RecalcBar();
		}
		protected string FormatValue(DordeLio.Temperature.Temperature t)
		{
			string toReturn;
			if(IsTemperature)
			{
				// Values above -100, differences and ADU values use Temperature's own formatting;
				// anything else is drawn as blank text.
				if( (t.TempF>-100.0)||(t.IsDifference||t.ShowADUs))
					toReturn=t.ToString();
				else 
					toReturn="";

			}
			else
			{
				float f;
				// In area mode the reading is taken as a percentage of AreaSize: AreaSize 200 and
				// TempF 25 give 200*25/100 = 50.
				if(isDistrArea)
				{
					double tempF=t.TempF;
					f=(float)(((double)AreaSize)*tempF/100.0);
				}
				else
					f=t.TempF;
				// With no format string, for example in temperature mode, the text stays empty.
				if(stringFormat!=null && stringFormat.Length>0)
					toReturn=String.Format(stringFormat,f,unitString);
				else 
					toReturn="";
			}
			return toReturn;
		}
		protected void SetstringFormat()
		{
			if(IsTemperature)
			{
				stringFormat=null;
			}
			else
			{
                int J;
                // The condition reduces to Decimal > 0, and J clamps the decimal count to 0..5.
                // Decimal 2 gives "{0:0.00}{1}", Decimal 8 gives five zeros, and Decimal 0 gives
                // "{0:0.}{1}", which prints no fraction digits.
                if (temperature.Decimal >= 5 || temperature.Decimal > 0)
                {
                    int K;
                    if (temperature.Decimal < 5)
                    {
                        K = (int)temperature.Decimal;
                    }
                    else
                    {
                        K = 5;
                    }
                    J = K;
                }
                else
                {
                    J = 0;
                }
				stringFormat="{0:0."+"".PadRight(J,'0')+"}{1}";
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DordeLio.ToolDigital));
            this.SuspendLayout();
            // 
            // ToolDigital
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom));
            this.HideOnClose = true;
            this.Name = "ToolDigital";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolDigital_Paint);
            this.Resize += new System.EventHandler(this.ToolDigital_Resize);
            this.ResumeLayout(false);

		}
		#endregion




		protected void ToolDigital_Paint(object sender, PaintEventArgs e)
		{
			if(CheckFontSize)
			{
				FontFamily ff = new FontFamily("Arial");
				CheckFontSize=false;
				// The pixel size grows from 5 in steps of 1 until the sample text reaches within 5
				// pixels of the window's height or width, and that font is kept; each font it
				// replaces is disposed.
				for(float i=5; ;i++)
				{
					Font testFont=new Font(ff, i, FontStyle.Regular, GraphicsUnit.Pixel);
					if(privateFont!=null)
						privateFont.Dispose();
					privateFont=testFont;
					SizeF newSize=e.Graphics.MeasureString("1000,0°C",testFont);
					FontSize=newSize;
					if(FontSize.Height>=Height-5 || FontSize.Width>=Width-5)
						break;
				}
			}
			// The actual text is measured again so that it can be centred both ways.
			FontSize=e.Graphics.MeasureString(this.stringValue,privateFont);
			float height=(float)(this.Height);
			float width=(float)(this.Width);
			e.Graphics.DrawString(this.stringValue,privateFont,brush,(float)((width-FontSize.Width)*0.5),(float)((height-FontSize.Height)*0.5));
			// The caption uses the form's own Font rather than the scaled one, so it stays small.
			e.Graphics.DrawString(ModeString,this.Font,brush,2,2);

		}
		protected void ToolDigital_Resize(Object sender, EventArgs e)
		{
			// Forces a font search on the next paint; RecalcBar's Invalidate triggers that paint.
			CheckFontSize=true;
			RecalcBar();
		}

	}

	/// <summary>
	/// Digital display control.
	/// </summary>
	public class ToolDigitalCursor : ToolDigital
	{
		/// <summary>
		/// This public field is separate from the base class's private MustRestore; only this
		/// class's HideExt and ShowExt read it.
		/// </summary>
		public bool MustRestore;
		#region Component Designer generated code

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The base parameterless constructor runs first and does no setup, so this constructor
		/// performs the whole initialisation itself.
		/// </summary>
		public ToolDigitalCursor(Units units,DordeLio.Temperature.TUnit unit)
		{
			//
			// Required for Windows Form Designer support
			//
			this.DoubleBuffered=true;
			InitializeComponent();
			Init(units,unit);

		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try {
					
                   if (components != null) 
				   {
					   components.Dispose();
				   }
				}
				finally {
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}


		/// <summary>
		/// Declared protected with the same signature as the base method, it is reached only
		/// through a ToolDigitalCursor-typed reference inside this class; calls through ToolDigital
		/// use the base version and its field.
		/// </summary>
		protected void HideExt()
		{
			MustRestore=this.Visible;
			this.Hide();
		}

		protected void ShowExt()
		{
			if(MustRestore) 
				this.Show();
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DordeLio.ToolDigitalCursor));
            this.SuspendLayout();
            // 
            // ToolDigitalCursor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom));
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "ToolDigitalCursor";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolDigital_Paint);
            this.Resize += new System.EventHandler(this.ToolDigital_Resize);
            this.ResumeLayout(false);

		}
		#endregion


	}
	#endregion

}
