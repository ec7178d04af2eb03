using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DordeLio;

using DordeLio.Merger;
using DordeLio.ConfigAppl;


namespace DordeLio
{
	[Serializable()]
	public class Range		// this object will be serialized
	{		
		public float Min, Max;

		public Range(Range range)
		{
			this.Min = range.Min;
			this.Max = range.Max;
		}

		public Range(float mn, float mx)
		{
			this.Min = mn;
			this.Max = mx;
		}

		public Range()
		{
			this.Max = 0;
			this.Min = 0;
		}

		[XmlIgnore]
		public float Delta { get { return this.Max - this.Min; } }

		/// <summary>
		/// Returns the symmetric range plus/minus the width. Example: 20..50 gives -30..30.
		/// </summary>
		public Range AbsDiff()
		{
			float d = this.Max - this.Min;
			return new Range(-d,d);
		}

		/// <summary>
		/// Ordinary methods, not operator overloads, so == and != on Range still compare
		/// references. The argument must not be null.
		/// </summary>
		public bool op_Equality(Range range)
		{
			return ((this.Min == range.Min) && (this.Max == range.Max));
		}

		public bool op_Inequality(Range range)
		{
			return (this.Min != range.Min) || (this.Max != range.Max);
		}

	}


	public class OPTICS			// this object will be serialized
	{
		/// <summary>
		/// Field of view in hundredths of a milliradian, per the field comment.
		/// </summary>
		public int Fov;		// in mrad * 100
		public OpticsId Id;
		public String Text;
		
		public OPTICS(OPTICS optics)
		{
			this.Fov = optics.Fov;
			this.Id = optics.Id;
			this.Text = optics.Text;
		}

		public OPTICS(int fov, OpticsId id, String text)
		{
			this.Fov = fov;
			this.Id = id;
			this.Text = text;
		}

		public OPTICS()
		{
			this.Fov = 0;
			this.Id = OpticsId.FOV;
			this.Text = null;
		}

		/// <summary>
		/// Text is compared as strings, so two null texts are equal.
		/// </summary>
		public Boolean op_Equality(OPTICS optics)
		{
			return ((this.Fov == optics.Fov) && (this.Id == optics.Id) && (this.Text == optics.Text));
		}

		public Boolean op_Inequality(OPTICS optics)
		{
			return ((this.Fov != optics.Fov) || (this.Id != optics.Id) || (this.Text != optics.Text));
		}

		public Boolean IsG7
		{
			get
			{
				// Text is compared case sensitively; "G10" counts here as well as any text
				// starting or ending with "G7".
				return (this.Text != null && (this.Text == "G7" || this.Text == "2G7" || this.Text == "G10" || this.Text.StartsWith("G7") || this.Text.EndsWith("G7")));
			}
		}
	}


	public class EffectiveTemps		// for storing the optics temperatures
	{
		public float Chip;				// still in CamVue as basic temperature
		public float Flag;				// CamVue shows this temp in the "Effective Temp" box
		public float Box;				// CamVue currently shows this in the "Temp.Chip" box
		public float Optics;			// CamVue currently has no optics temperatures

		/// <summary>
		/// Initializes a new instance of the EffectiveTemps class.
		/// </summary>
		public EffectiveTemps()
		{}
	}

	/// <summary>
	/// Smoothed flag and box temperatures. Each assignment filters against the stored value, so
	/// writing the same reading repeatedly converges toward it rather than setting it directly.
	/// </summary>
	public class EffectiveTempsHiRes
	{
		private float flag;
		private float box;

		/// <summary>
		/// The first assignment from the initial zero passes through unfiltered only if it differs
		/// by more than one degree.
		/// </summary>
		public float Flag
		{
			get { return flag; }
			set
			{
				float v = value;
				// Jumps of more than one degree are taken over at once so a real change is not
				// smeared out; smaller changes are smoothed.
				if (Math.Abs(v - flag) > 1.0f)
				{
					// Difference is too big, don't filter
				}
				else
				{
					float o = flag;
					// Exponential smoothing with weight 1/20. Example: old 30.0, new 30.5 gives
					// (30.0*19 + 30.5)/20 = 30.025.
					v = (float)((o * 19.0 + v) / 20);
				}
				flag = v;
			}
		}
		public float Box
		{
			get { return box; }
			set
			{
				float v = value;
				if (Math.Abs(v - box) > 1.0f)
				{
					// Difference is too big, don't filter
				}
				else
				{
					float o = box;
					v = (float)((o * 19.0 + v) / 20);
				}
				box = v;
			}
		}
		private float MovingAverage(float NewVal, float OldVal, int n) { return (float)((((float)(n - 1)) * OldVal + NewVal) / ((float)n)); }
	}

	/*
	 * Referencing -- Object for storing the reference temperature with all its attributes
	 *
	*/
	public class Referencing		// this object will be serialized
	{
		public bool Use;
		public bool IsTriggeredLinescan;
		public bool ForceUpdate;
		public double TRef;				// reference temperature -- this member is loacted in EV because it is allways of effective relevance
		public short DiffT;				// drift temperature -- just for info
		public float DiffE;				// diff emissivity -- just for info
		public short Count;			// count of performed referencings
		// these paramters are used by the shadow algorithm
		public double Fact;
		public short I1;
		public short I2;
	}

