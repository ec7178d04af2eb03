/*
 * Connects the filter graph to its remote camera connection (RemoteDev), its merger and the local
 * device layer. Callbacks from the remote device are passed on to this class's own events, and the
 * connecting and disconnecting flags are kept on connection slots 0 and 1. PiF serial number and
 * type are copied into Img. A frame-paced fail-safe heartbeat toggles a sync value and sends it to
 * analog, digital or fail-safe outputs, choosing the target by device type. Disposal runs Destroy
 * through the standard dispose pattern.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using ImagerRemoteDevice;
using System.Net;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using DordeLio;

namespace DordeLio.FilterGraph
{
	public partial class TDordeLioFilterGraph : IDisposable
	{
        /// <summary>
        /// Marks connection slot 0 as connecting and clears its disconnecting flag. Does nothing
        /// while no remote device is set.
        /// </summary>
        public void RemoteDevice_SetConnecting0()
		{
			Device remoteDev = RemoteDev;
			if (remoteDev != null)
			{
				remoteDev.Connections[0].Connecting = true;
				RemoteDev.Connections[0].Disconnecting = false;
            }
        }

        public void RemoteDevice_SetConnecting1()
		{
			Device remoteDev = RemoteDev;
			if (remoteDev != null)
			{
				remoteDev.Connections[1].Connecting = true;
				RemoteDev.Connections[1].Disconnecting = false;
            }
        }

        /// <summary>
        /// Clears camera detection and both connecting flags. Each slot is flagged as disconnecting
        /// only if it holds a client socket, so a slot that never opened a socket keeps its flags
        /// unchanged.
        /// </summary>
        public void RemoteDevice_SetDisconnecting()
		{
			SocketThread sT;
			Device device = RemoteDev;
			if (device != null)
			{
				device.IRCamDetected = false;
				RemoteDev.Connections[0].Connecting = false;
				RemoteDev.Connections[1].Connecting = false;
				sT = RemoteDev.Connections[0];
				if (sT.clientSocket != null)
				{
					sT.Disconnecting = true;
                }
				sT = RemoteDev.Connections[1];
				if (sT.clientSocket != null)
				{
					sT.Disconnecting = true;
                }
            }
        }
        /// <summary>
        /// The delegate is copied to a local before the null check, so an unsubscribe between the
        /// check and the call cannot leave a null to invoke. Returns false when nobody subscribed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoteDevice_OnPing(object sender, IPState ipstate, IPAddress address, string hostname, long RoundtripTime, PingStatusData pingStatusData)
		{
			bool result;
			OnPingEventHandler onPingEventHandler = OnPing;
			if (onPingEventHandler != null)
			{
				result = onPingEventHandler(sender, ipstate, address, hostname, RoundtripTime, pingStatusData);
			}
			else
			{
				result = false;
			}
			return result;
        }

        public void RemoteDevice_OnControlConnected(object sender, EventArgs e)
		{
        }

        /// <summary>
        /// Clears the broken flag before OnRemoteDeviceConnected is raised, so subscribers already
        /// see the device as healthy.
        /// </summary>
        public void RemoteDevice_OnFrameConnected(object sender, EventArgs e)
		{
			fRemoteDeviceIsBroken = false;
			EventHandler frameConnected = OnRemoteDeviceConnected;
			if (frameConnected != null)
			{
				frameConnected(sender, e);
            }
        }

        /// <summary>
        /// Sets the broken flag and resets the connection flags before notifying subscribers, so
        /// handlers see the device in its disconnecting state.
        /// </summary>
        public void RemoteDevice_OnBroken(object sender, EventArgs e)
		{
			fRemoteDeviceIsBroken = true;
			RemoteDevice_SetDisconnecting();
			EventHandler connectionLost = OnRemoteDeviceBroken;
			if (connectionLost != null)
			{
				connectionLost(sender, e);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoteDevice_OnSendCalifileProgress(int Value)
		{
			bool result;
			ImagerRemoteDevice.Device.OnSendCalifileProgressEventHandler onSendCalifileProgressEventHandler = OnSendCalifileProgress;
			if (onSendCalifileProgressEventHandler != null)
			{
				result = onSendCalifileProgressEventHandler(Value);
			}
			else
			{
				result = false;
			}
			return result;
        }

        public void RemoteDevice_OnSendCalifileReady([MarshalAs(UnmanagedType.U1)] bool Status)
		{
			ImagerRemoteDevice.Device.OnSendCalifileReadyEventHandler onSendCalifileReadyEventHandler = OnSendCalifileReady;
			if (onSendCalifileReadyEventHandler != null)
			{
				onSendCalifileReadyEventHandler(Status);
            }
        }

        public void RemoteDevice_SendCalifile(string Filename)
		{
			Device remoteDev = RemoteDev;
			if (remoteDev != null)
			{
				remoteDev.SendCalifile(Filename);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoteDevice_CheckCalifile(string Filename)
		{
			bool result;
			Device remoteDev = RemoteDev;
			if (remoteDev != null)
			{
				result = remoteDev.CheckCalifile(Filename);
			}
			else
			{
				result = false;
			}
			return result;
        }

        /// <summary>
        /// Requires RemoteDev to be set. A PiF type of 65535 is replaced by NEUTRAL only when the
        /// serial number is nonzero. Example: type 65535 with serial 1234 becomes NEUTRAL, while
        /// type 65535 with serial 0 stays 65535.
        /// </summary>
        public void RemoteDevice_Serial_Version()
		{
			Img.PifSerialNumber = RemoteDev.PIFSerial;
			Img.PifType = (TPifType)RemoteDev.PifType;
			if (Img.PifType == (TPifType)65535 && Img.PifSerialNumber != 0)
			{
				Img.PifType = TPifType.NEUTRAL;
            }
        }

        /// <summary>
        /// Yields an empty string when no remote device is set.
        /// </summary>
        public string RemoteDevice_MissingCalifile
		{
			get
			{
				Device remoteDev = RemoteDev;
				string result;
				if (remoteDev != null)
				{
					result = remoteDev.MissingCalifile;
				}
				else
				{
					result = "";
                }
				return result;
            }

        }

        public string MergedDevice_MasterInstanceName
		{
			get
			{
				return Merger.MasterInstanceName;
            }
        }

        /// <summary>
        /// Reads PiF serial, type and device count from merger index 0 only.
        /// </summary>
        public void MergedDevice_Serial_Version()
		{
			Img.PifSerialNumber = (int)Merger.GetPIFSerial(0);
			Img.PifType = (TPifType)Merger.GetPifType(0);
			Img.PifDeviceCount = (byte)Merger.GetPifDeviceCount(0);
        }

        /// <summary>
        /// A normal call stamps fFailSafe_LastEvent. A bridging call is dropped if more than 5000
        /// ms have passed since that stamp; for example, a bridging call 6 s after the last normal
        /// call returns at once. While fFailSafeBlocked is set, every call returns until
        /// fFailSafeUnblockTime has passed.
        /// </summary>
        public void FailSafeHandler([MarshalAs(UnmanagedType.U1)] bool TemporaryBridging, [MarshalAs(UnmanagedType.U1)] bool StopFSOnAlarm)
		{
			bool viaDO;
			bool viaFS;
			bool noAlarm;
			bool viaAO = false;
			viaFS = false;
			viaDO = false;
			if (!TemporaryBridging)
			{
				DateTime now = DateTime.Now;
				fFailSafe_LastEvent = now;
			}
			else
			{
				TimeSpan timeSpan = DateTime.Now - fFailSafe_LastEvent;
				if (timeSpan.TotalMilliseconds > 5000)
				{
					return;
				}
			}
			if (fFailSafeBlocked)
			{
				if (DateTime.Now < fFailSafeUnblockTime)
				{
					return;
				}
				fFailSafeBlocked = false;
			}
			// An output path is enabled by a channel other than 255 (AO, DO) or by fFailSafeViaFS.
			// With a FailSafe config present, StopFSOnAlarm plus OnAlarm turn the path off while
			// either alarm flag is set, and OnFlagTO turns it off once the flag timeout count
			// reaches FlagCycle. For example, FlagCycle 3 with count 3 gives 3 < 3, which is
			// false, so the path is off.
			byte aoChannel = fFailSafeToPIFAO_Channel;
			if (aoChannel != 255)
			{
				viaAO = true;
				FailSafe failSafeViaAO = fFailSafeToPIF_ViaAO;
				if (failSafeViaAO != null)
				{
					if (StopFSOnAlarm && failSafeViaAO.OnAlarm)
					{
						if (!fFailSafeToPIF_Alarm_FromDLL && !fFailSafeToPIF_Alarm_FromMainProg)
						{
							noAlarm = true;
						}
						else
						{
							noAlarm = false;
						}
						viaAO = viaAO & noAlarm;
					}
					if (failSafeViaAO.OnFlagTO)
					{
						viaAO = viaAO & fFlagTimeOut_Count < failSafeViaAO.FlagCycle;
					}
				}
			}
			if (fFailSafeToPIFDO_Channel != 255)
			{
				viaDO = true;
				FailSafe failSafeViaDO = fFailSafeToPIF_ViaDO;
				if (failSafeViaDO != null)
				{
					if (StopFSOnAlarm && failSafeViaDO.OnAlarm)
					{
						if (!fFailSafeToPIF_Alarm_FromDLL && !fFailSafeToPIF_Alarm_FromMainProg)
						{
							noAlarm = true;
						}
						else
						{
							noAlarm = false;
						}
						viaDO = viaDO & noAlarm;
					}
					if (failSafeViaDO.OnFlagTO)
					{
						viaDO = viaDO & fFlagTimeOut_Count < failSafeViaDO.FlagCycle;
					}
				}
			}
			if (fFailSafeViaFS)
			{
				viaFS = true;
				FailSafe failSafeViaFS = fFailSafeToPIF_ViaFS;
				if (failSafeViaFS != null)
				{
					if (StopFSOnAlarm && failSafeViaFS.OnAlarm)
					{
						if (!fFailSafeToPIF_Alarm_FromDLL && !fFailSafeToPIF_Alarm_FromMainProg)
						{
							noAlarm = true;
						}
						else
						{
							noAlarm = false;
						}
						viaFS = viaFS & noAlarm;
					}
					if (failSafeViaFS.OnFlagTO)
					{
						viaFS = viaFS & fFlagTimeOut_Count < failSafeViaFS.FlagCycle;
					}
				}
			}
			if (viaAO || viaDO || viaFS)
			{
				uint currFrame = fFailSafeToPIFCurrFrame;
				uint nextFrame = fFailSafeToPIFNextFrame;
				// Before the scheduled frame, and when not bridging, nothing is sent. The next
				// frame is only pulled closer so it lies at most one step ahead: current 100, next
				// 150, step 20 gives next 120. The subtraction runs only when current < next, so
				// it cannot wrap below zero.
				if (currFrame < nextFrame && !TemporaryBridging)
				{
					uint step = fFailSafeStep;
					if (nextFrame - currFrame > step)
					{
						fFailSafeToPIFNextFrame = step + currFrame;
					}
				}
				else
				{
					// When the scheduled frame is reached, or when bridging, the next frame is
					// scheduled one step ahead and the sync value flips. AO therefore alternates
					// between 0 and fFailSafeToPIFAOVoltage, while DO and FS receive the sync
					// boolean itself.
					fFailSafeToPIFNextFrame = fFailSafeStep + currFrame;
					fFailSafeToPIFSync = !fFailSafeToPIFSync;
					ushort voltage = 0;
					if (fFailSafeToPIFSync)
					{
						voltage = fFailSafeToPIFAOVoltage;
					}
					// Local and Ethernet devices go through ImagerDevice.Device with device index
					// 0. A device type not listed here sends nothing, even though the sync value
					// and next frame have already been updated.
					switch (fDevType)
					{
						case DevType.Local:
						case DevType.Ethernet:
						{
							if (viaAO)
							{
								ImagerDevice.Device.SetPifAO(0, voltage, aoChannel);
							}
							if (viaDO)
							{
								ImagerDevice.Device.SetPifDO(0, fFailSafeToPIFSync, fFailSafeToPIFDO_Channel);
							}
							if (viaFS)
							{
								ImagerDevice.Device.FailSafe(0, fFailSafeToPIFSync);
							}
							break;
						}
						case DevType.Remote:
						{
							if (viaAO)
							{
								RemoteDev.SetPifAO(voltage, aoChannel);
							}
							if (viaDO)
							{
								RemoteDev.SetPifDO(fFailSafeToPIFSync, fFailSafeToPIFDO_Channel);
							}
							if (viaFS)
							{
								RemoteDev.FailSafe(fFailSafeToPIFSync);
							}
							break;
						}
						case DevType.Merged:
						{
							if (viaAO)
							{
								Merger.SetPifAO(voltage, aoChannel);
							}
							if (viaDO)
							{
								Merger.SetPifDO(fFailSafeToPIFSync, fFailSafeToPIFDO_Channel);
							}
							if (viaFS)
							{
								Merger.FailSafe(fFailSafeToPIFSync);
							}
							break;
						}
					}
                }
            }
        }
        /// <summary>
        /// A negative HRESULT is handed to Module1.ThrowDSException together with the resource ID
        /// and arguments, and true is returned after that call. Zero and positive results return
        /// false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CheckFailed(int hr, string ResID, params object[] args)
		{
			if (hr < 0)
			{
				Module1.ThrowDSException(rm, ResID, args);
				return true;
			}
			else
			{
				return false;
			}
        }

        /// <summary>
        /// A negative index from CreateAndAddFilter is returned unchanged. Pre-magnification and
        /// YUV are applied only to a filter that was actually created.
        /// </summary>
        private unsafe short CreateAndAddCl2CFilter(short FiltergraphIndex, short NewFilterIndex, short ExistingFilterIndex, char* PinName, Point PreMag, [MarshalAs(UnmanagedType.U1)] bool yuv)
		{
			short num = CreateAndAddFilter(FiltergraphIndex, NewFilterIndex, ExistingFilterIndex, PinName);
			if (num >= 0)
			{
				SetPreMagnification(PreMag, num);
				SetYUV(yuv, num);
            }
			return num;
        }

        /// <summary>
        /// Acts only when ImgProc is set. Reduce mode and framerate are set only for video index 0,
        /// while the extended averaging time is set for every video index.
        /// </summary>
        private void ConfigFrameReduce(short FRIndex, int VideoIndex, Reducing reducing)
		{
			if (ImgProc)
			{
				if (VideoIndex == 0)
				{
					ImagerDevice.Device.SetReduceMode(0, FRIndex, 0, (TReduceMode)reducing.Mode);
					ImagerDevice.Device.SetFramerate(0, FRIndex, 0, reducing.Framerate);
				}
				ImagerDevice.Device.SetFrameIntervalAvgExt(0, FRIndex, VideoIndex, reducing.ExtAvgTime);
            }
        }

        /// <summary>
        /// Pushes the offsets of merger entries 1 to Count-1 into slots 0 to Count-2. With Count 3,
        /// slots 0 and 1 receive the offsets of entries 1 and 2; with Count 1 or less, nothing is
        /// sent.
        /// </summary>
        public void UpdateLinescanner_MergerOffsets()
        {
            if (this.ImgProc && this.fDevType == DevType.Merged && this.fLinescannerEnable)
            {
                int count = this.Merger.Count - 1;
                for (int i = 0; i < count; i++)
                {
                    ImagerDevice.Device.UpdateMergerOffset(0, (byte)i, (short)this.Merger.GetMergerOffsets(i + 1));
                }
            }
        }

        /// <summary>
        /// Destroy runs only for an explicit dispose, not when disposing is false.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
            }
        }

        public void Dispose()
		{
			this.Dispose(true);
			// Stops the runtime from finalizing this object, since Destroy has already run.
			GC.SuppressFinalize(this);
        }
    }
}
