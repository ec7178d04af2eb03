using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using DordeLio.Merger;
using Device = DordeLio.ImagerDevice.Device;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// The members the imager program (018) calls: graph lifecycle, playback position, video
    /// window settings, recording metadata and the wrappers over the engine.
    /// </summary>
    public unsafe partial class TDordeLioFilterGraph : IDisposable
    {
        private int fCurrentPosition;
        /// <summary>
        /// These per-video arrays hold four entries, so VideoIndex must be 0..3.
        /// </summary>
        private bool[] fDrawing = new bool[4];
        private bool[] fCurrentDC = new bool[4];
        private Color[] fTransparentColor = new Color[4];
        // The two overlay device contexts per video (memory DCs), made on the first request.
        private IntPtr[,] fOverlayDC = new IntPtr[4, 2];
        private Bitmap[] fOverlay = new Bitmap[4];
        private int[] fDisplayCount = new int[4];
        private DateTime[] fDisplayCountTime = new DateTime[4];
        private double[] fFramerateDisplay = new double[4];
        /// <summary>
        /// Every video starts unzoomed, showing the full image.
        /// </summary>
        private RectangleF[] fVideoZoom = { new RectangleF(0, 0, 1, 1), new RectangleF(0, 0, 1, 1), new RectangleF(0, 0, 1, 1), new RectangleF(0, 0, 1, 1) };
        /// <summary>
        /// The index passed to EnableMiralorFilterSharedTime must be below 30.
        /// </summary>
        private bool[] fFilterSharedTime = new bool[30];
        private TemperatureCalcParams fTemperatureCalcParams;

        #region lifecycle
        /// <summary>Creates the graph data block once and starts with no graph built.</summary>
        public bool InitGraph()
        {
            // The block is allocated only once; a repeated InitGraph keeps it and just resets the
            // modes.
            if (FGunm == null)
            {
                FGunm = (TFilterGraph_unmanaged*)Module1.@new((uint)sizeof(TFilterGraph_unmanaged));
                // The fusion pointer refers to storage inside the same block, so it stays valid
                // only as long as the block does and must be restored whenever the block is
                // cleared.
                FGunm->fusion = &FGunm->fusion0;
            }
            fMode = FGMode.None;
            fBuiltMode = FGMode.None;
            return true;
        }

        /// <summary>Tears the graph down and clears its data block; the block itself is freed on Dispose.</summary>
        public void FreeGraph()
        {
            // TearDownGraph runs first, while the block still holds the graph's state; zeroing
            // before it would leave the teardown nothing to release.
            if (fBuiltMode != FGMode.None)
                TearDownGraph();
            if (FGunm != null)
            {
                byte* p = (byte*)FGunm;
                for (int i = 0; i < sizeof(TFilterGraph_unmanaged); i++)
                    p[i] = 0;
                // Zeroing the block also cleared the fusion pointer, which points into the block
                // itself; it has to be set again here or the next use of fusion after FreeGraph
                // would read through a null pointer.
                FGunm->fusion = &FGunm->fusion0;
            }
        }

        public void FreeCapFilters()
        {
            if (Img != null)
                Img.ReleaseDevice();
            // The flag is cleared even when there is no device to release.
            fCapFilters = false;
        }

        public bool MakeBuilder(int FiltergraphIndex)
        {
            // This only reports whether the graph data block exists.
            return FGunm != null;
        }

        /// <summary>Creates (or empties) the capture file before recording.</summary>
        public bool AllocCaptureFile()
        {
            string file = CaptureFile;
            if (string.IsNullOrEmpty(file))
                return false;
            // File.Create truncates an existing file to zero length, and Dispose releases the
            // handle right away. An invalid path throws instead of returning false.
            File.Create(file).Dispose();
            fRecFileSize = 0;
            return true;
        }

        /// <summary>A new capture file starts a new recording: its size counts from zero.</summary>
        public void SetCaptureFileName()
        {
            fRecFileSize = 0;
        }

        /// <summary>Repeats the last frame through the engine while the merged device is not ready.</summary>
        public void DeliverDummyFrame()
        {
            // The counter is raised before the frame is repeated.
            if (DummyFrameCounter != null)
                DummyFrameCounter[0]++;
            RepeatFrame();
        }

        /// <summary>
        /// Stops merging; the merger stays hooked (PreInitMerger), so that its merged frames still
        /// drain while its dialog previews them.
        /// </summary>
        public void FreeMerger()
        {
            StopMerger();
        }

        /// <summary>Sets display and recording reduction and the PIF channels to record, then builds the capture graph.</summary>
        public bool BuildCaptureGraph(bool Radiometric, bool IsGPS, Reducing DisplayReducing, Reducing RecordingReducing, MemoryStream ConfigStream, ushort PifAICount, ushort PifDICount)
        {
            SetDisplayReducing(0, 0, DisplayReducing);
            ConfigFrameReduce(2, 0, RecordingReducing);
            // A recording frame rate of 0 stands for no recording reduction.
            fRecordingFramerate = RecordingReducing.Mode == ReduceMode.Off ? 0 : RecordingReducing.Framerate;
            // The config bytes are copied into a stream of its own, positioned at 0, so the caller
            // may reuse or dispose theirs.
            fCaptureLayout = ConfigStream != null ? new MemoryStream(ConfigStream.ToArray()) : null;
            FastCapture_PIFAICount = PifAICount;
            FastCapture_PIFDICount = PifDICount;
            return BuildGraph(FGMode.Capture);
        }

        public bool StartCapture()
        {
            // Environment.TickCount is in milliseconds and wraps after about 24.9 days of uptime.
            lCapStartTime = Environment.TickCount;
            return StartGraph(FGMode.Capture);
        }

        /// <summary>Starts the built play graph, or resumes a paused one.</summary>
        public bool StartPlay()
        {
            // A graph already in play mode is only unpaused, not started again.
            if (fMode == FGMode.Play)
            {
                fPaused = false;
                return true;
            }
            return StartGraph(FGMode.Play);
        }

        /// <summary>Pauses on the frame shown last; at the end the position stays there.</summary>
        public bool PausePlay()
        {
            if (fMode != FGMode.Play)
                return false;
            lock (fFileLock)
            {
                // While playing, the position names the next frame, so one step back makes it name
                // the frame on screen. Position 0 has no earlier frame, and at the end the
                // position stays put. The fPaused check keeps a second pause from stepping back
                // again.
                if (!fPaused && fCurrentPosition > 0 && fCurrentPosition < fStopPosition)
                    fCurrentPosition--;
                fPaused = true;
            }
            return true;
        }

        /// <summary>
        /// Frame position in the played file (or the replayed raw file), kept within 0 ..
        /// StopPosition: while playing the next frame, while paused the one shown.
        /// </summary>
        public int CurrentPosition
        {
            get
            {
                long pos = 0;
                // The raw replay position is a time in the same units as RawFrameTime, so the
                // division gives a frame index. Example: a position of 2000000 with a RawFrameTime
                // of 400000 is frame 5. If the device call fails, the stored position is used.
                if (IsRawFileReplaying && Device.RawFileGetCurrentPosition(0, &pos) >= 0)
                    return (int)(pos / RawFrameTime);
                return fCurrentPosition;
            }
            set
            {
                if (IsRawFileReplaying)
                {
                    // For raw replay the position goes to the device as a time, clamped only at 0.
                    // The long cast makes the multiplication 64-bit so large frame numbers do not
                    // overflow.
                    Device.RawFileSetCurrentPosition(0, (long)Math.Max(0, value) * RawFrameTime);
                    return;
                }
                lock (fFileLock)
                {
                    // Clamped to 0 .. StopPosition and flagged for seeking under the same lock
                    // PausePlay uses, so the position and the seek flag change together.
                    fCurrentPosition = Math.Max(0, Math.Min(value, StopPosition));
                    fPlaySeek = true;
                }
            }
        }

        public int StopPosition { get { return (int)(IsRawFileReplaying ? Duration / RawFrameTime : fStopPosition); } }

        /// <summary>Length of the played (or replayed raw) file in 100 ns units.</summary>
        public long Duration
        {
            get
            {
                long duration = 0;
                if (IsRawFileReplaying && Device.RawFileGetDuration(0, &duration) >= 0)
                    return duration;
                return fDuration;
            }
        }
        #endregion

        #region video window
        public IntPtr GetVWHandle(int Index)
        {
            // A null handle list or an index past its end gives IntPtr.Zero.
            return (VWHandles == null || Index >= VWHandles.Length) ? IntPtr.Zero : (IntPtr)VWHandles[Index];
        }

        /// <summary>
        /// The two overlay device contexts of a video: the canvas copies its drawing into one and
        /// names it with SetCurrentDC; the paint of the video panel lays that one over the image.
        /// </summary>
        public IntPtr GetHDC0(int VideoIndex) { return GetOverlayDC(VideoIndex, 0); }
        public IntPtr GetHDC1(int VideoIndex) { return GetOverlayDC(VideoIndex, 1); }

        private IntPtr GetOverlayDC(int VideoIndex, int Index)
        {
            // Each DC is made on its first request and then reused for that video and slot.
            if (fOverlayDC[VideoIndex, Index] == IntPtr.Zero)
                fOverlayDC[VideoIndex, Index] = global::Module1.CreateCompatibleDC(IntPtr.Zero);
            return fOverlayDC[VideoIndex, Index];
        }
        /// <summary>
        /// The canvas names the overlay DC it has just filled: the overlay is taken over with its
        /// transparent colour made transparent, for the paint of the video panel.
        /// </summary>
        public void SetCurrentDC(int VideoIndex, bool second)
        {
            fCurrentDC[VideoIndex] = second;
            Bitmap dc = global::Module1.GetDCBitmap(fOverlayDC[VideoIndex, second ? 1 : 0]);
            Size size = get_ResolutionForRenderingIR(VideoIndex);
            Bitmap overlay = null;
            // Without a DC bitmap or a known rendering size, the overlay becomes null, which
            // clears it for that video.
            if (dc != null && size.Width > 0 && size.Height > 0)
            {
                // Crops the DC bitmap to the IR rendering size. Clone throws if that size is
                // larger than the bitmap. The 32 bpp ARGB format gives MakeTransparent an alpha
                // channel to clear.
                overlay = dc.Clone(new Rectangle(Point.Empty, size), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // Alpha is forced to 255 so the colour matches opaque overlay pixels whatever
                // alpha the stored transparent colour carries.
                overlay.MakeTransparent(Color.FromArgb(255, fTransparentColor[VideoIndex]));
            }
            Bitmap old = fOverlay[VideoIndex];
            // Only the swap is locked. Readers taking the same lock get either the old or the new
            // bitmap, and the old one is disposed after it has been taken out.
            lock (fOverlay)
                fOverlay[VideoIndex] = overlay;
            if (old != null)
                old.Dispose();
        }
        public void SetDrawing(int VideoIndex, bool drawing) { fDrawing[VideoIndex] = drawing; }
        public void SetTransparentColor(int VideoIndex, Color color) { fTransparentColor[VideoIndex] = color; }

        /// <summary>The zoomed part of a video, relative to the full image (0..1).</summary>
        public void SetVideoZoomRelative(int VideoIndex, RectangleF rect) { fVideoZoom[VideoIndex] = rect; }
        public RectangleF GetVideoZoomRelative(int VideoIndex, bool source) { return fVideoZoom[VideoIndex]; }

        /// <summary>The zoomed part of a video in IR pixels.</summary>
        public void SetVideoZoom(int VideoIndex, Rectangle rect)
        {
            Size res = GetResolutionIR(VideoIndex, false);
            if (res.Width > 0 && res.Height > 0)
                fVideoZoom[VideoIndex] = new RectangleF((float)rect.X / res.Width, (float)rect.Y / res.Height, (float)rect.Width / res.Width, (float)rect.Height / res.Height);
        }

        public Rectangle GetVideoZoom(int VideoIndex, bool source)
        {
            Size res = GetResolutionIR(VideoIndex, source);
            RectangleF z = fVideoZoom[VideoIndex];
            // Back to pixels, with the resolution chosen by source and each edge rounded to whole
            // pixels.
            return Rectangle.Round(new RectangleF(z.X * res.Width, z.Y * res.Height, z.Width * res.Width, z.Height * res.Height));
        }

        /// <summary>
        /// These four act on video 0 only. Each moves one edge and keeps the other three,
        /// round-tripping through pixels.
        /// </summary>
        public void SetVideoZoomX0(int x0) { Rectangle r = GetVideoZoom(0, false); SetVideoZoom(0, Rectangle.FromLTRB(x0, r.Top, r.Right, r.Bottom)); }
        public void SetVideoZoomX1(int x1) { Rectangle r = GetVideoZoom(0, false); SetVideoZoom(0, Rectangle.FromLTRB(r.Left, r.Top, x1, r.Bottom)); }
        public void SetVideoZoomY0(int y0) { Rectangle r = GetVideoZoom(0, false); SetVideoZoom(0, Rectangle.FromLTRB(r.Left, y0, r.Right, r.Bottom)); }
        public void SetVideoZoomY1(int y1) { Rectangle r = GetVideoZoom(0, false); SetVideoZoom(0, Rectangle.FromLTRB(r.Left, r.Top, r.Right, y1)); }

        /// <summary>
        /// Without the engine the call is skipped.
        /// </summary>
        public void SetProcessFrames_Class2Color(bool val) { if (ImgProc) Device.SetProcessFrames(0, 0, val); }
        #endregion

        #region format and device
        public string GetCurrentVideoFormatText()
        {
            // stackalloc memory is not zeroed. The leading terminator makes the result an empty
            // string when the engine writes nothing. new string(char*) reads up to the first
            // terminator.
            char* text = stackalloc char[256];
            text[0] = '\0';
            if (ImgProc)
                Device.GetVideoFormatText(0, text, 256);
            return new string(text);
        }

        public VideoFormat GetClippedVideoConfig(int FormatIndex)
        {
            VideoFormat fmt = GetVideoFormat(FormatIndex);
            if (fmt == null || !ImgProc)
                return fmt;
            // If clipping fails, the unclipped format is returned.
            VideoConfig vin = new VideoConfig { W = fmt.W, H = fmt.H, FR = fmt.FR }, vout = new VideoConfig();
            return (Device.GetClippedVideoConfig(0, &vin, &vout) < 0) ? fmt : new VideoFormat(vout.W, vout.H, vout.FR);
        }

        public double GetMaxFramerate()
        {
            double fr = 0;
            if (ImgProc)
                Device.GetFramerateIR(0, &fr);
            return fr;
        }

        public double FramerateDevice { get { return DeviceFramerate; } }

        public double get_FramerateTemperatures(int VideoIndex)
        {
            Reducing r = GetDisplayReducing(0, VideoIndex);
            // A reduced display rate never exceeds the device rate.
            return (r.Mode == ReduceMode.Off) ? DeviceFramerate : Math.Min(r.Framerate, DeviceFramerate);
        }

        /// <summary>The frame rates of a video; the display rate counts the frames shown since the last call.</summary>
        public FrameInfo GetCurrentFramerate(int VideoIndex)
        {
            FrameInfo info = (LastFrame != null && VideoIndex < LastFrame.Length) ? LastFrame[VideoIndex] : new FrameInfo();
            info.FramerateDevice = DeviceFramerate;
            DateTime now = DateTime.Now;
            // The display rate is measured over at least 0.1 s; calls closer together return the
            // previous value. Example: 50 more frames shown over 2 s gives 25 frames per second.
            // On the first call the start time is DateTime.MinValue, so the elapsed time is huge
            // and the rate comes out near zero.
            double seconds = (now - fDisplayCountTime[VideoIndex]).TotalSeconds;
            if (seconds > 0.1)
            {
                // Math.Max keeps a display counter that went backwards from producing a negative
                // rate.
                fFramerateDisplay[VideoIndex] = Math.Max(0, info.CountDisp - fDisplayCount[VideoIndex]) / seconds;
                fDisplayCount[VideoIndex] = info.CountDisp;
                fDisplayCountTime[VideoIndex] = now;
            }
            info.FramerateDisplay = fFramerateDisplay[VideoIndex];
            return info;
        }

        public TImagerType ImagerType
        {
            get
            {
                TImagerType type;
                GetImagerType(&type);
                return type;
            }
        }

        /// <summary>
        /// This relies on the XI types lying next to each other in TImagerType, from v09_XI80 to
        /// v18_XI05M.
        /// </summary>
        public bool IsXI { get { TImagerType t = ImagerType; return t >= TImagerType.v09_XI80 && t <= TImagerType.v18_XI05M; } }

        /// <summary>The XI imagers have fixed optics.</summary>
        public bool IsFixedOptics { get { return IsXI; } }

        public bool IsLocalOrEthernetDevice { get { return fDevType == DevType.Local || fDevType == DevType.Ethernet; } }

        public bool AllowEthernetConfiguration { get { return fDevType == DevType.Ethernet || IsXI; } }

        public bool ImagerNeedsDirectAutoSkim
        {
            get
            {
                bool direct = false;
                if (ImgProc)
                    Device.GetDirectAutoSkim(0, &direct);
                return direct;
            }
        }

        public long MACAddress
        {
            get
            {
                long mac = 0;
                if (ImgProc)
                    Device.GetMACAddress(0, &mac);
                return mac;
            }
        }

        public int GetTCPIPConfig(ref IPAddress DeviceAddress, ref IPAddress SendToAddress, ref IPAddress SubnetMask, ref ushort PortNumber)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            uint dev = 0, to = 0, mask = 0;
            ushort port = 0;
            int hr = Device.GetTCPIPConfig(0, &dev, &to, &mask, &port);
            if (hr >= 0)
            {
                DeviceAddress = new IPAddress(dev);
                SendToAddress = new IPAddress(to);
                SubnetMask = new IPAddress(mask);
                PortNumber = port;
            }
            return hr;
        }

        public int SetTCPIPConfig(IPAddress DeviceAddress, IPAddress SendToAddress, IPAddress SubnetMask, ushort PortNumber)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            return Device.SetTCPIPConfig(0, ToUInt32(DeviceAddress), ToUInt32(SendToAddress), ToUInt32(SubnetMask), PortNumber);
        }

        private static uint ToUInt32(IPAddress address)
        {
            return BitConverter.ToUInt32(address.GetAddressBytes(), 0);
        }

        public int ConfigTestPattern(TestPatternConf cfg)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            TestPatternConfig tp = new TestPatternConfig { Mode = cfg.Mode, xTile = cfg.xTile, yTile = cfg.yTile, From = cfg.From, To = cfg.To, Noise = (byte)(cfg.Noise ? 1 : 0), Position = cfg.Position };
            return Device.ConfigTestPattern(0, &tp);
        }
        #endregion

        #region firmware
        public int FirmwareRead(byte[] data)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            fixed (byte* p = data)
                return Device.FirmwareRead(0, p, (ushort)data.Length);
        }

        public int FirmwareWrite(byte[] data)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            fixed (byte* p = data)
                return Device.FirmwareWrite(0, p, (ushort)data.Length);
        }

        public bool MCSFirmwareWrite(byte[] data)
        {
            if (!ImgProc)
                return false;
            fixed (byte* p = data)
                return Device.MCSFirmwareWrite(0, p, data.Length) >= 0;
        }

        public bool MCSFirmwareCheck(byte[] data)
        {
            if (!ImgProc)
                return false;
            fixed (byte* p = data)
                return Device.MCSFirmwareCheck(0, p, data.Length) >= 0;
        }

        /// <summary>Returns true when the update failed, as the caller reads it.</summary>
        public bool DFUFirmwareWrite(byte[] data)
        {
            // Without the engine the update counts as failed, matching the inverted result.
            if (!ImgProc)
                return true;
            fixed (byte* p = data)
                return Device.DFUFirmwareWrite(0, p, data.Length) < 0;
        }
        #endregion

        #region temperature
        public short TemprangeDecimal_EffValue
        {
            get
            {
                // During playback the value comes from the recording metadata, not from the
                // device.
                if (fMode == FGMode.Play)
                    return (short)RecMD_TempRangeDecimal_EffValue;
                // 1 stays the value if the call does not write one.
                short v = 1;
                GetTemprangeDecimal(&v, true);
                return v;
            }
        }

        public ushort TemprangeDecimal_CaliValue
        {
            get
            {
                short v = 1;
                GetTemprangeDecimal(&v, false);
                return (ushort)v;
            }
        }

        public bool TemperatureTableLoaded
        {
            get
            {
                bool loaded = false;
                if (ImgProc)
                    Device.GetTemperatureTableLoaded(0, &loaded);
                return loaded;
            }
        }

        public int SetTemperatureTable(TemperatureCalcParams TCP)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            // Kept for TemperatureWithEmissivity, which needs the emissivity and ambient
            // temperature last sent.
            fTemperatureCalcParams = TCP;
            TempCalcStruct tcs = new TempCalcStruct();
            CopyTemperatureTable(&tcs, TCP);
            int hr = Device.SetTemperatureTable(0, &tcs);
            // CopyTemperatureTable can allocate AltEmissivities. It is freed only after the device
            // call has read it.
            if (tcs.AltEmissivities != null)
                Module1.Free(tcs.AltEmissivities);
            return hr;
        }

        public TemperatureTableParams GetTemperatureTableParams()
        {
            TTParams ttp = new TTParams();
            if (ImgProc)
                Device.GetTemperatureTableParams(0, &ttp);
            return new TemperatureTableParams(&ttp);
        }

        public int SetOpticsTemprangeAndFramerate(int FOV, string Text, float TempRangeMin, float TempRangeMax, ushort Framerate, string FramerateText)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            // Appending a terminator hands the engine a zero-terminated string; null becomes an
            // empty one.
            fixed (char* t = (Text ?? "") + "\0")
            fixed (char* f = (FramerateText ?? "") + "\0")
                return Device.SetOpticsTemprangeAndFramerate(0, FOV, t, TempRangeMin, TempRangeMax, Framerate, f);
        }

        /// <summary>Lists the calibration files missing for a serial number; null when none is missing.</summary>
        public int CheckCaliFiles(int Serialnumber, ref string[] Requests)
        {
            // len passes the buffer size in 4096 chars, and the engine receives it by pointer. The
            // list is split at newlines or semicolons, with empty entries dropped.
            int len = 4096;
            char* list = stackalloc char[len];
            list[0] = '\0';
            int hr;
            fixed (char* dir = (fCaliDirectory ?? "") + "\0")
                hr = Device.CheckCaliFiles(dir, Serialnumber, list, &len);
            string text = new string(list);
            // An empty list gives null, not an empty array.
            Requests = (text.Length == 0) ? null : text.Split(new char[] { '\n', ';' }, StringSplitOptions.RemoveEmptyEntries);
            return hr;
        }

        /// <summary>
        /// The object temperature that gives the same radiation as a black body of BlackBodyTemp,
        /// with the emissivity and ambient temperature of the current temperature table:
        /// e * E(T) + (1 - e) * E(Tamb) = E(BlackBodyTemp).
        /// </summary>
        public float TemperatureWithEmissivity(float BlackBodyTemp)
        {
            TemperatureCalcParams p = fTemperatureCalcParams;
            // Without engine or parameters, or with an emissivity of zero or below, the black body
            // temperature is returned unchanged; this also keeps the division above from dividing
            // by zero.
            if (!ImgProc || p == null || p.Emissivity <= 0)
                return BlackBodyTemp;
            short eBB = 0, eAmb = 0;
            Device.TempToEnergy(0, BlackBodyTemp, &eBB);
            Device.TempToEnergy(0, (float)p.TempAmb, &eAmb);
            // Solves e * E(T) + (1 - e) * E(Tamb) = E(BB) for E(T). Example: eBB 1000, eAmb 400,
            // emissivity 0.5 gives (1000 - 0.5 * 400) / 0.5 = 1600.
            double e = (eBB - (1 - p.Emissivity) * eAmb) / p.Emissivity;
            float t = BlackBodyTemp;
            // The energy is clamped to the short range before the cast, so a large result
            // saturates instead of wrapping to the opposite sign.
            Device.EnergyToTemp(0, (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(e))), &t);
            return t;
        }

        public float TempChipRef
        {
            get
            {
                float t = 0;
                if (ImgProc)
                    Device.GetTempChipRef(0, &t);
                return t;
            }
        }

        public float DistanceCorrectionFactor
        {
            get
            {
                float f = 1;
                if (ImgProc)
                    Device.GetDistanceCorrectionFactor(0, &f);
                return f;
            }
        }

        public TimeSpan get_TimeWeSkipForRecording(int VideoIndex)
        {
            uint ms = 0;
            if (ImgProc)
                Device.GetTimeWeSkip(0, 2, VideoIndex, &ms);
            return TimeSpan.FromMilliseconds(ms);
        }
        #endregion

        #region recording metadata
        public int RecMD_Emissivity { get; set; }
        public int RecMD_Transmissivity { get; set; }
        public int RecMD_TAmb { get; set; }
        public int RecMD_TRef { get; set; }
        public int RecMD_TempMinRange { get; set; }
        public int RecMD_TempMaxRange { get; set; }
        public int RecMD_ExtendedTempMinRange { get; set; }
        public int RecMD_ExtendedTempMaxRange { get; set; }
        public int RecMD_Optics { get; set; }
        public int RecMD_OpticsIndex { get; set; }
        public int RecMD_TempRangeIndex { get; set; }
        public ushort RecMD_TempRangeDecimal_CaliValue { get; set; }
        public uint RecMD_Serialnumber { get; set; }
        public float RecMD_TempChip { get; set; }
        public float RecMD_TempFlag { get; set; }
        public float RecMD_TempBox { get; set; }
        public float RecMD_TempOptics { get; set; }
        public long RecMD_StartTimeTicks { get; set; }
        public TemperatureTableParams RecMD_TemperatureTableParams { get; set; }
        public float RecMD_Fusion_Dist { get; set; }
        public RectangleF RecMD_Fusion_Rect { get; set; }

        /// <summary>Fusion distance in 1/100 and rectangle edges in 1/10000, as the main form encodes them.</summary>
        public void UpdateRecordingMetadata(ushort Dist, ushort Left, ushort Top, ushort Right, ushort Bottom)
        {
            // Example: Dist 250 is 2.5 and Left 2500 is 0.25 of the image width.
            RecMD_Fusion_Dist = Dist / 100f;
            RecMD_Fusion_Rect = RectangleF.FromLTRB(Left / 10000f, Top / 10000f, Right / 10000f, Bottom / 10000f);
        }
        #endregion

        #region palette and areas
        public void set_PaletteFilename(int VideoIndex, string file) { SetPaletteFilename(VideoIndex, 0, file); }
        public void set_PaletteFilenameAltHigh(int VideoIndex, string file) { SetPaletteFilename(VideoIndex, 1, file); }
        public void set_PaletteFilenameAltMid(int VideoIndex, string file) { SetPaletteFilename(VideoIndex, 2, file); }
        public void set_PaletteFilenameAltLow(int VideoIndex, string file) { SetPaletteFilename(VideoIndex, 3, file); }

        private int SetPaletteFilename(int VideoIndex, short Palette, string file)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            fixed (char* p = (file ?? "") + "\0")
                return Device.SetPaletteFilename(0, VideoIndex, Palette, p);
        }

        /// <summary>The colours of a palette (Palette -1: the main one, 0).</summary>
        public Color[] GetRGBPalette(int VideoIndex, int Palette)
        {
            // A negative palette selects the main palette 0.
            short pal = (short)(Palette < 0 ? 0 : Palette);
            int count = 0;
            if (!ImgProc || Device.GetPaletteCount(0, VideoIndex, pal, &count) < 0)
                return new Color[0];
            Color[] colors = new Color[count];
            for (int i = 0; i < count; i++)
            {
                int rgb = 0;
                Device.GetPaletteRGBColor(0, VideoIndex, pal, i, &rgb);
                // The value from the device is forced opaque; otherwise a zero top byte would give
                // Color.FromArgb(int) a transparent colour.
                colors[i] = Color.FromArgb(255, Color.FromArgb(rgb));
            }
            return colors;
        }

        /// <summary>Isotherm thresholds in percent of the palette become its two class limits.</summary>
        public int SetIsothermes(int VideoIndex, float Threshold1, float Threshold2)
        {
            int count = 0;
            if (!ImgProc || Device.GetPaletteCount(0, VideoIndex, 0, &count) < 0)
                return FilterGraphHResult.E_POINTER;
            // Percent thresholds become palette indices, truncated. Example: 25 % of a 256-colour
            // palette is index 64.
            return Device.SetIsothermClasses(0, VideoIndex, (short)(Threshold1 * count / 100), (short)(Threshold2 * count / 100));
        }

        /// <summary>The temperatures of the last processed frame, row by row; null without one.</summary>
        public float[] GetTemperatures(int VideoIndex)
        {
            Size size = GetResolutionIR(VideoIndex, false);
            // The buffer holds one float per IR pixel, so its size in bytes is count * 4.
            int count = size.Width * size.Height;
            if (!ImgProc || count <= 0)
                return null;
            float[] temps = new float[count];
            fixed (float* p = temps)
                if (Device.GetCurrentBuffer(0, IPDataType.ipdtTemperature, count * 4, p) < 0)
                    return null;
            return temps;
        }

        public int GetNonLinearColorTableIndices(int VideoIndex, ref short[] levels, bool recalc)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            if (recalc)
                Device.RecalcNonLinearColorTable(0, VideoIndex);
            int* ind = null;
            int cnt = 0;
            int hr = Device.GetNonLinearColorTable(0, VideoIndex, &ind, &cnt);
            // levels is replaced only on success; on failure the caller's array stays as it was.
            // The engine's index table is copied, not kept.
            if (hr >= 0 && ind != null)
            {
                levels = new short[cnt];
                for (int i = 0; i < cnt; i++)
                    levels[i] = (short)ind[i];
            }
            return hr;
        }

        public bool get_DifferenceMode(int VideoIndex)
        {
            bool val = false;
            if (ImgProc)
                Device.GetDifferenceMode(0, VideoIndex, &val);
            return val;
        }

        public bool get_FreezeImage(int VideoIndex)
        {
            bool val = false;
            if (ImgProc)
                Device.IsFreezeImage(0, VideoIndex, &val);
            return val;
        }

        public int get_TempPickerCount(int VideoIndex)
        {
            int count = 0;
            GetTempPickerCount(VideoIndex, &count);
            return count;
        }

        /// <summary>Hands one measuring area to the engine; 0 means done.</summary>
        public int ConfigTempPicker(int VideoIndex, TempPickerConfig cfg)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            TempPickerInfoHeader h = new TempPickerInfoHeader();
            // The header carries its own size for the engine.
            h.size = sizeof(TempPickerInfoHeader);
            h.TempPickerIndex = cfg.TempPickerIndex;
            h.TempPickerListIndex = cfg.TempPickerListIndex;
            h.rect.left = cfg.rect.Left;
            h.rect.top = cfg.rect.Top;
            h.rect.right = cfg.rect.Right;
            h.rect.bottom = cfg.rect.Bottom;
            h.mode = cfg.mode;
            h.type = cfg.type;
            h.PIFinChn = cfg.PIFinChn;
            h.LoAlarm = cfg.LoAlarm;
            h.HiAlarm = cfg.HiAlarm;
            h.EnableAlarmEvent = (byte)(cfg.EnableAlarmEvent ? 1 : 0);
            h.EnableAlarmToPIF = (byte)(cfg.EnableAlarmToPIF ? 1 : 0);
            h.AlarmPIFAOChannels = cfg.AlarmPIFAOChannels;
            h.AlarmPIFDOChannels = cfg.AlarmPIFDOChannels;
            h.DistributionMin = cfg.DistributionMin;
            h.DistributionMax = cfg.DistributionMax;
            h.AltEmissivity = cfg.AltEmissivity;
            h.AltEmissivityIndex = cfg.AltEmissivityIndex;
            return Device.ConfigTempPicker(0, VideoIndex, &h);
        }

        public Point LinescannerSlitCenterlineMin { get { tagPOINT p = new tagPOINT(); if (ImgProc) Device.GetLinescannerSlitCenterlineMin(0, &p); return new Point(p.x, p.y); } }
        public Point LinescannerSlitCenterlineMax { get { tagPOINT p = new tagPOINT(); if (ImgProc) Device.GetLinescannerSlitCenterlineMax(0, &p); return new Point(p.x, p.y); } }
        public float LinescannerSlitAverageWidth { get { float w = 0; if (ImgProc) Device.GetLinescannerAverageSlitWidth(0, &w); return w; } }

        public Point[] LinescannerSlitCenterline
        {
            get
            {
                _COORD* line = null;
                ushort len = 0;
                // An empty array is returned on failure or when there is no line.
                if (!ImgProc || Device.GetLinescannerSlitCenterline(0, &line, &len) < 0 || line == null)
                    return new Point[0];
                Point[] points = new Point[len];
                for (int i = 0; i < len; i++)
                    points[i] = new Point(line[i].X, line[i].Y);
                return points;
            }
        }

        public int ConfigLinescannerSlitDetector(LinescannerAutoDetect cfg)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            LSSlitConfig c = new LSSlitConfig { Enabled = cfg.Enabled, Horizontal = cfg.Horizontal, Triggered = cfg.Triggered, BelowThreshold = cfg.BelowThreshold, Threshold = cfg.Threshold, SingleLine = cfg.SingleLine, LimitLoc = cfg.LimitLoc, MinWidth = cfg.MinWidth, MaxWidth = cfg.MaxWidth, MinLoc = cfg.MinLoc, MaxLoc = cfg.MaxLoc };
            return Device.ConfigLinescannerSlitDetector(0, &c);
        }
        #endregion

        #region process interface
        public int SetPifAO(ushort Voltage, byte Channel) { return ImgProc ? Device.SetPifAO(0, Voltage, Channel) : FilterGraphHResult.E_POINTER; }
        public int SetPifDO(bool Value, byte Channel) { return ImgProc ? Device.SetPifDO(0, Value, Channel) : FilterGraphHResult.E_POINTER; }

        public int PifAICount { get { ushort n = 0; GetPifAICount(&n); return n; } }
        public int PifDICount { get { ushort n = 0; GetPifDICount(&n); return n; } }
        public int PifAOCount { get { ushort n = 0; GetPifAOCount(&n); return n; } }
        public int PifDOCount { get { ushort n = 0; GetPifDOCount(&n); return n; } }
        public int PifFSCount { get { ushort n = 0; GetPifFSCount(&n); return n; } }

        public uint PifSerialNumber { get { uint sn = 0; GetPifSerialnumber(0, &sn); return sn; } }

        /// <summary>"device.pin" (both from 1) of a PIF channel; the channel number alone when the device does not know it.</summary>
        public string GetPifPortString(PifPortType porttype, byte Channel)
        {
            byte pif = 0, pin = 0;
            // When the port info cannot be read, the channel number is shown counting from 1.
            if (GetPifPortInfo((TPifPortType)porttype, Channel, &pif, &pin) < 0)
                return (Channel + 1).ToString();
            // Example: device 0, pin 2 gives "1.3".
            return string.Format("{0}.{1}", pif + 1, pin + 1);
        }

        /// <summary>
        /// Both counts come from one call; each property keeps one of them.
        /// </summary>
        public ushort PifMaxAutonomousMeasAreaCount { get { ushort meas = 0, calc = 0; if (ImgProc) Device.GetPifMaxAutonomousAreaCount(0, &meas, &calc); return meas; } }
        public ushort PifMaxAutonomousCalcAreaCount { get { ushort meas = 0, calc = 0; if (ImgProc) Device.GetPifMaxAutonomousAreaCount(0, &meas, &calc); return calc; } }

        /// <summary>Autonomous mode needs a PIF that can hold measuring areas; the new mode also calculated ones.</summary>
        public bool AllowAutonomousMode { get { return fAllowAutonomousModeExplicitly || PifMaxAutonomousMeasAreaCount > 0; } }
        public bool AllowNewAutonomousMode { get { return AllowAutonomousMode && PifMaxAutonomousCalcAreaCount > 0; } }
        public bool AllowAllAutonomousMode { get { return AllowNewAutonomousMode && fAllowProprietaryPIF; } }

        public int SetAutonomousSettings(AutonomousConfig cfg)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            // The buffer is zeroed first, so any field GetValues leaves unset goes to the device
            // as zero rather than as stack contents.
            byte* buf = stackalloc byte[sizeof(tagAutonomousSettings)];
            for (int i = 0; i < sizeof(tagAutonomousSettings); i++)
                buf[i] = 0;
            cfg.GetValues((tagAutonomousSettings*)buf);
            return Device.SetAutonomousSettings(0, (tagAutonomousSettings*)buf);
        }

        /// <summary>The autonomous settings the device holds; null when they cannot be read.</summary>
        public AutonomousConfig GetAutonomousSettings()
        {
            if (!ImgProc)
                return null;
            // Not zeroed: the buffer is only read when the device call succeeds.
            byte* buf = stackalloc byte[sizeof(tagAutonomousSettings)];
            return Device.GetAutonomousSettings(0, (tagAutonomousSettings*)buf) >= 0 ? new AutonomousConfig((tagAutonomousSettings*)buf) : null;
        }
        #endregion

        #region diagnostics
        public int GetOperationsCount()
        {
            int count = 0;
            if (ImgProc)
                Device.GetOperationsCount(0, &count);
            return count;
        }

        public string GetOperationsName(int index)
        {
            // Same as the format text: an empty name when the engine is missing or writes nothing.
            char* name = stackalloc char[128];
            name[0] = '\0';
            if (ImgProc)
                Device.GetOperationsName(0, index, name, 128);
            return new string(name);
        }

        public float GetOperationsTimeShare(int index)
        {
            float share = 0;
            if (ImgProc)
                Device.GetOperationsTimeShare(0, index, &share);
            return share;
        }

        public short GetOperationsPixel(int index, Point location)
        {
            short val = 0;
            if (ImgProc)
                Device.GetOperationsName(0, index, &val, location.X, location.Y);
            return val;
        }

        public int[] GetOperationsNext(int index)
        {
            int* next = stackalloc int[32];
            int count = 0;
            if (!ImgProc || Device.GetOperationsNext(0, index, next, &count) < 0)
                return new int[0];
            // The engine's buffer holds 32 entries, so any larger count is cut to 32.
            int[] items = new int[Math.Min(count, 32)];
            for (int i = 0; i < items.Length; i++)
                items[i] = next[i];
            return items;
        }

        public IPDataType GetOperationsCallbackInfo(int index)
        {
            IPDataType ipdt = IPDataType.ipdtData;
            if (ImgProc)
                Device.GetOperationsCallbackInfo(0, index, &ipdt);
            return ipdt;
        }

        /// <summary>The graph's filters take no processing time of their own here.</summary>
        public void EnableMiralorFilterSharedTime(ushort index, bool enable) { fFilterSharedTime[index] = enable; }
        /// <summary>
        /// Always 0. The flags set above are stored but not read here.
        /// </summary>
        public float GetMiralorFilterSharedTime(ushort index) { return 0f; }
        #endregion
    }
}
