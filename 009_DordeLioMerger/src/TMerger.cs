using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Linq;
using System.Text;
using System.Security.Policy;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;

namespace DordeLio.Merger
{
	public partial class TDordeLioMerger : IDisposable
	{ // ********** TMerger **********
		/// <summary>
		/// Initialization progress: OnInitialized sets Initializing while Init runs and returns it
		/// to Off afterwards, and OnInitialized2 moves Off to Pending1 when it has to put an
		/// initialization request off.
		/// </summary>
		protected InitState initState;

		/// <summary>
		/// Passed to FormMergerConfig when DoDialog opens the configuration form.
		/// </summary>
		public bool Fahrenheit;
		protected ResourceManager rm;
		protected bool Synchron;
		/// <summary>
		/// True while at least one imager still has to deliver a frame to CheckPixels.
		/// SetCheckingPixels sets it, CheckPixels recomputes it from all imagers, and OnNewFrame
		/// checks it on every frame.
		/// </summary>
		protected bool CheckingPixels;
		/// <summary>
		/// Set by OnFrameInit and cleared only when BGWorkerSetMasterInstanceNames_DoWork
		/// completes; while it is set, OnNewFrame refuses every frame.
		/// </summary>
		protected bool Initializing;
		/// <summary>
		/// SetConfig sets this first so that OnNewFrame refuses frames and does not start the build
		/// worker during a rebuild; OnFrameInit clears it again.
		/// </summary>
		protected bool Stopped;
		/// <summary>
		/// Merging switch. It gates starting the build worker in OnNewFrame and draining the ring
		/// in BGWorkerComm_DoWork, and it is mirrored to every imager by EnableMerging.
		/// </summary>
		protected bool Enable;
		protected bool IsDebug;
		protected bool IsViewerInstance;
		protected bool allowMixingEdges;
		/// <summary>
		/// Defaults are -50 and 3000, set in the constructor; CalculateEnergies clamps the adjust
		/// temperatures to this range before converting them.
		/// </summary>
		protected float TempRangeMin;
		protected float TempRangeMax;
		protected short FOV;
		/// <summary>
		/// Holds one slot per destination pixel (Device.ImageSize) while pixels are being mapped;
		/// ReduceArray compacts it in place to the mixers that more than one imager covers.
		/// </summary>
		protected PixelMixer[] PixelMixers;
		protected DateTime NextPaintTime;
		protected FormMergerConfig formMergerConfig;
		protected Point formMergerConfigLoc;
		protected MergerData Data;
		/// <summary>
		/// Cached array returned by MergerInfos; it is rebuilt only when its length differs from
		/// ICount.
		/// </summary>
		protected MergerInfo[] Infos;
		/// <summary>
		/// Number of imagers created by InitIPC. Per-imager loops use this rather than
		/// Imagers.Length, and InitIPC resets it to 0 while it tears down and rebuilds.
		/// </summary>
		protected int ICount;
		protected Miralor.CultureControl MergerCultureControl;
		protected BackgroundWorker BGWorkerBuild;
		protected BackgroundWorker BGWorkerComm;
		protected BackgroundWorker BGWorkerSetMasterInstanceNames;
		protected BackgroundWorker BGWorkerStartInstances;
		protected bool IsProcessing;
		/// <summary>
		/// Exclusive upper bound on the line ids that AddOffsetHelper accepts; the
		/// RelevantForOffset buffer passed to it must hold at least this many bytes.
		/// </summary>
		protected int maxindex;
		protected RawFileState RawFileStatus;
		protected MergerStartList MergerStarts;
		/// <summary>
		/// One entry per merged pixel, filled by ReduceArray with the index of a non-master source
		/// imager that covers the pixel, and 0 where none does.
		/// </summary>
		protected short[] overlapMask;
		
		public event OnDebugTextEventHandler2 OnDebugText;
		/// <summary>
		/// Each raiser copies the event delegate into a local before the null check, so a
		/// subscriber that leaves between the check and the call cannot cause a null invocation.
		/// </summary>
		protected void raise_OnDebugText(string value0, [MarshalAs(UnmanagedType.U1)] bool value1)
		{
			OnDebugTextEventHandler2 handler = this.OnDebugText;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		
		public event OnMergedDeviceChangedEventHandler OnMergedDeviceChanged;			
		protected void raise_OnMergedDeviceChanged()
		{
			OnMergedDeviceChangedEventHandler handler = this.OnMergedDeviceChanged;
			if (handler != null)
			{
				handler();
			}
		}

		
		public event OnMergedDeviceChangedEventHandler OnMergedDeviceChanging;
		protected void raise_OnMergedDeviceChanging()
		{
			OnMergedDeviceChangedEventHandler handler = this.OnMergedDeviceChanging;
			if (handler != null)
			{
				handler();
			}
		}

		public event OnNewMergedFrameEventHandler OnNewMergedFrame;
		/// <summary>
		/// With no subscriber this returns false, and BGWorkerComm_DoWork treats false as a reason
		/// to stop draining.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool raise_OnNewMergedFrame(IntPtr value0, IntPtr value1)
		{
			OnNewMergedFrameEventHandler handler = this.OnNewMergedFrame;
			if (handler != null)
			{
				return handler(value0, value1);
			}
			return false;
		}
		public event OnTempToEnergyEventHandler OnTempToEnergy;
		/// <summary>
		/// Returns 0 when nobody converts temperatures, so energy limits computed without a
		/// subscriber collapse to 0.
		/// </summary>
		protected short raise_OnTempToEnergy(float value0)
		{
			OnTempToEnergyEventHandler handler = this.OnTempToEnergy;
			if (handler != null)
			{
				return handler(value0);
			}
			return 0;
		}
		public event OnMergerAlarmEventHandler OnMergerAlarm;
		protected void raise_OnMergerAlarm([MarshalAs(UnmanagedType.U1)] bool value0)
		{
			OnMergerAlarmEventHandler handler = this.OnMergerAlarm;
			if (handler != null)
			{
				handler(value0);
			}
		}


		public event OnEnergyToTempEventHandler OnEnergyToTemp;
		/// <summary>
		/// Returns 0f when no subscriber converts energy back to temperature; SetMergerOffset then
		/// works from a master temperature of 0.
		/// </summary>
		protected float raise_OnEnergyToTemp(short value0)
		{
			OnEnergyToTempEventHandler handler = this.OnEnergyToTemp;
			if (handler != null)
			{
				return handler(value0);
			}
			return 0f;
		}
		public event EventHandler OnNewFileCommand;
		protected void raise_OnNewFileCommand(object value0, EventArgs value1)
		{
			EventHandler onNewFileCommand = this.OnNewFileCommand;
			if (onNewFileCommand != null)
			{
				onNewFileCommand(value0, value1);
			}
		}
		public event MergedImager.OnNewRawFileStateEventHandler OnNewRawFileState;
		public event MergedImager.OnBufferEventHandler OnPlayMetadata;
		/// <summary>
		/// Returns the subscriber's result for a playback metadata buffer, or 0 without one.
		/// </summary>
		protected unsafe int raise_OnPlayMetadata(byte* value0)
		{
			MergedImager.OnBufferEventHandler handler = this.OnPlayMetadata;
			if (handler != null)
			{
				return handler(value0);
			}
			return 0;
		}
		public event MergedImager.OnLSSlitCenterLineEventHandler OnLSSlitCenterLine;
		protected void raise_OnLSSlitCenterLine(int value0, Point[] value1)
		{
			MergedImager.OnLSSlitCenterLineEventHandler handler = this.OnLSSlitCenterLine;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		public event OnMergedDeviceChangedEventHandler OnAdjustConfigChanged;
		protected void raise_OnAdjustConfigChanged()
		{
			OnMergedDeviceChangedEventHandler handler = this.OnAdjustConfigChanged;
			if (handler != null)
			{
				handler();
			}
		}

		// constructor
		public TDordeLioMerger(string imagerPath, [MarshalAs(UnmanagedType.U1)] bool isDebug, [MarshalAs(UnmanagedType.U1)] bool isViewerInstance)
		{
			// Puts the object in an idle state: no device, no imagers and no IPC exist until
			// SetConfig and InitIPC run. The four background workers are created and wired here
			// but not started.
			this.ICount = 0;
			this.Enable = false;
			this.formMergerConfig = null;
			this.IsDebug = isDebug;
			this.IsViewerInstance = isViewerInstance;
			// Localized strings come from this resource set, for example the Str_Error caption
			// used when the IPC library cannot be loaded.
			this.rm = new ResourceManager("DordeLio.Merger.Strings", Assembly.GetExecutingAssembly());
			this.TempRangeMin = -50f;
			this.TempRangeMax = 3000f;
            this.initState = InitState.Off;
            this.IsProcessing = false;
			this.Stopped = false;
			this.BGWorkerBuild = new System.ComponentModel.BackgroundWorker();
			this.BGWorkerBuild.DoWork += new DoWorkEventHandler(this.BGWorkerBuild_DoWork);
			this.BGWorkerComm = new System.ComponentModel.BackgroundWorker();
			this.BGWorkerComm.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BGWorkerComm_DoWork);
			this.BGWorkerSetMasterInstanceNames = new System.ComponentModel.BackgroundWorker();
			this.BGWorkerSetMasterInstanceNames.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BGWorkerSetMasterInstanceNames_DoWork);
			MergerData data;
			// The first paint time is set 100 ms after construction.
			this.NextPaintTime = DateTime.Now.AddMilliseconds((double)100.0);
			// Data is the single container shared by all methods and workers: the device, the
			// imagers, the IPC object and the output frame ring.
			this.Data = data = new MergerData();
			data.ImagerPath = imagerPath;
			this.Data.Imagers = null;
			this.Data.ipc = null;
			this.Infos = null;
			this.overlapMask = null;
			this.BGWorkerStartInstances = new System.ComponentModel.BackgroundWorker();
			this.BGWorkerStartInstances.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BGWorkerStartInstances_DoWork);
		}

		// destructor
		private void Destroy()
		{
  			// The order matters: instances are stopped while the IPC object still exists, and only
  			// then are IPC and Data disposed. Setting Data to null turns a second Destroy into a
  			// no-op.
  			if (this.Data != null)
			{
				this.StopInstances();
				IDisposable disposable;
				global::IPC ipc = this.Data.ipc;
				if (ipc != null)
				{
					if ((disposable = ipc as IDisposable) != null)
					{
						disposable.Dispose();
					}
				}
				this.Data.ipc = null;
				MergerData data;
				if ((data = this.Data) != null)
				{
					((IDisposable)data).Dispose();
				}
				this.Data = null;
			}
		}

