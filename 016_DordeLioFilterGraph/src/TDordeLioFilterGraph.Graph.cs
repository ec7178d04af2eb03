using System;
using System.Drawing;
using System.Runtime.InteropServices;
using DordeLio.Merger;
using Device = DordeLio.ImagerDevice.Device;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Graph state, thin engine wrappers and the merged/remote device handlers the other parts
    /// call. There is no DirectShow: building a graph records its mode, starting it makes that mode
    /// current, and a preview or capture runs the frame thread (TDordeLioFilterGraph.Live.cs).
    /// </summary>
    public partial class TDordeLioFilterGraph : IDisposable
    {
        private bool fMergedDeviceChanging;
        private int remoteFrameNumber;
        private double fPlayRate = 1.0;

        #region graph
        private bool BuildGraph(FGMode mode)
        {
            // A running mode is stopped before another is built.
            if (fMode != FGMode.None)
                StopAny();
            fBuiltMode = mode;
            return true;
        }

        private bool StartGraph(FGMode mode)
        {
            // Only the mode built last can start.
            if (fBuiltMode != mode)
                return false;
            if (mode == FGMode.Capture && !OpenCaptureFile())
                return false;
            // BuildPlayGraph has opened the file already; it is opened here only when no reader is
            // open.
            if (mode == FGMode.Play && fPlayReader == null && !OpenPlayFile(PlayFile))
                return false;
            fMode = mode;
            fPaused = false;
            if (mode == FGMode.Show)
                ShowFileImage();
            // A snapshot without raw values only shows its image, so no frame loop runs.
            if (mode != FGMode.Show || fShowRaw != null)
                StartFrameLoop();
            // The zoom bars range over the image, down to an eighth of it.
            Size res = GetResolutionIR(0, false);
            if (res.Width > 0 && res.Height > 0)
            {
                // A 640 by 480 image gives widths from 640 down to 80 and heights from 480 down to
                // 60.
                raise_OnZoomWidthRangeChanged(0, res.Width, res.Width / 8);
                raise_OnZoomHeightRangeChanged(0, res.Height, res.Height / 8);
            }
            return true;
        }

        private bool StopGraph(FGMode mode)
        {
            if (fMode != mode)
                return false;
            // The frame loop stops before its files are closed.
            StopFrameLoop();
            CloseFiles();
            fMode = FGMode.None;
            fPaused = false;
            return true;
        }

        /// <summary>The preview graph holds the device's capture filters until FreeCapFilters: a stopped play or show returns to it.</summary>
        public bool BuildPreviewGraph(bool ForceInitHID)
        {
            fCapFilters = true;
            return BuildGraph(FGMode.Preview);
        }

        public bool BuildPreviewGraphFastCaptureII(bool ForceInitHID)
        {
            return BuildPreviewGraph(ForceInitHID);
        }

        public bool StartPreview() { return StartGraph(FGMode.Preview); }
        public bool StopPreview() { return StopGraph(FGMode.Preview); }
        public bool StopCapture() { return StopGraph(FGMode.Capture); }
        public bool StopPlay() { return StopGraph(FGMode.Play); }
        public bool StopShow() { return StopGraph(FGMode.Show); }

        /// <summary>Builds the play graph for a recorded file; false when the file is not there or no recording.</summary>
        public bool BuildPlayGraph(string Filename, bool Radiometric)
        {
            if (!System.IO.File.Exists(Filename))
                return false;
            SetFileName(520, Filename);
            // The file is opened at build time, so a failed open fails the build.
            return BuildGraph(FGMode.Play) && OpenPlayFile(Filename);
        }

        /// <summary>
        /// Builds and starts the show graph for a snapshot file, whose image replaces the live one
        /// until it is stopped; Temps, the temperatures of a radiometric one, go to the engine.
        /// </summary>
        public bool BuildShowGraph(string Filename, TempBuffer Temps)
        {
            if (!System.IO.File.Exists(Filename))
                return false;
            SetFileName(1040, Filename);
            // A failed load leaves the show graph built but not started.
            return BuildGraph(FGMode.Show) && LoadShowFile(Filename, Temps) && StartGraph(FGMode.Show);
        }

        /// <summary>The display part of the graph follows the built graph; it is running while a mode is current.</summary>
        private bool BuildDisplayGraph()
        {
            fModeDisplay = fBuiltMode;
            return fBuiltMode != FGMode.None;
        }

        private bool StartDisplayGraph()
        {
            fModeDisplay = fBuiltMode;
            return fModeDisplay != FGMode.None;
        }

        private void StopDisplayGraph()
        {
            fModeDisplay = FGMode.None;
        }

        /// <summary>Stops what runs, forgets the built graph and closes the HID channel when asked to (TearDownGraph(bool)).</summary>
        public void TearDownGraph()
        {
            if (fMode != FGMode.None)
                StopAny();
            // Files are closed even when no mode runs, such as a play file opened at build.
            CloseFiles();
            fBuiltMode = FGMode.None;
            fModeDisplay = FGMode.None;
            if (fCloseHID_OnTearDown && ImgProc)
                Device.CloseHID(0);
        }

        private unsafe short CreateAndAddFilter(short FiltergraphIndex, short NewFilterIndex, short ExistingFilterIndex, char* PinName)
        {
            // No filters exist: once any graph is built the asked index comes back, before that
            // -1.
            return (short)(fBuiltMode == FGMode.None ? -1 : NewFilterIndex);
        }

        private void SetPreMagnification(Point PreMag, short FilterIndex)
        {
            fPreMagnification = PreMag;
        }

        private void SetYUV(bool yuv, short FilterIndex)
        {
        }

        /// <summary>The rectangle of video window Index: its panel size, fitted to the IR aspect ratio when that is kept.</summary>
        public Rectangle GetVideoRect(int Index)
        {
            Size panel = (VideoSize != null && Index < VideoSize.Length) ? VideoSize[Index] : Size.Empty;
            Size src = GetResolutionIR(0, false);
            // Without aspect keeping, or with any empty size, the whole panel is used.
            if (fKeepAspectRatio == null || Index >= fKeepAspectRatio.Length || !fKeepAspectRatio[Index] || src.Width <= 0 || src.Height <= 0 || panel.Width <= 0 || panel.Height <= 0)
                return new Rectangle(Point.Empty, panel);
            // Letterboxing: an 800x400 panel and 640x480 IR give scale min(1.25, 0.83) = 0.83, so
            // 533x400 at (133, 0).
            double scale = Math.Min((double)panel.Width / src.Width, (double)panel.Height / src.Height);
            Size fit = new Size((int)(src.Width * scale), (int)(src.Height * scale));
            return new Rectangle((panel.Width - fit.Width) / 2, (panel.Height - fit.Height) / 2, fit.Width, fit.Height);
        }

        /// <summary>Makes the current fusion rectangle of a video the one the renderer shows.</summary>
        private unsafe void SetOutputRect_Alpha(int FGDispIndex)
        {
            if (FGunm != null && FGunm->fusion != null)
                FGunm->fusion[FGDispIndex].OutputRect = FGunm->fusion[FGDispIndex].CurrentOutputRect;
        }
        #endregion

        #region device choice
        public bool ChooseRemoteDevices()
        {
            return ChooseDeviceGroup(DevType.Remote, RemoteDev != null);
        }

        public bool ChooseMergedDevices()
        {
            return ChooseDeviceGroup(DevType.Merged, Merger != null);
        }

        private bool ChooseDeviceGroup(DevType devType, bool chosen)
        {
            // The group changes only when its device object exists; a running and a built graph
            // end first.
            if (chosen)
            {
                if (fMode != FGMode.None)
                    StopAny();
                if (fBuiltMode != FGMode.None)
                    TearDownGraph();
                fDevType = devType;
            }
            return chosen;
        }

        /// <summary>The chosen device's serial number; a remote device tells its own.</summary>
        public ulong GetSerialnumber()
        {
            if (fDevType == DevType.Remote && RemoteDev != null)
                return (ulong)RemoteDev.SerialNumber;
            // 0 without an imager.
            return (Img == null) ? 0 : Img.GetSerialnumber();
        }
        #endregion

        #region wrappers
        public unsafe Size GetResolutionIR(int index, bool source)
        {
            tagSIZE s = new tagSIZE();
            if (ImgProc)
            {
                if (source)
                    Device.GetResolutionIR(0, &s);
                else
                    Device.GetResolution(0, index, &s);
            }
            return new Size(s.cx, s.cy);
        }

        public unsafe Size GetResolutionVis(int index, bool source)
        {
            tagSIZE s = new tagSIZE();
            if (ImgProc)
                Device.GetResolutionVis(0, index, &s);
            return new Size(s.cx, s.cy);
        }

        /// <summary>Resolution after each arranging stage: 0 radial distortion, 1 rotation, 2 zoom, 3 user arranging.</summary>
        public unsafe Size GetArrangedResolution(int stage)
        {
            tagSIZE s = new tagSIZE();
            if (ImgProc)
            {
                switch (stage)
                {
                    case 0: Device.GetResolutionRadialDistortionCorr(0, &s); break;
                    case 1: Device.GetResolutionRotate(0, &s); break;
                    case 2: Device.GetResolutionZoom(0, &s); break;
                    case 3: Device.GetResolutionUserDefArranging(0, &s); break;
                }
            }
            return new Size(s.cx, s.cy);
        }

        public unsafe Reducing GetDisplayReducing(int FRIndex, int VideoIndex)
        {
            Reducing r = new Reducing();
            if (ImgProc)
            {
                TReduceMode mode = TReduceMode.MOD_OFF;
                // The engine starts from the values of a new Reducing.
                double framerate = r.Framerate;
                uint avg = r.ExtAvgTime;
                Device.GetReduceMode(0, FRIndex, VideoIndex, &mode);
                Device.GetFramerate(0, FRIndex, VideoIndex, &framerate);
                Device.GetFrameIntervalAvgExt(0, FRIndex, VideoIndex, &avg);
                r.Mode = (ReduceMode)mode;
                r.Framerate = framerate;
                r.ExtAvgTime = avg;
            }
            return r;
        }

        public unsafe int RawFileGetStatus(ref RawFileState State)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            sbyte s = 0;
            int hr = Device.RawFileGetStatus(0, &s);
            // State changes only on success.
            if (hr >= 0)
                State = (RawFileState)s;
            return hr;
        }

        public unsafe int GetPifAIs(ref ushort[] val)
        {
            ushort count = 0;
            int hr = GetPifAICount(&count);
            // Without the engine val stays unchanged and hr is returned as it came.
            if (hr < 0 || !ImgProc)
                return hr;
            val = new ushort[count];
            for (int i = 0; i < count; i++)
            {
                ushort v = 0;
                Device.GetPifAI(0, &v, (byte)i);
                val[i] = v;
            }
            return hr;
        }

        public int SetPifAIs(ushort[] val)
        {
            if (!ImgProc || val == null)
                return FilterGraphHResult.E_POINTER;
            int hr = HRESULT.S_OK;
            // Only the result of the last write is returned.
            for (int i = 0; i < val.Length; i++)
                hr = Device.SetPifAI(0, val[i], (byte)i);
            return hr;
        }

        public unsafe int GetDifferenceImage(int VideoIndex, ref short[,] val)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            ushort w = 0, h = 0;
            int hr = Device.GetDifferenceImageSize(0, VideoIndex, &w, &h);
            if (hr < 0)
                return hr;
            // [h, w] is row-major, so the pinned array is the w * h contiguous values the engine
            // fills.
            val = new short[h, w];
            fixed (short* p = val)
                hr = Device.GetDifferenceImage(0, VideoIndex, p, w * h);
            return hr;
        }

        public unsafe int SetSpotExcludeAreas(int VideoIndex, ValueType[] Areas)
        {
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            int count = (Areas == null) ? 0 : Areas.Length;
            // One extra element keeps the block non-empty with no areas. Each area must be a boxed
            // Rectangle; any other type throws InvalidCastException.
            tagRECT* rects = stackalloc tagRECT[count + 1];
            for (int i = 0; i < count; i++)
            {
                Rectangle r = (Rectangle)Areas[i];
                rects[i].left = r.Left;
                rects[i].top = r.Top;
                rects[i].right = r.Right;
                rects[i].bottom = r.Bottom;
            }
            return Device.SetSpotExcludeAreas(0, VideoIndex, count, rects);
        }

        public int SetExtendedColorsMode(int VideoIndex, int Palette, TExtColorsMode val) { return ImgProc ? Device.SetExtendedColorsMode(0, VideoIndex, (short)Palette, val) : FilterGraphHResult.E_POINTER; }
        public int SetExtendedPaletteAlpha(int VideoIndex, int Palette, double val) { return ImgProc ? Device.SetExtendedPaletteAlpha(0, VideoIndex, (short)Palette, val) : FilterGraphHResult.E_POINTER; }
        public int SetExtendedColor(int VideoIndex, int Palette, int val) { return ImgProc ? Device.SetExtendedColor(0, VideoIndex, (short)Palette, val) : FilterGraphHResult.E_POINTER; }
        public int SetExtendedPaletteRangeMin(int VideoIndex, int Palette, int val) { return ImgProc ? Device.SetExtendedPaletteRangeMin(0, VideoIndex, (short)Palette, val) : FilterGraphHResult.E_POINTER; }
        public int SetExtendedPaletteRangeMax(int VideoIndex, int Palette, int val) { return ImgProc ? Device.SetExtendedPaletteRangeMax(0, VideoIndex, (short)Palette, val) : FilterGraphHResult.E_POINTER; }
        public int SetUseNonLinearColorTable(int VideoIndex, bool val) { return ImgProc ? Device.SetUseNonLinearColorTable(0, VideoIndex, val) : FilterGraphHResult.E_POINTER; }
        public int SetTecEnable(bool val) { return ImgProc ? Device.SetTecEnable(0, val) : FilterGraphHResult.E_POINTER; }
        public int SetTempTec(float val) { return ImgProc ? Device.SetTempTec(0, val) : FilterGraphHResult.E_POINTER; }

        public int SetPlayRate(double val)
        {
            // Kept even without the engine, since ReadFileFrame paces play with it.
            fPlayRate = val;
            return ImgProc ? Device.SetPlayrate(0, val) : FilterGraphHResult.E_POINTER;
        }

        public unsafe int SetMasterConfigDirectory(string dir)
        {
            // Stored before the engine check, so it is kept without the engine.
            fMasterConfigDirectory = dir;
            if (!ImgProc)
                return FilterGraphHResult.E_POINTER;
            // The engine takes a NUL-terminated string; null goes as empty.
            fixed (char* p = (dir ?? "") + "\0")
                return Device.SetMasterConfigDirectory(0, p);
        }

        public unsafe string GetNMEAString()
        {
            if (!ImgProc)
                return lastNMEAString;
            // The leading NUL makes the result empty when the engine writes nothing into the 256
            // bytes.
            sbyte* buf = stackalloc sbyte[256];
            buf[0] = 0;
            Device.GetNMEAString(0, buf, 256);
            return new string(buf);
        }

        public unsafe int SetNMEAString(string str)
        {
            if (!ImgProc || str == null)
                return FilterGraphHResult.E_POINTER;
            // Characters outside ASCII become '?'; the length passed leaves out the terminator.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(str + "\0");
            fixed (byte* p = bytes)
                return Device.SetNMEAString(0, (sbyte*)p, (short)str.Length);
        }

        public unsafe bool HasClippedFormat
        {
            get
            {
                bool val = false;
                if (ImgProc)
                    Device.HasClippedFormat(0, &val);
                return val;
            }
        }

        /// <summary>The largest clip position of a format: its size minus the clipped video size.</summary>
        public Point GetClippedFormatMaxPosition(VideoFormat DeviceVideoFormat)
        {
            if (DeviceVideoFormat == null)
                return Point.Empty;
            Size clipped = GetResolutionIR(0, false);
            int x = DeviceVideoFormat.W - clipped.Width, y = DeviceVideoFormat.H - clipped.Height;
            // A 640x512 format clipped to 640x480 gives (0, 32); a clip larger than the format
            // gives 0.
            return new Point(x > 0 ? x : 0, y > 0 ? y : 0);
        }

        public VideoFormat[] GetVideoConfig(int FormatIndex)
        {
            return GetVideoConfig(GetVideoFormat(FormatIndex));
        }

        public ushort RecMD_PIFDICount { get; set; }

        /// <summary>Hands the merger's overlap regions and the reprocessing choice to the line scanner.</summary>
        private unsafe int ConfigLinescanner_MergerOverlapRegions()
        {
            if (!ImgProc || Merger == null || fLinescannerConfig == null)
                return FilterGraphHResult.E_POINTER;
            ValueType[] regions = Merger.OverlapRegions;
            int count = (regions == null) ? 0 : regions.Length;
            // cfg.Regions points into this stack block, valid only until the method returns; the
            // extra element keeps it non-empty with no regions.
            tagRECT* rects = stackalloc tagRECT[count + 1];
            for (int i = 0; i < count; i++)
            {
                Rectangle r = (Rectangle)regions[i];
                rects[i].left = r.Left;
                rects[i].top = r.Top;
                rects[i].right = r.Right;
                rects[i].bottom = r.Bottom;
            }
            LSMergerOverlapConfig cfg = new LSMergerOverlapConfig();
            cfg.ReprocessMerging = (byte)(fLinescannerConfig.ReprocessMerging ? 1 : 0);
            cfg.SeparateObjects = (int)fLinescannerConfig.SeparateObjects;
            cfg.RegionCount = count;
            cfg.Regions = rects;
            return Device.ConfigMergerOverlapRegions(0, &cfg);
        }
        #endregion

        #region merged and remote device
        /// <summary>A merged frame goes to the engine with its metadata; frames are dropped while the merged device changes.</summary>
        public unsafe bool MergedDev_OnNewFrame(IntPtr Data, IntPtr pMetadata)
        {
            if (!ImgProc || fMergedDeviceChanging || Merger == null)
                return false;
            // The merger's pointer is kept, not copied.
            pMergerMetadata = (FrameMetadata2*)pMetadata;
            // Byte count of FrameWidth x FrameHeight values of 2 bytes.
            PutDeviceFrame((void*)Data, Merger.FrameWidth * Merger.FrameHeight * 2, pMergerMetadata);
            return true;
        }

        public void MergedDev_OnMergedDeviceChanging()
        {
            fMergedDeviceChanging = true;
        }

        public void MergedDev_OnMergedDeviceChanged()
        {
            fMergedDeviceChanging = false;
            TDordeLioMerger.OnMergedDeviceChangedEventHandler handler = OnMergedDeviceChanged;
            if (handler != null)
                handler();
        }

        public void MergedDev_OnAdjustConfigChanged()
        {
            // Same event as MergedDev_OnMergedDeviceChanged, but the changing flag is left as it
            // is.
            TDordeLioMerger.OnMergedDeviceChangedEventHandler handler = OnMergedDeviceChanged;
            if (handler != null)
                handler();
        }

        public unsafe short MergedDev_OnTempToEnergy(float Temperature)
        {
            short energy = 0;
            if (ImgProc)
                Device.TempToEnergy(0, Temperature, &energy);
            return energy;
        }

        public unsafe float MergedDev_OnEnergyToTemp(short Energy)
        {
            float temperature = 0;
            if (ImgProc)
                Device.EnergyToTemp(0, Energy, &temperature);
            return temperature;
        }

        public void MergedDev_OnNewFileCommand(object sender, EventArgs e)
        {
            EventHandler handler = OnMergerNewFileCommand;
            if (handler != null)
                handler(sender, e);
        }

        public int MergedDev_OnNewRawFileState(RawFileState State)
        {
            OnNewRawFileStateEventHandler handler = OnNewRawFileState;
            if (handler != null)
                handler(State);
            return 0;
        }

        /// <summary>Keeps the merger's play metadata for MergedPlaymetadata.</summary>
        public unsafe int MergedDev_OnPlayMetadata(byte* buf)
        {
            if (FGunm == null)
                return FilterGraphHResult.E_POINTER;
            // The buffer pointer is kept, not copied.
            FGunm->SnapshotMetadataFromMerger = buf;
            return 0;
        }

        /// <summary>A frame from the remote device (ADU shorts) goes to the engine; the next frame number is asked for.</summary>
        public unsafe int RemoteDev_OnNewFrame(object Sender, int Bytes, byte[] Data, double responsetime, int fragments)
        {
            // A byte count past the end of Data is rejected.
            if (!ImgProc || Data == null || Bytes > Data.Length)
                return FilterGraphHResult.E_POINTER;
            fixed (byte* p = Data)
                PutDeviceFrame(p, Bytes, null);
            // Counts the frames taken; the first one returns 1.
            return ++remoteFrameNumber;
        }
        #endregion

        #region XSVF
        /// <summary>
        /// The values 0 to 15 in this order index the rows of TapNext.
        /// </summary>
        private enum TAP_STATE
        {
            TAP_RESET = 0x00, TAP_RUNTEST, TAP_DRSELECT, TAP_DRCAPTURE, TAP_DRSHIFT, TAP_DREXIT1, TAP_DRPAUSE, TAP_DREXIT2, TAP_DRUPDATE,
            TAP_IRSELECT, TAP_IRCAPTURE, TAP_IRSHIFT, TAP_IREXIT1, TAP_IRPAUSE, TAP_IREXIT2, TAP_IRUPDATE
        }

        private enum ERROR_CODE
        {
            XSVF_ERROR_NONE = 0, XSVF_ERROR_UNKNOWN, XSVF_ERROR_TDOMISMATCH, XSVF_ERROR_MAXRETRIES, XSVF_ERROR_ILLEGALCMD,
            XSVF_ERROR_ILLEGALSTATE, XSVF_ERROR_DATAOVERFLOW
        }

        /// <summary>TAP successor states for TMS 0 and TMS 1, indexed by TAP_STATE.</summary>
        private static readonly byte[,] TapNext = {
            { 1, 0 }, { 1, 2 }, { 3, 9 }, { 4, 5 }, { 4, 5 }, { 6, 8 }, { 6, 7 }, { 4, 8 }, { 1, 2 },
            { 10, 0 }, { 11, 12 }, { 11, 12 }, { 13, 15 }, { 13, 14 }, { 11, 15 }, { 1, 2 } };

        /// <summary>
        /// Walks the TAP controller to ucTargetState on the shortest TMS path, sent through
        /// ControlJTAGPort with sel 1 (TMS bits). Reset is always reached with five TMS 1 clocks.
        /// </summary>
        private unsafe ushort xsvfGotoTapState(byte* pucTapState, byte ucTargetState)
        {
            if (ucTargetState > (byte)TAP_STATE.TAP_IRUPDATE)
                return (ushort)ERROR_CODE.XSVF_ERROR_ILLEGALSTATE;
            byte tms = 0;
            int count = 0;
            // Five TMS 1 clocks reach reset from any state, so they are sent even when the state
            // is already reset.
            if (ucTargetState == (byte)TAP_STATE.TAP_RESET)
            {
                tms = 0x1F;
                count = 5;
            }
            else if (*pucTapState != ucTargetState)
            {
                // Breadth-first search over the 16 states finds the shortest TMS path.
                int[] from = new int[16];
                int[] bit = new int[16];
                for (int i = 0; i < 16; i++)
                    from[i] = -1;
                System.Collections.Generic.Queue<int> queue = new System.Collections.Generic.Queue<int>();
                queue.Enqueue(*pucTapState);
                from[*pucTapState] = *pucTapState;
                while (queue.Count > 0 && from[ucTargetState] < 0)
                {
                    int s = queue.Dequeue();
                    for (int b = 0; b < 2; b++)
                    {
                        int n = TapNext[s, b];
                        if (from[n] < 0)
                        {
                            from[n] = s;
                            bit[n] = b;
                            queue.Enqueue(n);
                        }
                    }
                }
                // Walking back from the target puts the first step in bit 0: TAP_RUNTEST to
                // TAP_DRSHIFT goes TMS 1, 0, 0, so tms is 0b001 and count 3.
                for (int s = ucTargetState; s != *pucTapState; s = from[s])
                    tms = (byte)((tms << 1) | bit[s]);
                for (int s = ucTargetState; s != *pucTapState; s = from[s])
                    count++;
            }
            // Nothing is clocked when the state is already the target.
            if (count > 0)
            {
                byte tdo = 0;
                ControlJTAGPort(&tms, &tdo, 0, (ushort)count, 1);
            }
            *pucTapState = ucTargetState;
            return 0;
        }

        /// <summary>
        /// Shifts lNumBits of plvTdi into the chain and captures TDO into plvTdoCaptured
        /// (ControlJTAGPort with sel 0, or 2 to leave the shift state on the last bit).
        /// </summary>
        private unsafe void xsvfShiftOnly(int lNumBits, lenVal* plvTdi, lenVal* plvTdoCaptured, byte iExitShift)
        {
            if (plvTdoCaptured != null)
                plvTdoCaptured->len = plvTdi->len;
            byte dummy = 0;
            // Without a capture buffer TDO goes to a dummy byte and the capture flag is 0.
            ControlJTAGPort(plvTdi->val, plvTdoCaptured != null ? plvTdoCaptured->val : &dummy, (byte)(plvTdoCaptured != null ? 1 : 0), (ushort)lNumBits, (byte)(iExitShift != 0 ? 2 : 0));
        }

        /// <summary>
        /// Plays an XSVF file (Xilinx XAPP058) into the device's JTAG chain. Returns false on the
        /// first error; the error code is left in the info block.
        /// </summary>
        public unsafe bool XSVFFirmwareWrite(byte[] data, string error_text)
        {
            if (!ImgProc || data == null)
                return false;
            XsvfInfo info = new XsvfInfo();
            lenVal* lv = (lenVal*)Module1.Malloc((uint)(4 * sizeof(lenVal)));
            lenVal* tdi = lv, expected = lv + 1, mask = lv + 2, captured = lv + 3;
            byte tap = (byte)TAP_STATE.TAP_RESET;
            // Shifts end in Run-Test/Idle and the retry count is 32 until the file sets them.
            byte endIR = (byte)TAP_STATE.TAP_RUNTEST, endDR = (byte)TAP_STATE.TAP_RUNTEST, maxRepeat = 32;
            int sdrBits = 0, runTest = 0, pos = 0;
            ushort err = xsvfGotoTapState(&tap, (byte)TAP_STATE.TAP_RESET);
            // No mask until command 1 comes, so a DR shift compares only when expected values are
            // given.
            mask->len = 0;
            // Ends on the first error, on completion, or when the data runs out; running out
            // before completion returns false.
            while (err == 0 && info.bComplete == 0 && pos < data.Length)
            {
                byte cmd = data[pos++];
                int bits;
                switch (cmd)
                {
                    case 0:
                        err = xsvfDoXCOMPLETE(&info);
                        break;
                    case 1:
                        // The mask is sized by the current DR length, so command 8 must come
                        // first.
                        pos = xsvfRead(data, pos, mask, xsvfGetAsNumBytes(sdrBits));
                        break;
                    case 2:
                    case 21:
                        // Command 2 carries an 8-bit bit count, 21 a 16-bit big-endian one.
                        bits = (cmd == 2) ? data[pos++] : (data[pos++] << 8) | data[pos++];
                        pos = xsvfRead(data, pos, tdi, xsvfGetAsNumBytes(bits));
                        // An IR shift ending in pause gets no run-test clocks.
                        err = xsvfShift(&tap, (byte)TAP_STATE.TAP_IRSHIFT, bits, tdi, captured, null, null, endIR, (endIR == (byte)TAP_STATE.TAP_IRPAUSE) ? 0 : runTest, 0);
                        break;
                    case 3:
                    case 9:
                        pos = xsvfRead(data, pos, tdi, xsvfGetAsNumBytes(sdrBits));
                        if (cmd == 9)
                            pos = xsvfRead(data, pos, expected, xsvfGetAsNumBytes(sdrBits));
                        else
                            expected->len = 0;
                        // Command 9 also reads expected TDO; once a mask is set, command 3
                        // compares too. maxRepeat is passed on for the DR shift.
                        err = xsvfShift(&tap, (byte)TAP_STATE.TAP_DRSHIFT, sdrBits, tdi, captured, (cmd == 9 || mask->len > 0) ? expected : null, mask->len > 0 ? mask : null, endDR, runTest, maxRepeat);
                        break;
                    case 4:
                        // Big-endian 32-bit value: bytes 00 00 01 F4 give 500.
                        runTest = (data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3];
                        pos += 4;
                        break;
                    case 7:
                        maxRepeat = data[pos++];
                        break;
                    case 8:
                        sdrBits = (data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3];
                        pos += 4;
                        break;
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                        pos = xsvfRead(data, pos, tdi, xsvfGetAsNumBytes(sdrBits));
                        if (cmd >= 15)
                            pos = xsvfRead(data, pos, expected, xsvfGetAsNumBytes(sdrBits));
                        // 14 and 17 end at endDR; the others stay in DR shift, so the next command
                        // continues the same shift. 15 to 17 compare with expected TDO; none gets
                        // run-test clocks or retries.
                        byte end = (cmd == 14 || cmd == 17) ? endDR : (byte)TAP_STATE.TAP_DRSHIFT;
                        err = xsvfShift(&tap, (byte)TAP_STATE.TAP_DRSHIFT, sdrBits, tdi, captured, (cmd >= 15) ? expected : null, null, end, 0, 0);
                        break;
                    case 18:
                        err = xsvfGotoTapState(&tap, data[pos++]);
                        break;
                    case 19:
                        endIR = (data[pos++] == 0) ? (byte)TAP_STATE.TAP_RUNTEST : (byte)TAP_STATE.TAP_IRPAUSE;
                        break;
                    case 20:
                        endDR = (data[pos++] == 0) ? (byte)TAP_STATE.TAP_RUNTEST : (byte)TAP_STATE.TAP_DRPAUSE;
                        break;
                    case 22:
                        // Skips text up to and including its NUL byte.
                        while (pos < data.Length && data[pos++] != 0)
                        {
                        }
                        break;
                    case 23:
                        // Six bytes: wait state, end state, then a big-endian wait time in
                        // microseconds.
                        byte waitState = data[pos], endState = data[pos + 1];
                        int usec = (data[pos + 2] << 24) | (data[pos + 3] << 16) | (data[pos + 4] << 8) | data[pos + 5];
                        pos += 6;
                        xsvfGotoTapState(&tap, waitState);
                        xsvfWaitTime(usec);
                        err = xsvfGotoTapState(&tap, endState);
                        break;
                    default:
                        err = xsvfDoIllegalCmd(&info);
                        break;
                }
            }
            if (err != 0)
                info.lErrorCode = err;
            Module1.Free(lv);
            return err == 0 && info.bComplete != 0;
        }

        private unsafe int xsvfRead(byte[] data, int pos, lenVal* lv, short count)
        {
            // len becomes the byte count; the position after the bytes read is returned.
            lv->len = count;
            for (int i = 0; i < count; i++)
                lv->val[i] = data[pos + i];
            return pos + count;
        }
        #endregion
    }
}
