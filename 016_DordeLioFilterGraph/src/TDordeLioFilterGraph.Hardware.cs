/*
 * Holds the hardware-facing half of the filter graph class. Frame-init callbacks from the imaging
 * pipeline are filtered by video index 0 and by IPCframemode before being raised as
 * OnIPCFrameInit. Device queries and settings are routed on fDevType to Img, RemoteDev, Merger or
 * the static device at index 0, the last only while ImgProc is set. Video format changes on local
 * and Ethernet devices tear down the running graph and rebuild a preview graph. State properties
 * are read from fMode, fBuiltMode and the raw-file status, and a set of XSVF helpers drive JTAG
 * shifts through a TAP state byte.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using DordeLio.FastWebserver;
using System.Diagnostics;
using System.Net;
using Microsoft.Win32;
using System.Windows.Forms;
using ImagerRemoteDevice;

namespace DordeLio.FilterGraph
{
    public partial class TDordeLioFilterGraph : IDisposable
    {
        /// <summary>
        /// Byte stride between consecutive per-input entries in the unmanaged block at FGunm;
        /// GetRectIR and GetNormRectIR step by Index times this value to reach one input's entry.
        /// </summary>
        const int VIDEOINPUT_ARR_SIZE = 132;

        /// <summary>
        /// Raises OnIPCFrameInit only for video input 0 while IPCframemode is ADUs; any other input
        /// or mode returns before the unmanaged config is read.
        /// </summary>
        public unsafe void IP_OnFrameInit_Energy(UInt16 ImgIndex, int VideoIndex, FrameConfig* Config)
        {
            if ((VideoIndex != 0) ||
                (IPCframemode != IPCFrameMode.ADUs))
                return;
            OnFrameInitEventHandler handler;
            // Copies width, height, bit rate and timestamp out of the unmanaged struct, so
            // handlers receive a managed value and never touch the pointer.
            FrameCfg config = new FrameCfg((*Config).Width, (*Config).Height, (*Config).BitRate, (*Config).Timestamp);
            // Taking the delegate into a local before the null test means a handler removed
            // between the test and the call cannot turn the call into a null dereference.
            handler = OnIPCFrameInit;
            if (handler != null)
            {
                // The second argument is fixed at 0 because only input 0 ever gets past the first
                // check.
                handler((UInt16)ImgIndex, 0, config);
            }
        }

        /// <summary>
        /// Same flow as the energy handler, but it fires only while IPCframemode is Temps.
        /// </summary>
        public unsafe void IP_OnFrameInit_Temp(UInt16 ImgIndex, int VideoIndex, FrameConfig* Config)
        {
            if ((VideoIndex != 0) ||
                (IPCframemode != IPCFrameMode.Temps))
                return;
            OnFrameInitEventHandler handler;
            FrameCfg config = new FrameCfg((*Config).Width, (*Config).Height, (*Config).BitRate, (*Config).Timestamp);
            handler = OnIPCFrameInit;
            if (handler != null)
            {
                handler((UInt16)ImgIndex, 0, config);
            }
        }

        /// <summary>
        /// Unlike the other two handlers, input 0 always passes its size to the webserver first,
        /// whatever the IPC mode; the event itself is raised only in Colors mode.
        /// </summary>
        public unsafe void IP_OnFrameInit_Color(UInt16 ImgIndex, int VideoIndex, FrameConfig* Config)
        {
            if (VideoIndex != 0)
                return;
            currentWebserver.NewImagerFrameConfig((*Config).Width, (*Config).Height, (*Config).BitRate);

            if (IPCframemode != IPCFrameMode.Colors)
                return;

            OnFrameInitEventHandler handler;
            FrameCfg config = new FrameCfg((*Config).Width, (*Config).Height, (*Config).BitRate, (*Config).Timestamp);
            // This handler takes the delegate while holding lock(this).
            lock (this) { handler = OnIPCFrameInit; }
            if (handler != null)
            {
                handler((UInt16)ImgIndex, 0, config);
            }
        }

        /// <summary>
        /// Clears InvalidTimestampOffset on every call; the value passed in does not affect the
        /// result.
        /// </summary>
        public void CheckTimestampOffset(Int64 tsOffset)
        {
            InvalidTimestampOffset = false;
        }

        public unsafe void GPS_OnNotifyQuality(tagQuality* q)
        {
        }

        /// <summary>
        /// Returns false when no graph is built. ForceRebuild returns BuildDisplayGraph's result;
        /// otherwise the display graph is stopped and restarted, and the start result is returned.
        /// </summary>
        public bool RestartDisplayFilterGraph(bool ForceRebuild)
        {
            if (fBuiltMode == FGMode.None)
                return false;

            if (ForceRebuild)
                return BuildDisplayGraph();
            else
            {
                StopDisplayGraph();
                return StartDisplayGraph();
            }
        }

        /// <summary>
        /// Calls the stop method that matches the current fMode and returns its result; None or any
        /// other mode returns false without doing anything.
        /// </summary>
        public bool StopAny()
        {
            switch (fMode)
            {
                case DordeLio.FilterGraph.FGMode.Preview:
                    return StopPreview();
                case DordeLio.FilterGraph.FGMode.Capture:
                    return StopCapture();
                case DordeLio.FilterGraph.FGMode.Play:
                    return StopPlay();
                case DordeLio.FilterGraph.FGMode.Show:
                    return StopShow();
            }

            return false;
        }

        /// <summary>
        /// Serial number, hardware revision, imager type, fake and Ethernet checks, IP address and
        /// channel index below are direct pass-throughs to Img.
        /// </summary>
        public ulong GetSerialnumber(string DeviceName)
        {
            return Img.GetSerialnumber(DeviceName);
        }

        public ulong GetSerialnumber(int Index)
        {
            return Img.GetSerialnumber(Index);
        }

        public ushort GetHWRev(ulong serialnumber)
        {
            return Img.GetHWRev(serialnumber);
        }

        public unsafe int GetImagerType(TImagerType* pType)
        {
            *pType = TImagerType.IMAGERTYPE_UNDEFINED;
            int retVal = HRESULT.E_FAIL;
            switch (fDevType)
            {
                case DevType.Local:
                case DevType.Ethernet:
                case DevType.LocalHIDonly:	// erstmal ruhig auch fuer simulation
                    // Local, Ethernet and HID-only devices are queried through device slot 0 only
                    // when ImgProc is set; otherwise a pointer error code is returned.
                    if (ImgProc)
                        retVal = DordeLio.ImagerDevice.Device.GetDeviceType(0, pType);
                    else
                        retVal = FilterGraphHResult.E_POINTER;
                    break;
                case DevType.Remote:
                    // The remote device is read into a local once, so the null test and the call
                    // use the same object; success is reported as 0.
                    Device r = RemoteDev;
                    if (r != null)
                    {
                        *pType = (TImagerType)r.GetDeviceType();
                        retVal = 0;
                    }
                    else
                        retVal = FilterGraphHResult.E_POINTER;
                    break;
                case DevType.Merged:
                    // A merged device reports a fixed negative status and leaves the output
                    // undefined. A device type not listed keeps E_FAIL.
                    retVal = -2147467263;
                    break;
            }
            return retVal;
        }

        public TImagerType GetImagerType(ulong serialnumber)
        {
            return Img.GetImagerType(serialnumber);
        }

        public ulong IsFakeOfSerialNumber(ulong serialnumber)
        {
            return Img.IsFakeOfSerialNumber(serialnumber);
        }

        public bool IsEthernetDeviceBySerialNumber(ulong serialnumber)
        {
            return Img.IsEthernetDeviceBySerialNumber(serialnumber);
        }

        public IPAddress GetIPAddress(int Index)
        {
            return Img.GetIPAddress(Index);
        }

        /// <summary>
        /// Ignored unless ImgProc is set, like every other call that goes through the static device
        /// at slot 0.
        /// </summary>
        public void SetFirmwareUpdateActive(bool firmware_update_active)
        {
            if (ImgProc)
                DordeLio.ImagerDevice.Device.SetFirmwareUpdateActive(0, firmware_update_active);
        }

        public int GetVideoChannelIndex(int Index)
        {
            return Img.GetVideoChannelIndex(Index);
        }

        /// <summary>
        /// Forwards the two data buffers, the read/write flag, the bit count and the select byte to
        /// device slot 0 unchanged.
        /// </summary>
        private unsafe void ControlJTAGPort(byte* ptr_data1, byte* ptr_data2, byte rw, UInt16 bit_cnt, byte sel)
        {
            DordeLio.ImagerDevice.Device.ControlJTAGPort(0, ptr_data1, ptr_data2, rw, bit_cnt, sel);
        }

        /// <summary>
        /// Marks the XSVF run as complete and returns 0, which xsvfShift also uses for success.
        /// </summary>
        private unsafe ushort xsvfDoXCOMPLETE(XsvfInfo* pXsvfInfo)
        {
            pXsvfInfo->bComplete = 1;
            return 0;
        }

        /// <summary>
        /// Stores the same code in the info block that it returns, so the caller can read the
        /// failure from either place.
        /// </summary>
        private unsafe ushort xsvfDoIllegalCmd(XsvfInfo* pXsvfInfo)
        {
            pXsvfInfo->lErrorCode = 4;
            return 4;
        }


        /******************************************************************************
        * Function: Xsvf
        * Purpose:  provides basic functionality to clock a shiftIR and/or a shiftDR 
        *           see h: xsvf.h 
        *           returns success or error code
        *
        ******************************************************************************/
        private unsafe ushort xsvfShift(
            byte* pucTapState,
            byte ucStartState,
            int lNumBits,
            lenVal* plvTdi,
            lenVal* plvTdoCaptured,
            lenVal* plvTdoExpected,
            lenVal* plvTdoMask,
            byte ucEndState,
            int lRunTestTime,
            byte ucMaxRepeat)
        {
            // Each TAP transition below overwrites usError, so after the loop it holds the status
            // of the last transition. A compare failure then replaces it with a retry or mismatch
            // code.
            ushort usError = 0;


            byte ucRepeat = 0;
            int lCompareError = 0;
            byte bIsEndStateStable;
	

	        // The flag is 1 when the end state differs from the start state. Only then does the
	        // loop move the TAP state on after the shift and optionally run the run/test wait.
	        bIsEndStateStable = (ucStartState != ucEndState)?(byte)1: (byte)0;

	        // With zero bits, no shift or compare happens at all, and the TAP state changes only
	        // when a run/test time is given. For example, 1500 µs enters RUNTEST and sleeps
	        // (1500+999)/1000 = 2 ms.
	        if (0 == lNumBits)
	        {
		        if (0 != lRunTestTime)
		        {
			        //
			        // if the # of bits to be shifted = 0, then this is a standalone
			        // run/test (go into the run/test state and stay for some specified time
			        //

			        usError = xsvfGotoTapState(pucTapState, (byte) TAP_STATE.TAP_RUNTEST);

			        //
			        // wait at least lRunTestTime microsec
			        //
			        System.Threading.Thread.Sleep((lRunTestTime + 999) / 1000);
		        }

		        //
		        // don't change any states if no bits need to be shifted
		        //
	        }
	        else
	        {

		        //
		        // do the run/test, shift cycles and compare cycles
		        // as many times as needed to satisfy the max repeat count
		        //
		        do
		        {
			        //
			        // get ready to do the shift
			        //
			        usError = xsvfGotoTapState(pucTapState, ucStartState);
			        //
			        // do the shift, nothing needs to be captured (the masking etc. 
			        // will be take care of at comparison time
			        //
			        xsvfShiftOnly(lNumBits, plvTdi, plvTdoCaptured, bIsEndStateStable);
			
			        //
			        // compare results if needed
			        //
			        if(plvTdoExpected != null)
			        {
				        // xsvfEqualLenVal returns 1 on a match, so lCompareError becomes 1 only
				        // when a masked byte differs. With no expected value it stays 0 and the
				        // loop ends after one pass.
				        lCompareError = (0 == xsvfEqualLenVal(plvTdoExpected, plvTdoCaptured, plvTdoMask))?1: 0;
			        }

			        //
			        // check to see if ENDSTATE is IRPAUSE or DRPAUSE
			        //		
			        if (0 != bIsEndStateStable)
			        {
				        //
				        // transition the tap controller from IRPAUSE->IREXIT2 or DRPAUSE->DREXIT2
				        // to avoid updating the ShiftReg so many times unnecessarily
				        //

				        (*pucTapState)++;

				        //
				        // checking lRunTestTime to see if we need to do a run test
				        //
				        if ((0 != lCompareError)		// error occured, do run test
					        && (0 != lRunTestTime)
					        && (ucRepeat < ucMaxRepeat))
				        {
					        //
					        // update tap state to IRUPDATE/DRUPDATE
					        //
					        xsvfGotoTapState(pucTapState, (byte) TAP_STATE.TAP_DRUPDATE);
					        //
					        // transition tap state from IRUPDATE->IRPAUSE/DRUPDATE
					        //
					        usError = xsvfGotoTapState(pucTapState, (byte) TAP_STATE.TAP_DRPAUSE);
					        //
					        // update the run test time
					        //
                            lRunTestTime = (lRunTestTime >> 2) + lRunTestTime;	// 1.25
				        }
				        else
				        {
					        //
					        // transition the tap controller from IRPAUSE->IREXIT2 or DRPAUSE->DREXIT2
					        // to avoid updating the ShiftReg so many times unnecessarily
					        //
					        usError = xsvfGotoTapState(pucTapState,(byte) ucEndState);
				        }

				        //
				        // perform a DR/IR scan test - cycle the clock for some amount of time
				        // do the clock using run test state here
				        //
				        if (0 != lRunTestTime)
				        {
					        // On a retry the run/test time has already grown by a quarter, for
					        // example 1000 to 1250 µs, so each failed pass waits longer than the
					        // last. The wait is rounded up to whole milliseconds.
					        usError = xsvfGotoTapState(pucTapState, (byte) TAP_STATE.TAP_RUNTEST);
					
					        //
					        // wait at least lRunTestTime microsec
					        //
					        System.Threading.Thread.Sleep((lRunTestTime + 999) / 1000);
				        }
			        }

			        //
			        // increment repeat count for next iteration if needed
			        //
			        ucRepeat++;

		        } while( (0 != lCompareError) && (ucRepeat <= ucMaxRepeat) );

		        // The loop exits on a match or once ucRepeat passes ucMaxRepeat. With ucMaxRepeat
		        // 2, three mismatching passes leave ucRepeat at 3 and yield MAXRETRIES. With
		        // ucMaxRepeat 0 there is one pass, and a mismatch yields TDOMISMATCH.
		        if (0 != lCompareError)
		        {
		            //
		            // # of repeats reached max without success
		            //
		            if ((0 != ucMaxRepeat) && (ucRepeat > ucMaxRepeat))
		            {
			            //
			            // error - failed with max retries
			            //
			            usError = (ushort) ERROR_CODE.XSVF_ERROR_MAXRETRIES;
		            }
                    else
                    {
			            //
			            // error - failed data comparision
			            //
			            usError = (ushort) ERROR_CODE.XSVF_ERROR_TDOMISMATCH;
		            }
		        }
	        }

	        return usError;
        }


        /* one's value of the byte length */
        private short xsvfGetAsNumBytes(int lNumBits)
        {
	        // Rounds the bit count up to whole bytes: 1 to 8 bits give 1, 9 bits give 2 and 0
	        // gives 0.
	        return (short) ((lNumBits + 7) / 8);
        }

        private void xsvfWaitTime(int microsec)
        {
            // Converts microseconds to milliseconds rounding up, so 1 µs sleeps 1 ms and 1001 µs
            // sleeps 2 ms; 0 passes 0 to Sleep.
            System.Threading.Thread.Sleep((microsec + 999) / 1000);
        }

        /* get the value of plvValue->value as short type */
        private unsafe int xsvfValue(lenVal* plvValue)
        {
	        short i;
	        int lValue;

	        lValue = 0;
	        for (i = 0; i < (*plvValue).len; i++)
	        {
                // Bytes are taken with the first byte most significant: {0x01, 0x02} yields 0x0102
                // = 258. Past four bytes, the earlier bytes are shifted out of the int.
                lValue = (lValue << 8) | (*plvValue).val[i];
	        }

	        return lValue;

        }

        /* compare the lenVal values, return 0 when they are equal */
        private unsafe short xsvfEqualLenVal(lenVal* plvTdoExpected, lenVal* plvTdoCaptured, lenVal* plvTdoMask)
        {
	        short i;
            byte cExpected;
            byte cCaptured;
            byte cMask;

	        // Walks from the last byte to the first and returns 0 at the first byte that differs
	        // after masking. When every byte matches it returns 1.
	        for (i = (short)((*plvTdoExpected).len - 1); i >= 0; i--)
	        {
		        cExpected = (*plvTdoExpected).val[i];
		        cCaptured = (*plvTdoCaptured).val[i];
		        // Without a mask every bit is compared. With one, only bits set in the mask byte
		        // count: expected 0xF0 and captured 0xF3 under mask 0xF0 are equal.
		        if (null != plvTdoMask)
		        {
                    cMask = (*plvTdoMask).val[i];
			        cExpected &= cMask;
			        cCaptured &= cMask;
		        }

		        if (cExpected != cCaptured)
			        return 0;
	        }
	        return 1;
        }
        #region wrapper


        unsafe public Rectangle GetRectIR(int Index)
        {
            Rectangle r;
            r = GetVideoRect(Index);
            // Only inputs 0 and 1 with fusion active are rescaled; otherwise the plain video
            // rectangle is returned unchanged.
            if ((Index < 2) && FusionActive)
            {
                // Steps to this input's unmanaged entry by Index times the stride.
                TFilterGraph_unmanaged* FGunmi = (TFilterGraph_unmanaged*)((byte*)FGunm + (Index * VIDEOINPUT_ARR_SIZE));
                float w, h;
                int width = r.Width, height = r.Height;
                w = width;
                // Each IR edge is divided by the source window extent and then multiplied by the
                // pixel size, and the float result is truncated. For a 640-pixel width, a source
                // window from 0 to 1 and an IR span from 0.25 to 0.75, the width is 320 and X is
                // 160.
                r.Width = (int)
                    ((FGunmi->sizeNormRectIR.right - FGunmi->sizeNormRectIR.left) /
                    (FGunmi->srcWindow[0].right - FGunmi->srcWindow[0].left) * w);
                h = height;
                r.Height = (int)
                    ((FGunmi->sizeNormRectIR.bottom - FGunmi->sizeNormRectIR.top) /
                    (FGunmi->srcWindow[0].bottom - FGunmi->srcWindow[0].top) * h);
                r.X = (int)(FGunmi->sizeNormRectIR.left /
                    (FGunmi->srcWindow[0].right - FGunmi->srcWindow[0].left) * w);
                r.Y = (int)(FGunmi->sizeNormRectIR.top /
                    (FGunmi->srcWindow[0].bottom - FGunmi->srcWindow[0].top) * h);
            }

            return r;
        }

        unsafe public RectangleF GetNormRectIR(int Index)
        {
            // Reads the stored normalized IR rectangle for the given input as it is, with no index
            // bound, fusion test or pixel scaling, unlike GetRectIR.
            _VMR9NormalizedRect* r = &((TFilterGraph_unmanaged*)((byte*)FGunm + (Index * VIDEOINPUT_ARR_SIZE)))->sizeNormRectIR;
            RectangleF rr = new System.Drawing.RectangleF();
            rr.Width = r->right - r->left;
            rr.Height = r->bottom - r->top;
            rr.X = r->left;
            rr.Y = r->top;

            return rr;
        }

        public int GetVideoFormatCount()
        {
            int retVal = 0;

            // Remote devices report their own count; every other type asks Img.
            if (fDevType == DevType.Remote)
            {
                retVal = RemoteDev.VideoFormatCount;
            }
            else
            {
                retVal = Img.GetVideoFormatCount();
            }
            return retVal;
        }

        public int GetVideoFormatIndex(VideoFormat Format)
        {
            int retVal = -1;
            // A null format gives -1 before any device is queried.
            if (Format == null)
                return retVal;
            int FormatCount = GetVideoFormatCount();
            switch (fDevType)
            {
                case DevType.Local:
                case DevType.Ethernet:
                    retVal = Img.GetVideoFormatIndex(Format);
                    break;
                case DevType.Remote:
                    // Searches remote formats in order and stops at the first equal one, so with
                    // duplicates the lowest index wins. Null entries are skipped.
                    for (int i = 0; (i < FormatCount) && (retVal < 0); ++i)
                    {
                        VideoCfg cfg = RemoteDev.GetVideoFormat(i);
                        retVal = ((cfg != null) && Format.op_Equality(new VideoFormat(cfg))) ? i : retVal;
                    }
                    break;
                case DevType.Merged:
                    // A merged device has no format list here, so the result stays -1.
                    break;
                case DevType.LocalHIDonly:
                    // A HID-only device returns a negative error code instead of -1, so callers testing
                    // only for -1 will not catch it.
                    retVal = HRESULT.E_FAIL;
                    break;
            }
            return retVal;
        }

        public int GetCurrVideoFormatIndex()
        {
            // When the current format is null, for example on a merged device, the lookup returns
            // -1.
            return GetVideoFormatIndex(GetCurrentVideoFormat());
        }

        public VideoFormat GetVideoFormat(int FormatIndex)
        {
            VideoFormat retVal = null;
            switch (fDevType)
            {
                case DevType.Local:
                case DevType.Ethernet:
                    retVal = Img.GetVideoFormat(FormatIndex);
                    break;
                case DevType.Remote:
                    VideoCfg cfg = RemoteDev.GetVideoFormat(FormatIndex);
                    retVal = (cfg != null) ? new VideoFormat(cfg) : null;
                    break;
                // Merged and HID-only devices have no selectable format here and return null.
                case DevType.Merged:
                    break;
                case DevType.LocalHIDonly:
                    break;
            }
            return retVal;
        }

        public VideoFormat SetVideoFormat(int FormatIndex)
        {
            VideoFormat retVal = null;
            // A negative index returns null and touches neither the device nor the graph.
            if (FormatIndex >= 0)
            {
                switch (fDevType)
                {
                    case DevType.Local:
                    case DevType.Ethernet:
                        // The first call passes true. Only when it returns a format is a built
                        // graph stopped and torn down before the second call with false applies
                        // the index.
                        retVal = Img.SetVideoFormat(FormatIndex, true);
                        if (retVal != null)
                        {
                            bool RebuildGraph = fBuiltMode != FGMode.None;
                            if (RebuildGraph)
                            {
                                StopAny();
                                TearDownGraph();
                            }
                            retVal = Img.SetVideoFormat(FormatIndex, false);
                            // The rebuild uses the FastCaptureII builder when that capture mode is
                            // current, otherwise the normal preview builder. Either way the result
                            // is a preview graph, whatever kind of graph was built before.
                            if (RebuildGraph)
                                if (currentFastCaptureMode == FastCaptureMode.FastCaptureII)
                                    BuildPreviewGraphFastCaptureII(false);
                                else
                                    BuildPreviewGraph(false);
                            if (RebuildGraph)
                                StartPreview();
                        }
                        break;
                    case DevType.Remote:
                        // The remote index is written first and then read back, so the returned
                        // format is whatever the device holds at that index.
                        RemoteDev.VideoFormatIndex = FormatIndex;
                        VideoCfg cfg = RemoteDev.GetVideoFormat(FormatIndex);
                        retVal = (cfg != null) ? new VideoFormat(cfg) : null;
                        break;
                    case DevType.Merged:
                        break;
                    case DevType.LocalHIDonly:
                        break;
                }
            }
            return retVal;
        }

        public VideoFormat GetCurrentVideoFormat()
        {
            VideoCfg cfg;
            VideoFormat retVal = null;
            switch (fDevType)
            {
                case DevType.Local:
                case DevType.Ethernet:
                // HID-only devices are read through Img here, although GetVideoFormat returns null
                // for them.
                case DevType.LocalHIDonly:
                    retVal = Img.GetCurrentVideoFormat();
                    break;
                case DevType.Remote:
                    cfg = RemoteDev.GetVideoFormat(RemoteDev.VideoFormatIndex);
                    retVal = (cfg != null) ? new VideoFormat(cfg) : null;
                    break;
                case DevType.Merged:
                    break;
            }
            return retVal;
        }

        public VideoFormat[] GetVideoConfig(VideoFormat DeviceVideoFormat)
        {
            if (DeviceVideoFormat == null)
                return null;
            // Without ImgProc no device list is consulted; the result is a one-element array
            // holding a new format built from the argument.
            if (ImgProc)
                return Img.GetVideoConfig(DeviceVideoFormat);
            else
            {
                VideoFormat[] retVal = new VideoFormat[1];
                retVal[0] = new VideoFormat(DeviceVideoFormat);
                return retVal;
            }
        }

        public Point GetClippedFormatMaxPosition()
        {
            return GetClippedFormatMaxPosition(GetCurrentVideoFormat());
        }

        public Point GetClippedFormatMaxPosition(int i)
        {
            return GetClippedFormatMaxPosition(GetVideoFormat(i));
        }

        public Point GetClippedFormatCenterPosition()
        {
            return GetClippedFormatCenterPosition(GetCurrentVideoFormat());
        }

        public Point GetClippedFormatCenterPosition(int i)
        {
            return GetClippedFormatCenterPosition(GetVideoFormat(i));
        }

        public Point GetClippedFormatCenterPosition(VideoFormat DeviceVideoFormat)
        {
            Point FormatCenterPosition;
            Point MaxPosition = GetClippedFormatMaxPosition(DeviceVideoFormat);
            // Halves each coordinate by shifting right: a maximum of (639, 479) gives a center of
            // (319, 239).
            FormatCenterPosition = new Point((MaxPosition.X >> 1), (MaxPosition.Y >> 1));
            return FormatCenterPosition;
        }

        public VideoFormat[] GetAllIRVideoFormats()
        {
            int FormatCount;
            FormatCount = GetVideoFormatCount();
            // Returns null when there are no formats. Otherwise each slot holds the first
            // configuration for that index, or null when that configuration is null or empty.
            if (FormatCount != 0)
            {
                VideoFormat[] retVal = new VideoFormat[FormatCount];
                for (int i = 0; i < FormatCount; ++i)
                {
                    VideoFormat[] VFormat = GetVideoConfig(i);
                    retVal[i] = ((null != VFormat) && (VFormat.Length > 0)) ? VFormat[0] : null;
                }
                return retVal;
            }
            return null;
        }

        #endregion wrapper

        #region publics
        public uint HardwareRev
        {
            get
            {
                switch (fDevType)
                {
                    case DevType.Local:
                    case DevType.Ethernet:
                    case DevType.LocalHIDonly:
                        return Img.HardwareRev;
                    case DevType.Remote:
                        return Img.HardwareRev;
                    case DevType.Merged:
                        // A merged device reports the first entry of Merger.HardwareRevs, or 0
                        // when the array is null or empty. Any device type not listed also returns
                        // 0.
                        return (uint)((Merger.HardwareRevs != null) && (Merger.HardwareRevs.Length > 0) ? Merger.HardwareRevs[0] : 0);
                }
                return 0;
            }
            set
            {
                // The setter always writes to Img, whatever fDevType is.
                Img.HardwareRev = value;
            }
        }

        public uint FirmwareRev
        {
            get
            {
                switch (fDevType)
                {
                    case DevType.Local:
                    case DevType.Ethernet:
                    case DevType.LocalHIDonly:
                        return Img.FirmwareRev;
                    case DevType.Remote:
                        // Remote devices report their own firmware revision, cast to uint.
                        return (uint)RemoteDev.FirmwareRev;
                    case DevType.Merged:
                        return (uint)((Merger.FirmwareRevs != null) && (Merger.FirmwareRevs.Length > 0) ? Merger.FirmwareRevs[0] : 0);
                }
                return 0;
            }
            set
            {
                Img.FirmwareRev = value;
            }
        }

        public TPifType PifType
        {
            get { return Img.PifType; }
        }

        public byte PifDeviceCount
        {
            get { return Img.PifDeviceCount; }
        }

        public bool IsNewPifTypeBehavior
        {
            get
            {
                // Only for firmware revisions 3000 - 3199, 
                // 3350 - 3399, 3818 - 3999 and 4000 - 4199
                // the numbering scheme will change.
                // This function is provided to handle this change.
                // After 4199 only the new behavior will be used.
                if ((Img.FirmwareRev >= 3000 && Img.FirmwareRev <= 3199) ||
                    (Img.FirmwareRev >= 3350 && Img.FirmwareRev <= 3399) ||
                    (Img.FirmwareRev >= 3818 && Img.FirmwareRev <= 3999) ||
                    (Img.FirmwareRev >= 4000 && Img.FirmwareRev <= 4199))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool TemperatureMode
        {
            get
            {
                // Each read also stores the mode in LastTemperaturMode before returning it.
                LastTemperaturMode = Img.TemperatureMode;
                return Img.TemperatureMode;
            }
            set
            {
                Img.SetTemperatureMode(value);
            }
        }
        public bool LimitFramerate
        {
            // Reports a frame-rate limit only while the graph is previewing or capturing; when
            // idle it is false even if Img has the limit set.
            get { return Img.LimitFramerate && IsPreviewingOrCapturing; }
        }

        public int EthernetPort
        {
            set
            {
                Img.EthernetPort = value;
            }
            get { return Img.EthernetPort; }
        }

        public int EthernetTimeout
        {
            set
            {
                // Without ImgProc, writes are dropped and reads return 0.
                if (ImgProc)
                    Img.EthernetTimeout = value;
            }
            get { return ImgProc ? Img.EthernetTimeout : 0; }
        }


        public int EthernetUDPBufferSize
        {
            set { Img.EthernetUDPBufferSize = value; }
            get { return Img.EthernetUDPBufferSize; }
        }

        public int EthernetDropIncompleteFrames
        {
            set { Img.EthernetDropIncompleteFrames = value; }
            get { return Img.EthernetDropIncompleteFrames; }
        }

        public FakeSN FakeSerial
        {
            set { Img.FakeSerial = value; }
            get { return Img.FakeSerial; }
        }

        public FGMode Mode
        {
            get { return fMode; }
        }
        public FGMode BuiltMode
        {
            get { return fBuiltMode; }
        }
        // MRU flag - use capture/preview filter list if TRUE.
        public bool CapFilters
        {
            get { return fCapFilters; }
        }

        public bool IsPreviewingAlt
        {
            get { return fMode == FGMode.Preview; }
        }
        public bool IsCapturingAlt
        {
            get { return (fMode == FGMode.Capture); }
        }

        public bool IsPreviewing
        {
            // A preview graph that is recording in FastCaptureII mode counts as capturing, not
            // previewing. The Alt variants test fMode alone and leave this case out.
            get { return ((fMode == FGMode.Preview) && (currentFastCaptureMode != FastCaptureMode.FastCaptureIIisrecording)); }
        }
        public bool IsCapturing
        {
            get { return ((fMode == FGMode.Capture) || ((fMode == FGMode.Preview) && (currentFastCaptureMode == FastCaptureMode.FastCaptureIIisrecording))); }
        }

        // neue Funktion in Anlehnung an die vorigen
        public bool IsPreviewingOrCapturing
        {
            get { return ((fMode == FGMode.Preview) || (fMode == FGMode.Capture)); }
        }

        public bool IsPlaying
        {
            get { return (fMode == FGMode.Play); }
        }
        public bool IsShowing
        {
            get { return (fMode == FGMode.Show); }
        }
        public bool IsPaused
        {
            get { return fPaused; }
        }

        public RawFileState RawFileStatus
        {
            get
            {
                // Starts at Stopped, which is the value reported if the status call leaves the
                // reference unchanged.
                RawFileState ret = RawFileState.Stopped;
                RawFileGetStatus(ref ret);
                return ret;
            }
        }

        public bool IsRawFileRecording
        {
            get
            {
                RawFileState State = RawFileState.Stopped;
                // The status is read a second time when the first read is not recording or paused;
                // true if either read reports Recording or RecPaused.
                RawFileGetStatus(ref State);
                if ((State == RawFileState.Recording) || (State == RawFileState.RecPaused))
                    return true;
                State = RawFileState.Stopped;
                RawFileGetStatus(ref State);
                if ((State == RawFileState.Recording) || (State == RawFileState.RecPaused))
                    return true;
                return false;
            }
        }

        public bool IsRawFileRecPaused
        {
            get
            {
                RawFileState State = RawFileState.Stopped;
                RawFileGetStatus(ref State);
                return (State == RawFileState.RecPaused);
            }
        }

        public bool IsRawFileReplaying
        {
            get
            {
                RawFileState State = RawFileState.Stopped;
                RawFileGetStatus(ref State);
                // Same two-read pattern as IsRawFileRecording, but for replaying or paused
                // playback.
                if ((State == RawFileState.Replaying) || (State == RawFileState.PlayPaused))
                    return true;
                State = RawFileState.Stopped;
                RawFileGetStatus(ref State);
                if ((State == RawFileState.Replaying) || (State == RawFileState.PlayPaused))
                    return true;
                return false;
            }
        }

        public bool IsRawFilePlayPaused
        {
            get
            {
                RawFileState State = RawFileState.Stopped;
                RawFileGetStatus(ref State);
                return (State == RawFileState.PlayPaused);
            }
        }

        public bool IsRawFileStopped
        {
            get
            {
                RawFileState State = RawFileState.Stopped;
                RawFileGetStatus(ref State);
                return (State == RawFileState.Stopped);
            }
        }

        public bool IsDoingAnything
        {
            get { return (fMode != FGMode.None); }
        }

        public bool IsPreviewGraphBuilt
        {
            get { return fBuiltMode == FGMode.Preview; }
        }

        public bool IsCaptureGraphBuilt
        {
            get { return fBuiltMode == FGMode.Capture; }
        }

        public bool IsPlayGraphBuilt
        {
            get { return fBuiltMode == FGMode.Play; }
        }

        public bool IsShowGraphBuilt
        {
            get { return fBuiltMode == FGMode.Show; }
        }

        public bool IsAnyGraphBuilt
        {
            get { return fBuiltMode != FGMode.None; }
        }

        public bool IsTriggeredLinescanning
        {
            get { return fIsTriggeredLinescanning; }
        }

        public bool IsTempTableLoaded
        {
            get { return fIsTempTableLoaded; }
        }

        public bool RecordedWithVersion1
        {
            get { return fRecordedWithVersion1; }
        }

        public bool AllowRebuild
        {
            get
            {
                // With no display mode active, a rebuild is always allowed.
                if (fModeDisplay == FGMode.None)
                    return true;
                int[] tmpFrameArray = NewProcessedFrameCounter;

                // The primary graph must have processed more than 3 frames or counted more than 1
                // dummy frame. With a secondary graph, that graph must pass the same test. For
                // example, counts {4, 2} with dummies {0, 0} and a secondary graph give false.
                if (tmpFrameArray[0] > 3 || DummyFrameCounter[0] > 1)
                {
                    if (!useSecondaryGraph)
                        return true;
                    if (tmpFrameArray[1] > 3 || DummyFrameCounter[1] > 1)
                        return true;
                }
                return false;
            }
        }

        public unsafe bool HasACapPin()
        {
            // Checks only the first unmanaged entry at FGunm; a non-zero capture pointer means a
            // capture pin exists.
            return FGunm->pCap != 0;
        }
        #endregion publics

        public bool ToggleCapturingAudio()
        {
            // Only preview is stopped before the audio flag flips. Any built graph is then torn
            // down, and a preview graph is rebuilt and started when fWantPreview is set. The
            // result is always true.
            if (fMode == FGMode.Preview)
                StopPreview();
            Img.CapAudio = !Img.CapAudio;
            if (fBuiltMode != FGMode.None)
                TearDownGraph();
            if (fWantPreview)
            {
                BuildPreviewGraph(false);
                StartPreview();
            }
            return true;
        }

        unsafe public void SetAudioFormat(HWND__* hwndOwner)
        {
            // Same two-phase pattern as SetVideoFormat: the true call decides whether anything
            // changes. Preview is stopped around the false call without a teardown, and restarted
            // whenever fWantPreview is set.
            if (Img.SetAudioFormat(hwndOwner, true))
            {
                if (fMode == FGMode.Preview)
                    StopPreview();
                Img.SetAudioFormat(hwndOwner, false);
                if (fWantPreview)
                    StartPreview();
            }
        }

        unsafe public int GetCompressionInfo(char* wachVer, int* versize, char* wachDesc, int* descsize)
        {
            return Img.GetCompressionInfo(wachVer, versize, wachDesc, descsize);
        }

        public bool PowerEnable
        {
            set
            {
                // This and the Tec, Fid, Skim, bias and flag members below act on device slot 0
                // only while ImgProc is set; otherwise writes are dropped.
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.SetPowerEnable(0, value);
            }
        }
        public bool TecEnable
        {
            set
            {
                SetTecEnable(value);
            }
        }
        public ushort TecA
        {
            set
            {
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.SetTecA(0, value);
            }
        }
        public ushort TecB
        {
            set
            {
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.SetTecB(0, value);
            }
        }
        public ushort TecC
        {
            set
            {
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.SetTecC(0, value);
            }
        }
        public ushort TecD
        {
            set
            {
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.SetTecD(0, value);
            }
        }
        public float TempTec
        {
            set
            {
                SetTempTec(value);
            }
        }
        public unsafe ushort Fid
        {
            get
            {
                ushort val = 0;
                // Without ImgProc, val stays at its initial 0, so the getter returns 0.
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.GetFid(0, &val);
                return val;
            }
            set
            {
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.SetFid(0, value);
            }
        }
        public unsafe ushort Skim
        {
            get
            {
                ushort val = 0;
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.GetSkim(0, &val);
                return val;
            }
            set
            {
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.SetSkim(0, value);
            }
        }
        public bool BiasEnable
        {
            set
            {
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.SetBiasEnable(0, value);
            }
        }
        public TFlagState ImagerFlag
        {
            set
            {
                if (ImgProc)
                    DordeLio.ImagerDevice.Device.SetFlag(0, value);
            }
        }
    }
}