	public class TimerEvent
	{
		public TimerEventType EventType;
		public DateTime StartTime;
		public DateTime EndTime;
		public int DurationSeconds;
		public int DurationFactor;

		public bool Repeat;
		public bool End;
		public bool Duration;


		public TimerEventRUnit RepeatUnit;
		public int RepeatCount;

		public TimerEvent(TimerEvent te)
		{
			this.EventType = te.EventType;
			this.StartTime = te.StartTime;
			this.EndTime = te.EndTime;
			this.Repeat = te.Repeat;
			this.RepeatUnit = te.RepeatUnit;
			this.RepeatCount = te.RepeatCount;
			this.End = te.End;
			this.Duration = te.Duration;
			this.DurationSeconds = te.DurationSeconds;
			this.DurationFactor = te.DurationFactor;
		}

		public TimerEvent()
		{
			this.EventType = TimerEventType.Recording;
			// A new event starts now and ends one minute later; DurationSeconds 10 with factor 1
			// as the default duration.
			this.StartTime = DateTime.Now;
			this.EndTime = DateTime.Now + new TimeSpan(0, 1, 0);
			this.Repeat = false;
			this.RepeatUnit = TimerEventRUnit.Days;
			this.RepeatCount = 1;
			this.End = false;	
			this.Duration = false;
			this.DurationSeconds = 10;
			this.DurationFactor = 1;
		}

		/// <summary>
		/// Next firing time of the event. It is computed from DateTime.Now on each read, so two
		/// reads can differ.
		/// </summary>
		public DateTime NextTime
		{
			get
			{
				DateTime t = this.StartTime;
				if (!this.Repeat)
				{
					// A one-shot event whose start has passed never fires again; MaxValue marks
					// "no next time".
					if (DateTime.Now > this.StartTime) t = DateTime.MaxValue;
				}
				else
				{
					// With End set, no occurrence is returned once EndTime has passed, even if
					// StartTime is still ahead of EndTime's day.
					if (this.End && (DateTime.Now > this.EndTime)) t = DateTime.MaxValue;
					else
					{
						if (DateTime.Now > this.StartTime)
						{
							// Ticks per repeat unit, indexed by the numeric value of RepeatUnit:
							// seconds, minutes, hours, days, weeks. The unit enum must keep this
							// order and stay within five values, or the index throws or picks the
							// wrong period.
							long[] multiplier = { 10000000L, 10000000L * 60, 10000000L * 60 * 60, 10000000L * 60 * 60 * 24, 10000000L * 60 * 60 * 24 * 7 };
							TimeSpan diff = DateTime.Now - this.StartTime;
							long mul = multiplier[(int)this.RepeatUnit];
							long cnt = this.RepeatCount;
							// Number of whole periods already elapsed since StartTime. A
							// RepeatCount of zero divides by zero here, so the period must be at
							// least one unit.
							long n = diff.Ticks / mul / cnt;
							// Moves to the first occurrence strictly after now. Example: start
							// 10:00, repeat every 2 hours, now 13:30 gives diff 3.5 h, n = 1, add
							// 4 h, next 14:00.
							TimeSpan add = new TimeSpan(cnt * mul * (n + 1));
							t = t + add;
						}
					}
				}
				return t;
			}
		}
	}

	public struct TFusion
	{
		public static bool operator ==(TFusion a, TFusion b)
		{
			return a.Dist == b.Dist && a.X0 == b.X0 && a.X1 == b.X1 && a.Y0 == b.Y0 && a.Y1 == b.Y1;
		}

		public static bool operator !=(TFusion a, TFusion b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is TFusion && this == (TFusion)obj;
		}

		public override int GetHashCode()
		{
			return Dist.GetHashCode() ^ X0.GetHashCode() ^ X1.GetHashCode() ^ Y0.GetHashCode() ^ Y1.GetHashCode();
		}

		public float Dist;
		public float X0;
		public float X1;
		public float Y0;
		public float Y1;

		[XmlIgnore]
		public RectangleF Rect {
			get
			{
				// Corners are stored as two points; width and height come from their difference,
				// so X1 below X0 gives a negative width.
				return new RectangleF(this.X0, this.Y0, this.X1 - this.X0, this.Y1 - this.Y0);
			}
			set
			{
				this.X0 = value.X;
				this.Y0 = value.Y;
				// The far corner is stored, not the size, so setting Rect keeps both points
				// consistent with the getter.
				this.X1 = value.Width+value.X;
				this.Y1 = value.Height+value.Y;
			}
		}

		/// <summary>
		/// Dist is part of the comparison as well as the corners.
		/// </summary>
		public Boolean op_Equality(TFusion f)
		{
			return (this.X0 == f.X0 && this.Y0 == f.Y0 && this.X1 == f.X1 && this.Y1 == f.Y1 && this.Dist == f.Dist);
		}
		public Boolean op_Inequality(TFusion f)
		{
			return (this.X0 != f.X0 || this.Y0 != f.Y0 || this.X1 != f.X1 || this.Y1 != f.Y1 || this.Dist != f.Dist);
		}
	}

	public class FusionSettings		// this this object will be serialized
	{
		public bool Enable;
		public float Dist;
		public RectangleF Rect;
		public bool DistMode;

