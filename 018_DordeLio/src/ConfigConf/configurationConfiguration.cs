/*
 * Holds the settings tree that the program persists with XmlSerializer: a Configuration holds an
 * array of ConfigData profiles, and each profile holds one object per settings section. Each
 * section has a parameterless constructor that sets the defaults, which XmlSerializer needs, and a
 * copy constructor. ConfigData and Configuration call the section copy constructors in turn to
 * copy a whole profile set. LinescannerSection also keeps runtime state marked XmlIgnore. That
 * state is a change flag plus a cached user line, rebuilt from the pixel base points only when the
 * points, the sighting size or the interpolation mode change. Pixel and relative copies of those
 * points are converted into each other on request and are never synchronised automatically.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using DordeLio.FilterGraph;
using DordeLio.Helper;
using DordeLio.FastSnapshotLoader;
using DordeLio.Merger;
using DordeLio.Avi2;
using SelectionTrackbar;


namespace DordeLio.ConfigConf
{
	/// <summary>
	/// LinescannerSection
	/// </summary>
	[Serializable]
	public class LinescannerSection
	{
		//------------------------------------------------------------------------
		// public config parameters
		[DefaultValue(false)]
		public bool Enable;
		/// <summary>
		/// The parameterless constructor assigns the same values as these DefaultValue attributes.
		/// Keep the two in step, because XmlSerializer leaves out any field whose value equals its
		/// DefaultValue, and reading the file back then depends on the constructor supplying that
		/// value.
		/// </summary>
		[DefaultValue(true)]
		public bool SightingView;
		[DefaultValue(Orientation.TopDown)]
		public Orientation SrcOrientation;
		[DefaultValue(Orientation.TopDown)]
		public Orientation DstOrientation;
		[DefaultValue(false)]
		public bool MirrorLine;
		[DefaultValue(10)]
		public int SrcFirstLine;
		[DefaultValue(10)]
		public int SrcLastLine;
		[DefaultValue(600)]
		public int HistoryLines;
		[DefaultValue(0)]
		public int PrecarriageLines;
		[DefaultValue(0.0)]
		public double PrecarriageLength;
		[DefaultValue(10.0)]
		public double HistoryTimePrevRec;
		[DefaultValue(LSPresentMode.LengthWidth)]
		public LSPresentMode PresentMode;
		[DefaultValue(5.0)]
		public double ScanLength;
		[DefaultValue(3.0)]
		public double WidthOfLine;
		[DefaultValue(0.5)]
		public double Feedrate;
		[DefaultValue("m")]
		public string WidthOfLineUnit;
		[DefaultValue(0.0)]
		public double UserScanTime;
		public System.Drawing.Point P1;
		public System.Drawing.Point P2;
		public System.Drawing.PointF P1F;
		public System.Drawing.PointF P2F;
		/// <summary>
		/// Points holds the user line's base points in pixels and PointsF the same points relative
		/// to the image size. They are parallel arrays, linked only through PixelToRelative and
		/// RelativeToPixel, and only while both have the same length.
		/// </summary>
		public System.Drawing.Point[] Points;
		public System.Drawing.PointF[] PointsF;
		[DefaultValue(LSMode.Continuous)]
		public LSMode Mode;
		[DefaultValue(LSRefMode.End)]
		public LSRefMode RefMode;
		[DefaultValue(LSAuxPointsMode.Lines)]
		public LSAuxPointsMode AuxPointsMode;
		[DefaultValue(false)]
		public bool HistoryTimeAutoSync;
		[DefaultValue(true)]
		public bool FlagAvoidDuringScan;
		[DefaultValue(true)]
		public bool FlagForceAfterScan;
		[DefaultValue(false)]
		public bool AnalyzeAvoidDuringScan;
		[DefaultValue(true)]
		public bool CorrectingAvoidDuringScan;
		[DefaultValue(true)]
		public bool EnableBuffering;
		[DefaultValue(false)]
		public bool KeepPixels;
		[DefaultValue(false)]
		public bool UseAutoSnapshot;
		[DefaultValue(1)]
		public int AutoSnapshotInterval;
		[DefaultValue(false)]
		public bool SnapshotsWithCompleteLinescansOnly;
		[DefaultValue(false)]
		public bool SnapshotsWhileRecording;
		[DefaultValue(false)]
		public bool SnapshotsWhilePlaying;

		//------------------------------------------------------------------------
		// internal config parameters

		[DefaultValue(true)]
		public bool KeepAspectRatio;
		/// <summary>
		/// Unlike most members below, this rectangle is duplicated in the copy constructor through
		/// its own copy constructor.
		/// </summary>
		public ConfigFile.Rect SelfTriggerRect;
		[DefaultValue(0.0)]
		public double SelfTriggerThresholdMin;
		[DefaultValue(100.0)]
		public double SelfTriggerThresholdMax;
		[DefaultValue(false)]
		public bool UseSelfTriggerThresholdMin;
		[DefaultValue(false)]
		public bool UseSelfTriggerThresholdMax;

		[DefaultValue(0)]
		public double HoldoffTime;
		[DefaultValue(false)]
		public bool ExtTriggerAvoidRetrigger;
		[DefaultValue(0.0)]
		public double ExtTriggerDelay;

		/// <summary>
		/// These three members are assigned directly in the copy constructor, with no copy
		/// constructor call like the one SelfTriggerRect gets.
		/// </summary>
		public LinescannerAveraging Averaging;
		public LinescannerSightingView AltSV;

		public LinescannerAutoDetect AutoDetect;

		[DefaultValue(false)]
		public bool ReprocessMerging;	
		[DefaultValue(ReprocessMergingSeparateObjects.NoOffset)]
		public ReprocessMergingSeparateObjects SeparateObjects;

		/// <summary>
		/// LSChanged
		/// </summary>
		[XmlIgnore]
		public bool LSChanged = false;

		/// <summary>
		/// UserLine
		/// </summary>
		[XmlIgnore]
		public System.Drawing.PointF[] UserLine;

		/// <summary>
		/// UserLineBasePoints
		/// </summary>
		[XmlIgnore]
		public System.Drawing.Point[] UserLineBasePoints = null;

		/// <summary>
		/// SightingWidth
		/// </summary>
		[XmlIgnore]
		public int SightingWidth = 0;

		/// <summary>
		/// SightingHeight
		/// </summary>
		[XmlIgnore]
		public int SightingHeight = 0;

		/// <summary>
		/// SightingAuxPointsMode
		/// </summary>
		[XmlIgnore]
		public LSAuxPointsMode SightingAuxPointsMode;

		/// <summary>
		/// UpdateUserLine
		/// </summary>
		/// <param name="Width"></param>
		/// <param name="Height"></param>
		public void UpdateUserLine(int Width, int Height)
		{
			// Rebuilds UserLine from Points, but only when something it depends on has changed.
			// Those inputs are the base points, the sighting size and AuxPointsMode. With fewer
			// than two points, or with Points null, it does nothing and UserLine keeps its
			// previous value.
			int i;
			bool update = false;

			if (Points != null)
			{
				int count = Points.Length;
				if (count >= 2)
				{
					update = false;
					int last = count - 1;
					// The cache is compared element by element only when it has the same length.
					// Any differing element is copied into it and marks an update. A cache that is
					// missing or a different length is replaced by a new copy, which always counts
					// as an update.
					if (UserLineBasePoints != null && count == UserLineBasePoints.Length)
					{
						for (i = 0; i <= last; i++)
						{
							if (UserLineBasePoints[i] != Points[i])
							{
								UserLineBasePoints[i] = Points[i];
								update = true;
							}
						}
					}
					else
					{
						UserLineBasePoints = new System.Drawing.Point[count];
						for (i = 0; i <= last; i++)
						{
							UserLineBasePoints[i] = Points[i];
						}
						update = true;
					}

					// For example, the first call with two points and a 160 by 120 view allocates
					// the cache and moves the size from 0 by 0, so the line is built. A second
					// call with the same inputs ends at the early return below.
					if (SightingWidth != Width)
					{
						SightingWidth = Width;
						update = true;
					}

					if (SightingHeight != Height)
					{
						SightingHeight = Height;
						update = true;
					}
					// A change of interpolation mode forces a rebuild even when points and size
					// are unchanged. Only when neither the mode nor anything else changed does the
					// method return without touching UserLine.
					LSAuxPointsMode SAPM = this.AuxPointsMode;
					if (SightingAuxPointsMode != SAPM)
					{
						SightingAuxPointsMode = SAPM;
					}
					else if (update == false)
					{
						return;
					}

					LSAuxPointsMode APM = this.AuxPointsMode;
					// Lines goes through NonSpline without the view size, while Splines also
					// passes the sighting size to GetValues. Any other mode leaves UserLine as it
					// was, although the cached inputs have already been updated.
					switch (APM)
					{
						case LSAuxPointsMode.Lines:
							NonSpline line = new NonSpline();
							line.Create(Points);

							UserLine = line.GetValues();

							break;

						case LSAuxPointsMode.Splines:
							Spline spline = new Spline();
							spline.Create(Points);
							System.Drawing.Size size;
							size = new System.Drawing.Size(Width, Height);
							UserLine = spline.GetValues(size);
							break;

						default:
							break;
					}

				}
			}
		}

		/// <summary>
		/// CasteljauPoint
		/// </summary>
		/// <param name="points"></param>
		/// <param name="r"></param>
		/// <param name="i"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		public System.Drawing.PointF CasteljauPoint(System.Drawing.Point[] points, int r, int i, float t)
		{
			// Evaluates one point of the de Casteljau triangle. The point at level r and index i
			// is (1 - t) times point (r - 1, i) plus t times point (r - 1, i + 1). Calling it with
			// r equal to points.Length - 1 and i = 0 gives the Bezier curve point at t. For
			// example, points (0,0), (10,0) and (10,10) with t = 0.5 give (5,0) and (10,5) at
			// level 1, then (7.5,2.5). The condition i + r < points.Length must hold. Shared
			// sub-points are recomputed, so the number of calls doubles with each level.
			if (r == 0) return points[i];

			System.Drawing.PointF P;

			System.Drawing.PointF P1 = CasteljauPoint(points, r - 1, i, t);
			System.Drawing.PointF P2 = CasteljauPoint(points, r - 1, i + 1, t);


			// At t = 0 the result is points[i], and at t = 1 it is points[i + r].
			float A = 1 - t;
			float Term1 = P1.X * A;
			float Term2 = P1.Y * A;
			P = new System.Drawing.PointF(P2.X * t + Term1, P2.Y * t + Term2);

			return P;
		}

		#region copy constructor
		/// <summary>
		/// LinescannerSection
		/// </summary>
		/// <param name="linescanner"></param>
		public LinescannerSection(LinescannerSection linescanner)
		{
			// The copy starts unchanged and without the cached user line, so its first
			// UpdateUserLine call always rebuilds that line.
			LSChanged = false;

			Enable = linescanner.Enable;
			SightingView = linescanner.SightingView;
			SrcOrientation = linescanner.SrcOrientation;
			DstOrientation = linescanner.DstOrientation;
			MirrorLine = linescanner.MirrorLine;
			SrcFirstLine = linescanner.SrcFirstLine;
			SrcLastLine = linescanner.SrcLastLine;
			HistoryLines = linescanner.HistoryLines;
			PrecarriageLines = linescanner.PrecarriageLines;
			PrecarriageLength = linescanner.PrecarriageLength;
			HistoryTimePrevRec = linescanner.HistoryTimePrevRec;
			PresentMode = linescanner.PresentMode;
			ScanLength = linescanner.ScanLength;
			WidthOfLine = linescanner.WidthOfLine;
			Feedrate = linescanner.Feedrate;
			WidthOfLineUnit = linescanner.WidthOfLineUnit;
			UserScanTime = linescanner.UserScanTime;
			P1 = linescanner.P1;
			P2 = linescanner.P2;
			P1F = linescanner.P1F;
			P2F = linescanner.P2F;
			// The point arrays are rebuilt element by element, so later edits to the copy's arrays
			// do not reach the source. The source's Points and PointsF must not be null, or
			// reading Length throws.
			Points = new System.Drawing.Point[linescanner.Points.Length];
			for (int i=0; i < Points.Length ; i++) Points [i] = linescanner.Points [i];
			PointsF = new System.Drawing.PointF[linescanner.PointsF.Length];
			for (int i=0; i < PointsF.Length; i++) PointsF [i] = linescanner.PointsF [i];
			Mode = linescanner.Mode;
			RefMode = linescanner.RefMode;
			AuxPointsMode = linescanner.AuxPointsMode;
			HistoryTimeAutoSync = linescanner.HistoryTimeAutoSync;
			FlagAvoidDuringScan = linescanner.FlagAvoidDuringScan;
			FlagForceAfterScan = linescanner.FlagForceAfterScan;
			AnalyzeAvoidDuringScan = linescanner.AnalyzeAvoidDuringScan;
			CorrectingAvoidDuringScan = linescanner.CorrectingAvoidDuringScan;
			EnableBuffering = linescanner.EnableBuffering;
			KeepPixels = linescanner.KeepPixels;
			UseAutoSnapshot = linescanner.UseAutoSnapshot;
			AutoSnapshotInterval = linescanner.AutoSnapshotInterval;
			SnapshotsWithCompleteLinescansOnly = linescanner.SnapshotsWithCompleteLinescansOnly;
			SnapshotsWhileRecording = linescanner.SnapshotsWhileRecording;
			SnapshotsWhilePlaying = linescanner.SnapshotsWhilePlaying;

			//-------------------------
			KeepAspectRatio = linescanner.KeepAspectRatio;
			SelfTriggerRect = new ConfigFile.Rect(linescanner.SelfTriggerRect);
			SelfTriggerThresholdMin = linescanner.SelfTriggerThresholdMin;
			SelfTriggerThresholdMax = linescanner.SelfTriggerThresholdMax;
			UseSelfTriggerThresholdMin = linescanner.UseSelfTriggerThresholdMin;
			UseSelfTriggerThresholdMax = linescanner.UseSelfTriggerThresholdMax;

			HoldoffTime = linescanner.HoldoffTime;
			ExtTriggerAvoidRetrigger = linescanner.ExtTriggerAvoidRetrigger;
			ExtTriggerDelay = linescanner.ExtTriggerDelay;
			// AltSV, Averaging and AutoDetect are assigned as they are, without a copy constructor
			// call.
			AltSV = linescanner.AltSV;
			Averaging = linescanner.Averaging;

			AutoDetect = linescanner.AutoDetect;

			ReprocessMerging = linescanner.ReprocessMerging;
			SeparateObjects = linescanner.SeparateObjects;
		}
		#endregion

		#region constructor
		/// <summary>
		/// LinescannerSection
		/// </summary>
		public LinescannerSection()
		{
			// These values match the DefaultValue attributes on the fields.
			LSChanged = false;

			Enable = false;
			SightingView = true;
			SrcOrientation = Orientation.TopDown;
			DstOrientation = Orientation.TopDown;
			MirrorLine = false;
			SrcFirstLine = 10;
			SrcLastLine = 10;
			HistoryLines = 600;
			PrecarriageLines = 0;
			PrecarriageLength = 0;
			HistoryTimePrevRec = 10;
			PresentMode = LSPresentMode.LengthWidth;
			ScanLength = 5;
			WidthOfLine = 3;
			// The product evaluates to 0.5, which matches DefaultValue(0.5).
			Feedrate = 5 * 0.1;
			WidthOfLineUnit = "m";
			UserScanTime = 0;
			// The two default base points are the same corners as P1 and P2. PointsF holds them in
			// relative form, (0,0) and (1,1), so the two arrays start with equal lengths and can
			// be converted.
			P1 = new System.Drawing.Point(0, 0);
			P2 = new System.Drawing.Point(159, 119);
			P1F = new System.Drawing.PointF(0, 0);
			P2F = new System.Drawing.PointF(1, 1);
			Points = new System.Drawing.Point[] { new System.Drawing.Point(0, 0), new System.Drawing.Point(159, 119) };
			PointsF = new System.Drawing.PointF[] { new System.Drawing.PointF(0, 0), new System.Drawing.PointF(1, 1) };
			Mode = LSMode.Continuous;
			RefMode = LSRefMode.End;
			AuxPointsMode = LSAuxPointsMode.Lines;
			HistoryTimeAutoSync = false;
			FlagAvoidDuringScan = true;
			FlagForceAfterScan = true;
			AnalyzeAvoidDuringScan = false;
			CorrectingAvoidDuringScan = true;
			EnableBuffering = true;
			KeepPixels = false;
			UseAutoSnapshot = false;
			AutoSnapshotInterval = 1;
			SnapshotsWithCompleteLinescansOnly = false;
			SnapshotsWhileRecording = false;
			SnapshotsWhilePlaying = false;

			KeepAspectRatio = true;
			SelfTriggerRect = new ConfigFile.Rect(0, 0, 159, 5);
			SelfTriggerThresholdMin = 0.0;
			SelfTriggerThresholdMax = 100.0;
			UseSelfTriggerThresholdMin = false;
			UseSelfTriggerThresholdMax = false;
			HoldoffTime = 0;
			ExtTriggerAvoidRetrigger = false;
			ExtTriggerDelay = 0.0;
			AltSV = new LinescannerSightingView();
			Averaging = new LinescannerAveraging();

			AutoDetect = new LinescannerAutoDetect();

			ReprocessMerging = false;
			SeparateObjects = ReprocessMergingSeparateObjects.NoOffset;
		}

		#endregion

		#region relative to pixel conversation
		/// <summary>
		/// PixelToRelative
		/// </summary>
		/// <param name="size"></param>
		public void PixelToRelative(System.Drawing.Size size)
		{
			// Fills PointsF from Points using the given image size. It returns with no change for
			// a zero width or height.
			if ((size.Width == 0) || (size.Height == 0)) return;

			// When the array lengths differ, neither array is touched, so a caller that changes
			// the number of points has to resize both arrays.
			if (Points.Length == PointsF.Length)
			{
				for (int i = 0; i < Points.Length; i++)
				{
					System.Drawing.PointF pointF = Program.ToRelative(Points[i], size);
					PointsF[i] = pointF;
				}
			}
		}

		/// <summary>
		/// RelativeToPixel
		/// </summary>
		/// <param name="size"></param>
		public void RelativeToPixel(System.Drawing.Size size)
		{
			// Does the reverse of PixelToRelative: it overwrites Points from PointsF. It has the
			// same guards for zero size and mismatched lengths.
			if ((size.Width == 0) || (size.Height == 0)) return;

			if (Points.Length == PointsF.Length)
			{
				for (int i = 0; i < Points.Length; i++)
				{
					System.Drawing.Point point = Program.ToAbsolute(PointsF[i], size);
					Points[i] = point;
				}
			}

		}

		#endregion

		#region get/set property

		/// <summary>
		/// IsEnable
		/// </summary>
		[XmlIgnore]
		public bool IsEnable
		{
			// The MarshalAs attributes marshal the bool as a single byte when it crosses an
			// interop boundary. The setter raises LSChanged only on a real change, and nothing
			// shown here clears the flag again except the constructors.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return Enable; }
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value != Enable)
				{
					Enable = value;
					LSChanged = true;
				}
			}
		}

		/// <summary>
		/// IsSightingView
		/// </summary>
		[XmlIgnore]
		public bool IsSightingView
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return SightingView; }
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value != SightingView)
				{
					SightingView = value;
					LSChanged = true;
				}
			}
		}

		/// <summary>
		/// IsAutoDetect
		/// </summary>
		public bool IsAutoDetect
		{
			// True only for the AutoHorz and AutoVert source orientations. Being get-only, the
			// property is not written by XmlSerializer.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return ((SrcOrientation == Orientation.AutoHorz) || (SrcOrientation == Orientation.AutoVert)); }
		}

		#endregion

	};


	/// <summary>
	/// ExternalCommunicationSection
	/// </summary>
	[Serializable]
	public class ExternalCommunicationSection
	{
		/// <summary>
		/// Settings for external control, either IPC or a serial port, edited mostly through
		/// SetConfig. PendingAnswer is runtime-only and is not carried over by the copy
		/// constructor, so a copy starts with null.
		/// </summary>
		[DefaultValue(ExternalCommunicationMode.Off)]
		public ExternalCommunicationMode Mode;
		[DefaultValue(DordeLio.FilterGraph.IPCFrameMode.Off)]
		public DordeLio.FilterGraph.IPCFrameMode IPCFramemode;
		[DefaultValue(5)]
		public int IPCFrameBuffers;
		[DefaultValue(true)]
		public bool IPCUseTimeout;
		[DefaultValue(10)]
		public int IPCTimeout;
		[DefaultValue("COM1")]
		public string Comport;
		[DefaultValue(9600)]
		public int Baudrate;
		[DefaultValue(false)]
		public bool UseBusAddress;
		[DefaultValue(1)]
		public ushort BusAddress;
		[DefaultValue(false)]
		public bool IPCSelfNotification;

		/// <summary>
		/// streamingConfig
		/// </summary>
		public StreamingConfig streamingConfig;
				
		/// <summary>
		/// PendingAnswer
		/// </summary>
		[XmlIgnore]
		public string PendingAnswer;

		/// <summary>
		/// ExternalCommunicationSection
		/// </summary>
		/// <param name="ec"></param>
		public ExternalCommunicationSection(ExternalCommunicationSection ec)
		{
			Mode = ec.Mode;
			IPCFramemode = ec.IPCFramemode;
			IPCFrameBuffers = ec.IPCFrameBuffers;
			IPCUseTimeout = ec.IPCUseTimeout;
			IPCTimeout = ec.IPCTimeout;
			IPCSelfNotification = ec.IPCSelfNotification;
			Comport = ec.Comport;
			Baudrate = ec.Baudrate;
			UseBusAddress = ec.UseBusAddress;
			BusAddress = ec.BusAddress;
			// Unlike the parameterless constructor, which creates a new StreamingConfig, this
			// assigns the source's instance.
			streamingConfig = ec.streamingConfig;
		}

		/// <summary>
		/// ExternalCommunicationSection
		/// </summary>
		public ExternalCommunicationSection()
		{
			Mode = ExternalCommunicationMode.Off;
			IPCFramemode = DordeLio.FilterGraph.IPCFrameMode.Off;
			IPCFrameBuffers = 5;
			IPCUseTimeout = true;
			IPCTimeout = 10;
			IPCSelfNotification = false;
			Comport = "COM1";
			Baudrate = 9600;
			UseBusAddress = false;
			BusAddress = 1;
			streamingConfig = new StreamingConfig();
		}

		/// <summary>
		/// SetConfig
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="ipcFramemode"></param>
		/// <param name="comport"></param>
		/// <param name="baudrate"></param>
		public void SetConfig(int mode, int ipcFramemode, int comport, int baudrate)
		{
			// Maps integer codes to the mode. Code 1 selects IPC and casts ipcFramemode to the
			// enum as given, ignoring the port arguments. Code 2 selects COM and ignores
			// ipcFramemode. Any other code changes nothing, not even Mode.
			switch (mode)
			{
				case 1:
					Mode = ExternalCommunicationMode.IPC;
					IPCFramemode = (DordeLio.FilterGraph.IPCFrameMode)ipcFramemode;
					break;
				case 2:
					Mode = ExternalCommunicationMode.COM;
					// A port number from 0 to 255 becomes a name, for example 3 becomes "COM3". A
					// number out of that range keeps the previous Comport name, while Mode and
					// Baudrate are still set.
					if ((0 <= comport) && (comport <= 255))
					{
						Comport = String.Format("COM{0}", comport);
					}
					Baudrate = baudrate;
					break;
				default:
					break;
			}
		}

	};


	/// <summary>
	/// MergedDeviceSection
	/// </summary>
	[Serializable]
	public class MergedDeviceSection
	{
		/// <summary>
		/// Device
		/// </summary>
		public MergerDstDev Device;

		/// <summary>
		/// Available
		/// </summary>
		public bool Available
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// True when the destination device lists at least one source imager. Device must
				// be non-null for this getter to work.
				MergerSrcDev[] MD = Device.Imagers;
				return ((MD != null) && (MD.Length > 0));
			}
		}

		/// <summary>
		/// MergedDeviceSection
		/// </summary>
		/// <param name="md"></param>
		public MergedDeviceSection(MergedDeviceSection md)
		{
			// The copy receives the source's Device directly, with no copy constructor call.
			Device = md.Device;
		}

		/// <summary>
		/// MergedDeviceSection
		/// </summary>
		public MergedDeviceSection()
		{
			Device = new MergerDstDev();
		}
	};


	/// <summary>
	/// KeysSection
	/// </summary>
	[Serializable]
	public class KeysSection
	{
		[DefaultValue(HotkeyMode.Snap)]
		public HotkeyMode HKMode;
		[DefaultValue(HotkeyUp.Laser)]
		public HotkeyUp HKUp;
		[DefaultValue(HotkeyDown.Flag)]
		public HotkeyDown HKDown;

		/// <summary>
		/// KeysSection
		/// </summary>
		/// <param name="ks"></param>
		public KeysSection(KeysSection ks)
		{
			// Copies the three hotkey assignments, which are the only members of this section.
			HKMode = ks.HKMode;
			HKUp = ks.HKUp;
			HKDown = ks.HKDown;
		}

		/// <summary>
		/// KeysSection
		/// </summary>
		public KeysSection()
		{
			HKMode = HotkeyMode.Snap;
			HKUp = HotkeyUp.Laser;
			HKDown = HotkeyDown.Flag;
		}
	}

	/// <summary>
	/// ConfigData
	/// </summary>
	[Serializable]
	public class ConfigData
	{
		/// <summary>
		/// version
		/// </summary>
		public string version; //1.0.0.0

		/// <summary>
		/// ID
		/// </summary>
		public string ID;
		/// <summary>
		/// Name
		/// </summary>
		public string Name; // User defined description of this profile

		/// <summary>
		/// Main
		/// </summary>
		public MainSection Main;

		/// <summary>
		/// Measuring
		/// </summary>
		public MeasuringSection Measuring;

		/// <summary>
		/// Settings
		/// </summary>
		public SettingsSection Settings;

		/// <summary>
		/// Histogram
		/// </summary>
		public HistogramSection Histogram;

		/// <summary>
		/// Diagram
		/// </summary>
		public DiagramSection Diagram;

		/// <summary>
		/// Chart
		/// </summary>
		public ChartSection Chart;

		/// <summary>
		/// Recording
		/// </summary>
		public RecordingSection Recording;

		/// <summary>
		/// Playing
		/// </summary>
		public PlayingSection Playing;

		/// <summary>
		/// Linescanner
		/// </summary>
		public LinescannerSection Linescanner;
		/// <summary>
		/// ExtComm
		/// </summary>
		public ExternalCommunicationSection ExtComm;

		/// <summary>
		/// MergedDevice
		/// </summary>
		public MergedDeviceSection MergedDevice;

		/// <summary>
		/// Keys
		/// </summary>
		public KeysSection Keys;

		/// <summary>
		/// captureScreenConfig
		/// </summary>
		public CaptureScreenConfig captureScreenConfig;

		#region copy constructor
		/// <summary>
		/// ConfigData
		/// </summary>
		/// <param name="cd"></param>
		public ConfigData(ConfigData cd)
		{
			// The copy keeps the source's ID, then builds every section through that section's
			// copy constructor. Each section of cd must be non-null.
			ID = cd.ID;
			InitConfigData(cd);
		}
		#endregion

		#region constructor
		/// <summary>
		/// ConfigData
		/// </summary>
		/// <param name="id"></param>
		public ConfigData(string id)
		{
			// Creates a profile with the given ID and default sections.
			ID = id;
			InitConfigData();
		}

		/// <summary>
		/// ConfigData
		/// </summary>
		public ConfigData()  
		{
			// XmlSerializer uses this constructor when reading. Fields missing from the file keep
			// the defaults set here and in the section constructors.
			ID = "";
			InitConfigData();
		}  

		#endregion

		#region initialize objects

		/// <summary>
		/// InitConfigData
		/// </summary>
		/// <param name="cd"></param>
		protected void InitConfigData(ConfigData cd)
		{
			// Name and version are carried over, and every section is copied with its own copy
			// constructor, including Linescanner with its point arrays.
			version = cd.version;
			Name = cd.Name;
			Main = new MainSection(cd.Main);
			Measuring = new MeasuringSection(cd.Measuring);
			Settings = new SettingsSection(cd.Settings);
			Histogram = new HistogramSection(cd.Histogram);
			Diagram = new DiagramSection(cd.Diagram);
			Chart = new ChartSection(cd.Chart);
			Recording = new RecordingSection(cd.Recording);
			Playing = new PlayingSection(cd.Playing);
			Linescanner = new LinescannerSection(cd.Linescanner);
			ExtComm = new ExternalCommunicationSection(cd.ExtComm);
			MergedDevice = new MergedDeviceSection(cd.MergedDevice);
			Keys = new KeysSection(cd.Keys);
			captureScreenConfig = new CaptureScreenConfig(cd.captureScreenConfig);
		}

		/// <summary>
		/// InitConfigData
		/// </summary>
		protected void InitConfigData()
		{
			version = "1.0.0.0";
			Name = "";
			Main = new MainSection();
			Measuring = new MeasuringSection();
			Settings = new SettingsSection();
			Histogram = new HistogramSection();
			Diagram = new DiagramSection();
			Chart = new ChartSection();
			Recording = new RecordingSection();
			Playing = new PlayingSection();
			Linescanner = new LinescannerSection();
			ExtComm = new ExternalCommunicationSection();
			MergedDevice = new MergedDeviceSection();
			Keys = new KeysSection();
			captureScreenConfig = new CaptureScreenConfig();
		}

		#endregion
	};


	/// <summary>
	/// Configuration
	/// </summary>
	[Serializable]
	public class Configuration
	{
		/// <summary>
		/// version
		/// </summary>
		public string version; //1.0.0.0

		/// <summary>
		/// ID
		/// </summary>
		public string ID;

		/// <summary>
		/// Configurations
		/// </summary>
		public ConfigData[] Configurations; // array of profiles

		#region copy constructor
		/// <summary>
		/// Configuration
		/// </summary>
		/// <param name="configuration"></param>
		public Configuration(Configuration configuration)
		{
			// Copies each profile through ConfigData's copy constructor.
			// configuration.Configurations must be non-null, and an empty array yields an empty
			// copy.
			ID = configuration.ID;
			version = configuration.version;

			int i;
			Configurations = new ConfigData[configuration.Configurations.Length];
			for (i = 0; i < configuration.Configurations.Length; i++)
			{
				Configurations[i] = new ConfigData(configuration.Configurations[i]);
			}
		}
		#endregion

		#region constructor
		/// <summary>
		/// Configuration
		/// </summary>
		/// <param name="cd"></param>
		public Configuration(ConfigData cd)
		{
			// Wraps a copy of a single profile as a one-entry profile set, taking the set's ID and
			// version from that profile.
			ID = cd.ID;
			version = cd.version;
			Configurations = new ConfigData[1];
			Configurations[0] = new ConfigData(cd);
		}

		/// <summary>
		/// Configuration
		/// </summary>
		/// <param name="id"></param>
		public Configuration(string id)
		{
			ID = id;
			version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			Configurations = new ConfigData[1];
			Configurations[0] = new ConfigData(id);
		}

		/// <summary>
		/// Configuration
		/// </summary>
		public Configuration()
		{
			// Every constructor except the copy constructor leaves the set with exactly one
			// default profile.
			ID = "";
			version = "1.0.0.0";
			Configurations = new ConfigData[1];
			Configurations[0] = new ConfigData();
		}

		#endregion

	};
}
