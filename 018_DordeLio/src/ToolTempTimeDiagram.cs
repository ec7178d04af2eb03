/*
 * Plots temperatures, the chip, internal and reference temperatures, the frame rate and
 * PIFinUncommitted values as curves over time in a dockable panel, and can write the recorded
 * curves to a text file. Callers push samples through the Set methods. SetTemperature and
 * SetPIFinUncommitted pass the raw time through SetCurrentTime, which scales it, fixes StartTime
 * on the first call and snaps it to the X resolution. The other Set methods reuse the CurrentTime
 * left behind by those calls. Samples are accepted only while Initialized is true and the diagram
 * has not reported a full buffer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using DordeLio;
using DordeLio.Temperature;


namespace DordeLio
{
	public partial class ToolTempTimeDiagram : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		#region Members
		private System.ComponentModel.IContainer components;
		#endregion
		#region Eventhandling

		public event OnDebugTextEventHandler2 OnDebugText;

		public delegate void OnDebugTextEventHandler2(string str, bool DeleteOldText); 

		#endregion

		private Diagram.DiagramControl diagramControl;

		/// <summary>
		/// These are public delegate fields, not events; the handlers below forward the diagram's
		/// scale mode changes to whatever delegate is assigned here.
		/// </summary>
		public Diagram.ScaleModeChangedEventHandler OnXScaleModeChanged;
		public Diagram.ScaleModeChangedEventHandler OnYScaleModeChanged;

		private DordeLio.ConfigConf.Config Conf = null;				// Konfigurationsdaten
		private DordeLio.ConfigAppl.Config Appl = null;				// Anwendungsdaten

		/// <summary>
		/// When true, the Y range is set to the full signed 16-bit span -32768..32767 instead of
		/// the configured temperature range (see ShowADUs).
		/// </summary>
		private bool							showADUs;                    
		
		private Temperature.TUnit				unit;                    
		/// <summary>
		/// HideExt records here whether the panel was visible, so ShowExt only reopens a panel that
		/// was open before.
		/// </summary>
		private bool							MustRestore;                       
		/// <summary>
		/// Gates every Set method; it starts false and Reset clears it, so no samples are drawn
		/// until it is set true.
		/// </summary>
		private bool							Initialized;                        
		/// <summary>
		/// True until the first SetCurrentTime call, which captures StartTime and clears it; while
		/// it is true the chip, internal, reference and frame rate setters reject samples because
		/// CurrentTime has not been derived yet.
		/// </summary>
		private bool							Started;                        
		private double[]						Temps;
		private int								MeasuringTemps;              
		private int								CalculatedTemps;             
		                                        
		
		/// <summary>
		/// Scaled time of the first sample, or 0 while playing; CurrentTime is measured from it and
		/// CheckTime rejects earlier times.
		/// </summary>
		private double							StartTime;
		/// <summary>
		/// Count of whole X resolution steps for the last sample, set only in Time resolution mode.
		/// </summary>
		private double							LastTime;

		private System.DateTime					StartDateTime;
		/// <summary>
		/// Graph indices of the extra series in the diagram; -1 makes the matching Set method
		/// return false without inserting.
		/// </summary>
		private int								IndexTempChip;               
		private int								IndexTempInternal;           
		private int								IndexTempRef;                
		private int								IndexFramerate;              
		/// <summary>
		/// Graph index per PIFinUncommitted channel; a negative entry disables that channel.
		/// </summary>
		private int[]							IndexPIFinUncommitted;  

		private System.DateTime					NextUpdateTime;

		/// <summary>
		/// Time of the latest sample relative to StartTime, shared by all Set methods; the setters
		/// without a time parameter stamp their value with the time of the last SetTemperature or
		/// SetPIFinUncommitted call.
		/// </summary>
		private double							CurrentTime;
		private double							InitialTime;


		private bool							isPlaying;
		private bool							isPlayingPaused;
		private bool							isBufferFull;
		/// <summary>
		/// Multiplier applied to raw sample times before they are compared or stored.
		/// </summary>
		private double							timeFactor;


	      
		// Resourcemanager
		public ResourceManager          rm;				

		#region constructors
		/// <summary>
		/// The indices are set to -1 so no extra series is drawn, and the diagram events are wired
		/// after InitializeComponent because diagramControl is created there; Started is set so the
		/// first timed sample becomes the time origin.
		/// </summary>
		public ToolTempTimeDiagram(DordeLio.ConfigConf.Config conf, DordeLio.ConfigAppl.Config appl, Units units, ResourceManager _rm)
		{
			Conf			= conf;
			Appl			= appl;

			Initialized		= false;

			unit			= TUnit.Celsius;

			this.DoubleBuffered = true;

			MeasuringTemps	= 0;

			IndexFramerate			= -1;
			IndexTempRef			= -1;
			IndexTempInternal		= -1;
			IndexTempChip			= -1;

			rm				= _rm;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			diagramControl.OnXScaleModeChanged			+= new Diagram.DiagramControl.ScaleModeChangedEventHandler(XScaleMode_Changed);
			diagramControl.OnYScaleModeChanged			+= new Diagram.DiagramControl.ScaleModeChangedEventHandler(YScaleMode_Changed);
			diagramControl.OnXMin						+= new Diagram.DiagramControl.ValueChangedEventHandler(XMin_Changed);
			diagramControl.OnXMax						+= new Diagram.DiagramControl.ValueChangedEventHandler(XMax_Changed);
			diagramControl.OnYMin						+= new Diagram.DiagramControl.ValueChangedEventHandler(YMin_Changed);
			diagramControl.OnYMax						+= new Diagram.DiagramControl.ValueChangedEventHandler(YMax_Changed);
			diagramControl.OnBufferFull					+= new EventHandler(BufferFull);
			diagramControl.OnOutOfMemory				+= new EventHandler(OutOfMemory);

			// The diagram takes its own message texts from the same resource manager.
			diagramControl.rm							= rm;


			NextUpdateTime	= DateTime.Now;																		// Zeitpunkt der nächsten Aktualisierung setzen
			Started			= true;

			isBufferFull	= false;
		}

		#endregion // constructors

		#region Commands
		public void HideExt()
		{
			// Visible must be read before Hide, since Hide makes it false.
			MustRestore			= Visible;
			Hide();
		}

		public void ShowExt()
		{
			if(MustRestore == true)
				Show();
		}

		/// <summary>
		/// Only clears Initialized; recorded data, StartTime and the series indices stay as they
		/// are.
		/// </summary>
		public void Reset()
		{
			Initialized			= false;
		}

		#endregion

		#region Settings
		public DordeLio.Temperature.TUnit TemperatureUnit
		{
			get{ return unit;}

		}

		public bool	ShowADUs
		{
			get{ return showADUs;}

			// Writes the new Y range into Conf.Diagram through the same handlers the diagram's
			// YMin/YMax events use; turning it off restores the configured TempRange limits.
			set
			{
				showADUs	= value;

				if(value == true)
				{
					YMin_Changed(-32768);
					YMax_Changed(32767);
				}
				else
				{
					YMin_Changed(Conf.Settings.TempRange.Min);
					YMax_Changed(Conf.Settings.TempRange.Max);

				}
			}
		}


		public Diagram.ScaleMode XScaleMode 
		{
			set	{diagramControl.XScaleMode = value;}
			get	{return diagramControl.XScaleMode;}
		}

		public Diagram.ScaleMode YScaleMode 
		{
			set	{diagramControl.YScaleMode = value;}
			get	{return diagramControl.YScaleMode; }
		}

		public bool IsPlayingPaused
		{
			get{ return isPlayingPaused; }
			set{ isPlayingPaused = value; } 
		}

		#endregion

		/// <summary>
		/// Uses the same scaling as SetCurrentTime; e.g. timeFactor 0.001, StartTime 5 and time
		/// 4000 give 4 &lt; 5, so false.
		/// </summary>
		public bool CheckTime(double time)
		{
			if(timeFactor*time < StartTime)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Returns true whenever the gate passes, even if the sample is dropped because its time
		/// lies before StartTime; false means not initialized, hidden, buffer full or index beyond
		/// GraphCount.
		/// </summary>
		public bool SetTemperature( int index, float Temperature, double time, bool IsTemperature, bool IsDelta)
		{
			if((Initialized == true) && (Visible == true) && (isBufferFull == false) && (index < diagramControl.GraphCount))
			{
				if(SetCurrentTime(time) == true)										// aktuelle Zeit setzen
				{
					float		fTemp;
				
					// Non-temperature values are stored as given; deltas are only scaled by 1.8,
					// absolute values also get the +32 offset, so 10 °C as a delta gives 18 and as
					// an absolute value 50 °F.
					if(IsTemperature == false)
					{
						fTemp	= Temperature;
					}
					else 
					{
						// Temperatur in die eingestellte Einheit umrechnen
						if(IsDelta == true)
						{
							// Temperaturdifferenz
							if(unit == TUnit.Fahrenheit)
								fTemp	= (float)(Temperature * 1.8f);
							else
								fTemp	= Temperature;
						}
						else
						{
							// Absolut
							if(unit == TUnit.Fahrenheit)
								fTemp	= (float)(Temperature * 1.8f + 32);
							else
								fTemp	= Temperature;
						}
					}
		
					// CurrentTime was just updated by SetCurrentTime, so in Time mode the point
					// lands on the resolution grid.
					diagramControl.Insert(index, CurrentTime, fTemp);
				}

				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// The index is a channel number that is first mapped to a graph index; the value is stored
		/// without unit conversion.
		/// </summary>
		public bool SetPIFinUncommitted(float Value, double time, int index)
		{
			if((Initialized == true) && (Visible == true) && (isBufferFull == false) && (IndexPIFinUncommitted[index] >= 0))
			{
				if(SetCurrentTime(time) == true)										// aktuelle Zeit setzen
				{

					diagramControl.Insert(IndexPIFinUncommitted[index], CurrentTime, Value);
				}

				return true;
			}
			else return false;

		}

		/// <summary>
		/// Requires a previous timed sample (Started false); a negative CurrentTime skips the
		/// insert but still returns true, and the value is converted to Fahrenheit when that unit
		/// is set.
		/// </summary>
		public bool SetTempChip(float Temperature)
		{
			if((Started == false) && (Initialized == true) && (isBufferFull == false))
			{
				float	fValue;
				double  	time;
				int		index	= IndexTempChip;

				if(index >= 0)
				{
					time		= CurrentTime;
					if(time >= 0)
					{
						if(unit == TUnit.Fahrenheit)
							fValue	= (float)(Temperature * 1.8f + 32);
						else
							fValue	= Temperature;
						diagramControl.Insert(index, time, fValue);
					}
					return true;
				}

			}
			return false;
		}

		/// <summary>
		/// Same handling as SetTempChip, for the internal temperature series.
		/// </summary>
		public bool SetTempInternal(float Temperature)
		{
			if((Started == false) && (Initialized == true) && (isBufferFull == false))
			{
				float	fValue;
				double  	time;
				int		index	= IndexTempInternal;

				if(index >= 0)
				{
					time		= CurrentTime;
					
					if(time >= 0)
					{
						if(unit == TUnit.Fahrenheit)
							fValue	= (float)(Temperature * 1.8f + 32);
						else
							fValue	= Temperature;

						diagramControl.Insert(index, time, fValue);
					}

					return true;
				}

			}
			return false;
		}



		/// <summary>
		/// Same handling as SetTempChip, for the reference temperature series.
		/// </summary>
		public bool SetTempRef(float Temperature)
		{
			if((Started == false) && (Initialized == true) && (isBufferFull == false))
			{
				float	fValue;
				double  time;
				int		index	= IndexTempRef;

				if(index >= 0)
				{
					time		= CurrentTime;
					
					if(time >= 0)
					{
						if(unit == TUnit.Fahrenheit)
							fValue	= (float)(Temperature * 1.8f + 32);
						else
							fValue	= Temperature;

						diagramControl.Insert(index, time, fValue);
					}

					return true;
				}

			}
			return false;
		}


		/// <summary>
		/// Like SetTempChip, but the frame rate is plotted without any unit conversion.
		/// </summary>
		public bool SetFramerate(float Framerate)
		{
			if((Started == false) && (Initialized == true) && (isBufferFull == false))
			{
				int		index	= IndexFramerate;
				if(index >= 0)
				{
					double	time	= CurrentTime;
					if(time >= 0)
						diagramControl.Insert(index, time, Framerate);

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Writes a header, a line of graph names, then one row per used data slot with an elapsed
		/// time stamp and each graph's value formatted by a Temperature object; exceptions from
		/// writing propagate after the file is closed, so true means the file was written
		/// completely.
		/// </summary>
		public bool	SaveData(string Filename, short TemprangeDecimal, string DecimalSeparator, string ValueSeparator)
		{
			StreamWriter		sw	= null;
			int					i;

			DordeLio.Temperature.Temperature		tmp;
			
			string				sTimeSeparator;
			string				sText;
			System.TimeSpan		tsTimeStamp;
			double				fTimeStamp_org;
			double				fOffs;
			Diagram.DiagramControl.GraphProperties[]	graphProperties;

			sTimeSeparator		= System.Windows.Forms.Application.CurrentCulture.DateTimeFormat.TimeSeparator;
			// Millisecond part uses the caller's decimal separator, e.g. ',' gives HH:mm:ss,fff.
			sText				= "HH:mm:ss" + DecimalSeparator + "fff";
			tsTimeStamp			= new System.TimeSpan();

			// Create and initialize temperature
			tmp						= new DordeLio.Temperature.Temperature(null, Appl.Settings.TemperatureUnit, false);
			tmp.UnitInternal		= Appl.Settings.TemperatureUnit;;
			tmp.ShowUnit			= false;
			tmp.Decimal				= TemprangeDecimal;
			tmp.DecimalSeperatorIsUserDefined = true;
			tmp.DecimalSeperator	= DecimalSeparator;

			try
			{
				// Overwrites any existing file and uses the system default encoding.
				sw					= new StreamWriter(Filename, false, System.Text.Encoding.Default);

				sw.WriteLine("[Connect DataFile][1.1]");
				sw.WriteLine("Date:" + ValueSeparator + StartDateTime.ToShortDateString());
				sw.WriteLine("Time:" + ValueSeparator + StartDateTime.ToString(sText));
				if(Appl.Settings.TemperatureUnit == TUnit.Celsius)
					sText			= "°C";
				else
					sText			= "°F";
				sw.WriteLine("Unit:" + ValueSeparator + sText);
				sw.WriteLine("Resolution:" + ValueSeparator + diagramControl.XResolution.ToString());
				sw.WriteLine("Values:" + ValueSeparator + diagramControl.GraphCount);

				sw.Write("Time" + ValueSeparator);

				graphProperties		= diagramControl.GraphProps;
				for(i = 0; i < diagramControl.GraphCount; ++i)
					sw.Write(graphProperties[i].Name + ValueSeparator);

				
				sw.WriteLine();
				
				// Hours come from TotalHours and may exceed 24; e.g. 90061.5 s prints as
				// 25:01:01.500 with ':' and '.' as separators.
				sText				= "{0:00}" + sTimeSeparator + "{1:00}" + sTimeSeparator + "{2:00}" + DecimalSeparator + "{3:000}" + ValueSeparator;
				// XOffs times XResolution gives the time offset added to every row's stamp.
				fOffs				= diagramControl.XOffs * diagramControl.XResolution;

				for(int row = 0; row < diagramControl.UsedData; ++row)
				{
					fTimeStamp_org	= diagramControl.XResolution * row;
					// Example: row 12 at resolution 0.1 with no offset is 1.2 s, i.e. 12,000,000
					// ticks.
					tsTimeStamp		= new TimeSpan((long)((fTimeStamp_org + fOffs )* 10000000.0));  // Zeitabstand in 100ns


					sw.Write(string.Format(sText, (int)tsTimeStamp.TotalHours, tsTimeStamp.Minutes, tsTimeStamp.Seconds, tsTimeStamp.Milliseconds));
					for(i = 0; i < diagramControl.GraphCount; ++i)
					{
						// GetData is queried with the time inside the buffer, without the offset
						// added for the printed stamp.
						tmp.TempF		= (float)diagramControl.GetData(i, fTimeStamp_org);
						sw.Write(tmp.ToString() + ValueSeparator);
					}
					sw.WriteLine();

				}
				sw.WriteLine("---------------------------------");
				sw.WriteLine("End of File");

			}
			finally
			{
				if(sw != null)
					sw.Close();
			}
			return true;
		}

		#region Misc
		/*-------------------------------------------------------------------------
		CopyGraphProperties
		---------------------------------------------------------------------------
		Graph-Eigenschaften kopieren
		---------------------------------------------------------------------------
		Info:
		---------------------------------------------------------------------------
		Parameter:
	
		---------------------------------------------------------------------------
		Returnwert:
		-------------------------------------------------------------------------*/	 
		private void CopyGraphProps(int i, DordeLio.ConfigConf.GraphProperties GraphProps, string Name)
		{
			// Returns without change when the slot does not exist, such as the single null entry
			// set up by the designer code.
			if(diagramControl.GraphProps == null || i >= diagramControl.GraphProps.Length || diagramControl.GraphProps[i] == null)
				return;

			diagramControl.GraphProps[i].Name			= Name;
			diagramControl.GraphProps[i].ShowGraph		= GraphProps.ShowGraph;
			diagramControl.GraphProps[i].ShowName		= GraphProps.ShowName;
			diagramControl.GraphProps[i].Range			= GraphProps.Range;
			diagramControl.GraphProps[i].PenWidth		= GraphProps.PenWidth;
			// The configuration stores the pen colour as an ARGB integer.
			diagramControl.GraphProps[i].PenColor		= System.Drawing.Color.FromArgb(GraphProps.PenColor);
		}
		#endregion


		#region Diagram scaling options
		/// <summary>
		/// X scale changes are only forwarded; Y changes are also stored in Conf.Diagram.
		/// </summary>
		private void XScaleMode_Changed(Diagram.ScaleMode scaleMode)	
		{
			if(OnXScaleModeChanged	!= null)
				OnXScaleModeChanged(scaleMode);
		}

		private void YScaleMode_Changed(Diagram.ScaleMode scaleMode)	
		{
			Conf.Diagram.YScaleMode	= scaleMode;
			if(OnYScaleModeChanged	!= null)
				OnYScaleModeChanged(scaleMode);
		}

		private void XMin_Changed(double val)
		{
		}

		private void XMax_Changed(double val)
		{
		}
  
		/// <summary>
		/// Y limits are kept in Conf.Diagram; ShowADUs also calls these handlers directly.
		/// </summary>
		private void YMin_Changed(double val)
		{
			Conf.Diagram.YMin	= val;  
		}

		private void YMax_Changed(double val)
		{
			Conf.Diagram.YMax	= val;  
		}

		/*-------------------------------------------------------------------------
		SetCurrentTime
		---------------------------------------------------------------------------
		aktuelle Zeit setzen
		---------------------------------------------------------------------------
		Info:
		---------------------------------------------------------------------------
		Parameter:
	
		---------------------------------------------------------------------------
		Returnwert:
		-------------------------------------------------------------------------*/	 
		protected bool SetCurrentTime(double time)
		{
			// Scales the raw time by timeFactor, takes it as StartTime on the first call (0 while
			// playing), subtracts StartTime and, in Time resolution mode, rounds down to a
			// multiple of XResolution unless playback is paused; e.g. factor 1, StartTime 10, time
			// 12.37 and resolution 0.1 give 2.37, truncate(23.7) = 23, so 2.3.
			double			newtime;
			
			double			locTimeFactor;

			newtime			= timeFactor * time;					// Zeit mit Faktor multiplizieren
			if(Started == true)
			{
				if(isPlaying	== true)
					StartTime	= 0;
				else
					StartTime	= newtime;
			}
			
			CurrentTime		= newtime - StartTime;
			// Snapping is skipped only when playing and paused at the same time.
			if((isPlaying == false) || (isPlayingPaused == false))
			{
				if(Conf.Diagram.ResMode == Diagram.ResolutionMode.Time)		// falls Zeit als Resolution eingestellt ist
				{
					locTimeFactor	= Math.Truncate(CurrentTime / diagramControl.XResolution);			// Zeit abschneiden
					CurrentTime		= locTimeFactor;
					LastTime		= locTimeFactor;
					CurrentTime		= diagramControl.XResolution * CurrentTime;
				}
			
			}

			// Cleared so later calls keep the same StartTime and the setters without a time
			// parameter start accepting samples.
			Started			= false;

			// A time before StartTime yields false, and callers then skip the insert.
			if(CurrentTime < 0)
				return false;
			
			return true;
			
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose frees the designer components; both branches end in
			// base.Dispose.
			if( disposing )
			{
				try
				{
					if ( components != null ) 
					{
					components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
				return;
			}
			

		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolTempTimeDiagram));
			this.diagramControl = new Diagram.DiagramControl();
			this.SuspendLayout();
			// 
			// diagramControl
			// 
			resources.ApplyResources(this.diagramControl, "diagramControl");
			this.diagramControl.EnabledHoldContinue = true;
			this.diagramControl.EnabledXScaling = true;
			this.diagramControl.EnabledYScaling = true;
			this.diagramControl.GraphCount = 1;
			this.diagramControl.GraphProps = new Diagram.DiagramControl.GraphProperties[1];
			this.diagramControl.GraphProps[0] = null;
			this.diagramControl.GridColor = System.Drawing.Color.DarkGray;
			this.diagramControl.MaxData = 0;
			this.diagramControl.InitData = 0;
			this.diagramControl.MemMode = Diagram.MemoryMode.Linear;
			this.diagramControl.Name = "diagramControl";
			this.diagramControl.XResolution = 0.1;
			this.diagramControl.YResolution = 0.1;
			this.diagramControl.UsedData = 0;
			this.diagramControl.VisibleXScaling = true;
			this.diagramControl.VisibleYScaling = true;
			this.diagramControl.XConstDiff = false;
			this.diagramControl.XDecimal = 1;
			this.diagramControl.XExcludeRanging = 0;
			this.diagramControl.XMax = 0;
			this.diagramControl.XMin = 0;
			this.diagramControl.XRangeMax = 0;
			this.diagramControl.XRangeMin = 0;
			this.diagramControl.XScaleMode = Diagram.ScaleMode.Auto;
			this.diagramControl.YDecimal = 1;
			this.diagramControl.YMax = 0;
			this.diagramControl.YMin = 0;
			this.diagramControl.YRangeMax = 0;
			this.diagramControl.YRangeMin = 0;
			this.diagramControl.YScaleMode = Diagram.ScaleMode.Auto;
			this.diagramControl.YScaleModeExt = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.diagramControl);
			this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
			this.HideOnClose = true;
			this.Name = "ToolTempTimeDiagram";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// isBufferFull is set before the message box so every Set method rejects samples from now
		/// on; the flag is cleared only in the constructor.
		/// </summary>
		private void BufferFull(object sender, EventArgs e)
		{
			isBufferFull	= true;
			System.Windows.Forms.MessageBox.Show(rm.GetString("Str_MsgTTDiagramBufferFull"), rm.GetString("Str_Information"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Only informs the user; unlike BufferFull, sampling continues.
		/// </summary>
		private void OutOfMemory(object sender, EventArgs e)
		{
			System.Windows.Forms.MessageBox.Show(rm.GetString("Str_MsgTTDiagramOutOfMemory"), rm.GetString("Str_Information"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
		}

	} // Ende class ToolTempTimeDiagram 
} // ENDE namespace DordeLio
