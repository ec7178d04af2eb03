/*
 * Exposes the filter graph's settings, events and connection plumbing. Events keep their
 * subscribers in private delegate fields behind synchronized add/remove accessors and are fired
 * through raise_ helpers. Properties either mirror private fields, forward to Img, read file names
 * and timing directly from the unmanaged block at FGunm, or push image-processing options to the
 * imager device when ImgProc is set. Merged-device support attaches the graph's handlers to a
 * TDordeLioMerger in PreInitMerger, before InitMerger, MergerConfig and StartMerger act on it.
 * Remote-device support builds an ImagerRemoteDevice.Device in InitRemoteConnection, which must
 * run before the config, califile and start/stop/free methods, since they act on RemoteDev and
 * most of them do nothing while it is null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using DordeLio.Merger;
using ImagerRemoteDevice;
using DordeLio.ImagerDevice;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using DordeLio;

namespace DordeLio.FilterGraph
{
	public partial class TDordeLioFilterGraph : IDisposable
	{
		/// <summary>
		/// Delegate fields backing the five custom events declared below; each is combined and
		/// removed inside its event's synchronized accessors and is null while nobody is
		/// subscribed.
		/// </summary>
		private System.EventHandler yn;
		private OnPrepareNewTemperatureTableEventHandler yo;
		private OnAfterNewTemperatureTableEventHandler yp;
		private OnTemperatureModeChangedEventHandler yq;
		private SampleEventHandler yr;

		protected void raise_OnCheckAsyncOperations()
		{
			// The delegate is read once into a local, so the null check and the call see the same
			// value even if a handler unsubscribes on another thread in between.
			OnCheckAsyncOperationsEventHandler onCheckAsyncOperationsEvent = OnCheckAsyncOperations;
			if (onCheckAsyncOperationsEvent != null)
				onCheckAsyncOperationsEvent();
		}

        public event System.EventHandler OnFirstPlayMetadata
		{
			// Synchronized locks the instance for each add and remove, so concurrent subscriptions
			// cannot lose one another's Combine or Remove result.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				yn = (System.EventHandler)Delegate.Combine(yn, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removing a handler that was never added leaves the list unchanged, and removing
				// the last one sets the field back to null.
				yn = (System.EventHandler)Delegate.Remove(yn, value);
			}
		}

		protected void raise_OnFirstPlayMetadata(object value0, EventArgs value1)
		{
            // Same local copy as above; with several subscribers the handlers run one after
            // another in subscription order on the raising thread.
            System.EventHandler onFirstPlayMetadataEvent = yn;
			if (onFirstPlayMetadataEvent != null)
				onFirstPlayMetadataEvent(value0, value1);
		}

        public event OnPrepareNewTemperatureTableEventHandler OnPrepareNewTemperatureTable
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				yo = (OnPrepareNewTemperatureTableEventHandler)Delegate.Combine(yo, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				yo = (OnPrepareNewTemperatureTableEventHandler)Delegate.Remove(yo, value);
			}
		}

		/// <summary>
		/// The parameters are passed by reference, so each subscriber in turn can adjust them and
		/// sees the previous subscriber's changes, and the caller gets the final values after this
		/// returns.
		/// </summary>
		protected void raise_OnPrepareNewTemperatureTable(ref TemperatureCalcParams value0)
		{
			OnPrepareNewTemperatureTableEventHandler onPrepareNewTemperatureTableEvent = yo;
			if (onPrepareNewTemperatureTableEvent != null)
				onPrepareNewTemperatureTableEvent(ref value0);
		}

        public event OnAfterNewTemperatureTableEventHandler OnAfterNewTemperatureTable
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				yp = (OnAfterNewTemperatureTableEventHandler)Delegate.Combine(yp, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				yp = (OnAfterNewTemperatureTableEventHandler)Delegate.Remove(yp, value);
			}
		}

		protected void raise_OnAfterNewTemperatureTable(TemperatureCalcParams value0)
		{
			OnAfterNewTemperatureTableEventHandler onAfterNewTemperatureTableEvent = yp;
			if (onAfterNewTemperatureTableEvent != null)
				onAfterNewTemperatureTableEvent(value0);
		}

        public event OnTemperatureModeChangedEventHandler OnTemperatureModeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				yq = (OnTemperatureModeChangedEventHandler)Delegate.Combine(yq, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				yq = (OnTemperatureModeChangedEventHandler)Delegate.Remove(yq, value);
			}
		}

		/// <summary>
		/// The bool is marshaled as a single byte (U1) when it crosses into native code; with no
		/// subscribers the call does nothing.
		/// </summary>
		protected void raise_OnTemperatureModeChanged(ushort value0, [MarshalAs(UnmanagedType.U1)] bool value1)
		{
			OnTemperatureModeChangedEventHandler onTemperatureModeChangedEvent = yq;
			if (onTemperatureModeChangedEvent != null)
				onTemperatureModeChangedEvent(value0, value1);
		}

        public event SampleEventHandler OnSampleEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				yr = (SampleEventHandler)Delegate.Combine(yr, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				yr = (SampleEventHandler)Delegate.Remove(yr, value);
			}
		}

		/// <summary>
		/// Subscribers receive the raw media sample pointer as it was passed in; nothing here adds
		/// a reference to the sample or checks the pointer for null.
		/// </summary>
		protected unsafe void raise_OnSampleEvent(int value0, double value1, IMediaSample* value2)
		{
			SampleEventHandler onSampleEventEvent = yr;
			if (onSampleEventEvent != null)
				onSampleEventEvent(value0, value1, value2);
		}

        public unsafe string PlayFile
		{
			get
			{
				// The block at FGunm holds three 520-byte UTF-16 slots: capture at 0, play at 520
				// and show at 1040. new string(char*) reads up to the first null character, so
				// each getter depends on a terminator being present in its slot.
				return new string((char*)((sbyte*)FGunm + 520));
			}
		}

		public unsafe string ShowFile
		{
			get
			{
				return new string((char*)((sbyte*)FGunm + 1040));
			}
		}

		public unsafe string CaptureFile
		{
			get
			{
				return new string((char*)FGunm);
			}
			set
			{
				// Writing goes through SetFileName, so the name is cut to fit its 520-byte slot;
				// play and show have no setter here.
				SetFileName(0, value);
			}
		}

		/// <summary>
		/// Stores a file name as the null-terminated UTF-16 string at offset (0 capture, 520 play,
		/// 1040 show); at most 259 characters fit in each slot.
		/// </summary>
		private unsafe void SetFileName(int offset, string name)
		{
			char* p = (char*)((sbyte*)FGunm + offset);
			// A null name writes only the terminator. A longer name is cut: a 300-character path
			// keeps 259 characters plus the terminator at index 259, which is 260 UTF-16 units or
			// exactly 520 bytes, so it never runs into the next slot.
			int n = Math.Min(name == null ? 0 : name.Length, 259);
			for (int i = 0; i < n; i++)
				p[i] = name[i];
			p[n] = '\0';
		}

		public ushort CapFileSize
		{
			get
			{
				return this.wCapFileSize;
			}
			set
			{
				this.wCapFileSize = value;
			}
		}

		public unsafe IntPtr HandleMsgWindow
		{
			get
			{
				return new System.IntPtr(fHandleMsgWindow);
			}
			set
			{
				fHandleMsgWindow = (HWND__*)value.ToInt32();
			}
		}

		public int VideoDeviceIndex
		{
			get
			{
				// Device indexes, IDs and the generic USB flag below are stored on Img; this class
				// keeps no copy of them.
				return this.Img.VideoDeviceIndex;
			}
			set
			{
				this.Img.VideoDeviceIndex = value;
			}
		}

		public int AudioDeviceIndex
		{
			get
			{
				return this.Img.AudioDeviceIndex;
			}
			set
			{
				this.Img.AudioDeviceIndex = value;
			}
		}

		public IPAddress RemoteDeviceIPAddress
		{
			get
			{
				return this.remoteDeviceIPAddress;
			}
			set
			{
				this.remoteDeviceIPAddress = value;
			}
		}

		public ushort RemoteDevicePortControl
		{
			get
			{
				return this.remoteDevicePortControl;
			}
			set
			{
				this.remoteDevicePortControl = value;
			}
		}

		public ushort RemoteDevicePortFrames
		{
			get
			{
				return this.remoteDevicePortFrames;
			}
			set
			{
				this.remoteDevicePortFrames = value;
			}
		}

		public Version RemoteDeviceServerVersion
		{
			get
			{
				return this.remoteDeviceServerVersion;
			}
		}

		public bool WantPreview
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fWantPreview;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fWantPreview = value;
			}
		}

		public int CapStartTime
		{
			get
			{
				return this.lCapStartTime;
			}
			set
			{
				this.lCapStartTime = value;
			}
		}

		public int CapStopTime
		{
			get
			{
				return this.lCapStopTime;
			}
			set
			{
				this.lCapStopTime = value;
			}
		}

		public string FriendlyName
		{
			get
			{
				return this.friendlyName;
			}
			set
			{
				this.friendlyName = value;
			}
		}

		public IPCFrameMode IPCFramemode
		{
			get
			{
				return this.IPCframemode;
			}
			set
			{
				this.IPCframemode = value;
			}
		}

		public ushort PID
		{
            get
            {
                return this.Img.PID;
            }
			set
			{
				this.Img.PID = value;
			}
		}

		public ushort VID
		{
			get
			{
				return this.Img.VID;
			}
			set
			{
				this.Img.VID = value;
			}
		}

		public bool GenericUSBServer
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.Img.GenericUSBServer;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.Img.GenericUSBServer = value;
			}
		}

		public bool LinescannerEnable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fLinescannerEnable;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fLinescannerEnable = value;
				// useSecondaryGraph becomes true when exactly one of the line scanner and the
				// event grabber is enabled, and false when both are on or both are off.
				this.useSecondaryGraph = this.fEventGrabberEnable != value;
			}
		}

		public bool LinescannerSightingView
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fLinescannerSightingView;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fLinescannerSightingView = value;
			}
		}

		public LinescannerConfig LinescannerCongiguration
		{
			get
			{
				// Both directions go through the LinescannerConfig constructor, so the property
				// returns and stores new instances rather than the field itself or the caller's
				// object.
				return new LinescannerConfig(this.fLinescannerConfig);
			}
			set
			{
				this.fLinescannerConfig = new LinescannerConfig(value);
			}
		}

		public bool LinescannerReprocessMerging
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fLinescannerConfig.ReprocessMerging;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                LinescannerConfig linescannerConfig = this.fLinescannerConfig;
				if (linescannerConfig.ReprocessMerging != value)
				{
					linescannerConfig.ReprocessMerging = value;
					// The merger overlap regions are reconfigured only on an actual change, so
					// assigning the current value again does no extra work.
					ConfigLinescanner_MergerOverlapRegions();
				}
			}
		}

		public ReprocessMergingSeparateObjects LinescannerReprocessMergingSeparateObjects
		{
			get
			{
				return this.fLinescannerConfig.SeparateObjects;
			}
			set
			{
				LinescannerConfig linescannerConfig = this.fLinescannerConfig;
				// The enum values are compared as integers; as with ReprocessMerging,
				// reconfiguration runs only when the value differs.
				if ((int)linescannerConfig.SeparateObjects != (int)value)
				{
					linescannerConfig.SeparateObjects = value;
					ConfigLinescanner_MergerOverlapRegions();
				}
			}
		}

		public bool AllowProprietaryPIF
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fAllowProprietaryPIF;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fAllowProprietaryPIF = value;
			}
		}

		public bool UseExternalProbeForReferencing
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fUseExternalProbeForReferencing;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fUseExternalProbeForReferencing = value;
			}
		}

		public bool ArrangeUserDef
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fArrangeUserDef;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fArrangeUserDef = value;
			}
		}

		public SnapshotResolutionMode StillImgResMode
		{
			get
			{
				return this.fStillImgResMode;
			}
			set
			{
				this.fStillImgResMode = value;
			}
		}

		public bool StillImgDrawOvl
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fStillImgDrawOvl;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fStillImgDrawOvl = value;
			}
		}

		public bool RadialDistortionCorr
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fRadialDistortionCorr;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fRadialDistortionCorr = value;
			}
		}

		public bool Rotate
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fRotate;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fRotate = value;
			}
		}

		public bool Zoom
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fZoom;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fZoom = value;
			}
		}

		public TTestPatternPosition TestpatternPosition
		{
			get
			{
				return this.fTestpatternPosition;
			}
			set
			{
				this.fTestpatternPosition = value;
			}
		}

		public int Test
		{
			get
			{
				return this.test;
			}
			set
			{
				this.test = value;
			}
		}

		public int NumVCapDevices
		{
			get
			{
				return this.Img.NumVCapDevices;
			}
			set
			{
				this.Img.NumVCapDevices = value;
			}
		}

		public SnapshotMetadata Metadata
		{
			get
			{
				return this.metadata;
			}
		}

		public RDC RadialDistortionCorrection
		{
			set
			{
				this.SetRadialDistortionCorrection(value);
			}
		}

		public bool RadialDistortionWideMode
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// The value is not stored anywhere, so a call made while ImgProc is false has no
				// effect at all.
				if (!this.ImgProc)
					return;
				// Every device call in these image-processing setters targets device index 0.
				DordeLio.ImagerDevice.Device.SetRadialDistortionWideMode(0, value);
			}
		}

		public double RotateAngle
		{
			get
			{
				return this.fRotateAngle;
			}
			set
			{
				this.fRotateAngle = value;
				// The angle is always kept, but it is forwarded only while both rotation and image
				// processing are on; the non-short-circuit & on two bools gives the same result as
				// &&.
				if (!(this.fRotate & this.ImgProc))
					return;
				DordeLio.ImagerDevice.Device.SetRotateAngle(0, value);
			}
		}

		public bool RotateAutoResize
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fRotateAutoResize;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fRotateAutoResize = value;
				// Unlike RotateAngle, this forwards whenever ImgProc is set, whether or not
				// rotation is enabled.
				if (!this.ImgProc)
					return;
				DordeLio.ImagerDevice.Device.SetRotateAutoResize(0, value);
			}
		}

		public Rectangle ZoomRect
		{
			get
			{
				return this.fZoomRect;
			}
		}

		public bool SoSCorrectionEnable
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (!this.ImgProc)
					return;
				DordeLio.ImagerDevice.Device.SetSoSCorrectionEnable(0, value);
			}
		}

		public DenoiseMode Denoising
		{
			set
			{
				if (!this.ImgProc)
					return;
				// The cast maps by numeric value, so DenoiseMode and TDenoiseMode members must
				// keep matching numbers; the same holds for SharpMode and TSharpMode below.
				DordeLio.ImagerDevice.Device.SetDenoiseMode(0, (TDenoiseMode)value);
			}
		}

		public SharpMode Sharpening
		{
			set
			{
				if (!this.ImgProc)
					return;
				DordeLio.ImagerDevice.Device.SetSharpMode(0, (TSharpMode)value);
			}
		}

		public int IPCFrameBuffers
		{
			get
			{
				return this.fIPCFrameBuffers;
			}
			set
			{
				this.fIPCFrameBuffers = value;
			}
		}

		public unsafe double DeviceFramerate
		{
			get
			{
				// The 64-bit value at byte offset 2136 divides 1e7, the number of 100-nanosecond
				// units in a second, so a value of 400000 gives 25.0. A stored zero yields
				// positive infinity, because the division is done in double.
				return 1e+07 / *(long*)((sbyte*)FGunm + 2136);
			}
		}

		public bool MustConfigTempPickerEx
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.fMustConfigTempPickerEx;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.fMustConfigTempPickerEx = value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ComInit()
		{
			// Does no work and reports success unconditionally.
			return true;
		}

		public unsafe void PreInitMerger(TDordeLioMerger ImagerMerger)
		{
			// A null merger just clears the reference and returns.
			if (ImagerMerger == null)
			{
				this.Merger = null;
			}
			else
			{
                TDordeLioMerger ImagerMerger2 = this.Merger;
				// Handlers are attached only when the merger differs from the current one by
				// Equals, so calling this again with the same merger does not subscribe them
				// twice.
				if (ImagerMerger2 == null || !ImagerMerger2.Equals(ImagerMerger))
				{
					this.Merger = ImagerMerger;
					this.Merger.OnNewMergedFrame += new TDordeLioMerger.OnNewMergedFrameEventHandler(this.MergedDev_OnNewFrame);
					this.Merger.OnMergedDeviceChanging += new TDordeLioMerger.OnMergedDeviceChangedEventHandler(this.MergedDev_OnMergedDeviceChanging);
					this.Merger.OnMergedDeviceChanged += new TDordeLioMerger.OnMergedDeviceChangedEventHandler(this.MergedDev_OnMergedDeviceChanged);
					this.Merger.OnAdjustConfigChanged += new TDordeLioMerger.OnMergedDeviceChangedEventHandler(this.MergedDev_OnAdjustConfigChanged);
					this.Merger.OnTempToEnergy += new TDordeLioMerger.OnTempToEnergyEventHandler(this.MergedDev_OnTempToEnergy);
					this.Merger.OnEnergyToTemp += new TDordeLioMerger.OnEnergyToTempEventHandler(this.MergedDev_OnEnergyToTemp);
					this.Merger.OnNewFileCommand += new EventHandler(this.MergedDev_OnNewFileCommand);
					this.Merger.OnNewRawFileState += new MergedImager.OnNewRawFileStateEventHandler(this.MergedDev_OnNewRawFileState);
					this.Merger.OnPlayMetadata += new MergedImager.OnBufferEventHandler(this.MergedDev_OnPlayMetadata);
					this.Merger.OnDebugText += new TDordeLioMerger.OnDebugTextEventHandler2(this.Callback_OnDebugText2);
                    this.Merger.OnMergerAlarm += new TDordeLioMerger.OnMergerAlarmEventHandler(this.Callback_OnMergerAlarm);
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool InitMerger(TDordeLioMerger ImagerMerger)
		{
			this.PreInitMerger(ImagerMerger);

			// Both revisions are reset to 0 whether or not a merger was given.
			this.Img.HardwareRev = 0u;
			this.Img.FirmwareRev = 0u;

            bool flag1;
			if (ImagerMerger != null)
			{
				// The friendly name becomes the localized merged-device label followed by ": ",
				// and the return value reports whether a merger was supplied.
				this.friendlyName = this.rm.GetString("Str_MergedDevice") + ": ";
				flag1 = true;
				
				return flag1;
			}
            flag1 = false;
			
			return flag1;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool MergerConfig(int FOV, float TempRangeMin, float TempRangeMax, ExtendedTempRangeMode ExtTemprangeMode)
		{
            TDordeLioMerger imager = this.Merger;
			// Returns false when no merger is set; otherwise optics and temperature range are
			// applied before the extended range mode.
			if (imager != null)
			{
				imager.SetOpticsAndTemprange(FOV, TempRangeMin, TempRangeMax);
				imager.SetExtTemprangeMode(ExtTemprangeMode);
				return true;
			}
			return false;
		}

		public void StartMerger()
		{
			// Merging is switched on only when the graph is set up as a merged device, whereas
			// StopMerger switches it off for any device type.
			if (this.fDevType == DevType.Merged)
			{
				TDordeLioMerger dordeLioMerger = this.Merger;
				if (dordeLioMerger != null)
					dordeLioMerger.EnableMerging = true;
			}
		}

		public void StopMerger()
		{
            TDordeLioMerger dordeLioMerger = this.Merger;
			if (dordeLioMerger != null)
				dordeLioMerger.EnableMerging = false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool InitRemoteConnection(int* NewWidth, int* NewHeight)
		{
            bool flag30;

			*NewHeight = 0;
			*NewWidth = 0;
			// Clearing the keep-connection flag first means later StartRemoteConnections and
			// StopRemoteConnections calls are not skipped for this new device.
			this.fRemoteDeviceKeepConnection = false;
			this.RemoteDev = new ImagerRemoteDevice.Device();
			// Connection 1 is the one connected to the frames port and connection 0 to the control
			// port, as StartRemoteConnections shows; the frame and broken-link handlers attach
			// only to connection 1.
			this.RemoteDev.Connections[1].OnNewFrame += new SocketThread.OnNewFrameEventHandler(this.RemoteDev_OnNewFrame);
			this.RemoteDev.Connections[1].OnBroken += new EventHandler(this.RemoteDevice_OnBroken);
			this.RemoteDev.OnSendCalifileProgress += new ImagerRemoteDevice.Device.OnSendCalifileProgressEventHandler(this.RemoteDevice_OnSendCalifileProgress);
			this.RemoteDev.OnSendCalifileReady += new ImagerRemoteDevice.Device.OnSendCalifileReadyEventHandler(this.RemoteDevice_OnSendCalifileReady);
			this.RemoteDev.OnPing += new OnPingEventHandler(this.RemoteDevice_OnPing);
			this.RemoteDev.OnControlConnected += new EventHandler(this.RemoteDevice_OnControlConnected);
			this.RemoteDev.OnFrameConnected += new EventHandler(this.RemoteDevice_OnFrameConnected);
			this.RemoteDev.OnConnectFailed += new EventHandler(this.RemoteDevice_OnConnectFailed);
            this.RemoteDev.OnDebugText += new SocketThread.OnDebugTextEventHandler(this.Callback_OnDebugText2);
			// Only the control channel is opened here; the frame channel is connected by
			// StartRemoteConnections.
			this.RemoteDev.Connections[0].Connecting = true;
			this.RemoteDev.Connect(0, this.remoteDeviceIPAddress, (short)this.remoteDevicePortControl);
			// The socket is checked once after a fixed 200 ms pause, with no retry; if it is not
			// connected by then, the method returns false.
			System.Threading.Thread.Sleep(200);
			System.Net.Sockets.Socket clientSocket = this.RemoteDev.Connections[0].clientSocket;
			if (clientSocket != null && clientSocket.Connected)
			{
				// On a successful Init, the frame size, revisions, server version and a
				// remote-device friendly name are taken from the device, and true is returned.
				if (this.RemoteDev.Init())
				{
					*NewWidth = this.RemoteDev.ThreadData.FrameWidth;
					*NewHeight = this.RemoteDev.ThreadData.FrameHeight;
					this.Img.HardwareRev = (uint)this.RemoteDev.HardwareRev;
					this.Img.FirmwareRev = (uint)this.RemoteDev.FirmwareRev;
					this.remoteDeviceServerVersion = this.RemoteDev.Version;
					this.friendlyName = this.rm.GetString("Str_RemoteDevice") + ": ";
					flag30 = true;

					return flag30;
				}
				*NewHeight = 0;
				*NewWidth = 0;
				// When Init fails, the outputs and revisions are reset and the no-device label is
				// set; if the socket never connected, only the outputs zeroed at entry are
				// changed.
				this.Img.HardwareRev = 0u;
				this.Img.FirmwareRev = 0u;
				this.friendlyName = this.rm.GetString("Str_NoDevice");
			}
			flag30 = false;
			
			return flag30;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RemoteConnectionConfig(Reducing RemoteReducing, int FOV, float TempRangeMin, float TempRangeMax, VideoFormat Format)
		{
			ImagerRemoteDevice.Device remoteDev = this.RemoteDev;
			if (remoteDev != null)
			{
				if (Format != null)
				{
					int videoFormatIndex = GetVideoFormatIndex(Format);
					int newVideoFormatIndex;
					// Indexes of zero or below fall back to 0, so a lookup result of -1 selects
					// format 0.
					if (videoFormatIndex > 0)
						newVideoFormatIndex = videoFormatIndex;
					else
						newVideoFormatIndex = 0;
					SetVideoFormat(newVideoFormatIndex);
				}
				// The reduce mode crosses by numeric cast, and the (int) cast truncates a
				// fractional frame rate toward zero, so 12.9 becomes 12.
				remoteDev.ReduceMode = (TReduceMode)RemoteReducing.Mode;
				remoteDev.RemoteFramerate = (int)RemoteReducing.Framerate;
				remoteDev.SetOpticsAndTemprange(FOV, TempRangeMin, TempRangeMax);
				return true;
			}
			return false;
		}

		public bool CheckCalifile(string Filename)
		{
			ImagerRemoteDevice.Device remoteDev = this.RemoteDev;
			// Returns false when no remote device exists instead of throwing.
			return remoteDev != null && remoteDev.CheckCalifile(Filename);
		}

		/// <summary>Sends a calibration file to the remote device; OnSendCalifileReady tells the result.</summary>
		public void SendCalifile(string Filename)
		{
			ImagerRemoteDevice.Device remoteDev = this.RemoteDev;
			if (remoteDev != null)
				remoteDev.SendCalifile(Filename);
		}

		public void RestartRemoteDevice()
		{
            ImagerRemoteDevice.Device remoteDev;

            // The command is sent only to a connected remote device, and the connection is then
            // marked as disconnecting; reboot and shutdown below use the same guard.
            if (this.fDevType == DevType.Remote && this.RemoteDeviceIsConnected)
			{
				remoteDev = this.RemoteDev;
				remoteDev.CloseApplication();
				this.RemoteDevice_SetDisconnecting();
			}
		}

		public void RebootRemoteDevice()
		{
            ImagerRemoteDevice.Device remoteDev;

			if (this.fDevType == DevType.Remote && this.RemoteDeviceIsConnected)
			{
				remoteDev = this.RemoteDev;
				remoteDev.Reboot();
				this.RemoteDevice_SetDisconnecting();
			}
		}

		public void ShutdownRemoteDevice()
		{
            ImagerRemoteDevice.Device remoteDev;

			if (this.fDevType == DevType.Remote && this.RemoteDeviceIsConnected)
			{
				remoteDev = this.RemoteDev;
				remoteDev.Shutdown();
				this.RemoteDevice_SetDisconnecting();
			}
		}

		public void PingRemoteDevice(IPAddress Addr)
		{
			// The same address is passed as both arguments of GetIPs.
			this.RemoteDev.GetIPs(Addr, Addr);
		}

		public void FreeRemoteConnections()
		{
			// The keep flag is cleared first so StopRemoteConnections does its work before the
			// device is disposed and the reference dropped.
			this.fRemoteDeviceKeepConnection = false;
			this.StopRemoteConnections();
            ImagerRemoteDevice.Device remoteDev = this.RemoteDev;
			if (remoteDev != null)
				((IDisposable)remoteDev).Dispose();
			this.RemoteDev = null;
		}

		public void StartRemoteConnections()
		{
			if (this.fDevType == DevType.Remote)
			{
				ImagerRemoteDevice.Device remoteDev = this.RemoteDev;
				// With the keep flag set, connecting is skipped; the flag is cleared afterwards in
				// every case, so it suppresses only one start.
				if (remoteDev != null && !this.fRemoteDeviceKeepConnection)
				{
					remoteDev.Connections[0].Connecting = true;
					this.RemoteDev.Connections[1].Connecting = true;
					this.RemoteDev.Connections[0].Disconnecting = false;
					this.RemoteDev.Connections[1].Disconnecting = false;
					// Control and frame channels are connected to their separate ports, after both
					// channels' Connecting and Disconnecting flags are set.
					this.RemoteDev.Connect(0, this.remoteDeviceIPAddress, (short)this.remoteDevicePortControl);
					this.RemoteDev.Connect(1, this.remoteDeviceIPAddress, (short)this.remoteDevicePortFrames);
				}
			}
			this.fRemoteDeviceKeepConnection = false;
		}

		public void StopRemoteConnections()
		{
			ImagerRemoteDevice.Device remoteDev = this.RemoteDev;
			// Stopping is also skipped while the keep flag is set, but unlike
			// StartRemoteConnections, this method leaves the flag unchanged.
			if (remoteDev != null && !this.fRemoteDeviceKeepConnection)
			{
				remoteDev.Connections[0].Connecting = false;
				this.RemoteDev.Connections[1].Connecting = false;
				this.RemoteDev.Connections[0].Disconnecting = true;
				this.RemoteDev.Connections[1].Disconnecting = true;
				// Connect is called with both channels flagged as disconnecting, the reverse of
				// the flags set in StartRemoteConnections.
				this.RemoteDev.Connect(0, this.remoteDeviceIPAddress, (short)this.remoteDevicePortControl);
				this.RemoteDev.Connect(1, this.remoteDeviceIPAddress, (short)this.remoteDevicePortFrames);
			}
		}

		public void TearDownGraph([MarshalAs(UnmanagedType.U1)] bool CloseHID)
		{
			// The parameterless overload takes no argument, so the HID choice is left in this
			// field before that overload is called.
			this.fCloseHID_OnTearDown = CloseHID;
			this.TearDownGraph();
		}

    }
};