		public FusionSettings(FusionSettings fs)
		{
			this.Enable = fs.Enable;
			this.Dist = fs.Dist;
			this.Rect = fs.Rect;
			this.DistMode = fs.DistMode;

		}

		public FusionSettings()
		{
			this.Enable = false;
			this.Dist = 1.0f;
			// Rectangle in fractions of the image: the centred 60 percent area, from 0.2 to 0.8.
			RectangleF r = new RectangleF(0.2f, 0.2f, 0.6f, 0.6f);
			this.Rect = r;
			this.DistMode = true;
		}

	}

	/// <summary>
	/// Holds the per-frame values; each frame of a video carries its own set.
	/// </summary>
	public class EffectiveValues // DON'T serialize !each time the serialized file have to be checked if valid with loaded program versions
	{
		/*
			EffectiveValues:
		Container class for variouse values which are valid for each single image independently.
		For this singe values each frame in a video file contains an individual set if EffectiveValues. With each frame
		the new EffectiveValues are read by the VideoFilter GetEffectiveValues procedure. Each image also has an allocated
		array of EffectiveValues. this array is provided by the ImagerVideoFile class which is filled by the VideoFilter.
		See also EffectiveTemps, Referencing and Transmissivity.
		*/
		public EffectiveValues()
		{
			this.Temps = new EffectiveTemps();
			this.TempsHiRes = new EffectiveTempsHiRes();
			this.TableParams = new TemperatureTableParams();
			this.Ref = new Referencing();
			this.TempRange = new Range();
			this.ExtendedTempRange = new Range();
			KeepAutonomousOpticsAndTempRange = false;
			this.Optics = new OPTICS();
			this.Framerate = 0;
			this.FramerateText = null;
			// -100 marks an ambient and reference temperature that have not been set yet.
			this.TDAmb = -100.0;
			// Ref is created above, so it must exist before its TRef is set.
			this.Ref.TRef = -100.0;
			this.Transmissivity = 0;
			this.Emissivity = 0;
			// Empty rather than null, so callers can read Length without a null check.
			this.PIFAI = new ushort[0];
			this.UseUncommittedPIFin = new bool[2];
			for (int i = 0; i < this.UseUncommittedPIFin.Length; i++)
				this.UseUncommittedPIFin[i] = false;
			this.TemprangeDecimal = 1;
			this.FOVVis = new PointF(0.0f, 0.0f);
			// Fusion is a struct field, so its members can be set directly without creating it
			// first.
			this.Fusion.Dist = 2.0f;
			this.Fusion.X0 = 0.2f;
			this.Fusion.Y0 = 0.2f;
			this.Fusion.X1 = 0.8f;
			this.Fusion.Y1 = 0.8f;
		}

		public double Emissivity;				// to perfome some adjustments
		public double Transmissivity;			//
		public double EmissivityByReferencing;	//
		public double[] AltEmissivities;
		public double TDAmb;					// direct Ambient temperature from normtable
		public short TAmb;						// rounded Ambient temperature in hundreds from normtable
		public int SerNum;						// serial number of the device which produced this value set
		public Referencing Ref;					// the referencing structure which holds all refernecing releated data
		public sbyte nOptics;					// the act. loaded optics
		public sbyte nTempRange;				// the act. loaded temp range
		public bool KeepAutonomousOpticsAndTempRange;	// don't touch these values from ManualFilter -> used at autonomous startup

		public Range TempRange;					// temperature range of the current optics
		public Range ExtendedTempRange;			// extended temperature range of the current optics (all popup menu range choices)
		public ushort Framerate;				// normal framerate
		public string FramerateText;			// test for higher special framerate
		public OPTICS Optics;					// act. loaded optics
		public TemperatureTableParams TableParams;	// all table params for popup menu, adjustment and term paint
		public EffectiveTemps Temps;			// all temperatures
		public EffectiveTempsHiRes TempsHiRes;					// Filtered versions of the flag and chip temperature for calculations
		public ushort TemprangeDecimal;			// decimal delimiter for temprange
		public ushort[] PIFAI;					// all PIF AI's loaded
		public uint PIFDI;						// last DI
		public ushort PIFDICount;				// declared counter
		public bool[] UseUncommittedPIFin;		// flag for usege of unciommitted PIF
		public uint CounterHW;					// hard ware DI counter
		public PointF FOVVis;					// Position into FOVVis array
		public TFusion Fusion;					// Defines the area of fusion

		public VisOpticsDef VisOptics;
	}

	public class ToolStripInfo		// this object will be serialized
	{
		public String Name;
		public Boolean Vis;
		public Point Loc;
		public String ItemTags;
		/// <summary>
		/// Initializes a new instance of the ToolStripInfo class.
		/// </summary>
		public ToolStripInfo(ToolStripInfo tsi)
		{
			this.Name = tsi.Name;
			this.Vis = tsi.Vis;
			this.Loc = tsi.Loc;
			this.ItemTags = tsi.ItemTags;
		}
		/// <summary>
		/// Initializes a new instance of the ToolStripInfo class.
		/// </summary>
		public ToolStripInfo(String name, Boolean Visible, Point Location, String itemTags)
		{
			this.Name = name;
			this.Vis = Visible;
			this.Loc = Location;
			this.ItemTags = itemTags;
		}
		/// <summary>
		/// Initializes a new instance of the ToolStripInfo class.
		/// </summary>
		public ToolStripInfo()
		{
			this.Name = "";
			this.Vis = true;
			Point p = new Point(0, 0);
			this.Loc = p;
			this.ItemTags = "";
		}
	}

