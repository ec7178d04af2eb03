using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DordeLio.Ethernet;

namespace DordeLio.ImagerDevice
{
	/// <summary>
	/// Device list, format selection and the PIF/HID wrappers. There is no DirectShow here: no
	/// capture or audio device is found through monikers, so local devices come only from what the
	/// list already holds, and Ethernet imagers are found through DordeLio.Ethernet.
	/// </summary>
	public partial class Device
	{
		private DeviceData chosenEthernetDevice;

		private DeviceData CurrentDevice
		{
			get { return ((VideoDevices == null) || (videoDeviceIndex < 0) || (videoDeviceIndex >= VideoDevices.Count)) ? null : VideoDevices[videoDeviceIndex]; }
		}

		public DevType DeviceType
		{
			get { DeviceData dev = CurrentDevice; return (dev == null) ? DevType.Local : dev.DeviceType; }
		}

		/// <summary>Creates the engine's imager 0, which every call addresses.</summary>
		public unsafe Device()
		{
			VideoDevices = new List<DeviceData>();
			IDunm = (TImagerDevice_unmanaged*)Marshal.AllocHGlobal(sizeof(TImagerDevice_unmanaged));
			*IDunm = new TImagerDevice_unmanaged();
			CreateImagers(1);
		}

		/// <summary>
		/// The devices the engine's HID channel finds: a zero device ID asks for the first one. Its
		/// formats are the video configurations the engine reports.
		/// </summary>
		private unsafe ArrayList EnumLocalVideoDevices()
		{
			ArrayList names = new ArrayList();
			tagDeviceID id = new tagDeviceID();
			UInt16 hw, fw;
			UInt32 pifSerial;
			TPifType pifType;
			byte pifCount;
			bool limitFramerate;
			if (ConfigHID(0, &id, false, &hw, &fw, &pifSerial, &pifType, &pifCount, &limitFramerate) >= 0)
			{
				DeviceData dev = new DeviceData(DevType.Local);
				dev.Serial.Real = id.serial;
				dev.HWRev = hw;
				dev.FWRev = fw;
				TImagerType type;
				dev.ImagerType = (GetDeviceType(0, &type) >= 0) ? type : TImagerType.itNone;
				VideoConfig* vc = stackalloc VideoConfig[8];
				int read = 0;
				GetVideoConfig(0, null, vc, 8, &read);
				dev.VideoFormats = new VideoFormat[read];
				for (int i = 0; i < read; i++)
					dev.VideoFormats[i] = new VideoFormat(vc[i].W, vc[i].H, vc[i].FR);
				dev.ProductString = "Imager";
				VideoDevices.Add(dev);
				names.Add(dev.ProductString + " " + dev.SerialNumber);
				fVID = id.vid;
				fPID = id.pid;
				fPifSerial = pifSerial;
				fPifType = pifType;
				fPifDeviceCount = pifCount;
				fLimitFramerate = limitFramerate;
			}
			iNumVCapDevices = names.Count;
			return names;
		}

		public ArrayList EnumAudioDevices()
		{
			return new ArrayList();
		}

		/// <summary>
		/// Listens for an Ethernet imager on the configured port and reads its configuration. While
		/// the chosen imager streams to the port, it is listed as chosen. A device that reports no
		/// formats gets the formats of the connected imager.
		/// </summary>
		private ArrayList EnumEthernetVideoDevices(VideoFormat[] formats)
		{
			ArrayList names = new ArrayList();
			Imager aux = CreateAuxEthernetImager();
			try
			{
				DeviceData dev = aux.GetConfig();
				if ((dev != null) && dev.IsDeviceUsed && (EthernetImager != null) && (chosenEthernetDevice != null))
					dev = chosenEthernetDevice;
				if (dev != null)
				{
					dev.DeviceType = DevType.Ethernet;
					dev.ImagerType = GetDeviceTypeByHWFW(dev.HWRev, dev.FWRev);
					if (dev.VideoFormats == null)
						dev.VideoFormats = formats;
					VideoDevices.Add(dev);
					names.Add((dev.ProductString != null ? dev.ProductString : "Ethernet") + " " + dev.SerialNumber);
				}
			}
			finally
			{
				aux.Disconnect();
				((IDisposable)aux).Dispose();
			}
			return names;
		}

		/// <summary>Selects the device with the given serial; without Explizit the first device stands in for a missing one.</summary>
		public bool ChooseLocalDevices(UInt64 SerialNo, bool Explizit)
		{
			int index = VideoDevices.FindIndex(new DeviceData.EqualsSerialNumber((uint)SerialNo).Match);
			if (index < 0)
			{
				if (Explizit || VideoDevices.Count == 0)
					return false;
				index = 0;
			}
			videoDeviceIndex = index;
			return ChooseDevice();
		}

		/// <summary>Selects the device at VideoDeviceIndex, or the first one when EnforceSelect is set and the index is invalid.</summary>
		public bool ChooseLocalDevices(bool EnforceSelect)
		{
			if (CurrentDevice == null)
			{
				if (!EnforceSelect || VideoDevices.Count == 0)
					return false;
				videoDeviceIndex = 0;
			}
			return ChooseDevice();
		}

		private bool ChooseDevice()
		{
			DeviceData dev = CurrentDevice;
			fHardwareRev = dev.HWRev;
			fFirmwareRev = dev.FWRev;
			fFakeSerial = dev.Serial;
			if (dev.DeviceType == DevType.Ethernet)
			{
				chosenEthernetDevice = dev;
				SetEthernetVideoFormat();
				return EthernetImager != null;
			}
			return true;
		}

