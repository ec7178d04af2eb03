/*
 * Relays notifications from the imager device layer to this class's events and forwards setting
 * changes to DordeLio.ImagerDevice.Device at index 0. Flag timeout tracking is shared state:
 * Callback_OnError arms fFlagTimeOut_Count and two pending checks, and CheckFlagState,
 * Callback_OnFlagState and CheckFlagStates clear them as open and close states arrive.
 * Callback_OnTrigger turns the event-grabber mode and trigger or alarm input into a freeze
 * decision, then applies and reports it. Table callbacks copy unmanaged buffers into managed
 * arrays before raising events, scaling raw shorts to temperatures where needed. Most device
 * wrappers return an error code when ImgProc is off, and several methods route to the merger or a
 * remote device depending on fDevType.
 */
using ImagerRemoteDevice;
using DordeLio.Ethernet;
using DordeLio.FilterGraph;
using DordeLio.ImagerDevice;
using DordeLio.Merger;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DordeLio.FilterGraph
{
	public partial class TDordeLioFilterGraph : IDisposable
	{
		/// <summary>
		/// Besides storing the value, the setter recomputes useSecondaryGraph as true exactly when
		/// the event grabber and linescanner enables differ. For example, grabber on with
		/// linescanner off gives true, and both on gives false. The getter only returns the stored
		/// field.
		/// </summary>
		public bool EventGrabberEnable
		{
			// U1 marshals the bool as a single byte for native callers; the same attribute appears
			// on the bool parameters and returns below.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return fEventGrabberEnable;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				fEventGrabberEnable = value;

				// Uses fLinescannerEnable as it stands at the moment of this set.
				useSecondaryGraph = value != fLinescannerEnable ? true : false;
			}
		}

		/// <summary>
		/// A nonzero value makes Callback_OnSnapshot drop snapshots. It also makes
		/// Callback_OnTrigger ignore triggers unless the event is forced or fMode is Play.
		/// </summary>
		public uint InitialBlackoutTimer
		{
			get
			{
				return this.initialBlackoutTimer;
			}
		}

		/// <summary>
		/// When true, Callback_OnTrigger ignores every trigger whose forceEvent argument is false.
		/// </summary>
		public bool BlockOnTrigger
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return blockOnTrigger;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				blockOnTrigger = value;
			}
		}

		/// <summary>
		/// Stores and returns a millisecond value in FastCaptureQueueTime_inms with no range check.
		/// </summary>
		public int SetFastCaptureImageQueueTime
		{
			get
			{
				return FastCaptureQueueTime_inms;
			}
			set
			{
				FastCaptureQueueTime_inms = value;
			}
		}

		public void SetFastCaptureImageQueue(int QueueSize, int ImageSize)
		{
		}

		public void SetMonitor(int MonitorIndex)
		{
		}

		/// <summary>
		/// Returns the fixed value 30 regardless of device or graph state.
		/// </summary>
		public short GetMiralorFilterCount()
		{
			return 30;
		}

		/// <summary>
		/// Lets the device fill buf and returns its code. Without ImgProc it returns E_POINTER and
		/// buf is not written.
		/// </summary>
		public unsafe int GetMetadata(void* buf)
		{
			int result;
			if (ImgProc)
			{
				int metadata = DordeLio.ImagerDevice.Device.GetMetadata(0, buf);
				result = metadata;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Acts only when the state differs from the last one seen, so repeated identical states do
		/// nothing. It raises OnFlagState with image index 0, time 0.0 and count 0. LastFlagstate
		/// is updated after the handlers and the timeout check run, so both still see the previous
		/// state stored.
		/// </summary>
		public void CheckFlagState(TFlagState FlagState)
		{
			if (LastFlagstate != FlagState)
			{
				// Copying the delegate to a local before the null check keeps an unsubscribe
				// between the check and the call from causing a null invoke; the same pattern
				// recurs in the callbacks below.
				delOnFlagState delOnFlagState = OnFlagState;
				if (delOnFlagState != null)
				{
					delOnFlagState.Invoke(0, FlagState, 0.0, 0);
				}
				if (fFlagTimeOut_Count != 0U)
				{
					CheckFlagStates(FlagState);
				}
				LastFlagstate = FlagState;
			}
		}

		/// <summary>
		/// Clears the pending check that matches the state; states other than fsOpen and fsClose
		/// change neither. The counter returns to zero only once both checks are cleared. For
		/// example, after an unhandled error 512 sets count 1 with both checks pending, fsOpen
		/// leaves count 1, and a later fsClose resets it to 0.
		/// </summary>
		public void CheckFlagStates(TFlagState FlagState)
		{
			if (FlagState == TFlagState.fsOpen)
			{
				fFlagTimeOut_CheckFlagOpen = false;
			}
			else if (FlagState == TFlagState.fsClose)
			{
				fFlagTimeOut_CheckFlagClose = false;
			}
			if (!fFlagTimeOut_CheckFlagOpen && !fFlagTimeOut_CheckFlagClose)
			{
				fFlagTimeOut_Count = 0U;
			}
		}

		/// <summary>
		/// Unlike CheckFlagState, this forwards every device report, including repeats, with the
		/// device's own index, time and count. It advances timeout tracking only while a timeout is
		/// pending.
		/// </summary>
		public void Callback_OnFlagState(ushort ImgIndex, TFlagState FlagState, double LastTime, int LastCount)
		{
			delOnFlagState delOnFlagState = OnFlagState;
			if (delOnFlagState != null)
			{
				delOnFlagState.Invoke(ImgIndex, FlagState, LastTime, LastCount);
			}
			if (fFlagTimeOut_Count != 0U)
			{
				CheckFlagStates(FlagState);
			}
		}

		/// <summary>
		/// Returns the handler's verdict, or false with no handler. When code 512 is left
		/// unhandled, each occurrence adds one to fFlagTimeOut_Count and arms both the open and
		/// close checks. CheckFlagStates then clears them as flag states arrive.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Callback_OnError(ushort ImgIndex, ushort ImagerError, uint Data)
		{
			bool result;
			if (OnError != null)
			{
				bool flag = OnError.Invoke(ImgIndex, ImagerError, Data);
				result = flag;
			}
			else
			{
				result = false;
			}
			if (ImagerError == 512 && !result)
			{
				fFlagTimeOut_Count += 1U;
				fFlagTimeOut_CheckFlagClose = true;
				fFlagTimeOut_CheckFlagOpen = true;
			}
			return result;
		}

		/// <summary>
		/// Ignores ImgIndex and always calls FailSafeHandler(true, false).
		/// </summary>
		public void Callback_OnBusy(ushort ImgIndex)
		{
			FailSafeHandler(true, false);
		}

		/// <summary>
		/// Copies the native bytes up to the first zero byte into a managed string, even when no
		/// handler is attached. The native pointer is therefore not needed after this line.
		/// </summary>
		public unsafe void Callback_OnDebugText(ushort ImgIndex, sbyte* DebugTextString, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
		{
			string obj = new string(DebugTextString);
			OnDebugTextEventHandler2 onDebugTextEventHandler = OnDebugText;
			if (onDebugTextEventHandler != null)
			{
				onDebugTextEventHandler.Invoke(obj, DeleteOldText);
			}
		}

		/// <summary>
		/// Raises the same OnDebugText event as the pointer overload, for text that is already a
		/// managed string.
		/// </summary>
		public void Callback_OnDebugText2(string DebugTextString, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
		{
			OnDebugTextEventHandler2 onDebugTextEventHandler = OnDebugText;
			if (onDebugTextEventHandler != null)
			{
				onDebugTextEventHandler.Invoke(DebugTextString, DeleteOldText);
			}
		}

		/// <summary>
		/// Same delegate type as the debug text callbacks, but raised on OnDebugCommand.
		/// </summary>
		public void Callback_OnDebugCommand(string DebugTextString, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
		{
			OnDebugTextEventHandler2 onDebugTextEventHandler = OnDebugCommand;
			if (onDebugTextEventHandler != null)
			{
				onDebugTextEventHandler.Invoke(DebugTextString, DeleteOldText);
			}
		}

		public void Callback_OnMergerAlarm([MarshalAs(UnmanagedType.U1)] bool Alarm)
		{
			OnMergerAlarmEventHandler onMergerAlarmEventHandler = OnMergerAlarm;
			if (onMergerAlarmEventHandler != null)
			{
				onMergerAlarmEventHandler.Invoke(Alarm);
			}
		}

		/// <summary>
		/// Sends this instance as sender and fresh empty EventArgs; ImgIndex is not passed on. The
		/// args are allocated even when nobody is subscribed.
		/// </summary>
		public void Callback_OnWriteDiffImageReady(ushort ImgIndex)
		{
			EventHandler diffImageReadyEvent = OnWriteDiffImageReady;
			EventArgs eventArgs = new EventArgs();
			if (diffImageReadyEvent != null)
			{
				diffImageReadyEvent.Invoke(this, eventArgs);
			}
		}

		/// <summary>
		/// The handler's return value goes back to the caller unchanged; without a handler the
		/// result is 0.
		/// </summary>
		public int Callback_OnAutoSkim(ushort ImgIndex, int adjust, [MarshalAs(UnmanagedType.U1)] bool immediately)
		{
			int result;
			if (OnAutoSkim != null)
			{
				int num = OnAutoSkim.Invoke(ImgIndex, adjust, immediately);
				result = num;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public void Callback_OnAutoSkimOperation(ushort ImgIndex, TAutoSkimOperation operation)
		{
			delOnAutoSkimOperation delOnAutoSkimOperation = OnAutoSkimOperation;
			if (delOnAutoSkimOperation != null)
			{
				delOnAutoSkimOperation.Invoke(ImgIndex, operation);
			}
		}

		/// <summary>
		/// The flag is cleared before subscribers run, so handlers already see linescanning as
		/// stopped.
		/// </summary>
		public void Callback_OnLinescanningStopped(ushort ImgIndex, int Lines, [MarshalAs(UnmanagedType.U1)] bool AutoStopped)
		{
			fIsTriggeredLinescanning = false;
			delOnLinescanningStopped delOnLinescanningStopped = OnLinescanningStopped;
			if (delOnLinescanningStopped != null)
			{
				delOnLinescanningStopped.Invoke(ImgIndex, Lines, AutoStopped);
			}
		}

		/// <summary>
		/// The flag is set before subscribers run, so handlers already see linescanning as active.
		/// </summary>
		public void Callback_OnLinescanningStarted(ushort ImgIndex, [MarshalAs(UnmanagedType.U1)] bool AutoStarted)
		{
			fIsTriggeredLinescanning = true;
			delOnLinescanningStarted delOnLinescanningStarted = OnLinescanningStarted;
			if (delOnLinescanningStarted != null)
			{
				delOnLinescanningStarted.Invoke(ImgIndex, AutoStarted);
			}
		}

		public void Callback_OnLinescanningTime(ushort ImgIndex, double time)
		{
			delOnLinescanningTime delOnLinescanningTime = OnLinescanningTime;
			if (delOnLinescanningTime != null)
			{
				delOnLinescanningTime.Invoke(ImgIndex, time);
			}
		}

		public void Callback_OnTempRangeChanged(ushort ImgIndex, int VideoIndex, float MinTemp, float MaxTemp)
		{
			delOnTempRangeChanged delOnTempRangeChanged = OnTempRangeChanged;
			if (delOnTempRangeChanged != null)
			{
				delOnTempRangeChanged.Invoke(ImgIndex, VideoIndex, MinTemp, MaxTemp);
			}
		}

		/// <summary>
		/// Like Callback_OnWriteDiffImageReady, the image index is dropped and only this instance
		/// is reported.
		/// </summary>
		public void Callback_OnFrameNumberReset(ushort ImgIndex)
		{
			EventHandler frameNumberResetEvent = OnFrameNumberReset;
			EventArgs eventArgs = new EventArgs();
			if (frameNumberResetEvent != null)
			{
				frameNumberResetEvent.Invoke(this, eventArgs);
			}
		}

		/// <summary>
		/// A len of zero or less raises no event. Otherwise len floats are copied from data into a
		/// new array, so handlers get an array that outlives the native buffer. For example, len 3
		/// copies data[0] to data[2].
		/// </summary>
		public unsafe void Callback_OnTempPickerEx(ushort ImgIndex, int len, float* data)
		{
			if (len > 0)
			{
				float[] array = new float[len];
				int num = 0;
				if (0 < len)
				{
					do
					{
						array[num] = *data;
						num += 1;
						data += 1;
					}
					while (num < len);
				}
				OnTempPickerExEventHandler2 onTempPickerExEventHandler = OnTempPickerEx;
				if (onTempPickerExEventHandler != null)
				{
					onTempPickerExEventHandler.Invoke(ImgIndex, array);
				}
			}
		}

		/// <summary>
		/// Hotspot and coldspot share OnSpotMoveEventHandler and differ only in the event they
		/// raise.
		/// </summary>
		public void Callback_OnHotspot(ushort ImgIndex, int x, int y)
		{
			OnSpotMoveEventHandler onSpotMoveEventHandler = OnHotspot;
			if (onSpotMoveEventHandler != null)
			{
				onSpotMoveEventHandler.Invoke(ImgIndex, x, y);
			}
		}

		public void Callback_OnColdspot(ushort ImgIndex, int x, int y)
		{
			OnSpotMoveEventHandler onSpotMoveEventHandler = OnColdspot;
			if (onSpotMoveEventHandler != null)
			{
				onSpotMoveEventHandler.Invoke(ImgIndex, x, y);
			}
		}

		/// <summary>
		/// fFailSafeToPIF_Alarm_FromDLL is true for any state other than NoAlarm. It is written
		/// after the handlers return, so they still see the previous value.
		/// </summary>
		public void Callback_OnAlarm(ushort ImgIndex, int VideoIndex, int Index, AlarmState State, float Temp)
		{
			OnAlarmEventHandler onAlarmEvent = OnAlarm;
			if (onAlarmEvent != null)
			{
				onAlarmEvent.Invoke(ImgIndex, VideoIndex, Index, State, Temp);
			}
			fFailSafeToPIF_Alarm_FromDLL = (State != AlarmState.NoAlarm);
		}

		public void Callback_OnTrigger(ushort ImgIndex, TEventGrabberMode mode, int Index, int PifInHigh, [MarshalAs(UnmanagedType.U1)] bool HoldTrigger, AlarmState gAlarmState, float Temp, [MarshalAs(UnmanagedType.U1)] bool forceEvent)
		{
			// Gate: a forced event always passes and bypasses blockOnTrigger as well. Otherwise
			// the trigger needs blockOnTrigger false and either a zero blackout timer or Play
			// mode. For example, timer 5, fMode not Play and forceEvent false means the trigger is
			// ignored.
			if (forceEvent || ((initialBlackoutTimer == 0U || fMode == FGMode.Play) && !blockOnTrigger))
			{
				bool flag = false;
				// flag becomes the freeze decision. EGNone, FreezeOnAlarm without an alarm, and
				// snap triggers without HoldTrigger return without touching the device.
				// SnapOnAlarm without an alarm continues with flag false, so it releases the
				// freeze. Freeze triggers and EGSnapOnPC follow HoldTrigger. Modes not listed keep
				// false and also continue.
				switch (mode)
				{
				case TEventGrabberMode.EGNone:
					return;
				case TEventGrabberMode.EGFreezeOnAlarm:
				{
					if (gAlarmState == AlarmState.NoAlarm)
					{
						return;
					}
					flag = true;
					break;
				}
				case TEventGrabberMode.EGSnapOnAlarm:
				{
					AlarmState alarmState = gAlarmState;
					flag = (alarmState != AlarmState.NoAlarm);
					break;
				}
				case TEventGrabberMode.EGSnapOnExtTrigger:
				case TEventGrabberMode.EGSnapOnIntTrigger:
				{
					if (!HoldTrigger)
					{
						return;
					}
					flag = true;
					break;
				}
				case TEventGrabberMode.EGFreezeOnExtTrigger:
				case TEventGrabberMode.EGFreezeOnIntTrigger:
					flag = HoldTrigger;
					break;
				case TEventGrabberMode.EGSnapOnPC:
					flag = HoldTrigger;
					break;
				}
				// The same decision goes to channels 1 and 3 of device 0, and OnTriggerMainApp is
				// raised even when ImgProc is off.
				if (ImgProc)
				{
					DordeLio.ImagerDevice.Device.SetFreezeImage(0, 1, flag);
				}
				if (ImgProc)
				{
					DordeLio.ImagerDevice.Device.SetFreezeImage(0, 3, flag);
				}
				OnTriggerEventHandler2 onTriggerEvent = OnTriggerMainApp;
				if (onTriggerEvent != null)
				{
					onTriggerEvent.Invoke(ImgIndex, Index, flag);
				}
			}
		}

		/// <summary>
		/// Keeps its own copy of data as the pending snapshot request before asking the device.
		/// Unlike most wrappers here, it returns HRESULT.E_FAIL without ImgProc, and the stored
		/// request is then left unchanged.
		/// </summary>
		public int ObtainSnapshot(ObtainSnapshotData data)
		{
			int result;
			if (!ImgProc)
			{
				result = HRESULT.E_FAIL;
			}
			else
			{
				ObtainSnapshotDataOfPendingSnapshot = new ObtainSnapshotData(data);
				result = DordeLio.ImagerDevice.Device.ObtainSnapshot(0);
			}
			return result;
		}

		/// <summary>
		/// Snapshots are dropped while the blackout timer is nonzero. The buffer goes to
		/// currentSnapshot.NewSnapshot.
		/// </summary>
		public unsafe void Callback_OnSnapshot(ushort ImgIndex, SnapshotBuffer* buffer)
		{
			if (initialBlackoutTimer == 0U)
			{
				currentSnapshot.NewSnapshot(ImgIndex, buffer);
				// If any of bpp, width, height or timestamp is zero, the overlay bitmap is taken
				// from the GrabberColor entry selected by the header's colortable index.
				if (buffer->header.bpp == 0 || buffer->header.width == 0 || buffer->header.height == 0 || buffer->header.timestamp == 0)
				{
					currentSnapshot.OverlayBitmap = GrabberColor[buffer->header.colortable].SingleBuffer;
					currentSnapshot.OverlayBitmap = GrabberColor[buffer->header.colortable].SingleBuffer;
				}
			}
		}

		public void Callback_OnReadCaliDataFromDeviceProgress(ushort ImgIndex, uint address, uint minAddress, uint maxAddress)
		{
			OnReadCaliDataFromDeviceProgressEventHandler onReadCaliDataFromDeviceProgressEvent = OnReadCaliDataFromDeviceProgress;
			if (onReadCaliDataFromDeviceProgressEvent != null)
			{
				onReadCaliDataFromDeviceProgressEvent.Invoke(ImgIndex, address, minAddress, maxAddress);
			}
		}

		/// <summary>
		/// Analog and digital process-interface inputs share OnPIFInEventHandler and differ only in
		/// the event raised.
		/// </summary>
		public void Callback_OnPIFAI(ushort ImgIndex, [MarshalAs(UnmanagedType.U1)] bool State, short PifChn)
		{
			OnPIFInEventHandler onPIFInEvent = OnPIFAI;
			if (onPIFInEvent != null)
			{
				onPIFInEvent.Invoke(ImgIndex, State, PifChn);
			}
		}

		public void Callback_OnPIFDI(ushort ImgIndex, [MarshalAs(UnmanagedType.U1)] bool State, short PifChn)
		{
			OnPIFInEventHandler onPIFInEvent = OnPIFDI;
			if (onPIFInEvent != null)
			{
				onPIFInEvent.Invoke(ImgIndex, State, PifChn);
			}
		}

		public void Callback_OnDeviceKey(ushort ImgIndex, TDeviceKeys DeviceKey)
		{
			OnDeviceKeyEventHandler onDeviceKeyEvent = OnDeviceKey;
			if (onDeviceKeyEvent != null)
			{
				onDeviceKeyEvent.Invoke(ImgIndex, DeviceKey);
			}
		}

		/// <summary>
		/// Converts len raw shorts into temperatures in a new array. A negative len makes new
		/// float[len] throw OverflowException. zeroIndex is passed through untouched.
		/// </summary>
		public unsafe void Callback_OnEnergyTable(ushort ImgIndex, short* pTab, int len, ushort zeroIndex, ushort TempRangeDecimal)
		{
			bool flag = TempRangeDecimal == 2;
			float[] array = new float[len];
			int num = 0;
			if (0 < len)
			{
				do
				{
					// With TempRangeDecimal 2 the raw value is hundredths, so 2534 becomes 25.34.
					// Any other value means tenths offset by 1000, so 1253 becomes 25.3. The
					// factors are float constants widened to double, so results carry float
					// rounding.
					float num2 = flag ? ((float)(pTab[num] * 0.009999999776482582)) : ((float)(((double)pTab[num] - 1000.0) * 0.10000000149011612));
					array[num] = num2;
					num += 1;
				}
				while (num < len);
			}
			OnEnergyTableEventHandler2 onEnergyTableEvent = OnEnergyTable;
			if (onEnergyTableEvent != null)
			{
				onEnergyTableEvent.Invoke(array, zeroIndex);
			}
		}

		/// <summary>
		/// Copies the float table unchanged; no scaling is needed because the source is already
		/// float. Primary, norm and primary-normalized tables share this shape and event type.
		/// </summary>
		public unsafe void Callback_OnPrimaryTable(ushort ImgIndex, float* pTab, int len, ushort zeroIndex)
		{
			float[] array = new float[len];
			int num = 0;
			if (0 < len)
			{
				do
				{
					array[num] = pTab[num];
					num += 1;
				}
				while (num < len);
			}
			OnEnergyTableEventHandler2 onPrimaryTableEvent = OnPrimaryTable;
			if (onPrimaryTableEvent != null)
			{
				onPrimaryTableEvent.Invoke(array, zeroIndex);
			}
		}

		/// <summary>
		/// Identical copy to Callback_OnPrimaryTable, raised on OnNormTable.
		/// </summary>
		public unsafe void Callback_OnNormTable(ushort ImgIndex, float* pTab, int len, ushort zeroIndex)
		{
			float[] array = new float[len];
			int num = 0;
			if (0 < len)
			{
				do
				{
					array[num] = pTab[num];
					num += 1;
				}
				while (num < len);
			}
			OnEnergyTableEventHandler2 onNormTableEvent = OnNormTable;
			if (onNormTableEvent != null)
			{
				onNormTableEvent.Invoke(array, zeroIndex);
			}
		}

		/// <summary>
		/// Identical copy to Callback_OnPrimaryTable, raised on OnPrimaryNormalizedTable.
		/// </summary>
		public unsafe void Callback_OnPrimaryNormalizedTable(ushort ImgIndex, float* pTab, int len, ushort zeroIndex)
		{
			float[] array = new float[len];
			int num = 0;
			if (0 < len)
			{
				do
				{
					array[num] = pTab[num];
					num += 1;
				}
				while (num < len);
			}
			OnEnergyTableEventHandler2 onPrimaryNormalizedTableEvent = OnPrimaryNormalizedTable;
			if (onPrimaryNormalizedTableEvent != null)
			{
				onPrimaryNormalizedTableEvent.Invoke(array, zeroIndex);
			}
		}

		/// <summary>
		/// pTab holds len interleaved pairs (ADU, raw temperature), so it must hold 2*len shorts.
		/// ptr starts at the first temperature: ptr[-1] is the pair's ADU, and ptr advances by 2.
		/// For example, {100, 2534, 200, 2600} with decimal 2 gives (100, 25.34) and (200, 26.00).
		/// </summary>
		public unsafe void Callback_OnSamplePointTable(ushort ImgIndex, short* pTab, int len, ushort TempRangeDecimal)
		{
			ETSample[] array = new ETSample[len];
			bool flag;
			short* ptr;
			int num;
			float temp;
			OnSamplePointTableEventHandler2 onSamplePointTableEvent;
			// The hundredths scaling applies to any TempRangeDecimal above 1. The energy table
			// uses it only for exactly 2, so a value of 3 scales differently between the two
			// callbacks.
			flag = TempRangeDecimal > 1;
			num = 0;
			if (0 < len)
			{
				ptr = pTab + 1;
				do
				{
					array[num].ADU = ptr[-1];
					temp = flag ? ((float)(*ptr * 0.009999999776482582)) : ((float)((*ptr - 1000) * 0.10000000149011612));
					array[num].Temp = temp;
					num += 1;
					ptr += 2;
				}
				while (num < len);
			}
			onSamplePointTableEvent = OnSamplePointTable;
			if (onSamplePointTableEvent != null)
			{
				onSamplePointTableEvent.Invoke(array);
			}
		}

		/// <summary>
		/// Needs both ImgProc and a non-null Img, and returns HRESULT.E_FAIL otherwise, not
		/// E_POINTER.
		/// </summary>
		public int RepeatFrame()
		{
			int result;
			if (ImgProc && Img != null)
			{
				int num = DordeLio.ImagerDevice.Device.RepeatFrame(0);
				result = num;
			}
			else
			{
				result = HRESULT.E_FAIL;
			}
			return result;
		}

		/// <summary>
		/// The device writes through pVal; EffectiveValue is passed unchanged. Without ImgProc the
		/// pointer is not written.
		/// </summary>
		public unsafe int GetTemprangeDecimal(short* pVal, [MarshalAs(UnmanagedType.U1)] bool EffectiveValue)
		{
			int result;
			if (ImgProc)
			{
				int tempRangedecimal = DordeLio.ImagerDevice.Device.GetTemprangeDecimal(0, pVal, EffectiveValue);
				result = tempRangedecimal;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Passes the caller's buffer and length to the device unchanged.
		/// </summary>
		public unsafe int SetHIDBuffer(byte* buffer, int len)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetHIDBuffer(0, buffer, len);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Sets, resets or toggles the flag on device 0 directly. Unlike StartImagerFlag, these
		/// methods have no merger or remote fallback.
		/// </summary>
		public int SetImagerFlag(TFlagState Flag)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetFlag(0, Flag);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int ResetImagerFlag()
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.ResetFlag(0);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Miralor devices start the flag directly when processing is active. Without it they fall
		/// back to the merger and then the remote device; remote devices skip the merger. Other
		/// device types fail.
		/// </summary>
		public int StartImagerFlag([MarshalAs(UnmanagedType.U1)] bool SafeStartFlag)
		{
			bool tryMerger;
			switch (fDevType)
			{
			// Direct device types start the flag on device 0 and report 0 without reading a device
			// result. SafeStartFlag selects which device call runs.
			case DevType.Local:
			case DevType.Ethernet:
			case DevType.LocalHIDonly:
			{
				if (ImgProc)
				{
					if (SafeStartFlag)
					{
						DordeLio.ImagerDevice.Device.SafeStartFlag(0);
					}
					else
					{
						DordeLio.ImagerDevice.Device.StartFlag(0);
					}
					return 0;
				}
				// Without ImgProc a direct device type falls through to the merger and then to the
				// remote device. For example, Local with ImgProc off, no Merger but a RemoteDev
				// calls remoteDev.StartFlag() and returns 0.
				tryMerger = true;
				break;
			}
			case DevType.Remote:
				tryMerger = false;
				break;
			case DevType.Merged:
				tryMerger = true;
				break;
			default:
				return HRESULT.E_FAIL;
			}
			if (tryMerger)
			{
				TDordeLioMerger merger = Merger;
				if (merger != null)
				{
					merger.RenewFlags();
					return 0;
				}
			}
			ImagerRemoteDevice.Device remoteDev = RemoteDev;
			if (remoteDev != null)
			{
				remoteDev.StartFlag();
				return 0;
			}
			return HRESULT.E_FAIL;
		}

		public int ToggleExternalFlag()
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.ToggleExternalFlag(0);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int UpdateExtendedCorrectionGainMatrix(ExtendedCorrectionObj extcorr)
		{
			// Returns E_POINTER without ImgProc, and 1 when not previewing or capturing or when
			// extcorr equals the last applied object. Otherwise it sends a per-pixel fixed-point
			// gain matrix, or an empty one when disabled. If Malloc fails, the result stays
			// HRESULT.E_FAIL.
			int num = HRESULT.E_FAIL;
			int result;
			if (!ImgProc)
			{
				result = FilterGraphHResult.E_POINTER;
			}
			else if (!IsPreviewingOrCapturing)
			{
				result = 1;
			}
			else
			{
				ExtendedCorrectionObj lastExtendedCorrection = LastExtendedCorrection;
				if ((object)lastExtendedCorrection != null && extcorr.op_Equality(lastExtendedCorrection))
				{
					result = 1;
				}
				else
				{
					// The copy is stored before the device call, so a later identical request
					// returns 1 even if this one failed.
					LastExtendedCorrection = new ExtendedCorrectionObj(extcorr);
					if (!extcorr.enable)
					{
						result = DordeLio.ImagerDevice.Device.SetExtendedCorrectionGainMatrix(0, null, 0, 0, 0);
					}
					else
					{
						Size resolutionIR = GetResolutionIR(0, false);
						int method = extcorr.normal.point.X;
						int method2 = extcorr.normal.point.Y;
						int method3 = extcorr.@ref.point.X;
						int method4 = extcorr.@ref.point.Y;
						uint num2 = (uint)(resolutionIR.Width * resolutionIR.Height);
						// Two bytes per ushort pixel. A pixel count above int.MaxValue requests
						// uint.MaxValue bytes instead of doubling past the uint range.
						uint size_t = (num2 <= int.MaxValue) ? (num2 * 2) : uint.MaxValue;
						ushort* ptr = (ushort*)Module1.Malloc(size_t);

						if (ptr != null)
						{
							// i ends as 16 minus the bit length of the larger factor's integer
							// part, so that factor still fits in 16 bits. For example, 2.5
							// truncates to 2, giving i = 14 and scale 16384, so 2.5 becomes 40960.
							// A larger factor below 1 keeps i = 16.
							ushort i = 16;
							float factor = extcorr.normal.factor;
							float factor2 = extcorr.@ref.factor;
							double num3 = (factor > factor2) ? ((double)factor) : ((double)factor2);
							ushort val = (ushort)(uint)num3;
							if (val != 0)
							{
								while (i != 0)
								{
									i = (ushort)(i - 1);
									val = (ushort)((uint)val >> 1);
									if (val == 0)
									{
										break;
									}
								}
							}
							double num4 = method3 - method;
							double num5 = method4 - method2;
							// The slope is the gain change per pixel of distance from the normal
							// point toward the reference point. If the two points coincide, the
							// divisor is 0 and double division yields infinity or NaN rather than
							// an exception.
							double num6 = ((double)factor2 - (double)factor) / Math.Sqrt(num5 * num5 + num4 * num4);
							int num7 = 0;
							if (0 < resolutionIR.Height)
							{
								// num8 and num12 are the row and column offsets from the normal
								// point, and num7 walks the buffer in row-major order. The outer
								// loop condition is just y < Height.
								int num8 = -method2;
								do
								{
									int num9 = 0;
									if (0 < resolutionIR.Width)
									{
										double num10 = num8 * num8;
										double num11 = 1 << ((int)i);
										int num12 = -method;
										do
										{
											double num13 = num12;
											// Gain is normal.factor plus distance times slope,
											// scaled by 2^i and masked to 16 bits. For example,
											// normal 1.0 at (0,0) and reference 2.0 at (3,4) give
											// slope 0.2 and i 14. Pixel (3,4) then gets (1 + 5 ×
											// 0.2) × 16384 = 32768.
											ptr[num7] = (ushort)((uint)((extcorr.normal.factor + Math.Sqrt(num13 * num13 + num10) * num6) * num11) & 65535);
											num9++;
											num12++;
											num7++;
										}
										while (num9 < resolutionIR.Width);
									}
									num8 += 1;
								}
								while (num8 + method2 < resolutionIR.Height);
							}
							// The matrix is freed right after the device call returns, and the
							// device's result becomes the method's result.
							num = DordeLio.ImagerDevice.Device.SetExtendedCorrectionGainMatrix(0, ptr, i, resolutionIR.Width, resolutionIR.Height);
							Module1.Free(ptr);
						}
						result = num;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// From here through GetTempTableParamsMode, each method forwards to the same-named device
		/// call for device 0. Each returns FilterGraphHResult.E_POINTER without ImgProc, and the
		/// Get variants then leave the caller's pointer unwritten.
		/// </summary>
		public int SetImagerOffsetEnable([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetOffsCorrection(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetImagerOffsetEnable(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int offsCorrection = DordeLio.ImagerDevice.Device.GetOffsCorrection(0, Val);
				result = offsCorrection;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetImagerGainEnable([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetGainCorrection(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetImagerGainEnable(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int gainCorrection = DordeLio.ImagerDevice.Device.GetGainCorrection(0, Val);
				result = gainCorrection;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetImagerCorrectionEnable([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetCorrection(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetImagerCorrectionEnable(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int correction = DordeLio.ImagerDevice.Device.GetCorrection(0, Val);
				result = correction;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetImagerDistanceCorrectionEnable([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetDistanceCorrection(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetImagerDistanceCorrectionEnable(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int distanceCorrection = DordeLio.ImagerDevice.Device.GetDistanceCorrection(0, Val);
				result = distanceCorrection;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetImagerFlagForecastEnable([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetFlagForecast(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetImagerFlagForecastEnable(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int flagForecast = DordeLio.ImagerDevice.Device.GetFlagForecast(0, Val);
				result = flagForecast;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetDeadPixelCorrEnable([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetDeadPixel(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetDeadPixelCorrEnable(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int deadPixel = DordeLio.ImagerDevice.Device.GetDeadPixel(0, Val);
				result = deadPixel;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetDynDeadPixelCorrEnable([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetDynDeadPixel(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetDynDeadPixelCorrEnable(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int dynDeadPixel = DordeLio.ImagerDevice.Device.GetDynDeadPixel(0, Val);
				result = dynDeadPixel;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetExtDynDeadPixelCorrEnable([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetExtDynDeadPixel(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetExtDynDeadPixelCorrEnable(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int extDynDeadPixel = DordeLio.ImagerDevice.Device.GetExtDynDeadPixel(0, Val);
				result = extDynDeadPixel;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetAutoSkimMode(TAutoSkimMode Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetAutoSkimMode(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetAutoSkimMode(TAutoSkimMode* Val)
		{
			int result;
			if (ImgProc)
			{
				int autoSkimMode = DordeLio.ImagerDevice.Device.GetAutoSkimMode(0, Val);
				result = autoSkimMode;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetAutoSkimFreeze([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetAutoSkimFreeze(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetAutoSkimFreeze(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int autoSkimFreeze = DordeLio.ImagerDevice.Device.GetAutoSkimFreeze(0, Val);
				result = autoSkimFreeze;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetAutoSkimDirect([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetAutoSkimDirect(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetAutoSkimDirect(bool* pVal)
		{
			int result;
			if (ImgProc)
			{
				int autoSkimDirect = DordeLio.ImagerDevice.Device.GetAutoSkimDirect(0, pVal);
				result = autoSkimDirect;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetAutoSkimEnable(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int autoSkimEnable = DordeLio.ImagerDevice.Device.GetAutoSkimEnable(0, Val);
				result = autoSkimEnable;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetMirrorHorz([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetMirrorHorz(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetMirrorHorz(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int mirrorHorz = DordeLio.ImagerDevice.Device.GetMirrorHorz(0, Val);
				result = mirrorHorz;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetMirrorVert([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetMirrorVert(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetMirrorVert(bool* Val)
		{
			int result;
			if (ImgProc)
			{
				int mirrorVert = DordeLio.ImagerDevice.Device.GetMirrorVert(0, Val);
				result = mirrorVert;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Takes no list argument; it only tells device 0 to write its dead pixel list.
		/// </summary>
		public int WriteDeadPixelList()
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.WriteDeadPixelList(0);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// The sbyte mode goes to the device without range checking.
		/// </summary>
		public int SetTempTableParamsMode(sbyte Val)
		{
			int result;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.SetTempTableParamsMode(0, Val);
				result = num;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetTempTableParamsMode(sbyte* Val)
		{
			int result;
			if (ImgProc)
			{
				int tempTableParamsMode = DordeLio.ImagerDevice.Device.GetTempTableParamsMode(0, Val);
				result = tempTableParamsMode;
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// A Merged device type always goes through the merger, even when ImgProc is set, and fails
		/// with E_FAIL when Merger is null. Other types use device 0 and also fail with
		/// HRESULT.E_FAIL without ImgProc.
		/// </summary>
		public int RawFileRecord()
		{
			if (fDevType == DevType.Merged)
			{
				TDordeLioMerger merger = Merger;
				int result;
				if (merger != null)
				{
					int num = merger.RawFileRecord();
					result = num;
				}
				else
				{
					result = HRESULT.E_FAIL;
				}
				return result;
			}
			int num2;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.RawFileRecord(0);
				num2 = num;
			}
			else
			{
				num2 = HRESULT.E_FAIL;
			}
			return num2;
		}

		/// <summary>
		/// Same routing as RawFileRecord: the merger for Merged, otherwise device 0.
		/// </summary>
		public int RawFileReplay()
		{
			if (fDevType == DevType.Merged)
			{
				TDordeLioMerger merger = Merger;
				int result;
				if (merger != null)
				{
					int num = merger.RawFileReplay();
					result = num;
				}
				else
				{
					result = HRESULT.E_FAIL;
				}
				return result;
			}
			int num2;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.RawFileReplay(0);
				num2 = num;
			}
			else
			{
				num2 = HRESULT.E_FAIL;
			}
			return num2;
		}

		/// <summary>
		/// Same routing as RawFileRecord, applied to stopping.
		/// </summary>
		public int RawFileStop()
		{
			if (fDevType == DevType.Merged)
			{
				TDordeLioMerger merger = Merger;
				int result;
				if (merger != null)
				{
					int num = merger.RawFileStop();
					result = num;
				}
				else
				{
					result = HRESULT.E_FAIL;
				}
				return result;
			}
			int num2;
			if (ImgProc)
			{
				int num = DordeLio.ImagerDevice.Device.RawFileStop(0);
				num2 = num;
			}
			else
			{
				num2 = HRESULT.E_FAIL;
			}
			return num2;
		}
	}
}