	public class RecordingBoxObj
	{
		public bool Config;
		public bool Calidata;
		public string Drive;

		public RecordingBoxObj(RecordingBoxObj rbo)
		{
			this.Config = rbo.Config;
			this.Calidata = rbo.Calidata;
			this.Drive = rbo.Drive;
		}

		public RecordingBoxObj()
		{
			this.Config = true;
			this.Calidata = true;
			this.Drive = null;
		}
	}
}



namespace DordeLio.ConfigAppl
{
	/// <summary>
	/// Summary description for PaletteCompare.
	/// </summary>
	public partial class PaletteCompare : System.Collections.IComparer
	{
		int System.Collections.IComparer.Compare(Object pal1, Object pal2)
		{
			// Palettes are ordered by their GUID text, ignoring case.
			return new System.Collections.CaseInsensitiveComparer().Compare(GetGuid(pal1), GetGuid(pal2));
		}
	}

	[Serializable()]
	public class EmissDef
	{
		public Range range;
		public float Emiss;
		public float TAmb;

		public EmissDef(EmissDef def)
		{
			// A new Range is made so this definition does not share its range with the source.
			this.range = new Range(def.range);
			this.Emiss = def.Emiss;
			this.TAmb = def.TAmb;
		}

		public EmissDef(Range range, float Emiss, float TAmb)
		{
			this.range = new Range(range);
			this.Emiss = Emiss;
			this.TAmb = TAmb;
		}

		public EmissDef()
		{
			// Default range 0 to 250 with emissivity 1.
			this.range = new Range(0F, 250F);
			this.Emiss = 1F;
			this.TAmb = 0F;
		}



	}

	public class MainSection			// this object will be serialized
	{
		public Boolean IsLandscape;
		public ConfigFile.Rect MainWindowPos;
		public FormWindowState MainWindowState;
		public String[] ToolBarItems = new String[3];
		public Point MeasDlgLoc;		// location of the measurement dialog
		public Point OptDlgLoc;			// location of the options dialog
		public Point LSDlgLoc;			// location of the temp profile dialog
		public Point MergerDlgLoc;
		public ConfigFile.Rect AdjSlpWndPos;	// position of the slarge properties dialog inclusive raster type
		public Raster AdjSlpRaster;
		public UInt64 SerialNo;					// device serial n d. number
		public String Culture;
		public String DataDirectory;	// base for file dialogs
		public string ImportCalifilesDirectory;	// directory for selecting califiles
		public string ImportExportLayoutsDirectory;	// directory for import/export of layouts
		public string Lock;
		public CopyMode ImportExportLayoutsCopyMode;	// how to copy file
		public bool SaveLayoutsToVideo;	// Save current layout into videofiles
		public bool SaveLayoutsToSnapshot;	// Save current layout into snapshots
		public bool TrigSaveLayouts;
		public int OpenRFI;				// dialog reply for open file
		public int SaveSnapshotRFI;		// ...for save snapshot
		public int SaveScreenshotRFI;	// save...for screenshot
		public int OpenDiffImageRFI;	// ...for opening diff images
		public String[] MRUList;		// List f. most recently used files
		public int IBOT;		// Info Bar Output Timer, in 100 ms
		public int IBOT_FS;		// Info Bar Output Timer in full screen mode, in 100 ms

		// tool options
		public Boolean AutoApplyToolsOptions;	// Flag which specifies if new tool options have to be applied automaticaly
		public Boolean AutoApplyToolsMeasuring;	// Flag which specifies if new measuring tool options have to be applied automaticaly
		public Boolean AutoApplyToolsLinescanner;// Flag which specifies if new linescanner options have to be applied automaticaly
		public Boolean AutoApplyToolsExtCali;	// Flag which specifies if new external calibration options have to be applied automaticaly
		public bool EventLog;			// do eventlog
		public bool EventLogView;		// view eventlog
		public bool LogDroppedFrames;	// Log Dropped Frames even if there are not being displayed
		public int EventLogFilter;		// filter
		public UInt64 EventLogMaxFileSize;	// max filesize
		public int EventLogViewMaxEntries;	// max viewable entries
		public Boolean FullScreen;		// Full screen mode of the main for
		public float TouchFontSize;			// Font size for the lightweight GUI in touch mode
		public DeviceConnectMode DevConnect;		// enables/disables ethernet in DeviceManager
		public bool ReinitOnDisplaySettingsChanged;	// restarts the program if DisplaySettingsChanged

		public DordeLio.ConfigAppl.UserMode Mode;

		public RecordingBoxObj RecordingBox;
		public bool captureScreenIsActive;
		


