/*
 * Wraps one imager, addressed by ImagerIndex, on top of the static members of the global IPC
 * class. It also keeps a 20-slot ring of FrameObject buffers sized to the current frame format.
 * The constructor only sets defaults and builds a 160x120 queue; the device link starts when
 * Init() runs InitIPC. InitIPC registers the callback delegates and then calls Run. The callbacks
 * update the shared connected and frameinitialized flags, rebuild the queue when a frame format
 * arrives, and forward to the public events. OnInitialized fires only once both the frame-init and
 * the init-completed callbacks have come in, in either order. Most public methods pass straight
 * through to IPC with the index cast to ushort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace DordeLio.Merger
{
    public unsafe partial class MergedImager : IDisposable
    {
        public int FrameCounterAtEdge;

        /// <summary>
        /// This instance is only tested for null in InitIPC and ReleaseIPC; every device call goes
        /// through static IPC members keyed by ImagerIndex.
        /// </summary>
        protected global::IPC ipc;
        protected bool ipcInitialized;
        /// <summary>
        /// LastGetFramerateTime, CurrFramerate and FramerateCounter together form the measuring
        /// window that GetFramerate reads and resets.
        /// </summary>
        protected DateTime LastGetFramerateTime;
        protected double CurrFramerate;
        protected int FramerateCounter;
        /// <summary>
        /// connected is set by the init-completed callback and frameinitialized by the frame-init
        /// callback; both must be true before OnInitialized is raised, and ReleaseIPC clears both.
        /// </summary>
        protected bool connected;
        protected bool frameinitialized;
        protected int ImagerIndex;
        /// <summary>
        /// Set to 30 when init completes; the InitCounter getter only queries the device while this
        /// is nonzero.
        /// </summary>
        protected int initcounter;
        protected bool first_time_alarm;
        protected bool old_edge;
        protected bool Enable;
        protected int old_framecounter;
        protected Int16 minimum_values;
        protected Int16 maximum_values;
        protected int MainTimerDivider;
        protected UInt16 MeasureAreaCount;
        protected UInt16 FreezeImage_ExtraTime;
        /// <summary>
        /// Holding these delegates in fields keeps them referenced by this object after InitIPC
        /// hands them to the IPC layer as callbacks.
        /// </summary>
        protected global::IPC.delOnServerStopped onServerStopped;
        protected global::IPC.delOnFrameInit onFrameInit;
        protected global::IPC.delOnNewFrameEx2 onNewFrameEx;
        protected global::IPC.delOnInitCompleted onInitCompleted;
        protected global::IPC.delOnConfigChanged onConfigChanged;
        protected global::IPC.delOnFileCommand onFileCommand;
        protected global::IPC.delOnNewRawFileState onNewRawFileState;
        protected global::IPC.delOnBufferSend onPlayMetadata;
        protected global::IPC.delOnBufferSend onLSSlitCenterLine;

        public bool EdgeDetected; //edge detected during check
        public bool CheckingPixels; //currently checking pixels
        public int countEdgeUp; //calidity check for highest value
        public int countEdgeDown; //calidity check for lowest value
        public int countLostFrame;
        public int MasterIndex; //=ImagerIndex
        public Int16 ValuesOffset;
        public int ValuesOffset_EffCount;
        public bool ValuesOffset_DbgOut;
        public DiffObject ValuesDiff;
        /// <summary>
        /// FrWriteP and FrReadP only grow and are taken modulo 20 to find a slot in FrQueueIn;
        /// their difference is the number of pending frames.
        /// </summary>
        public int FrWriteP;
        public int FrReadP;
        public FrameObject[] FrQueueIn;
        public ImagerData Data;
        public bool offsetFailed; // true when last offset calculation failure
        public uint LastOffsetTime;
        public Rectangle OverlapRegion = new Rectangle(-1, -1, -1, -1);
        public int[,] lines = null;
        public DiffObject[,] overlapDiff = null; // calculated difference values for the region ABOVE lines defined!
        public long summedEnergy;

        #region delegates and events

        public delegate int OnBufferEventHandler(byte* buf);
        public delegate int OnFileCommandEventHandler(global::TFileCommand Command);
        public delegate int OnFrameEventHandler(int ImagerIndex, FrameMetadata2* pMetadata);
        public delegate int OnImagerEventHandler(int ImagerIndex);
        public delegate void OnLSSlitCenterLineEventHandler(int ImagerIndex, Point[] Line);
        public delegate int OnNewRawFileStateEventHandler(RawFileState State);
        public delegate int OnUserRotationHandler(int ImagerIndex, decimal angle);
        public delegate void _EventHandler();

        /// <summary>
        /// Each event is raised from the matching Imager_ callback, always after a null check, so
        /// an event with no handler is skipped.
        /// </summary>
        public event OnImagerEventHandler OnFrameInit;
        public event OnImagerEventHandler OnInitialized;
        public event OnImagerEventHandler OnServerStopped;
        public event OnFrameEventHandler OnNewFrame;
        public event OnImagerEventHandler OnConfigChanged;
        public event OnFileCommandEventHandler OnNewFileCommand;
        public event OnNewRawFileStateEventHandler OnNewRawFileState;
        public event OnBufferEventHandler OnPlayMetadata;
        public event OnLSSlitCenterLineEventHandler OnLSSlitCenterLine;

        #endregion

        #region construction

        /// <summary>
        /// Only defaults are set here and no device call is made except reading timeGetTime for
        /// LastOffsetTime; the link is started later by Init(). MasterIndex starts equal to
        /// ImagerIndex.
        /// </summary>
        public MergedImager(global::IPC Ipc, int imagerIndex, string instanceName)
        {
            this.ImagerIndex = imagerIndex;
            this.MasterIndex = imagerIndex;
            ipc = Ipc;
            ipcInitialized = false;
            frameinitialized = false;
            connected = false;
            MeasureAreaCount = 0;

            Data = new ImagerData();
            Data.Name = instanceName;
            Data.Size = new Size(0, 0);
            // Placeholder rate that stays in place until the init-completed callback reads the
            // real one from the device.
            Data.NominalFramerate = 100;
            Data.SerialNumber = 0;
            Data.Location = new Point(0, 0);
            Data.Playing = false;
            Data.PlayingAndPaused = false;
            old_edge = false;
            EdgeDetected = false;
            countEdgeDown = 0;
            countEdgeUp = 0;
            FreezeImage_ExtraTime = 0;
            ValuesOffset = 0;
            ValuesOffset_EffCount = 0;
            offsetFailed = false;
            LastOffsetTime = global::Module1.timeGetTime();
            FrameCounterAtEdge = 0;

            FrQueueIn = null;
            // Builds a provisional 160x120 queue so the read-position properties work before the
            // device reports its format; no handler can be attached yet, so OnFrameInit is not
            // raised here.
            Init(160, 120, 2);
        }

        #endregion

        #region externally available simulated image calls

        /// <summary>
        /// Raises OnFrameInit before the resize, then reallocates all 20 buffers at width*height
        /// values and resets both queue positions, the lost-frame count and the frame counter. For
        /// example, a 382x288 format gives 110016 values per slot. Any frames that were still
        /// queued are dropped.
        /// </summary>
        protected void Init(int frameWidth, int frameHeight, int frameDepth)
        {
            if (OnFrameInit != null) OnFrameInit(ImagerIndex);

            Data.Size = new Size(frameWidth, frameHeight);
            CreateQueue();
            first_time_alarm = true;
            FrReadP = 0;
            FrWriteP = 0;
            countLostFrame = 0;
            old_framecounter = 0;

        }

        /// <summary>
        /// Starts the link once; after a successful start repeated calls do nothing, while a failed
        /// start leaves ipcInitialized false so a later call tries again.
        /// </summary>
        public void Init()
        {
            if (!ipcInitialized)
            {
                InitIPC();
            }
        }

        /// <summary>
        /// Close, LoadCurrentLayout and SaveCurrentLayout are skipped silently when the link is not
        /// running.
        /// </summary>
        public void Close()
        {
            if (ipcInitialized)
            {
                global::IPC.CloseApplication((ushort)ImagerIndex);
            }
        }

        public void LoadCurrentLayout()
        {
            if (ipcInitialized)
            {
                global::IPC.LoadCurrentLayout((ushort)ImagerIndex);
            }
        }

        public void SaveCurrentLayout()
        {
            if (ipcInitialized)
            {
                global::IPC.SaveCurrentLayout((ushort)ImagerIndex);
            }
        }

		/// <summary>
		/// Unlike the layout calls, this is sent without checking ipcInitialized.
		/// </summary>
		public void RenewFlag()
        {
			global::IPC.RenewFlag( (ushort)ImagerIndex ) ;
        }

        /// <summary>
        /// Picks the first optics whose FOV equals the request exactly and the first temperature
        /// range whose bounds are both within 1 degree of the request. When nothing matches, the
        /// device index is left as it was.
        /// </summary>
        public void SetOpticsAndTemprange(int FOV, float TempRangeMin, float TempRangeMax)
        {
            int i;
            int c = global::IPC.GetOpticsCount((ushort)ImagerIndex);
            for (i = 0; i < c; i++)
            {
                if (global::IPC.GetOpticsFOV((ushort)ImagerIndex, (uint)i) == FOV)
                {
                    global::IPC.SetOpticsIndex((ushort)ImagerIndex, (ushort)i);
                    break;
                }
            }
            c = global::IPC.GetTempRangeCount((ushort)ImagerIndex);
            for (i = 0; i < c; i++)
            {
                // Tolerance example: a request of -20..100 matches a range of -20.0..100.0 or
                // -19.5..100.5, but not -20..150.
                if (Math.Abs(
                    (float)global::IPC.GetTempMinRange((ushort)ImagerIndex, (uint)i) - TempRangeMin) < 1 &&
                     Math.Abs((float)global::IPC.GetTempMaxRange((ushort)ImagerIndex, (uint)i) - TempRangeMax) < 1)
                {
                    global::IPC.SetTempRangeIndex((ushort)ImagerIndex, (ushort)i);
                    break;
                }
            }
        }

        public void SetExtTemprangeMode(ExtendedTempRangeMode Mode)
        {
            global::IPC.SetExtTempRangeMode((ushort)ImagerIndex, (ushort)Mode);
        }

        public void GetLinescannerSlitMin(tagPOINT* pVal)
        {
            global::IPC.GetLinescannerSlitMin((ushort)ImagerIndex, pVal);
        }

        public void GetLinescannerSlitMax(tagPOINT* pVal)
        {
            global::IPC.GetLinescannerSlitMax((ushort)ImagerIndex, pVal);
        }

        /// <summary>
        /// Voltage is in hundredths, so 1000 is sent as 10.0.
        /// </summary>
        public void SetPifAO(UInt16 Voltage, byte PifOutChn)
        {
            global::IPC.SetPifAO((ushort)ImagerIndex, PifOutChn, Voltage * (float).01);
        }

        public void SetPifDO([MarshalAs(UnmanagedType.U1)] bool Val, byte PifOutChn)
        {
            global::IPC.SetPifDO((ushort)ImagerIndex, PifOutChn, Val);
        }

        public void GetPifAICount(UInt16* pVal)
        {
            *pVal = global::IPC.GetPifAICount((ushort)ImagerIndex);
        }

        public void GetPifDICount(UInt16* pVal)
        {
            *pVal = global::IPC.GetPifDICount((ushort)ImagerIndex);
        }

        public void GetPifAOCount(UInt16* pVal)
        {
            *pVal = global::IPC.GetPifAOCount((ushort)ImagerIndex);
        }

        public void GetPifDOCount(UInt16* pVal)
        {
            *pVal = global::IPC.GetPifDOCount((ushort)ImagerIndex);
        }

        public void GetPifFSCount(UInt16* pVal)
        {
            *pVal = global::IPC.GetPifFSCount((ushort)ImagerIndex);
        }

        /// <summary>
        /// The reading is scaled by 100 and only its low 16 bits are kept, then stored through an
        /// Int16 view of the pointer; for example, 2.5 becomes 250.
        /// </summary>
        public void GetPifAI(UInt16* pVal, byte PifChn)
        {
            *((Int16*)pVal) = (Int16)((UInt32)(global::IPC.GetPifAI((ushort)ImagerIndex, PifChn) * 100d) & 0xFFFF);
        }

        /// <summary>
        /// The UInt32 result is written through an Int32 view, so the bit pattern is unchanged.
        /// </summary>
        public void GetPifDI(UInt32* pVal)
        {
            *((Int32*)pVal) = (Int32)global::IPC.GetPifDI((ushort)ImagerIndex);
        }

        public void FailSafe([MarshalAs(UnmanagedType.U1)] bool Val)
        {
            global::IPC.FailSafe((ushort)ImagerIndex, Val);
        }

        public void FilePlay()
        {
            global::IPC.FilePlay((ushort)ImagerIndex);
        }

        public void FileStop()
        {
            global::IPC.FileStop((ushort)ImagerIndex);
        }

        public void RawFileRecord()
        {
            global::IPC.RawFileRecord((ushort)ImagerIndex);
        }

        public void RawFileReplay()
        {
            global::IPC.RawFileReplay((ushort)ImagerIndex);
        }

        public void RawFileStop()
        {
            global::IPC.RawFileStop((ushort)ImagerIndex);
        }

        public void RawFilePause()
        {
            global::IPC.RawFilePause((ushort)ImagerIndex);
        }
        public delegate void OnDebugTextEventHandler2(string report, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText);
        public event OnDebugTextEventHandler2 OnDebugText;

        #endregion

        #region misc functions
        /// <summary>
        /// Empties the ring without freeing it: both positions go to 0 and each slot's counter is
        /// cleared. FrQueueIn must already exist, which the constructor ensures through Init.
        /// </summary>
        public void DeleteQueue()
        {
            FrReadP = 0;
            FrWriteP = 0;

            for (int i = 0; i < 20; i++)
            {
                FrQueueIn[i].SyncronizedFrameCounter = 0;
            }
        }

        /// <summary>
        /// Frees values and disposes every non-null slot, then drops the array; the null check lets
        /// CreateQueue and Dispose both call it in any state.
        /// </summary>
        public void FreeQueue()
        {
            if (FrQueueIn != null)
            {
                for (int i = 0; i < 20; ++i)
                {
                    FrameObject curr = FrQueueIn[i];

                    if (curr != null)
                    {
                        curr.FreeValues();
                        FrQueueIn[i].Dispose();
                    }
                }

                if (FrQueueIn != null)
                {
                    FrQueueIn = null;
                }
                FrQueueIn = null;
            }
        }

        public UInt32 PIFSerial
        {
            get { return global::IPC.GetPIFSerialNumber((ushort)ImagerIndex); }
        }

        public UInt16 PifType
        {
            get { return global::IPC.GetPifType((ushort)ImagerIndex); }
        }

        public byte PifDeviceCount
        {
            get { return global::IPC.GetPifDeviceCount((ushort)ImagerIndex); }
        }

        public UInt16 HardwareRev
        {
            get { return global::IPC.GetHardwareRev((ushort)ImagerIndex); }
        }

        public UInt16 FirmwareRev
        {
            get { return global::IPC.GetFirmwareRev((ushort)ImagerIndex); }
        }

        public float TempBox
        {
            get { return global::IPC.GetTempBox((ushort)ImagerIndex); }
        }

        public bool IsConnected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return connected; }
        }

        /// <summary>
        /// Until init completes, initcounter is 0 and the getter returns 0 without asking the
        /// device; afterwards each read refreshes the value from IPC.
        /// </summary>
        public int InitCounter
        {
            get
            {
                if (initcounter != 0)
                    initcounter = global::IPC.GetInitCounter((ushort)ImagerIndex);
                return initcounter;
            }
        }

        public int Index
        {
            get { return ImagerIndex; }
        }

        public Int16 min
        {
            get { return minimum_values; }
        }

        public Int16 max
        {
            get { return maximum_values; }
        }

        /// <summary>
        /// Reading this property can reset the measuring window, because it goes through
        /// GetFramerate.
        /// </summary>
        public double CurrentFramerate
        {
            get { return GetFramerate(); }
        }

        /// <summary>
        /// Valid because both positions only increase and are reset together, e.g. write 25 and
        /// read 22 means 3 frames wait.
        /// </summary>
        public int QueueSize
        {
            get { return FrWriteP - FrReadP; }
        }

        /// <summary>
        /// Slot is chosen modulo 20, so FrReadP 43 reads slot 3.
        /// </summary>
        public int CounterAtReadPosition
        {
            get { return (int)FrQueueIn[FrReadP % 20].SyncronizedFrameCounter; }
        }

        public void* MetadataAtReadPosition
        {
            get { return FrQueueIn[FrReadP % 20].metadata; }
        }

        public bool EnableMerging
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Enable; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { Enable = value; }
        }
        #endregion

        #region internal functions

        /// <summary>
        /// The disposing flag is not consulted; the IPC link is released first and the frame queue
        /// is freed after it.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            ReleaseIPC();
            FreeQueue();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// If IPC.Init fails, it returns before any callback is registered. Otherwise all nine
        /// callbacks are set before Run, so none of them can be missed once the device runs. The
        /// Run result alone decides ipcInitialized. The connection flags and framerate window are
        /// reset in both cases.
        /// </summary>
        protected void InitIPC()
        {
            if (ipc != null && !ipcInitialized)
            {
                if (global::IPC.Init((ushort)ImagerIndex, Data.Name) < 0)
                {
                    ipcInitialized = false;
                    return;
                }
                onServerStopped = Imager_OnServerStopped;
                global::IPC.SetCallback_OnServerStopped((ushort)ImagerIndex, onServerStopped);

                onFrameInit = Imager_OnFrameInit;
                global::IPC.SetCallback_OnFrameInit((ushort)ImagerIndex, onFrameInit);

                onNewFrameEx = Imager_OnNewFrameEx;
                global::IPC.SetCallback_OnNewFrameEx2((ushort)ImagerIndex, onNewFrameEx);

                onConfigChanged = Imager_OnConfigChanged;
                global::IPC.SetCallback_OnConfigChanged((ushort)ImagerIndex, onConfigChanged);

                onInitCompleted = Imager_OnInitCompleted;
                global::IPC.SetCallback_OnInitCompleted((ushort)ImagerIndex, onInitCompleted);

                onFileCommand = Imager_OnFileCommand;
                global::IPC.SetCallback_OnFileCommand((ushort)ImagerIndex, onFileCommand);

                onPlayMetadata = Imager_OnPlayMetadata;
                global::IPC.SetCallback_OnPlayMetadata((ushort)ImagerIndex, onPlayMetadata);

                onLSSlitCenterLine = Imager_OnLSSlitCenterLine;
                global::IPC.SetCallback_OnLSSlitCenterLine((ushort)ImagerIndex, onLSSlitCenterLine);

                onNewRawFileState = Imager_OnNewRawFileState;
                global::IPC.SetCallback_OnNewRawFileState((ushort)ImagerIndex, onNewRawFileState);

                if (global::IPC.Run((ushort)ImagerIndex) >= 0)
                {
                    ipcInitialized = true;
                }
                else
                {
                    ipcInitialized = false;
                }

                frameinitialized = false;
                connected = false;
                // Starts a fresh framerate window so GetFramerate's first period counts from the
                // start of the link.
                DateTime NowTime = DateTime.Now;
                LastGetFramerateTime = NowTime;
                FramerateCounter = 0;
                CurrFramerate = 0;
            }
        }
        /// <summary>
        /// Always clears the two connection flags, so after a restart OnInitialized again waits for
        /// both callbacks; IPC.Release is only called when the link was running.
        /// </summary>
        protected void ReleaseIPC()
        {
            frameinitialized = false;
            connected = false;
            if (ipc != null)
            {
                if (ipcInitialized)
                {
                    global::IPC.Release((ushort)ImagerIndex);
                    ipcInitialized = false;
                }
            }
        }

        /// <summary>
        /// Recomputes only once at least 500 ms have passed since the last window, and otherwise
        /// returns the previous value. For example, 40 frames over 800 ms gives 50 fps, after which
        /// the counter restarts.
        /// </summary>
        protected double GetFramerate()
        {
            double Elapsed;
            DateTime NowTime = DateTime.Now;
            DateTime dtNowTime = NowTime;
            TimeSpan s = NowTime - LastGetFramerateTime;
            Elapsed = s.TotalMilliseconds;
            if (Elapsed >= 500)
            {
                CurrFramerate = FramerateCounter * 1000 / Elapsed;

                LastGetFramerateTime = dtNowTime;
                FramerateCounter = 0;
            }
            return CurrFramerate;
        }

        /// <summary>
        /// The old buffers are freed before the new array is built, so a format change does not
        /// keep two sets of buffers.
        /// </summary>
        protected void CreateQueue()
        {
            int i;
            int size = Data.Size.Width * Data.Size.Height;
            FreeQueue();

            FrQueueIn = new FrameObject[20];
            for (i = 0; i < 20; i++)
            {
                FrQueueIn[i] = new FrameObject(size);
            }
        }

        /// <summary>
        /// Releasing first leaves ipcInitialized false, so a handler of OnServerStopped can call
        /// Init() to reconnect.
        /// </summary>
        protected int Imager_OnServerStopped(int reason)
        {
            ReleaseIPC();
            if (OnServerStopped != null) OnServerStopped(ImagerIndex);
            return 0;
        }

        /// <summary>
        /// Rebuilds the queue for the reported format; OnInitialized is raised here only if the
        /// init-completed callback has already run.
        /// </summary>
        protected int Imager_OnFrameInit(int frameWidth, int frameHeight, int frameDepth)
        {
            Init(frameWidth, frameHeight, frameDepth);
            frameinitialized = true;
            if (connected && OnInitialized != null) OnInitialized(ImagerIndex);
            return 0;
        }

        /// <summary>
        /// Reads the device identity and derives the nominal rate from the average frame time as
        /// 10000000 / ufr, i.e. in 100 ns ticks. For example, 400000 gives 25 fps. A zero value
        /// falls back to 10 to avoid dividing by zero. OnInitialized is raised here only if the
        /// frame format already arrived.
        /// </summary>
        protected int Imager_OnInitCompleted()
        {
            initcounter = 30;
            Data.SerialNumber = global::IPC.GetSerialNumber((ushort)ImagerIndex);
            Data.FWRev = global::IPC.GetFirmwareRev((ushort)ImagerIndex);
            Data.HWRev = global::IPC.GetHardwareRev((ushort)ImagerIndex);
            UInt32 ufr = global::IPC.GetAvgTimePerFrame((ushort)ImagerIndex);
            if (ufr != 0)
            {
                Data.NominalFramerate = (int)(10000000 / ufr);
            }
            else
            {
                Data.NominalFramerate = 10;
            }
            connected = true;
            if (frameinitialized && OnInitialized != null) OnInitialized(ImagerIndex);
            return 0;
        }

        protected int Imager_OnConfigChanged(int reserved)
        {
            if (OnConfigChanged != null) OnConfigChanged(ImagerIndex);
            return 0;
        }

        /// <summary>
        /// Only imager 0 forwards playback metadata; the others return 1 without raising the event.
        /// </summary>
        protected int Imager_OnPlayMetadata(byte* buf)
        {
            if (ImagerIndex == 0)
            {
                if (OnPlayMetadata != null)
                {
                    return OnPlayMetadata(buf);
                }
                return 0;
            }
            return 1;
        }

        protected int Imager_OnFileCommand(TFileCommand Cmd)
        {
            // Save the play state locally in Data object as Playing or PlayingAndPaused
            switch (Cmd)
            {
                // Play and Pause both count as playing; only Pause also sets PlayingAndPaused, and
                // any other command clears both flags.
                case global::TFileCommand.Play:
                case global::TFileCommand.Pause:
                    Data.Playing = true;
                    break;
                default:
                    Data.Playing = false;
                    break;
            }
            Data.PlayingAndPaused = (Cmd == global::TFileCommand.Pause);
            if (OnNewFileCommand != null) OnNewFileCommand(Cmd);
            return 0;
        }

        /// <summary>
        /// Gated like the metadata callback: only imager 0 raises the event, casting the signed
        /// byte to RawFileState.
        /// </summary>
        protected int Imager_OnNewRawFileState(SByte State)
        {
            if (ImagerIndex == 0)
            {
                if (OnNewRawFileState != null)
                {
                    return OnNewRawFileState((RawFileState)State);
                }
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// The buffer holds an Int16 count followed by that many pairs of Int16 x,y values. i
        /// starts at 1 to skip the count and steps by 2 per point. With a count of 2, the points
        /// are read from bytes 2-5 and 6-9.
        /// </summary>
        protected int Imager_OnLSSlitCenterLine(byte* buf)
        {
            Int16 slitsize, slit;
            slitsize = *((Int16*)buf);
            Point[] points = new Point[slitsize];
            int i = 1;
            for (slit = 0; slit < slitsize; slit++)
            {
                byte* ptr = &buf[i * sizeof(Int16)];
                points[slit] = new Point(*((Int16*)ptr), *((Int16*)(ptr + sizeof(Int16))));
                i += 2;
            }
            if (OnLSSlitCenterLine != null) OnLSSlitCenterLine(ImagerIndex, points);
            return 0;
        }
        #endregion
    }
}
