/*
 * Wraps a networked imager. A UDP receiver thread waits for the device and streams frames. When it
 * connects, a TCP command thread is started against port 2000 on the same host, unless UDPonly is
 * set, and device info read over TCP is surfaced through OnConnect. The shared Mode field decides
 * what a TCP connect does: MODE_NONE means normal streaming, while the config and video format
 * modes run one request, store its result in a field and set Mode back to MODE_NONE, which
 * StartCommandThreadAndWait polls for. If the UDP link breaks in MODE_NONE and an address was
 * recorded, a ReconnectThread is started and its states are relayed to OnReconnectState.
 */
namespace DordeLio.Ethernet
{
	using global::System;
	using global::System.Collections;
	using global::System.Diagnostics;
	using global::System.Net;
	using global::System.Net.Sockets;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.InteropServices;
	using global::System.Text;
	using global::System.Threading;

	/// <summary>
	/// Owns the UDP, TCP and reconnect threads, turns their callbacks into its own events, and
	/// disposes the UDP and TCP threads in Dispose.
	/// </summary>
	public class Imager : IDisposable
	{
		/// <summary>
		/// The int a subscriber returns goes back to the thread that reported the connect; the
		/// relays here return 0 when nobody is subscribed.
		/// </summary>
		public delegate int OnConnectEventHandler(object Sender, DeviceData data);

		public delegate void OnDebugTextEventHandler(string DebugTextString, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText);

		public delegate void OnMyHandler(int n);

		public delegate int OnNewFrameEventHandler(object Sender, short[] Data);

		private Imager.OnDebugTextEventHandler onDebugTextHandler;

		private Imager.OnDebugTextEventHandler onDebugCommandHandler;

		private Imager.OnNewFrameEventHandler onNewFrameHandler;

		private Imager.OnConnectEventHandler onConnectHandler;

		private EventHandler onBrokenHandler;

		private ReconnectThread.OnReconnectStateEventHandler onReconnectStateHandler;

		protected UDPThread udpThread;

		protected UDPThreadData udpThreadData;

		protected TCPThread tcpThread;

		protected TCPThreadData tcpThreadData;

		protected ReconnectThread reconnectThread;

		protected int FrameWidth;

		protected int FrameHeight;

		/// <summary>
		/// Bytes per pixel; both constructors set 2, matching the short[] samples handed to
		/// OnNewFrame.
		/// </summary>
		protected int FrameDepht;

		protected double Framerate;

		protected TImagerType type;

		protected ushort focusmotorMinPos;

		protected ushort focusmotorMaxPos;

		protected ushort focusmotorPos;

		/// <summary>
		/// Set by StartCommandThreadAndWait before a command run; the UDP and TCP callbacks read it
		/// and put it back to MODE_NONE once the request is served, which ends the wait loop.
		/// </summary>
		protected ImagerMode Mode;

		/// <summary>
		/// Read on the TCP thread by the parameterless SetVideoFormat, so SetVideoFormat(int) must
		/// store it before the command run starts.
		/// </summary>
		protected int videoformatIndex;

		protected bool connected;

		protected bool Debug;

		protected bool UDPonly;

		/// <summary>
		/// Cached so that a TCP thread created later in udpThread_OnConnect picks up a value set
		/// before it existed.
		/// </summary>
		protected bool reportHID;

		protected DeviceData deviceData;

		protected VideoFormat videoFormat;

		/// <summary>
		/// Target for CreateReconnectThread, which does nothing while it is null; only a UDP
		/// connect in MODE_NONE sets it, and Disconnect and most UDP errors clear it.
		/// </summary>
		protected IPAddress lastConnectedAddress;

		public const int ListenPort = 50101;

		/// <summary>
		/// The constructors take parameters with the same names, and those parameters hide these
		/// constants inside the constructor bodies.
		/// </summary>
		public const int UDPBufferSize = 1048576;

		public const bool DropIncompleteFrames = true;

		public ushort FocusmotorMinPos
		{
			get
			{
				return this.focusmotorMinPos;
			}
		}

		public ushort FocusmotorMaxPos
		{
			get
			{
				return this.focusmotorMaxPos;
			}
		}

		public ushort FocusmotorPos
		{
			get
			{
				return this.focusmotorPos;
			}
		}