		public MainSection()
		{
			this.MainWindowPos = new ConfigFile.Rect(0, 0, 800, 600);
			this.IsLandscape = true;
			for (int i = 0; i < 3; i++) this.ToolBarItems[i] = "";
			// -1 marks a dialog location that has not been stored yet.
			this.MeasDlgLoc.X = -1; this.MeasDlgLoc.Y = -1;
			this.OptDlgLoc.X = -1; this.OptDlgLoc.Y = -1;
			this.LSDlgLoc.X = -1; this.LSDlgLoc.Y = -1;
			this.MergerDlgLoc.X = -1; this.MergerDlgLoc.Y = -1;
			// All -1 marks a window position that has not been stored yet.
			this.AdjSlpWndPos = new ConfigFile.Rect(-1, -1, -1, -1);
			this.AdjSlpRaster = DordeLio.ConfigAppl.Raster.Fine;
			this.MainWindowState = System.Windows.Forms.FormWindowState.Normal;
			this.SerialNo = 0;
			this.Culture = "";
			this.DataDirectory = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Imager Data");
			string Empty = "";
			this.ImportCalifilesDirectory = Empty;
			this.ImportExportLayoutsDirectory = Empty;
			this.ImportExportLayoutsCopyMode = CopyMode.Rename;
			this.SaveLayoutsToVideo = true;	// that was always to default in former versions
			this.SaveLayoutsToSnapshot = true;
			this.TrigSaveLayouts = true;
			// Remembered dialog replies start as OK.
			this.OpenDiffImageRFI = (int)DialogResult.OK;
			this.OpenRFI = (int)DialogResult.OK;
			this.SaveSnapshotRFI = (int)DialogResult.OK;
			this.SaveScreenshotRFI = (int)DialogResult.OK;
			// In 100 ms steps: 30 is 3 seconds, 5 in full screen is 0.5 seconds.
			this.IBOT = 30;	// that was always to default in former versions
			this.IBOT_FS = 5;
			this.AutoApplyToolsOptions = false;
			this.AutoApplyToolsMeasuring = false;
			this.AutoApplyToolsLinescanner = false;
			this.AutoApplyToolsExtCali = false;
			EventLog = true;
			EventLogView = true;
			LogDroppedFrames = false;
			// 5 MiB limit on the event log file.
			EventLogMaxFileSize = 5 * 1024 * 1024;
			EventLogViewMaxEntries = 5000;
			// -1 sets every filter bit, so no event category is filtered out.
			EventLogFilter = -1;
			DevConnect = DeviceConnectMode.Any;
			ReinitOnDisplaySettingsChanged = true;
			TouchFontSize = 20;
			this.Lock = null;
			this.Mode = DordeLio.ConfigAppl.UserMode.Desk;
			
			this.RecordingBox = new RecordingBoxObj();
			this.captureScreenIsActive = false;
		}


	}

	public class CSVExportSection			// this object will be serialized
	{
		public Boolean DecimalSeperatorIsUserDefined;	// if true use DecimalSeperator else use System setting for decimalseperator
		public string DecimalSeperator;			// Standard setting
		public Boolean ValueSeperatorIsUserDefined;		// if true use ValueSeperator else use System setting for ValueSeperator
		public string ValueSeperator;				// double settings with this both bools are also saved in the registry

		/// <summary>
		/// Initializes a new instance of the CSVExportSection class.
		/// </summary>
		public CSVExportSection(CSVExportSection cSVExportSection)
		{
			this.DecimalSeperator = cSVExportSection.DecimalSeperator;
			this.DecimalSeperatorIsUserDefined = cSVExportSection.DecimalSeperatorIsUserDefined;
			this.ValueSeperator = cSVExportSection.ValueSeperator;
			this.ValueSeperatorIsUserDefined = cSVExportSection.ValueSeperatorIsUserDefined;
		}

		/// <summary>
		/// Initializes a new instance of the CSVExportSection class.
		/// </summary>
		public CSVExportSection()
		{
			this.DecimalSeperator = ",";
			this.DecimalSeperatorIsUserDefined = false;
			this.ValueSeperator = ";";
			this.ValueSeperatorIsUserDefined = false;
		}

		public string GetDecimalSeperator()
		{
			if (this.DecimalSeperatorIsUserDefined)
			{
				return this.DecimalSeperator;
			}
			else
			{
				// With no user setting, the decimal separator follows the current culture at the
				// time of the call.
				return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			}
		}

		public string GetValueSeperator()
		{
			if (this.ValueSeperatorIsUserDefined)
			{
				return this.ValueSeperator;
			}
			else
			{
				// The value separator falls back to the culture's list separator, which can clash
				// with the decimal separator in some cultures unless the user defines one.
				return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			}
		}


	}

	public class SettingsSection			// this object will be serialized
	{
		public Byte MeasuringTabPage,		// actually viewed tabpage on measuring
			LinescannerTabPage,		// actually viewed tabpage on Linescanner
			SetupPIFChannelTabPage;	// actually viewed tabpage on PIF Setup
		public DordeLio.DevType UsedDevType;
		public DordeLio.Temperature.TUnit TemperatureUnit;				// used temperature unit
		public EmissDef[] LastRefEmissivity;
		public CSVExportSection CSVExport;