		/// <summary>
		/// The streaming imager only listens, so it is made anew for the chosen format's frame size
		/// once the stream has stopped, and the camera is told the format over a command link of
		/// its own.
		/// </summary>
		private void SetEthernetVideoFormat()
		{
			Imager old = EthernetImager;
			FreeEthernetImager();
			for (int i = 0; (i < 100) && (old != null) && old.IsConnected; i++)
				System.Threading.Thread.Sleep(20);
			CreateEthernetImager();
			if (EthernetImager == null)
				return;
			Imager aux = CreateAuxEthernetImager();
			try
			{
				aux.SetVideoFormat(videoFormatIndex);
			}
			finally
			{
				aux.Disconnect();
				((IDisposable)aux).Dispose();
			}
		}

		public int GetVideoFormatCount()
		{
			DeviceData dev = CurrentDevice;
			return (dev == null || dev.VideoFormats == null) ? 0 : dev.VideoFormats.Length;
		}

		public VideoFormat GetVideoFormat(int FormatIndex)
		{
			DeviceData dev = CurrentDevice;
			if (FormatIndex < 0 || FormatIndex >= GetVideoFormatCount())
				return null;
			return dev.VideoFormats[FormatIndex];
		}

		public int GetVideoFormatIndex(VideoFormat Format)
		{
			for (int i = 0; i < GetVideoFormatCount(); i++)
				if (Format == GetVideoFormat(i))
					return i;
			return -1;
		}

		/// <summary>With test set only checks the index; otherwise selects the format, on an Ethernet imager too.</summary>
		public VideoFormat SetVideoFormat(int FormatIndex, bool test)
		{
			VideoFormat fmt = GetVideoFormat(FormatIndex);
			if (fmt == null || test)
				return fmt;
			videoFormatIndex = FormatIndex;
			if (DeviceType == DevType.Ethernet)
				SetEthernetVideoFormat();
			return fmt;
		}

		public VideoFormat GetCurrentVideoFormat()
		{
			return GetVideoFormat(videoFormatIndex);
		}

		/// <summary>The channel configurations of a format: the IR channel only.</summary>
		public VideoFormat[] GetVideoConfig(VideoFormat DeviceVideoFormat)
		{
			return new VideoFormat[] { new VideoFormat(DeviceVideoFormat) };
		}

		public unsafe bool SetAudioFormat(HWND__* hwndOwner, bool test)
		{
			return false;
		}

		public unsafe int GetCompressionInfo(char* wachVer, int* versize, char* wachDesc, int* descsize)
		{
			return HRESULT.E_FAIL;
		}

		private unsafe int GetCaptureFilter(IMoniker* pm, void** pF, char* pFriendlyName)
		{
			*pF = null;
			return HRESULT.E_FAIL;
		}

		private unsafe String GetDeviceDisplayName(IMoniker* pm)
		{
			return String.Empty;
		}

		/// <summary>
		/// The serial is the instance part of a USB display name, the part after the vid/pid part:
		/// "\\?\usb#vid_0403&amp;pid_de37#12345#{...}" gives 12345. Other names give 0.
		/// </summary>
		public UInt64 GetSerialnumber(String DeviceName)
		{
			string[] parts = (DeviceName == null) ? new string[0] : DeviceName.Split('#');
			for (int i = 0; i + 1 < parts.Length; i++)
			{
				ulong serial;
				if (parts[i].IndexOf("pid_", StringComparison.OrdinalIgnoreCase) >= 0)
					return UInt64.TryParse(parts[i + 1], out serial) ? serial : 0;
			}
			return 0;
		}

		public unsafe UInt16 GetHWRev(UInt64 serialnumber)
		{
			UInt16 rev = 0;
			return (GetHWRev(0, fVID, fPID, (uint)serialnumber, &rev) < 0) ? (UInt16)0 : rev;
		}

		public int GetVideoChannelIndex(int Index)
		{
			return ((VideoDevices == null) || (Index < 0) || (Index >= VideoDevices.Count)) ? -1 : VideoDevices[Index].MonikerIndex;
		}

		public void ReleaseDevice()
		{
			FreeEthernetImager();
			unsafe
			{
				pmVideo = null;
				pmAudio = null;
			}
		}

		public int SetPifType(TPifType PifType, byte PifDeviceCount)
		{
			fPifType = PifType;
			fPifDeviceCount = PifDeviceCount;
			return SetPifType(0, PifType, PifDeviceCount);
		}

		public unsafe int GetPifType(ref TPifType Val, bool autonomous)
		{
			TPifType type = Val;
			int hr = GetPifType(0, &type, autonomous);
			Val = type;
			return hr;
		}

		/// <summary>Native layout: bus address at 0, baud rate at 4, terminator at 8.</summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct SIParams
		{
			public UInt16 BusAddress;
			public UInt32 Baudrate;
			public byte Terminator;
		}

		public unsafe int SetDigitalPifSIParams(PifSerialParameters SerialParams)
		{
			SIParams p = new SIParams { BusAddress = SerialParams.BusAddress, Baudrate = SerialParams.Baudrate, Terminator = (byte)(SerialParams.Terminator ? 1 : 0) };
			return SetDigitalPifSIParams(0, (PifSerialParameters*)&p);
		}

		public unsafe int GetDigitalPifSIParams(ref PifSerialParameters SerialParams, bool autonomous)
		{
			SIParams p = new SIParams();
			int hr = GetDigitalPifSIParams(0, (PifSerialParameters*)&p, autonomous);
			if (hr >= 0)
				SerialParams = new PifSerialParameters(p.BusAddress, p.Baudrate, p.Terminator != 0);
			return hr;
		}

		public unsafe int GetReportHID(ref bool pVal)
		{
			bool val = pVal;
			int hr = GetReportHID(0, &val);
			pVal = val;
			return hr;
		}
	}
}