		/// <summary>
		/// Follows the UDP thread when UDPonly is set and the TCP thread otherwise. It is false
		/// while the chosen thread is null, for example before a UDP connect creates the TCP thread
		/// or after Disconnect.
		/// </summary>
		public bool IsConnected
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				if (this.UDPonly)
				{
					UDPThread uDPThread = this.udpThread;
					if (uDPThread != null)
					{
						result = uDPThread.IsConnected;
					}
				}
				else
				{
					TCPThread tCPThread = this.tcpThread;
					if (tCPThread != null)
					{
						result = tCPThread.IsConnected;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Passes straight through to the UDP thread; it reads 0 and ignores writes when there is
		/// none.
		/// </summary>
		public int Timeout
		{
			get
			{
				UDPThread uDPThread = this.udpThread;
				int result;
				if (uDPThread != null)
				{
					result = uDPThread.Timeout;
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				UDPThread uDPThread = this.udpThread;
				if (uDPThread != null)
				{
					uDPThread.Timeout = value;
				}
			}
		}

		/// <summary>
		/// The getter asks the TCP thread, so it reads false until a connect creates one, even
		/// after a true was set; the setter also caches the value for that later thread.
		/// </summary>
		public bool ReportHID
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				TCPThread tCPThread = this.tcpThread;
				if (tCPThread != null)
				{
					result = tCPThread.ReportHID;
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.reportHID = value;
				TCPThread tCPThread = this.tcpThread;
				if (tCPThread != null)
				{
					tCPThread.ReportHID = value;
				}
			}
		}

		/// <summary>
		/// Add and remove lock on the instance, and every raiser copies the delegate to a local
		/// first, so an unsubscribe on another thread cannot null it between the test and the call.
		/// </summary>
		public event Imager.OnDebugTextEventHandler OnDebugText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onDebugTextHandler = (Imager.OnDebugTextEventHandler)Delegate.Combine(this.onDebugTextHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onDebugTextHandler = (Imager.OnDebugTextEventHandler)Delegate.Remove(this.onDebugTextHandler, value);
			}
		}

		[SpecialName]
		protected void raise_OnDebugText(string value0, [MarshalAs(UnmanagedType.U1)] bool value1)
		{
			Imager.OnDebugTextEventHandler onDebugTextEventHandler = this.onDebugTextHandler;
			if (onDebugTextEventHandler != null)
			{
				onDebugTextEventHandler(value0, value1);
			}
		}

		public event Imager.OnDebugTextEventHandler OnDebugCommand
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onDebugCommandHandler = (Imager.OnDebugTextEventHandler)Delegate.Combine(this.onDebugCommandHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onDebugCommandHandler = (Imager.OnDebugTextEventHandler)Delegate.Remove(this.onDebugCommandHandler, value);
			}
		}

		[SpecialName]
		protected void raise_OnDebugCommand(string value0, [MarshalAs(UnmanagedType.U1)] bool value1)
		{
			Imager.OnDebugTextEventHandler onDebugTextEventHandler = this.onDebugCommandHandler;
			if (onDebugTextEventHandler != null)
			{
				onDebugTextEventHandler(value0, value1);
			}
		}

		public event Imager.OnNewFrameEventHandler OnNewFrame
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onNewFrameHandler = (Imager.OnNewFrameEventHandler)Delegate.Combine(this.onNewFrameHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onNewFrameHandler = (Imager.OnNewFrameEventHandler)Delegate.Remove(this.onNewFrameHandler, value);
			}
		}