		public SettingsSection()
		{
			this.SetupPIFChannelTabPage = (Byte)0;
			this.LinescannerTabPage = (Byte)0;
			this.MeasuringTabPage = (Byte)0;
			this.UsedDevType = DordeLio.DevType.Local;
			// RegionInfo throws for a neutral culture LCID that has no region.
			System.Globalization.RegionInfo r = new System.Globalization.RegionInfo(System.Threading.Thread.CurrentThread.CurrentUICulture.LCID);
			// Fahrenheit is chosen only when the UI culture's region name starts with "us"; all
			// other regions get Celsius.
			this.TemperatureUnit = r.Name.ToLower().StartsWith("us") ? Temperature.TUnit.Fahrenheit : Temperature.TUnit.Celsius;
			this.LastRefEmissivity = null;
			this.CSVExport = new CSVExportSection();
		}

		/// <summary>
		/// Returns the stored entry for this range, matched on exact float equality of Min and Max.
		/// The entry itself is returned, so changes by the caller alter the list.
		/// </summary>
		public EmissDef Get_LastEmiss(Range range, float DefaultEmiss)
		{
			int i;
			//this function holds a list of the lasty used emissivity
			//if the last emiss for the act. range isn't found the it is created and assumed
			//that the given default emiss value would be the best
			if (LastRefEmissivity != null)
			{
				for (i = 0; i < LastRefEmissivity.Length; i++)
					if (range.op_Equality(LastRefEmissivity[i].range))
						return LastRefEmissivity[i];
			}
			//we don't have found a matching range

			//do't add last emiss with 0
			if (DefaultEmiss == (float)0.0) 
				return new EmissDef(range, DefaultEmiss, 23F);

			//if range not found create a new one an set the given default perams
			if (LastRefEmissivity == null)
			{
				this.LastRefEmissivity = new EmissDef[1];
				i = 0;
			}
			else
			{
				// The array grows by one for every new range; entries are never removed, and a
				// range is added at most once because the search above runs first.
				i = LastRefEmissivity.Length; Array.Resize(ref LastRefEmissivity, i + 1);
			}
			LastRefEmissivity[i] = new EmissDef(range, DefaultEmiss, 23F);
			return LastRefEmissivity[i];
		}

		/// <summary>
		/// Updates the entry for this range or appends a new one. An existing entry is updated even
		/// to zero; only new zero entries are skipped.
		/// </summary>
		public void Set_LastEmiss(Range range, float Emiss, float TAmb)
		{
			int i;
			//this function holds a list of the lasty used emissivity
			//if the last emiss for the act. range isn't found the it is created and assumed
			//that the given default emiss value would be the best
			if (LastRefEmissivity != null)
			{
				for (i = 0; i < LastRefEmissivity.Length; i++)
					if (range.op_Equality(LastRefEmissivity[i].range))
					{
						LastRefEmissivity[i].Emiss = Emiss;
						LastRefEmissivity[i].TAmb = TAmb;
						return;
					}
			}
			//we don't have found a matching range
			//do't add last emiss with 0
			if (Emiss == (float)0.0) return;

			//if range not found create a new one an set the given default perams
			if (LastRefEmissivity == null)
			{
				this.LastRefEmissivity = new EmissDef[1];
				i = 0;
			}
			else
			{
				i = LastRefEmissivity.Length; Array.Resize(ref LastRefEmissivity, i + 1);
			}
			LastRefEmissivity[i] = new EmissDef(range, Emiss, TAmb);
		}

	}

	// Path to Obvserver Palettes OPP.INI File
	public class DirectoriesSection		// this object will be serialized
	{
		public String PalettePath;
		public String NormtblPath;
		public String ExtCaliPath;
		public DirectoriesSection()
		{
			this.PalettePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Palette");
			this.NormtblPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Norm");
			this.ExtCaliPath = @"C:\";
		}
	}

	[Serializable()]
	public class RemoteDeviceSection		// this object will be serialized
	{
		public Boolean Enable;
		public Boolean UseFilter;
		public String IPAddr;
		public String PingFrom;
		public String PingTo;
		public String Filter;
		public Int32 PortControl;
		public Int32 PortFrames;
		public String[] MRUList;
		public DordeLio.FilterGraph.Reducing RemoteReducing;

		private System.Net.IPAddress StringToIPAddr(String AddrString)
		{
			System.Net.IPAddress addr = null;
			// Missing or unparsable addresses fall back to the loopback address, so these
			// properties never return null.
			if (AddrString == null || !(System.Net.IPAddress.TryParse(AddrString,out addr))) 
				System.Net.IPAddress.TryParse("127.0.0.1",out addr);
			return addr;
		}
		[XmlIgnore]
		public System.Net.IPAddress IP { get { return StringToIPAddr(this.IPAddr); } }
		/// <summary>
		/// Unlike IP, these two lack XmlIgnore, so the serializer sees them as read-only
		/// properties.
		/// </summary>
		public System.Net.IPAddress FromIP { get { return StringToIPAddr(this.PingFrom); } }
		public System.Net.IPAddress ToIP { get { return StringToIPAddr(this.PingTo); } }

		public RemoteDeviceSection(RemoteDeviceSection rd)
		{
			this.Enable = rd.Enable;
			this.UseFilter = rd.UseFilter;
			this.IPAddr = rd.IPAddr;
			this.PingFrom = rd.PingFrom;
			this.PingTo = rd.PingTo;
			this.Filter = rd.Filter;
			// The reducing settings are copied into a new object so the two sections do not share
			// it. MRUList is not copied and stays null.
			this.RemoteReducing = new DordeLio.FilterGraph.Reducing(rd.RemoteReducing);
			this.PortControl = rd.PortControl;
			this.PortFrames  = rd.PortFrames;
		}

