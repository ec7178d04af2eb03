/*
 * Hidden borderless form that links the application to one external client channel, picked once
 * from the configuration: window messages with shared memory (IPC), a serial port (COM), or a web
 * streaming server. Client commands land in the private Get/Set helpers, which read and edit the
 * measuring objects, alarms, polygons and optics in Conf. Most of them end in ConfigChanged, which
 * passes the change to the owner through ConfigChangedHandler. Notify turns the current channel
 * state into a call on the matching state handler. Frame sizes set through InitIPC decide the size
 * of the shared mapping, which CloseFileMapping and the disposer tear down again.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO.Ports;
using DordeLio.FilterGraph;
using DordeLio.ConfigAppl;
using DordeLio.ConfigConf;
using DordeLio.ConfigCali;
using DordeLio.Temperature;
using System.Drawing;
using Miralor.Utils;

namespace DordeLio
{

    /// <summary>
    /// Zusammenfassung für IPC.
    /// </summary>
    public partial class FormIPC : System.Windows.Forms.Form
    {
        #region Private members

        /// <summary>
        /// Ticks every 1000 ms once InitializeComponent has run, calling timer_Tick on the UI
        /// thread.
        /// </summary>
        System.Windows.Forms.Timer timer;

        public float TargetTemp;
        public bool ShowADUs;
        public short InitCounter;

        public short Last_WM_CL_HANDLE_Counter;

        /// <summary>
        /// SetLocAreaIndex and SetLocAreaX hold the X half of a location sent through SetLocArea
        /// until the matching Y call for the same index arrives.
        /// </summary>
        public ushort SetLocAreaIndex;
        public ushort SetLocAreaX;
        public int SetCurrentPosition_;
        public bool DoReportSerial;

        /// <summary>
        /// Occurs, when measuring settings have changed.
        /// </summary>
        public ConfigChangedEventHandler ConfigChangedHandler;
        public EventHandler ToolCommandSettingChangedHandler;
        /// <summary>
        /// Occurs, when the recording flag could not be cleared
        /// because the object queue is full.
        /// </summary>
        public RenewFlagEventHandler RenewFlagHandler;
        /// <summary>
        /// Occurs, when the main application must clear its internal process flag.
        /// </summary>
        public EventHandler ResetFlagHandler;
        public SetShowADUsEventHandler SetShowADUsHandler;
        /// <summary>
        /// Occurs, when the internal dataflow is flagged.
        /// </summary>
        public SetFlagEventHandler SetFlagHandler;
        /// <summary>
        /// Occurs, when the client has notified the client application
        /// to be closed.
        /// </summary>
        public EventHandler CloseApplHandler;
        public EventHandler ReinitDevHandler;

        public CommandEventHandler FileCommandHandler;
        public CommandEventHandler RawFileCommandHandler;
        public CommandEventHandler LayoutCommandHandler;
        public StringEventHandler FileOpenHandler;
        public StringEventHandler LoadLayoutHandler;
        public StringEventHandler SaveLayoutHandler;
        public StringEventHandler MasterInstanceNameHandler;
        /// <summary>
        /// Triggered, when other instances send the embedded Flag
        /// </summary>
        public EmbeddedEventHandler EmbeddedHandler;
        public WindowPosEventHandler WindowPosHandler;
        /// <summary>
        /// Triggered, when the data connection state changed.
        /// </summary>
        public IPCStateEventHandler IPCStateHandler;
        /// <summary>
        /// Triggered, when the com connection state changed.
        /// </summary>
        public COMStateEventHandler COMStateHandler;
        /// <summary>
        /// Triggered, when the webserver connection state changed.
        /// </summary>
        public WebserverStateEventHandler WebserverStateHandler;
        /// <summary>
        /// Triggered, when an error occurred.
        /// </summary>
        public ErrorEventHandler ErrorHandler;
        public MeasureAreaLocationChangedEventHandler MeasureAreaLocationChangedHandler;
        public OnDebugTextEventHandler2 OnDebugText;
        public OnDebugTextEventHandler2 OnSerialReport;
        /// <summary>
        /// Backing delegate for OnFocusDistChanged; raise_OnFocusDistChanged reads it.
        /// </summary>
        private EventHandler focusDistChanged;
        /// <summary>
        /// Triggered, when the client command to setup the video window arrived.
        /// </summary>
        public EventHandler SetupVideoCanvasHandler;
        public NewCurrentPositionEventHandler OnNewCurrentPositionHandler;

        private SerialPort serialPort;
        private string comport;
        private int baudrate;
        /// <summary>
        /// While set, Notify reports Denied, and CheckComportParams reapplies the port settings and
        /// clears it even when port name and baud rate are unchanged.
        /// </summary>
        private bool denied;
        /// <summary>
        /// Notify reports Active and then clears it, keeping the last value in ActiveOld, so a
        /// channel stays Active only if Active is set again before each Notify.
        /// </summary>
        private bool Active;
        private bool ActiveOld;
        bool needNotify;
        private DateTime startTime;
        private bool TempHiResolution;

        /// <summary>
        /// Each of these four strings is built one character per call by the matching Send...
        /// receiver and handed to its handler once the announced length is passed.
        /// </summary>
        private string FileOpenPath;
        private string LoadLayoutName;
        private string SaveLayoutName;
        private string MasterInstanceName;
        // number of characters in path
        private int FileOpenPathLen;
        // number of characters in path
        private int LoadLayoutNameLen;
        // number of characters in path
        private int SaveLayoutNameLen;
        // number of characters in path
        private int MasterInstanceNameLen;

        /// <summary>
        /// hwndHookAppl is the client window that mapping messages are posted to; the hMapFile
        /// handles are closed and zeroed by CloseFileMapping, and hMapFileInit is set by
        /// InitFileMapping_Init.
        /// </summary>
        unsafe HWND__* hwndHookAppl;
        unsafe void* hMapFileInit;
        unsafe void* hMapFileFrame;
        unsafe void* hMapFileVisFrame;
        unsafe void* hMapFileData;
        unsafe void* hMapFileAreas;

        bool FramesPending;
        bool VisFramesPending;
        bool AreasPending;

        string InstanceName;

        int FrameWidth;
        int FrameHeight;
        int FrameDepht;
        /// <summary>
        /// Bytes per frame, height times width times bytes per pixel, set by InitIPC and added into
        /// the init mapping size.
        /// </summary>
        int FrameBufSize;
        Int64 AvgTimePerFrame;
        int FrameCounter;
        /// <summary>
        /// Native queue pointer; CloseFileMapping releases it with ReleaseFrameQueue, frees its
        /// memory and sets it to null.
        /// </summary>
        unsafe FrameQueue* FQueue;
        System.Threading.Mutex MutexFQueue;

        int VisFrameWidth;
        int VisFrameHeight;
        int VisFrameDepht;
        int VisFrameBufSize;
        Int64 VisAvgTimePerFrame;
        int VisFrameCounter;
        unsafe FrameQueue* VisFQueue;
        System.Threading.Mutex MutexVisFQueue;

        int AreaCount;
        int AreasBufferCounter;
        unsafe FrameQueue* AQueue;
        System.Threading.Mutex MutexAQueue;
        int AreasBufSize;

        private System.Threading.Mutex MutexStringQueue;
        /// <summary>
        /// Outgoing strings; Reset empties it together with StringsPending.
        /// </summary>
        Queue<SendObjData> StringQueue;
        private bool StringsPending;

        private byte[] pendingAlarmSetting;
        /// <summary>
        /// Sixteen-byte staging buffer that EditPolygonPoint fills two bytes per call and decodes
        /// after the eighth call.
        /// </summary>
        private byte[] polygonSetting;

        System.Drawing.Point[] LSSlitCenterline;

        private DordeLio.FilterGraph.TDordeLioFilterGraph ImagerFG;
        private DordeLio.ConfigAppl.Config Appl;
        private DordeLio.ConfigConf.Config Conf;
        private DordeLio.ConfigCali.Config Cali;
        private Units units;
        private DordeLio.Temperature.Temperature Temp;
        private EffectiveValues Effective;
        private Version Version;
        /// <summary>
        /// One reading per measure area followed by one per calculated object; ResizeTemps keeps
        /// the length at MeasureAreas + CalcObjects.
        /// </summary>
        short[] Temps;
        ushort MeasureAreas;
        ushort CalcObjects;
        int Watchdog_HookApplication;

        unsafe HWND__* clientHandle;
        DordeLio.ConfigConf.ExternalCommunicationMode extCommMode;


        TempBuffer tempBuffer;
        Bitmap image;

        bool ConfigChangedFlag;
        int MaxTime;
        bool UseBusAddress;
        ushort BusAddress;
        /// <summary>
        /// Video formats cached by GetVideoFormatData when asked for data index 0; the following
        /// data indices read from this cache.
        /// </summary>
        VideoFormat[] MemVideoFormat;

        /// <summary>
        /// setAreaName stays true while SetAreaName is collecting the characters of a name; the
        /// flag is shared by all areas.
        /// </summary>
        bool setAreaName;
        bool getAreaName;
        int getAreaNameIndex = 0;

        Form formMain;
        Control videoPanel;
        private ScreenCapture screenCapture;
        private bool IsReportCom;
        private string Queue;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Public interface

        /// <summary>
        /// Stores the collaborators, resets every counter, size, handle and queue pointer to zero,
        /// and creates the queue mutexes before building the components, serial port and streaming
        /// server. Conf, formMain and videoPanel must be set before CreateComport and
        /// CreateImageStreamingServer read them. If any step throws, flag stays false and the
        /// finally block disposes the base form before the exception leaves the constructor.
        /// </summary>
        public unsafe FormIPC(
          DordeLio.FilterGraph.TDordeLioFilterGraph imagerFG,
          DordeLio.ConfigAppl.Config appl,
          DordeLio.ConfigCali.Config cali,
          DordeLio.ConfigConf.Config conf,
          EffectiveValues effective,
          Version version,
          Units _units,
          string instanceName,
          Form formMain,
          Control videoPanel,
          [MarshalAs(UnmanagedType.U1)] bool isReportCom)
        {
            this.needNotify = true;
            bool flag = false;
            try
            {
                DateTime now = DateTime.Now;
                this.startTime = now;
                this.IsReportCom = isReportCom;
                this.ImagerFG = imagerFG;
                this.Appl = appl;
                this.Cali = cali;
                this.Conf = conf;
                this.units = _units;
                this.Effective = effective;
                this.Version = version;
                this.clientHandle = (HWND__*)0;
                this.ShowADUs = false;
                this.InitCounter = 30000;
                this.MeasureAreas = 1;
                this.CalcObjects = 0;
                // MeasureAreas 1 plus CalcObjects 0 gives a single slot until ResizeTemps changes
                // it.
                this.Temps = new short[(int)this.MeasureAreas + (int)this.CalcObjects];
                this.Watchdog_HookApplication = 0;
                this.Temp = new DordeLio.Temperature.Temperature(_units, 0.0f, DordeLio.Temperature.TUnit.Celsius);
                this.ConfigChangedFlag = true;
                this.tempBuffer = (TempBuffer)null;
                this.image = (Bitmap)null;
                this.MaxTime = 0;
                this.hwndHookAppl = (HWND__*)(void*)IntPtr.Zero;
                this.hMapFileData = (void*)IntPtr.Zero;
                this.hMapFileInit = (void*)IntPtr.Zero;
                this.hMapFileVisFrame = (void*)IntPtr.Zero;
                this.hMapFileFrame = (void*)IntPtr.Zero;
                this.AreasPending = false;
                this.StringsPending = false;
                this.VisFramesPending = false;
                this.FramesPending = false;
                this.AreasBufferCounter = 0;
                this.VisFrameCounter = 0;
                this.FrameCounter = 0;
                this.AreasBufSize = 0;
                this.AreaCount = 0;
                this.VisFrameBufSize = 0;
                this.VisFrameDepht = 0;
                this.VisFrameHeight = 0;
                this.VisFrameWidth = 0;
                this.FrameBufSize = 0;
                this.FrameDepht = 0;
                this.FrameHeight = 0;
                this.FrameWidth = 0;
                this.Last_WM_CL_HANDLE_Counter = 0;
                this.InstanceName = instanceName;
                this.VisFQueue = (FrameQueue*)(void*)IntPtr.Zero;
                this.FQueue = (FrameQueue*)(void*)IntPtr.Zero;
                this.AQueue = (FrameQueue*)(void*)IntPtr.Zero;
                this.StringQueue = new Queue<SendObjData>(5);
                this.getAreaName = false;
                this.setAreaName = false;
                this.getAreaNameIndex = 0;
                // The communication mode is copied once here; Reset, Notify, CheckComportParams
                // and ControlDeviceChanged branch on this copy rather than on Conf.
                this.extCommMode = conf.ExtComm.Mode;
                this.denied = false;
                this.ActiveOld = false;
                this.Active = false;
                this.TempHiResolution = false;
                this.LoadLayoutName = this.FileOpenPath = "";
                this.LoadLayoutNameLen = 0;
                this.FileOpenPathLen = 0;
                this.MutexFQueue = new System.Threading.Mutex();
                this.MutexVisFQueue = new System.Threading.Mutex();
                this.MutexAQueue = new System.Threading.Mutex();
                this.MutexStringQueue = new System.Threading.Mutex();
                this.formMain = formMain;
                this.videoPanel = videoPanel;
                // Must come before CreateComport, because the port is created inside
                // this.components, which this call builds.
                this.InitializeComponent();
                this.CreateComport();
                this.CreateImageStreamingServer();
                flag = true;
            }
            finally
            {
                if (!flag)
                    base.Dispose(true);
            }

        }

        /// <summary>
        /// Occurs, when the focus axis is changed.
        /// </summary>
        public event FormIPC.EventHandler OnFocusDistChanged
        {
            // Synchronized makes add and remove lock on this instance, so two concurrent
            // subscriptions cannot lose one of the combined delegates.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                focusDistChanged = (FormIPC.EventHandler)Delegate.Combine(focusDistChanged, (Delegate)value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                focusDistChanged = (FormIPC.EventHandler)Delegate.Remove(focusDistChanged, (Delegate)value);
            }
        }

        protected void raise_OnFocusDistChanged()
        {
            // Copying to a local makes the null check and the call use the same delegate even if a
            // handler is removed in between.
            FormIPC.EventHandler eventHandler = focusDistChanged;
            if (eventHandler == null)
                return;
            eventHandler();
        }

        /// <summary>
        /// Change number of temperature values allocated.
        /// </summary>
        /// <param name="measureAreas">Number of measurement areas.</param>
        /// <param name="calcObjects">Number of calculate objects.</param>
        public void ResizeTemps(ushort measureAreas, ushort calcObjects)
        {
            // Returns at once when both counts are unchanged; otherwise it stores them and resizes
            // only if the total differs. For example, 3 areas plus 2 objects gives 5 slots, and a
            // later 4 plus 1 keeps those 5 values. Array.Resize keeps the leading values and
            // zero-fills new slots. The sum is cast to ushort, so 65535 plus 1 wraps to 0.
            if ((int)this.MeasureAreas == (int)measureAreas && (int)this.CalcObjects == (int)calcObjects)
                return;
            this.MeasureAreas = measureAreas;
            this.CalcObjects = calcObjects;
            int length = (ushort)((int)measureAreas + (int)calcObjects);
            if (length == this.Temps.Length)
                return;
            Array.Resize<short>(ref this.Temps, length);
        }

        /// <summary>
        /// Set current measurement area temperature.
        /// </summary>
        /// <param name="index">Index of measurement area.</param>
        /// <param name="Temp">Temperature in Celsius and 0.1 degree precision.</param>
        public void SetMeasureAreaTemp(ushort index, short Temp)
        {
            short[] temps = this.Temps;
            // Indices past the array are ignored; a ushort cannot be negative, so no lower bound
            // check is needed.
            if ((int)index >= temps.Length)
                return;
            temps[(int)index] = Temp;
        }

        /// <summary>
        /// Sets the area specific emissivity to float value.
        /// </summary>
        public void SetAltEmissivityF(int index, float val)
        {
            // Indices at or past Objects.Length are ignored; the value is stored as given, unlike
            // SetAltEmissivity, which scales from thousandths.
            if (index >= this.Conf.Measuring.Objects.Length)
                return;
            this.Conf.Measuring.Objects[index].AltEmissivity = val;
        }
        /// <summary>
        /// Close queues and remove all waiting objects.
        /// </summary>
        public unsafe void Reset()
        {
            // Only acts in IPC mode. Clearing clientHandle before Notify makes Notify report
            // NotConnected.
            if (this.extCommMode != DordeLio.ConfigConf.ExternalCommunicationMode.IPC)
                return;
            Queue<SendObjData> stringQueue = this.StringQueue;
            if (stringQueue != null && stringQueue.Count != 0)
                this.StringQueue.Clear();
            this.StringsPending = false;
            this.clientHandle = (HWND__*)(void*)IntPtr.Zero;
            this.Notify();
        }

        /// <summary>
        /// Check if settings are consistent.
        /// </summary>
        public void CheckComportParams()
        {
            // The port is reconfigured only in COM mode, and only when name or baud rate differ
            // from Conf or the port was denied. It is closed first, 500 ms pass before the new
            // settings are applied, and it is left closed here. Notify runs in every mode and
            // clears Active.
            if (this.extCommMode == DordeLio.ConfigConf.ExternalCommunicationMode.COM && (this.Conf.ExtComm.Comport != this.serialPort.PortName || this.Conf.ExtComm.Baudrate != this.serialPort.BaudRate || this.denied))
            {
                this.serialPort.Close();
                Module1.Sleep(500U);
                this.serialPort.PortName = this.Conf.ExtComm.Comport;
                this.serialPort.BaudRate = this.Conf.ExtComm.Baudrate;
                this.denied = false;
            }
            this.Notify();
        }

        /// <summary>
        /// Notifies windows message client, that an new device has been enabled
        /// to be used by this instance.
        /// </summary>
        public unsafe void ControlDeviceChanged()
        {
            // In IPC mode, message 1299 is sent synchronously to the client with this form's
            // handle as wParam, and nothing is sent while no client handle is known. In COM mode
            // only ConfigChangedFlag is raised, and other modes do nothing.
            switch (this.extCommMode)
            {
                case DordeLio.ConfigConf.ExternalCommunicationMode.IPC:
                    if (!((IntPtr)this.clientHandle == IntPtr.Zero))
                    {
                        IntPtr handle = this.Handle;
                        Program.SendMessageA(this.clientHandle, 1299U, (uint)handle.ToInt32(), 0);
                        break;
                    }
                    break;
                case DordeLio.ConfigConf.ExternalCommunicationMode.COM:
                    this.ConfigChangedFlag = true;
                    break;
            }
        }

        /// <summary>
        /// Sends state of RAW file to client.
        /// </summary>
        /// <param name="State">State of RAW-file.</param>
        public unsafe void NewRawFileState(RawFileState State)
        {
            // Posted, so the call returns without waiting for the client; the state value travels
            // as wParam.
            Module1.PostMessageA(this.hwndHookAppl, 1305U, (uint)State, 0);
        }

        /// <summary>
        /// Sends request to start a specific file action to client.
        /// </summary>
        /// <param name="Cmd">File action request.</param>
        public unsafe void NotifyFileCommand(TFileCommand Cmd)
        {
            // Same posting scheme as NewRawFileState, with message 1303 and the command as wParam.
            Module1.PostMessageA(this.hwndHookAppl, 1303U, (uint)Cmd, 0);
        }

        /// <summary>
        /// Queue path to client.
        /// </summary>
        /// <param name="str">Path of snapshot or recording.</param>
        public void SendPathQueued(string str)
        {
            // Differs from SendPath only by passing true as the last SendString argument; both use
            // message 1300.
            this.SendString(str, 1300U, 0, true);
        }

        /// <summary>
        /// Sends path to client.
        /// </summary>
        /// <param name="str">Path of snapshot or recording.</param>
        public void SendPath(string str)
        {
            this.SendString(str, 1300U, 0, false);
        }

        /// <summary>
        /// Sends NMEA string to client.
        /// </summary>
        /// <param name="str">NMEA string.</param>
        public void SendNMEAString(string str)
        {
            this.SendString(str, 1301U, 0, false);
        }

        /// <summary>
        /// Sends metadata to client.
        /// </summary>
        /// <param name="md">Metadata of last recording or snapshot.</param>
        public unsafe void SendMetadata(SnapshotMetadata* md)
        {
            // The first 16 bits of the metadata block are read as the byte count passed to
            // SendBuffer, so the block is sent as laid out in memory.
            this.SendBuffer((byte*)md, (int)*(ushort*)md, 1302U, 0, true);
        }

        /// <summary>
        /// Packs the points as a two-byte little-endian count followed by X low, X high, Y low and
        /// Y high for each point, with each coordinate cut to 16 bits. Three points need 3*4+2 = 14
        /// bytes. At most 256 bytes are sent, so with 64 points (258 bytes) the last two bytes are
        /// left off while the header still says 64. The native buffer is freed right after
        /// SendBuffer returns.
        /// </summary>
        public unsafe void SendLinescannerSlitCenterLine(System.Drawing.Point[] Points)
        {
            short count = (short)Points.Length;
            int length = count * 4 + 2;
            byte* pBuffer = (byte*)Program.AllocateNative((uint)length);
            pBuffer[0] = (byte)count;
            pBuffer[1] = (byte)(count >> 8);
            short offset = 2;
            for (short pointIndex = 0; pointIndex < count; ++pointIndex)
            {
                pBuffer[offset++] = (byte)Points[pointIndex].X;
                pBuffer[offset++] = (byte)((short)Points[pointIndex].X >> 8);
                pBuffer[offset++] = (byte)Points[pointIndex].Y;
                pBuffer[offset++] = (byte)((short)Points[pointIndex].Y >> 8);
            }
            int length1 = length < 256 ? length : 256;
            this.SendBuffer(pBuffer, length1, 1304U, 0, false);
            Program.FreeNative((void*)pBuffer);
        }

        /// <summary>
        /// Notifies client to create a file mapping for frame queue.
        /// </summary>
        /// <param name="Config">Configuration of frame queue.</param>
        public int InitIPC(FrameCfg Config)
        {
            // Rebuilds only when width, height, bytes per pixel or frame time changed. With
            // 382x288 at 16 bits, BitCount/8 is 2 and FrameBufSize is 382*288*2 = 220032. Reset
            // and CloseFileMapping, which posts 1283 to the hook window and frees all queues, run
            // before InitFileMapping_Init creates the new mapping. The mapping result is not
            // passed on: 0 is returned in every case.
            int width = Config.Width;
            if (width != this.FrameWidth || Config.Height != this.FrameHeight || (int)Config.BitCount / 8 != this.FrameDepht || Config.AvgTimePerFrame != this.AvgTimePerFrame)
            {
                this.FrameWidth = width;
                this.FrameHeight = Config.Height;
                uint bitCount = (uint)Config.BitCount / 8U;
                this.FrameDepht = (int)bitCount;
                this.FrameBufSize = this.FrameHeight * this.FrameWidth * (int)bitCount;
                this.AvgTimePerFrame = Config.AvgTimePerFrame;
                this.Reset();
                this.CloseFileMapping(true);
                this.InitFileMapping_Init();
            }
            return 0;
        }

        /// <summary>
        /// Notifies client to create a file mapping for visible frame queue.
        /// </summary>
        /// <param name="Config">Configuration of visible frame queue.</param>
        public int InitIPC_Visible(FrameCfg Config)
        {
            // Same sequence for the visible stream. Because the init mapping size includes both
            // frame sizes, a change here also closes and recreates the mapping used for the main
            // frames.
            int width = Config.Width;
            if (width != this.VisFrameWidth || Config.Height != this.VisFrameHeight || (int)Config.BitCount / 8 != this.VisFrameDepht || Config.AvgTimePerFrame != this.VisAvgTimePerFrame)
            {
                this.VisFrameWidth = width;
                this.VisFrameHeight = Config.Height;
                uint bitCount = (uint)Config.BitCount / 8U;
                this.VisFrameDepht = (int)bitCount;
                this.VisFrameBufSize = this.VisFrameHeight * this.VisFrameWidth * (int)bitCount;
                this.VisAvgTimePerFrame = Config.AvgTimePerFrame;
                this.Reset();
                this.CloseFileMapping(true);
                this.InitFileMapping_Init();
            }
            return 0;
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Calls the handler directly, so a handler must be attached before any configuration
        /// setter runs, or a NullReferenceException is thrown. IPCSelfNotification from the
        /// configuration is passed along with the rebuild flag.
        /// </summary>
        void ConfigChanged(
          [MarshalAs(UnmanagedType.U1)] bool CheckRebuiltFG)
        {
            this.ConfigChangedHandler(this, this.Conf.ExtComm.IPCSelfNotification, CheckRebuiltFG);
        }

        /// <summary>
        /// Posts 1283 to the hook window only when NotifyClient is true, but forgets the window
        /// either way. Each of the five mapping handles is closed and zeroed, then each native
        /// frame queue is released and its memory freed. Because every field ends as zero, a second
        /// call finds nothing to close.
        /// </summary>
        unsafe void CloseFileMapping(
          [MarshalAs(UnmanagedType.U1)] bool NotifyClient)
        {
            HWND__* wndHandle = this.hwndHookAppl;
            if ((IntPtr)wndHandle != IntPtr.Zero)
            {
                if (NotifyClient)
                    Module1.PostMessageA(wndHandle, 1283U, 0U, 0);
                this.hwndHookAppl = (HWND__*)(void*)IntPtr.Zero;
            }
            void* hmapFile1 = this.hMapFileInit;
            if ((IntPtr)hmapFile1 != IntPtr.Zero)
            {
                Module1.CloseHandle(hmapFile1);
                this.hMapFileInit = (void*)IntPtr.Zero;
            }
            void* hmapFile2 = this.hMapFileFrame;
            if ((IntPtr)hmapFile2 != IntPtr.Zero)
            {
                Module1.CloseHandle(hmapFile2);
                this.hMapFileFrame = (void*)IntPtr.Zero;
            }
            void* hmapFile3 = this.hMapFileVisFrame;
            if ((IntPtr)hmapFile3 != IntPtr.Zero)
            {
                Module1.CloseHandle(hmapFile3);
                this.hMapFileVisFrame = (void*)IntPtr.Zero;
            }
            void* hmapFile4 = this.hMapFileAreas;
            if ((IntPtr)hmapFile4 != IntPtr.Zero)
            {
                Module1.CloseHandle(hmapFile4);
                this.hMapFileAreas = (void*)IntPtr.Zero;
            }
            void* hmapFile5 = this.hMapFileData;
            if ((IntPtr)hmapFile5 != IntPtr.Zero)
            {
                Module1.CloseHandle(hmapFile5);
                this.hMapFileData = (void*)IntPtr.Zero;
            }
            if (this.FQueue != null)
            {
                FrameQueue* ptr = this.FQueue;
                Program.ReleaseFrameQueue(ptr);
                Program.FreeNative((void*)ptr);
            }
            this.FQueue = (FrameQueue*)(void*)IntPtr.Zero;
            if (this.VisFQueue != null)
            {
                FrameQueue* ptr = this.VisFQueue;
                Program.ReleaseFrameQueue(ptr);
                Program.FreeNative((void*)ptr);
            }
            this.VisFQueue = (FrameQueue*)(void*)IntPtr.Zero;
            if (this.AQueue != null)
            {
                FrameQueue* ptr1 = this.AQueue;
                Program.ReleaseFrameQueue(ptr1);
                Program.FreeNative((void*)ptr1);
            }
            this.AQueue = (FrameQueue*)(void*)IntPtr.Zero;
        }

        /// <summary>
        /// Receives a path one character per call. Index 0 carries the length, indices 1 to length
        /// carry one character each (only the low 16 bits of data are used), and the first index
        /// above the length passes the string to FileOpenHandler. For the path ab12, data 4 comes
        /// at index 0, the characters at indices 1 to 4, and index 5 dispatches. The handler's
        /// result is returned, or -2147467259 when none is attached, and the buffer is reset for
        /// the next path.
        /// </summary>
        int SendFileOpenPath(int index, int data)
        {
            if (index == 0)
            {
                this.FileOpenPathLen = data;
                this.FileOpenPath = "";
            }
            else
            {
                if (index > this.FileOpenPathLen)
                {
                    FormIPC.StringEventHandler fileOpenHandler = this.FileOpenHandler;
                    int num = fileOpenHandler != null ? fileOpenHandler(this.FileOpenPath) : -2147467259;
                    this.FileOpenPathLen = 0;
                    this.FileOpenPath = "";
                    return num;
                }
                this.FileOpenPath = this.FileOpenPath + new string((char)data, 1);
            }
            return 0;
        }

        /// <summary>
        /// Same length-then-characters protocol as SendFileOpenPath, ending in LoadLayoutHandler.
        /// </summary>
        int SendLoadLayoutName(int index, int data)
        {
            if (index == 0)
            {
                this.LoadLayoutNameLen = data;
                this.LoadLayoutName = "";
            }
            else
            {
                if (index > this.LoadLayoutNameLen)
                {
                    FormIPC.StringEventHandler loadLayoutHandler = this.LoadLayoutHandler;
                    int num = loadLayoutHandler != null ? loadLayoutHandler(this.LoadLayoutName) : -2147467259;
                    this.LoadLayoutNameLen = 0;
                    this.LoadLayoutName = "";
                    return num;
                }
                this.LoadLayoutName = this.LoadLayoutName + new string((char)data, 1);
            }
            return 0;
        }

        /// <summary>
        /// Same protocol as SendFileOpenPath, ending in SaveLayoutHandler.
        /// </summary>
        int SendSaveLayoutName(int index, int data)
        {
            if (index == 0)
            {
                this.SaveLayoutNameLen = data;
                this.SaveLayoutName = "";
            }
            else
            {
                if (index > this.SaveLayoutNameLen)
                {
                    FormIPC.StringEventHandler saveLayoutHandler = this.SaveLayoutHandler;
                    int num = saveLayoutHandler != null ? saveLayoutHandler(this.SaveLayoutName) : -2147467259;
                    this.SaveLayoutNameLen = 0;
                    this.SaveLayoutName = "";
                    return num;
                }
                this.SaveLayoutName = this.SaveLayoutName + new string((char)data, 1);
            }
            return 0;
        }

        /// <summary>
        /// Same protocol as SendFileOpenPath, ending in MasterInstanceNameHandler.
        /// </summary>
        int SendMasterInstanceName(int index, int data)
        {
            if (index == 0)
            {
                this.MasterInstanceNameLen = data;
                this.MasterInstanceName = "";
            }
            else
            {
                if (index > this.MasterInstanceNameLen)
                {
                    FormIPC.StringEventHandler instanceNameHandler = this.MasterInstanceNameHandler;
                    int num = instanceNameHandler != null ? instanceNameHandler(this.MasterInstanceName) : -2147467259;
                    this.MasterInstanceNameLen = 0;
                    this.MasterInstanceName = "";
                    return num;
                }
                this.MasterInstanceName = this.MasterInstanceName + new string((char)data, 1);
            }
            return 0;
        }
        /// <summary>
        /// Replaces the calibration read by the optics and range helpers; GetOpticsCount,
        /// GetOpticsFOV and the range getters return 0 while it is null.
        /// </summary>
        public DordeLio.ConfigCali.Config CALI
        {
            get
            {
                return this.Cali;
            }
            set
            {
                this.Cali = value;
            }
        }

        public ExternalCommunicationMode ExtCommMode
        {
            get
            {
                return this.extCommMode;
            }
        }

        /// <summary>
        /// Null is ignored. The new array is compared with the stored one element by element, and
        /// only a different length or point makes it stored and sent to the client. The caller's
        /// array is kept by reference, so changing that array and setting it again compares it with
        /// itself and sends nothing.
        /// </summary>
        public System.Drawing.Point[] LinescannerSlitCenterline
        {
            get
            {
                return this.LSSlitCenterline;
            }
            set
            {
                if (value == null)
                    return;
                System.Drawing.Point[] lsSlitCenterline = this.LSSlitCenterline;
                bool flag = lsSlitCenterline == null || value.Length != lsSlitCenterline.Length;
                for (int index = 0; !flag && index < value.Length; ++index)
                    flag = value[index] != lsSlitCenterline[index];
                if (!flag)
                    return;
                this.LSSlitCenterline = value;
                this.SendLinescannerSlitCenterLine(value);
            }
        }

        /// <summary>
        /// Determines whether the server is running.
        /// </summary>
        /// <returns>
        ///   True, if the server is running, otherwise false.
        /// </returns>
        public bool IsServerRunning
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // False while no streaming server object exists.
                return this.screenCapture != null && this.screenCapture.IsRunning;
            }
        }

        #endregion

        #region Client interface methods
        /// <summary>
        /// After the reply text is written into answ, walks to the first zero byte and returns the
        /// number of bytes before it; a reply starting with zero gives 0.
        /// </summary>
        unsafe int UnknownCmd(sbyte* answ,
          int answ_len, string cmd)
        {
            Module1.aeg(answ, answ_len, "Unknown Command: " + cmd + "\r");
            sbyte* numPtr = answ;
            if (*answ != (sbyte)0)
            {
                do
                {
                    ++numPtr;
                }
                while (*numPtr != (sbyte)0);
            }
            return (int)(numPtr - answ);
        }

        /// <summary>
        /// Returns 0 when there is no calibration or the index is past the optics list.
        /// </summary>
        ushort GetOpticsFOV(int index)
        {
            DordeLio.ConfigCali.Config cali = this.Cali;
            return cali == null || index >= cali.Temperature.Optics.Length ? (ushort)0 : (ushort)this.Cali.Temperature.Optics[index].FOV;
        }

        /// <summary>
        /// Encodes the lower limit of the range for the effective optics as tenths of a degree,
        /// offset by 1000 and masked to 16 bits: -20 gives -200+1000 = 800, and 150.5 gives 2505.
        /// nOptics is checked as a signed byte, and 0 is returned when there is no calibration or
        /// the optics or range index is out of reach.
        /// </summary>
        ushort GetTempMinRange(int index)
        {
            DordeLio.ConfigCali.Config cali = this.Cali;
            int num;
            if (cali != null && this.Effective.nOptics >= 0 && (sbyte)this.Effective.nOptics < cali.Temperature.Optics.Length && index < this.Cali.Temperature.Optics[(int)(sbyte)this.Effective.nOptics].TempRanges.Length)
            {
                int nOptics = (int)this.Effective.nOptics;
                num = (int)((uint)(this.Cali.Temperature.Optics[nOptics].TempRanges[index].TempLo * 10.0 + 1000.0) & (uint)ushort.MaxValue);
            }
            else
                num = 0;
            return (ushort)num;
        }

        /// <summary>
        /// Same encoding as GetTempMinRange, applied to the upper limit: 500 gives 6000.
        /// </summary>
        ushort GetTempMaxRange(int index)
        {
            DordeLio.ConfigCali.Config cali = this.Cali;
            int num;
            if (cali != null && this.Effective.nOptics >= 0 && (sbyte)this.Effective.nOptics < cali.Temperature.Optics.Length && index < this.Cali.Temperature.Optics[(int)(sbyte)this.Effective.nOptics].TempRanges.Length)
            {
                int nOptics = (int)this.Effective.nOptics;
                num = (int)((uint)(this.Cali.Temperature.Optics[nOptics].TempRanges[index].TempHi * 10.0 + 1000.0) & (uint)ushort.MaxValue);
            }
            else
                num = 0;
            return (ushort)num;
        }

        /// <summary>
        /// Points arrive as an X call followed by a Y call. An X call appends a point with Y 0 to
        /// both the pixel and the float polygon, creating them when absent; a Y call sets Y on the
        /// last point, so it needs a preceding X call for the same object. The float copy goes
        /// through short, so 40000 becomes -25536. Returns 1 for an index past the objects, else 0
        /// after ConfigChanged.
        /// </summary>
        ushort AddPolygonPoint(int index,
        [MarshalAs(UnmanagedType.U1)] bool isY, ushort Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 1;
            if (this.Conf.Measuring.Objects[index].MPoly == null)
            {
                this.Conf.Measuring.Objects[index].MPoly = new ConfigFile.Polygon();
                this.Conf.Measuring.Objects[index].MPolyF = new ConfigFile.PolygonF();
            }
            if (this.Conf.Measuring.Objects[index].MPoly.Points == null)
            {
                this.Conf.Measuring.Objects[index].MPoly.Points = new System.Drawing.Point[0];
                this.Conf.Measuring.Objects[index].MPolyF.Points = new System.Drawing.PointF[0];
            }
            int length = this.Conf.Measuring.Objects[index].MPoly.Points.Length;
            if (!isY)
            {
                Array.Resize<System.Drawing.Point>(ref this.Conf.Measuring.Objects[index].MPoly.Points, length + 1);
                Array.Resize<System.Drawing.PointF>(ref this.Conf.Measuring.Objects[index].MPolyF.Points, length + 1);
                this.Conf.Measuring.Objects[index].MPoly.Points[length] = new System.Drawing.Point((int)Parameter, 0);
                this.Conf.Measuring.Objects[index].MPolyF.Points[length] = new System.Drawing.PointF((float)(short)Parameter, 0.0f);
            }
            else
            {
                int index1 = length - 1;
                this.Conf.Measuring.Objects[index].MPoly.Points[index1].Y = (int)Parameter;
                this.Conf.Measuring.Objects[index].MPolyF.Points[index1].Y = (float)(short)Parameter;
            }
            this.ConfigChanged(false);
            return 0;
        }

        /// <summary>
        /// Empties both point arrays and returns how many pixel points there were. ConfigChanged is
        /// raised even for an out-of-range index, which returns 0.
        /// </summary>
        ushort RemovePolygonPoints(int index)
        {
            ushort num = 0;
            if (index < this.Conf.Measuring.Objects.Length)
            {
                ConfigFile.Polygon mpoly = this.Conf.Measuring.Objects[index].MPoly;
                ConfigFile.PolygonF mpolyF = this.Conf.Measuring.Objects[index].MPolyF;
                num = (ushort)(mpoly != null && mpoly.Points != null ? mpoly.Points.Length : 0);
                ushort length = (ushort)(mpolyF != null && mpolyF.Points != null ? mpolyF.Points.Length : 0);
                if (num != (ushort)0)
                    Array.Resize<System.Drawing.Point>(ref mpoly.Points, 0);
                if (length != (ushort)0)
                    Array.Resize<System.Drawing.PointF>(ref mpolyF.Points, 0);
            }
            this.ConfigChanged(false);
            return num;
        }

        /// <summary>
        /// Shifts the later points down one slot and drops the last, so removing index 1 from A, B,
        /// C gives A, C, C and then A, C; the float array is changed the same way. Returns 1 when
        /// the object or point index is out of range.
        /// </summary>
        ushort RemovePolygonPoint(int index, int index2)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 1;
            if (this.Conf.Measuring.Objects[index].MPoly == null || this.Conf.Measuring.Objects[index].MPoly.Points == null || index2 >= this.Conf.Measuring.Objects[index].MPoly.Points.Length)
                return 1;
            System.Drawing.Point[] destinationArray1 = this.Conf.Measuring.Objects[index].MPoly.Points;
            System.Drawing.PointF[] destinationArray2 = this.Conf.Measuring.Objects[index].MPolyF.Points;
            Array.Copy((Array)destinationArray1, index2 + 1, (Array)destinationArray1, index2, destinationArray1.Length - index2 - 1);
            Array.Resize<System.Drawing.Point>(ref this.Conf.Measuring.Objects[index].MPoly.Points, destinationArray1.Length - 1);
            Array.Copy((Array)destinationArray2, index2 + 1, (Array)destinationArray2, index2, destinationArray2.Length - index2 - 1);
            Array.Resize<System.Drawing.PointF>(ref this.Conf.Measuring.Objects[index].MPolyF.Points, destinationArray2.Length - 1);
            this.ConfigChanged(false);
            return 0;
        }

        /// <summary>
        /// Removing area i works in steps whose order matters. First every calculated object that
        /// uses i as an operand is marked. Then the standard, cold spot and hot spot references are
        /// cleared when they equal i (standard to 0, spots to -1) or lowered by one when above it,
        /// ResetMatrix is set and the PIF channels are adjusted. Marked calculated objects are then
        /// deleted, and the operands of the rest above i drop by one. Only with deleteArea is the
        /// area itself removed from Objects.
        /// </summary>
        ushort RemoveMeasureArea(int index,
        [MarshalAs(UnmanagedType.U1)] bool deleteArea)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 1;
            for (int index1 = 0; index1 < this.Conf.Measuring.CalcObjects.Length; ++index1)
            {
                for (int index2 = 0; index2 < this.Conf.Measuring.CalcObjects[index1].Operands.Length; ++index2)
                {
                    if ((int)this.Conf.Measuring.CalcObjects[index1].Operands[index2] == index)
                        this.Conf.Measuring.CalcObjects[index1].MarkToDelete = true;
                }
            }
            short num1 = (short)index;
            // Example: removing area 2 when the hot spot is 4 and the cold spot is 2 leaves hot
            // spot 3 and cold spot -1.
            if (this.Conf.Measuring.StandardMeasuringObject == num1)
                this.Conf.Measuring.StandardMeasuringObject = (short)0;
            else if (index < (int)this.Conf.Measuring.StandardMeasuringObject)
                --this.Conf.Measuring.StandardMeasuringObject;
            if (this.Conf.Measuring.ColdSpotObject == num1)
                this.Conf.Measuring.ColdSpotObject = (short)-1;
            else if ((int)this.Conf.Measuring.ColdSpotObject > (int)num1)
                --this.Conf.Measuring.ColdSpotObject;
            if (this.Conf.Measuring.HotSpotObject == num1)
                this.Conf.Measuring.HotSpotObject = (short)-1;
            else if ((int)this.Conf.Measuring.HotSpotObject > (int)num1)
                --this.Conf.Measuring.HotSpotObject;
            this.Conf.Measuring.ResetMatrix = true;
            // A TObjX channel bound to the removed area is set to Off with index 0; one bound to a
            // higher area moves down by one.
            PIFoutChannel[] channel = this.Conf.Settings.PIF.Out.Channel;
            for (int index1 = 0; index1 < channel.Length; ++index1)
            {
                PIFoutChannel pifoutChannel = channel[index1];
                if (pifoutChannel.Mode == PifOutMode.TObjX)
                {
                    short mobjIndex = pifoutChannel.MObjIndex;
                    if ((int)mobjIndex == index)
                    {
                        pifoutChannel.Mode = PifOutMode.Off;
                        channel[index1].MObjIndex = (short)0;
                    }
                    else if (index < (int)mobjIndex)
                        pifoutChannel.MObjIndex = (short)((int)mobjIndex - 1);
                }
            }
            // Walking backwards means a deletion only moves entries that were already visited, so
            // the remaining indices stay valid.
            for (int index1 = this.Conf.Measuring.CalcObjects.Length - 1; index1 > -1; --index1)
            {
                if (this.Conf.Measuring.CalcObjects[index1].MarkToDelete)
                {
                    Array.Copy((Array)this.Conf.Measuring.CalcObjects, index1 + 1, (Array)this.Conf.Measuring.CalcObjects, index1, this.Conf.Measuring.CalcObjects.Length - index1 - 1);
                    Array.Resize<CalculatedObject>(ref this.Conf.Measuring.CalcObjects, this.Conf.Measuring.CalcObjects.Length - 1);
                }
                else
                {
                    for (int index2 = 0; index2 < this.Conf.Measuring.CalcObjects[index1].Operands.Length; ++index2)
                    {
                        if ((int)this.Conf.Measuring.CalcObjects[index1].Operands[index2] > (int)num1)
                            --this.Conf.Measuring.CalcObjects[index1].Operands[index2];
                    }
                }
            }
            if (deleteArea)
            {
                Array.Copy((Array)this.Conf.Measuring.Objects, index + 1, (Array)this.Conf.Measuring.Objects, index, this.Conf.Measuring.Objects.Length - index - 1);
                Array.Resize<MeasuringObject>(ref this.Conf.Measuring.Objects, this.Conf.Measuring.Objects.Length - 1);
            }
            this.ConfigChanged(false);
            return 0;
        }

        /// <summary>
        /// Sets the shape mode. For a free-form shape with fewer than three points, it builds a
        /// diamond around the rectangle origin using half the width and half the height. With X
        /// 100, Y 50, width 20 and height 10 the points are (100,45), (110,50), (100,55) and
        /// (90,50). The float polygon gets the same points made relative to the IR source
        /// resolution. The video canvas handler is called instead of ConfigChanged, and the stored
        /// mode is echoed back; an index out of range returns 0.
        /// </summary>
        ushort SetAreaShape(int index, ushort Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            MeasuringObject measuringObject = this.Conf.Measuring.Objects[index];
            measuringObject.Mode = (MeasureMode)Parameter;
            if (measuringObject.IsFreeFormShape)
            {
                ConfigFile.Polygon mpoly = measuringObject.MPoly;
                if (mpoly == null || mpoly.Points == null || mpoly.Points.Length < 3)
                {
                    measuringObject.MPoly = new ConfigFile.Polygon(new System.Drawing.Point[4]);
                    measuringObject.MPolyF = new ConfigFile.PolygonF(new System.Drawing.PointF[4]);
                    ConfigFile.Rect mrect = measuringObject.MRect;
                    int x = mrect.X;
                    int y = mrect.Y;
                    int num1 = mrect.Width / 2;
                    int num2 = mrect.Height / 2;
                    measuringObject.MPoly.Points[0] = new System.Drawing.Point(x, y - num2);
                    measuringObject.MPoly.Points[1] = new System.Drawing.Point(num1 + x, y);
                    measuringObject.MPoly.Points[2] = new System.Drawing.Point(x, num2 + y);
                    measuringObject.MPoly.Points[3] = new System.Drawing.Point(x - num1, y);
                    for (int index2 = 0; index2 < measuringObject.MPoly.Points.Length; ++index2)
                    {
                        System.Drawing.Size resolutionIr = this.ImagerFG.get_SourceResolutionIR(0);
                        System.Drawing.PointF pointF = Program.ToRelative(measuringObject.MPoly.Points[index2], resolutionIr);
                        measuringObject.MPolyF.Points[index2] = pointF;
                    }
                }
            }
            this.SetupVideoCanvasHandler();
            return (ushort)measuringObject.Mode;
        }

        /// <summary>
        /// Like the other area flag setters, stores the value and echoes the stored value back,
        /// returning 0 for an index past the objects; these setters do not raise ConfigChanged.
        /// </summary>
        ushort SetAreaMode(int index, ushort Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            this.Conf.Measuring.Objects[index].Mode2 = (MeasureMode2)Parameter;
            return (ushort)this.Conf.Measuring.Objects[index].Mode2;
        }

        ushort SetAreaBindToProfile(int index, ushort Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            this.Conf.Measuring.Objects[index].BindToProfile = Parameter != (ushort)0;
            return this.Conf.Measuring.Objects[index].BindToProfile ? (ushort)1 : (ushort)0;
        }

        ushort SetAreaUseEmissivity(int index, ushort Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            this.Conf.Measuring.Objects[index].UseAltEmissivity = Parameter != (ushort)0;
            return this.Conf.Measuring.Objects[index].UseAltEmissivity ? (ushort)1 : (ushort)0;
        }

        /// <summary>
        /// The parameter is in thousandths, so 950 becomes 0.95. The raw parameter is echoed, not
        /// the stored float.
        /// </summary>
        uint SetAltEmissivity(int index, uint Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            this.Conf.Measuring.Objects[index].AltEmissivity = (float)(Parameter * 0.001);
            return Parameter;
        }

        ushort SetAreaShowInDigitalGroup(int index, ushort Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            this.Conf.Measuring.Objects[index].ShowInDigiDispGroup = Parameter != (ushort)0;
            return this.Conf.Measuring.Objects[index].ShowInDigiDispGroup ? (ushort)1 : (ushort)0;
        }

        /// <summary>
        /// When the area is not the hot spot, a non-zero parameter makes it the hot spot and zero
        /// leaves the hot spot alone. When it is the hot spot, non-zero keeps it and zero clears it
        /// to -1. If the result equals the cold spot, the cold spot is cleared, so after this call
        /// no area is both. The short is returned as a ushort, so -1 reads as 65535.
        /// </summary>
        ushort SetAreaIsHotSpot(int index, ushort Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            short hotSpotObject = this.Conf.Measuring.HotSpotObject;
            short num1 = (short)index;
            if ((int)hotSpotObject != (int)num1)
            {
                short num2;
                if (Parameter != (ushort)0)
                    num2 = (short)index;
                else
                    num2 = this.Conf.Measuring.HotSpotObject;
                this.Conf.Measuring.HotSpotObject = num2;
            }
            else
            {
                int num2 = Parameter != (ushort)0 ? index : -1;
                this.Conf.Measuring.HotSpotObject = (short)num2;
            }
            int num3 = (int)this.Conf.Measuring.HotSpotObject <= -1 || (int)this.Conf.Measuring.HotSpotObject != (int)this.Conf.Measuring.ColdSpotObject ? (int)this.Conf.Measuring.ColdSpotObject : -1;
            this.Conf.Measuring.ColdSpotObject = (short)num3;
            return (ushort)this.Conf.Measuring.HotSpotObject;
        }

        /// <summary>
        /// Mirror of SetAreaIsHotSpot, with the roles of hot spot and cold spot swapped.
        /// </summary>
        ushort SetAreaIsColdSpot(int index, ushort Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            short coldSpotObject = this.Conf.Measuring.ColdSpotObject;
            short num1 = (short)index;
            if ((int)coldSpotObject != (int)num1)
            {
                short num2;
                if (Parameter != (ushort)0)
                    num2 = (short)index;
                else
                    num2 = this.Conf.Measuring.ColdSpotObject;
                this.Conf.Measuring.ColdSpotObject = num2;
            }
            else
            {
                int num2 = Parameter != (ushort)0 ? index : -1;
                this.Conf.Measuring.ColdSpotObject = (short)num2;
            }
            int num3 = (int)this.Conf.Measuring.ColdSpotObject <= -1 || (int)this.Conf.Measuring.HotSpotObject != (int)this.Conf.Measuring.ColdSpotObject ? (int)this.Conf.Measuring.HotSpotObject : -1;
            this.Conf.Measuring.HotSpotObject = (short)num3;
            return (ushort)this.Conf.Measuring.ColdSpotObject;
        }

        /// <summary>
        /// Receives a name one character per call. The first call after a finished name clears the
        /// name, each non-zero parameter appends its character, and 0 ends the name. Sending A, B,
        /// 0 for area 3 sets its name to AB. The in-progress flag is shared, so all characters of
        /// one name must target the same area.
        /// </summary>
        ushort SetAreaName(int index, ushort Parameter)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 1;
            if (!this.setAreaName)
            {
                this.setAreaName = true;
                this.Conf.Measuring.Objects[index].Name = "";
            }
            if (Parameter != (ushort)0)
                this.Conf.Measuring.Objects[index].Name = this.Conf.Measuring.Objects[index].Name + (object)(char)Parameter;
            else
                this.setAreaName = false;
            return 0;
        }

        /// <summary>
        /// These getters return 0 for an index past the objects, which is also a valid value, so
        /// the client cannot tell the two apart.
        /// </summary>
        ushort GetAreaShape(int index)
        {
            return index < this.Conf.Measuring.Objects.Length ? (ushort)this.Conf.Measuring.Objects[index].Mode : (ushort)0;
        }

        ushort GetAreaMode(int index)
        {
            return index < this.Conf.Measuring.Objects.Length ? (ushort)this.Conf.Measuring.Objects[index].Mode2 : (ushort)0;
        }

        ushort GetAreaBindToProfile(int index)
        {
            return index < this.Conf.Measuring.Objects.Length ? (this.Conf.Measuring.Objects[index].BindToProfile ? (ushort)1 : (ushort)0) : (ushort)0;
        }

        ushort GetAreaUseEmissivity(int index)
        {
            return index < this.Conf.Measuring.Objects.Length ? (this.Conf.Measuring.Objects[index].UseAltEmissivity ? (ushort)1 : (ushort)0) : (ushort)0;
        }

        ushort GetAreaShowInDigitalGroup(int index)
        {
            return index < this.Conf.Measuring.Objects.Length ? (this.Conf.Measuring.Objects[index].ShowInDigiDispGroup ? (ushort)1 : (ushort)0) : (ushort)0;
        }

        /// <summary>
        /// Maps the current mode to a ConnectionState. IPC gives NotConnected without a client
        /// handle, and otherwise Active or Connected. COM gives Denied, Closed, Active or Opened,
        /// in that priority. WebServer gives Active or Closed from the streaming server. The
        /// matching handler is called without a null check. Afterwards Active is moved to ActiveOld
        /// and cleared, so each Notify starts a new activity window.
        /// </summary>
        unsafe void Notify()
        {
            Miralor.Utils.ConnectionState State;
            switch (this.extCommMode)
            {
                case ExternalCommunicationMode.IPC:
                    State = !((IntPtr)this.clientHandle == IntPtr.Zero) ? (this.Active ? Miralor.Utils.ConnectionState.Active : Miralor.Utils.ConnectionState.Connected) : Miralor.Utils.ConnectionState.NotConnected;
                    this.IPCStateHandler(this, State);
                    break;
                case ExternalCommunicationMode.COM:
                    State = this.denied ? Miralor.Utils.ConnectionState.Denied : (!this.serialPort.IsOpen ? Miralor.Utils.ConnectionState.Closed : (this.Active ? Miralor.Utils.ConnectionState.Active : Miralor.Utils.ConnectionState.Opened));
                    this.COMStateHandler(this, this.serialPort.PortName, State);
                    break;
                case ExternalCommunicationMode.WebServer:
                    State = !this.screenCapture.IsRunning ? Miralor.Utils.ConnectionState.Closed : Miralor.Utils.ConnectionState.Active;
                    this.WebserverStateHandler(this, State);
                    break;
            }
            this.ActiveOld = this.Active;
            this.Active = false;
        }

        /// <summary>
        /// Converts the stored pixel coordinates in the Rea settings to relative ones against the
        /// IR source resolution of stream 0.
        /// </summary>
        void PixelToRelative()
        {
            System.Drawing.Size resolutionIr = this.ImagerFG.get_SourceResolutionIR(0);
            this.Conf.Settings.Rea.PixelToRelative1(resolutionIr);
        }

        ushort GetOpticsCount()
        {
            DordeLio.ConfigCali.Config cali = this.Cali;
            return cali == null ? (ushort)0 : (ushort)cali.Temperature.Optics.Length;
        }

        /// <summary>
        /// Counts the ranges of the effective optics, giving 0 when there is no calibration or
        /// nOptics is out of range.
        /// </summary>
        ushort GetTempRangeCount()
        {
            DordeLio.ConfigCali.Config cali = this.Cali;
            return cali == null || this.Effective.nOptics < 0 || (sbyte)this.Effective.nOptics >= cali.Temperature.Optics.Length ? (ushort)0 : (ushort)this.Cali.Temperature.Optics[(int)(sbyte)this.Effective.nOptics].TempRanges.Length;
        }

        ushort GetVideoFormatCount()
        {
            return (ushort)this.ImagerFG.GetVideoFormatCount();
        }

        ushort GetOpticsFocusMode(int index)
        {
            DordeLio.ConfigCali.Config cali = this.Cali;
            return cali == null || index >= cali.Temperature.Optics.Length ? (ushort)FocusId.Unknown : (ushort)this.Cali.Temperature.Optics[index].Focus;
        }

        /// <summary>
        /// Fixed optics report serial number 0, whatever the calibration holds.
        /// </summary>
        uint GetOpticsSerNo(int index)
        {
            if (!this.ImagerFG.IsFixedOptics)
            {
                DordeLio.ConfigCali.Config cali = this.Cali;
                if (cali != null && index < cali.Temperature.Optics.Length)
                    return (uint)this.Cali.Temperature.Optics[index].SerNo;
            }
            return 0;
        }

        /// <summary>
        /// While previewing or capturing, data index 0 loads the configurations of the given format
        /// into MemVideoFormat and returns how many there are. Indices 1 to 3 then read width,
        /// height and frame rate of the first entry, and 5 to 7 those of the second. Otherwise
        /// index 0 returns 1, and 1 to 3 report the rendering resolution and the device frame rate.
        /// Frame rates keep only their low 16 bits, and any other index returns 0.
        /// </summary>
        ushort GetVideoFormatData(int indexFormat, int indexData)
        {
            if (this.ImagerFG.IsPreviewingOrCapturing)
            {
                switch (indexData)
                {
                    case 0:
                        this.MemVideoFormat = this.ImagerFG.GetVideoConfig(indexFormat);
                        return this.MemVideoFormat == null ? (ushort)0 : (ushort)this.MemVideoFormat.Length;
                    case 1:
                        return this.MemVideoFormat == null ? (ushort)0 : (ushort)this.MemVideoFormat[0].W;
                    case 2:
                        return this.MemVideoFormat == null ? (ushort)0 : (ushort)this.MemVideoFormat[0].H;
                    case 3:
                        return this.MemVideoFormat == null ? (ushort)0 : (ushort)((uint)this.MemVideoFormat[0].FR & (uint)ushort.MaxValue);
                    case 5:
                        return this.MemVideoFormat == null || this.MemVideoFormat.Length <= 1 ? (ushort)0 : (ushort)this.MemVideoFormat[1].W;
                    case 6:
                        return this.MemVideoFormat == null || this.MemVideoFormat.Length <= 1 ? (ushort)0 : (ushort)this.MemVideoFormat[1].H;
                    case 7:
                        return this.MemVideoFormat == null || this.MemVideoFormat.Length <= 1 ? (ushort)0 : (ushort)((uint)this.MemVideoFormat[1].FR & (uint)ushort.MaxValue);
                }
            }
            else if (indexData == 0)
                return 1;
            switch (indexData)
            {
                case 1:
                    System.Drawing.Size rendering = this.ImagerFG.get_ResolutionForRenderingIR(0);
                    return (ushort)rendering.Width;
                case 2:
                    System.Drawing.Size renderingIr = this.ImagerFG.get_ResolutionForRenderingIR(0);
                    return (ushort)renderingIr.Height;
                case 3:
                    return (ushort)((uint)this.ImagerFG.FramerateDevice & (uint)ushort.MaxValue);
            }
            return 0;
        }

        /// <summary>
        /// Gives (0,0) unless the device is previewing or capturing with a clipped format;
        /// otherwise it asks for the maximum position of the configured video format.
        /// </summary>
        System.Drawing.Point GetClippedFormatMaxPosition()
        {
            if (this.ImagerFG.IsPreviewingOrCapturing && this.ImagerFG.HasClippedFormat)
            {
                int videoFormatIndex = this.ImagerFG.GetVideoFormatIndex(this.Conf.Settings.Videoformat);
                return this.ImagerFG.GetClippedFormatMaxPosition(videoFormatIndex);
            }
            return new System.Drawing.Point(0, 0);
        }

        /// <summary>
        /// The signed reading is returned bit for bit, so -5.0 degrees stored as -50 reads as
        /// 65486.
        /// </summary>
        ushort GetTempArea(int index)
        {
            short[] temps = this.Temps;
            return index < temps.Length ? (ushort)temps[index] : (ushort)0;
        }

        /// <summary>
        /// Returns the rectangle X or Y cut to 16 bits, or 0 for an index out of range.
        /// </summary>
        ushort GetLocArea(int index,
        [MarshalAs(UnmanagedType.U1)] bool isY)
        {
            return index < this.Conf.Measuring.Objects.Length ? (isY ? (ushort)this.Conf.Measuring.Objects[index].MRect.Y : (ushort)this.Conf.Measuring.Objects[index].MRect.X) : (ushort)0;
        }

        ushort GetAreaWidth(int index)
        {
            return index < this.Conf.Measuring.Objects.Length ? (ushort)this.Conf.Measuring.Objects[index].MRect.Width : (ushort)0;
        }

        ushort GetAreaHeight(int index)
        {
            return index < this.Conf.Measuring.Objects.Length ? (ushort)this.Conf.Measuring.Objects[index].MRect.Height : (ushort)0;
        }

        /// <summary>
        /// Returns 1 when the area is the hot spot, and 0 when it is not or the index is out of
        /// range.
        /// </summary>
        ushort GetAreaHotSpot(int index)
        {
            return index < this.Conf.Measuring.Objects.Length ? (ushort)(this.Conf.Measuring.HotSpotObject == index ? 1 : 0) : (ushort)0;
        }

        ushort GetAreaColdSpot(int index)
        {
            return index < this.Conf.Measuring.Objects.Length ? (ushort)(this.Conf.Measuring.ColdSpotObject == index ? 1 : 0) : (ushort)0;
        }

        /// <summary>
        /// Only Polygon and Spline shapes report points; other shapes give 0 even when a polygon is
        /// stored.
        /// </summary>
        ushort GetNumberPolygonPoints(int index)
        {
            return index < this.Conf.Measuring.Objects.Length && (this.Conf.Measuring.Objects[index].Mode == MeasureMode.Polygon || this.Conf.Measuring.Objects[index].Mode == MeasureMode.Spline) && this.Conf.Measuring.Objects[index].MPoly != null ? (ushort)this.Conf.Measuring.Objects[index].MPoly.Points.Length : (ushort)0;
        }

        /// <summary>
        /// Passes the combined location to the owner through MeasureAreaLocationChangedHandler
        /// instead of writing MRect here.
        /// </summary>
        void SetLocArea(int index, ushort X, ushort Y)
        {
            System.Drawing.Point point = new System.Drawing.Point((int)X, (int)Y);
            this.MeasureAreaLocationChangedHandler(this, index, point);
        }

        /// <summary>
        /// An X call only remembers the index and X; a Y call for that same index sends the pair. A
        /// Y call for another index is ignored. The value is echoed in each case, with 0 for an
        /// index out of range.
        /// </summary>
        ushort SetLocArea(int index,
        [MarshalAs(UnmanagedType.U1)] bool isY, ushort Val)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            if (!isY)
            {
                this.SetLocAreaIndex = (ushort)index;
                this.SetLocAreaX = Val;
            }
            else if (index == (int)this.SetLocAreaIndex)
                this.SetLocArea(index, this.SetLocAreaX, Val);
            return Val;
        }

        /// <summary>
        /// The index packs three fields: bits 8 to 15 pick the object, bits 4 to 7 the source and
        /// bits 0 to 3 the value. Source 1 is a measure area, or a calculated object when the
        /// object number runs past the areas (with 5 areas, object 6 is calculated object 1).
        /// Source 2 is a calculated object, and 3 to 6 are the cursor, chip, internal and reference
        /// alarms. Other sources or an absent object give 65535. For example, 0x0213 asks for value
        /// 3 of area 2.
        /// </summary>
        ushort GetAlarmThresh(ushort index)
        {
            int num = (int)(ushort)((uint)(ushort)((uint)index & 240U) >> 4);
            ushort index1 = (ushort)((uint)index >> 8);
            ushort num1 = (ushort)((uint)index & 15U);
            MeasuringAlarms setting;
            switch (num - 1)
            {
                case 0:
                    if (index1 < this.Conf.Measuring.Objects.Length)
                    {
                        setting = this.Conf.Measuring.Objects[(int)index1].Alarms;
                        break;
                    }
                    ushort index2 = (ushort)((uint)index1 - (uint)this.Conf.Measuring.Objects.Length);
                    if (index2 < this.Conf.Measuring.CalcObjects.Length)
                    {
                        setting = this.Conf.Measuring.CalcObjects[(int)index2].Alarms;
                        break;
                    }
                    return ushort.MaxValue;
                case 1:
                    if (index1 < this.Conf.Measuring.CalcObjects.Length)
                    {
                        setting = this.Conf.Measuring.CalcObjects[(int)index1].Alarms;
                        break;
                    }
                    return ushort.MaxValue;
                case 2:
                    setting = this.Conf.Settings.AlarmsTempAtCursor;
                    break;
                case 3:
                    setting = this.Conf.Settings.AlarmsTempChip;
                    break;
                case 4:
                    setting = this.Conf.Settings.AlarmsTempInternal;
                    break;
                case 5:
                    setting = this.Conf.Settings.AlarmsTempRef;
                    break;
                default:
                    return ushort.MaxValue;
            }
            byte[] buffer = (byte[])null;
            // Values 2 to 13 come in pairs that read two bytes of one setting: odd selectors read
            // at offset 0 and even selectors at offset 2. Selector 0 returns the source, 1 the
            // object number and 14 the warning flag as 1 or 0.
            int startIndex = num1 % 2 == 0 ? 0 : 1;
            bool flag = startIndex != 0;
            switch (num1)
            {
                case 0:
                    return (ushort)num;
                case 1:
                    return (ushort)index1;
                case 2:
                    buffer = BitConverter.GetBytes(setting.TempAlarmLo);
                    break;
                case 3:
                    buffer = BitConverter.GetBytes(setting.TempAlarmLo);
                    break;
                case 4:
                    buffer = BitConverter.GetBytes(setting.TempAlarmHi);
                    break;
                case 5:
                    buffer = BitConverter.GetBytes(setting.TempAlarmHi);
                    break;
                case 6:
                    buffer = BitConverter.GetBytes(setting.TempMin);
                    break;
                case 7:
                    buffer = BitConverter.GetBytes(setting.TempMin);
                    break;
                case 8:
                    buffer = BitConverter.GetBytes(setting.TempMax);
                    break;
                case 9:
                    buffer = BitConverter.GetBytes(setting.TempMax);
                    break;
                case 10:
                    buffer = BitConverter.GetBytes(setting.TempWarnLo);
                    break;
                case 11:
                    buffer = BitConverter.GetBytes(setting.TempWarnLo);
                    break;
                case 12:
                    buffer = BitConverter.GetBytes(setting.TempWarnHi);
                    break;
                case 13:
                    buffer = BitConverter.GetBytes(setting.TempWarnHi);
                    break;
                case 14:
                    ushort num2 = setting.Warning ? (ushort)1 : (ushort)0;
                    return num2;
            }
            int startIndex1 = !flag ? 2 : 0;
            return BitConverter.ToUInt16(buffer, startIndex1);
        }

        /// <summary>
        /// Stores the width and raises ConfigChanged only when it differs, whereas SetAreaHeight
        /// stores without raising it.
        /// </summary>
        ushort SetAreaWidth(int index, ushort Parameters)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            if ((int)this.Conf.Measuring.Objects[index].MRect.Width != (int)Parameters)
            {
                this.Conf.Measuring.Objects[index].MRect.Width = (int)Parameters;
                this.ConfigChanged(false);
            }
            return (ushort)this.Conf.Measuring.Objects[index].MRect.Width;
        }

        ushort SetAreaHeight(int index, ushort Parameters)
        {
            if (index >= this.Conf.Measuring.Objects.Length)
                return 0;
            this.Conf.Measuring.Objects[index].MRect.Height = (int)Parameters;
            return (ushort)this.Conf.Measuring.Objects[index].MRect.Height;
        }

        /// <summary>
        /// Zero turns the fixed play rate off and leaves the old rate stored, so the returned rate
        /// is the previous one; any other value turns it on and stores it. ConfigChanged is raised
        /// with the rebuild flag in both cases.
        /// </summary>
        double SetFixedPlayrate(double Playrate)
        {
            if (Playrate == 0.0)
            {
                this.Conf.Playing.UsePlayRate = false;
            }
            else
            {
                this.Conf.Playing.UsePlayRate = true;
                this.Conf.Playing.PlayRate = Playrate;
            }
            this.ConfigChanged(true);
            return this.Conf.Playing.PlayRate;
        }

        /// <summary>
        /// These fixed-value setters store the value, ask for a possible graph rebuild through
        /// ConfigChanged(true) and return what is stored.
        /// </summary>
        double SetFixedEmissivity(double Emiss)
        {
            this.Conf.Settings.Emissivity = Emiss;
            this.ConfigChanged(true);
            return this.Conf.Settings.Emissivity;
        }

        double SetFixedTransmissivity(double Emiss)
        {
            this.Conf.Settings.Transmissivity = Emiss;
            this.ConfigChanged(true);
            return this.Conf.Settings.Transmissivity;
        }

        double SetFixedTempAmbient(double TAmb)
        {
            this.Conf.Settings.FixedTAmb = TAmb;
            this.ConfigChanged(true);
            return this.Conf.Settings.FixedTAmb;
        }

        double SetFixedTempReference(double TRef)
        {
            this.Conf.Settings.TRef.FixedValue = TRef;
            this.ConfigChanged(true);
            return this.Conf.Settings.TRef.FixedValue;
        }

        /// <summary>
        /// Same shape and range checks as GetNumberPolygonPoints; isY chooses the coordinate, and a
        /// point out of range gives 0.
        /// </summary>
        ushort GetPolygonPoint(int index,
        int PolygonIndex,
        [MarshalAs(UnmanagedType.U1)] bool isY)
        {
            if (isY)
                return index < this.Conf.Measuring.Objects.Length && (this.Conf.Measuring.Objects[index].Mode == MeasureMode.Polygon || this.Conf.Measuring.Objects[index].Mode == MeasureMode.Spline) && (this.Conf.Measuring.Objects[index].MPoly != null && PolygonIndex < this.Conf.Measuring.Objects[index].MPoly.Points.Length) ? (ushort)this.Conf.Measuring.Objects[index].MPoly.Points[PolygonIndex].Y : (ushort)0;
            return index < this.Conf.Measuring.Objects.Length && (this.Conf.Measuring.Objects[index].Mode == MeasureMode.Polygon || this.Conf.Measuring.Objects[index].Mode == MeasureMode.Spline) && (this.Conf.Measuring.Objects[index].MPoly != null && PolygonIndex < this.Conf.Measuring.Objects[index].MPoly.Points.Length) ? (ushort)this.Conf.Measuring.Objects[index].MPoly.Points[PolygonIndex].X : (ushort)0;
        }

        /// <summary>
        /// Collects eight 16-bit words, index 0 to 7, into a new 16-byte little-endian buffer. At
        /// index 7 it reads four 32-bit values: object, point, X and Y. Sending 3, 0, 1, 0, 10, 0,
        /// 20, 0 moves point 1 of object 3 to (10, 20). A sequence must start at index 0, which
        /// allocates the buffer. Index 8 or more returns 65535, and a bad object or point at the
        /// end returns 1. The float polygon gets the same pixel values, not relative ones.
        /// </summary>
        ushort EditPolygonPoint(int index, ushort Parameter)
        {
            if (index >= 8)
                return ushort.MaxValue;
            if (index == 0)
                this.polygonSetting = new byte[16];
            int num1 = index * 2;
            this.polygonSetting[num1] = (byte)Parameter;
            this.polygonSetting[num1 + 1] = (byte)((uint)(ushort)((uint)Parameter >> 8) & (uint)byte.MaxValue);
            if (index == 7)
            {
                byte[] polygonSetting = this.polygonSetting;
                uint num2 = BitConverter.ToUInt32(polygonSetting, 0);
                uint num3 = BitConverter.ToUInt32(polygonSetting, 4);
                uint num4 = BitConverter.ToUInt32(polygonSetting, 8);
                uint num5 = BitConverter.ToUInt32(polygonSetting, 12);
                if ((long)num2 < (long)this.Conf.Measuring.Objects.Length && this.Conf.Measuring.Objects[(int)num2].MPoly != null && this.Conf.Measuring.Objects[(int)num2].MPoly.Points != null && (long)num3 < (long)this.Conf.Measuring.Objects[(int)num2].MPoly.Points.Length && this.Conf.Measuring.Objects[(int)num2].MPolyF != null && this.Conf.Measuring.Objects[(int)num2].MPolyF.Points != null && (long)num3 < (long)this.Conf.Measuring.Objects[(int)num2].MPolyF.Points.Length)
                {
                    this.Conf.Measuring.Objects[(int)num2].MPoly.Points[(int)num3].X = (int)num4;
                    this.Conf.Measuring.Objects[(int)num2].MPolyF.Points[(int)num3].X = (float)num4;
                    this.Conf.Measuring.Objects[(int)num2].MPoly.Points[(int)num3].Y = (int)num5;
                    this.Conf.Measuring.Objects[(int)num2].MPolyF.Points[(int)num3].Y = (float)num5;
                    this.ConfigChanged(false);
                }
                else
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when the owner's handler returns true and 0 otherwise; the handler must be
        /// attached.
        /// </summary>
        ushort SetShowADUs(ushort Parameter)
        {
            int num;
            if (!this.SetShowADUsHandler(Parameter != (ushort)0))
                num = 0;
            else
                num = 1;
            return (ushort)num;
        }

        /// <summary>
        /// Only channels in ExtComm mode may be driven; other or out-of-range channels give 65535.
        /// A negative device result turns 0 into ~0, which is also 65535, so both failures look the
        /// same to the client.
        /// </summary>
        ushort SetPifAO(ushort Voltage, byte PifChn)
        {
            if ((int)PifChn >= this.Conf.Settings.PIF.Out.Channel.Length || this.Conf.Settings.PIF.Out.Channel[(int)PifChn].Mode != PifOutMode.ExtComm)
                return ushort.MaxValue;
            int num = 0;
            if (this.ImagerFG.SetPifAO(Voltage, PifChn) < 0)
                num = ~num;
            return (ushort)num;
        }

        /// <summary>
        /// Same rules as SetPifAO, applied to the digital outputs.
        /// </summary>
        ushort SetPifDO(
          [MarshalAs(UnmanagedType.U1)] bool Value, byte PifChn)
        {
            if ((int)PifChn >= this.Conf.Settings.PIF.OutDig.Channel.Length || this.Conf.Settings.PIF.OutDig.Channel[(int)PifChn].Mode != PifOutDigitalMode.ExtComm)
                return ushort.MaxValue;
            int num = 0;
            if (this.ImagerFG.SetPifDO(Value, PifChn) < 0)
                num = ~num;
            return (ushort)num;
        }

        /// <summary>
        /// Changes the current optics only when the index is in range and differs. The reply is the
        /// index of the effective optics rather than the requested one, so it shows what Effective
        /// holds at the time of the call.
        /// </summary>
        ushort SetOpticsIndex(ushort Index)
        {
            if ((uint)Index < this.Cali.Temperature.Optics.Length)
            {
                OPTICS currentOptics = this.Cali.GetOptics((int)Index);
                if (this.Conf.Settings.CurrentOptics != currentOptics)
                {
                    this.Conf.Settings.CurrentOptics = currentOptics;
                    this.ConfigChanged(true);
                }
            }
            return (ushort)this.Cali.GetOpticsIndex(this.Effective.Optics);
        }

        /// <summary>
        /// The index is checked against the ranges of the effective optics, and the reply is the
        /// index of the effective range.
        /// </summary>
        ushort SetTempRangeIndex(ushort Index)
        {
            if ((uint)Index < this.Cali.Temperature.Optics[this.Cali.GetOpticsIndex(this.Effective.Optics)].TempRanges.Length)
            {
                Range tempRange = this.Cali.GetTempRange(this.Effective.Optics, (int)Index);
                if (this.Conf.Settings.TempRange != tempRange)
                {
                    this.Conf.Settings.TempRange = tempRange;
                    this.ConfigChanged(true);
                }
            }
            return (ushort)this.Cali.GetTempRangeIndex(this.Effective.Optics, this.Effective.TempRange);
        }

        /// <summary>
        /// Raises ConfigChanged only on a real change, and returns the stored mode.
        /// </summary>
        ExtendedTempRangeMode SetExtTempRangeMode(ExtendedTempRangeMode Mode)
        {
            if (this.Conf.Main.ExtTempRangeMode != Mode)
            {
                this.Conf.Main.ExtTempRangeMode = Mode;
                this.ConfigChanged(true);
            }
            return this.Conf.Main.ExtTempRangeMode;
        }

        /// <summary>
        /// Clamps X to the clipped format maximum: with a maximum of 100, 150 becomes 100 while 40
        /// stays 40. The clamped value is stored, applied through SetClipFormatPos_Helper and
        /// returned.
        /// </summary>
        ushort SetClipFormatPosX(ushort X)
        {
            ushort length = (int)X >= this.ImagerFG.GetClippedFormatMaxPosition().X ? (ushort)this.ImagerFG.GetClippedFormatMaxPosition().X : X;
            this.Conf.Settings.ClipFormatPos.X = (int)length;
            this.SetClipFormatPos_Helper();
            return length;
        }

        ushort SetClipFormatPosY(ushort Y)
        {
            ushort length = (int)Y >= this.ImagerFG.GetClippedFormatMaxPosition().Y ? (ushort)this.ImagerFG.GetClippedFormatMaxPosition().Y : Y;
            this.Conf.Settings.ClipFormatPos.Y = (int)length;
            this.SetClipFormatPos_Helper();
            return length;
        }

        /// <summary>
        /// Applies the stored clip position to the configuration only when the format is clipped
        /// and both configurations exist; ConfigChanged(true) runs either way.
        /// </summary>
        void SetClipFormatPos_Helper()
        {
            int videoFormatIndex = this.ImagerFG.GetVideoFormatIndex(this.Conf.Settings.Videoformat);
            if (this.ImagerFG.HasClippedFormat)
            {
                VideoFormat[] videoConfig = this.ImagerFG.GetVideoConfig(videoFormatIndex);
                VideoFormat clippedVideoConfig = this.ImagerFG.GetClippedVideoConfig(videoFormatIndex);
                if (clippedVideoConfig != null && videoConfig != null && videoConfig[0] != null)
                    this.Conf.Settings.Set_ClippingFormatPosition(clippedVideoConfig, videoConfig[0], this.Conf.Settings.ClipFormatPos);
            }
            this.ConfigChanged(true);
        }
        #endregion

        #region Com port methods

        /// <summary>
        /// Disposes any earlier port, then creates a new one inside the component container with a
        /// 48000-byte write buffer. The 115200 baud default is overwritten at once by the
        /// configured rate. The port is not opened here, and Active and ActiveOld restart as false.
        /// </summary>
        void CreateComport()
        {
            SerialPort serialPort = this.serialPort;
            if (serialPort != null)
                (serialPort as IDisposable).Dispose();
            this.serialPort = new SerialPort(this.components);
            this.serialPort.BaudRate = 115200;
            this.serialPort.WriteBufferSize = 48000;
            this.serialPort.DataReceived += new SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            this.serialPort.PortName = this.Conf.ExtComm.Comport;
            this.serialPort.BaudRate = this.Conf.ExtComm.Baudrate;
            this.ActiveOld = false;
            this.Active = false;
        }

        #endregion

        #region Image Streaming

        /// <summary>
        /// Creates the web based streaming server.
        /// </summary>
        private void CreateImageStreamingServer()
        {
            // The server object is created once and reused; later calls only start or stop it.
            if (this.screenCapture == null)
            {
                this.screenCapture = ScreenCapture.Create(this.formMain, this.videoPanel, this.Conf.ExtComm.streamingConfig);
            }

            // The server is restarted only in WebServer mode with autoStart set; in any other case
            // a running server is stopped.
            if (this.Conf.ExtComm.Mode == ExternalCommunicationMode.WebServer &&
                this.Conf.ExtComm.streamingConfig.serverConfig.autoStart)
            {
                screenCapture.RestartServer();
            }
            else if (screenCapture.IsRunning)
            {
                screenCapture.StopServer();
            }
        }

        #endregion

        #region Disposer
        /// <summary>
        /// With disposing true, managed cleanup runs, and the finally block still calls
        /// base.Dispose(true) even though the try returns. From the finalizer, only
        /// ReleaseResources runs before base.Dispose(false).
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.ReleaseResources();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Disposes the component container, which holds the timer and the serial port, then
        /// releases the native resources. It then suppresses finalization, so ReleaseResources does
        /// not run a second time from the finalizer.
        /// </summary>
        void DisposeManaged()
        {
            if (this.components != null)
                this.components.Dispose();
            // Not from the finalizer: at exit the channel's listener may be finalized first.
            if (this.ipcServer != null)
                this.ipcServer.Stop();
            this.ReleaseResources();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes an open serial port, posts 1283 to the hook window, closes all mappings and
        /// queues, then stops a running streaming server.
        /// </summary>
        void ReleaseResources()
        {

            if (this.serialPort.IsOpen)
                this.serialPort.Close();
            this.CloseFileMapping(true);
            if (this.screenCapture != null && this.screenCapture.IsRunning)
            {
                screenCapture.StopServer();
            }
        }
        #endregion
        #region Component Designer generated code

        /// <summary>
        /// The timer is enabled here, so ticks start as soon as the form's message loop runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FormIPC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 44);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormIPC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormIPC";
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// SerialPort raises DataReceived on a worker thread, so the work is handed to the UI
        /// thread with BeginInvoke and code 1. Any exception there, for example when the form has
        /// no window handle yet, is swallowed.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                this.BeginInvoke((Delegate)new FormIPC.DataReceived(this.OnDataReceived), (object[])new object[1]
                {
          (object) 1
                });
            }
            catch (Exception)
            {
            }
        }

        public delegate void COMStateEventHandler(object sender, string Comport, Miralor.Utils.ConnectionState State);

        public delegate int CommandEventHandler(int command);

        public delegate void ConfigChangedEventHandler(object sender, [MarshalAs(UnmanagedType.U1)] bool selfNotification, [MarshalAs(UnmanagedType.U1)] bool checkRebuiltFG);

        /// <summary>
        /// Signature that serialPort_DataReceived uses with BeginInvoke, always passing code 1.
        /// </summary>
        public delegate void DataReceived(int code);

        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool EmbeddedEventHandler(
          [MarshalAs(UnmanagedType.U1)] bool embedded,
          [MarshalAs(UnmanagedType.U1)] bool option);

        public delegate void ErrorEventHandler(object sender, string Comport, string Message);

        public delegate void EventHandler();

        public enum FileCommand
        {
            None,
            Snapshot,
            Record,
            Stop,
            Play,
            Pause,
            ScreenShot,
        }

        public delegate void IPCStateEventHandler(object sender, Miralor.Utils.ConnectionState State);

        public enum LayoutCommand
        {
            None,
            SetStandard,
            LoadCurrent,
            SaveCurrent,
        }

        public delegate void MeasureAreaLocationChangedEventHandler(
          object sender,
          int index,
          System.Drawing.Point NewLocation);

        public delegate int NewCurrentPositionEventHandler(int CurPos);

        public delegate void OnDebugTextEventHandler2(
          string str,
          [MarshalAs(UnmanagedType.U1)] bool DeleteOldText);

        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool RenewFlagEventHandler();

        public delegate TFlagState SetFlagEventHandler(TFlagState fs);

        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool SetShowADUsEventHandler(
          [MarshalAs(UnmanagedType.U1)] bool value);

        /// <summary>
        /// Its result is what SendFileOpenPath and the other name receivers return to the client.
        /// </summary>
        public delegate int StringEventHandler(string text);

        public delegate void WebserverStateEventHandler(object sender, Miralor.Utils.ConnectionState state);

        public delegate void WindowPosEventHandler(ConfigFile.Rect Pos);
    }
}