		/// <summary>
		/// Returns 0 when nobody is subscribed, otherwise the result of the last handler in the
		/// list.
		/// </summary>
		[SpecialName]
		protected int raise_OnNewFrame(object value0, short[] value1)
		{
			Imager.OnNewFrameEventHandler onNewFrameEventHandler = this.onNewFrameHandler;
			int result;
			if (onNewFrameEventHandler != null)
			{
				result = onNewFrameEventHandler(value0, value1);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public event Imager.OnConnectEventHandler OnConnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onConnectHandler = (Imager.OnConnectEventHandler)Delegate.Combine(this.onConnectHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onConnectHandler = (Imager.OnConnectEventHandler)Delegate.Remove(this.onConnectHandler, value);
			}
		}

		[SpecialName]
		protected int raise_OnConnect(object value0, DeviceData value1)
		{
			Imager.OnConnectEventHandler onConnectEventHandler = this.onConnectHandler;
			int result;
			if (onConnectEventHandler != null)
			{
				result = onConnectEventHandler(value0, value1);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public event EventHandler OnBroken
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onBrokenHandler = (EventHandler)Delegate.Combine(this.onBrokenHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onBrokenHandler = (EventHandler)Delegate.Remove(this.onBrokenHandler, value);
			}
		}

		[SpecialName]
		protected void raise_OnBroken(object value0, EventArgs value1)
		{
			EventHandler eventHandler = this.onBrokenHandler;
			if (eventHandler != null)
			{
			eventHandler
			(value0, value1)
			;
			}
		}

		public event ReconnectThread.OnReconnectStateEventHandler OnReconnectState
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onReconnectStateHandler = (ReconnectThread.OnReconnectStateEventHandler)Delegate.Combine(this.onReconnectStateHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onReconnectStateHandler = (ReconnectThread.OnReconnectStateEventHandler)Delegate.Remove(this.onReconnectStateHandler, value);
			}
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool raise_OnReconnectState(ReconnectState value0)
		{
			ReconnectThread.OnReconnectStateEventHandler onReconnectStateEventHandler = this.onReconnectStateHandler;
			bool flag = false;
			if (onReconnectStateEventHandler != null)
			{
				flag = onReconnectStateEventHandler(value0);
			}
			return flag;
		}

		/// <summary>
		/// Takes size and frame rate from format, fixes two bytes per pixel, and picks the stream
		/// protocol and metadata size from the imager type. The TCP thread is not made here; it is
		/// created on the UDP connect.
		/// </summary>
		public Imager([MarshalAs(UnmanagedType.U1)] bool Debug, [MarshalAs(UnmanagedType.U1)] bool UDPonly, int Port, TImagerType type, VideoFormat format, int UDPBufferSize, [MarshalAs(UnmanagedType.U1)] bool DropIncompleteFrames)
		{
			UDPThreadData udpThreadData = new UDPThreadData();
			int num = format.W;
			this.FrameWidth = num;
			udpThreadData.FrameWidth = num;
			int num2 = format.H;
			this.FrameHeight = num2;
			udpThreadData.FrameHeight = num2;
			this.FrameDepht = 2;
			udpThreadData.FrameDepht = 2;
			double fR = format.FR;
			this.Framerate = fR;
			udpThreadData.Framerate = fR;
			udpThreadData.UDPBufferSize = UDPBufferSize;
			udpThreadData.DropIncompleteFrames = DropIncompleteFrames;
			// Subtracting 10 maps type values 10, 13, 16, 17 and 19 onto the cases. For example,
			// 13 gives case 3: RAW16_768H with 768 bytes of metadata. Any value that is not listed
			// falls to plain RAW16 with no metadata.
			switch ((int)type - 10)
			{
				case 0:
					udpThreadData.Protocol = EthernetProtocol.RAW16_T;
					udpThreadData.MetadataSize = 160;
					break;
				case 3:
				case 6:
				case 7:
					udpThreadData.Protocol = EthernetProtocol.RAW16_768H;
					udpThreadData.MetadataSize = 768;
					break;
				case 9:
					udpThreadData.Protocol = EthernetProtocol.RAW16_T_EXCLUSIVE;
					udpThreadData.MetadataSize = 768;
					break;
				default:
					udpThreadData.Protocol = EthernetProtocol.RAW16;
					udpThreadData.MetadataSize = 0;
					break;
			}
			udpThreadData.Port = Port;
			this.udpThreadData = udpThreadData;
			this.Debug = Debug;
			this.UDPonly = UDPonly;
			this.connected = false;
			this.Mode = ImagerMode.MODE_NONE;
			this.udpThread = new UDPThread();
			// The handlers are hooked before Connect or a command run can start the thread, so no
			// early callback is missed.
			this.udpThread.OnNewFrame += new UDPThread.OnNewFrameEventHandler(this.udpThread_OnNewFrame);
			this.udpThread.OnConnect += new UDPThread.OnConnectEventHandler(this.udpThread_OnConnect);
			this.udpThread.OnError += new UDPThread.OnErrorEventHandler(this.udpThread_OnError);
			this.udpThread.OnBroken += new EventHandler(this.udpThread_OnBroken);
			// UDP debug text is forwarded only when Debug was set at construction; it cannot be
			// turned on later.
			if (Debug)
			{
				this.udpThread.OnDebugText += new UDPThread.OnDebugTextEventHandler(this._OnDebugText);
			}
			this.tcpThreadData = null;
			this.tcpThread = null;
		}

		/// <summary>
		/// Like the other constructor, but with a fixed layout of 80x81 at 50.0 fps, 80 bytes of
		/// metadata and RAW16, with no format or type lookup.
		/// </summary>
		public Imager([MarshalAs(UnmanagedType.U1)] bool Debug, [MarshalAs(UnmanagedType.U1)] bool UDPonly, int Port, int UDPBufferSize, [MarshalAs(UnmanagedType.U1)] bool DropIncompleteFrames)
		{
			this.Debug = Debug;
			this.UDPonly = UDPonly;
			this.connected = false;
			this.Mode = ImagerMode.MODE_NONE;
			UDPThreadData udpThreadData = new UDPThreadData();
			this.udpThreadData = udpThreadData;
			udpThreadData.Port = Port;
			this.FrameWidth = 80;
			udpThreadData.FrameWidth = 80;
			this.FrameHeight = 81;
			udpThreadData.FrameHeight = 81;
			this.FrameDepht = 2;
			udpThreadData.FrameDepht = 2;
			this.Framerate = 50.0;
			udpThreadData.Framerate = 50.0;
			udpThreadData.MetadataSize = 80;
			udpThreadData.Protocol = EthernetProtocol.RAW16;
			udpThreadData.UDPBufferSize = UDPBufferSize;
			udpThreadData.DropIncompleteFrames = DropIncompleteFrames;
			this.udpThread = new UDPThread();
			this.udpThread.OnNewFrame += new UDPThread.OnNewFrameEventHandler(this.udpThread_OnNewFrame);
			this.udpThread.OnConnect += new UDPThread.OnConnectEventHandler(this.udpThread_OnConnect);
			this.udpThread.OnError += new UDPThread.OnErrorEventHandler(this.udpThread_OnError);
			this.udpThread.OnBroken += new EventHandler(this.udpThread_OnBroken);
			if (Debug)
			{
				this.udpThread.OnDebugText += new UDPThread.OnDebugTextEventHandler(this._OnDebugText);
			}
			this.tcpThreadData = null;
			this.tcpThread = null;
			this.reconnectThread = null;
		}

		/// <summary>
		/// Starts the UDP receiver on a new thread, then busy-polls for up to 5000 ms until it
		/// reports connected. It returns either way, so callers check IsConnected or wait for
		/// OnConnect.
		/// </summary>
		public void Connect()
		{
			Thread thread = new Thread(this.udpThread.Run);
			thread.Name = "UDPThread";
			thread.Start(this.udpThreadData);
			DateTime dateTime = DateTime.Now;
			double num = 0.0;
			if (!this.udpThread.IsConnected)
			{
				while (num < 5000.0)
				{
					TimeSpan timeSpan = DateTime.Now - dateTime;
					num = timeSpan.TotalMilliseconds;
					if (this.udpThread.IsConnected)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Stops TCP, then UDP, and drops both the TCP thread and the reconnect address, so a break
		/// reported after this returns starts no reconnect.
		/// </summary>
		public void Disconnect()
		{
			TCPThread tCPThread = this.tcpThread;
			if (tCPThread != null)
			{
				tCPThread.Disconnect();
			}
			UDPThread uDPThread = this.udpThread;
			if (uDPThread != null)
			{
				uDPThread.Disconnect();
			}
			this.connected = false;
			this.tcpThread = null;
			this.lastConnectedAddress = null;
		}

		/// <summary>
		/// Clears deviceData and runs a GET_CONFIG pass. tcpThread_OnConnect fills it from
		/// GetDeviceInfo, or udpThread_OnError fills a used-device placeholder when the port is
		/// taken. It stays null if the wait times out.
		/// </summary>
		public DeviceData GetConfig()
		{
			this.deviceData = null;
			this.StartCommandThreadAndWait(ImagerMode.MODE_GET_CONFIG);
			return this.deviceData;
		}

		/// <summary>
		/// Runs on the TCP thread during MODE_SET_VIDEO_FORMAT. It sends the index with second byte
		/// 5 and ignores that reply, then reads that index back with second byte 4. It returns null
		/// unless the reply has at least 18 bytes.
		/// </summary>
		protected VideoFormat SetVideoFormat()
		{
			byte[] array = new byte[3];
			array[0] = 54;
			array[1] = 5;
			array[2] = (byte)this.videoformatIndex;
			this.tcpThread.Command(array, 5);
			array[1] = 4;
			array[2] = (byte)this.videoformatIndex;
			byte[] array2 = this.tcpThread.Command(array, 5);
			if (array2 != null && array2.Length >= 18)
			{
				return this.ParseVideoFormat(array2);
			}
			return null;
		}

		/// <summary>
		/// Stores the index first, because the TCP callback reads it, and returns a copy of
		/// whatever tcpThread_OnConnect stored in videoFormat; after a timeout that field is still
		/// null when it is copied.
		/// </summary>
		public VideoFormat SetVideoFormat(int FormatIndex)
		{
			this.videoFormat = null;
			this.videoformatIndex = FormatIndex;
			this.StartCommandThreadAndWait(ImagerMode.MODE_SET_VIDEO_FORMAT);
			return new VideoFormat(this.videoFormat);
		}

		/// <summary>
		/// Up to three command runs, each of up to about 5 s without activity; the first stored
		/// format is returned as a copy, and null is returned after three misses.
		/// </summary>
		public VideoFormat GetCurrentVideoFormat()
		{
			this.videoFormat = null;
			for (int num = 0; num < 3; num++)
			{
				this.StartCommandThreadAndWait(ImagerMode.MODE_GET_CURRENT_VIDEO_FORMAT);
				if (this.videoFormat != null)
				{
					return new VideoFormat(this.videoFormat);
				}
			}
			return null;
		}

		/// <summary>
		/// Puts the count big-endian in bytes 2 and 3; for example, 300 (0x012C) is sent as 0x01,
		/// 0x2C. Nothing is sent while there is no TCP thread.
		/// </summary>
		public void FlagCycle(ushort CycleCount)
		{
			if (this.tcpThread != null)
			{
				byte[] array = new byte[5];
				array[0] = 52;
				array[1] = 101;
				array[2] = (byte)(CycleCount >> 8);
				array[3] = (byte)CycleCount;
				array[4] = 0;
				this.tcpThread.Command(array, 3);
			}
		}

		/// <summary>
		/// Puts the position little-endian in bytes 2 and 3, the reverse of FlagCycle; for example,
		/// 300 (0x012C) is sent as 0x2C, 0x01.
		/// </summary>
		public void SetFocusMotorPos(ushort Pos)
		{
			if (this.tcpThread != null)
			{
				byte[] array = new byte[4];
				array[0] = 53;
				array[1] = 17;
				array[2] = (byte)Pos;
				array[3] = (byte)(Pos >> 8);
				this.tcpThread.Command(array, 3);
			}
		}

		/// <summary>
		/// Reads a signed 16-bit big-endian value from reply bytes 4 and 5 and scales it by 1/128.
		/// For example, 0x0C80 = 3200 gives 25.0, and 0xFF80 = 65408 gives (65408 - 65536) / 128 =
		/// -1.0. It returns -100 when there is no TCP thread or the reply has 5 bytes or fewer.
		/// </summary>
		public float GetTFlag()
		{
			if (this.tcpThread != null)
			{
				byte[] array = new byte[2];
				array[0] = 52;
				array[1] = 97;
				byte[] array2 = this.tcpThread.Command(array, 10);
				if (array2 != null && array2.Length > 5)
				{
					ushort num = (ushort)(array2[4] * 256 + array2[5]);
					float result;
					if (32768 <= num)
					{
						result = (float)((float)((double)(num - 65536) * 0.0078125));
					}
					else
					{
						result = (float)((float)((double)num * 0.0078125));
					}
					return result;
				}
			}
			return (float)-100.0;
		}

		private void DisposeThreads()
		{
			IDisposable disposable = this.udpThread;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			disposable = this.tcpThread;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		/// <summary>
		/// Passes frames on only while connected and with no command run active. It returns -1 to
		/// the UDP thread otherwise, 0 when nobody listens, and otherwise the subscriber's value.
		/// </summary>
		protected int udpThread_OnNewFrame(object Sender, short[] Data)
		{
			if (this.IsConnected && this.Mode == ImagerMode.MODE_NONE)
			{
				Imager.OnNewFrameEventHandler onNewFrameEventHandler = this.onNewFrameHandler;
				int result;
				if (onNewFrameEventHandler != null)
				{
					result = onNewFrameEventHandler(Sender, Data);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			return -1;
		}

		protected void udpThread_OnError(object Sender, SocketError SocketErrorCode)
		{
			TCPThread tCPThread = this.tcpThread;
			if (tCPThread != null)
			{
				tCPThread.Disconnect();
			}
			ImagerMode mode = this.Mode;
			if (mode != ImagerMode.MODE_GET_CONFIG)
			{
				if (mode != ImagerMode.MODE_SET_VIDEO_FORMAT && mode != ImagerMode.MODE_GET_CURRENT_VIDEO_FORMAT)
				{
					this.lastConnectedAddress = null;
				}
			}
			else
			{
				if (SocketErrorCode == SocketError.AddressAlreadyInUse)
				{
					this.deviceData = new DeviceData(DevType.Ethernet);
					this.deviceData.IsDeviceUsed = true;
					this.deviceData.ProductString = "used imager";
					this.deviceData.VendorString = "unknown vendor";
					this.deviceData.Serial.Fake = 0u;
					this.deviceData.Serial.Real = 0u;
					this.deviceData.Address = new IPAddress(uint.MaxValue);
				}
				this.Mode = ImagerMode.MODE_NONE;
			}
		}

		/// <summary>
		/// A break in normal operation starts a reconnect, if an address is recorded, and raises
		/// OnBroken. A break during a command run is silent. Mode is reset in both cases, which
		/// also ends a StartCommandThreadAndWait loop.
		/// </summary>
		protected void udpThread_OnBroken(object Sender, EventArgs ev)
		{
			TCPThread tCPThread = this.tcpThread;
			if (tCPThread != null)
			{
				tCPThread.Disconnect();
			}
			if (this.Mode == ImagerMode.MODE_NONE)
			{
				this.CreateReconnectThread();
				EventHandler eventHandler = this.onBrokenHandler;
				if (eventHandler != null)
				{
				eventHandler
				(Sender, ev)
				;
				}
			}
			this.Mode = ImagerMode.MODE_NONE;
		}

		/// <summary>
		/// Stops UDP and raises OnBroken only in MODE_NONE. Unlike the UDP break, it neither resets
		/// Mode nor starts a reconnect.
		/// </summary>
		protected void tcpThread_OnBroken(object Sender, EventArgs ev)
		{
			UDPThread uDPThread = this.udpThread;
			if (uDPThread != null)
			{
				uDPThread.Disconnect();
			}
			if (this.Mode == ImagerMode.MODE_NONE)
			{
				EventHandler eventHandler = this.onBrokenHandler;
				if (eventHandler != null)
				{
				eventHandler
				(Sender, ev)
				;
				}
			}
		}

		/// <summary>
		/// The address is recorded only in MODE_NONE, so command runs do not replace the reconnect
		/// target. In UDPonly mode the work ends here: OnConnect gets null device data and its
		/// result is returned.
		/// </summary>
		protected int udpThread_OnConnect(object Sender, IPAddress address)
		{
			IPEndPoint ipEndPoint = new IPEndPoint(address, 2000);
			if (this.Mode == ImagerMode.MODE_NONE)
			{
				this.lastConnectedAddress = address;
			}
			if (this.UDPonly)
			{
				Imager.OnConnectEventHandler onConnectEventHandler = this.onConnectHandler;
				int result;
				if (onConnectEventHandler != null)
				{
					result = onConnectEventHandler(Sender, null);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			// A fresh TCPThread to port 2000 of the reporting host replaces the field, gets the
			// debug, connect and break hooks and the cached reportHID, and runs on its own thread;
			// 0 is returned without waiting for it.
			this.tcpThreadData = new TCPThreadData();
			this.tcpThread = new TCPThread(ipEndPoint);
			if (this.Debug)
			{
				this.tcpThread.OnDebugText += new TCPThread.OnDebugTextEventHandler(this._OnDebugText);
			}
			// Command traces are forwarded whether or not Debug is set, unlike plain debug text.
			this.tcpThread.OnDebugCommand += new TCPThread.OnDebugTextEventHandler(this._OnDebugCommand);
			this.tcpThread.OnConnect += new TCPThread.OnConnectEventHandler(this.tcpThread_OnConnect);
			this.tcpThread.OnBroken += new EventHandler(this.tcpThread_OnBroken);
			this.tcpThread.ReportHID = this.reportHID;
			Thread thread = new Thread(this.tcpThread.Run);
			thread.Name = "TCPThread";
			thread.Start(this.tcpThreadData);
			return 0;
		}

		/// <summary>
		/// Runs the request chosen by Mode on the TCP thread and signals completion by returning
		/// Mode to MODE_NONE. A failed current-format read returns -1 and leaves Mode set, so the
		/// caller waits until its timeout. It returns -1 when the TCP thread is already gone.
		/// </summary>
		protected int tcpThread_OnConnect(object Sender, IPAddress address)
		{
			int result;
			if (this.tcpThread != null)
			{
				switch (this.Mode)
				{
				case ImagerMode.MODE_SET_VIDEO_FORMAT:
					this.videoFormat = new VideoFormat(this.SetVideoFormat());
					this.Mode = ImagerMode.MODE_NONE;
					result = 0;
					break;
				case ImagerMode.MODE_GET_CURRENT_VIDEO_FORMAT:
				{
					VideoFormat currVideoFormat = this.GetCurrVideoFormat();
					if (currVideoFormat == null)
					{
						result = -1;
					}
					else
					{
						this.videoFormat = new VideoFormat(currVideoFormat);
						this.Mode = ImagerMode.MODE_NONE;
						result = 0;
					}
					break;
				}
				default:
				{
					// Covers MODE_NONE and GET_CONFIG. In GET_CONFIG the info is stored for
					// GetConfig; in MODE_NONE it goes to OnConnect, and that handler's result goes
					// back to the TCP thread.
					DeviceData deviceInfo = this.GetDeviceInfo(address);
					if (this.Mode == ImagerMode.MODE_GET_CONFIG)
					{
						this.deviceData = deviceInfo;
						this.Mode = ImagerMode.MODE_NONE;
						result = 0;
					}
					else
					{
						Imager.OnConnectEventHandler onConnectEventHandler = this.onConnectHandler;
						int num;
						if (onConnectEventHandler != null)
						{
							num = onConnectEventHandler(Sender, deviceInfo);
						}
						else
						{
							num = 0;
						}
						result = num;
					}
					break;
				}
				}
			}
			else
			{
				result = -1;
			}
			return result;
		}

		protected void _OnDebugText(string str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
		{
			Imager.OnDebugTextEventHandler onDebugTextEventHandler = this.onDebugTextHandler;
			if (onDebugTextEventHandler != null)
			{
				onDebugTextEventHandler(str, DeleteOldText);
			}
		}

		protected void _OnDebugCommand(string str, [MarshalAs(UnmanagedType.U1)] bool DeleteOldText)
		{
			Imager.OnDebugTextEventHandler onDebugTextEventHandler = this.onDebugCommandHandler;
			if (onDebugTextEventHandler != null)
			{
				onDebugTextEventHandler(str, DeleteOldText);
			}
		}

		/// <summary>
		/// Builds an Ethernet DeviceData from several TCP queries: focus range, identity, format
		/// count, then each format by index. Every reply is length-checked, and a short one is
		/// skipped, so those fields keep their defaults.
		/// </summary>
		protected DeviceData GetDeviceInfo(IPAddress address)
		{
			DeviceData deviceData = new DeviceData(DevType.Ethernet);
			deviceData.Address = address;
			deviceData.IsDeviceUsed = false;
			byte[] array = new byte[2];
			array[0] = 53;
			array[1] = 16;
			byte[] array2 = this.tcpThread.Command(array, 5);
			if (array2 != null && array2.Length > 13)
			{
				// The focus values are little-endian pairs: current at 7-8, minimum at 10-11,
				// maximum at 12-13. For example, 0x10 at 10 and 0x27 at 11 give 0x2710 = 10000.
				// They go to fields on the Imager, not to the returned DeviceData.
				this.focusmotorMinPos = (ushort)(array2[11] * 256 + array2[10]);
				this.focusmotorMaxPos = (ushort)(array2[13] * 256 + array2[12]);
				this.focusmotorPos = (ushort)(array2[8] * 256 + array2[7]);
			}
			byte[] array3 = new byte[3];
			array3[0] = 54;
			array3[1] = 1;
			byte[] array4 = this.tcpThread.Command(array3, 5);
			// Big-endian fields, each reversed before BitConverter: hardware revision at 0-1,
			// firmware revision at 2-3, serial at 4-7, then a zero-terminated product string from
			// byte 8.
			if (array4 != null && array4.Length > 8)
			{
				byte[] array5 = new byte[2];
				Array.Copy(array4, 0, array5, 0, 2);
				Array.Reverse(array5);
				deviceData.HWRev = (ushort)BitConverter.ToInt16(array5, 0);
				byte[] array6 = new byte[2];
				Array.Copy(array4, 2, array6, 0, 2);
				Array.Reverse(array6);
				deviceData.FWRev = (ushort)BitConverter.ToInt16(array6, 0);
				byte[] array7 = new byte[4];
				Array.Copy(array4, 4, array7, 0, 4);
				Array.Reverse(array7);
				deviceData.Serial.Real = (uint)BitConverter.ToInt32(array7, 0);
				// A serial outside 10,000,000 to 40,000,000 is replaced by 0.
				if (deviceData.Serial.Real < 10000000 || deviceData.Serial.Real > 40000000)
				{
					deviceData.Serial.Real = 0u;
				}
				string stringFromArray = this.GetStringFromArray(array4, 8);
				deviceData.ProductString = stringFromArray;
				// The vendor string is read from 9 plus the product's character count, one
				// position past the product string.
				deviceData.VendorString = this.GetStringFromArray(array4, 9 + stringFromArray.Length);
			}
			array3[1] = 2;
			byte[] array8 = this.tcpThread.Command(array3, 5);
			// The first reply byte is the format count. Each index is then queried with second
			// byte 4 and parsed when at least 18 bytes arrive; an index whose reply is short stays
			// null in the array.
			if (array8 != null && array8.Length > 1)
			{
				int num = array8[0];
				if (num != 0)
				{
					deviceData.VideoFormats = new VideoFormat[num];
					array3[1] = 4;
					for (int i = 0; i < num; i++)
					{
						array3[2] = (byte)i;
						array8 = this.tcpThread.Command(array3, 5);
						if (array8 != null && array8.Length >= 18)
						{
							deviceData.VideoFormats[i] = this.ParseVideoFormat(array8);
						}
					}
				}
			}
			return deviceData;
		}

		/// <summary>
		/// Queries the active format with second byte 3; it returns null unless the reply has at
		/// least 18 bytes.
		/// </summary>
		protected VideoFormat GetCurrVideoFormat()
		{
			byte[] array = new byte[2];
			array[0] = 54;
			array[1] = 3;
			byte[] array2 = this.tcpThread.Command(array, 5);
			if (array2 != null && array2.Length >= 18)
			{
				return this.ParseVideoFormat(array2);
			}
			return null;
		}

		/// <summary>
		/// Reads three big-endian 32-bit ints. The ints at offsets 0 and 4 become the first two
		/// VideoFormat arguments, and the one at 14 becomes the rate as 10,000,000 divided by it;
		/// for example, 200000 gives 50.0. A zero there gives infinity, since the division is in
		/// double.
		/// </summary>
		protected VideoFormat ParseVideoFormat(byte[] a)
		{
			byte[] array = new byte[4];
			Array.Copy(a, 14, array, 0, 4);
			Array.Reverse(array);
			byte[] array2 = new byte[4];
			Array.Copy(a, 4, array2, 0, 4);
			Array.Reverse(array2);
			byte[] array3 = new byte[4];
			Array.Copy(a, 0, array3, 0, 4);
			Array.Reverse(array3);
			double fR = 10000000.0 / (double)BitConverter.ToInt32(array, 0);
			return new VideoFormat(BitConverter.ToInt32(array3, 0), BitConverter.ToInt32(array2, 0), fR);
		}

		/// <summary>
		/// Returns a reversed copy of Cnt bytes from Start, the same big-endian turnaround that
		/// ParseVideoFormat does inline.
		/// </summary>
		protected byte[] GetRSubArray(byte[] a, int Start, int Cnt)
		{
			byte[] array = new byte[Cnt];
			Array.Copy(a, Start, array, 0, Cnt);
			Array.Reverse(array);
			return array;
		}

		/// <summary>
		/// Decodes UTF-8 from Start to the end of the array and cuts at the first NUL. With no NUL
		/// it returns the whole rest, and Start equal to the length gives an empty string.
		/// </summary>
		protected string GetStringFromArray(byte[] charArray, int Start)
		{
			string text = Encoding.UTF8.GetString(charArray, Start, charArray.Length - Start);
			int end = text.IndexOf('\0');
			return end < 0 ? text : text.Remove(end);
		}

		/// <summary>
		/// Each call starts a new ReconnectThread aimed at the last address from a normal connect,
		/// and routes its state reports to OnReconnectState.
		/// </summary>
		protected void CreateReconnectThread()
		{
			if (this.lastConnectedAddress != null)
			{
				this.reconnectThread = new ReconnectThread();
				this.reconnectThread.OnReconnectState += new ReconnectThread.OnReconnectStateEventHandler(this.reconnectThread_OnReconnectState);
				this.reconnectThread.address = this.lastConnectedAddress;
				Thread thread = new Thread(this.reconnectThread.Run);
				thread.Name = "ReconnectThread";
				thread.Start();
			}
		}

		/// <summary>
		/// Relays to OnReconnectState and answers false when nobody is subscribed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool reconnectThread_OnReconnectState(ReconnectState state)
		{
			ReconnectThread.OnReconnectStateEventHandler onReconnectStateEventHandler = this.onReconnectStateHandler;
			byte b = 0;
			if (onReconnectStateEventHandler != null)
			{
				b = (byte)(onReconnectStateEventHandler(state) ? 1 : 0);
			}
			return b != 0;
		}

		/// <summary>
		/// Sets Mode before starting a fresh UDP run so the callbacks see it. It then spins until a
		/// callback resets Mode or 5000 ms pass with no TCP activity; each time CheckActive is
		/// true, the 5 s window starts again.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		protected bool StartCommandThreadAndWait(ImagerMode mode)
		{
			this.Mode = mode;
			Thread thread = new Thread(this.udpThread.Run);
			thread.Name = "UDPThread";
			thread.Start(this.udpThreadData);
			DateTime dateTime = DateTime.Now;
			bool flag = false;
			if (this.Mode == mode)
			{
				do
				{
					TCPThread tCPThread = this.tcpThread;
					if (tCPThread != null && tCPThread.CheckActive())
					{
						dateTime = DateTime.Now;
					}
					flag = (DateTime.Now - dateTime).TotalMilliseconds > 5000.0 ? true : false;
				}
				while (!flag && this.Mode == mode);
			}
			// Both links are then dropped, so every command run leaves the device disconnected.
			if (this.Mode != mode || flag)
			{
				UDPThread uDPThread = this.udpThread;
				if (uDPThread != null)
				{
					uDPThread.Disconnect();
				}
				TCPThread tCPThread2 = this.tcpThread;
				if (tCPThread2 != null)
				{
					tCPThread2.Disconnect();
				}
			}
			// Waits for UDP to report disconnected, measured from the same start or last-activity
			// time, so after a timeout this extra wait is already used up.
			double num = 0.0;
			if (this.udpThread.IsConnected)
			{
				while (num < 5000.0)
				{
					TimeSpan timeSpan = DateTime.Now - dateTime;
					num = timeSpan.TotalMilliseconds;
					if (!this.udpThread.IsConnected)
					{
						break;
					}
				}
			}
			// True only when the run timed out, not when a callback finished it.
			return flag;
		}

		/// <summary>
		/// With disposing false nothing is released; the threads are disposed only through
		/// Dispose().
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeThreads();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
