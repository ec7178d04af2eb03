/*
 * Forwards measurement, alarm, display, table, distortion, rotation, zoom and linescanner requests
 * for the filter graph to the static Device API. It also handles device choice, device
 * enumeration, native callbacks and reconnection of a remote device. Most forwarding methods are
 * gated on ImgProc: when it is false, Device is not called and an error code is returned instead,
 * usually FilterGraphHResult.E_POINTER and for a few methods HRESULT.E_FAIL. Arrays and structures
 * bound for the device are copied into native blocks from Module1.Malloc or Module1.@new at
 * explicit byte offsets. The fail-safe setters only store values in fields. fDevType is written by
 * the local choose methods and read by the merger-aware paths and by ChooseDevices(bool).
 */
using System;
using System.Collections;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using ImagerRemoteDevice;
using DordeLio.FastWebserver;
using DordeLio.Merger;

using Device = DordeLio.ImagerDevice.Device;

namespace DordeLio.FilterGraph
{
	public partial class TDordeLioFilterGraph : IDisposable
	{
		/// <summary>
		/// Get the Amount of Pickers defined for the selected Temperature Table
		/// With specified imager, only the temperature table selected determines the picker.
		/// </summary>
		/// <param name="VideoIndex"></param>
		/// <param name="pVal">Count of Pickers</param>
		/// <returns>Result code of the device</returns>
		public unsafe int GetTempPickerCount(int VideoIndex, int* pVal)
		{
			int result;
			// pVal is written only by Device, so when ImgProc is false the count is left untouched
			// and callers must check the result before reading it.
			if (ImgProc)
			{
				result = Device.GetTempPickerCount(0, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Queries the Temperature value of the given picker index of the defined Temperature Table
		/// With specified imager, only the temperature table selected determines the picker.
		/// </summary>
		public int QueryTempPicker(int VideoIndex, int TempPickerIndex)
		{
			int result;
			if (ImgProc)
			{
				// Only the device result code comes back from this call; no temperature value is
				// returned here.
				result = Device.QueryTempPicker(0, VideoIndex, TempPickerIndex);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// When ImgProc is true, all three out pointers must point to writable memory; when it is
		/// false, none of them is written.
		/// </summary>
		public unsafe int GetTempPicker(int VideoIndex, int TempPickerIndex, long* time, float* temp, float* holdtemp)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetTempPicker(0, VideoIndex, TempPickerIndex, time, temp, holdtemp);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Clears one picker by index; ClearTempPickers below clears every picker of the video
		/// index in a single device call.
		/// </summary>
		public int ClearTempPicker(int VideoIndex, int TempPickerIndex)
		{
			int result;
			if (ImgProc)
			{
				result = Device.ClearTempPicker(0, VideoIndex, TempPickerIndex);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int ClearTempPickers(int VideoIndex)
		{
			int result;
			if (ImgProc)
			{
				result = Device.ClearTempPickers(0, VideoIndex);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Packs the points into a native tagFCOORD array of 8 bytes per entry, X as a float at
		/// offset 0 and Y at offset 4, then configures video indices 0 and 1 with the same points.
		/// </summary>
		public unsafe int ConfigTempPickerEx(PointF[] Points, bool dontCare)
		{
			int result;
			if (!ImgProc)
			{
				result = FilterGraphHResult.E_POINTER;
			}
			else
			{
				// An empty array gives count 0 and a 0-byte Malloc; a null array throws
				// NullReferenceException before any memory is taken.
				int count = Points.Length;
				// Example: three points need 8 * 3 = 24 bytes, and the third point's X sits at
				// byte 16 and its Y at byte 20.
				tagFCOORD* coords = (tagFCOORD*)Module1.Malloc(8U * (uint)count);
				byte* bytes = (byte*)coords;
				for (int i = 0; i < count; i++)
				{
					*(float*)(bytes + i * 8) = Points[i].X;
					*(float*)(bytes + i * 8 + 4) = Points[i].Y;
				}
				// The result for video index 0 is discarded; only the call for index 1 decides the
				// returned code and the flag below.
				Device.ConfigTempPickerEx(0, 0, count, coords, dontCare);
				int configResult = Device.ConfigTempPickerEx(0, 1, count, coords, dontCare);
				// The buffer is freed as soon as both device calls return, so Device must not hold
				// on to the coords pointer.
				Module1.Free((void*)coords);
				// fMustConfigTempPickerEx becomes true on a negative (failing) HRESULT and false
				// otherwise.
				this.fMustConfigTempPickerEx = (configResult < 0);
				result = configResult;
			}
			return result;
		}

		/// <summary>
		/// Performs the temperature calculations for the Pickers
		/// </summary>
		public int QueryTempPickerEx(int VideoIndex)
		{
			int result;
			if (ImgProc)
			{
				result = Device.QueryTempPickerEx(0, VideoIndex);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int CheckAlarmAppl(int VideoIndex)
		{
			int result;
			if (ImgProc)
			{
				result = Device.CheckAlarmAppl(0, VideoIndex);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Each of the six SetAlarmToPIF wrappers passes its value and the output channel PIFoutChn
		/// straight to Device: the voltage setters take a ushort, the enable, active and low-active
		/// setters take a bool.
		/// </summary>
		public int SetAlarmToPIFAO_AlarmVoltage(ushort Val, byte PIFoutChn)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetAlarmToPIFAO_AlarmVoltage(0, Val, PIFoutChn);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetAlarmToPIFAO_NoAlarmVoltage(ushort Val, byte PIFoutChn)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetAlarmToPIFAO_NoAlarmVoltage(0, Val, PIFoutChn);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetAlarmToPIFAO_Enable(bool Val, byte PIFoutChn)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetAlarmToPIFAO_Enable(0, Val, PIFoutChn);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetAlarmToPIFAO_Active(bool Val, byte PIFoutChn)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetAlarmToPIFAO_Active(0, Val, PIFoutChn);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetAlarmToPIFDO_Enable(bool Val, byte PIFoutChn)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetAlarmToPIFDO_Enable(0, Val, PIFoutChn);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetAlarmToPIFDO_Active(bool Val, byte PIFoutChn)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetAlarmToPIFDO_Active(0, Val, PIFoutChn);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetAlarmToPIFDO_LowActive(bool Val, byte PIFoutChn)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetAlarmToPIFDO_LowActive(0, Val, PIFoutChn);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// The fail-safe setters never call the device and return 0 even when ImgProc is false;
		/// their values only take effect where these fields are read.
		/// </summary>
		public int SetFailSafeToPIFAO_Voltage(ushort Val)
		{
			this.fFailSafeToPIFAOVoltage = Val;
			return 0;
		}

		public int SetFailSafeToPIFAO_Channel(byte Val)
		{
			this.fFailSafeToPIFAO_Channel = Val;
			return 0;
		}

		public int SetFailSafeToPIFDO_Channel(byte Val)
		{
			this.fFailSafeToPIFDO_Channel = Val;
			return 0;
		}

		public int SetFailSafeToPIF_ViaAO(FailSafe Val)
		{
			this.fFailSafeToPIF_ViaAO = Val;
			return 0;
		}

		public int SetFailSafeToPIF_ViaDO(FailSafe Val)
		{
			this.fFailSafeToPIF_ViaDO = Val;
			return 0;
		}

		public int SetFailSafeToPIF_ViaFS(FailSafe Val)
		{
			this.fFailSafeToPIF_ViaFS = Val;
			return 0;
		}

		public int SetFailSafeToPIF_Alarm(bool Val)
		{
			this.fFailSafeToPIF_Alarm_FromMainProg = Val;
			return 0;
		}

		public int SetFailSafeViaFS(bool Val)
		{
			// The flag is true only when Val is true, the PIF type is at or above PifType_Pluto4
			// in TPifType order, and the type is not Pluto5. In any other case it is forced false,
			// so passing true can leave it off while 0 is still returned.
			this.fFailSafeViaFS = ((TPifType)this.Img.PifType >= TPifType.PifType_Pluto4 && (TPifType)this.Img.PifType != TPifType.Pluto5 && Val);
			return 0;
		}

		/// <summary>
		/// Hot and cold spot picker sizes are set and read per video index, and the getters write
		/// through pVal only when ImgProc is true.
		/// </summary>
		public int SetHotSpotPickerSize(int VideoIndex, tagSIZE Val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetHotSpotPickerSize(0, VideoIndex, Val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetHotSpotPickerSize(int VideoIndex, tagSIZE* pVal)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetHotSpotPickerSize(0, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetColdSpotPickerSize(int VideoIndex, tagSIZE Val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetColdSpotPickerSize(0, VideoIndex, Val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetColdSpotPickerSize(int VideoIndex, tagSIZE* pVal)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetColdSpotPickerSize(0, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Writes the hot spot's position into the tagPOINT; GetColdSpot below does the same for
		/// the cold spot.
		/// </summary>
		public unsafe int GetHotSpot(int VideoIndex, tagPOINT* pVal)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetHotSpot(0, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetColdSpot(int VideoIndex, tagPOINT* pVal)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetColdSpot(0, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// The conversion of the ushort Temp into the short class is done entirely by Device for
		/// the given video index.
		/// </summary>
		public unsafe int Temp2Class(int VideoIndex, ushort Temp, short* pClass)
		{
			int result;
			if (ImgProc)
			{
				result = Device.Temp2Class(0, VideoIndex, Temp, pClass);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Sets the display reducing attributes Framerate and FrameIntervalAvgExt.
		/// Usefull for correct sizing of channels with specified imager
		/// </summary>
		/// <param name="FRIndex">FRIndex: PreviewFR or CaptureFR
		/// VideoIndex:
		/// 0 VIDEOINDEX_1
		/// 1 VIDEOINDEX_2</param>
		public void SetDisplayReducing(int FRIndex, int VideoIndex, Reducing val)
		{
			// Each of the three settings is checked against ImgProc on its own and every device
			// result is ignored, so a failing setting does not stop the next one and the caller
			// never sees an error.
			if (ImgProc)
			{
				Device.SetFramerate(0, FRIndex, VideoIndex, val.Framerate);
			}
			if (ImgProc)
			{
				Device.SetFrameIntervalAvgExt(0, FRIndex, VideoIndex, val.ExtAvgTime);
			}
			if (ImgProc)
			{
				// val.Mode is cast to TReduceMode, so its numeric value must match a TReduceMode
				// member.
				Device.SetReduceMode(0, FRIndex, VideoIndex, (TReduceMode)val.Mode);
			}
		}

		/// <summary>
		/// The getters and setters below reach the same three device settings as
		/// SetDisplayReducing, one at a time, but they return the device result.
		/// </summary>
		public unsafe int GetDisplayReduceMode(int FRIndex, int VideoIndex, TReduceMode* pVal)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetReduceMode(0, FRIndex, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetDisplayReduceMode(int FRIndex, int VideoIndex, TReduceMode Val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetReduceMode(0, FRIndex, VideoIndex, Val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetDisplayFramerate(int FRIndex, int VideoIndex, double* pVal)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetFramerate(0, FRIndex, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetDisplayFramerate(int FRIndex, int VideoIndex, double Val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetFramerate(0, FRIndex, VideoIndex, Val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// ExtAvgTime at this level is the device's FrameIntervalAvgExt value, read as a uint.
		/// </summary>
		public unsafe int GetDisplayExtAvgTime(int FRIndex, int VideoIndex, uint* pVal)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetFrameIntervalAvgExt(0, FRIndex, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetDisplayExtAvgTime(int FRIndex, int VideoIndex, uint Val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetFrameIntervalAvgExt(0, FRIndex, VideoIndex, Val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetTimeWeSkipForRecording(int videoIndex, uint* pTimeMs)
		{
			int result;
			if (ImgProc)
			{
				// Passes the fixed FRIndex 2 instead of taking one from the caller.
				result = Device.GetTimeWeSkip(0, 2, videoIndex, pTimeMs);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetTempTableSize(int VideoIndex, int* pVal)
		{
			int result;
			if (ImgProc)
			{
				// The temperature table size reported here is the device's energy table size for
				// the video index.
				result = Device.GetEnergyTableSize(0, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetExtTemprangeMode(ExtendedTempRangeMode ExtTempRangeMode)
		{
			// Only a merged device forwards the mode, to Merger; every other device type does
			// nothing, and 0 is returned in every case.
			if (fDevType == DevType.Merged)
			{
				Merger.SetExtTemprangeMode(ExtTempRangeMode);
			}
			return 0;
		}

		/// <summary>
		/// Load the Calibration Fields
		/// Generally Ext. Temperature Calibration Fields, but still like Table at one place
		/// </summary>
		/// <returns>Result code of the device</returns>
		public int LoadCaliFields()
		{
			if (ImgProc)
			{
				int result = Device.LoadCaliFields(0);
				// CaliFieldsLoaded tracks the last load attempt: true for a non-negative result,
				// false for a failed one.
				this.CaliFieldsLoaded = result >= 0;
				return result;
			}
			// This path returns E_FAIL, not the E_POINTER used by most wrappers, so callers
			// that test for one specific code see a different value here.
			return HRESULT.E_FAIL;
		}

		/// <summary>
		/// Reload the Temperature Table - the Table list is unaffected.
		/// </summary>
		/// <returns>Result code of the device</returns>
		public int LoadTemperatureTable()
		{
			int result;
			if (fDevType == DevType.Merged)
			{
				TDordeLioMerger merger = Merger;
				// While the master of a merged device is playing, the reload is skipped and 1 is
				// returned, a non-negative code distinct from 0.
				if (merger != null && merger.MasterIsPlaying)
				{
					result = 1;
					return result;
				}
			}
			if (ImgProc)
			{
				result = Device.LoadTemperatureTable(0);
			}
			else
			{
				result = HRESULT.E_FAIL;
			}
			return result;
		}

		/// <summary>
		/// Fills the native struct that dest points to from the managed parameters, narrowing
		/// double values to float, and returns dest unchanged.
		/// </summary>
		public unsafe TempCalcStruct* CopyTemperatureTable(TempCalcStruct* dest, TemperatureCalcParams @params)
		{
			dest->ADUValues = @params.ADUValues;
			dest->ForceReadFieldCal = @params.ForceReadFieldCal;
			dest->Emissivity = (float)@params.Emissivity;
			dest->Transmissivity = (float)@params.Transmissivity;
			if (@params.AltEmissivities != null)
			{
				// Example: three alternative emissivities give AltEmissivitiesSize 3 and a 4 * 3 =
				// 12-byte float buffer.
				dest->AltEmissivitiesSize = (short)@params.AltEmissivities.Length;
				int count = (int)dest->AltEmissivitiesSize;
				// The buffer's pointer is stored in dest and is not freed here, so it outlives
				// this call and its release rests with the owner of dest.
				float* emissivities = (float*)Module1.Malloc(4U * (uint)count);
				dest->AltEmissivities = emissivities;
				for (int i = 0; i < count; i++)
				{
					emissivities[i] = (float)@params.AltEmissivities[i];
				}
			}
			else
			{
				// A null array is recorded as size 0 with a null pointer.
				dest->AltEmissivitiesSize = 0;
				dest->AltEmissivities = null;
			}
			dest->TempFlag = (float)@params.TempFlag;
			dest->TempAmb = (float)@params.TempAmb;
			dest->UseReferencing = @params.UseReferencing;
			// The Ref_ fields and ConsiderFlag are written only when referencing is used;
			// otherwise they keep whatever dest already held.
			if (@params.UseReferencing)
			{
				TemperatureCalcRefParams @ref = @params.Ref;
				// FitMode is converted through int, so its numeric values must line up with
				// TReferencingMode.
				dest->Ref_FitMode = (TReferencingMode)((int)@ref.FitMode);
				dest->Ref_TRef = (float)@ref.TRef;
				dest->Ref_Count = @ref.Count;
				dest->ConsiderFlag = @ref.ConsiderFlag;
				dest->Ref_Emissivity = (float)@ref.Emissivity;
				dest->Ref_TAmbient = (float)@ref.TAmbient;
				dest->Ref_IsTriggeredLinescan = @ref.IsTriggeredLinescan;
				dest->Ref_MinEmissivity = (float)@ref.MinEmissivity;
				dest->Ref_MaxEmissivity = (float)@ref.MaxEmissivity;
			}
			dest->CalcOnTBBLevel = @params.CalcOnTBBLevel;
			return dest;
		}

		public void CallBack_OnTemperatureModeChanged(ushort ImgIndex, bool TemperatureMode)
		{
			// The mode is cached before any handler runs, and the handler receives 0 rather than
			// ImgIndex.
			this.LastTemperaturMode = TemperatureMode;
			OnTemperatureModeChangedEventHandler onTemperatureModeChangedEvent = this.yq;
			if (onTemperatureModeChangedEvent != null)
			{
				onTemperatureModeChangedEvent(0, TemperatureMode);
			}
		}

		/// <summary>
		/// Set The Amount of Alternative Temperature Tables
		/// </summary>
		/// <param name="VideoIndex"></param>
		/// <param name="Val"></param>
		/// <returns>Result code of the device</returns>
		public int SetAlternativeTempTableCount(int VideoIndex, int Val)
		{
			int result;
			if (ImgProc)
			{
				// At this level, alternative temperature table calls map onto the device's
				// alternative energy table functions.
				result = Device.SetAltEnergyTableCount(0, VideoIndex, Val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Get The Amount of Alternative Temperature Tables
		/// </summary>
		/// <param name="VideoIndex"></param>
		/// <param name="pVal"></param>
		/// <returns>
		/// Result code of the device
		/// *pVal : Count
		/// </returns>
		public unsafe int GetAlternativeTempTableCount(int VideoIndex, int* pVal)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetAltEnergyTableCount(0, VideoIndex, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Flattens the matrix row by row into a native short array, passes it with its column and
		/// row counts, and frees the buffer once the device call returns.
		/// </summary>
		public unsafe int SetAlternativeTempTable_IndexMatrix(int VideoIndex, int[,] IndexMatrix)
		{
			int result;
			if (!ImgProc)
			{
				result = FilterGraphHResult.E_POINTER;
			}
			else
			{
				// Example: 2 rows by 3 columns give total 6 and a 12-byte buffer, with element
				// [1,0] stored at position 3.
				int total = IndexMatrix.Length;
				int columns = IndexMatrix.GetLength(1);
				int rows = IndexMatrix.GetLength(0);
				short* indices = (short*)Module1.Malloc(2U * (uint)total);
				int position = 0;
				for (int row = 0; row < rows; row++)
				{
					for (int column = 0; column < columns; column++)
					{
						// Each int is narrowed to short, keeping only its low 16 bits.
						indices[position] = (short)IndexMatrix[row, column];
						position++;
					}
				}
				// columns is passed before rows, the reverse of the GetLength order used above.
				result = Device.SetAltEnergyTable_IndexMatrix(0, VideoIndex, indices, columns, rows);
				Module1.Free((void*)indices);
			}
			return result;
		}

		/// <summary>
		/// Get the TRUE/FALSE Flag if The Temperature Table is Loaded, or not.
		/// </summary>
		/// <param name="pVal">true/false</param>
		/// <returns>Result code of the device</returns>
		public unsafe int GetTemperatureTableLoaded(bool* pVal)
		{
			*pVal = false;
			int result;
			// Because *pVal was already reset to false, the caller reads false when ImgProc is
			// false, unlike the other getters here, which leave their output untouched.
			if (ImgProc)
			{
				result = Device.GetTemperatureTableLoaded(0, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Builds a 56-byte native RDC block: the doubles k1, k2, k3, k4, fx and fy at offsets 0 to
		/// 40, then the ints cx and cy at 48 and 52.
		/// </summary>
		public unsafe int SetRadialDistortionCorrection(RDC val)
		{
			global::RDC* native = (global::RDC*)Module1.@new(56U);
			try
			{
				// If the allocation fails, the writes are skipped and a null pointer is passed on
				// to Device.
				if (native != null)
				{
					byte* bytes = (byte*)native;
					*(double*)bytes = val.k1;
					*(double*)(bytes + 8) = val.k2;
					*(double*)(bytes + 16) = val.k3;
					*(double*)(bytes + 24) = val.k4;
					*(double*)(bytes + 32) = val.fx;
					*(double*)(bytes + 40) = val.fy;
					*(int*)(bytes + 48) = val.cx;
					*(int*)(bytes + 52) = val.cy;
				}
			}
			catch
			{
				// If filling the block throws, the block is deleted before the exception is
				// rethrown.
				Module1.delete((void*)native);
				throw;
			}
			int result;
			if (ImgProc)
			{
				result = Device.SetRadialDistortionCorrection(0, native);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetRadialDistortionCorrection(ref RDC val)
		{
			int result;
			if (!ImgProc)
			{
				result = FilterGraphHResult.E_POINTER;
			}
			else
			{
				// The block is initialised by Module1.InitRDC, and the pointer it returns is the
				// one passed to Device.
				global::RDC* allocated = (global::RDC*)Module1.@new(56U);
				global::RDC* native;
				try
				{
					if (allocated != null)
					{
						native = Module1.InitRDC(allocated);
					}
					else
					{
						native = null;
					}
				}
				catch
				{
					Module1.delete((void*)allocated);
					throw;
				}
				int deviceResult = Device.GetRadialDistortionCorrection(0, native);
				byte* bytes = (byte*)native;
				// The fields are read back at the same offsets the setter writes, and they replace
				// val whatever deviceResult was.
				val = new RDC(*(double*)bytes, *(double*)(bytes + 8), *(double*)(bytes + 16), *(double*)(bytes + 24), *(double*)(bytes + 32), *(double*)(bytes + 40), *(int*)(bytes + 48), *(int*)(bytes + 52));
				result = deviceResult;
			}
			return result;
		}

		/// <summary>
		/// Uses the same native layout as SetRadialDistortionCorrection and also passes offset.X
		/// and offset.Y to the clipped device call.
		/// </summary>
		public unsafe int SetRadialDistortionCorrectionClipped(RDC val, Point offset)
		{
			global::RDC* native = (global::RDC*)Module1.@new(56U);
			try
			{
				if (native != null)
				{
					byte* bytes = (byte*)native;
					*(double*)bytes = val.k1;
					*(double*)(bytes + 8) = val.k2;
					*(double*)(bytes + 16) = val.k3;
					*(double*)(bytes + 24) = val.k4;
					*(double*)(bytes + 32) = val.fx;
					*(double*)(bytes + 40) = val.fy;
					*(int*)(bytes + 48) = val.cx;
					*(int*)(bytes + 52) = val.cy;
				}
			}
			catch
			{
				Module1.delete((void*)native);
				throw;
			}
			int result;
			if (ImgProc)
			{
				result = Device.SetRadialDistortionCorrectionClipped(0, native, offset.X, offset.Y);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetRadialDistortionWideMode(bool val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetRadialDistortionWideMode(0, val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// <summary>
		/// Rotation auto-resize, rotate angle and zoom rectangle are plain device get/set pairs,
		/// and the getters write through their pointer only when ImgProc is true.
		/// </summary>
		public unsafe int GetRotateAutoResize(bool* pval)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetRotateAutoResize(0, pval);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetRotateAutoResize(bool val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetRotateAutoResize(0, val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetRotateAngle(double* pval)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetRotateAngle(0, pval);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetRotateAngle(double val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetRotateAngle(0, val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public unsafe int GetZoomRect(tagRECT* val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetZoomRect(0, val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int SetZoomRect(tagRECT val)
		{
			int result;
			if (ImgProc)
			{
				result = Device.SetZoomRect(0, val);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		public int LinescannerStart(double NewHistoryTime)
		{
			if (ImgProc)
			{
				int result = Device.StartScanning(0, NewHistoryTime);
				// The flag is set after StartScanning whatever the device returned, so it follows
				// the last start or stop request rather than device success.
				this.fIsTriggeredLinescanning = true;
				return result;
			}
			return FilterGraphHResult.E_POINTER;
		}

		public int LinescannerStop()
		{
			if (ImgProc)
			{
				int result = Device.StopScanning(0);
				this.fIsTriggeredLinescanning = false;
				return result;
			}
			return FilterGraphHResult.E_POINTER;
		}

		public int LinescannerResetPresenting()
		{
			int result;
			// With the linescanner disabled, nothing is reset and 1 is returned; with it enabled
			// but ImgProc false, the result is E_FAIL.
			if (!this.fLinescannerEnable)
			{
				result = 1;
			}
			else
			{
				if (ImgProc)
				{
					result = Device.LinescannerResetPresenting(0);
				}
				else
				{
					result = HRESULT.E_FAIL;
				}
			}
			return result;
		}

		public int LinescannerConfigSelfTriggerV1(bool UseThresholdMin, bool UseThresholdMax, short ThresholdEnergyMin, short ThresholdEnergyMax, float HoldoffTime, ValueType Rect)
		{
			// This method always returns E_FAIL and ignores all of its arguments.
			return HRESULT.E_FAIL;
		}

		public int ResetLinescannerSlitDetector()
		{
			int result;
			if (ImgProc)
			{
				result = Device.ResetLinescannerSlitDetector(0);
			}
			else
			{
				result = HRESULT.E_FAIL;
			}
			return result;
		}

		/// <summary>
		/// Write-only: the setter forwards the value only when ImgProc is true and otherwise drops
		/// it without any signal.
		/// </summary>
		public bool EnableTriggeredLinescanning
		{
			set
			{
				if (ImgProc)
				{
					Device.SetEnableTriggeredLinescanning(0, value);
					return;
				}
			}
		}

		public int RepaintVideo(ValueType Handle, ValueType DC)
		{
			// Both arguments are ignored and 0 is reported.
			return 0;
		}

		/// <summary>
		/// Uses the given devType instead of fDevType; an unlisted type returns false.
		/// </summary>
		public bool ChooseDevices(bool EnforceSelect, DevType devType)
		{
			switch (devType)
			{
			case DevType.Local:
			case DevType.Ethernet:
				return this.ChooseLocalDevices(EnforceSelect);
			case DevType.Remote:
				return this.ChooseRemoteDevices();
			case DevType.Merged:
				return this.ChooseMergedDevices();
			}
			return false;
		}

		/// <summary>
		/// Chooses the devices according to the current device type.
		/// </summary>
		/// <returns>Returns true if any device still choosen selected</returns>
		public bool ChooseDevices(bool EnforceSelect)
		{
			// Same dispatch as the overload above, but the type comes from fDevType, and
			// EnforceSelect only reaches the local and Ethernet chooser.
			DevType devType = fDevType;
			bool chosen;
			switch (devType)
			{
			case DevType.Local:
			case DevType.Ethernet:
				chosen = ChooseLocalDevices(EnforceSelect);
				break;
			case DevType.Remote:
				chosen = ChooseRemoteDevices();
				break;
			case DevType.Merged:
				chosen = ChooseMergedDevices();
				break;
			default:
				chosen = false;
				break;
			}
			return chosen;
		}

		/// <summary>
		/// Chooses the local device with the given serial number and takes over its device type.
		/// </summary>
		/// <returns>true if a device was chosen</returns>
		public bool ChooseLocalDevices(ulong SerialNo, bool Explizit)
		{
			// fDevType is overwritten with the type Img reports, even when chosen is false.
			bool chosen = Img.ChooseLocalDevices(SerialNo, Explizit);
			this.fDevType = Img.DeviceType;
			return chosen;
		}

		/// <summary>
		/// Lets the user choose the local devices. A running or built graph is stopped and torn down
		/// when a device was chosen or the selection was enforced.
		/// The device type is stored first and forced afterwards, because stopping and tearing down
		/// the graph might manipulate it.
		/// </summary>
		/// <returns>true if user has completely chosen a device group</returns>
		public bool ChooseLocalDevices(bool EnforceSelect)
		{
			bool chosen = Img.ChooseLocalDevices(EnforceSelect);
			DevType deviceType = Img.DeviceType;
			if (chosen || EnforceSelect)
			{
				// Stopping happens before tearing down, and each step runs only when its mode is
				// not FGMode.None.
				if (fMode != FGMode.None)
				{
					StopAny();
				}
				if (fBuiltMode != FGMode.None)
				{
					TearDownGraph();
				}
			}
			fDevType = deviceType;
			return chosen;
		}

		/// <summary>
		/// Sets reporting of HID detection for the chooser dialog and enumerates the video devices.
		/// null if failed
		/// </summary>
		/// <param name="EnableEthernetDevices"></param>
		/// <returns></returns>
		public ArrayList EnumVideoDevices(bool EnableEthernetDevices)
		{
			// reportHID is handed to Img on every enumeration, so a change to it takes effect at
			// the next call.
			Img.SetReportHID(reportHID);
			return Img.EnumVideoDevices(EnableEthernetDevices);
		}

		/// <summary>
		/// null if failed
		/// </summary>
		/// <returns></returns>
		public ArrayList EnumAudioDevices()
		{
			return Img.EnumAudioDevices();
		}

		public void ImagerDevice_OnIneptUSBServer(ArrayList DeviceList)
		{
			// The handler is copied into a local before the null check, so an unsubscribe between
			// the check and the call cannot cause a NullReferenceException.
			OnIneptUSBServerEventHandler onIneptUSBServerEvent = this.OnIneptUSBServer;
			if (onIneptUSBServerEvent != null)
			{
				onIneptUSBServerEvent(DeviceList);
			}
		}

		/// <summary>
		/// Get Maximum possible Framerate of current configured device/PC, limited by PixelsPerSecondPermitted
		/// </summary>
		/// <param name="PixelsPerSecondPermitted">Maximum limit of Pixels per second</param>
		/// <param name="pVal">Maximum possible Framerate</param>
		/// <returns>Result code of the device</returns>
		public unsafe int GetMaximumPlayrate(double PixelsPerSecondPermitted, double* pVal)
		{
			int result;
			if (ImgProc)
			{
				result = Device.GetMaximumPlayrate(0, PixelsPerSecondPermitted, pVal);
			}
			else
			{
				result = FilterGraphHResult.E_POINTER;
			}
			return result;
		}

		/// Reports a new NMEA string (e.g. GPS data) of the device.
		public unsafe void Callback_OnNewNMEAString(ushort ImgIndex, sbyte* NMEAString)
		{
			// The native NMEA text is copied into a managed string and cached in lastNMEAString
			// before subscribers are notified.
			string text = new string(NMEAString);
			this.lastNMEAString = text;
			OnStringEventHandler2 onNewNMEAString = this.OnNewNMEAString;
			if (onNewNMEAString != null)
			{
				onNewNMEAString(text);
			}
		}

		/// <summary>
		/// Report missing Normtable.tab WARNING
		/// </summary>
		public unsafe void Callback_OnNormtableFileNotFound(ushort ImgIndex, sbyte* Filename)
		{
			// ImgIndex is not used; only the file name is reported.
			string s = new string(Filename);
			OnStringEventHandler2 onStringEvent = this.OnNormtableFileNotFound;
			if (onStringEvent != null)
			{
				onStringEvent(s);
			}
		}

		public void Callback_OnFirstPlayMetadata(ushort ImgIndex)
		{
			EventHandler onApplChangeEvent = this.yn;
			if (onApplChangeEvent != null)
			{
				// Handlers receive this as sender and null event arguments, so they must not rely
				// on e.
				onApplChangeEvent(this, null);
			}
		}

		public unsafe string FilterName(int index)
		{
			string result;
			// Indexes 0 and 1 return fixed names. Any other index reads a string pointer from
			// native memory behind FGunm, so the index must be one that memory provides.
			if (index == 0)
			{
				result = "IR video capture device";
			}
			else
			{
				if (index != 1)
				{
					result = new string(*(sbyte**)((byte*)this.FGunm + index * 52 + 2284));
				}
				else
				{
					result = "Audio capture device";
				}
			}
			return result;
		}

		/// <summary>
		/// Empty body: frames delivered here are ignored.
		/// </summary>
		public unsafe void OnFrameCallback(int Index, double n, IMediaSample* pms)
		{
		}

		/// <summary>
		/// Try to connect
		/// </summary>
		public void RemoteDevice_ConnectTimer()
		{
			if (this.RemoteDev != null)
			{
				// Each tick first requests connection of both channels and then inspects their
				// sockets.
				this.RemoteDevice_Connect();
				bool connectionLost = false;
				// Connection 0 is the control channel; connection 1, the frames channel, only
				// counts as lost when an IR camera was detected.
				System.Net.Sockets.Socket controlSocket = this.RemoteDev.Connections[0].clientSocket;
				if (controlSocket != null && !controlSocket.Connected)
				{
					connectionLost = true;
				}
				else
				{
					ImagerRemoteDevice.Device remoteDev = this.RemoteDev;
					System.Net.Sockets.Socket framesSocket = remoteDev.Connections[1].clientSocket;
					if (framesSocket != null && remoteDev.IRCamDetected && !framesSocket.Connected)
					{
						connectionLost = true;
					}
				}
				if (connectionLost)
				{
					this.RemoteDevice_SetDisconnecting();
					return;
				}
				// A control channel that is down while the frames channel is still up also leads
				// to disconnecting.
				if (!this.RemoteDev.Connections[0].Connected && this.RemoteDev.Connections[1].Connected)
				{
					this.RemoteDevice_SetDisconnecting();
				}
				else if (IsPreviewingOrCapturing)
				{
					ImagerRemoteDevice.Device remoteDev2 = this.RemoteDev;
					if (remoteDev2 != null)
					{
						SocketThread controlConnection = remoteDev2.Connections[0];
						System.Net.Sockets.Socket socket = controlConnection.clientSocket;
						// The control connection is restarted when its socket is missing, or
						// present but neither connected nor connecting.
						if (socket == null && !controlConnection.Connecting)
						{
							this.RemoteDevice_SetConnecting0();
						}
						else if (socket != null && !controlConnection.Connected && !this.RemoteDev.Connections[0].Connecting)
						{
							this.RemoteDevice_SetConnecting0();
						}
						remoteDev2 = this.RemoteDev;
						// The frames channel is only restarted when an IR camera was detected and
						// it has no socket yet; a frames socket that exists but has dropped is
						// already handled by the lost-connection check above.
						if (remoteDev2.IRCamDetected)
						{
							SocketThread framesConnection = remoteDev2.Connections[1];
							if (framesConnection.clientSocket == null && !framesConnection.Connecting)
							{
								this.RemoteDevice_SetConnecting1();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Establishes the control connection 0 and the frames connection 1 of the remote device.
		/// </summary>
		public void RemoteDevice_Connect()
		{
			ImagerRemoteDevice.Device remoteDev = this.RemoteDev;
			if (remoteDev != null)
			{
				// Both connections go to the same IP address and differ only in port: the control
				// port for connection 0, the frames port for connection 1.
				remoteDev.Connect(0, this.remoteDeviceIPAddress, (short)this.remoteDevicePortControl);
				this.RemoteDev.Connect(1, this.remoteDeviceIPAddress, (short)this.remoteDevicePortFrames);
			}
		}

		public void RemoteDevice_OnConnectFailed(object sender, EventArgs e)
		{
			// A failed connection attempt switches straight to disconnecting, the same state the
			// timer uses for a lost link.
			this.RemoteDevice_SetDisconnecting();
		}
	}
}