		public RemoteDeviceSection()
		{
			this.Enable = false;
			this.UseFilter = true;
			this.PingFrom = "192.168.0.0";
			this.PingTo = "192.168.0.255";
			this.Filter = "NetBox-; lw-;";
			this.RemoteReducing = new DordeLio.FilterGraph.Reducing(DordeLio.FilterGraph.ReduceMode.AvgExt, 20, 0, 50.0);	// to show the whole picture as default
			// Control and frame ports are adjacent; the frames port is the control port plus one.
			this.PortControl = 27015;
			this.PortFrames  = 27016;
		}
	}

	
	[Serializable()]
	public class EthernetDeviceSection		// this object will be serialized
	{
		public	Boolean Enable;			// enable/disable ethernet detection
		public	Int32	Port;			// UDP port outside autonomous
		public	Boolean AutoPortNo;		// Allows using a different Port No.
		public	Int32	UDPBufferSize;	// Size of the UDP Stack for MyCamreceiver socket
		public	Boolean	DropIncompleteFrames;	// Drop Frames without all packets

		public EthernetDeviceSection(EthernetDeviceSection et)
		{
			this.Enable				= et.Enable;
			this.Port				= et.Port;
			this.AutoPortNo			= et.AutoPortNo;
			this.UDPBufferSize		= et.UDPBufferSize;
			this.DropIncompleteFrames = et.DropIncompleteFrames;
		}

		public EthernetDeviceSection()
		{
			this.Enable			= false;
			// Default UDP port, used outside autonomous mode.
			this.Port			= 50101;
			this.AutoPortNo		= true;
			// 1 MiB of socket buffer, which should stay larger than the calibration image data.
			this.UDPBufferSize	= 1048576;	// initial value -> should always be bigger than the calibration IIMG data
			this.DropIncompleteFrames = true;
		}
	}

	public class Msg
	{
		public Boolean Ask;				// flag for asking for this message
		public System.Windows.Forms.DialogResult Answ;	// stored System behaviour answer
		public Boolean Opt, Opt1, Opt2;	// boolean options for message box

		public Msg(Boolean ask, System.Windows.Forms.DialogResult answ, Boolean opt, Boolean opt1, Boolean opt2)
		{
			this.Ask = ask;
			this.Answ = answ;
			this.Opt = opt;
			this.Opt1 = opt1;
			this.Opt2 = opt2;
		}

		public Msg(Boolean ask, System.Windows.Forms.DialogResult answ, Boolean opt, Boolean opt1)
		{
			this.Ask = ask;
			this.Answ = answ;
			this.Opt = opt;
			this.Opt1 = opt1;
			this.Opt2 = false;
		}

		public Msg(Boolean ask, System.Windows.Forms.DialogResult answ, Boolean opt)
		{
			this.Ask = ask;
			this.Answ = answ;
			this.Opt = opt;
			this.Opt1 = false;
			this.Opt2 = false;
		}

		/// <summary>
		/// By default the prompt is shown and no answer is remembered.
		/// </summary>
		public Msg()
		{
			this.Ask = true;
			this.Answ = System.Windows.Forms.DialogResult.None;
			this.Opt = false;
			this.Opt1 = false;
			this.Opt2 = false;
		}
	}
	
	
	
	public class MessagesSection			// this object will be serialized
	{
		public Msg MsgLoadingCalifilesOpenImport;	// in Imager with config loader, try open import of califiles
		public Msg MsgLoadingCalifilesAccessDenied;	// in Imager with config loader, califiles are locked
		public Msg MsgAskForSaving;					// in Imager DeviceForm, for asking to save config when disconnect
		public Msg MsgAskSwitchNarrowFormat;		// in Imager DeviceForm, for asking to switch to narrow video format
		public Msg MsgAskStopTriggeredRecording;	// in Imager DeviceForm, for asking to stop triggered recording
		public Msg MsgTooBigForJPEG;				// in Imager DeviceForm, a snapshot does not fit in JPEG format
		public Msg MsgLoadConfigFromVideo;			// when loading a video, load config
		public Msg MsgLoadConfigFromSnapshot;		// when loading a snapshot, load config
		public Msg MsgDownloadCalidata;				// when user wants to download califiles
		public Msg MsgGetDeviceCalidata;			// in Imager DeviceForm, read califiles from camera
		public Msg MsgNoPifCable;					// in Merger DeviceForm, no pif cable, only take AI continously
		public Msg MsgPifEEPROM;					// in Merger DeviceForm, PIF-read was faulty
		public Msg MsgWarningDeviceLost;			// in Merger DeviceForm, 1st warning message for lost device
		public Msg MsgRemoteCalifilesSend;			// Failed to send calibration to device
		public Msg MsgAskTouchOrTablet;				// Ask if touch style of application should be applied
		public Msg MsgCloseDeviceOnConfigMerger;	// when switcing to merger with device connected
		public Msg MsgClippingFormat;				// cenot writ video fomat on looking for device on windows desktops with different res.
		public Msg MsgWarningLS1kHzAndHighSpeed;	// high speed mode in combination with 1 kHz and line scanner open.
		public Msg MsgVideoFormatNotValid;			// Possible only during Autonomous mode of operation, the given video format is invalid
		public Msg MsgDesktopScaleImproper;			// Windoes desktop scaling isn't to 100% wich leeds to several bad UI effects.
		public Msg MsgDiffImageWrongResolution;		// Cannot open diff image because of another Resolution as the current image has
		public Msg MsgWarnFunctionNotOnAutonomDev;  // Warn if a given function isn't available on the connected device. (Autonomous)
		public Msg MsgKeepExternalCommunication;	// remember answer if imager should be kept open or closed
		public Msg MsgLoadingNormtableFile;			// Ask user if load new spectral calibration or keep existing
		public Msg MsgConfigMismatch;				// Inform user that work config matches not saved config from device when he
													// reconnects after disconnect or after exiting from measurement
		public Msg MsgPifTypeMismatch;				// Temperatures above allowed range defined by PIF type
		public Msg MsgAskForSavingConfigToDevice;	// Restore user changes in the config, e.g. when reconnecting to device
		public Msg MsgAbortReconnectEthernet;		// Restore user changes in the config, e.g. when reconnecting to device
		public Msg MsgDiffNormTableFiles;			// Inform user that different norm table is used for calibration and temperature calculation

