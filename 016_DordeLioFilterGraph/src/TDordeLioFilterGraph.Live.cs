using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DordeLio.FastWebserver;
using Device = DordeLio.ImagerDevice.Device;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Construction and the live path. The engine's callbacks are registered once; while a preview
    /// or capture graph runs, a frame thread takes each camera frame from the engine and hands it
    /// back for processing (which raises the flag, range, area, spot, alarm and snapshot
    /// callbacks), raises OnIPCFrame and paints the colour image into the video panel, in place
    /// of the DirectShow renderer.
    /// </summary>
    public unsafe partial class TDordeLioFilterGraph : IDisposable
    {
        private volatile Thread frameThread;
        private readonly object deviceFrameLock = new object();
        private readonly AutoResetEvent deviceFrameReady = new AutoResetEvent(false);
        private byte[] deviceFrame;
        private int deviceFrameBytes;
        private FrameMetadata2 deviceFrameMetadata;
        private bool deviceFrameHasMetadata;

        public TDordeLioFilterGraph()
            : this(null)
        {
        }

        /// <param name="VideoPanel">The control the live image is painted into (video window 0).</param>
        public TDordeLioFilterGraph(Control VideoPanel)
        {
            Parent = VideoPanel;
            Img = new Device();
            currentSnapshot = new DordeLio.FastSnapshot.Snapshot();
            currentWebserver = new Webserver(1f, 1f);
            currentFastCaptureRecording = new DordeLio.FastCapture.FastCaptureRecording();
            NewProcessedFrameCounter = new int[4];
            DummyFrameCounter = new int[4];
            VideoSize = new Size[4];
            fKeepAspectRatio = new bool[4];
            fWidenNarrowFormats = new bool[4];
            LastFrame = new FrameInfo[4];
            fLinescannerConfig = new LinescannerConfig();
            _GUID rgb32 = new _GUID();
            GrabberColor = new SampleGrabberColor[] { new SampleGrabberColor(null, rm, rgb32), new SampleGrabberColor(null, rm, rgb32) };
            VWHandles = new HWND__*[4];
            if (VideoPanel != null)
            {
                VWHandles[0] = (HWND__*)VideoPanel.Handle.ToPointer();
                VideoSize[0] = VideoPanel.ClientSize;
                VideoPanel.Paint += new PaintEventHandler(VideoPanel_Paint);
            }
            InitGraph();
            ImgProc = RegisterCallbacks() >= 0;
            Img.OnNewFrame += new DordeLio.Ethernet.Imager.OnNewFrameEventHandler(EthernetDev_OnNewFrame);
            Img.OnConnected += new EventHandler(raise_OnEthernetDeviceConnected);
            Img.OnBroken += new EventHandler(raise_OnEthernetDeviceBroken);
            Img.OnReconnectState += new DordeLio.Ethernet.ReconnectThread.OnReconnectStateEventHandler(EthernetDev_OnReconnectState);
        }

        /// <summary>Hands the Callback_* methods to the engine; the delegate fields keep them alive.</summary>
        private int RegisterCallbacks()
        {
            DelegateOnFlagState = new delOnFlagState(Callback_OnFlagState);
            DelegateOnError = new delOnError(Callback_OnError);
            DelegateOnBusy = new delOnBusy(Callback_OnBusy);
            DelegateOnWriteDiffImageReady = new delOnWriteDiffImageReady(Callback_OnWriteDiffImageReady);
            DelegateOnAutoSkim = new delOnAutoSkim(Callback_OnAutoSkim);
            DelegateOnAutoSkimOperation = new delOnAutoSkimOperation(Callback_OnAutoSkimOperation);
            DelegateOnLinescanningStopped = new delOnLinescanningStopped(Callback_OnLinescanningStopped);
            DelegateOnLinescanningStarted = new delOnLinescanningStarted(Callback_OnLinescanningStarted);
            DelegateOnLinescanningTime = new delOnLinescanningTime(Callback_OnLinescanningTime);
            DelegateOnTempRangeChanged = new delOnTempRangeChanged(Callback_OnTempRangeChanged);
            DelegateOnFrameNumberReset = new delOnFrameNumberReset(Callback_OnFrameNumberReset);
            DelegateOnTempPickerEx = new OnTempPickerExEventHandler(Callback_OnTempPickerEx);
            DelegateOnHotspot = new OnSpotMoveEventHandler(Callback_OnHotspot);
            DelegateOnColdspot = new OnSpotMoveEventHandler(Callback_OnColdspot);
            DelegateOnAlarm = new OnAlarmEventHandler(Callback_OnAlarm);
            DelegateOnTrigger = new OnTriggerEventHandler(Callback_OnTrigger);
            DelegateOnSnapshot = new OnSnapshotEventHandler(Engine_OnSnapshot);
            DelegateOnReadCaliDataFromDeviceProgress = new OnReadCaliDataFromDeviceProgressEventHandler(Callback_OnReadCaliDataFromDeviceProgress);
            DelegateOnPIFAI = new OnPIFInEventHandler(Callback_OnPIFAI);
            DelegateOnPIFDI = new OnPIFInEventHandler(Callback_OnPIFDI);
            DelegateOnDeviceKey = new OnDeviceKeyEventHandler(Callback_OnDeviceKey);
            DelegateOnNotifyQuality = new delOnNotifyQuality(GPS_OnNotifyQuality);
            DelegateOnDebugText = new OnDebugTextEventHandler(Callback_OnDebugText);
            DelegateOnEnergyTable = new OnEnergyTableEventHandler(Callback_OnEnergyTable);
            DelegateOnPrimaryTable = new OnPrimaryTableEventHandler(Callback_OnPrimaryTable);
            DelegateOnNormTable = new OnPrimaryTableEventHandler(Callback_OnNormTable);
            DelegateOnPrimaryNormalizedTable = new OnPrimaryTableEventHandler(Callback_OnPrimaryNormalizedTable);
            DelegateOnSamplePointTable = new OnSamplePointTableEventHandler(Callback_OnSamplePointTable);
            DelegateOnNewNMEAString = new OnStringEventHandler(Callback_OnNewNMEAString);
            DelegateOnNormtableFileNotFound = new OnStringEventHandler(Callback_OnNormtableFileNotFound);
            DelegateOnFirstPlayMetadata = new OnEventHandler(Callback_OnFirstPlayMetadata);
            DelegateOnTemperatureModeChanged = new OnTemperatureModeChangedEventHandler(CallBack_OnTemperatureModeChanged);
            DelegateOnAreas = new OnAreasEventHandler(raise_OnAreas);
            DelegateOnFrameInit = new delOnFrameInit[] { IP_OnFrameInit_Energy, IP_OnFrameInit_Temp, IP_OnFrameInit_Color };

            ImgProcConfig cfg = new ImgProcConfig();
            cfg.OnFlagState = Marshal.GetFunctionPointerForDelegate(DelegateOnFlagState);
            cfg.OnError = Marshal.GetFunctionPointerForDelegate(DelegateOnError);
            cfg.OnBusy = Marshal.GetFunctionPointerForDelegate(DelegateOnBusy);
            cfg.OnWriteDiffImageReady = Marshal.GetFunctionPointerForDelegate(DelegateOnWriteDiffImageReady);
            cfg.OnAutoSkim = Marshal.GetFunctionPointerForDelegate(DelegateOnAutoSkim);
            cfg.OnAutoSkimOperation = Marshal.GetFunctionPointerForDelegate(DelegateOnAutoSkimOperation);
            cfg.OnLinescanningStopped = Marshal.GetFunctionPointerForDelegate(DelegateOnLinescanningStopped);
            cfg.OnLinescanningStarted = Marshal.GetFunctionPointerForDelegate(DelegateOnLinescanningStarted);
            cfg.OnLinescanningTime = Marshal.GetFunctionPointerForDelegate(DelegateOnLinescanningTime);
            cfg.OnTempRangeChanged = Marshal.GetFunctionPointerForDelegate(DelegateOnTempRangeChanged);
            cfg.OnFrameNumberReset = Marshal.GetFunctionPointerForDelegate(DelegateOnFrameNumberReset);
            cfg.OnTempPickerEx = Marshal.GetFunctionPointerForDelegate(DelegateOnTempPickerEx);
            cfg.OnHotspot = Marshal.GetFunctionPointerForDelegate(DelegateOnHotspot);
            cfg.OnColdspot = Marshal.GetFunctionPointerForDelegate(DelegateOnColdspot);
            cfg.OnAlarm = Marshal.GetFunctionPointerForDelegate(DelegateOnAlarm);
            cfg.OnTrigger = Marshal.GetFunctionPointerForDelegate(DelegateOnTrigger);
            cfg.OnSnapshot = Marshal.GetFunctionPointerForDelegate(DelegateOnSnapshot);
            cfg.OnReadCaliDataFromDeviceProgress = Marshal.GetFunctionPointerForDelegate(DelegateOnReadCaliDataFromDeviceProgress);
            cfg.OnPIFAI = Marshal.GetFunctionPointerForDelegate(DelegateOnPIFAI);
            cfg.OnPIFDI = Marshal.GetFunctionPointerForDelegate(DelegateOnPIFDI);
            cfg.OnDeviceKey = Marshal.GetFunctionPointerForDelegate(DelegateOnDeviceKey);
            cfg.OnNotifyQuality = Marshal.GetFunctionPointerForDelegate(DelegateOnNotifyQuality);
            cfg.OnDebugText = Marshal.GetFunctionPointerForDelegate(DelegateOnDebugText);
            cfg.OnEnergyTable = Marshal.GetFunctionPointerForDelegate(DelegateOnEnergyTable);
            cfg.OnPrimaryTable = Marshal.GetFunctionPointerForDelegate(DelegateOnPrimaryTable);
            cfg.OnNormTable = Marshal.GetFunctionPointerForDelegate(DelegateOnNormTable);
            cfg.OnPrimaryNormalizedTable = Marshal.GetFunctionPointerForDelegate(DelegateOnPrimaryNormalizedTable);
            cfg.OnSamplePointTable = Marshal.GetFunctionPointerForDelegate(DelegateOnSamplePointTable);
            cfg.OnNewNMEAString = Marshal.GetFunctionPointerForDelegate(DelegateOnNewNMEAString);
            cfg.OnNormtableFileNotFound = Marshal.GetFunctionPointerForDelegate(DelegateOnNormtableFileNotFound);
            cfg.OnFirstPlayMetadata = Marshal.GetFunctionPointerForDelegate(DelegateOnFirstPlayMetadata);
            cfg.OnTemperatureModeChanged = Marshal.GetFunctionPointerForDelegate(DelegateOnTemperatureModeChanged);
            cfg.OnAreas = Marshal.GetFunctionPointerForDelegate(DelegateOnAreas);
            cfg.OnFrameInitEnergy = Marshal.GetFunctionPointerForDelegate(DelegateOnFrameInit[0]);
            cfg.OnFrameInitTemp = Marshal.GetFunctionPointerForDelegate(DelegateOnFrameInit[1]);
            cfg.OnFrameInitColor = Marshal.GetFunctionPointerForDelegate(DelegateOnFrameInit[2]);
            FrameConfig config;
            void* buffer;
            return Device.ConfigImageProcessing(0, &cfg, &config, &buffer);
        }

        /// <summary>Selects the chosen format in the engine, restarts its processing and starts the frame thread.</summary>
        private void StartFrameLoop()
        {
            if (frameThread != null || !ImgProc)
                return;
            // A played or shown file has brought its own format.
            VideoFormat format = (fMode == FGMode.Play || fMode == FGMode.Show) ? null : DeviceFrameFormat();
            if (format != null)
            {
                VideoConfig vc = new VideoConfig { W = format.W, H = format.H, FR = format.FR };
                int read;
                Device.GetVideoConfig(0, &vc, null, 0, &read);
                // The frame time in 100 ns units, which DeviceFramerate reads.
                *(long*)((byte*)FGunm + 2136) = (long)(1e7 / format.FR);
            }
            Device.InitImageProcessing(0);
            Thread thread = new Thread(new ThreadStart(FrameLoop));
            thread.IsBackground = true;
            thread.Name = "ImagerFrames";
            frameThread = thread;
            thread.Start();
            ConnectDevice(true);
        }

        /// <summary>
        /// The frame thread ends after its current frame. The wait is bounded, so that a handler
        /// waiting for the stopping thread (Control.Invoke) holds things up for a second at most.
        /// </summary>
        private void StopFrameLoop()
        {
            Thread thread = frameThread;
            if (thread == null)
                return;
            frameThread = null;
            ConnectDevice(false);
            if (thread != Thread.CurrentThread)
                thread.Join(1000);
        }

        /// <summary>The size of the frames of the chosen device: its video format, or what the remote or merged device sends.</summary>
        private VideoFormat DeviceFrameFormat()
        {
            if (fDevType == DevType.Remote && RemoteDev != null)
                return new VideoFormat(RemoteDev.ThreadData.FrameWidth, RemoteDev.ThreadData.FrameHeight, RemoteDev.Framerate);
            if (fDevType == DevType.Merged && Merger != null)
                return new VideoFormat(Merger.FrameWidth, Merger.FrameHeight, Merger.Framerate);
            return Img.GetCurrentVideoFormat();
        }

        /// <summary>Starts or stops the frames of an Ethernet, remote or merged device; a local one needs nothing.</summary>
        private void ConnectDevice(bool connect)
        {
            switch (fDevType)
            {
                case DevType.Ethernet:
                    if (connect)
                        Img.ConnectEthernetImager();
                    else
                        Img.DisconnectEthernetImager();
                    break;
                case DevType.Remote:
                    if (connect)
                        StartRemoteConnections();
                    else
                        StopRemoteConnections();
                    break;
                case DevType.Merged:
                    if (connect)
                        StartMerger();
                    else
                        StopMerger();
                    break;
            }
        }

        /// <summary>
        /// Keeps the newest frame an Ethernet, remote or merged device delivered (pixels first, then
        /// anything else), with its metadata when there is any, for the frame thread.
        /// </summary>
        private void PutDeviceFrame(void* data, int bytes, FrameMetadata2* md)
        {
            if (frameThread == null || fDevType == DevType.Local || data == null || bytes <= 0)
                return;
            lock (deviceFrameLock)
            {
                if (deviceFrame == null || deviceFrame.Length < bytes)
                    deviceFrame = new byte[bytes];
                fixed (byte* p = deviceFrame)
                    Buffer.MemoryCopy(data, p, deviceFrame.Length, bytes);
                deviceFrameBytes = bytes;
                deviceFrameHasMetadata = md != null;
                if (md != null)
                    deviceFrameMetadata = *md;
            }
            deviceFrameReady.Set();
        }

        /// <summary>
        /// Waits for the next frame of the device and hands it to the engine when it holds the
        /// frame size; 1 when none came in time.
        /// </summary>
        private int TakeDeviceFrame(short* raw, int count)
        {
            if (!deviceFrameReady.WaitOne(200))
                return 1;
            lock (deviceFrameLock)
            {
                if (deviceFrameBytes < count * 2)
                    return 1;
                fixed (byte* p = deviceFrame)
                    Buffer.MemoryCopy(p, raw, count * 2, count * 2);
                FrameMetadata2 md = deviceFrameMetadata;
                return Device.NewFrameEx(0, (NewFrameBuffer*)raw, deviceFrameHasMetadata ? &md : null) >= 0 ? 0 : 1;
            }
        }

        private int EthernetDev_OnNewFrame(object Sender, short[] Data)
        {
            fixed (short* p = Data)
                PutDeviceFrame(p, Data.Length * 2, null);
            return 0;
        }

        /// <summary>The reconnection goes on searching while the main program waits for it.</summary>
        private bool EthernetDev_OnReconnectState(DordeLio.Ethernet.ReconnectState state)
        {
            raise_OnEthernetDeviceReconnectState(state);
            return fWaitForEthernetReconnection;
        }

        /// <summary>
        /// One pass per camera frame (or replayed frame): the engine processes it, the metadata and
        /// the colour image are taken over, the IPC frame goes out and the video panel repaints.
        /// </summary>
        private void FrameLoop()
        {
            FrameConfig config;
            int width = 0, height = 0, count = 0;
            short[] raw = null;
            float[] temps = null;
            byte* md = stackalloc byte[sizeof(global::SnapshotMetadata)];
            DateTime start = DateTime.Now;
            while (frameThread == Thread.CurrentThread)
            {
                // A replay may bring another frame size.
                Device.GetConfig(0, IPDataType.ipdtData, &config);
                if (config.Width * config.Height != count)
                {
                    width = config.Width;
                    height = config.Height;
                    count = width * height;
                    raw = new short[count];
                    temps = new float[count];
                }
                fixed (short* pRaw = raw)
                {
                    // A played or shown file brings its frames, a local imager's frames come from the
                    // engine, other devices deliver theirs.
                    FrameMetadata2 played;
                    bool file = fMode == FGMode.Play || fMode == FGMode.Show;
                    bool local = fDevType == DevType.Local;
                    int hr = file ? ReadFileFrame(pRaw, count, &played) : local ? Device.GetCurrentBuffer(0, IPDataType.ipdtData, count * 2, pRaw) : TakeDeviceFrame(pRaw, count);
                    if (hr < 0)
                        Thread.Sleep(1);
                    if (hr != 0)
                        continue;
                    if (file)
                        Device.NewFrameEx(0, (NewFrameBuffer*)pRaw, &played);
                    else if (local)
                        Device.NewFrame(0, (NewFrameBuffer*)pRaw);
                    if (fMode == FGMode.Capture)
                        WriteCapturedFrame(pRaw, count);
                    NewFrameCounter++;
                    NewProcessedFrameCounter[0]++;
                    Device.GetMetadata(0, md);
                    metadata = new SnapshotMetadata((global::SnapshotMetadata*)md);

                    Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppRgb);
                    BitmapData bd = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                    Device.GetCurrentBuffer(0, IPDataType.ipdtColor, bd.Stride * height, (void*)bd.Scan0);
                    if (IPCframemode == IPCFrameMode.Colors)
                        raise_OnIPCFrame(0, 0, (FrameBuffer*)bd.Scan0);
                    FeedWebserver(bd, width, height);
                    bmp.UnlockBits(bd);
                    // A shown snapshot keeps its own image.
                    if (fMode == FGMode.Show && fShowImage != null)
                    {
                        bmp.Dispose();
                        bmp = new Bitmap(fShowImage);
                    }
                    Bitmap old;
                    lock (GrabberColor)
                    {
                        old = GrabberColor[0].SingleBuffer;
                        GrabberColor[0].SingleBuffer = bmp;
                    }
                    if (old != null)
                        old.Dispose();

                    if (IPCframemode == IPCFrameMode.ADUs)
                        raise_OnIPCFrame(0, 0, (FrameBuffer*)pRaw);
                    else if (IPCframemode == IPCFrameMode.Temps)
                        fixed (float* pTemps = temps)
                        {
                            Device.GetCurrentBuffer(0, IPDataType.ipdtTemperature, count * 4, pTemps);
                            raise_OnIPCFrame(0, 0, (FrameBuffer*)pTemps);
                        }
                }
                LastFrame[0].CountDev = (int)metadata.CounterHW;
                LastFrame[0].CountDisp = NewProcessedFrameCounter[0];
                LastFrame[0].Time = DateTime.Now;
                LastFrame[0].TimeSinceStart = LastFrame[0].Time - start;
                LastFrame[0].FramerateDevice = metadata.DeviceFramerate;
                Control panel = Parent;
                if (panel != null && panel.IsHandleCreated)
                    panel.BeginInvoke(new MethodInvoker(panel.Invalidate));
            }
        }

        private Bitmap webserverOverlay;
        private Size webserverFrame;

        /// <summary>
        /// The web server's IR-with-overlay stream: the colour frame, placed at the video rectangle
        /// of window 0 in an overlay of the panel's size that holds there the overlay the canvas
        /// handed over last (the transparent colour where nothing is drawn). The frame size is
        /// announced when the stream starts or the size changes.
        /// </summary>
        private void FeedWebserver(BitmapData bd, int width, int height)
        {
            Webserver server = currentWebserver;
            if (server.currentScreenCaptureMode != Webserver.ScreenCaptureMode.ImagerandOverlay)
            {
                webserverFrame = Size.Empty;
                return;
            }
            if (webserverFrame.Width != width || webserverFrame.Height != height)
            {
                webserverFrame = new Size(width, height);
                server.NewImagerFrameConfig(width, height, 32);
            }
            Size panel = VideoSize[0];
            if (panel.Width <= 0 || panel.Height <= 0)
                panel = webserverFrame;
            if (webserverOverlay == null || webserverOverlay.Size != panel)
                webserverOverlay = new Bitmap(panel.Width, panel.Height, PixelFormat.Format32bppArgb);
            Rectangle r = VideoSize[0].Width > 0 ? GetVideoRect(0) : new Rectangle(Point.Empty, panel);
            using (Graphics g = Graphics.FromImage(webserverOverlay))
            {
                g.Clear(fTransparentColor[0]);
                lock (fOverlay)
                    if (fDrawing[0] && fOverlay[0] != null)
                        g.DrawImage(fOverlay[0], r);
            }
            server.NewImagerFrameandOverlay((byte*)bd.Scan0, bd.Stride, webserverOverlay, new int[] { r.X, r.Y, r.Width, r.Height, width, height, 0 });
            server.OverlayBmpExchangeReady(fTransparentColor[0]);
        }

        /// <summary>
        /// The engine's snapshot goes to currentSnapshot (Callback_OnSnapshot); one it kept is handed
        /// to the main application with the frame's metadata, as the request asked for.
        /// </summary>
        private void Engine_OnSnapshot(ushort ImgIndex, SnapshotBuffer* buffer)
        {
            Callback_OnSnapshot(ImgIndex, buffer);
            Bitmap image = currentSnapshot.Image;
            if (image == null || currentSnapshot.Timestamp != buffer->header.timestamp)
                return;
            SnapshotData data = new SnapshotData();
            data.ColorBmp = new Bitmap(fMode == FGMode.Show && fShowImage != null ? fShowImage : image);
            data.Timestamp = buffer->header.timestamp;
            data.ObtainSnapshot = ObtainSnapshotDataOfPendingSnapshot ?? new ObtainSnapshotData();
            ObtainSnapshotDataOfPendingSnapshot = null;
            data.FileSnapshot = data.ObtainSnapshot.Mode == ObtainSnapshotData.SnapshotMode.SaveToFile
                || data.ObtainSnapshot.Mode == ObtainSnapshotData.SnapshotMode.SaveToFilefromMeasureArea;
            // The temperatures of the frame, in 1/10 degree plus 1000.
            data.TempBuf = new TempBuffer(buffer->header.width, buffer->header.height);
            float[] temps = new float[data.TempBuf.Size];
            fixed (float* pTemps = temps)
                Device.GetCurrentBuffer(0, IPDataType.ipdtTemperature, temps.Length * 4, pTemps);
            for (int i = 0; i < temps.Length; i++)
                data.TempBuf.Temps[i] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(temps[i] * 10 + 1000)));
            data.VideoIndex = buffer->header.colortable;
            SnapshotMetadata md = metadata ?? new SnapshotMetadata();
            data.FlagState = (TFlagState)md.FlagState;
            data.TempFlag = (md.TempFlag - 1000) / 10f;
            data.TempBox = (md.TempBox - 1000) / 10f;
            data.TempChip = (md.TempChip - 1000) / 10f;
            data.TempOptics = (md.TempOptics - 1000) / 10f;
            data.CounterHW = md.CounterHW;
            data.PIFIn = md.PIFAI ?? new ushort[0];
            raise_OnSnapshot(ImgIndex, data);
        }

        /// <summary>
        /// Paints the zoomed part of the last colour image into the video rectangle of the panel,
        /// and over it the same part of the overlay the canvas handed over last (SetCurrentDC).
        /// </summary>
        private void VideoPanel_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = GetVideoRect(0);
            RectangleF z = fVideoZoom[0];
            lock (GrabberColor)
            {
                Bitmap bmp = GrabberColor[0].SingleBuffer;
                if (bmp == null)
                    return;
                e.Graphics.DrawImage(bmp, rect, new RectangleF(z.X * bmp.Width, z.Y * bmp.Height, z.Width * bmp.Width, z.Height * bmp.Height), GraphicsUnit.Pixel);
            }
            Bitmap overlay = fOverlay[0];
            lock (fOverlay)
                if (fDrawing[0] && overlay != null)
                    e.Graphics.DrawImage(overlay, rect, new RectangleF(z.X * overlay.Width, z.Y * overlay.Height, z.Width * overlay.Width, z.Height * overlay.Height), GraphicsUnit.Pixel);
        }
    }
}