		/// <summary>
		/// Cleanup runs only when disposing is true.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Nothing remains for finalization once Destroy has run.
			GC.SuppressFinalize(this);
		}
		

		/// <summary>
		/// A null dev does not rebuild anything: it only sets Stopped, so OnNewFrame refuses
		/// frames, and returns 1. Any other dev is applied with both stopping the old instances and
		/// starting new ones.
		/// </summary>
		public int SetConfig(MergerDstDev dev)
		{
			if (dev == null)
			{
				this.Stopped = true;
				return 1;
			}
			return this.SetConfig(dev, true, true);
		}

		public int SetConfig(MergerDstDev dev, [MarshalAs(UnmanagedType.U1)] bool Start, [MarshalAs(UnmanagedType.U1)] bool Stop)
		{
			// Set before waiting so that incoming frames are refused and no new build run is
			// started while the device is being replaced.
			Stopped = true;
			int WaitTimeout = 0;
			// Polls the build worker after each Sleep(1000), at most ten times, then continues
			// whether or not it has finished; the comm worker is polled the same way below.
			if (BGWorkerBuild.IsBusy)
			{
				while (WaitTimeout < 10)
				{
					Module1.Sleep(1000);
					WaitTimeout++;
					if (!BGWorkerBuild.IsBusy)
						break;
				}
			}
			int num2 = 0;
			if (BGWorkerComm.IsBusy)
			{
				while (num2 < 10)
				{
					Module1.Sleep(1000);
					num2++;
					if (!BGWorkerComm.IsBusy)
						break;
				}
			}
			// Old instances have to be stopped before Data.Device is replaced, because
			// StopInstances reads StartOptions.Stop and the imager list from the current device.
			if (Stop)
			{ 
				this.StopInstances();
			}
            // The new device starts from dev, and the old imagers and IPC object are released
            // here; InitIPC repeats this release before it builds the new ones.
            this.Data.Device = new MergedDevice(dev);
            this.Data.ReleaseImagers();
			IDisposable disposable;
			global::IPC ipc = this.Data.ipc;
			if (ipc != null)
			{
				if ((disposable = ipc as IDisposable) != null)
				{
					disposable.Dispose();
				}
			}
            this.Data.ipc = null;
			// Initial geometry of 160x120 at framerate 100, with the per-imager arrays set to
			// null, so that Init later computes the real values, allocates the arrays and raises
			// the change events.
			Size size = new Size(160, 120);
			this.Data.Device.Size = size;
			this.Data.Device.NominalFramerate = 100;
			this.Data.Device.SerialNumbers = null;
			this.Data.Device.VideoConfigs = null;
			this.Data.Device.Names = null;
			this.Data.FrReadP = 0;
			this.Data.FrWriteP = 0;
			// Ring of ten output frames with both read and write pointers at 0; a frame position p
			// maps to slot p % 10, so position 12 uses slot 2.
			this.Data.FrQueueOut = new FrameObject[10];
			int index = 0;
			do
			{
				this.Data.FrQueueOut[index] = new FrameObject(this.Data.Device.ImageSize);
				index++;
			}
			while (index < 10);
			// Sized per destination pixel of the initial geometry; Init and SetCheckingPixels size
			// it again once the real geometry is known.
			this.PixelMixers = new PixelMixer[this.Data.Device.ImageSize];
			// StartInstances only queues the background launcher and returns, and InitIPC then
			// builds the imager objects and IPC for the new configuration; this path returns 0.
			if (Start)
			{
				this.StartInstances();
			}
			InitIPC();
			return 0;
		}


		/// <summary>
		/// Returns E_FAIL when InitIPC has not created an imager array; otherwise it calls Init on
		/// each non-null imager up to ICount and returns 0.
		/// </summary>
		public int DoInit()
		{
			if (this.Data.Imagers == null)
			{
				return HRESULT.E_FAIL;
			}
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					MergedImager imager = this.Data.Imagers[i];
					if (imager != null)
					{
						imager.Init();
					}
					i++;
				}
				while (i < this.ICount);
			}
			return 0;
		}


        /// <summary>
        /// Stops the instances only if the configuration allows stopping and at least one imager
        /// exists, returning 0; in every other case it returns 1 and changes nothing.
        /// </summary>
        public int Stop()
        {
            MergerDstDev dstDev;
            MergedDevice device = this.Data.Device;
            if ((device != null) && (((dstDev = device.Conf) != null) && (dstDev.StartOptions.Stop && (this.ICount > 0))))
            {
                this.StopInstances();
                return 0;
            }
            return 1;
        }

        
		/// <summary>
		/// Shows the modal configuration form, which edits Data directly. A copy of the current
		/// configuration is taken first; on OK a copy of the edited configuration is returned, and
		/// on any other result the copy is re-applied through SetDstDevice and null is returned.
		/// </summary>
		public MergerDstDev DoDialog(IWin32Window owner, Point Location)
		{
			/*
			 * reconstruct source dstDevice by copy constructor
			 */
			MergerDstDev retval = null;
			MergerDstDev srcDev = new MergerDstDev(Data.Device.Conf);

			formMergerConfig = new FormMergerConfig(Data, rm, Fahrenheit, IsDebug);

			// Form actions go through the merger's handlers: a configuration change goes through
			// OnInitialized2, which may put Init off, and start or stop requests use index -1 to
			// mean every instance.
			formMergerConfig.OnDebugText += new MergedImager.OnDebugTextEventHandler2(this.Callback_OnDebugText);
			formMergerConfig.OnConfigChanged += new MergedImager.OnImagerEventHandler(this.OnInitialized2);
			formMergerConfig.OnEnableMerging += new FormMergerConfig.OnEnableMergingEventHandler(this.OnEnableMerging);
			formMergerConfig.OnPixelsChanged += new MergedImager.OnImagerEventHandler(this.OnPixelsChanged);
			formMergerConfig.OnReinitIPC += new MergedImager.OnImagerEventHandler(this.OnReinitIPC);
			formMergerConfig.OnAdjustConfigChanged += new MergedImager._EventHandler(this.OnAdjustChanged);
			formMergerConfig.OnStartInstance += new MergedImager.OnImagerEventHandler(this.StartInstance);
			formMergerConfig.OnStopInstance += new MergedImager.OnImagerEventHandler(this.StopInstance);

			// first find a window that is the Primary monitor of the OS 
			bool orinMonitor = false;
			// Collects the union of all screen bounds and records whether Location lies on the
			// screen whose bounds start at 0,0. For screens (0,0,1920,1080) and (1920,0,1280,1024)
			// the union is (0,0,3200,1080).
			var screens = Screen.AllScreens;
			Rectangle rcTotal = new Rectangle();
			for (int i = 0; i < screens.Length; i++)
			{
				Rectangle monitor = screens[i].Bounds;
				rcTotal = Rectangle.Union(rcTotal, monitor);
				if((monitor.X == 0) && (monitor.Y == 0) && (monitor.Contains(Location)))
					{
						orinMonitor = true;
					}
			}
			formMergerConfig.IsPrimaryMonitor = orinMonitor;
			// The remembered position is reused only if it lies within the combined screen area;
			// otherwise the form keeps its default start position.
			if(rcTotal.Contains(formMergerConfigLoc))
				{
					formMergerConfig.StartPosition = FormStartPosition.Manual;
					formMergerConfig.Location = formMergerConfigLoc;
				}

			// MergerCultureControl is created by SetCulture, so SetCulture must have run before
			// DoDialog.
			MergerCultureControl.ApplyResources((Control) formMergerConfig);
			// On cancel, SetDstDevice restores the earlier configuration; if the dialog changed
			// imager names or locations, this rebuilds the IPC object and the imagers.
			if (formMergerConfig.ShowDialog(owner) == DialogResult.OK)
			{
				/*
				 * reconstruct modified dstDevice by copy constructor
				 */
				retval = new MergerDstDev(Data.Device.Conf);
			}
			else
			{
				/*
				 * reconstruct source dstDevice by copy constructor
				 */
				this.SetDstDevice(srcDev);
			}
			// The last position is kept for the next dialog. The form is disposed and the field
			// cleared afterwards, which also lets the DstDevice setter take effect again.
			Point pLoc = formMergerConfig.Location;
			formMergerConfigLoc = pLoc;

			IDisposable disposable;
			if ((disposable = formMergerConfig) != null)
			{
				disposable.Dispose();
			}
			formMergerConfig = null;
			return retval;
		}

		/// <summary>
		/// Begins an adjustment pass by clearing each imager's ValuesDiff accumulator;
		/// TriggerAdjustStop later applies what has been collected. Both do nothing unless Adjust
		/// is enabled in the configuration.
		/// </summary>
		public void TriggerAdjustStart()
		{
			if (this.Data.Device.Conf.Adjust)
			{
				int i = 0;
				if (0 < this.ICount)
				{
					do
					{
						this.Data.Imagers[i].ValuesDiff.Clear();
						i++;
					}
					while (i < this.ICount);
				}
			}
		}

		/// <summary>
		/// Applies each imager's accumulated differences through SetMergerOffset, which clamps them
		/// and leaves an imager unchanged when its accumulator is empty.
		/// </summary>
		public void TriggerAdjustStop()
		{
			if (this.Data.Device.Conf.Adjust)
			{
				int i = 0;
				if (0 < this.ICount)
				{
					do
					{
						MergedImager Img = this.Data.Imagers[i];
						this.SetMergerOffset(Img, Img.ValuesDiff);
						i++;
					}
					while (i < this.ICount);
				}
			}
		}


		/// <summary>
		/// Renews the flag on every imager and records the current timeGetTime value, then clears
		/// the difference accumulators so that values collected before the flag are not used for
		/// later offsets.
		/// </summary>
		public void RenewFlags()
		{
			int index = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[index].RenewFlag();
					index++;
				}
				while (index < this.ICount);
			}
			this.Data.Device.timeAfterFlag = Module1.timeGetTime();
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].ValuesDiff.Clear();
					i++;
				}
				while (i < this.ICount);
			}
		}


		/// <summary>
		/// Fans the layout load out to every imager up to ICount; SaveCurrentLayouts below does the
		/// same for saving.
		/// </summary>
		public void LoadCurrentLayouts()
		{
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].LoadCurrentLayout();
					i++;
				}
				while (i < this.ICount);
			}
		}


		public void SaveCurrentLayouts()
		{
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].SaveCurrentLayout();
					i++;
				}
				while (i < this.ICount);
			}
		}

		
		/// <summary>
		/// Stores the optics and temperature range and recomputes the adjust energies, which depend
		/// on the range. The values go to each imager directly and are sent again by the
		/// asynchronous SetMasterInstanceNames run.
		/// </summary>
		public void SetOpticsAndTemprange(int FOV, float tempRangeMin, float tempRangeMax)
		{
			this.TempRangeMin = tempRangeMin;
			this.TempRangeMax = tempRangeMax;
			this.FOV = (short)FOV;
			this.CalculateEnergies();
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].SetOpticsAndTemprange(this.FOV, this.TempRangeMin, this.TempRangeMax);
					i++;
				}
				while (i < this.ICount);
			}
			this.SetMasterInstanceNames();
		}

		/// <summary>
		/// The mode is also kept on the device so that BGWorkerSetMasterInstanceNames_DoWork can
		/// send it to the imagers again.
		/// </summary>
		public void SetExtTemprangeMode(ExtendedTempRangeMode ExtTempRangeMode)
		{
			this.Data.Device.ExtTempRangeMode = ExtTempRangeMode;
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].SetExtTemprangeMode(ExtTempRangeMode);
					i++;
				}
				while (i < this.ICount);
			}
		}


		/// <summary>
		/// This peripheral (Pif) call and those below go only to imager 0, the master, and do
		/// nothing when no imager exists.
		/// </summary>
		public void SetPifAO(ushort Voltage, byte PifChn)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].SetPifAO(Voltage, PifChn);
			}
		}


		public void SetPifDO([MarshalAs(UnmanagedType.U1)] bool Val, byte PifChn)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].SetPifDO(Val, PifChn);
			}
		}


		/// <summary>
		/// When no imager exists, the value behind pVal is left unchanged, so callers should
		/// initialize it first.
		/// </summary>
		unsafe public void GetPifAICount(ushort* pVal)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].GetPifAICount(pVal);
			}
		}

		unsafe public void GetPifDICount(ushort* pVal)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].GetPifDICount(pVal);
			}
		}

		unsafe public void GetPifAOCount(ushort* pVal)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].GetPifAOCount(pVal);
			}
		}

		unsafe public void GetPifDOCount(ushort* pVal)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].GetPifDOCount(pVal);
			}
		}

		unsafe public void GetPifFSCount(ushort* pVal)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].GetPifFSCount(pVal);
			}
		}


		unsafe public void GetPifAI(ushort* pVal, byte PifChn)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].GetPifAI(pVal, PifChn);
			}
		}


		unsafe public void GetPifDI(uint* pVal)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].GetPifDI(pVal);
			}
		}


		public void FailSafe([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (imagers.Length != 0))
			{
				imagers[0].FailSafe(Val);
			}
		}


		public void FilePlay()
		{
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].FilePlay();
					i++;
				}
				while (i < this.ICount);
			}
		}


		public void FileStop()
		{
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].FileStop();
					i++;
				}
				while (i < this.ICount);
			}
		}


		/// <summary>
		/// Record, replay, stop and pause are fanned out to every imager, and each of these methods
		/// returns 0.
		/// </summary>
		public int RawFileRecord()
		{
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].RawFileRecord();
					i++;
				}
				while (i < this.ICount);
			}
			return 0;
		}


		public int RawFileReplay()
		{
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].RawFileReplay();
					i++;
				}
				while (i < this.ICount);
			}
			return 0;
		}


		public int RawFileStop()
		{
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].RawFileStop();
					i++;
				}
				while (i < this.ICount);
			}
			return 0;
		}


		public int RawFilePause()
		{
			int i = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[i].RawFilePause();
					i++;
				}
				while (i < this.ICount);
			}
			return 0;
		}


		/// <summary>
		/// Returns the last state reported through Merger_OnNewRawFileState.
		/// </summary>
		public RawFileState RawFileGetStatus()
		{
			return this.RawFileStatus;
		}


		/// <summary>
		/// Returns 0 when there are no imagers or the index is past the end; only the upper bound
		/// of index is checked.
		/// </summary>
		public uint GetPIFSerial(int index)
		{
			MergedImager[] imagers = this.Data.Imagers;
			if ((imagers != null) && (index < ((Array)imagers).Length))
			{
				return imagers[index].PIFSerial;
			}
			return 0;
		}


		/// <summary>
		/// The getters below follow the same pattern as GetPIFSerial and return 0 when there are no
		/// imagers or the index is past the end.
		/// </summary>
		public ushort GetPifType(int index)
		{
			MergedImager[] imagers = this.Data.Imagers;
			int num;
			if ((imagers != null) && (index < ((Array)imagers).Length))
			{
				num = imagers[index].PifType;
			}
			else
			{
				num = 0;
			}
			return (ushort)num;
		}

		public ushort GetPifDeviceCount(int index)
		{
			MergedImager[] imagers = this.Data.Imagers;
			int num;
			if ((imagers != null) && (index < ((Array)imagers).Length))
			{
				num = imagers[index].PifDeviceCount;
			}
			else
			{
				num = 0;
			}
			return (ushort)num;
		}

		public ushort GetHardwareRev(int index)
		{
			MergedImager[] imagers = this.Data.Imagers;
			int num;
			if ((imagers != null) && (index < ((Array)imagers).Length))
			{
				num = imagers[index].HardwareRev;
			}
			else
			{
				num = 0;
			}
			return (ushort)num;
		}


		public ushort GetFirmwareRev(int index)
		{
			MergedImager[] imagers = this.Data.Imagers;
			int num;
			if ((imagers != null) && (index < ((Array)imagers).Length))
			{
				num = imagers[index].FirmwareRev;
			}
			else
			{
				num = 0;
			}
			return (ushort)num;
		}


		/// <summary>
		/// The offset is converted to ushort, so a negative value wraps around: -5 is returned as
		/// 65531.
		/// </summary>
		public ushort GetMergerOffsets(int index)
		{
			MergedImager[] imagers = this.Data.Imagers;
			int num;
			if ((imagers != null) && (index < ((Array)imagers).Length))
			{
				num = imagers[index].ValuesOffset;
			}
			else
			{
				num = 0;
			}
			return (ushort)num;
		}

		/// <summary>
		/// Called when the temperature conversion table changes, because the adjust energies depend
		/// on OnTempToEnergy.
		/// </summary>
		public void TempTableChanged()
		{
			this.CalculateEnergies();
		}

		/// <summary>
		/// Also sets the UI culture of the calling thread, and creates the culture control that
		/// DoDialog applies to the form.
		/// </summary>
		public void SetCulture(CultureInfo ci)
		{
			Thread.CurrentThread.CurrentUICulture = ci;
			this.MergerCultureControl = new Miralor.CultureControl(ci);
		}

		public int FrameWidth
		{
			get
			{
				MergedDevice device = this.Data.Device;
				int num;
				if (device != null)
				{
                    num = device.Size.Width;
				}
				else
				{
					num = 0;
				}
				return num;
			}
		}

		public int FrameHeight
		{
			get
			{
				MergedDevice device = this.Data.Device;
				int num;
				if (device != null)
				{
					num = device.Size.Height;
				}
				else
				{
					num = 0;
				}
				return num;
			}
		}

		/// <summary>
		/// Fixed at 2, matching the 16-bit short pixel values that Init writes into the output
		/// frames.
		/// </summary>
		public int FrameDepht
		{
			get
			{
				return 2;
			}
		}

		public int Framerate
		{
			get
			{
				MergedDevice device = this.Data.Device;
				int num;
				if (device != null)
				{
					num = device.NominalFramerate;
				}
				else
				{
					num = 0;
				}
				return num;
			}
		}


		/// <summary>
		/// Taken from the imager array length, not from ICount; InitIPC keeps the two equal.
		/// </summary>
		public int Count
		{
			get
			{
				MergedImager[] imagers = this.Data.Imagers;
				int num;
				if (imagers != null)
				{
					num = ((Array)imagers).Length;
				}
				else
				{
					num = 0;
				}
				return num;
			}
		}


		public uint[] SerialNumbers
		{
			get
			{
				MergedDevice device = this.Data.Device;
				uint[] numArray;
				if (device != null)
				{
					numArray = device.SerialNumbers;
				}
				else
				{
					numArray = null;
				}
				return numArray;
			}
		}


		public ushort[] FirmwareRevs
		{
			get
			{
				MergedDevice device = this.Data.Device;
				ushort[] shortArray;
				if (device != null)
				{
					shortArray = device.FWRevs;
				}
				else
				{
					shortArray = null;
				}
				return shortArray;
			}
		}


		public ushort[] HardwareRevs
		{
			get
			{
				MergedDevice device = this.Data.Device;
				ushort[] shortArray;
				if (device != null)
				{
					shortArray = device.HWRevs;
				}
				else
				{
					shortArray = null;
				}
				return shortArray;
			}
		}


		/// <summary>
		/// Returns null until Init has filled the device's Names and SerialNumbers. The cached
		/// array is allocated again when its length differs from ICount, and every call refreshes
		/// each entry from the device arrays and from the live state of each imager, returning the
		/// same array object.
		/// </summary>
		public MergerInfo[] MergerInfos
		{
			get
			{
				int i;
				MergedDevice device = this.Data.Device;
				if ((!(device != null)) || (device.Names == null) || (device.SerialNumbers == null))
				{
					return null;
				}

				MergerInfo[] infoArray = this.Infos;
				if ((infoArray == null) || (((Array)infoArray).Length != this.ICount))
				{
					infoArray = new MergerInfo[this.Count];
					this.Infos = infoArray;
					i = 0;
					if (0 < ((Array)infoArray).Length)
					{
						do
						{
							this.Infos[i] = new MergerInfo();
							i++;
						}
						while (i < ((Array)this.Infos).Length);
					}
				}
				int index = 0;
				if (0 < ((Array)this.Infos).Length)
				{
					do
					{
						this.Infos[index].Name = this.Data.Device.Names[index];
						this.Infos[index].SerialNumber = (int)this.Data.Device.SerialNumbers[index];
						this.Infos[index].IsConnected = this.Data.Imagers[index].IsConnected;
						this.Infos[index].CurrentFramerate = this.Data.Imagers[index].CurrentFramerate;
						this.Infos[index].InitCounter = this.Data.Imagers[index].InitCounter;
						this.Infos[index].TempBox = this.Data.Imagers[index].TempBox;
						index++;
					}
					while (index < ((Array)this.Infos).Length);
				}
				return this.Infos;
			}
		}


		/// <summary>
		/// Imager 0 is treated as the master here; 0 is returned when there are no imagers.
		/// </summary>
		public uint MasterSerialNumber
		{
			get
			{
				MergedImager[] imagers = this.Data.Imagers;
				uint num;
				if ((imagers != null) && (imagers.Length != 0))
				{
					num = imagers[0].Data.SerialNumber;
				}
				else
				{
					num = 0;
				}
				return num;
			}
		}


		public string MasterInstanceName
		{
			get
			{
				MergedImager[] imagers = this.Data.Imagers;
				string name;
				if ((imagers != null) && (imagers.Length != 0))
				{
					name = imagers[0].Data.Name;
				}
				else
				{
					name = null;
				}
				return name;
			}
		}


		public bool MasterIsPlaying
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				MergedImager[] imagers = this.Data.Imagers;
				bool playing;
				if ((imagers != null) && (imagers.Length != 0))
				{
					playing = imagers[0].Data.Playing;
				}
				else
				{
					playing = false;
				}
				return playing;
			}
		}


		public bool MasterIsPlayingAndPaused
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				MergedImager[] imagers = this.Data.Imagers;
				bool playingAndPaused;
				if ((imagers != null) && (imagers.Length != 0))
				{
					playingAndPaused = imagers[0].Data.PlayingAndPaused;
				}
				else
				{
					playingAndPaused = false;
				}
				return playingAndPaused;
			}
		}


		public VideoCfg[] VideoConfigs
		{
			get
			{
				MergedDevice device = this.Data.Device;
				VideoCfg[] configArray;
				if (device != null)
				{
					configArray = device.VideoConfigs;
				}
				else
				{
					configArray = null;
				}
				return configArray;
			}
		}

		
		/// <summary>
		/// The setter forwards the new value to every imager only when it differs from the current
		/// value.
		/// </summary>
		public bool EnableMerging
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.Enable;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value != this.Enable)
				{
					this.Enable = value;
					int i = 0;
					if (0 < this.ICount)
					{
						do
						{
							this.Data.Imagers[i].EnableMerging = value;
							i++;
						}
						while (i < this.ICount);
					}
				}
			}
		}

		public bool Adjust
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool triggeredAdjust;
				MergedDevice device = this.Data.Device;
				if (device != null)
				{
					triggeredAdjust = device.Conf.Adjust;
				}
				else
				{
					triggeredAdjust = false;
				}
				return triggeredAdjust;
			}
		}

		/// <summary>
		/// Reads and writes go to the device; without a device, reads return false and writes are
		/// ignored.
		/// </summary>
		public bool TriggeredAdjust
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool triggeredAdjust;
				MergedDevice device = this.Data.Device;
				if (device != null)
				{
					triggeredAdjust = device.TriggeredAdjust;
				}
				else
				{
					triggeredAdjust = false;
				}
				return triggeredAdjust;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				MergedDevice device = this.Data.Device;
				if (device != null)
				{
					device.TriggeredAdjust = value;
				}
			}
		}

		public bool AllowMixingEdges
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return allowMixingEdges;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				allowMixingEdges = value;
			}
		}

		/// <summary>
		/// Ignored while the configuration dialog is open, because that dialog owns the
		/// configuration until DoDialog returns.
		/// </summary>
		public MergerDstDev DstDevice
		{
			set
			{
				if (this.formMergerConfig == null)
				{
					this.SetDstDevice(value);
				}
			}
		}


		public Point FormMergerConfigLoc
		{
			set
			{
				this.formMergerConfigLoc = value;
			}
			get
			{
				return this.formMergerConfigLoc;
			}
		}


		public MergedImager[] MergedImagers
		{
			get
			{
				return this.Data.Imagers;
			}
		}


		/// <summary>
		/// Boxes each imager's OverlapRegion, which ReduceArray computes, into one array of ICount
		/// entries; returns null without imagers.
		/// </summary>
		public ValueType[] OverlapRegions
		{
			get
			{
				MergerData data = this.Data;
				if ((data != null) && (data.Imagers != null))
				{
					int cnt = this.ICount;
					ValueType[] tArray = new ValueType[cnt];
					int i = 0;
					if (0 < cnt)
					{
						do
						{
							tArray[i] = (ValueType)this.Data.Imagers[i].OverlapRegion;
							i++;
						}
						while (i < this.ICount);
					}
					return tArray;
				}
				return null;
			}
		}
		
		/// <summary>
		/// The defaults of -50 here and 3000 in AdjustMaxTemp, used without a device, match the
		/// constructor's temperature range defaults.
		/// </summary>
		public float AdjustMinTemp
		{
			get
			{
				float adjMinTemp;
				MergedDevice device = this.Data.Device;
				if (device != null)
				{
					adjMinTemp = device.Conf.AdjustMinTemp;
				}
				else
				{
					adjMinTemp = -50f;
				}
				return adjMinTemp;
			}
		}


		public float AdjustMaxTemp
		{
			get
			{
				float adjMaxTemp;
				MergedDevice device = this.Data.Device;
				if (device != null)
				{
					adjMaxTemp = device.Conf.AdjustMaxTemp;
				}
				else
				{
					adjMaxTemp = 3000f;
				}
				return adjMaxTemp;
			}
		}


		public float AdjustMaxOffset
		{
			get
			{
				float adjMaxOffset;
				MergedDevice device = this.Data.Device;
				if (device != null)
				{
					adjMaxOffset = device.Conf.AdjustMaxOffset;
				}
				else
				{
					// Without a device the allowed adjustment offset defaults to 10.
					adjMaxOffset = 10f;
				}
				return adjMaxOffset;
			}
		}

		
		public short MarginPixelsX
		{
			get
			{
				MergedDevice device = this.Data.Device;
				int marginPixelsX;
				if (device != null)
				{
					marginPixelsX = device.Conf.MarginPixelsX;
				}
				else
				{
					marginPixelsX = 0;
				}
				return (short)marginPixelsX;
			}
		}


		public short MarginPixelsY
		{
			get
			{
				MergedDevice device = this.Data.Device;
				int marginPixelsY;
				if (device != null)
				{
					marginPixelsY = device.Conf.MarginPixelsY;
				}
				else
				{
					marginPixelsY = 0;
				}
				return (short)marginPixelsY;
			}
		}


		public bool DetectMargin
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				MergedDevice device = this.Data.Device;
				bool detectMargin;
				if (device != null)
				{
					detectMargin = device.Conf.DetectMargin;
				}
				else
				{
					detectMargin = false;
				}
				return detectMargin;
			}
		}
		
		/// <summary>
		/// Keeps the running imagers when the new configuration has the same layout: the same
		/// number of imagers and, for each of the first ICount, the same name and location. In that
		/// case only a copy of the configuration is stored, and energies are recomputed if the
		/// adjust temperatures changed. Otherwise a new device is built, the IPC object and the
		/// imagers are recreated, and energies are recomputed. A null dev or a null imager list is
		/// ignored.
		/// </summary>
		protected void SetDstDevice(MergerDstDev dev)
		{
			if (dev != null)
			{
				MergerSrcDev[] imagers = dev.Imagers;
				if (imagers != null)
				{
					bool sameLayout = false;
					MergedDevice device = this.Data.Device;
					if (device != null)
					{
						MergerSrcDev[] devArray2 = device.Conf.Imagers;
						if ((devArray2 != null) && (((Array)devArray2).Length == ((Array)imagers).Length))
						{
							sameLayout = true;
							int index = 0;
							// With ICount at 0 this loop does not run, so equal list lengths alone
							// count as the same layout.
							while (index < this.ICount)
							{
								if ((dev.Imagers[index].Name != this.Data.Imagers[index].Data.Name) || (dev.Imagers[index].Location != this.Data.Imagers[index].Data.Location))
								{
									sameLayout = false;
									break;
								}
								index++;
							}
						}
					}
					if (sameLayout)
					{
						MergerDstDev conf = this.Data.Device.Conf;
						bool flag = (conf.AdjustMinTemp != dev.AdjustMinTemp) || (conf.AdjustMaxTemp != dev.AdjustMaxTemp);
						this.Data.Device.Conf = new MergerDstDev(dev);
						if (flag)
						{
							this.CalculateEnergies();
						}
					}
					else
					{
						this.Data.Device = new MergedDevice(dev);
						this.InitIPC();
						this.CalculateEnergies();
					}
				}
			}
		}

		
		/// <summary>
		/// Recomputes energies before notifying subscribers, so their handlers already see the new
		/// limits.
		/// </summary>
		protected void OnAdjustChanged()
		{
			this.CalculateEnergies();
			OnMergedDeviceChangedEventHandler handler = this.OnAdjustConfigChanged;
			if (handler != null)
			{
				handler();
			}
		}

		
		/// <summary>
		/// The minimum energy comes from the larger of AdjustMinTemp and TempRangeMin, and the
		/// maximum from the smaller of AdjustMaxTemp and TempRangeMax. With AdjustMinTemp -100 and
		/// TempRangeMin -50, -50 is converted; with AdjustMaxTemp 500 and TempRangeMax 3000, 500 is
		/// converted. Without an OnTempToEnergy subscriber both energies are 0. Device and Conf
		/// must not be null.
		/// </summary>
		protected void CalculateEnergies()
		{
			short adjustMinEnergy;
			float temperature;
			float num5;

			temperature = this.Data.Device.Conf.AdjustMinTemp;
			num5 = this.TempRangeMin;
			float newValue = (num5 > temperature) ? num5 : temperature;
			OnTempToEnergyEventHandler handler2 = this.OnTempToEnergy;
			if (handler2 != null)
			{
				adjustMinEnergy = handler2(newValue);
			}
			else
			{
				adjustMinEnergy = 0;
			}
			this.Data.Device.AdjustMinEnergy = adjustMinEnergy;

			float celsius = this.Data.Device.Conf.AdjustMaxTemp;
			float b = this.TempRangeMax;
			float tempCelsius = (celsius < b) ? celsius : b;
			OnTempToEnergyEventHandler handle2 = this.OnTempToEnergy;
			if (handle2 != null)
			{
				adjustMinEnergy = handle2(tempCelsius);
			}
			else
			{
				adjustMinEnergy = 0;
			}
			this.Data.Device.AdjustMaxEnergy = adjustMinEnergy;
		}
		
		/// <summary>
		/// Only one launcher run at a time: a request made while the worker is busy is dropped, not
		/// queued.
		/// </summary>
		protected void StartInstances()
		{
			if (!this.BGWorkerStartInstances.IsBusy)
			{
				this.BGWorkerStartInstances.RunWorkerAsync();
			}
		}
		
		/// <summary>
		/// Acts only when the configuration allows stopping; each instance is stopped through
		/// StartStopInstance and its queue deleted, one imager after another.
		/// </summary>
		protected void StopInstances()
		{
			int index = 0;
			MergerData data = this.Data;
			if (data != null)
			{
				MergedDevice device = data.Device;
				if (device != null)
				{
					MergerDstDev conf = device.Conf;
					if ((conf != null) && (conf.StartOptions.Stop))
					{
						if (0 < this.ICount)
						{
							do
							{
								this.StartStopInstance(index, true);
								this.Data.Imagers[index].DeleteQueue();
								index++;
							}
							while (index < this.ICount);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// An index of -1 means all instances and returns 0; any other index returns the result of
		/// StartStopInstance.
		/// </summary>
		protected int StartInstance(int ImagerIndex)
		{
			if (ImagerIndex == -1)
			{
				this.StartInstances();
				return 0;
			}
			return this.StartStopInstance(ImagerIndex, false);
		}
		
		protected int StopInstance(int ImagerIndex)
		{
			if (ImagerIndex == -1)
			{
				this.StopInstances();
				return 0;
			}
			return this.StartStopInstance(ImagerIndex, true);
		}
		
		/// <summary>
		/// Stores the closing form's position as the next start position of the dialog.
		/// </summary>
		private void FormMergerConfig_FormClosing(object sender, FormClosingEventArgs e)
		{
		   Point Loc = formMergerConfig.Location;
		   formMergerConfigLoc = Loc;
		}

		protected void Callback_OnDebugText(string report, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
		{
			OnDebugTextEventHandler2 handler = this.OnDebugText;
			if (handler != null)
			{
				handler(report, DeleteOldText);
			}
		}

		/// <summary>
		/// Builds a command line argument of the form /key="value"; key Name and value Cam 1 give
		/// /Name="Cam 1".
		/// </summary>
		protected string InstancesArg(string key, string value)
		{
			return string.Format("/{0}=\"{1}\"", key, value);
		}
		
		unsafe protected void InitIPC()
		{
			// ICount goes to 0 first so that per-imager loops do nothing while the old imagers and
			// IPC object are being released.
			this.ICount = 0;
			this.Data.ReleaseImagers();
			IDisposable disposable;
			global::IPC ipc = this.Data.ipc;
			if (ipc != null)
			{
				if ((disposable = ipc as IDisposable) != null)
				{
					disposable.Dispose();
				}
			}
			this.Data.ipc = null;
			GC.Collect();

			MergerData data = this.Data;
			MergerSrcDev[] imagers = data.Device.Conf.Imagers;
			if (imagers != null)
			{
				int length = ((Array)imagers).Length;
				// A null or empty source list leaves ICount at 0, with no IPC object and no
				// imagers.
				if (length != 0)
				{
					this.ICount = length;
					data.Imagers = new MergedImager[length];
					try
					{
						// The IPC object is created for the imager count. If its library is
						// missing, a localized error is shown and the merger is left with no
						// imagers and ICount 0; other exceptions are not caught.
						this.Data.ipc = new global::IPC((ushort)this.ICount);
					}
					catch (DllNotFoundException exception)
					{
						MessageBox.Show(exception.Message, this.rm.GetString("Str_Error"));
						this.Data.ReleaseImagers();
						this.ICount = 0;
						return;
					}
					int index = 0;
					if (0 < this.ICount)
					{
						do
						{
							// Each imager shares the IPC object, gets its index, takes its name
							// and location from the configuration, and reports its events to the
							// merger's handlers.
							this.Data.Imagers[index] = new MergedImager(this.Data.ipc, index, "");
							MergerData data2 = this.Data;
							data2.Imagers[index].Data.Location = data2.Device.Conf.Imagers[index].Location;
							MergerData data3 = this.Data;
							data3.Imagers[index].Data.Name = data3.Device.Conf.Imagers[index].Name;
							this.Data.Imagers[index].OnFrameInit += new MergedImager.OnImagerEventHandler(this.OnFrameInit);
							this.Data.Imagers[index].OnInitialized += new MergedImager.OnImagerEventHandler(this.OnInitialized);
							this.Data.Imagers[index].OnServerStopped += new MergedImager.OnImagerEventHandler(this.OnServerStopped);
							this.Data.Imagers[index].OnNewFrame += new MergedImager.OnFrameEventHandler(this.OnNewFrame);
							this.Data.Imagers[index].OnConfigChanged += new MergedImager.OnImagerEventHandler(this.OnConfigChanged);
							this.Data.Imagers[index].OnNewFileCommand += new MergedImager.OnFileCommandEventHandler(this.Merger_OnNewFileCommand);
							this.Data.Imagers[index].OnNewRawFileState += new MergedImager.OnNewRawFileStateEventHandler(this.Merger_OnNewRawFileState);
							this.Data.Imagers[index].OnPlayMetadata += new MergedImager.OnBufferEventHandler(this.Merger_OnPlayMetadata);
							this.Data.Imagers[index].OnLSSlitCenterLine += new MergedImager.OnLSSlitCenterLineEventHandler(this.Merger_OnLSSlitCenterLine);
							this.Data.Imagers[index].OnDebugText += new MergedImager.OnDebugTextEventHandler2(this.Merger_OnDebugText);
							this.Data.Imagers[index].EnableMerging = this.Enable;
							data = this.Data;
							MergerDstDev conf = data.Device.Conf;
							// With KeepAdjustment, the stored offset from the configuration is
							// kept; otherwise each imager starts at offset 0.
							int num2 = conf.KeepAdjustment ? conf.Imagers[index].ValuesOffset : 0;
							data.Imagers[index].ValuesOffset = (short)num2;
							this.Data.Imagers[index].ValuesOffset_DbgOut = true;
							index++;
						}
						while (index < this.ICount);
					}
				}
			}
		}

			
		/// <summary>
		/// Rebuilds the merged device from the current imager data. A single flag makes
		/// OnMergedDeviceChanging fire at most once, before the first change, and
		/// OnMergedDeviceChanged fire once at the end, and only if something changed. It then
		/// resets the output ring, restarts pixel mapping and queues the asynchronous master-name
		/// update.
		/// </summary>
		unsafe protected void Init()
		{
			
			bool deviceChanged = false;
			// The framerate starts at 1 with no imagers; otherwise at int.MaxValue, which the loop
			// lowers to the smallest nonzero imager framerate. If every imager reports 0, it stays
			// at int.MaxValue.
			int nCount = (this.ICount == 0) ? 1 : 0x7fffffff;
			Size size = new Size(0, 0);
			// The merged size is the largest Location plus Size over all imagers on each axis.
			// Imager A at (0,0) and imager B at (150,0), both 160x120, give 310x120.
			for (int i = 0; i < this.ICount; i++)
			{
				ImagerData data = this.Data.Imagers[i].Data;
				int width = data.Location.X + data.Size.Width;
				size.Width = (size.Width > width) ? size.Width : (data.Size.Width + data.Location.X);
				int num7 = data.Location.Y + data.Size.Height;
				size.Height = (size.Height > num7) ? size.Height : (data.Size.Height + data.Location.Y);
				int right = data.NominalFramerate;
				if (right != 0)
				{
					nCount = (nCount >= right) ? right : nCount;
				}
				// Every imager takes the hardware frame sync setting from the configuration.
				data.HardwareFrameSync = this.Data.Device.Conf.HardwareFrameSync;
			}
			// Odd dimensions are rounded up to even: if imager B above sat at (151,0), the width
			// would be 311 and becomes 312.
			if ((size.Width % 2) != 0)
			{
				int num10 = size.Width + 1;
				size.Width = num10;
			}
			if ((size.Height % 2) != 0)
			{
				int num11 = size.Height + 1;
				size.Height = num11;
			}
			// Size is compared by value, so only a real change of width or height counts.
			if (this.Data.Device.Size != size)
			{
				OnMergedDeviceChangedEventHandler handler2 = this.OnMergedDeviceChanging;
				if (handler2 != null)
				{
					handler2();
				}
				deviceChanged = true;
				this.Data.Device.Size = size;
			}
			if (this.Data.Device.NominalFramerate != nCount)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler3 = this.OnMergedDeviceChanging;
					if (handler3 != null)
					{
						handler3();
					}
					deviceChanged = true;
				}
				this.Data.Device.NominalFramerate = nCount;
			}
			// Each per-imager device array is allocated when it is missing and resized to ICount
			// when its length differs; Array.Resize keeps the existing entries that fit.
			if (this.Data.Device.SerialNumbers == null)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler4 = this.OnMergedDeviceChanging;
					if (handler4 != null)
					{
						handler4();
					}
					deviceChanged = true;
				}
				this.Data.Device.SerialNumbers = new uint[this.ICount];
			}
			if (((Array)this.Data.Device.SerialNumbers).Length != this.ICount)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler5 = this.OnMergedDeviceChanging;
					if (handler5 != null)
					{
						handler5();
					}
					deviceChanged = true;
				}
				Array.Resize<uint>(ref this.Data.Device.SerialNumbers, this.ICount);
			}
			int j = 0;
			if (0 < this.ICount)
			{
				do
				{
					MergerData data2 = this.Data;
					// Serial numbers, firmware revisions, hardware revisions and names below are
					// copied from the imagers entry by entry, and only a differing entry counts as
					// a change.
					if (data2.Device.SerialNumbers[j] != data2.Imagers[j].Data.SerialNumber)
					{
						if (!deviceChanged)
						{
							OnMergedDeviceChangedEventHandler handler6 = this.OnMergedDeviceChanging;
							if (handler6 != null)
							{
								handler6();
							}
							deviceChanged = true;
						}
						MergerData data3 = this.Data;
						data3.Device.SerialNumbers[j] = data3.Imagers[j].Data.SerialNumber;
					}
					j++;
				}
				while (j < this.ICount);
			}
			if (this.Data.Device.VideoConfigs == null)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler7 = this.OnMergedDeviceChanging;
					if (handler7 != null)
					{
						handler7();
					}
					deviceChanged = true;
				}
				this.Data.Device.VideoConfigs = new VideoCfg[this.ICount];
			}
			if (((Array)this.Data.Device.VideoConfigs).Length != this.ICount)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler8 = this.OnMergedDeviceChanging;
					if (handler8 != null)
					{
						handler8();
					}
					deviceChanged = true;
				}
				Array.Resize<VideoCfg>(ref this.Data.Device.VideoConfigs, this.ICount);
			}
			int k = 0;
			if (0 < this.ICount)
			{
				do
				{
					// A missing video configuration is created, and its width, height and
					// framerate are then synchronized with the imager's data.
					if (this.Data.Device.VideoConfigs[k] == null)
					{
						if (!deviceChanged)
						{
							OnMergedDeviceChangedEventHandler handler9 = this.OnMergedDeviceChanging;
							if (handler9 != null)
							{
								handler9();
							}
							deviceChanged = true;
						}
						this.Data.Device.VideoConfigs[k] = new VideoCfg();
					}
					MergerData data4 = this.Data;
					VideoCfg cfg = data4.Device.VideoConfigs[k];
					ImagerData data5 = data4.Imagers[k].Data;
					if (cfg.Width != data5.Size.Width)
					{
						if (!deviceChanged)
						{
							OnMergedDeviceChangedEventHandler handler10 = this.OnMergedDeviceChanging;
							if (handler10 != null)
							{
								handler10();
							}
							deviceChanged = true;
						}
						cfg.Width = data5.Size.Width;
					}
					if (cfg.Height != data5.Size.Height)
					{
						if (!deviceChanged)
						{
							OnMergedDeviceChangedEventHandler handler11 = this.OnMergedDeviceChanging;
							if (handler11 != null)
							{
								handler11();
							}
							deviceChanged = true;
						}
						cfg.Height = data5.Size.Height;
					}
					if (cfg.Framerate != data5.NominalFramerate)
					{
						if (!deviceChanged)
						{
							OnMergedDeviceChangedEventHandler handler12 = this.OnMergedDeviceChanging;
							if (handler12 != null)
							{
								handler12();
							}
							deviceChanged = true;
						}
						cfg.Framerate = data5.NominalFramerate;
					}
					k++;
				}
				while (k < this.ICount);
			}
			if (this.Data.Device.FWRevs == null)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler13 = this.OnMergedDeviceChanging;
					if (handler13 != null)
					{
						handler13();
					}
					deviceChanged = true;
				}
				this.Data.Device.FWRevs = new ushort[this.ICount];
			}
			if (((Array)this.Data.Device.FWRevs).Length != this.ICount)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler14 = this.OnMergedDeviceChanging;
					if (handler14 != null)
					{
						handler14();
					}
					deviceChanged = true;
				}
				Array.Resize<ushort>(ref this.Data.Device.FWRevs, this.ICount);
			}
			int m = 0;
			if (0 < this.ICount)
			{
				do
				{
					MergerData data6 = this.Data;
					if (data6.Device.FWRevs[m] != data6.Imagers[m].Data.FWRev)
					{
						if (!deviceChanged)
						{
							OnMergedDeviceChangedEventHandler handler15 = this.OnMergedDeviceChanging;
							if (handler15 != null)
							{
								handler15();
							}
							deviceChanged = true;
						}
						MergerData data7 = this.Data;
						data7.Device.FWRevs[m] = data7.Imagers[m].Data.FWRev;
					}
					m++;
				}
				while (m < this.ICount);
			}
			if (this.Data.Device.HWRevs == null)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler16 = this.OnMergedDeviceChanging;
					if (handler16 != null)
					{
						handler16();
					}
					deviceChanged = true;
				}
				this.Data.Device.HWRevs = new ushort[this.ICount];
			}
			if (((Array)this.Data.Device.HWRevs).Length != this.ICount)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler17 = this.OnMergedDeviceChanging;
					if (handler17 != null)
					{
						handler17();
					}
					deviceChanged = true;
				}
				Array.Resize<ushort>(ref this.Data.Device.HWRevs, this.ICount);
			}
			int n = 0;
			if (0 < this.ICount)
			{
				do
				{
					MergerData data8 = this.Data;
					if (data8.Device.HWRevs[n] != data8.Imagers[n].Data.HWRev)
					{
						if (!deviceChanged)
						{
							OnMergedDeviceChangedEventHandler handler18 = this.OnMergedDeviceChanging;
							if (handler18 != null)
							{
								handler18();
							}
							deviceChanged = true;
						}
						MergerData data9 = this.Data;
						data9.Device.HWRevs[n] = data9.Imagers[n].Data.HWRev;
					}
					n++;
				}
				while (n < this.ICount);
			}
			if (this.Data.Device.Names == null)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler19 = this.OnMergedDeviceChanging;
					if (handler19 != null)
					{
						handler19();
					}
					deviceChanged = true;
				}
				this.Data.Device.Names = new string[this.ICount];
			}
			if (((Array)this.Data.Device.Names).Length != this.ICount)
			{
				if (!deviceChanged)
				{
					OnMergedDeviceChangedEventHandler handler20 = this.OnMergedDeviceChanging;
					if (handler20 != null)
					{
						handler20();
					}
					deviceChanged = true;
				}
				Array.Resize<string>(ref this.Data.Device.Names, this.ICount);
			}
			int index = 0;
			if (0 < this.ICount)
			{
				do
				{
					MergerData data10 = this.Data;
					if (data10.Device.Names[index] != data10.Imagers[index].Data.Name)
					{
						if (!deviceChanged)
						{
							OnMergedDeviceChangedEventHandler handler21 = this.OnMergedDeviceChanging;
							if (handler21 != null)
							{
								handler21();
							}
							deviceChanged = true;
						}
						MergerData data11 = this.Data;
						data11.Device.Names[index] = data11.Imagers[index].Data.Name;
					}
					index++;
				}
				while (index < this.ICount);
			}
			// All ten output frames are resized to the new image size, or created if missing, and
			// every pixel is set to -32768, the value CheckPixels and ReduceArray treat as holding
			// no data. FrQueueOut must already exist, which SetConfig ensures.
			int l = 0;
			do
			{
				MergerData data12 = this.Data;
				if (data12.FrQueueOut[l] != null)
				{
					this.Data.FrQueueOut[l].Resize(data12.Device.ImageSize);
					
				}
				else
				{
					this.Data.FrQueueOut[l] = new FrameObject(data12.Device.ImageSize);
				}
				int q = 0;
				if (0 < this.Data.Device.ImageSize)
				{
					do
					{
						((short*)this.Data.FrQueueOut[l].values)[q] = -32768;
						q++;
					}
					while (q < this.Data.Device.ImageSize);
				}
				l++;
			}
			while (l < 10);
			if (this.PixelMixers != null)
			{
				this.PixelMixers = null;
			}
			this.PixelMixers = null;
			GC.Collect();
			this.PixelMixers = new PixelMixer[this.Data.Device.ImageSize];
			// Restarts pixel mapping, so that each imager's next accepted frame goes through
			// CheckPixels for the new geometry.
			this.SetCheckingPixels();
			FormMergerConfig config;
			// An open configuration form is initialized again with the new geometry.
			if ((config = this.formMergerConfig) != null)
			{
				config.Init();
			}
			if (deviceChanged)
			{
				OnMergedDeviceChangedEventHandler handler22 = this.OnMergedDeviceChanged;
				if (handler22 != null)
				{
					handler22();
				}
			}
			// The asynchronous update started here also clears Initializing when it completes.
			this.SetMasterInstanceNames();
		}
		
		/// <summary>
		/// A request made while the worker is still busy is dropped.
		/// </summary>
		protected void SetMasterInstanceNames()
		{
			if (!this.BGWorkerSetMasterInstanceNames.IsBusy)
			{
				this.BGWorkerSetMasterInstanceNames.RunWorkerAsync();
			}
		}
		
		/// <summary>
		/// Starts a new mapping round: a fresh mixer array with empty slots for every destination
		/// pixel, and the checking flag set on the merger and on every imager, so that each imager
		/// must pass through CheckPixels before ReduceArray runs.
		/// </summary>
		protected void SetCheckingPixels()
		{
			int length = this.Data.Device.ImageSize;
			this.PixelMixers = new PixelMixer[length];
			int num2 = 0;
			if (0 < length)
			{
				do
				{
					this.PixelMixers[num2] = null;
					num2++;
				}
				while (num2 < length);
			}
			this.CheckingPixels = true;
			int index = 0;
			if (0 < this.ICount)
			{
				do
				{
					this.Data.Imagers[index].CheckingPixels = true;
					index++;
				}
				while (index < this.ICount);
			}
		}

		/// <summary>
		/// Maps one imager's frame into the per-pixel mixers, once per mapping round. The imager's
		/// rectangle is walked row by row: source offset s maps to destination Location.Y *
		/// deviceWidth + Location.X + row * deviceWidth + col. Afterwards the merger's checking
		/// flag is recomputed from all imagers.
		/// </summary>
		unsafe protected void CheckPixels(int ImagerIndex)
		{
			int num4, num6;
			int index = 0;
			MergedImager[] imagers;
			int num3 = this.Data.Imagers[ImagerIndex].Data.Size.Width;
			int num = this.Data.Imagers[ImagerIndex].Data.Size.Height;
			int num5 = this.Data.Device.Size.Width;
			int num8 = this.Data.Imagers[ImagerIndex].Data.Location.Y * num5;
			int num9 = this.Data.Imagers[ImagerIndex].Data.Location.X + num8;
			int length = this.PixelMixers.Length;
			MergedImager imager = this.Data.Imagers[ImagerIndex];
			// The source values are read from the imager's first input queue slot.
			short* numPtr = (short*)imager.FrQueueIn[0].values;
			//        check IF INITIALIZING OR CLEAR PIXELS
			if (imager.CheckingPixels)
			{
				imager.CheckingPixels = false;
				num6 = 0;
				num4 = num9;
				if (0 < num)
				{
					int num13 = num;
					do
					{
						if (0 < num3)
						{
							int num14 = num3;
							do
							{
								// Destination indices past the end of the mixer array are skipped;
								// the source offset still advances.
								if (num4 < length)
								{
									if (this.PixelMixers[num4] == null)
									{
										this.PixelMixers[num4] = new TDordeLioMerger.PixelMixer(this.ICount, num4);
									}
									// Indices records the position at which this imager joined the
									// pixel, taken as Count before the increment, and SrcIdx
									// records the source offset it reads from.
									this.PixelMixers[num4].Indices[ImagerIndex] = (sbyte)this.PixelMixers[num4].Count;
									PixelMixer mixer = this.PixelMixers[num4];
									byte count = mixer.Count;
									mixer.Count = (byte)(count + 1);
									this.PixelMixers[num4].SrcIdx[ImagerIndex] = num6;
									// Master becomes the lowest imager index whose pixel holds
									// data (not -32768); it starts at 255, meaning none. If
									// imagers 2 and 1 both have data, Master ends at 1.
									if (numPtr[num6] != -32768)
									{
										PixelMixer local1 = this.PixelMixers[num4];
										byte num10 = (byte)ImagerIndex;
										byte num11 = local1.Master;
										count = (num11 >= num10) ? num10 : num11;
										local1.Master = count;
									}
								}
								num6++;
								num4++;
							}
							while (--num14 > 0);
						}
						// At the end of a row the destination skips the part of the device row
						// outside the imager. With device width 310, imager width 160 and X 150,
						// the first row ends at 310, and adding 150 gives 460 = 310 + 150, the
						// start of the next row.
						num4 = (num5 - num3) + num4;
					}
					while (--num13 > 0);
				}
			}
			this.CheckingPixels = false;
			imagers = this.Data.Imagers;
			if (0 < imagers.Length)
			{
				do
				{
					if (imagers[index].CheckingPixels)
					{
						this.CheckingPixels = true;
					}
					index++;
					imagers = this.Data.Imagers;
				}
				while (index < imagers.Length);
			}
		}

		/// <summary>
		/// Runs once every imager has been mapped. It keeps only the mixers covered by more than
		/// one imager, marks in overlapMask where a non-master source has data, and builds bounding
		/// boxes of those pixels for each master and source pair. After FindMasters it turns the
		/// boxes into OverlapRegion rectangles and sizes each imager's lines and overlapDiff arrays
		/// to match.
		/// </summary>
		protected void ReduceArray()
		{
			int length = this.PixelMixers.Length;
			int width = this.Data.Device.Size.Width;
			MergerData data = this.Data;
			Rectangle[][] regions = new Rectangle[data.Imagers.Length][];
			// The mask covers the whole merged image. It is reused when the size is unchanged and
			// cleared so stale source indices do not survive. A resize allocates a new, empty
			// mask.
			int maskSize = this.Data.Device.Size.Height * data.Device.Size.Width;
			if (this.overlapMask == null)
			{
				this.overlapMask = new short[maskSize];
			}
			else if (this.overlapMask.Length != maskSize)
			{
				this.overlapMask = new short[maskSize];
			}
			else
			{
				Array.Clear(this.overlapMask, 0, this.overlapMask.Length);
			}
			for (int dst = 0; dst < regions.Length; dst++)
			{
				// While collecting, X and Y hold the minimum coordinates and Width and Height hold
				// the maximum coordinates; the sentinel int.MaxValue in X marks a pair that never
				// occurred.
				regions[dst] = new Rectangle[this.Data.Imagers.Length];
				for (int src = 0; src < regions[dst].Length; src++)
				{
					regions[dst][src].X = int.MaxValue;
					regions[dst][src].Y = int.MaxValue;
					regions[dst][src].Width = int.MinValue;
					regions[dst][src].Height = int.MinValue;
				}
			}
			// keep only pixels shared by several imagers and collect the overlap bounds per master
			int kept = 0;
			for (int i = 0; i < length; i++)
			{
				PixelMixer mixer = this.PixelMixers[i];
				if (mixer == null)
				{
					continue;
				}
				// Compaction in place is possible because kept never passes i; mixers covered by
				// one imager are dropped but still take part in the region scan below.
				if (mixer.Count > 1)
				{
					this.PixelMixers[kept] = mixer;
					kept++;
				}
				int master = mixer.Master;
				// A Master of 255 means no imager had data at this pixel, so there is nothing to
				// compare.
				if (master == 255)
				{
					continue;
				}
				for (int src = 0; src < mixer.Indices.Length; src++)
				{
					sbyte valueIndex = mixer.Indices[src];
					// A source counts only if it covers the pixel, its value in Values is not
					// -32768, and it is not the master; if several sources count, overlapMask
					// keeps the highest index.
					if ((valueIndex != -1) && (mixer.Values[valueIndex] != -32768) && (master != src))
					{
						// Destination coordinates come from the row-major index: with width 310,
						// DstIdx 775 gives x 155 and y 2.
						int x = mixer.DstIdx % width;
						int y = mixer.DstIdx / width;
						this.overlapMask[mixer.DstIdx] = (short)src;
						regions[master][src].X = (x < regions[master][src].X) ? x : regions[master][src].X;
						regions[master][src].Y = (y < regions[master][src].Y) ? y : regions[master][src].Y;
						regions[master][src].Width = (x > regions[master][src].Width) ? x : regions[master][src].Width;
						regions[master][src].Height = (y > regions[master][src].Height) ? y : regions[master][src].Height;
					}
				}
			}
			Array.Resize<PixelMixer>(ref this.PixelMixers, kept);
			// MasterIndex from FindMasters decides which region an imager receives: a region found
			// under a pixel-level master other than the imager's MasterIndex is skipped.
			this.FindMasters();
			for (int dst = 0; dst < regions.Length; dst++)
			{
				for (int src = 0; src < regions[dst].Length; src++)
				{
					if (regions[dst][src].X == int.MaxValue)
					{
						continue;
					}
					MergedImager img = this.Data.Imagers[src];
					if (dst != img.MasterIndex)
					{
						continue;
					}
					Rectangle bounds = regions[dst][src];
					// Converts minimum and maximum coordinates into a size: minimum (150,0) and
					// maximum (159,119) give Rectangle(150, 0, 10, 120).
					img.OverlapRegion = new Rectangle(bounds.X, bounds.Y, bounds.Width + 1 - bounds.X, bounds.Height + 1 - bounds.Y);
					int longSide, shortSide;
					// lines is shaped with its first dimension on the longer side, so a 10x120
					// region gives lines[120,10]; overlapDiff always uses [height, width].
					if (img.OverlapRegion.Width < img.OverlapRegion.Height)
					{
						longSide = img.OverlapRegion.Height;
						shortSide = img.OverlapRegion.Width;
					}
					else
					{
						shortSide = img.OverlapRegion.Height;
						longSide = img.OverlapRegion.Width;
					}
					int regionHeight = img.OverlapRegion.Height;
					int regionWidth = img.OverlapRegion.Width;
					if (img.lines == null)
					{
						img.lines = new int[longSide, shortSide];
					}
					else if (img.lines.Length != shortSide * longSide)
					{
						// When the size changes, the block where old and new arrays overlap is
						// copied into the new array, so earlier values survive a resize.
						int[,] lines = new int[longSide, shortSide];
						int rows = Math.Min(img.lines.GetLength(0), longSide);
						int cols = Math.Min(img.lines.GetLength(1), shortSide);
						for (int c = 0; c < cols; c++)
						{
							for (int r = 0; r < rows; r++)
							{
								lines[r, c] = img.lines[r, c];
							}
						}
						img.lines = lines;
					}
					if (img.overlapDiff == null)
					{
						img.overlapDiff = new DiffObject[regionHeight, regionWidth];
					}
					else if (img.overlapDiff.Length != regionWidth * regionHeight)
					{
						DiffObject[,] diffs = new DiffObject[regionHeight, regionWidth];
						int rows = Math.Min(img.overlapDiff.GetLength(0), regionHeight);
						int cols = Math.Min(img.overlapDiff.GetLength(1), regionWidth);
						for (int c = 0; c < cols; c++)
						{
							for (int r = 0; r < rows; r++)
							{
								diffs[r, c] = img.overlapDiff[r, c];
							}
						}
						img.overlapDiff = diffs;
					}
				}
			}
		}

		/// <summary>
		/// For each imager, MasterIndex becomes the lower-index imager with which it shares the
		/// most mixed pixels, or the imager itself if it shares none; imager 0 is therefore always
		/// its own master. Ties keep the earlier index because the comparison is strict. If imager
		/// 2 shares 300 pixels with imager 0 and 500 with imager 1, its master is 1.
		/// </summary>
		protected void FindMasters()
		{
			for (int dst = 0; dst < ICount; dst++)
			{
				Data.Imagers[dst].MasterIndex = dst;
				int masterCount = 0, src;
				for (src = 0; src < dst; src++)
				{
					int pmCount = 0;
					PixelMixer[] mixers = this.PixelMixers;
					for (int p = 0; p < mixers.Length; p++)
					{
						PixelMixer mixer = mixers[p];
						if ((mixer != null) && (mixer.Indices[src] >= 0) && (mixer.Indices[dst] >= 0))
						{
							pmCount++;
						}
					}
					if (pmCount > masterCount)
					{
						masterCount = pmCount;
						Data.Imagers[dst].MasterIndex = src;
					}
				}
			}
		}


		/// <summary>
		/// Collects overlap differences for offset adjustment from the interior of the imager's
		/// lines array. Each nonzero line id below maxindex is marked relevant, then unmarked if
		/// any cell of the window from margin rows above to just before margin rows below, and
		/// likewise for columns, is 0. Only cells still marked add their overlapDiff value to
		/// ValOffset.
		/// </summary>
		unsafe protected void AddOffsetHelper(MergedImager Img, ref DiffObject ValOffset, bool* RelevantForOffset)
		{
			int num;
			int left;
			int arrHeight = Img.lines.GetLength(0);
			int arrWidth = Img.lines.GetLength(1);
			// The margin grows with the array size: below 4 it is 0, below 8 it is 1, below 12 it
			// is 2, otherwise 3, and it is capped by the configured margin. A width of 10 gives 2,
			// and a configured MarginPixelsX of 1 lowers it to 1.
			int marginPixelsX = (arrWidth < 4) ? 0 : ((arrWidth < 8) ? 1 : ((arrWidth < 12) ? 2 : 3));
			marginPixelsX = (marginPixelsX < this.Data.Device.Conf.MarginPixelsX) ? (marginPixelsX) : (this.Data.Device.Conf.MarginPixelsX);
			int marginPixelsY = (arrHeight < 4) ? 0 : ((arrHeight < 8) ? 1 : ((arrHeight < 12) ? 2 : 3));
			marginPixelsY = (marginPixelsY < this.Data.Device.Conf.MarginPixelsY) ? (marginPixelsY) : (this.Data.Device.Conf.MarginPixelsY);
			int num5 = arrWidth - marginPixelsX;
			int num6 = arrHeight - marginPixelsY;
			for (num = marginPixelsY; num < num6; num++)
			{
				for (left = marginPixelsX; left < num5; left++)
				{
					int num11 = Img.lines[num, left];
					if ((num11 != 0) && (num11 < this.maxindex))
					{
						((byte*)RelevantForOffset)[num11] = 1;
						int num9 = left + marginPixelsX;
						int num7 = marginPixelsY + num;
						int num14 = num - marginPixelsY;
						while (num14 < num7)
						{
							int num10 = left - marginPixelsX;
							while (num10 < num9)
							{
								// A zero cell ends the inner scan, and setting num14 to the last
								// row ends the outer scan after its increment. With a margin of 0
								// the window is empty, so every nonzero cell counts.
								if (Img.lines[num14, num10] == 0)
								{
									((byte*)RelevantForOffset)[num11] = 0;
									num14 = marginPixelsY + num;
									break;
								}
								num10++;
							}
							num14++;
						}
						if (((byte*)RelevantForOffset)[num11] != 0)
						{
							ValOffset.Add(Img.overlapDiff[num, left]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clamps the averaged offset to the energy distance that corresponds to AdjustMaxOffset
		/// degrees from the master temperature, in the direction of the offset. Example: master
		/// energy 1000 converts to 30 degrees, and 30 + 10 converts to 1200, so the limit is 200;
		/// an offset of 250 becomes 200. An empty accumulator leaves the imager unchanged.
		/// </summary>
		unsafe protected void SetMergerOffset(MergedImager Img, DiffObject ValOffset)
		{
			if (ValOffset.Count != 0)
			{
				short num2;
				int num3;
				short maxOffset;
				short energyLevel = (short)ValOffset.MasterEnergy;
				num2 = (short)ValOffset.Offset;
				var temp = (num2 < 0) ? -1f : 1f;
				OnEnergyToTempEventHandler handler = this.OnEnergyToTemp;
				float masterTemp = (handler != null) ? handler(energyLevel) : 0f;
				OnTempToEnergyEventHandler handler2 = this.OnTempToEnergy;
				float num5 = (((float)Data.Device.Conf.AdjustMaxOffset) * temp) + masterTemp;
				maxOffset = (handler2 != null) ? handler2(num5) : ((short)0);
				short num6 = (short)Math.Abs((int)(maxOffset - energyLevel));
				if (Math.Abs((int)num2) > num6)
				{
					num3 = -num6;
					num2 = (short)((((num2 >= num6) ? num6 : num2) <= num3) ? num3 : ((num2 >= num6) ? num6 : num2));
				}
				// Alongside the offset, the number of contributing samples and the current
				// timeGetTime value are recorded.
				Img.ValuesOffset = num2;
				Img.ValuesOffset_EffCount = ValOffset.Count;
				Img.LastOffsetTime = Module1.timeGetTime();
			}
		}
		
		/// <summary>
		/// Blocks frame handling until the master-name update completes, and lifts a stop set by
		/// SetConfig.
		/// </summary>
		protected int OnFrameInit(int ImagerIndex)
		{
			this.Initializing = true;
			this.Stopped = false;
			return 0;
		}
		
		/// <summary>
		/// Runs Init immediately unless the merger is processing or the configuration form is
		/// painting; in that case the request is only marked Pending1 and 1 is returned.
		/// </summary>
		protected int OnInitialized2(int ImagerIndex)
		{
			FormMergerConfig config;
			bool b = false;
			if ((config = this.formMergerConfig) != null)
			{
				b = config.IsPainting;
			}
			if (!this.IsProcessing && !b)
			{
				return this.OnInitialized(ImagerIndex);
			}
			if (this.initState == InitState.Off)
			{
				this.initState = InitState.Pending1;
			}
			return 1;
		}
		
		/// <summary>
		/// Runs Init and refreshes an open form's list, with initState set to Initializing in
		/// between; it returns 0.
		/// </summary>
		protected int OnInitialized(int ImagerIndex)
		{
			this.initState = InitState.Initializing;
			this.Init();
			FormMergerConfig config;
			if ((config = this.formMergerConfig) != null)
			{
				config.FillList();
			}
			this.initState = InitState.Off;
			return 0;
		}
		
		/// <summary>
		/// An open configuration form is told to update its enabled state when an imager's server
		/// stops.
		/// </summary>
		protected int OnServerStopped(int ImagerIndex)
		{
			FormMergerConfig config;
			if ((config = this.formMergerConfig) != null)
			{
				config.Enabling();
			}
			return 0;
		}

		
		protected int OnPixelsChanged(int ImagerIndex)
		{
			this.SetCheckingPixels();
			return 0;
		}

		
		/// <summary>
		/// Rebuilds the IPC object and the imagers, then recomputes the merged device; Init must
		/// follow InitIPC because it reads the new imagers.
		/// </summary>
		protected int OnReinitIPC(int ImagerIndex)
		{
			this.InitIPC();
			this.Init();
			return 0;
		}

		/// <summary>
		/// Returns 1 to refuse the frame while initializing or stopped, and 0 otherwise. During a
		/// mapping round it maps this imager, and when that was the last imager it runs
		/// ReduceArray. While checking, every output frame gets DeletePixels = 2. The build worker
		/// is then started if it is idle and merging is enabled.
		/// </summary>
		protected unsafe int OnNewFrame(int ImagerIndex, FrameMetadata2* pMetadata)
        {
			if (!this.Initializing && !this.Stopped)
            {
                if (this.CheckingPixels)
                {
                    this.CheckPixels(ImagerIndex);
                    if (!this.CheckingPixels)
                    {
                        this.ReduceArray();
                    }
                    FrameObject[] frQueueOut = this.Data.FrQueueOut;
                    int index = 0;
                    if (0 < frQueueOut.Length)
                    {
                        do
                        {
                            frQueueOut[index].DeletePixels = 2;
                            index++;
                            frQueueOut = this.Data.FrQueueOut;
                        }
                        while (index < frQueueOut.Length);
                    }
                }
                if (!this.BGWorkerBuild.IsBusy && !this.Stopped && this.Enable)
                {
                    this.BGWorkerBuild.RunWorkerAsync();
                }
                return 0;
            }
            return 1;
        }

		protected int OnConfigChanged(int ImagerIndex)
		{
			this.SetCheckingPixels();
			return 0;
		}
		
		/// <summary>
		/// The command itself is not passed on: subscribers get this merger as sender and null
		/// arguments.
		/// </summary>
		protected int Merger_OnNewFileCommand(global::TFileCommand Cmd)
		{
			EventHandler handler = this.OnNewFileCommand;
			if (handler != null)
			{
				handler(this, null);
			}
			return 0;
		}

		/// <summary>
		/// The state is stored before it is forwarded, so RawFileGetStatus already returns it
		/// inside the handlers.
		/// </summary>
		protected int Merger_OnNewRawFileState(RawFileState State)
		{
			this.RawFileStatus = State;
			MergedImager.OnNewRawFileStateEventHandler handler = this.OnNewRawFileState;
			if (handler != null)
			{
				handler(State);
			}
			return 0;
		}


		unsafe protected int Merger_OnPlayMetadata(byte* buf)
		{
			MergedImager.OnBufferEventHandler handler = this.OnPlayMetadata;
			int num;
			if (handler != null)
			{
				num = handler(buf);
			}
			else
			{
				num = 0;
			}
			return num;
		}


		/// <summary>
		/// An open configuration form gets the line before the event is forwarded to outside
		/// subscribers.
		/// </summary>
		protected void Merger_OnLSSlitCenterLine(int ImagerIndex, Point[] Line)
		{
			FormMergerConfig config;
			if ((config = this.formMergerConfig) != null)
			{
				config.LinescannerSlitCenterline = Line;
			}
			MergedImager.OnLSSlitCenterLineEventHandler handler = this.OnLSSlitCenterLine;
			if (handler != null)
			{
				handler(ImagerIndex, Line);
			}
		}
		
		protected void Merger_OnDebugText(string DebugTextString, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
		{
			OnDebugTextEventHandler2 handler = this.OnDebugText;
			if (handler != null)
			{
				handler(DebugTextString, DeleteOldText);
			}
		}
		
		/// <summary>
		/// Applies the new setting and returns the previous one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool OnEnableMerging([MarshalAs(UnmanagedType.U1)] bool enable)
		{
			bool enable1 = this.Enable;
			this.EnableMerging = enable;
			return enable1;
		}
		
		/// <summary>
		/// Hands queued output frames to OnNewMergedFrame in order, from slot FrReadP % 10, while
		/// the write pointer is ahead of the read pointer. A missing handler or a false result ends
		/// the run with Result false and leaves FrReadP in place, so the same frame is offered
		/// again next time. Cancellation also ends the run with Result false. Once merging is
		/// disabled, both pointers are reset to 0, which discards any queued frames.
		/// </summary>
		unsafe protected void BGWorkerComm_DoWork(object sender, DoWorkEventArgs e)
		{
			if (this.Enable)
			{
				MergerData data;
				while (true)
				{
					data = this.Data;
					if ((data.FrWriteP - data.FrReadP) <= 0)
					{
						break;
					}
					FrameObject obj2 = data.FrQueueOut[this.Data.FrReadP % 10];
					IntPtr md = new IntPtr((void*)obj2.metadata);
					IntPtr values = new IntPtr((void*)obj2.values);
					OnNewMergedFrameEventHandler handler = this.OnNewMergedFrame;
					if ((handler == null) || !handler(values, md))
					{
						e.Cancel = true;
						e.Result = false;
						return;
					}
					this.Data.FrReadP++;
					if (this.BGWorkerComm.CancellationPending)
					{
						e.Cancel = true;
						e.Result = false;
						return;
					}
					if (!this.Enable)
					{
						break;
					}
				}
			}
			if (!this.Enable)
			{
				this.Data.FrReadP = 0;
				this.Data.FrWriteP = 0;
			}
			e.Result = true;
		}
		
		/// <summary>
		/// Sends each imager the master's name, which is imager 0's name, along with the current
		/// temperature range mode, optics and temperature range. Initializing is cleared only when
		/// all imagers were updated; a cancelled run returns early and leaves it set.
		/// </summary>
		protected void BGWorkerSetMasterInstanceNames_DoWork(object sender, DoWorkEventArgs e)
		{
			int index = 0;
			if (0 < this.ICount)
			{
				do
				{
					MergedImager[] imagers = this.Data.Imagers;
					imagers[index].SetMasterInstanceName(imagers[0].Data.Name);
					MergerData data = this.Data;
					data.Imagers[index].SetExtTemprangeMode(data.Device.ExtTempRangeMode);
					this.Data.Imagers[index].SetOpticsAndTemprange(this.FOV, this.TempRangeMin, this.TempRangeMax);
					if (this.BGWorkerSetMasterInstanceNames.CancellationPending)
					{
						e.Cancel = true;
						e.Result = false;
						return;
					}
					index++;
				}
				while (index < this.ICount);
			}
			e.Result = true;
			this.Initializing = false;
		}

		
		/// <summary>
		/// Starts the configured instances one by one, but only when the configuration allows
		/// starting and lists at least one imager. It waits the configured delay before each start
		/// and checks for cancellation before each wait; the loop bound is read again from the
		/// configuration on every pass.
		/// </summary>
		protected void BGWorkerStartInstances_DoWork(object sender, DoWorkEventArgs e)
		{
			int num;
			MergedDevice device = this.Data.Device;
			if (device != null)
			{
				MergerDstDev conf = device.Conf;
				if (conf != null)
				{
					MergerSrcDev[] imagers = conf.Imagers;
					if (imagers != null)
					{
						int num3 = ((Array)imagers).Length;
						if ((num3 != 0) && (conf.StartOptions.Start))
						{
							BackgroundWorker worker = (BackgroundWorker)sender;
							num = 0;
							if (0 < num3)
							{
								do
								{
									if (worker.CancellationPending)
									{
										e.Cancel = true;
										e.Result = false;
										return;
									}
									Module1.Sleep((uint)this.Data.Device.Conf.StartOptions.Delay);
									this.StartStopInstance(num, false);
									num++;
								}
								while (num < ((Array)this.Data.Device.Conf.Imagers).Length);
							}
						}
					}
				}
			}
			e.Result = true;
		}

		protected class NewFrameData
		{
			public TFlagState FlagState;
			public int ImagerIndex;
			public NewFrameData(int imagerIndex, TFlagState flagState)
			{
				this.ImagerIndex = imagerIndex;
				this.FlagState = flagState;
			}
		}

		/// <summary>
		/// Pending1 is the state OnInitialized2 sets when it cannot run Init right away.
		/// </summary>
		protected enum InitState
		{
			Off = 0, 
			Pending1 = 1,
			Pending2 = 2,
			Initializing = 3
		}

		public delegate void OnDebugTextEventHandler2(string report, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText);
		public delegate float OnEnergyToTempEventHandler(short Energy);
		public delegate void OnFileCommandEventHandler(global::TFileCommand Command);
		
		public delegate void OnMergedDeviceChangedEventHandler();
		public delegate void OnMergerAlarmEventHandler([MarshalAs(UnmanagedType.U1)] bool active);
		[return: MarshalAs(UnmanagedType.U1)]
		public delegate bool OnNewMergedFrameEventHandler(IntPtr Data, IntPtr pMetadata);
		public delegate short OnTempToEnergyEventHandler(float Temperature);
		
		/// <summary>
		/// Per-destination-pixel record of which imagers cover the pixel. Indices holds, per
		/// imager, its position among the covering imagers or -1, and SrcIdx its source offset.
		/// Values holds one value per position, Count is the number of covering imagers, Master is
		/// the lowest imager index with data (255 for none), and DstIdx is the row-major
		/// destination index.
		/// </summary>
		protected class
	PixelMixer
{
    public sbyte[] Indices;
    public short[] Values;
    public int[] SrcIdx;
    public int DstIdx;
    public byte Count;
    public byte Master;

    /// <summary>
    /// Every entry of Indices starts at -1, meaning the imager does not cover this pixel, and
    /// Master starts at 255 until CheckPixels finds data.
    /// </summary>
    public PixelMixer(int n, int dstIdx)
    {
        int index = 0;
        sbyte[] sbyteArray1 = new sbyte[n];
        this.Indices = sbyteArray1;
        this.Values = new short[n];
        this.SrcIdx = new int[n];
        if (0 < n)
        {
            do
            {
                sbyteArray1[index] = -1;
                ++index;
            }
            while (index < n);
        }
        this.Count = (byte)0;
        this.Master = byte.MaxValue;
        this.DstIdx = dstIdx;
    }
}


/// <summary>
/// Groups an executable name, a start time and an argument array sized by cnt, whose entries start
/// as null.
/// </summary>
protected class MergerStartList
{
    public ValueType StartTime;
    public string ExeName;
    public string[] args;

    public MergerStartList(string ExeName, ValueType StartTime, int cnt)
    {
        this.ExeName = ExeName;
        this.StartTime = StartTime;
        this.args = new string[cnt];
    }
}
}
}
