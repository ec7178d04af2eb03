/*
 * Exposes imager-device settings and queries on the filter graph as thin wrappers. Most of them
 * forward to static imager device calls with device index 0 and return the callee's HRESULT-style
 * int unchanged. Each plain wrapper first checks the ImgProc flag; when it is false, the wrapper
 * returns a failure code without reaching the device or writing any output pointer. Some wrappers
 * return E_FAIL on that path and others return E_POINTER. A few calls go through the Img instance
 * instead, and the PIF channel-count queries also branch on fDevType, sending remote sources to
 * RemoteDev and merged sources to Merger. The analog and digital input counts also branch on
 * fMode, so playback and show modes answer from recorded data or metadata instead of hardware.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;


using Device = DordeLio.ImagerDevice.Device;

namespace DordeLio.FilterGraph
{
    public partial class TDordeLioFilterGraph : IDisposable
    {
        #region functions

        #region device

        /// <summary>
        /// Merged sources pause through the Merger and get E_FAIL when no Merger is attached. Every
        /// other device type uses device 0, and only when ImgProc is set. fDevType is tested before
        /// ImgProc, so a merged graph can pause even while ImgProc is false.
        /// </summary>
        public int RawFilePause()
        {
            if (this.fDevType == DevType.Merged)
            {
                if (this.Merger != null)
                {
                    return this.Merger.RawFilePause();
                }
                else
                {
                    return HRESULT.E_FAIL;
                }
            }
            else
            {
                if (this.ImgProc)
                {
                    return DordeLio.ImagerDevice.Device.RawFilePause(0);
                }
                else
                {
                    return HRESULT.E_FAIL;
                }
            }
        }

        /// <summary>
        /// Hands the display range for one video stream straight to the device. No ordering check
        /// is made here, so Min greater than Max reaches the device exactly as given. Returns
        /// E_FAIL without any device call when ImgProc is false.
        /// </summary>
        public int SetImagerRange(int VideoIndex, float Min, float Max)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetMinMax(0, VideoIndex, Min, Max);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Min and Max are filled only by the device call. When ImgProc is false they keep whatever
        /// the caller put there and E_FAIL is returned, so the return value must be checked before
        /// the outputs are read.
        /// </summary>
        public unsafe int GetImagerRange(int VideoIndex, float* Min, float* Max)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetMinMax(0, VideoIndex, Min, Max);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Passes an integer difference offset for the given video index to the device unchanged.
        /// Returns E_FAIL when ImgProc is false.
        /// </summary>
        public int SetImagerDiffOffset(int VideoIndex, int Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetDiffOffset(0, VideoIndex, Val);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// pVal is written only by the device; on the E_FAIL path it is left as the caller set it.
        /// </summary>
        public unsafe int GetImagerDiffOffset(int VideoIndex, int* pVal)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetDiffOffset(0, VideoIndex, pVal);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Forwards the minimum range difference for one video index as a float, with no clamping
        /// or validation done on this side.
        /// </summary>
        public int SetImagerMinRangeDiff(int VideoIndex, float Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetMinRangeDiff(0, VideoIndex, Val);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Reads the same per-video value that SetImagerMinRangeDiff writes; pVal is untouched on
        /// the E_FAIL path.
        /// </summary>
        public unsafe int GetImagerMinRangeDiff(int VideoIndex, float* pVal)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetMinRangeDiff(0, VideoIndex, pVal);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Range limits are passed as a min/max pair per video index. Like SetImagerRange, the pair
        /// is not checked for order before it reaches the device.
        /// </summary>
        public int SetImagerRangeLimits(int VideoIndex, float Min, float Max)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetRangeLimits(0, VideoIndex, Min, Max);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Both limit pointers are written only by the device call; on the disabled path they keep
        /// their previous contents.
        /// </summary>
        public unsafe int GetImagerRangeLimits(int VideoIndex, float* Min, float* Max)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetRangeLimits(0, VideoIndex, Min, Max);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// The wrapper name says range tolerance while the device call is SetTempRangeTolerance;
        /// both take the same float for one video index.
        /// </summary>
        public int SetImagerRangeTolerance(int VideoIndex, float Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetTempRangeTolerance(0, VideoIndex, Val);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Val is filled by the device's GetTempRangeTolerance when ImgProc is set; otherwise
        /// E_FAIL is returned and Val is not touched.
        /// </summary>
        public unsafe int GetImagerRangeTolerance(int VideoIndex, float* Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetTempRangeTolerance(0, VideoIndex, Val);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// From here the disabled path returns E_POINTER rather than E_FAIL, so a caller that only
        /// compares against E_FAIL will miss these failures. AutoRangeMode is written by the device
        /// as a single byte.
        /// </summary>
        public unsafe int GetAutoRangeMode(int VideoIndex, byte* AutoRangeMode)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetAutoRangeMode(0, VideoIndex, AutoRangeMode);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// The byte mode is forwarded unchanged; no range of valid modes is enforced on this side.
        /// </summary>
        public int SetAutoRangeMode(int VideoIndex, byte AutoRangeMode)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetAutoRangeMode(0, VideoIndex, AutoRangeMode);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// useNLCT is written by the device call for the given video index; on the E_POINTER path
        /// it is not written.
        /// </summary>
        public unsafe int GetUseNonLinearColorTable(int VideoIndex, bool* useNLCT)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetUseNonLinearColorTable(0, VideoIndex, useNLCT);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Asks the device to rebuild the non-linear color table for one video index. No table data
        /// passes through this wrapper.
        /// </summary>
        public int RecalcNonLinearColorTable(int VideoIndex)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.RecalcNonLinearColorTable(0, VideoIndex);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Reports through a bool pointer whether mean and sigma computation is enabled for the
        /// video index.
        /// </summary>
        public unsafe int GetEnableMeanAndSigma(int VideoIndex, bool* EnableMeanAndSigma)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetEnableMeanAndSigma(0, VideoIndex, EnableMeanAndSigma);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// The U1 marshalling attribute declares the flag as a one-byte boolean for interop
        /// callers, which matches the bool pointers used by the getter.
        /// </summary>
        public int SetEnableMeanAndSigma(int VideoIndex, [MarshalAs(UnmanagedType.U1)] bool EnableMeanAndSigma)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetEnableMeanAndSigma(0, VideoIndex, EnableMeanAndSigma);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Temperature values such as this one are device-wide rather than per video, so unlike the
        /// range setters there is no VideoIndex parameter.
        /// </summary>
        public int SetTempFlag(float Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetTempFlag(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// pVal is written by the device's GetTempFlag only when ImgProc is set.
        /// </summary>
        public unsafe int GetTempFlag(float* pVal)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetTempFlag(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Forwards a device-wide float to SetTempBox on device 0.
        /// </summary>
        public int SetTempBox(float Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetTempBox(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Device-wide read; pVal is untouched on the E_POINTER path.
        /// </summary>
        public unsafe int GetTempBox(float* pVal)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetTempBox(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Forwards a device-wide float to SetTempChip on device 0.
        /// </summary>
        public int SetTempChip(float Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetTempChip(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Reads the value stored by SetTempChip, through the same device-0 call pattern.
        /// </summary>
        public unsafe int GetTempChip(float* pVal)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetTempChip(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Forwards a device-wide float to SetTempOptics on device 0.
        /// </summary>
        public int SetTempOptics(float Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetTempOptics(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Device-wide read of the optics value; on the E_POINTER path pVal keeps its prior
        /// contents.
        /// </summary>
        public unsafe int GetTempOptics(float* pVal)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetTempOptics(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Selects, by ushort index, which video stream the device uses for snapshots. The index is
        /// not checked against the number of streams here.
        /// </summary>
        public int SetSnapshotVideoIndex(ushort Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetSnapshotVideoIndex(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Val receives the snapshot stream index from the device.
        /// </summary>
        public unsafe int GetSnapshotVideoIndex(ushort* Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetSnapshotVideoIndex(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// PifInChn picks the PIF input channel, and Val is the raw ushort handed to the device for
        /// that channel.
        /// </summary>
        public int SetPifAI(ushort Val, byte PifInChn)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetPifAI(0, Val, PifInChn);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Channel selection comes after the output pointer here, the reverse of the setter's
        /// value-then-channel order.
        /// </summary>
        public unsafe int GetPifAI(ushort* pVal, byte PifInChn)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetPifAI(0, pVal, PifInChn);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Writes the digital input word to device 0 without routing by device type, unlike
        /// GetPifDI below.
        /// </summary>
        public int SetPifDI(uint Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetPifDI(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Unlike most getters, this one routes by fDevType after the ImgProc gate. An ImgProc of
        /// false returns E_POINTER before the device type is examined.
        /// </summary>
        public unsafe int GetPifDI(uint* pVal)
        {
            if (this.ImgProc)
            {
                switch (this.fDevType)
                {
                    // Local, Ethernet, HID-only and Remote types all read the digital inputs from
                    // device 0 directly.
                    case DevType.Local:
                    case DevType.Ethernet:
                    case DevType.LocalHIDonly:
                    case DevType.Remote:
                        return DordeLio.ImagerDevice.Device.GetPifDI(0, pVal);
                    case DevType.Merged:
                        // The Merger call's outcome is not inspected; S_OK is returned whenever a
                        // Merger exists.
                        if (this.Merger != null)
                        {
                            this.Merger.GetPifDI(pVal);
                            return HRESULT.S_OK;
                        }
                        else
                        {
                            return FilterGraphHResult.E_POINTER;
                        }
                    // Any other device type gets E_FAIL, and pVal is not written.
                    default:
                        return HRESULT.E_FAIL;
                }
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Sets the device frame counter to the given unsigned value.
        /// </summary>
        public int SetFrameCounter(uint Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetFrameCounter(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// pVal receives the device's current frame counter when ImgProc is set.
        /// </summary>
        public unsafe int GetFrameCounter(uint* pVal)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetFrameCounter(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Writes a 64-bit version value from the device's GetDLLVersion into pVal.
        /// </summary>
        public unsafe int GetImagerDLLVersion(Int64* pVal)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetDLLVersion(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Remote sources answer from the TempChipRef value held by RemoteDev, without checking
        /// ImgProc or calling the device. All other device types fall through to the ImgProc-gated
        /// device call.
        /// </summary>
        public unsafe int GetTempChipRef(float* pVal)
        {
            if (this.fDevType == DevType.Remote)
            {
                // get value from remote device

                *pVal = this.RemoteDev.TempChipRef;

                return HRESULT.S_OK;
            }
            else
            {
                if (this.ImgProc)
                {
                    return DordeLio.ImagerDevice.Device.GetTempChipRef(0, pVal);
                }
                else
                {
                    return FilterGraphHResult.E_POINTER;
                }
            }
        }

        /// <summary>
        /// Turns difference mode on or off for one video index; the bool is passed as a one-byte
        /// value.
        /// </summary>
        public int SetDifferenceMode(int VideoIndex, [MarshalAs(UnmanagedType.U1)] bool Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetDifferenceMode(0, VideoIndex, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Val receives the difference-mode flag for the video index from the device.
        /// </summary>
        public unsafe int GetDifferenceMode(int VideoIndex, bool* Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetDifferenceMode(0, VideoIndex, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Flattens a managed two-dimensional image into one contiguous buffer, because the device
        /// call takes a raw pointer plus width and height.
        /// </summary>
        public unsafe int SetDifferenceImage(int VideoIndex, short[,] differenceImage)
        {
            if (this.ImgProc)
            {
                int ret;
                uint j;
                // Dimension 0 is taken as rows (height) and dimension 1 as columns (width). Both
                // are narrowed to ushort, and the buffer is sized from those narrowed values, so
                // the copy loop and the allocation always agree.
                ushort Height = (ushort)differenceImage.GetLength(0);
                ushort Width = (ushort)differenceImage.GetLength(1);
                ushort Loops1, Loops2;

                // Create and fill one dimensional array
                short[] rawData = new short[Width * Height];

                // Copies row by row, so element [r, c] lands at j = r * Width + c. For a 2×3
                // image, [1,0] goes to index 3 and [1,2] to index 5. The Height and Width checks
                // guard the do-while loops, so an image with an empty dimension copies nothing
                // instead of reading [0,0].
                Loops1 = 0;
                j = 0;
                if (Height > (uint)0)
                {
                    do
                    {
                        Loops2 = 0;
                        if (Width > (uint)0)
                        {
                            do
                            {
                                rawData[j] = differenceImage[Loops1, Loops2];
                                j++;
                                Loops2++;
                            }
                            while (Loops2 < Width);
                        }
                        Loops1++;
                    }
                    while (Loops1 < Height);
                }

                // fixed pins rawData so the garbage collector cannot move it while the device
                // reads through ptr. The pointer is only valid inside this block, so the device
                // call has to stay within it.
                fixed (short* ptr = rawData)
                {
                    ret = DordeLio.ImagerDevice.Device.SetDifferenceImage(0, VideoIndex, ptr, Width, Height);
                }
                return ret;
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Asks the device to load its stored difference image for the video index; no image data
        /// crosses this wrapper.
        /// </summary>
        public int LoadDifferenceImage(int VideoIndex)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.LoadDifferenceImage(0, VideoIndex);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Asks the device to store the current difference image for the video index; this is the
        /// counterpart of LoadDifferenceImage.
        /// </summary>
        public int StoreDifferenceImage(int VideoIndex)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.StoreDifferenceImage(0, VideoIndex);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Passes a value and a ushort index straight to SetTestData on device 0.
        /// </summary>
        public int SetTestData(uint Val, ushort Index)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetTestData(0, Val, Index);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Freezes or unfreezes the image for one video index on the device.
        /// </summary>
        public int SetFreezeImage(int VideoIndex, [MarshalAs(UnmanagedType.U1)] bool Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetFreezeImage(0, VideoIndex, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Val receives whether the image for the video index is currently frozen.
        /// </summary>
        public unsafe int IsFreezeImage(int VideoIndex, bool* Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.IsFreezeImage(0, VideoIndex, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Switches a device-wide anti-flicker flag.
        /// </summary>
        public int SetAntiFlicker([MarshalAs(UnmanagedType.U1)] bool Val)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.SetAntiFlicker(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// pVal receives the anti-flicker flag; it is untouched on the E_POINTER path.
        /// </summary>
        public unsafe int GetAntiFlicker(bool* pVal)
        {
            if (this.ImgProc)
            {
                return DordeLio.ImagerDevice.Device.GetAntiFlicker(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Device is the using alias for the same static class that the fully qualified calls above
        /// use, so behavior is identical.
        /// </summary>
        public unsafe int GetHasClippedFormat(bool* pVal)
        {
            if (ImgProc)
            {
                return Device.HasClippedFormat(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Sends the x and y position of the clipped format to the device as ushort coordinates.
        /// </summary>
        public int SetClippedFormatPosition(ushort x, ushort y)
        {
            if (ImgProc)
            {
                return Device.SetClippedFormatPosition(0, x, y);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Both coordinates are written by the device, or neither is when ImgProc is false.
        /// </summary>
        public unsafe int GetClippedFormatPosition(ushort* pValx, ushort* pValy)
        {
            if (ImgProc)
            {
                return Device.GetClippedFormatPosition(0, pValx, pValy);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Laser control applies only when Img.HardwareRev lies in 1000..1998; 1999 itself is
        /// excluded by the strict less-than. Outside that band S_FALSE (1) is returned before
        /// ImgProc is checked, so with HardwareRev 2500 the call returns 1 even when ImgProc is
        /// false. Img is read regardless of ImgProc.
        /// </summary>
        public int SetLaserEnable([MarshalAs(UnmanagedType.U1)] bool Val)
        {
            if ((this.Img.HardwareRev >= 1000) && (this.Img.HardwareRev < 1999))
            {
                if (ImgProc)
                {
                    return Device.SetLaserEnable(0, Val);
                }
                else
                {
                    return FilterGraphHResult.E_POINTER;
                }
            }
            else
            {
                return FilterGraphHResult.S_FALSE;
            }
        }

        /// <summary>
        /// Uses the same revision gate as SetLaserEnable. On the S_FALSE path pVal is not written,
        /// so the caller must not read it after a return of 1.
        /// </summary>
        public unsafe int GetLaserEnable(bool* pVal)
        {
            if ((this.Img.HardwareRev >= 1000) && (this.Img.HardwareRev < 1999))
            {
                if (ImgProc)
                {
                    return Device.GetLaserEnable(0, pVal);
                }
                else
                {
                    return FilterGraphHResult.E_POINTER;
                }
            }
            else
            {
                return FilterGraphHResult.S_FALSE;
            }
        }

        /// <summary>
        /// Sends a raw ushort focus motor position, which is not clamped here to the range reported
        /// by GetFocusmotorRange.
        /// </summary>
        public int SetFocusmotorPos(ushort Val)
        {
            if (ImgProc)
            {
                return Device.SetFocusmotorPos(0, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// pVal receives the current focus motor position.
        /// </summary>
        public unsafe int GetFocusmotorPos(ushort* pVal)
        {
            if (ImgProc)
            {
                return Device.GetFocusmotorPos(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// pMin and pMax receive the focus motor limits that callers can use to bound
        /// SetFocusmotorPos.
        /// </summary>
        public unsafe int GetFocusmotorRange(ushort* pMin, ushort* pMax)
        {
            if (ImgProc)
            {
                return Device.GetFocusmotorRange(0, pMin, pMax);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// The device writes the MAC address packed into a 64-bit integer.
        /// </summary>
        public unsafe int GetMACAddress(Int64* pVal)
        {
            if (ImgProc)
            {
                return Device.GetMACAddress(0, pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Triggers a read of calibration data on device 0; only the status is returned.
        /// </summary>
        public int ReadCaliDataFromDevice()
        {
            if (ImgProc)
            {
                return Device.ReadCaliDataFromDevice(0);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// PIF type and serial parameters go through the Img instance rather than the static Device
        /// calls, though the ImgProc gate is still applied first.
        /// </summary>
        public int SetPifType(TPifType PifType, byte PifDeviceCount)
        {
            if (ImgProc)
            {
                return Img.SetPifType(PifType, PifDeviceCount);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Val is passed by ref to Img, and the autonomous flag is forwarded as given.
        /// </summary>
        public int GetPifType(ref TPifType Val, [MarshalAs(UnmanagedType.U1)] bool autonomous)
        {
            if (ImgProc)
            {
                return Img.GetPifType(ref Val, autonomous);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Hands the serial parameter value to Img unchanged.
        /// </summary>
        public int SetDigitalPifSIParams(PifSerialParameters SerialParams)
        {
            if (ImgProc)
            {
                return Img.SetDigitalPifSIParams(SerialParams);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// SerialParams is filled by Img through ref; on the E_POINTER path the caller's value
        /// stays as it was.
        /// </summary>
        public int GetDigitalPifSIParams(ref PifSerialParameters SerialParams, [MarshalAs(UnmanagedType.U1)] bool autonomous)
        {
            if (ImgProc)
            {
                return Img.GetDigitalPifSIParams(ref SerialParams, autonomous);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Both flags pass through unchanged, so the device decides what actual and autonomous
        /// select.
        /// </summary>
        public unsafe int GetPifDeviceCount(byte* Val, [MarshalAs(UnmanagedType.U1)] bool actual, [MarshalAs(UnmanagedType.U1)] bool autonomous)
        {
            if (ImgProc)
            {
                return Device.GetPifDeviceCount(0, Val, actual, autonomous);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// PifIndex selects which PIF device's serial number is written to Serialnumber.
        /// </summary>
        public unsafe int GetPifSerialnumber(byte PifIndex, uint* Serialnumber)
        {
            if (ImgProc)
            {
                return Device.GetPifSerialnumber(0, PifIndex, Serialnumber);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// FWRev receives the firmware revision of the PIF device at PifIndex.
        /// </summary>
        public unsafe int GetPifFWRev(byte PifIndex, ushort* FWRev)
        {
            if (ImgProc)
            {
                return Device.GetPifFWRev(0, PifIndex, FWRev);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Routes first by fMode and then, for live modes, by fDevType, so the count can come from
        /// hardware, a remote source, a merger, recorded data or metadata.
        /// </summary>
        public unsafe int GetPifAICount(ushort* pVal)
        {
            int ret;

            // check mode
            switch (this.fMode)
            {
                // The default label catches every mode other than Play, Show and None, so any
                // other mode queries the live source by device type.
                default:
                    // do hardware call
                    switch (this.fDevType)
                    {
                        // Directly attached types ask device 0 and return its status.
                        case DevType.Local:
                        case DevType.Ethernet:
                        case DevType.LocalHIDonly:
                            if (ImgProc)
                            {
                                return Device.GetPifAICount(0, pVal);
                            }
                            else
                            {
                                return FilterGraphHResult.E_POINTER;
                            }
                        // The RemoteDev call's outcome is discarded, so S_OK is returned whenever
                        // RemoteDev is present.
                        case DevType.Remote:
                            {
                                if (RemoteDev != null)
                                {
                                    RemoteDev.GetPifAICount(pVal);
                                    return HRESULT.S_OK;
                                }
                                else
                                {
                                    return FilterGraphHResult.E_POINTER;
                                }
                            }
                        // Likewise, the Merger path reports S_OK as soon as a Merger exists.
                        case DevType.Merged:
                            {
                                if (this.Merger != null)
                                {
                                    this.Merger.GetPifAICount(pVal);
                                    return HRESULT.S_OK;
                                }
                                else
                                {
                                    return FilterGraphHResult.E_POINTER;
                                }
                            }
                        // An unrecognized device type returns E_FAIL without writing pVal.
                        default:
                            return HRESULT.E_FAIL;
                    }
                // Playback reports the length of RecMD_PIFAI, or 0 when there is no recorded
                // array. The count is narrowed to short and stored through a short pointer, which
                // has the same two bytes as the ushort, so a count of 3 reads back as 3.
                case FGMode.Play:
                    // do movie call

                    if (RecMD_PIFAI != null)
                    {
                        ret = RecMD_PIFAI.Length;
                    }
                    else
                    { // Fall back to zero PiF
                        ret = 0;
                    }

                    *(short*)pVal = (short)ret;
                    return HRESULT.S_OK;
                // Show mode takes the count from metadata, falling back to 0 when no metadata is
                // loaded.
                case FGMode.Show:

                    if (this.metadata != null)
                    {
                        ret = this.metadata.PIFAICount;
                    }
                    else
                    { // Fall back to zero PiF
                        ret = 0;
                    }


                    *(short*)pVal = (short)ret;
                    return HRESULT.S_OK;
                // With no mode, pVal is still set to 0, but E_FAIL is returned.
                case FGMode.None:
                    *(short*)pVal = 0;
                    return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Uses the same mode and device-type routing as GetPifAICount. The one difference is that
        /// Play copies the stored RecMD_PIFDICount value directly instead of measuring an array.
        /// </summary>
        public unsafe int GetPifDICount(ushort* pVal)
        {
            int ret;

            // check mode
            switch (this.fMode)
            {
                default:
                    // do hardware call
                    switch (this.fDevType)
                    {
                        // Directly attached types ask device 0 when ImgProc is set.
                        case DevType.Local:
                        case DevType.Ethernet:
                        case DevType.LocalHIDonly:
                            if (ImgProc)
                            {
                                return Device.GetPifDICount(0, pVal);
                            }
                            else
                            {
                                return FilterGraphHResult.E_POINTER;
                            }
                        // The RemoteDev answer is not checked; S_OK follows whenever RemoteDev
                        // exists.
                        case DevType.Remote:
                            {
                                if (RemoteDev != null)
                                {
                                    RemoteDev.GetPifDICount(pVal);
                                    return HRESULT.S_OK;
                                }
                                else
                                {
                                    return FilterGraphHResult.E_POINTER;
                                }
                            }
                        // The Merger answer is not checked either; its presence alone yields S_OK.
                        case DevType.Merged:
                            {
                                if (this.Merger != null)
                                {
                                    this.Merger.GetPifDICount(pVal);
                                    return HRESULT.S_OK;
                                }
                                else
                                {
                                    return FilterGraphHResult.E_POINTER;
                                }
                            }
                        default:
                            return HRESULT.E_FAIL;
                    }
                // No narrowing is needed here, because RecMD_PIFDICount is written straight into
                // the ushort target.
                case FGMode.Play:
                    // do movie call
                    *pVal = this.RecMD_PIFDICount;
                    return HRESULT.S_OK;
                // Show mode falls back to 0 when no metadata is loaded, as in GetPifAICount.
                case FGMode.Show:

                    if (this.metadata != null)
                    {
                        ret = this.metadata.PIFDICount;
                    }
                    else
                    { // Fall back to zero PiF
                        ret = 0;
                    }


                    *(short*)pVal = (short)ret;
                    return HRESULT.S_OK;
                // pVal is zeroed even though E_FAIL is returned.
                case FGMode.None:
                    *(short*)pVal = 0;
                    return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Unlike the input counts, this method has no fMode check, so playback and show modes
        /// still query the live source selected by fDevType.
        /// </summary>
        public unsafe int GetPifAOCount(ushort* pVal)
        {
            switch (this.fDevType)
            {
                case DevType.Local:
                case DevType.Ethernet:
                case DevType.LocalHIDonly:
                    if (ImgProc)
                    {
                        return Device.GetPifAOCount(0, pVal);
                    }
                    else
                    {
                        return FilterGraphHResult.E_POINTER;
                    }
                // Remote answers are assumed successful, and S_OK is returned whenever RemoteDev
                // exists.
                case DevType.Remote:
                    {
                        if (RemoteDev != null)
                        {
                            RemoteDev.GetPifAOCount(pVal);
                            return HRESULT.S_OK;
                        }
                        else
                        {
                            return FilterGraphHResult.E_POINTER;
                        }
                    }
                // Merged sources also report S_OK once a Merger is present, whatever the call
                // produced.
                case DevType.Merged:
                    {
                        if (this.Merger != null)
                        {
                            this.Merger.GetPifAOCount(pVal);
                            return HRESULT.S_OK;
                        }
                        else
                        {
                            return FilterGraphHResult.E_POINTER;
                        }
                    }
                // Unknown device types give E_FAIL with pVal untouched.
                default:
                    return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Uses the same device-type routing as GetPifAOCount, with no mode branch.
        /// </summary>
        public unsafe int GetPifDOCount(ushort* pVal)
        {
            switch (this.fDevType)
            {
                case DevType.Local:
                case DevType.Ethernet:
                case DevType.LocalHIDonly:
                    if (ImgProc)
                    {
                        return Device.GetPifDOCount(0, pVal);
                    }
                    else
                    {
                        return FilterGraphHResult.E_POINTER;
                    }
                // The RemoteDev result is not inspected.
                case DevType.Remote:
                    {
                        if (RemoteDev != null)
                        {
                            RemoteDev.GetPifDOCount(pVal);
                            return HRESULT.S_OK;
                        }
                        else
                        {
                            return FilterGraphHResult.E_POINTER;
                        }
                    }
                // The Merger result is not inspected.
                case DevType.Merged:
                    {
                        if (this.Merger != null)
                        {
                            this.Merger.GetPifDOCount(pVal);
                            return HRESULT.S_OK;
                        }
                        else
                        {
                            return FilterGraphHResult.E_POINTER;
                        }
                    }
                default:
                    return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Uses the same device-type routing as the output counts; fMode is not consulted.
        /// </summary>
        public unsafe int GetPifFSCount(ushort* pVal)
        {
            switch (this.fDevType)
            {
                case DevType.Local:
                case DevType.Ethernet:
                case DevType.LocalHIDonly:
                    if (ImgProc)
                    {
                        return Device.GetPifFSCount(0, pVal);
                    }
                    else
                    {
                        return FilterGraphHResult.E_POINTER;
                    }
                // Presence of RemoteDev alone yields S_OK.
                case DevType.Remote:
                    {
                        if (RemoteDev != null)
                        {
                            RemoteDev.GetPifFSCount(pVal);
                            return HRESULT.S_OK;
                        }
                        else
                        {
                            return FilterGraphHResult.E_POINTER;
                        }
                    }
                // Presence of a Merger alone yields S_OK.
                case DevType.Merged:
                    {
                        if (this.Merger != null)
                        {
                            this.Merger.GetPifFSCount(pVal);
                            return HRESULT.S_OK;
                        }
                        else
                        {
                            return FilterGraphHResult.E_POINTER;
                        }
                    }
                default:
                    return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Remote and merger sources do not answer this query: pMeasAreaCount is zeroed and
        /// E_NOTIMPL returned. pCalcAreaCount is left as the caller set it.
        /// </summary>
        public unsafe int GetPifMaxAutonomousAreaCount(ushort* pMeasAreaCount, ushort* pCalcAreaCount)
        {
            switch (this.fDevType)
            {
                // Local, Ethernet and HID-only sources let device 0 fill both counts, provided
                // ImgProc is set.
                case DevType.Local:
                case DevType.Ethernet:
                case DevType.LocalHIDonly:
                    if (ImgProc)
                    {
                        return Device.GetPifMaxAutonomousAreaCount(0, pMeasAreaCount, pCalcAreaCount);
                    }
                    else
                    {
                        return FilterGraphHResult.E_POINTER;
                    }
                case DevType.Remote:
                    {
                        if (RemoteDev != null)
                        {
                            *pMeasAreaCount = 0;
                            return FilterGraphHResult.E_NOTIMPL;
                        }
                        else
                        {
                            return FilterGraphHResult.E_POINTER;
                        }
                    }
                case DevType.Merged:
                    {
                        if (this.Merger != null)
                        {
                            *pMeasAreaCount = 0;
                            return FilterGraphHResult.E_NOTIMPL;
                        }
                        else
                        {
                            return FilterGraphHResult.E_POINTER;
                        }
                    }
                // An unknown device type leaves both outputs untouched and returns E_FAIL.
                default:
                    return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// The output is cleared to false before routing, so after E_POINTER, E_NOTIMPL or E_FAIL
        /// the caller still reads a defined false.
        /// </summary>
        public unsafe int GetDirectAutoSkim(bool* pDirectAutoSkim)
        {
            *pDirectAutoSkim = false;

            switch (this.fDevType)
            {
                case DevType.Local:
                case DevType.Ethernet:
                case DevType.LocalHIDonly:
                    if (ImgProc)
                    {
                        return Device.GetDirectAutoSkim(0, pDirectAutoSkim);
                    }
                    else
                    {
                        return FilterGraphHResult.E_POINTER;
                    }
                // Remote and merged sources report E_NOTIMPL whether or not RemoteDev or Merger
                // exists.
                case DevType.Remote:
                case DevType.Merged:
                    return FilterGraphHResult.E_NOTIMPL;
                default:
                    return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Asks the device for PifIndex and PinIndex that correspond to the given port type and
        /// channel.
        /// </summary>
        public unsafe int GetPifPortInfo(TPifPortType porttype, byte PifChannel, byte* PifIndex, byte* PinIndex)
        {
            if (ImgProc)
            {
                return Device.GetPifPortInfo(0, porttype, PifChannel, PifIndex, PinIndex);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// reportHID is recorded before the ImgProc check, so the field changes even when E_POINTER
        /// is returned and nothing reaches Img.
        /// </summary>
        public int SetReportHID([MarshalAs(UnmanagedType.U1)] bool Val)
        {
            reportHID = Val;

            if (ImgProc)
            {
                return this.Img.SetReportHID(Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Reads the setting back from Img rather than from the reportHID field, so the two can
        /// differ after a failed SetReportHID.
        /// </summary>
        public int GetReportHID(ref bool pVal)
        {
            if (ImgProc)
            {
                return this.Img.GetReportHID(ref pVal);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Triggers a flash write on device 0; poll GetFlashingProgress to follow it.
        /// </summary>
        public int WriteFlashNow()
        {
            if (ImgProc)
            {
                return Device.WriteFlashNow(0);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// progress receives the device's flashing progress as a ushort.
        /// </summary>
        public unsafe int GetFlashingProgress(ushort* progress)
        {
            if (ImgProc)
            {
                return Device.GetFlashingProgress(0, progress);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Mean receives the device's mean value for the video index when ImgProc is set.
        /// </summary>
        public unsafe int GetMean(int VideoIndex, float* Mean)
        {
            if (ImgProc)
            {
                return Device.GetMean(0, VideoIndex, Mean);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Variance receives the device's variance for the video index, with the same gate as
        /// GetMean.
        /// </summary>
        public unsafe int GetVariance(int VideoIndex, float* Variance)
        {
            if (ImgProc)
            {
                return Device.GetVariance(0, VideoIndex, Variance);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// The histogram getters return E_FAIL rather than E_POINTER when ImgProc is false.
        /// </summary>
        public unsafe int GetMeanHistogram(int VideoIndex, float* Mean)
        {
            if (ImgProc)
            {
                return Device.GetMeanHistogram(0, VideoIndex, Mean);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        public unsafe int GetVarianceHistogram(int VideoIndex, float* Variance)
        {
            if (ImgProc)
            {
                return Device.GetVarianceHistogram(0, VideoIndex, Variance);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// This overload carries a TempMin/TempMax span and goes to ConfigHistogramClassesEx, while
        /// the shorter overload below calls ConfigHistogramClasses without a span. pClassesCount
        /// receives the class count from the device.
        /// </summary>
        public unsafe int ConfigHistogramClasses(int VideoIndex, float TempMin, float TempMax, ushort classSize,
            ushort* pClassesCount, short IndexArea)
        {
            if (ImgProc)
            {
                return Device.ConfigHistogramClassesEx(0, VideoIndex, TempMin, TempMax, classSize, pClassesCount, IndexArea);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// Same as the overload above, but without a temperature span.
        /// </summary>
        public unsafe int ConfigHistogramClasses(int VideoIndex, ushort classSize,
            ushort* pClassesCount, short IndexArea)
        {
            if (ImgProc)
            {
                return Device.ConfigHistogramClasses(0, VideoIndex, classSize, pClassesCount, IndexArea);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// All six pointers are written by the device. lpClassData must have room for the class
        /// count reported through ConfigHistogramClasses.
        /// </summary>
        public unsafe int GetHistogramClasses(int VideoIndex, float* minX, float* maxX, int* minY, int* maxY, int* lpClassData)
        {
            if (ImgProc)
            {
                return Device.GetHistogramClasses(0, VideoIndex, minX, maxX, minY, maxY, lpClassData);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        /// <summary>
        /// useRelativeTemps is cast directly to TUseRelativeTemps, so any ushort value is passed on
        /// even if it matches no named member.
        /// </summary>
        public int SetRelativeTemps(int VideoIndex, float minTemp, float maxTemp, ushort useRelativeTemps)
        {
            if (ImgProc)
            {
                return Device.SetRelativeTemps(0, VideoIndex, minTemp, maxTemp, (TUseRelativeTemps)useRelativeTemps);
            }
            else
            {
                return HRESULT.E_FAIL;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsVideoZoomable(int VideoIndex)
        {
            // Reads straight from the unmanaged block at FGunm instead of calling the device.
            // VideoIndex steps through that block in 52-byte strides from byte 3808, and a
            // non-zero int there means true; for VideoIndex 2 the read is at 3808 + 104 = 3912.
            // There is no ImgProc gate, and the index is used as is, so it must be a valid video
            // index.
            return *(int*)((byte*)FGunm + VideoIndex * 52 + 3808) != 0;
        }

        /// <summary>
        /// Sends the two area counts to device 0 as bytes.
        /// </summary>
        public int SetAutonomousAreaCount(byte MeasureAreaCount, byte CalculatedAreaCount)
        {
            if (ImgProc)
            {
                return Device.SetAutonomousAreaCount(0, MeasureAreaCount, CalculatedAreaCount);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Both counts are written by the device, or neither is on the E_POINTER path.
        /// </summary>
        public unsafe int GetAutonomousAreaCount(byte* MeasureAreaCount, byte* CalculatedAreaCount)
        {
            if (ImgProc)
            {
                return Device.GetAutonomousAreaCount(0, MeasureAreaCount, CalculatedAreaCount);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Forwards an integer picker count for the video index; the value is not range-checked
        /// here.
        /// </summary>
        public int SetTempPickerCount(int VideoIndex, int Val)
        {
            if (ImgProc)
            {
                return Device.SetTempPickerCount(0, VideoIndex, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Forwards an integer measure-object count for the video index.
        /// </summary>
        public int SetMeasureObjectsCount(int VideoIndex, int Val)
        {
            if (ImgProc)
            {
                return Device.SetMeasureObjectsCount(0, VideoIndex, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        /// <summary>
        /// Forwards the visualizer mode for the video index as a plain int.
        /// </summary>
        public int SetVisualizerMode(int VideoIndex, int Val)
        {
            if (ImgProc)
            {
                return Device.SetVisualizerMode(0, VideoIndex, Val);
            }
            else
            {
                return FilterGraphHResult.E_POINTER;
            }
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Status codes returned by the wrappers above alongside the HRESULT values; they hold the
    /// standard COM values for S_FALSE, E_NOTIMPL and E_POINTER.
    /// </summary>
    internal static class FilterGraphHResult
    {
        public const int S_FALSE = 1;
        /// <summary>
        /// unchecked is required because 0x80004001 exceeds int.MaxValue. The cast keeps the bit
        /// pattern, which gives the negative int that marks a COM failure code.
        /// </summary>
        public const int E_NOTIMPL = unchecked((int)0x80004001);
        public const int E_POINTER = unchecked((int)0x80004003);
    }
}
