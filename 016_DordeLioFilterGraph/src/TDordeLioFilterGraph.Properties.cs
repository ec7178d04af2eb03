/*
 * Exposes the filter graph's settings and status as properties and indexed get_/set_ accessor
 * methods. Many of the image-processing setters forward the value to Device on channel 0, and only
 * when ImgProc is true. Their getters pass the address of a local to the device and return that
 * local's default when ImgProc is false. Other members read or write backing fields and per-index
 * arrays directly, or go through helper methods of the class. The fusion, recording-metadata and
 * merged-playback members read and write the unmanaged FGunm structure through pointers.
 * SetFusionRect and ConvertFusionRectangle use one shared mapping between overlay-relative and
 * output-rectangle coordinates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Sockets;
using System.Drawing.Imaging;
using DordeLio.ImagerDevice;
using DordeLio.FilterGraph;


namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Filter Graph.
    /// </summary>
    public partial class TDordeLioFilterGraph : IDisposable
    {
        #region CONSTRUCTORs
        #endregion

        #region PROPERTIES
        // Image Processing
        public bool OffsetEnable { set { if (ImgProc) Device.SetOffsCorrection(0, value); } }
        public bool GainEnable { set { if (ImgProc) Device.SetGainCorrection(0, value); } }
        public bool CorrectionEnable { set { if (ImgProc) Device.SetCorrection(0, value); } }
        public bool DistanceCorrectionEnable { set { if (ImgProc) Device.SetDistanceCorrection(0, value); } }
        /// <summary>
        /// val starts false, so the getter returns false whenever ImgProc is false. Otherwise the
        /// device writes the flag through the pointer to the local.
        /// </summary>
        public unsafe bool FlagForecastEnable { get { bool val = false; if (ImgProc) Device.GetFlagForecast(0, &val); return val; } set { if (ImgProc) Device.SetFlagForecast(0, value); } }
        public bool DeadPixelCorrEnable { set { if (ImgProc) Device.SetDeadPixel(0, value); } }
        public bool DynDeadPixelCorrEnable { set { if (ImgProc) Device.SetDynDeadPixel(0, value); } }
        public bool ExtDynDeadPixelCorrEnable { set { if (ImgProc) Device.SetExtDynDeadPixel(0, value); } }
        public TAutoSkimMode AutoSkimMode { set { if (ImgProc) Device.SetAutoSkimMode(0, value); } }
        public bool AutoSkimFreeze { set { if (ImgProc) Device.SetAutoSkimFreeze(0, value); } }
        public bool AutoSkimDirect { set { if (ImgProc) Device.SetAutoSkimDirect(0, value); } }
        /// <summary>
        /// Same pattern as FlagForecastEnable: false is returned when ImgProc is false, otherwise
        /// the device's value.
        /// </summary>
        public unsafe bool MirrorHorizontal { get { bool val = false; if (ImgProc) Device.GetMirrorHorz(0, &val); return val; } set { if (ImgProc) Device.SetMirrorHorz(0, value); } }
        public unsafe bool MirrorVertical { get { bool val = false; if (ImgProc) Device.GetMirrorVert(0, &val); return val; } set { if (ImgProc) Device.SetMirrorVert(0, value); } }
        /// <summary>
        /// index selects the per-index setting, while the device channel stays fixed at 0 as in
        /// every other Device call here.
        /// </summary>
        public void set_AutoRangeMode(int index, byte val) { if (ImgProc) Device.SetAutoRangeMode(0, index, val); }
        /// <summary>
        /// This setter has no ImgProc check of its own and leaves any guarding to
        /// SetUseNonLinearColorTable.
        /// </summary>
        public void set_NonLinearColorTable(int index, bool val) { SetUseNonLinearColorTable(index, val); }
        public void set_EnableMeanAndSigma(int index, bool val) { if (ImgProc) Device.SetEnableMeanAndSigma(0, index, val); }
        public sbyte TempTableParamsMode { set { if (ImgProc) Device.SetTempTableParamsMode(0, value); } }
        public ulong Serialnumber { get { return GetSerialnumber(); } }
        public float TempFlag { set { if (ImgProc) Device.SetTempFlag(0, value); } }
        public float TempBox { set { if (ImgProc) Device.SetTempBox(0, value); } }
        public float TempChip { set { if (ImgProc) Device.SetTempChip(0, value); } }
        public float TempOptics { set { if (ImgProc) Device.SetTempOptics(0, value); } }
        public ushort SnapshotVideoIndex { set { if (ImgProc) Device.SetSnapshotVideoIndex(0, value); } }
        /// <summary>
        /// The getter starts from a null array and relies on GetPifAIs to replace it through the
        /// ref parameter, so null comes back if that call leaves it unassigned.
        /// </summary>
        public ushort[] PIFAI { get { ushort[] val = null; GetPifAIs(ref val); return val; } set { SetPifAIs(value); } }
        public uint PIFDI { set { if (ImgProc) Device.SetPifDI(0, value); } }
        public uint FrameCounter { set { if (ImgProc) Device.SetFrameCounter(0, value); } }
        public void set_DifferenceMode(int index, bool val) { if (ImgProc) Device.SetDifferenceMode(0, index, val); }
        /// <summary>Differenz-Bild</summary>
        public short[,] get_DifferenceImage(int index) { short[,] val = null; GetDifferenceImage(index, ref val); return val; }
        /// <summary>
        /// get_DifferenceImage above uses the same pattern and yields null unless
        /// GetDifferenceImage fills the array.
        /// </summary>
        public void set_DifferenceImage(int index, short[,] val) { SetDifferenceImage(index, val); }
        #endregion

        #region METHODs
        #endregion

        #region PROPERTIES
        // Control
        public bool VisibleCamEnable { get { return fVisibleCamEnable; } set { fVisibleCamEnable = value; } }
        /// <summary>
        /// Read-only here; the backing field is changed elsewhere in the class.
        /// </summary>
        public bool VisibleCamActive { get { return fVisibleCamActive; } }
        public bool VisibleStream { get { return fVisibleStream; } }
        public bool VisVideoOverlayEnable { get { return fVisVideoOverlayEnable; } set { fVisVideoOverlayEnable = value; } }
        public bool ValidVideoFormat { get { return fValidVideoFormat; } }
        public bool FusionEnable { get { return fFusionEnable; } set { fFusionEnable = value; } }
        /// <summary>
        /// All three conditions must hold: the caller enabled fusion, the visible stream is
        /// running, and the unmanaged fusion mode is nonzero. For example, enabled with a running
        /// stream but fFusionMode 0 gives false.
        /// </summary>
        public unsafe bool FusionActive { get { return fFusionEnable && fVisibleStream && FGunm->fFusionMode != 0; } }
        public bool AntiFlicker { set { if (ImgProc) Device.SetAntiFlicker(0, value); } }
        /// <summary>
        /// Unlike the Device-based getters, there is no ImgProc check here; the result is whatever
        /// GetLaserEnable writes through the pointer, or false.
        /// </summary>
        public unsafe bool LaserEnable { get { bool val = false; GetLaserEnable(&val); return val; } set { SetLaserEnable(value); } }
        public bool ReportHID { get { bool val = false; GetReportHID(ref val); return val; } set { SetReportHID(value); } }
        /// <summary>
        /// Returns 0 when ImgProc is false, because the device is not queried.
        /// </summary>
        public unsafe ushort FocusmotorPosition { get { ushort val = 0; if (ImgProc) Device.GetFocusmotorPos(0, &val); return val; } set { if (ImgProc) Device.SetFocusmotorPos(0, value); } }

        // IMPORTANT: if a device have the IsLocalDevice property then he does not have an EthernetDevice and vice versa
        public DevType DeviceType { get { return fDevType; } }
        /// <summary>
        /// Each Is* property compares fDevType with a single enum value, so at most one of them is
        /// true at a time.
        /// </summary>
        public bool IsLocalDevice { get { return (fDevType == DevType.Local) ? true : false; } }
        public bool IsEthernetDevice { get { return (fDevType == DevType.Ethernet) ? true : false; } }
        public bool IsRemoteDevice { get { return (fDevType == DevType.Remote) ? true : false; } }
        public bool IsMergedDevice { get { return (fDevType == DevType.Merged) ? true : false; } }
        public bool IsLocalHIDonlyDevice { get { return (fDevType == DevType.LocalHIDonly) ? true : false; } }

        public bool RemoteDeviceIsBroken { get { return fRemoteDeviceIsBroken; } }

        /// <summary>
        /// True only when RemoteDev exists, has exactly two connections, and the second one has a
        /// socket. The device must also not be flagged broken, and Socket.Connected must report
        /// true, which reflects the state at the socket's last I/O operation.
        /// </summary>
        public bool RemoteDeviceIsConnected
        {
            get
            {
                if (RemoteDev != null)
                {
                    ImagerRemoteDevice.SocketThread[] connections = RemoteDev.Connections;
                    // Any connection count other than two falls through to false.
                    if (connections.Length == 2)
                    {
                        Socket socket = connections[1].clientSocket;
                        if (socket == null)
                            return false;
                        if (fRemoteDeviceIsBroken)
                            return false;
                        return socket.Connected;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Only a remote device with a RemoteDev instance gets the keep-connection flag; for any
        /// other device type this call does nothing.
        /// </summary>
        public void RemoteDeviceKeepConnection()
        {
            if (fDevType == DevType.Remote && RemoteDev != null)
                fRemoteDeviceKeepConnection = true;
        }

        public bool WaitForEthernetReconnection { get { return fWaitForEthernetReconnection; } set { fWaitForEthernetReconnection = value; } }

        /// <summary>
        /// Maps a rectangle given in output coordinates into coordinates relative to the fusion
        /// OutputRect of videoIndex. With left 0.2 and right 0.6, Rect.Left 0.3 becomes
        /// (0.3-0.2)/0.4 = 0.25, and a width of 0.2 becomes 0.5. This is the inverse of the scaling
        /// in SetFusionRect.
        /// </summary>
        public unsafe RectangleF ConvertFusionRectangle(RectangleF Rect, int videoIndex)
        {
            RectangleF result = default(RectangleF);
            _VMR9NormalizedRect* ptr = &FGunm->fusion[videoIndex].OutputRect;

            // conversion rectangle to absolute rectangle
            result.X = (float)((Rect.Left - ptr->left) / (ptr->right - ptr->left));
            result.Y = (float)((Rect.Top - ptr->top) / (ptr->bottom - ptr->top));
            result.Width = (float)(Rect.Width / (ptr->right - ptr->left));
            result.Height = (float)(Rect.Height / (ptr->bottom - ptr->top));

            return result;
        }

        public unsafe void SetFusionRect(int FGDispIndex, RectangleF Rect, float Alpha)
        {
            // Nothing in the unmanaged fusion state is touched unless fusion is active.
            if (FusionActive == false)
                return;

            TVMR* ptr = &FGunm->fusion[FGDispIndex];

            // FusionActive already requires fVisibleStream and fFusionEnable, so in practice
            // fOptimizeOvl alone picks this branch. The branch scales each edge into OutputRect:
            // with left 0.2 and right 0.6, Rect.Left 0.25 becomes 0.25*0.4+0.2 = 0.3.
            if (fOptimizeOvl && fVisibleStream && fFusionEnable)
            {
                double dif;
                dif = ptr->OutputRect.right - ptr->OutputRect.left;
                ptr->CurrentOutputRect.left = (float)(Rect.Left * dif + ptr->OutputRect.left);
                dif = ptr->OutputRect.bottom - ptr->OutputRect.top;
                ptr->CurrentOutputRect.top = (float)(Rect.Top * dif + ptr->OutputRect.top);
                dif = ptr->OutputRect.right - ptr->OutputRect.left;
                ptr->CurrentOutputRect.right = (float)(Rect.Right * dif + ptr->OutputRect.left);
                dif = ptr->OutputRect.bottom - ptr->OutputRect.top;
                ptr->CurrentOutputRect.bottom = (float)(Rect.Bottom * dif + ptr->OutputRect.top);
            }
            else
            {
                // Without overlay optimization the rectangle is stored unchanged.
                ptr->CurrentOutputRect.left = Rect.Left;
                ptr->CurrentOutputRect.top = Rect.Top;
                ptr->CurrentOutputRect.right = Rect.Right;
                ptr->CurrentOutputRect.bottom = Rect.Bottom;
            }
            // Both the current rectangle and the alpha must be written before SetOutputRect_Alpha,
            // which acts on the stored values for this display index.
            ptr->CurrentAlpha = Alpha;
            SetOutputRect_Alpha(FGDispIndex);
        }
        #endregion

        #region METHODs
        #endregion

        #region PROPERTIES
        public Size CanvasSize
        {
            get { return canvasSize; }
            set
            {
                canvasSize = value;
            }
        }

        /// <summary>
        /// Reports the averaged buffer-processing time, not the time of the last frame.
        /// </summary>
        public TimeSpan ImgProcTime { get { return Time_NewBuffer_Avg; } }
        public void set_FreezeImage(int index, bool val) { if (ImgProc) Device.SetFreezeImage(0, index, val); }

        public string ArrangeUserDefFilename { get { return fArrangeUserDefFilename; } set { fArrangeUserDefFilename = value; } }
        /// <summary>
        /// The plain palette alpha uses slot 0, and High/Mid/Low use slots 1, 2 and 3. The same 1-3
        /// mapping applies to the colors-mode and color setters below.
        /// </summary>
        public void set_PaletteAlpha(int index, double val) { SetExtendedPaletteAlpha(index, 0, val); }
        public void set_PaletteAlphaHigh(int index, double val) { SetExtendedPaletteAlpha(index, 1, val); }
        public void set_PaletteAlphaMid(int index, double val) { SetExtendedPaletteAlpha(index, 2, val); }
        public void set_PaletteAlphaLow(int index, double val) { SetExtendedPaletteAlpha(index, 3, val); }
        public void set_ExtendedColorsModeHigh(int index, TExtColorsMode val) { SetExtendedColorsMode(index, 1, val); }
        public void set_ExtendedColorsModeMid(int index, TExtColorsMode val) { SetExtendedColorsMode(index, 2, val); }
        public void set_ExtendedColorsModeLow(int index, TExtColorsMode val) { SetExtendedColorsMode(index, 3, val); }
        public void set_ExtendedColorHigh(int index, int val) { SetExtendedColor(index, 1, val); }
        public void set_ExtendedColorMid(int index, int val) { SetExtendedColor(index, 2, val); }
        public void set_ExtendedColorLow(int index, int val) { SetExtendedColor(index, 3, val); }

        /// <summary>
        /// The range minimum and maximum setters follow the same High=1, Mid=2, Low=3 slot mapping.
        /// </summary>
        public void set_ExtendedPaletteRangeMinHigh(int index, int val) { SetExtendedPaletteRangeMin(index, 1, val); }
        public void set_ExtendedPaletteRangeMinMid(int index, int val) { SetExtendedPaletteRangeMin(index, 2, val); }
        public void set_ExtendedPaletteRangeMinLow(int index, int val) { SetExtendedPaletteRangeMin(index, 3, val); }
        public void set_ExtendedPaletteRangeMaxHigh(int index, int val) { SetExtendedPaletteRangeMax(index, 1, val); }
        public void set_ExtendedPaletteRangeMaxMid(int index, int val) { SetExtendedPaletteRangeMax(index, 2, val); }
        public void set_ExtendedPaletteRangeMaxLow(int index, int val) { SetExtendedPaletteRangeMax(index, 3, val); }

        /// <summary>Media sample optimization for IR video</summary>
        public bool Optimize { get { return fOptimize; } set { fOptimize = value; } }
        /// <summary>Media sample optimization for Overlay video</summary>
        public bool OptimizeOvl { get { return fOptimizeOvl; } set { fOptimizeOvl = value; } }
        /// <summary>
        /// Read-only here; the per-axis factor is applied in get_ResolutionForRenderingIR.
        /// </summary>
        public Point PreMagnification { get { return fPreMagnification; } }

        /// <summary>Faster temperature calculation on video - lower resolution</summary>
        public bool HighspeedTemps { get { return fHighspeedTemps; } set { fHighspeedTemps = value; } }
        /// <summary>Higher temperature resolution on video</summary>
        public bool HighresolutionTemps { get { return fHighresolutionTemps; } set { fHighresolutionTemps = value; } }
        /// <summary>Extended Temp Range Mode</summary>
        public ExtendedTempRangeMode ExtTempRangeMode
        {
            get { return fExtTempRangeMode; }
            set
            {
                fExtTempRangeMode = value;
                // Any mode other than Off switches the extended temperature range flag on, so both
                // fields always change together.
                fEnableExtendedTempRange = (value == ExtendedTempRangeMode.Off ? false : true);
            }
        }
        /// <summary>
        /// The first argument selects the stream: 0 for IR display, 1 for visible display, 2 for
        /// recording.
        /// </summary>
        public Reducing get_DisplayReducingIR(int index) { return GetDisplayReducing(0, index); }
        public void set_DisplayReducingIR(int index, Reducing val) { SetDisplayReducing(0, index, val); }
        public Reducing get_DisplayReducingVis(int index) { return GetDisplayReducing(1, index); }
        public void set_DisplayReducingVis(int index, Reducing val) { SetDisplayReducing(1, index, val); }
        public Reducing get_RecordingReducing(int index) { return GetDisplayReducing(2, index); }
        public void set_RecordingReducing(int index, Reducing val)
        {
            // Unlike the display setters, recording reduction goes through ConfigFrameReduce
            // rather than SetDisplayReducing, although the getter reads through
            // GetDisplayReducing.
            ConfigFrameReduce(2, index, val);
        }
        /// <summary>
        /// The getter returns the field, while the setter defers to SetPlayRate, so the stored rate
        /// is whatever that method keeps.
        /// </summary>
        public double PlayRate { get { return fPlayRate; } set { SetPlayRate(value); } }
        public void set_AlternativeTemperatureTableCount(int index, int val) { if (ImgProc) Device.SetAltEnergyTableCount(0, index, val); }
        #endregion

        #region METHODs
        #endregion

        #region PROPERTIES
        public Size get_ResolutionIR(int index)
        {
            return GetResolutionIR(index, false);
        }
        /// <summary>
        /// Differs from get_ResolutionIR only in passing IsPreviewingOrCapturing as the second
        /// argument instead of false.
        /// </summary>
        public Size get_SourceResolutionIR(int index)
        {
            return GetResolutionIR(index, IsPreviewingOrCapturing);
        }
        public Size get_EffectiveResolutionIR(int index)
        {
            // LineScannerSightingView
            if (fLinescannerSightingView)
                return new Size(0, 0);

            return GetResolutionIR(index, false);
        }
        public Size get_ResolutionVis(int index)
        {
            return GetResolutionVis(index, false);
        }
        /// <summary>
        /// Always queries video index 0 with the second argument true.
        /// </summary>
        public Size SourceResolutionVis { get { return GetResolutionVis(0, true); } }
        /// <summary>
        /// Stages 1, 2 and 3 of GetArrangedResolution give the size after rotation, zoom and the
        /// user-defined arrangement.
        /// </summary>
        public Size ResolutionAfterRotation { get { return GetArrangedResolution(1); } }
        public Size ResolutionAfterZoom { get { return GetArrangedResolution(2); } }
        public Size ResolutionAfterUserDef { get { return GetArrangedResolution(3); } }
        public Size get_ResolutionForRenderingIR(int index)
        {
            Size size = GetResolutionIR(index, false);
            // Only factors above 1 enlarge the size, and zero or negative factors count as 1. For
            // example, 160x120 with a pre-magnification of (2,1) renders at 320x120.
            size.Width *= (fPreMagnification.X > 1 ? fPreMagnification.X : 1);
            size.Height *= (fPreMagnification.Y > 1 ? fPreMagnification.Y : 1);
            return size;
        }
        public Size get_ResolutionForRenderingVis(int index)
        {
            return GetResolutionVis(index, false);
        }
        public Size get_VideoPanelSize(int index) { return VideoSize[index]; }
        public void set_VideoPanelSize(int index, Size val) { VideoSize[index] = val; }
        public bool get_KeepAspectRatio(int index) { return fKeepAspectRatio[index]; }
        public void set_KeepAspectRatio(int index, bool val) { fKeepAspectRatio[index] = val; }
        public bool get_WidenNarrowFormats(int index) { return fWidenNarrowFormats[index]; }
        public void set_WidenNarrowFormats(int index, bool val) { fWidenNarrowFormats[index] = val; }

        public void set_TempPickerCount(int index, int val) { if (ImgProc) Device.SetTempPickerCount(0, index, val); }

        /// <summary>
        /// These fail-safe setters only store fields; nothing is sent to the device at the moment
        /// of assignment.
        /// </summary>
        public ushort FailSafeToPIFAO_Voltage { set { fFailSafeToPIFAOVoltage = value; } }
        public byte FailSafeToPIFAO_Channel { set { fFailSafeToPIFAO_Channel = value; } }
        public byte FailSafeToPIFDO_Channel { set { fFailSafeToPIFDO_Channel = value; } }
        public FailSafe FailSafeToPIF_ViaAO { set { fFailSafeToPIF_ViaAO = value; } }
        public FailSafe FailSafeToPIF_ViaDO { set { fFailSafeToPIF_ViaDO = value; } }


        public FailSafe FailSafeToPIF_ViaFS { set { fFailSafeToPIF_ViaFS = value; } }

        public bool FailSafeToPIF_Alarm { set { fFailSafeToPIF_Alarm_FromMainProg = value; } }

        /// <summary>
        /// Unlike the neighbouring fail-safe setters, this one acts immediately through
        /// SetFailSafeViaFS.
        /// </summary>
        public bool FailSafeViaFS { set { SetFailSafeViaFS(value); } }
        public void set_SpotExcludeAreas(int index, ValueType[] val) { SetSpotExcludeAreas(index, val); }
        public int Playing_InfoFrameCount { get { return fPlaying_InfoFrameCount; } }


        public void set_ImagerRangeTolerance(int index, float val) { if (ImgProc) Device.SetTempRangeTolerance(0, index, val); }
        public void set_ImagerMinRangeDiff(int index, float val) { if (ImgProc) Device.SetMinRangeDiff(0, index, val); }
        public bool IsClippedFormat
        {
            get
            {
                // True only while previewing or capturing with a clipped format available, and
                // only if the current format's maximum clip position is nonzero on either axis. A
                // format whose maximum is (0,0) cannot be moved and counts as not clipped.
                if (IsPreviewingOrCapturing && HasClippedFormat)
                {
                    Point clippedFormatMaxPosition = GetClippedFormatMaxPosition(GetCurrentVideoFormat());
                    if (clippedFormatMaxPosition.X > 0 || clippedFormatMaxPosition.Y > 0)
                        return true;
                    return false;
                }
                return false;
            }
        }
        /// <summary>
        /// The two swaps cancel out, so the device receives value.X then value.Y. Each is cast to
        /// ushort, so values outside 0..65535 wrap.
        /// </summary>
        public Point ClippedFormatPosition { set { ushort x = (ushort)value.Y; ushort y = (ushort)value.X; if (ImgProc) Device.SetClippedFormatPosition(0, y, x); } }
        public ushort[] RecMD_PIFAI { get; set; }
        public unsafe ushort RecMD_TempRangeDecimal_EffValue
        {
            get
            {
                // The metadata pointer is read from the unmanaged graph state on every call.
                RecordingMetadata* ptr = FGunm->CurrentRecordingMetadata;

                // Missing metadata, or a record block smaller than 1005, yields the default of 1.
                if (ptr == null || ptr->recBlockSize < 1005)
                    return 1;

                if (fHighresolutionTemps)
                    return ptr->TempRangeDecimal;

                // Without high-resolution temps the raw value is capped at 1: raw 2 gives 1, and
                // raw 0 stays 0.
                return (ushort)(ptr->TempRangeDecimal < 1 ? ptr->TempRangeDecimal : 1);
            }
        }
        public unsafe int RecFrameSize { get { return fRecFrameSize; } }
        public unsafe long RecFileSize { get { return fRecFileSize; } }
        public unsafe SnapshotMetadata MergedPlaymetadata
        {
            get
            {
                // A zero pointer means no merged snapshot metadata is available, and null is
                // returned. Otherwise a managed wrapper is built around the unmanaged block on
                // each call.
                uint ptr = (uint)FGunm->SnapshotMetadataFromMerger;

                if (ptr != 0)
                    return new SnapshotMetadata((global::SnapshotMetadata*)ptr);
                return null;
            }
        }
        public string MasterConfigDirectory { get { return fMasterConfigDirectory; } set { SetMasterConfigDirectory(value); } }
        /// <summary>
        /// The setter caches the string and forwards it. In Play mode the getter reads from
        /// GetNMEAString; in any other mode it returns the last string set, which is null before
        /// the first assignment.
        /// </summary>
        public string NMEAString { set { lastNMEAString = value; SetNMEAString(value); } get { if (fMode == FGMode.Play) return GetNMEAString(); else return lastNMEAString; } }
        #endregion

        #region METHODs - CURRENT MODE
        public bool UseSecondaryGraph { get { return useSecondaryGraph; } }
        public FastCaptureMode FastCaptureModeSelect
        {
            get { return currentFastCaptureMode;  }
            set
            {
                if (currentFastCaptureMode == FastCaptureMode.FastCaptureIIisrecording && value == FastCaptureMode.FastCaptureII)
                {
                    //The last selected mode to "snapshot to temp picker" is from fast record. 
                    //It is neccessary to clean up the filesize to restart the next recording with updating settings.
                    fRecFileSize = 0;
                }
                // Every other transition only stores the new mode; the file size is kept.
                currentFastCaptureMode = value;
            }
        }

        public byte FastCaptureImageQueue_TriggerTrackState_Set
        {
            get
            {
                // A plain accessor over the trigger-track state field, with no checks on read or
                // write.
                return FastCaptureImageQueue_TriggerTrackState;
            }
            set
            {
                FastCaptureImageQueue_TriggerTrackState = value;
            }
        }
        #endregion
    }
}
