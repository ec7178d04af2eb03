/*
 * Binds the managed imager device wrapper to the native Imager.dll through a large set of P/Invoke
 * declarations, and holds per-instance state for the capture device currently selected. Most entry
 * points take a UInt16 imager index and return an int, writing results through caller-supplied
 * pointers. The instance keeps a list of enumerated DeviceData records, and several accessors
 * index it with videoDeviceIndex after checking for a null list, an index not below Count or a
 * null entry. An optional Ethernet Imager is built from the last Ethernet entry in that list, and
 * its events are relayed to this class's events. It is connected, disconnected and released
 * through small wrapper methods. Dispose(true) hands cleanup to ReleaseDevice.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Net;
using DordeLio.Ethernet;
using System.Threading;

namespace DordeLio.ImagerDevice
{
	public partial class Device : IDisposable
	{
		#region Pinvokes

		#region platform independent

		/// <summary>
		/// Besides the imager index, the device is also identified by vid, pid and serial number.
		/// The revision is written into the UInt16 that HWRev points to, so the caller must supply
		/// that storage.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetHWRev(UInt16 ImgIndex, UInt16 vid, UInt16 pid, UInt32 serial_number, UInt16* HWRev);

		/// <summary>
		/// Writes the type through a pointer and reports only an int. GetDeviceTypeByHWFW further
		/// down instead returns the type directly from a hardware and firmware revision pair,
		/// without an index.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetDeviceType(UInt16 ImgIndex, TImagerType* pType);


		#endregion

		#region Win32

		/// <summary>
		/// Both VideoConfig pointers and pRead must refer to caller storage the native side can
		/// write. Channels is passed by value alongside them.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetVideoConfig(UInt16 ImgIndex, VideoConfig* pVC_in, VideoConfig* pVC_out, int Channels, int* pRead);


		/// <summary>
		/// MarshalAs U2 on a UInt16 matches its default two-byte width, so these attributes state
		/// the native layout rather than change it. U1 on the byte does the same.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetPifType(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			TPifType PifType,
			[MarshalAs(UnmanagedType.U1)] byte PifDeviceCount);

		/// <summary>
		/// A bool marked U1 crosses as a single byte, not as the four-byte Win32 BOOL that a bool
		/// with no attribute would use.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifType(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			TPifType* pVal,
			[MarshalAs(UnmanagedType.U1)] bool autonomous);

		[DllImport("Imager.dll")]
		public static extern unsafe int SetDigitalPifSIParams(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			PifSerialParameters* SerialParams);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDigitalPifSIParams(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			PifSerialParameters* SerialParams,
			[MarshalAs(UnmanagedType.U1)] bool autonomous);

		/// <summary>
		/// The instance method SetTemperatureMode(bool) further down wraps this static one with
		/// index 0 and a cached value. C# tells the two apart by argument count.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetTemperatureMode(UInt16 ImgIndex,[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTemperatureMode(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			bool* pVal);

		/// <summary>
		/// The instance SetReportHID(bool) wraps this with index 0 after storing the flag and
		/// forwarding it to any Ethernet imager.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetReportHID(UInt16 ImgIndex,[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetReportHID(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			bool* pVal);


		#endregion

		/// <summary>
		/// The device is identified by vid, pid and serial number in addition to the index. The
		/// answer is written through isUsed as a one-byte bool.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int IsDeviceUsed(UInt16 ImgIndex, UInt16 vid, UInt16 pid,	UInt32 serial_number, bool* isUsed);

		/// <summary>
		/// Protected, so only this class and derived classes can call it. Count is a UInt16, so at
		/// most 65535 can be requested.
		/// </summary>
		[DllImport("Imager.dll")]
		protected static extern int CreateImagers(UInt16 Count);

		/// <summary>
		/// Counterpart to CreateImagers, also restricted to this class and derived classes.
		/// </summary>
		[DllImport("Imager.dll")]
		protected static extern int ReleaseImagers();

		/// <summary>
		/// Every pointer argument is written by the native side, so each must point to valid caller
		/// storage of the stated width. ForceInitHID crosses as one byte.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int ConfigHID(
			UInt16 ImgIndex,
			tagDeviceID* pDevID,
			[MarshalAs(UnmanagedType.U1)] bool ForceInitHID,
			UInt16* HWRev,
			UInt16* FWRev,
			UInt32* PifSerial,
			TPifType* PifType,
			byte* PifDeviceCount,
			bool* LimitFramerate
			);

		/// <summary>
		/// IPAddress comes back as a raw UInt32, and turning it into a System.Net.IPAddress is left
		/// to the caller. manufacturer and product are caller buffers whose size is given by
		/// StrLen.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetEthernetDeviceInfo(
			UInt16 ImgIndex,
			UInt32* Sernr,
			UInt16* HWRev,
			UInt16* FWRev,
			UInt32* IPAddress,
			char* manufacturer,
			char* product,
			int StrLen
			);

		/// <summary>
		/// Three values come back in one call: the last and average times as floats and a count as
		/// an int.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetCommandResponseTime(UInt16 ImgIndex, float* Last, float* Average, int* Count);

		[DllImport("Imager.dll")]
		public static extern int CloseHID(UInt16 ImgIndex);

		/// <summary>
		/// The flag crosses as a one-byte bool.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetFirmwareUpdateActive(UInt16 ImgIndex,[MarshalAs(UnmanagedType.U1)] bool firmware_update_active);

		/// <summary>
		/// count is a UInt16, so one call can request at most 65535 elements.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int FirmwareRead(UInt16 ImgIndex,
			byte* Daten,
			UInt16 count);

		/// <summary>
		/// Same UInt16 limit on count as FirmwareRead. Larger images go through the Int32-sized MCS
		/// and DFU writers below.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int FirmwareWrite(UInt16 ImgIndex,
			byte* Daten,
			UInt16 count);

		/// <summary>
		/// Two byte buffers are passed with rw, a bit count and a select byte. Both buffers must
		/// stay valid for the duration of the call.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int ControlJTAGPort(UInt16 ImgIndex,
			byte* ptr_data1,
			byte* ptr_data2,
			byte rw, UInt16 bit_cnt, byte sel);
		
		/// <summary>
		/// fw_size is an Int32, unlike the UInt16 count of FirmwareWrite.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int MCSFirmwareWrite(UInt16 ImgIndex,
			byte* fw_data,
			Int32 fw_size);
		
		/// <summary>
		/// Takes the image data and its size, like MCSFirmwareWrite.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int MCSFirmwareCheck(UInt16 ImgIndex,
			byte* fw_from_file,
			Int32 fw_size);

		/// <summary>
		/// Same shape as MCSFirmwareWrite: a byte pointer and an Int32 size.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int DFUFirmwareWrite(UInt16 ImgIndex,
			byte* fw_data,
			Int32 fw_size);

		/// <summary>
		/// buffer is a void**, so the native side writes a buffer pointer into a variable owned by
		/// the caller.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int ConfigImageProcessing (UInt16 ImgIndex, ImgProcConfig* imgProcConfig, FrameConfig* frameConfig, void** buffer);

		/// <summary>
		/// Same as ConfigImageProcessing, plus an Int32 imgProcSettings value.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int ConfigImageProcessingEx(UInt16 ImgIndex, ImgProcConfig* imgProcConfig, FrameConfig* frameConfig, void** buffer, Int32 imgProcSettings);

		[DllImport("Imager.dll")]
		public static extern int InitImageProcessing(UInt16 ImgIndex);

		/// <summary>
		/// One of the few entry points with no imager index. Dir, List and Maxlen are raw pointers,
		/// so C# does not marshal any string.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int CheckCaliFiles(
			char* Dir,
			Int32 SerialNumber,
			char* List,
			int* Maxlen);


		/// <summary>
		/// NewFrameEx additionally fills a FrameMetadata2 through a second pointer.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int NewFrame(UInt16 ImgIndex, NewFrameBuffer* Buffer);

		[DllImport("Imager.dll")]
		public static extern unsafe int NewFrameEx(UInt16 ImgIndex, NewFrameBuffer* Buffer, FrameMetadata2* Metadata);

		[DllImport("Imager.dll")]
		public static extern int RepeatFrame(UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetConfig(
			UInt16 ImgIndex,  IPDataType datatype, FrameConfig* config);

		/// <summary>
		/// bufferSize tells the native side how much caller memory is available behind buffer.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetCurrentBuffer(UInt16 ImgIndex, IPDataType datatype, int bufferSize, 
			void* buffer);

		/// <summary>
		/// Filename is a char*, meaning a pointer to 16-bit C# characters, handed over without
		/// marshalling.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int SetHIDLog(UInt16 ImgIndex,
			Int32 Loglevel,
			char* Filename);
		
		[DllImport("Imager.dll")]
		public static extern unsafe int GetOperationsCount(UInt16 ImgIndex, Int32* pCount);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetOperationsTimeShare(UInt16 ImgIndex, Int32 index, float* pTimeShare);

		/// <summary>
		/// This overload keeps the C# name GetOperationsName but binds to the native export
		/// GetOperationsPixel. Overload resolution on the Int16* argument and the x and y
		/// coordinates selects it.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "GetOperationsPixel")]
		public static extern unsafe Int32 GetOperationsName(UInt16 ImgIndex, Int32 index, Int16* pVal, Int32 x, Int32 y);

		/// <summary>
		/// The char* overload binds to the export that actually carries this name. MaxLen
		/// accompanies the caller's buffer.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "GetOperationsName")]
		public static extern unsafe Int32 GetOperationsName(UInt16 ImgIndex, Int32 index, char* pName, Int32 MaxLen);

		/// <summary>
		/// Given an index, writes a next index and a count through the two pointers.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetOperationsNext(UInt16 ImgIndex, Int32 index, Int32* pNextIndex, Int32* pCount);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetOperationsCallbackInfo(UInt16 ImgIndex, Int32 index, IPDataType* pIPDT);


		/// <summary>
		/// Hands back a pointer through void**, whereas GetMetadata below takes a void* to memory
		/// the caller supplies.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetMetadataPointer(UInt16 ImgIndex, void** pMetadata);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMetadata(UInt16 ImgIndex, void* pMetadata);

		/// <summary>
		/// TTParams is read into and written from caller memory by this call and its setter.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetTemperatureTableParams(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			TTParams* ttp);

		[DllImport("Imager.dll")]
		public static extern unsafe int SetTemperatureTableParams(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			TTParams* ttp);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDebugOptions(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetDebugOptions(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 Val);

		/// <summary>
		/// pVal is a UInt32**, so the native side writes a pointer together with pSize rather than
		/// filling a caller array.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetTestData(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt32** pVal,
			UInt32* pSize);

		[DllImport("Imager.dll")]
		public static extern int SetTestData(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt32 Val,
			UInt16 Index);

		/// <summary>
		/// The calibration queries pair counts with per-index getters: optics by count, index and
		/// FOV, and temperature ranges per FOV by count, index, min and max.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetCaliOpticsCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32* pOpticsCount);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetCaliOpticsIndex(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 FOV,
			Int32* pOpticsIndex);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetCaliOpticsFOV(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 Index,
			Int32* pFOV);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetCaliTempRangeCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 FOV,
			Int32* pTempRangeCount);

		/// <summary>
		/// Looks up a range index from an FOV and a min/max pair, the reverse of the
		/// GetCaliTempRangeMin and GetCaliTempRangeMax getters.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetCaliTempRangeIndex(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 FOV, float TempRangeMin, float TempRangeMax,
			Int32* pTempRangeIndex);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetCaliTempRangeMin(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 FOV, Int32 Index,
			float* pTempRangeMin);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetCaliTempRangeMax(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 FOV, Int32 Index,
			float* pTempRangeMax);

		[DllImport("Imager.dll")]
		public static extern int SetOpticsAndTemprange(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 FOV, float TempRangeMin, float TempRangeMax);

		/// <summary>
		/// Text and FramerateText are char* pointers passed as is. The UInt16 Framerate is
		/// marshalled as two bytes.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int SetOpticsTemprangeAndFramerate([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			int FOV, char* Text, float TempRangeMin, float TempRangeMax,
			[MarshalAs(UnmanagedType.U2)] UInt16 Framerate, char* FramerateText);
		


		[DllImport("Imager.dll")]
		public static extern int LoadCaliFields(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern int LoadTemperatureTable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern int LoadTemperatureTable_Deprecated(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 SerialNumber, Int32 FOV,
			float TempRangeMin, float TempRangeMax,
			[MarshalAs(UnmanagedType.U2)] UInt16 TempRangeDecimal);

		/// <summary>
		/// Builds a table from plain values only; no pointer is involved. Options is a single byte.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int CreateTemperatureTable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			double T1, double T3, Int16 E1, Int16 E3, double Lambda,
			[MarshalAs(UnmanagedType.U2)] UInt16 NormtableIndex, [MarshalAs(UnmanagedType.U2)]  UInt16 NormtableFactor,
			float TempRangeMin, float TempRangeMax, 
			[MarshalAs(UnmanagedType.U2)] UInt16 TempRangeDecimal,
			byte Options);

		/// <summary>
		/// Takes a pointer to a TempCalcStruct held by the caller.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int SetTemperatureTable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			TempCalcStruct* TempCalc);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTemperatureTableLoaded(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			bool* pVal);

		/// <summary>
		/// IsCali crosses as one byte. The default energy table bounds are Int16.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetCalibrationFeatures(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool IsCali,
			Int16 DefaultEnergyTabMin, Int16 DefaultEnergyTabMax);

		[DllImport("Imager.dll")]
		public static extern int SetPowerEnable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPowerEnable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetTecEnable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTecEnable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			bool* pVal);

		/// <summary>
		/// Unlike its neighbours, ImgIndex has no MarshalAs here. This changes nothing, because
		/// UInt16 already marshals as two bytes.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetTempTec(UInt16 ImgIndex, float Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempTec(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float* pVal);

		/// <summary>
		/// The four TEC value pairs from A to D share one shape: a getter that writes a UInt16
		/// through a pointer and a setter that takes a UInt16 by value.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetTecA(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetTecA(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)] UInt16 Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTecB(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetTecB(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)] UInt16 Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTecC(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetTecC(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)] UInt16 Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTecD(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetTecD(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)] UInt16 Val);

		/// <summary>
		/// TFlagState is passed by value as its underlying enum type.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetFlag(UInt16 ImgIndex,
			TFlagState Val);

		[DllImport("Imager.dll")]
		public static extern int StartFlag(UInt16 ImgIndex);

		/// <summary>
		/// Takes only the index, like StartFlag and ToggleExternalFlag.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SafeStartFlag(UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern int ToggleExternalFlag(UInt16 ImgIndex);


		[DllImport("Imager.dll")]
		public static extern unsafe int GetFid(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetFid(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)] UInt16 Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetSkim(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetSkim(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)] UInt16 Val);

		[DllImport("Imager.dll")]
		public static extern int SetBiasEnable(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetBiasEnable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			bool* pVal);

		/// <summary>
		/// The PIF count getters for AI, DI, AO, DO and FS each write a single UInt16.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifAICount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifDICount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifAOCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifDOCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifFSCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		/// <summary>
		/// Two separate outputs are written: a measure-area count and a calculated-area count.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifMaxAutonomousAreaCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pMeasAreaCount,
			UInt16* pCalcAreaCount);

		/// <summary>
		/// The AO setter takes a UInt16 level and a byte channel. SetPifDO below takes a one-byte
		/// bool instead of a level.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetPifAO(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)]  UInt16 Voltage,
			byte PifChn);

		[DllImport("Imager.dll")]
		public static extern int SetPifDO(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Value,
			byte PifChn);

		[DllImport("Imager.dll")]
		public static extern int FailSafe(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		/// <summary>
		/// The autonomous settings setter and getter both take a pointer to tagAutonomousSettings;
		/// the getter fills the caller's struct.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int SetAutonomousSettings(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			tagAutonomousSettings* pSetting);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetAutonomousSettings(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			tagAutonomousSettings* pSetting);

		[DllImport("Imager.dll")]
		public static extern unsafe int SetPIFConfig(UInt16 ImgIndex, PIFConfigStruct3* pConfig);

		/// <summary>
		/// Takes PIFConfigStruct3**, so the native side writes a pointer, unlike SetPIFConfig,
		/// which passes a pointer to the caller's struct.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetPIFConfig(UInt16 ImgIndex, PIFConfigStruct3** pConfig);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDLLVersion(UInt16 ImgIndex, Int64* pVal);

		/// <summary>
		/// Len accompanies the caller's char buffer.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetMissingCaliFilename(UInt16 ImgIndex, char* pFilename, int Len);

		[DllImport("Imager.dll")]
		public static extern unsafe int SetMasterConfigDirectory(UInt16 ImgIndex, char* pMasterConfigDirectory);

		/// <summary>
		/// EffectiveValue has no MarshalAs, so the default marshalling for bool applies: a
		/// four-byte Win32 BOOL.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetTemprangeDecimal(UInt16 ImgIndex, Int16* pVal, bool EffectiveValue);

		/// <summary>
		/// Boolean is the same type as bool. With U1 it crosses as one byte.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetAntiFlicker(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] Boolean Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetAntiFlicker(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Boolean* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int HasClippedFormat(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Boolean* pVal);

		/// <summary>
		/// Both coordinates are UInt16, so positions range from 0 to 65535.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetClippedFormatPosition(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)] UInt16 x,
			[MarshalAs(UnmanagedType.U2)] UInt16 y);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetClippedFormatPosition(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pValx,
			UInt16* pValy);

		[DllImport("Imager.dll")]
		public static extern int SetLaserEnable(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetLaserEnable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Boolean* pVal);

		/// <summary>
		/// Writes the lower and upper focus positions through two UInt16 pointers.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetFocusmotorRange(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pMin,
			UInt16* pMax);

		[DllImport("Imager.dll")]
		public static extern int SetFocusmotorPos(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)] UInt16 Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetFocusmotorPos(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMACAddress(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int64* pVal);

		[DllImport("Imager.dll")]
		public static extern int ReadCaliDataFromDevice(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);
		
		/// <summary>
		/// The mode is a signed byte, and GetTempTableParamsMode reads it back the same way.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetTempTableParamsMode(UInt16 ImgIndex, SByte Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempTableParamsMode(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			SByte* pVal);

		/// <summary>
		/// The three converters map a float temperature to an Int16 energy, the reverse, and a raw
		/// float temperature to a float temperature, each for a given imager.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int TempToEnergy(UInt16 ImgIndex, float Temperature, Int16* pEnergy);

		[DllImport("Imager.dll")]
		public static extern unsafe int EnergyToTemp(UInt16 ImgIndex, Int16 Energy, float* pTemperature);

		[DllImport("Imager.dll")]
		public static extern unsafe int RawTempToTemp(UInt16 ImgIndex, float RawTemp, float* pTemp);
	
		[DllImport("Imager.dll")]
		public static extern int ObtainSnapshot(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern int ConfigIsReadable(UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern unsafe int ConfigAutonomousTempPicker(UInt16 ImgIndex, TempPickerInfoHeader* TPIH);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetAutonomousMeasureAreaConfig(UInt16 ImgIndex, tagAutonomousAreaConfig* AAConfig);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetAutonomousCalculatedAreaConfig(UInt16 ImgIndex, tagAutonomousAreaConfig* AAConfig);
		
		/// <summary>
		/// Two separate one-byte flags, actual and autonomous, choose which count is written to
		/// pVal.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifDeviceCount(UInt16 ImgIndex, byte* pVal, [MarshalAs(UnmanagedType.U1)] bool actual, [MarshalAs(UnmanagedType.U1)] bool autonomous);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifSerialnumber(UInt16 ImgIndex, byte PifIndex, UInt32* pSerialnumber);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifFWRev(UInt16 ImgIndex, byte PifIndex, UInt16* pFWRev);

		/// <summary>
		/// Returns TImagerType directly, with no status code, and needs no imager index.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern TImagerType GetDeviceTypeByHWFW(UInt16 HWRev, UInt16 FWRev);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDirectAutoSkim(ushort ImgIndex, bool* pDirectAutoSkim);


		/// <summary>
		/// A port type and channel go in, and a PIF index and pin index come out.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifPortInfo(ushort ImgIndex, TPifPortType pifportType, byte PifChannel, byte* PifIndex, byte* PinIndex);


		[DllImport("Imager.dll")]
		public static extern unsafe int GetCurrentEthernetVideoFormat(UInt16 ImgIndex, tagVideoFormat* videoformat);

		/// <summary>
		/// Video formats are addressed by a byte index, so at most 256 can be selected through this
		/// API.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetEthernetVideoFormat(UInt16 ImgIndex, byte VideoFormatIndex, tagVideoFormat* videoformat);
		
		[DllImport("Imager.dll")]
		public static extern int SetEthernetVideoFormat(UInt16 ImgIndex, byte VideoFormatIndex);


		/// <summary>
		/// Addresses travel as raw UInt32 values. Callers convert between these and IPAddress.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetTCPIPConfig(ushort ImgIndex, UInt32 DeviceAddress, UInt32 SendToAddress, UInt32 SubnetMask, ushort PortNumber);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTCPIPConfig(ushort ImgIndex, UInt32* DeviceAddress, UInt32* SendToAddress, UInt32* SubnetMask, ushort* PortNumber);
		
		/// <summary>
		/// GetFlashingProgress, below, reads progress as a UInt16 through a pointer.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int WriteFlashNow(ushort ImgIndex);
		
		[DllImport("Imager.dll")]
		public static extern unsafe int GetFlashingProgress(ushort ImgIndex, UInt16* progress);


		[DllImport("Imager.dll")]
		public static extern int SetSnapshotVideoIndex(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)] UInt16 Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetSnapshotVideoIndex(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal);

		/// <summary>
		/// The raw file controls record, replay, stop and pause take only the index. Status is an
		/// SByte, and positions and duration are Int64.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int RawFileRecord([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern int RawFileReplay([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern int RawFileStop([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern int RawFilePause([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);

		[DllImport("Imager.dll")]
		public static extern unsafe int RawFileGetStatus([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
				, SByte* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int RawFileGetStopPosition([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, Int64* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int RawFileGetCurrentPosition([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, Int64* pVal);

		/// <summary>
		/// The position is passed by value as Int64, the same width the getters above read back.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int RawFileSetCurrentPosition([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, Int64 Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int RawFileGetDuration([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, Int64* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMaskBit14([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		/// <summary>
		/// The bit 14 and bit 15 mask setters take one-byte bools. Their getters write through
		/// bool* pointers, which in C# also point to one byte.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetMaskBit14(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMaskBit15([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetMaskBit15(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

        [DllImport("Imager.dll")]
		public static extern unsafe int GetUseExternalProbeForReferencing([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		/// <summary>
		/// The same pairing of a one-byte bool setter and a bool* getter.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetUseExternalProbeForReferencing(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);


        /// <summary>
        /// len accompanies the byte buffer, which must stay valid for the duration of the call.
        /// </summary>
        [DllImport("Imager.dll")]
		public static extern unsafe int SetHIDBuffer(UInt16 ImgIndex,
			byte* buffer,
			int len);


		#region VideoControl
		[DllImport("Imager.dll")]
		public static extern unsafe int GetClippedVideoConfig(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			VideoConfig* pVC_in,
			VideoConfig* pVC_out);


		/// <summary>
		/// pVC_in is an input pointer. The largest x and y are written through the two UInt16
		/// pointers.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetClippedFormatMaxPosition(UInt16 ImgIndex, VideoConfig* pVC_in, UInt16* pValx, UInt16* pValy);


		[DllImport("Imager.dll")]
		public static extern unsafe int GetResolutionIR(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			tagSIZE* pVal);

		/// <summary>
		/// The visual resolution is chosen by VideoIndex, while GetResolutionIR takes none.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetResolutionVis(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			tagSIZE* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetFramerateIR(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			double* pVal);

			[DllImport("Imager.dll")]
		public static extern unsafe int GetFramerateVis(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			double* pVal);

		/// <summary>
		/// SourceIndex selects which source's frame count is written.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetSourceFrameCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 SourceIndex,
			UInt32* pFrameCount);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetVideoFormatText([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex, char* Text, int MaxLen);

		#endregion

		#region OperationsControl

		/// <summary>
		/// The SetTemp setters for flag, box, chip and optics take a plain float. The matching
		/// getters below write a float through a pointer.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetTempFlag(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float Val);

		[DllImport("Imager.dll")]
		public static extern int SetTempBox(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float Val);

		[DllImport("Imager.dll")]
		public static extern int SetTempChip(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float Val);

		[DllImport("Imager.dll")]
		public static extern int SetTempOptics(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float Val);

		[DllImport("Imager.dll")]
		public static extern int SetPifAI(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)]  UInt16 Val,
			byte PifChn);

		/// <summary>
		/// DI is set as one UInt32 with no channel argument, unlike SetPifAI, which takes a value
		/// and a byte channel.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetPifDI(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U4)]  UInt32 Val);

		[DllImport("Imager.dll")]
		public static extern int SetFrameCounter(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U4)]  UInt32 Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempFlag(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempBox(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempChip(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempOptics(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifAI(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt16* pVal,
			byte PifChn);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPifDI(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt32* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetFrameCounter(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			UInt32* pVal);


		/// <summary>
		/// The flag state is read back as a TFlagState through a pointer.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetFlag(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			TFlagState* pFlag);


		[DllImport("Imager.dll")]
		public static extern int ResetFlag([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);


		[DllImport("Imager.dll")]
		public static extern int SetFlagForecast(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetFlagForecast([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		/// <summary>
		/// TAutoSkimMode is passed by value as its enum type.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetAutoSkimMode(UInt16 ImgIndex,
			TAutoSkimMode Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetAutoSkimMode([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, TAutoSkimMode* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetAutoSkimFreeze(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetAutoSkimFreeze([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetAutoSkimDirect(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetAutoSkimDirect([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetAutoSkimEnable(UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetGainCorrection([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetGainCorrection(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetOffsCorrection([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetOffsCorrection(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetCorrection([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetCorrection(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDistanceCorrection([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetDistanceCorrection(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		/// <summary>
		/// GainMatrix points to the caller's UInt16 matrix, with Width and Height describing it and
		/// a UInt16 shift coefficient.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int SetExtendedCorrectionGainMatrix(UInt16 ImgIndex,
			UInt16* GainMatrix,
			[MarshalAs(UnmanagedType.U2)] UInt16 GainShifftCoeff,
			int Width, int Height);

		/// <summary>
		/// Two UInt16 tables are written for pixel (x, y), and len is an int pointer.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetSamplePointTempTableAtPos([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			int x, int y,
			UInt16* TabPrimaryTable,
			UInt16* TabEnergyTable, int* len);

		[DllImport("Imager.dll")]
		public static extern int SetDeadPixel(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDeadPixel([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetDynDeadPixel(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDynDeadPixel([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetExtDynDeadPixel(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetExtDynDeadPixel([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetMirrorVert(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMirrorVert([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetMirrorHorz(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMirrorHorz([MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex
			, bool* pVal);


		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempChipRef(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			float* pVal);


		/// <summary>
		/// Takes only the index and returns an Int32 result.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern Int32 WriteDeadPixelList(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex);


		[DllImport("Imager.dll", EntryPoint = "GetDistanceCorrectionFactor")]
		public static extern unsafe int GetDistanceCorrectionFactor(UInt16 ImgIndex, float* pVal);

		[DllImport("Imager.dll", EntryPoint = "ConfigTestPattern")]
		public static extern unsafe int ConfigTestPattern(UInt16 ImgIndex, TestPatternConfig* pCfg);

		[DllImport("Imager.dll", EntryPoint = "GetArrangeTableFilename")]
		public static extern unsafe int GetArrangeTableFilename(UInt16 ImgIndex, char* pFilename);


		[DllImport("Imager.dll", EntryPoint = "SetArrangeTableFilename")]
		public static extern unsafe int SetArrangeTableFilename(UInt16 ImgIndex, char* pFilename);


		/// <summary>
		/// global:: resolves RDC from the global namespace, so an RDC type nested in a DordeLio
		/// namespace cannot shadow it.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "GetRadialDistortionCorrection")]
		public static extern unsafe int GetRadialDistortionCorrection(UInt16 ImgIndex, global::RDC* pRDC);

		[DllImport("Imager.dll", EntryPoint = "SetRadialDistortionCorrection")]
		public static extern unsafe int SetRadialDistortionCorrection(UInt16 ImgIndex, global::RDC* pRDC);

		/// <summary>
		/// Adds x and y offsets to the same RDC pointer taken by SetRadialDistortionCorrection.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "SetRadialDistortionCorrectionClipped")]
		public static extern unsafe int SetRadialDistortionCorrectionClipped(UInt16 ImgIndex, global::RDC* pRDC, int offX, int offY);

		[DllImport("Imager.dll", EntryPoint = "GetRadialDistortionWideMode")]
		public static extern unsafe int GetRadialDistortionWideMode(UInt16 ImgIndex, bool* pVar);

		/// <summary>
		/// Var has no MarshalAs, so it uses the default four-byte BOOL marshalling, unlike the U1
		/// setters elsewhere.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "SetRadialDistortionWideMode")]
		public static extern int SetRadialDistortionWideMode(UInt16 ImgIndex, bool Var);

		[DllImport("Imager.dll", EntryPoint = "GetZoomRect")]
		public static extern unsafe int GetZoomRect(UInt16 ImgIndex, tagRECT* pRect);

		/// <summary>
		/// tagRECT is passed by value. GetZoomRect reads it back through a pointer.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "SetZoomRect")]
		public static extern int SetZoomRect(UInt16 ImgIndex, tagRECT Rect);

		[DllImport("Imager.dll", EntryPoint = "GetRotateAutoResize")]
		public static extern unsafe int GetRotateAutoResize(UInt16 ImgIndex, bool* pAutoResize);

		[DllImport("Imager.dll", EntryPoint = "SetRotateAutoResize")]
		public static extern int SetRotateAutoResize(UInt16 ImgIndex, bool AutoResize);

		[DllImport("Imager.dll", EntryPoint = "GetRotateAngle")]
		public static extern unsafe int GetRotateAngle(UInt16 ImgIndex, double* pAngle);

		[DllImport("Imager.dll", EntryPoint = "SetRotateAngle")]
		public static extern int SetRotateAngle(UInt16 ImgIndex, double Angle);

		/// <summary>
		/// Each resolution getter writes a tagSIZE for one processing stage.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "GetResolutionRadialDistortionCorr")]
		public static extern unsafe int GetResolutionRadialDistortionCorr(UInt16 ImgIndex, tagSIZE* pVal);

		[DllImport("Imager.dll", EntryPoint = "GetResolutionRotate")]
		public static extern unsafe int GetResolutionRotate(UInt16 ImgIndex, tagSIZE* pVal);

		[DllImport("Imager.dll", EntryPoint = "GetResolutionZoom")]
		public static extern unsafe int GetResolutionZoom(UInt16 ImgIndex, tagSIZE* pVal);

		[DllImport("Imager.dll", EntryPoint = "GetResolutionUserDefArranging")]
		public static extern unsafe int GetResolutionUserDefArranging(UInt16 ImgIndex, tagSIZE* pVal);

		/// <summary>
		/// VideoIndex selects the stream. The bool has no MarshalAs, so it crosses as a four-byte
		/// BOOL.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "SetFreezeImage")]
		public static extern int SetFreezeImage(UInt16 ImgIndex, int VideoIndex, bool Val);

		[DllImport("Imager.dll", EntryPoint = "IsFreezeImage")]
		public static extern unsafe int IsFreezeImage(UInt16 ImgIndex, int VideoIndex, bool* Val);


		/// <summary>
		/// The native side writes an array pointer and a UInt16 length, so the caller receives a
		/// pointer rather than filling its own buffer.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "GetLinescannerSlit")]
		public static extern unsafe int GetLinescannerSlit(UInt16 ImgIndex, tagLSSlit** pSlit, UInt16* pLen);

		/// <summary>
		/// Same pattern, with a pointer to _COORD entries and a length.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "GetLinescannerSlitCenterline")]
		public static extern unsafe int GetLinescannerSlitCenterline(UInt16 ImgIndex, _COORD** pCenterline, UInt16* pLen);

		[DllImport("Imager.dll", EntryPoint = "GetLinescannerSlitCenterlineMin")]
		public static extern unsafe int GetLinescannerSlitCenterlineMin(UInt16 ImgIndex, tagPOINT* pCenterlineMin);

		[DllImport("Imager.dll", EntryPoint = "GetLinescannerSlitCenterlineMax")]
		public static extern unsafe int GetLinescannerSlitCenterlineMax(UInt16 ImgIndex, tagPOINT* pCenterlineMax);

		[DllImport("Imager.dll", EntryPoint = "GetLinescannerAverageSlitWidth")]
		public static extern unsafe int GetLinescannerAverageSlitWidth(UInt16 ImgIndex, float* pWidth);

		[DllImport("Imager.dll", EntryPoint = "ConfigLinescannerSlitDetector")]
		public static extern unsafe int ConfigLinescannerSlitDetector(UInt16 ImgIndex, LSSlitConfig* Config);

		[DllImport("Imager.dll", EntryPoint = "ResetLinescannerSlitDetector")]
		public static extern int ResetLinescannerSlitDetector(UInt16 ImgIndex);


		[DllImport("Imager.dll", EntryPoint = "ConfigLinescanner")]
		public static extern unsafe int ConfigLinescanner(UInt16 ImgIndex, LSConfig* LinescannerConfig);

		/// <summary>
		/// NewHistoryTime is a double passed by value.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "StartScanning")]
		public static extern int StartScanning(UInt16 ImgIndex, double NewHistoryTime);

		[DllImport("Imager.dll", EntryPoint = "StopScanning")]
		public static extern int StopScanning(UInt16 ImgIndex);

		[DllImport("Imager.dll", EntryPoint = "LinescannerResetPresenting")]
		public static extern int LinescannerResetPresenting(UInt16 ImgIndex);

		[DllImport("Imager.dll", EntryPoint = "SetPlayrateLinescanner")]
		public static extern int SetPlayrateLinescanner(UInt16 ImgIndex, double Val);

		[DllImport("Imager.dll", EntryPoint = "ConfigSelfTrigger")]
		public static extern unsafe int ConfigSelfTrigger(ushort ImgIndex, LSSelfTrigger* selfTrigger);

		[DllImport("Imager.dll", EntryPoint = "ConfigAveraging")]
		public static extern unsafe int ConfigAveraging(ushort ImgIndex, LSAveraging* LinescannerAveraging);

		[DllImport("Imager.dll", EntryPoint = "ConfigMergerOverlapRegions")]
		public static extern unsafe int ConfigMergerOverlapRegions(ushort ImgIndex, LSMergerOverlapConfig* MergerOverlapConfig);

		/// <summary>
		/// Offsets are addressed by a byte index and carry a signed 16-bit value.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "UpdateMergerOffset")]
		public static extern int UpdateMergerOffset(ushort ImgIndex, byte OffsIndex, short Offset);

		/// <summary>
		/// enable uses default bool marshalling, a four-byte BOOL.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "SetEnableTriggeredLinescanning")]
		public static extern int SetEnableTriggeredLinescanning(ushort ImgIndex, bool enable);

		[DllImport("Imager.dll", EntryPoint = "GetEnableTriggeredLinescanning")]
		public static extern unsafe int GetEnableTriggeredLinescanning(ushort ImgIndex, bool* enable);



		/// <summary>
		/// Frame rate related calls take both an FRIndex and a VideoIndex in addition to the imager
		/// index.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "GetReduceMode")]
		public static extern unsafe int GetReduceMode(UInt16 ImgIndex, int FRIndex, int VideoIndex, TReduceMode* pVal);

		[DllImport("Imager.dll", EntryPoint = "SetReduceMode")]
		public static extern int SetReduceMode(UInt16 ImgIndex, int FRIndex, int VideoIndex, TReduceMode Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetFramerate(UInt16 ImgIndex, int FRIndex, int VideoIndex, double* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetFramerate(UInt16 ImgIndex, int FRIndex, int VideoIndex, double Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTimeWeSkip(ushort ImgIndex, int FRIndex, int VideoIndex, uint* pTimeMs);

		/// <summary>
		/// Returns two counts at once, one for frames in and one for frames out.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetFrameCount(UInt16 ImgIndex, int FRIndex, int VideoIndex, uint* pFrameCountIn, uint* pFrameCountOut);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetFrameIntervalAvgExt(ushort ImgIndex, int FRIndex, int VideoIndex, uint* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetFrameIntervalAvgExt(ushort ImgIndex, int FRIndex, int VideoIndex, uint Val);

		[DllImport("Imager.dll", EntryPoint = "GetEnergyTableSize")]
		public static extern unsafe int GetEnergyTableSize(ushort ImgIndex, int VideoIndex, int* pen);
		
		[DllImport("Imager.dll", EntryPoint = "GetAltEnergyTableCount")]
		public static extern unsafe int GetAltEnergyTableCount(ushort ImgIndex, int VideoIndex, int* pVal); 
		
		[DllImport("Imager.dll", EntryPoint = "SetAltEnergyTableCount")]
		public static extern int SetAltEnergyTableCount(ushort ImgIndex, int VideoIndex, int Val);

		/// <summary>
		/// pMatrix points to short values described by width and height.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "SetAltEnergyTable_IndexMatrix")]
		public static extern unsafe int SetAltEnergyTable_IndexMatrix(ushort ImgIndex, int VideoIndex, short* pMatrix, int width, int height); 

		[DllImport("Imager.dll")]
		public static extern int SetDifferenceMode(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDifferenceMode(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			bool* pVal);

		/// <summary>
		/// Width and height are ushort here, while GetDifferenceImage sizes its buffer with an int
		/// len.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int SetDifferenceImage(
			ushort ImgIndex, int VideoIndex,
			short* pBuffer, ushort width, ushort height);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDifferenceImage(
			ushort ImgIndex, int VideoIndex,
			short* pBuffer, int len);
		

		/// <summary>
		/// Writes the width and height through ushort pointers.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetDifferenceImageSize(ushort ImgIndex, int VideoIndex, ushort* pWidth, ushort* pHeight);

		[DllImport("Imager.dll")]
		public static extern int LoadDifferenceImage(ushort ImgIndex, int VideoIndex);

		[DllImport("Imager.dll")]
		public static extern int StoreDifferenceImage(ushort ImgIndex, int VideoIndex);



		[DllImport("Imager.dll")]
		public static extern unsafe int GetMeanHistogram(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetVarianceHistogram(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float* pVal);

		/// <summary>
		/// Both counts are single bytes, so each is limited to 255.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetAutonomousAreaCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			byte MeasureAreaCount, byte CalculatedAreaCount);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetAutonomousAreaCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			byte* MeasureAreaCount,
			byte* CalculatedAreaCount);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempPickerCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			Int32* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetTempPickerCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			Int32 Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int ConfigTempPicker(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			TempPickerInfoHeader* TPIH);

		/// <summary>
		/// Takes a picker index, like GetTempPicker and ClearTempPicker below.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int QueryTempPicker(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			Int32 TempPickerIndex);

		/// <summary>
		/// Writes three values for one picker: a time as Int64 and two floats.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempPicker(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			Int32 TempPickerIndex,
			Int64* time, float* temp, float* holdtemp);

		[DllImport("Imager.dll")]
		public static extern int ClearTempPicker(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			Int32 TempPickerIndex);

		[DllImport("Imager.dll")]
		public static extern int ClearTempPickers(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex);


		/// <summary>
		/// DataCount accompanies the points array. dontCare has no MarshalAs, so it crosses as a
		/// four-byte BOOL.
		/// </summary>
		[DllImport("Imager.dll")]
			public static extern unsafe int ConfigTempPickerEx(UInt16 ImgIndex, int VideoIndex, int DataCount,
				tagFCOORD* points, bool dontCare);

		[DllImport("Imager.dll")]
		public static extern unsafe int ConfigEventGrabber(UInt16 ImgIndex, int VideoIndex, tagEventGrabberConfig* EGC);

		[DllImport("Imager.dll")]
		public static extern int QueryTempPickerEx(UInt16 ImgIndex, int VideoIndex);
		#endregion

		[DllImport("Imager.dll")]
		public static extern int CheckAlarmAppl(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex);

		#region AlarmSystem

		/// <summary>
		/// The alarm-to-PIF setters each take a value and a byte channel. The AO voltages are
		/// UInt16, and the enable, active and low-active flags are one-byte bools.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetAlarmToPIFAO_AlarmVoltage(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)]  UInt16 Val,
			byte PIFChn);

		[DllImport("Imager.dll")]
		public static extern int SetAlarmToPIFAO_NoAlarmVoltage(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U2)]  UInt16 Val,
			byte PIFChn);

		[DllImport("Imager.dll")]
		public static extern int SetAlarmToPIFAO_Enable(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val,
			byte PIFChn);

		[DllImport("Imager.dll")]
		public static extern int SetAlarmToPIFAO_Active(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val,
			byte PIFChn);

		[DllImport("Imager.dll")]
		public static extern int SetAlarmToPIFDO_Enable(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val,
			byte PIFChn);

		[DllImport("Imager.dll")]
		public static extern int SetAlarmToPIFDO_Active(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val,
			byte PIFChn);

		[DllImport("Imager.dll")]
		public static extern int SetAlarmToPIFDO_LowActive(UInt16 ImgIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val,
			byte PIFChn);
		#endregion

		#region AreaControl

		/// <summary>
		/// tagSIZE is passed by value. GetHotSpotPickerSize reads it back through a pointer.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetHotSpotPickerSize(ushort ImgIndex, int VideoIndex, tagSIZE Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetHotSpotPickerSize(UInt16 ImgIndex, int VideoIndex, tagSIZE* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetColdSpotPickerSize(ushort ImgIndex, int VideoIndex, tagSIZE Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetColdSpotPickerSize(UInt16 ImgIndex, int VideoIndex, tagSIZE* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetHotSpot(ushort ImgIndex, int VideoIndex, tagPOINT* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetColdSpot(ushort ImgIndex, int VideoIndex, tagPOINT* pVal);


		/// <summary>
		/// AreaCount accompanies the array of tagRECT entries.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int SetSpotExcludeAreas(ushort ImgIndex, int VideoIndex, int AreaCount,
			tagRECT* pExcludeAreaRectangles);

		[DllImport("Imager.dll")]
		public static extern unsafe int SetSpotExcludeMatrices(ushort ImgIndex, int VideoIndex, TempPickerInfoHeader* TPIH);

		[DllImport("Imager.dll")]
		public static extern int SetMeasureObjectsCount(ushort ImgIndex, int VideoIndex, int currentMeasureObjectsCount);

		[DllImport("Imager.dll")]
		public static extern int SetIsSeekableMedia(ushort ImgIndex, int VideoIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		#endregion

		#region HistogramControl

		/// <summary>
		/// The class count is written through pClassesCount. IndexArea is a short.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int ConfigHistogramClasses(UInt16 ImgIndex, int VideoIndex, UInt16 classSize,
			UInt16* pClassesCount, short IndexArea);

		/// <summary>
		/// Same as ConfigHistogramClasses, with an explicit TempMin and TempMax.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int ConfigHistogramClassesEx(UInt16 ImgIndex, int VideoIndex, float TempMin, float TempMax, UInt16 classSize,
			UInt16* pClassesCount, short IndexArea);


		/// <summary>
		/// Writes the x range as floats and the y range as ints, and fills lpClassData.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetHistogramClasses(UInt16 ImgIndex, Int32 VideoIndex, float* minX, float* maxX, int* minY, int* maxY,
			Int32* lpClassData);

		#endregion

		#region TemperatureFlowControl
		/// <summary>
		/// TUseRelativeTemps is passed by value as its enum type.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetRelativeTemps(ushort ImgIndex, int VideoIndex, float MinTemp, float MaxTemp, TUseRelativeTemps UseRelativeTemps);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetCount(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMin(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMax(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float* pVal);

		/// <summary>
		/// Reads min and max in one call. SetMinMax writes both back.
		/// </summary>
		[DllImport("Imager.dll", EntryPoint = "GetMinMax")]
		public static extern unsafe int GetMinMax(ushort ImgIndex, int VideoIndex, float* pMin, float* pMax);

		[DllImport("Imager.dll")]
		public static extern int SetMinMax(ushort ImgIndex, Int32 VideoIndex, float Min, float Max);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetDiffOffset(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			int* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetDiffOffset(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			int Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMinRangeDiff(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetMinRangeDiff(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetRangeLimits(ushort ImgIndex, Int32 VideoIndex, float* pMinRange, float* pMaxRange);

		[DllImport("Imager.dll")]
		public static extern int SetRangeLimits(ushort ImgIndex, Int32 VideoIndex, float MinRange, float MaxRange);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetTempRangeTolerance(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetTempRangeTolerance(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			float Val);

		/// <summary>
		/// The mode is a single byte in both directions.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetAutoRangeMode(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			byte* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetAutoRangeMode(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			byte Val);

		#endregion

		#region PaletteControl
		[DllImport("Imager.dll")]
		public static extern int SetUseNonLinearColorTable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetUseNonLinearColorTable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			bool* Val);

		/// <summary>
		/// Ind is an Int32**, so the native side writes a pointer together with the count.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetNonLinearColorTable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex, Int32** Ind, Int32* Cnt);

		/// <summary>
		/// Takes the caller's index array with its count.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int SetNonLinearColorTableIndices(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex, Int32* pInd, int Cnt);

		[DllImport("Imager.dll")]
		public static extern int RecalcNonLinearColorTable(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex);
		
		[DllImport("Imager.dll", EntryPoint = "GetEnableMeanAndSigma")]
		public static extern unsafe int GetEnableMeanAndSigma(ushort ImgIndex,
			int VideoIndex,
			bool* pVal);

		[DllImport("Imager.dll", EntryPoint = "SetEnableMeanAndSigma")]
		public static extern int SetEnableMeanAndSigma(UInt16 ImgIndex,
			Int32 VideoIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetMean(
			ushort ImgIndex,
			int VideoIndex,
			float* pVal);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetVariance(
			ushort ImgIndex,
			int VideoIndex,
			float* pVal);

		#endregion

		#region Temperature / Object sampling

		/// <summary>
		/// Maps a float temperature to an Int16 class for the given video stream.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int Temp2Class(
			ushort ImgIndex, Int32 VideoIndex,
			float Temp,
			Int16* pClass);

		#endregion

		#region VisualizerControl

		[DllImport("Imager.dll")]
		public static extern unsafe int GetResolution(ushort ImgIndex, Int32 VideoIndex, tagSIZE* pVal);
			
		[DllImport("Imager.dll")]
		public static extern unsafe int SetSpotExcludeMatrices_Visualizer(ushort ImgIndex, int VideoIndex, TempPickerInfoHeader* TPIH);

		[DllImport("Imager.dll")]
		public static extern int SetVisualizerMode(ushort ImgIndex, int VideoIndex, int visualizerMode);

		/// <summary>
		/// Palettes are addressed by an Int16 indexPalette. File names and friendly names are raw
		/// char pointers.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetPaletteFilename(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, char* pPaletteFilename);

		[DllImport("Imager.dll")]
		public static extern unsafe int SetPaletteFilename(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, char* pPaletteFilename);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPaletteCount(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, Int32* pCount);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPaletteFriendlyName(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, char* pFriendlyName, int len);

		/// <summary>
		/// The color comes back as a single Int32, and GetPaletteYUVColor below does the same.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetPaletteRGBColor(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, int index, Int32* pRGB);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetPaletteYUVColor(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, int index, Int32* pYUV);

		/// <summary>
		/// The extended palette settings follow a getter/setter pattern per indexPalette: mode,
		/// alpha as a double, color, and range bounds as Int32.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetExtendedColorsMode(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, TExtColorsMode* pExtColorsMode);

		[DllImport("Imager.dll")]
		public static extern int SetExtendedColorsMode(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, TExtColorsMode ExtColorsMode);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetExtendedPaletteAlpha(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, double* pAlpha);

		[DllImport("Imager.dll")]
		public static extern int SetExtendedPaletteAlpha(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, double Alpha);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetExtendedColor(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, Int32* pColor);

		[DllImport("Imager.dll")]
		public static extern int SetExtendedColor(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, Int32 Color);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetExtendedPaletteRangeMin(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, Int32* pMin);

		[DllImport("Imager.dll")]
		public static extern int SetExtendedPaletteRangeMin(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, Int32 Min);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetExtendedPaletteRangeMax(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, Int32* pMax);

		[DllImport("Imager.dll")]
		public static extern int SetExtendedPaletteRangeMax(UInt16 ImgIndex, Int32 VideoIndex, Int16 indexPalette, Int32 Max);


		[DllImport("Imager.dll")]
		public static extern unsafe int GetIsothermClasses(ushort ImgIndex, Int32 VideoIndex, Int16* pClass1, Int16* pClass2);

		[DllImport("Imager.dll")]
		public static extern int SetIsothermClasses(ushort ImgIndex, Int32 VideoIndex, Int16 Class1, Int16 Class2);

		#endregion


		#region FrameControl
		[DllImport("Imager.dll")]
		public static extern unsafe int GetProcessFrames(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			bool* pVal);

		[DllImport("Imager.dll")]
		public static extern int SetProcessFrames(
			[MarshalAs(UnmanagedType.U2)] UInt16 ImgIndex,
			Int32 VideoIndex,
			[MarshalAs(UnmanagedType.U1)] bool Val);

		/// <summary>
		/// pDirectory is a raw char*, so no string marshalling takes place.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int SetConfigDirectory(UInt16 ImgIndex, int VideoIndex, char* pDirectory);


		#endregion

		#region AreaControl

		[DllImport("Imager.dll")]
		public static extern int SetPlayrate(
			ushort ImgIndex,
			double Val);

		/// <summary>
		/// Given a permitted pixel rate as a double, writes the maximum play rate through pVal.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetMaximumPlayrate(
			ushort ImgIndex,
			double PixelsPerSecondPermitted,
			double* pVal);

		/// <summary>
		/// The recording details getter and setter both take a pointer to a caller-held
		/// RecordingDetails.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetRecordingDetails(ushort ImgIndex, RecordingDetails* pRecDetails);

		[DllImport("Imager.dll")]
		public static extern unsafe int SetRecordingDetails(ushort ImgIndex, RecordingDetails* pRecDetails);

		#endregion

		#region GPSControl

		/// <summary>
		/// NMEA strings use sbyte*, meaning 8-bit characters, unlike the char* paths elsewhere.
		/// maxstrsize and strsize are Int16.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetNMEAString(UInt16 ImgIndex, sbyte* str, Int16 maxstrsize);

		[DllImport("Imager.dll")]
		public static extern unsafe int SetNMEAString(UInt16 ImgIndex, sbyte* str, Int16 strsize);

		#endregion

		#region DenoiseControl
		[DllImport("Imager.dll")]
		public static extern unsafe int GetSoSCorrectionEnable(UInt16 ImgIndex, bool* pEnable);

		/// <summary>
		/// Enable uses default bool marshalling, a four-byte BOOL.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern int SetSoSCorrectionEnable(UInt16 ImgIndex, bool Enable);

		/// <summary>
		/// The denoise and sharpen modes are enums read through pointers and set by value.
		/// </summary>
		[DllImport("Imager.dll")]
		public static extern unsafe int GetDenoiseMode(UInt16 ImgIndex, TDenoiseMode* pMode);

		[DllImport("Imager.dll")]
		public static extern int SetDenoiseMode(UInt16 ImgIndex, TDenoiseMode Mode);

		[DllImport("Imager.dll")]
		public static extern unsafe int GetSharpMode(UInt16 ImgIndex, TSharpMode* pMode);

		[DllImport("Imager.dll")]
		public static extern int SetSharpMode(UInt16 ImgIndex, TSharpMode Mode);

		#endregion

		#endregion

		#region properties

		/// <summary>
		/// PID and VID are formatted as four hex digits into the "Pid_" and "Vid_" search strings
		/// in GetVideoChannelIndex and CreateCompatibleDeviceDisplayName, so they must be set
		/// before those run.
		/// </summary>
		public UInt16 PID
		{
			get { return fPID; }
			set { fPID = value; }
		}

		public UInt16 VID
		{
			get { return fVID; }
			set { fVID = value; }
		}

		public bool GenericUSBServer
		{
			get { return fGenericUSBServer; }
			set { fGenericUSBServer = value; }
		}

		public bool BadUSBServer
		{
			get { return fBadUSBServer; }
			set { fBadUSBServer = value; }
		}

		public int NumVCapDevices
		{
			get { return iNumVCapDevices; }
			set { iNumVCapDevices = value; }
		}

		/// <summary>
		/// Selects the VideoDevices entry read by IsLocalUSB, IsEthernet and the parameterless
		/// serial and IP getters. The setter does no range check; the getters check the upper bound
		/// themselves.
		/// </summary>
		public int VideoDeviceIndex
		{
			get { return videoDeviceIndex; }
			set { videoDeviceIndex = value; }
		}

		public int AudioDeviceIndex
		{
			get { return audioDeviceIndex; }
			set { audioDeviceIndex = value; }
		}

		public bool IsLocalUSB
		{
			get
			{
				// Yields false when the list is null, the index is not below Count or the entry is
				// null. Only otherwise is DeviceType compared with DevType.Local.
				return ((VideoDevices != null) && (videoDeviceIndex < VideoDevices.Count) && (VideoDevices[videoDeviceIndex] != null)) ? (VideoDevices[videoDeviceIndex].DeviceType == DevType.Local) : false;
			}
		}

		public bool IsEthernet
		{
			get
			{
				// Same guard as IsLocalUSB, compared against DevType.Ethernet.
				return ((VideoDevices != null) && (videoDeviceIndex < VideoDevices.Count) && (VideoDevices[videoDeviceIndex] != null)) ? (VideoDevices[videoDeviceIndex].DeviceType == DevType.Ethernet) : false;
			}
		}

		public bool CapAudioIsRelevant
		{
			get { return fCapAudioIsRelevant; }
			set { fCapAudioIsRelevant = value; }
		}

		public bool CapAudio
		{
			get { return fCapAudio; }
			set { fCapAudio = value; }
		}

		public int MaxVideo
		{
			// A constant that does not depend on how many devices were enumerated. MaxAudio below
			// returns the same fixed value.
			get { return 32; }
		}

		public int MaxAudio
		{
			get { return 32; }
		}

		public unsafe IAMStreamConfig* VideoStreamConfig
		{
			// IDunm is treated as an array of void*. Slot 0 holds this interface pointer, so IDunm
			// must point to at least three pointer-sized slots before any of these three
			// properties is used.
			get { return (IAMStreamConfig*)((void**)IDunm)[0]; }
			set { ((void**)IDunm)[0] = value; }
		}

		public unsafe IAMStreamConfig* AudioStreamConfig
		{
			// Slot 1 of the IDunm block.
			get { return (IAMStreamConfig*)((void**)IDunm)[1]; }
			set { ((void**)IDunm)[1] = value; }
		}

		public unsafe IAMVideoCompression* VideoCompression
		{
			// Slot 2 of the IDunm block. The setter writes into unmanaged memory directly.
			get { return (IAMVideoCompression*)((void**)IDunm)[2]; }
			set { ((void**)IDunm)[2] = value; }
		}

		public uint HardwareRev
		{
			get { return fHardwareRev; }
			set { fHardwareRev = value; }
		}

		public uint FirmwareRev
		{
			get { return fFirmwareRev; }
			set { fFirmwareRev = value; }
		}

		public int PifSerialNumber
		{
			// The int and uint casts reinterpret the bits in the default unchecked context. For
			// example, a stored 0xFFFFFFFF reads back as -1, and setting -1 stores 0xFFFFFFFF.
			get { return (int)fPifSerial; }
			set { fPifSerial = (uint)value; }
		}

		public TPifType PifType
		{
			get { return fPifType; }
			set { fPifType = value; }
		}

		public byte PifDeviceCount
		{
			get { return fPifDeviceCount; }
			set { fPifDeviceCount = value; }
		}

		public bool TemperatureMode
		{
			get { return fTemperatureMode; }
			// Goes through the instance SetTemperatureMode, which skips the native call when the
			// value is unchanged and updates fTemperatureMode itself.
			set { this.SetTemperatureMode(value); }
		}

		public bool LimitFramerate
		{
			get { return fLimitFramerate; }
			set { fLimitFramerate = value; }
		}

		public int EthernetPort
		{
			get { return fEthernetPort; }
			// Only read when an Imager is constructed, so a change affects imagers created
			// afterwards, not one that already exists.
			set { fEthernetPort = value; }
		}

		public int EthernetUDPBufferSize
		{
			get { return fEthernetUDPBufferSize; }
			set { fEthernetUDPBufferSize = value; }
		}

		public int EthernetDropIncompleteFrames
		{
			// A bool exposed as an int. Any nonzero value sets true, so assigning 2 reads back as
			// 1.
			get { return fEthernetDropIncompleteFrames ? 1 : 0; }
			set { fEthernetDropIncompleteFrames = (value != 0); }
		}

		public FakeSN FakeSerial
		{
			get { return fFakeSerial; }
			set { fFakeSerial = value; }
		}

		public int EthernetTimeout
		{
			get
			{
				// The field is copied to a local first, so a concurrent change to null between the
				// check and the use cannot cause a null dereference. Without an imager the getter
				// yields 0 and the setter does nothing.
				Imager ethernetImager = EthernetImager;
				return (ethernetImager != null) ? ethernetImager.Timeout : 0;
			}
			set
			{
				Imager ethernetImager = EthernetImager;
				if (ethernetImager != null)
					ethernetImager.Timeout = value;
			}
		}

		public bool IsEthernetConnected
		{
			get
			{
				// False when no Ethernet imager exists.
				Imager ethernetImager = EthernetImager;
				return (ethernetImager != null) && ethernetImager.IsConnected;
			}
		}

		#endregion

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetVideoCaptureFilter(void** pF, char* pFriendlyName)
		{
			// Returns false without touching pF or pFriendlyName when no video moniker is held.
			// Otherwise it returns true after GetCaptureFilter, whatever that call does.
			IMoniker* pm = this.pmVideo;
			if (pm == null)
				return false;
			GetCaptureFilter(pm, pF, pFriendlyName);
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetAudioCaptureFilter(void** pF, char* pFriendlyName)
		{
			// Same as GetVideoCaptureFilter, using the audio moniker.
			IMoniker* pm = this.pmAudio;
			if (pm == null)
				return false;
			GetCaptureFilter(pm, pF, pFriendlyName);
			return true;
		}

		public TImagerType GetImagerType(UInt64 serialnumber)
		{
			// The cast to uint keeps only the low 32 bits, so 0x1_0000_0005 matches a device with
			// serial 5. A miss yields TImagerType.IR_None.
			DeviceData device = VideoDevices.Find(new DeviceData.EqualsSerialNumber((uint)serialnumber).Match);

			return (device == null) ? TImagerType.IR_None : device.ImagerType;
		}
		
		public UInt64 IsFakeOfSerialNumber(UInt64 serialnumber)
		{
			DeviceData device = VideoDevices.Find(new DeviceData.EqualsSerialNumber((uint)serialnumber).Match);

			// Returns the real serial only for a matching entry whose Fake field is nonzero. In
			// every other case it returns 0.
			return device != null && device.Serial.Fake != 0 ? device.Serial.Real : 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEthernetDeviceBySerialNumber(UInt64 serialnumber)
		{
			// True only when an entry with that serial exists and is of type Ethernet. Like the
			// lookups above, it matches on the low 32 bits.
			DeviceData device = VideoDevices.Find(new DeviceData.EqualsSerialNumber((uint)serialnumber).Match);

			return (device != null) && device.DeviceType == DevType.Ethernet;
		}

		private unsafe UInt64 GetSerialnumber(IMoniker* pm)
		{
			// Takes the moniker's display name and parses it with the string overload of
			// GetSerialnumber.
			return GetSerialnumber(GetDeviceDisplayName(pm));
		}

		public UInt64 GetSerialnumber(int Index)
		{
			// Returns 0 for a null list, an Index not below Count or a null entry.
			return ((VideoDevices == null) || (Index >= VideoDevices.Count) || (VideoDevices[Index] == null)) ? 0 : VideoDevices[Index].SerialNumber;
		}

		public UInt64 GetSerialnumber()
		{
			return ((VideoDevices == null) || (VideoDeviceIndex >= VideoDevices.Count) || (VideoDevices[VideoDeviceIndex] == null)) ? 0 : VideoDevices[VideoDeviceIndex].SerialNumber;
		}

		public UInt64 GetRealSerialnumber()
		{
			// Same guard as GetSerialnumber(), but returns Serial.Real rather than SerialNumber.
			return ((VideoDevices == null) || (VideoDeviceIndex >= VideoDevices.Count) || (VideoDevices[VideoDeviceIndex] == null)) ? 0 : VideoDevices[VideoDeviceIndex].Serial.Real;
		}

		public IPAddress GetIPAddress(int Index)
		{
			// Indexes the list directly, so Index must be a valid position in a non-null
			// VideoDevices.
			return VideoDevices[Index].Address;
		}

		public IPAddress GetIPAddress()
		{
			// Returns null under the same conditions in which the serial getters return 0.
			return ((VideoDevices == null) || (VideoDeviceIndex >= VideoDevices.Count) || (VideoDevices[VideoDeviceIndex] == null)) ? null : VideoDevices[VideoDeviceIndex].Address;
		}


		private unsafe int GetVideoChannelIndex(IMoniker* pm)
		{
			String DevName = this.GetDeviceDisplayName(pm);

			// With fVID = 0x1234 this yields "Vid_1234". The x04 format pads to four lowercase hex
			// digits, and the searches below ignore case.
			String VidString = String.Format("Vid_{0:x04}", fVID);
			String PidString = String.Format("Pid_{0:x04}", fPID);
			Int32 PidIndex;
			Int32 VidIndex = DevName.IndexOf(VidString, StringComparison.OrdinalIgnoreCase);
			// Requires the match to start after position 0, so a name that begins with the VID
			// token is rejected.
			if (VidIndex > 0)
			{
				PidIndex = DevName.IndexOf(PidString, VidIndex, StringComparison.OrdinalIgnoreCase);
				if (PidIndex > 0)
				{
					String Mi0 = String.Format("MI_{0:x02}", 0);
					// IndexOf either returns -1 or a position past PidIndex, so this test means an
					// "MI_00" token was found after the PID. For a name containing
					// "vid_1234&pid_5678&mi_00" the result is 0; any other name gives -1.
					if (DevName.IndexOf(Mi0, PidIndex, StringComparison.OrdinalIgnoreCase) > PidIndex)
					{
						return 0;
					}
				}
			}
			return -1;
		}



		public ArrayList EnumVideoDevices(bool EnableEthernetDevices)
		{
			// Ethernet video formats are read only while the Ethernet imager is connected, and
			// only if no snapshot is already cached. The snapshot is taken before VideoDevices is
			// cleared.
			if (CurrentVideoFormats_ForEnumeration == null)
			{ 
				Imager ethImager = EthernetImager;
				if ((ethImager != null) && (ethImager.IsConnected))
				{
					int formatCount = GetVideoFormatCount();

					CurrentVideoFormats_ForEnumeration = new VideoFormat[formatCount];
					for (int i = 0; i < formatCount; ++i)
						CurrentVideoFormats_ForEnumeration[i] = GetVideoFormat(i);

				}
			}

			VideoDevices.Clear();
			if (!EnableEthernetDevices)
			{
				// On this path the cached formats are not reset, so a later call with Ethernet
				// enabled reuses them instead of reading again.
				return this.EnumLocalVideoDevices();
			}
			else
			{
				ArrayList AvailableDevices = this.EnumLocalVideoDevices();
				// Ethernet results are appended after the local devices, so local entries keep the
				// lower positions in the returned list.
				foreach (object X in this.EnumEthernetVideoDevices(CurrentVideoFormats_ForEnumeration))
				{
					AvailableDevices.Add(X);
				}
				// Clearing the cache here makes the next enumeration take a fresh snapshot if the
				// imager is connected.
				CurrentVideoFormats_ForEnumeration = null;
				return AvailableDevices;
			}
			
		}

		public Int32 SetTemperatureMode([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			// Returns 1 without calling the native side when the value is unchanged. Otherwise the
			// cached field is updated before the native call, whatever that call returns.
			if (Val == this.fTemperatureMode)
				return 1;
			this.fTemperatureMode = Val;
			return SetTemperatureMode(0, Val);
		}

		public Int32 SetReportHID([MarshalAs(UnmanagedType.U1)] bool Val)
		{
			// The stored flag is also applied to imagers later built by CreateAuxEthernetImager.
			reportHID = Val;
			if (EthernetImager != null)
			{
				EthernetImager.ReportHID = Val;
			}
			// Always targets imager index 0.
			return SetReportHID(0, Val);
		}

		public Imager CreateAuxEthernetImager()
		{
			Imager ethAuxImager;
			int port = fEthernetPort;
			// Built from the current port, buffer size and drop settings, with no imager type or
			// format, unlike the main imager.
			ethAuxImager = new Imager(false, false, port, fEthernetUDPBufferSize, fEthernetDropIncompleteFrames);
			// Only debug text and debug commands are relayed. Frame, broken, connect and reconnect
			// events from this imager do not reach this class's events.
			ethAuxImager.OnDebugText += new Imager.OnDebugTextEventHandler(this.EthernetImager_OnDebugText);
			ethAuxImager.OnDebugCommand += new Imager.OnDebugTextEventHandler(this.EthernetImager_OnDebugCommand);
			ethAuxImager.ReportHID = reportHID;

			// Not stored in EthernetImager, so FreeEthernetImager and the connect and disconnect
			// wrappers never act on it.
			return ethAuxImager;
		}

		public void CreateEthernetImager()
		{
			DeviceData ethernetDevice = null;

			// The loop runs through the whole list and keeps the last Ethernet entry. With two
			// Ethernet devices, the second one is used.
			foreach (DeviceData dev in this.VideoDevices)
				if (dev.DeviceType == DevType.Ethernet)
				{
					ethernetDevice = dev;
				}

			if (ethernetDevice != null)
			{
				VideoFormat[] fmts = (VideoFormat[])ethernetDevice.VideoFormats;
				if (fmts != null)
				{
					int count = fmts.Length;
					if (count > 0)
					{
						int index = this.videoFormatIndex;
						// An out-of-range selection is reset to 0 and stored. For example, index 5
						// with 3 formats becomes 0 and stays 0 afterwards.
						if ((index < 0) || (index >= count))
							this.videoFormatIndex = 0;
						VideoFormat fmt = ethernetDevice.VideoFormats[this.videoFormatIndex]; 
					
						if (fmt != null)
						{
							int port = fEthernetPort;
							// The assignment replaces whatever EthernetImager held.
							// FreeEthernetImager is the method here that disconnects and disposes
							// an instance.
							EthernetImager = new Imager(true, true, port, ethernetDevice.ImagerType, fmt, fEthernetUDPBufferSize, fEthernetDropIncompleteFrames);
							// Each imager event is routed through a private forwarder that raises
							// the matching public event of this class.
							EthernetImager.OnNewFrame += new Imager.OnNewFrameEventHandler(this.EthernetImager_OnNewFrame);
							EthernetImager.OnBroken += new EventHandler(this.EthernetImager_OnBroken);
							EthernetImager.OnConnect += new Imager.OnConnectEventHandler(this.EthernetImager_OnConnect);
							EthernetImager.OnDebugText += new Imager.OnDebugTextEventHandler(this.EthernetImager_OnDebugText);
							EthernetImager.OnDebugCommand += new Imager.OnDebugTextEventHandler(this.EthernetImager_OnDebugCommand);
							EthernetImager.OnReconnectState += new ReconnectThread.OnReconnectStateEventHandler(this.EthernetImager_OnReconnectState);
						}

					}
				}
			}
		}

		public void FreeEthernetImager()
		{
			// Disconnects before disposing, then clears the field so the property getters report
			// no imager.
			Imager ethernetImager = EthernetImager;
			if (ethernetImager != null)
			{
				ethernetImager.Disconnect();
				IDisposable dispEthernetImager = EthernetImager;
				if (dispEthernetImager != null)
					dispEthernetImager.Dispose();
				EthernetImager = null;
			}
		}

		public void ConnectEthernetImager()
		{
			Imager ethernetImager = EthernetImager;
			// Connect is called only when an imager exists and is not already connected, so a
			// repeated call does nothing.
			if ((ethernetImager != null) && (!ethernetImager.IsConnected))
				EthernetImager.Connect();
		}

		public void DisconnectEthernetImager()
		{
			Imager ethernetImager = EthernetImager;
			if (ethernetImager != null)
				ethernetImager.Disconnect();
		}



		[return: MarshalAs(UnmanagedType.U1)]
		private bool DeviceExists(int SerialNumber)
		{
			// The int serial is cast to uint, so -1 is searched as 4294967295.
			return (VideoDevices.Find(new DeviceData.EqualsSerialNumber((uint)SerialNumber).Match) != null);
		}

		private DeviceData FindDeviceBySerialNumber(int SerialNumber)
		{
			return VideoDevices.Find(new DeviceData.EqualsSerialNumber((uint)SerialNumber).Match);
		}

		/// <summary>
		/// Rewrites a device display name to point at another interface. DestinationFilterIndex 0
		/// selects interface 00, and any other value selects 03. An empty string is returned unless
		/// both the VID and PID tokens, an "MI_" token and an "&amp;xxxx#" token are found in
		/// order.
		/// </summary>
		private string CreateCompatibleDeviceDisplayName(string SourceName, int DestinationFilterIndex)
		{
			Int32 IndexOfVID;
			string resultString = null;
			String Identifier = String.Format("Vid_{0:x04}", fVID);
			String IndentifierPid = String.Format("Pid_{0:x04}", fPID);
			IndexOfVID = SourceName.IndexOf(Identifier, StringComparison.OrdinalIgnoreCase);
			if (IndexOfVID > 0)
			{
				Int32 IndexOfPID = SourceName.IndexOf(IndentifierPid, IndexOfVID, StringComparison.OrdinalIgnoreCase);
				if (IndexOfPID > IndexOfVID)
				{
					String strMI0 = String.Format("MI_{0:x02}", 0);
					IndexOfVID = SourceName.IndexOf(strMI0, IndexOfPID, StringComparison.OrdinalIgnoreCase);
					// If "MI_00" is not found after the PID, IndexOf returns -1, so the search is
					// retried for "MI_03".
					if ((IndexOfVID <= IndexOfPID))
					{
						strMI0 = String.Format("MI_{0:x02}", 3);
						IndexOfVID = SourceName.IndexOf(strMI0, IndexOfPID, StringComparison.OrdinalIgnoreCase);
					}
					if (IndexOfVID > IndexOfPID)
					{
						Int32 MIIndex = (DestinationFilterIndex == 0) ? 0 : 3;
						// "MI_xx" is five characters. It is replaced by one of the same length, so
						// positions after it do not move.
						resultString = SourceName.Remove(IndexOfVID, 5);
						resultString = resultString.Insert(IndexOfVID, String.Format("MI_{0:x02}", MIIndex));
					}
					// resultString is assigned only when an MI token follows the PID; otherwise
					// an empty string is returned before the searches below.
					if (resultString == null)
						return "";
					// The "&0000#" or "&0003#" token is searched for from the MI position onward,
					// in the already rewritten string.
					Int32 IndexOfFirstAmp = IndexOfVID;
					Identifier = String.Format("&{0:x04}#", 0);
					IndexOfVID = resultString.IndexOf(Identifier, IndexOfVID, StringComparison.OrdinalIgnoreCase);
					if ((IndexOfVID <= IndexOfFirstAmp))
					{
						Identifier = String.Format("&{0:x04}#", 3);
						IndexOfVID = resultString.IndexOf(Identifier, IndexOfFirstAmp, StringComparison.OrdinalIgnoreCase);
					}
					if (IndexOfVID > IndexOfFirstAmp)
					{
						Int32 IFIndex = (DestinationFilterIndex == 0) ? 0 : 3;
						// The token is six characters. For DestinationFilterIndex 1,
						// "…mi_00#…&0000#…" becomes "…MI_03#…&0003#…".
						resultString = resultString.Remove(IndexOfVID, 6);
						return resultString.Insert(IndexOfVID, String.Format("&{0:x04}#", IFIndex));
					}
				}
			}
			return "";

		}



		private Int32 EthernetImager_OnNewFrame(object Sender, short[] Data)
		{
			// Each forwarder copies its event delegate to a local before testing for null, so an
			// unsubscription on another thread cannot leave a null delegate to be called. Without
			// subscribers, 0 is returned to the imager.
			Imager.OnNewFrameEventHandler de = this.OnNewFrame;
			return (de == null) ? 0 : de(Sender, Data);
		}

		private void EthernetImager_OnBroken(object Sender, EventArgs ev)
		{
			EventHandler de = this.OnBroken;
			if (de != null)
				de(Sender, ev);
		}

		private Int32 EthernetImager_OnConnect(object Sender, DeviceData data)
		{
			// The DeviceData argument is not passed on; subscribers receive empty EventArgs, and 0
			// is always returned.
			EventHandler de = this.OnConnected;
			if (de != null)
				de(Sender, new EventArgs());
			return 0;

		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool EthernetImager_OnReconnectState(ReconnectState state)
		{
			ReconnectThread.OnReconnectStateEventHandler de = this.OnReconnectState;
			// Without subscribers, false is returned to the reconnect logic.
			return (de != null) ? de(state) : false;
		}

		private void EthernetImager_OnDebugText(String str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
		{
			Imager.OnDebugTextEventHandler de = this.OnDebugText;
			if (de != null)
				de(str, DeleteOldText);
		}

		private void EthernetImager_OnDebugCommand(String str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
		{
			Imager.OnDebugTextEventHandler de = this.OnDebugCommand;
			if (de != null)
				de(str, DeleteOldText);
		}

		public unsafe String GetDeviceDisplayName(TMediaType mt)
		{
			// Any media type other than VIDEO or AUDIO passes a null moniker pointer to the
			// IMoniker* overload.
			return GetDeviceDisplayName((mt == TMediaType.VIDEO) ? pmVideo : ((mt == TMediaType.AUDIO) ? pmAudio : (IMoniker*)0));
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the explicit Dispose path releases the device. A call with false does nothing.
			if (disposing)
			{
				this.ReleaseDevice();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Suppresses finalization once ReleaseDevice has run.
			System.GC.SuppressFinalize(this);
		}

		#region fields

		private const string strDLL = "Imager.dll";

		private ResourceManager rm;

		public event delOnIneptUSBServer OnIneptUSBServer;

		public event Imager.OnNewFrameEventHandler OnNewFrame;

		public event Imager.OnDebugTextEventHandler OnDebugText;

		public event Imager.OnDebugTextEventHandler OnDebugCommand;

		public event EventHandler OnConnected;

		public event EventHandler OnBroken;

		public event ReconnectThread.OnReconnectStateEventHandler OnReconnectState;


		private UInt16 fPID;

		private UInt16 fVID;

		private bool fCapAudio;

		private bool fCapAudioIsRelevant;

		private bool fGenericUSBServer;

		private bool fBadUSBServer;

		private int videoDeviceIndex;

		private int audioDeviceIndex;

		private int iNumVCapDevices;

		private int videoFormatIndex;

		private uint fHardwareRev;

		private uint fFirmwareRev;

		private uint fPifSerial;

		private TPifType fPifType;
		
		private byte fPifDeviceCount;

		private bool fLimitFramerate;

		/// <summary>
		/// Cached so that SetTemperatureMode can skip the native call when the requested value
		/// matches.
		/// </summary>
		private bool fTemperatureMode;

		private Imager EthernetImager = null;

		/// <summary>
		/// The defaults come from Imager's static values. The setters above affect only imagers
		/// created later.
		/// </summary>
		private int fEthernetPort = Imager.ListenPort;

		private int fEthernetUDPBufferSize = Imager.UDPBufferSize;

		private bool fEthernetDropIncompleteFrames = Imager.DropIncompleteFrames;

		private FakeSN fFakeSerial;

		/// <summary>
		/// Ethernet formats captured by EnumVideoDevices while connected, held until the next
		/// enumeration with Ethernet enabled.
		/// </summary>
		private unsafe VideoFormat[] CurrentVideoFormats_ForEnumeration = null;




		/// <summary>
		/// The currently used Moniker of the video device
		/// </summary>
		private unsafe IMoniker* pmVideo;
		/// <summary>
		/// The currently used Moniker of the audio device
		/// </summary>

		private unsafe IMoniker* pmAudio;

		/// <summary>
		/// Unmanaged block whose first three pointer slots back VideoStreamConfig,
		/// AudioStreamConfig and VideoCompression.
		/// </summary>
		private unsafe TImagerDevice_unmanaged* IDunm;

		/// <summary>
		/// Cleared at the start of each EnumVideoDevices. Serial number lookups search it with a
		/// predicate, and the selection getters index it with videoDeviceIndex.
		/// </summary>
		private List<DeviceData> VideoDevices;

		/// <summary>
		/// The last value given to SetReportHID, applied to each auxiliary Ethernet imager when it
		/// is created.
		/// </summary>
		private bool reportHID = false;

		#endregion
	}
}