		/// <summary>
		/// Initializes a new instance of the MessagesSection class.
		/// </summary>
		public MessagesSection()
		{
			this.MsgLoadingCalifilesOpenImport = new Msg();
			this.MsgLoadingCalifilesAccessDenied = new Msg();
			// Entries that differ from the default remember a specific answer or options for the
			// prompt.
			this.MsgAskForSaving = new Msg(true, System.Windows.Forms.DialogResult.No, false);
			this.MsgAskSwitchNarrowFormat = new Msg();
			this.MsgAskStopTriggeredRecording = new Msg();
			this.MsgTooBigForJPEG = new Msg();
			this.MsgLoadConfigFromVideo = new Msg(true, System.Windows.Forms.DialogResult.Yes, true, true);
			this.MsgLoadConfigFromSnapshot = new Msg(true, System.Windows.Forms.DialogResult.Yes, true, true);
			// Ask is false, so calibration data is read from the camera without asking.
			this.MsgGetDeviceCalidata = new Msg(false, System.Windows.Forms.DialogResult.Yes, true, true);
			this.MsgDownloadCalidata = new Msg();
			this.MsgNoPifCable = new Msg(true, System.Windows.Forms.DialogResult.No, false);
			this.MsgPifEEPROM = new Msg(true, System.Windows.Forms.DialogResult.No, false);
			this.MsgWarningDeviceLost = new Msg();
			this.MsgRemoteCalifilesSend = new Msg();
			this.MsgAskTouchOrTablet = new Msg(true, System.Windows.Forms.DialogResult.Cancel, false);
			this.MsgCloseDeviceOnConfigMerger = new Msg();
			this.MsgClippingFormat = new Msg();
			this.MsgWarningLS1kHzAndHighSpeed = new Msg();
			this.MsgVideoFormatNotValid = new Msg(true, System.Windows.Forms.DialogResult.Yes, false);
			this.MsgDesktopScaleImproper = new Msg();
			this.MsgDiffImageWrongResolution = new Msg();
			this.MsgWarnFunctionNotOnAutonomDev = new Msg();
			// Ask is false here, so the stored Yes is used without showing the prompt.
			this.MsgKeepExternalCommunication = new Msg(false, System.Windows.Forms.DialogResult.Yes, false);
			this.MsgLoadingNormtableFile = new Msg();
			this.MsgConfigMismatch = new Msg();
			this.MsgPifTypeMismatch = new Msg();
			this.MsgAskForSavingConfigToDevice = new Msg();
			this.MsgAbortReconnectEthernet = new Msg();
			this.MsgDiffNormTableFiles = new Msg(true, System.Windows.Forms.DialogResult.Yes, false);
		}
	};

	
	public class DebugReport			// debug report settings
	{
		public Boolean Report;
		public Boolean Scroll;
		public Boolean ReportTime;
		public Int32 StopAfter;
		public Boolean ReportHID;
		public String ReportHIDFilter;
		public String ReportHIDHighlight;

		/// <summary>
		/// Initializes a new instance of the DebugReport class.
		/// </summary>
		public DebugReport()
		{
			this.Report = true;
			this.Scroll = true;
			this.ReportTime = true;
			this.StopAfter = 1000;
			this.ReportHID = false;
			this.ReportHIDFilter = this.ReportHIDHighlight = "";
		}
	}

	//Temp Table settings for the popup menu
	public class TempTableSettings
	{
		public bool ShowEnergy;
		public bool ScaleEnergy;
		public bool ShowPrimary;
		public bool ScalePrimary;
		public bool ShowNorm;
		public bool ScaleNorm;
		public bool ShowNormalized;
		public bool ScaleNormalized;

		/// <summary>
		/// Initializes a new instance of the TempTableSettings class.
		/// </summary>
		public TempTableSettings()
		{
			this.ShowEnergy = true;
			this.ScaleEnergy = true;
			this.ShowPrimary = true;
			this.ScalePrimary = true;
			this.ShowNormalized = true;
			this.ScaleNormalized = true;
		}
	}
}
