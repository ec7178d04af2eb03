/*
 * Holds channel settings as arrays of AI, DI, AO and DO channel configs, plus one fail-safe
 * channel config and several UInt16 output values. Every channel class derives from
 * PIFChannelConfig, so each one starts with Mode Off and IsAutonomous false. The subclasses add
 * polarity, threshold or analog-output fields. Because PIFConfig is a struct, a default instance
 * holds null arrays until they are assigned.
 */
using System;

namespace DordeLio.FilterGraph
{
	public struct PIFConfig
	{
		public PIFAIChannelConfig[] PifAIConfig;
		public PIFDIChannelConfig[] PifDIConfig;
		public PIFAOChannelConfig[] PifAOConfig;
		public PIFDOChannelConfig[] PifDOConfig;
		public PIFFSChannelConfig PifFSConfig;
		public UInt16 PifAOFlagOpen;
		public UInt16 PifAOFlagClosed;
		public UInt16 PifAOFlagMoving;
		public UInt16 PifAOFrameSync;
		public UInt16 PifAOFSVoltage;
		public FailSafe PifFS;
		public PIFSlope PifAOSPTSlope;

		public class PIFChannelConfig
		{	
			public PifMode Mode;
			public bool IsAutonomous;

			public PIFChannelConfig()
			{
				Mode = PifMode.Off;
				IsAutonomous = false;
			}
		}

		public class PIFAIChannelConfig : PIFChannelConfig
		{
			public UInt16 Threshold;
			public Boolean LowActive;

			public PIFAIChannelConfig()
			{
				Threshold = 0;
				LowActive = false;
			}
		}

		public class PIFDIChannelConfig : PIFChannelConfig
		{
			public Boolean LowActive;
			public PIFDIChannelConfig()
			{
				LowActive = false;
			}
		}

		public class PIFAOChannelConfig : PIFChannelConfig
		{
			public PifAOMode AOMode;
			public PIFSlope Slope;
			public short AutonomousAreaIndexChn;
			public UInt16 AlarmVoltage;
			public UInt16 NoAlarmVoltage;

			public PIFAOChannelConfig()
			{
				// These defaults are not zero: the area index starts at -1, and AOMode starts at
				// NotDefined, which is 65535.
				AutonomousAreaIndexChn = -1;
				AOMode = PifAOMode.NotDefined;
				Slope = new PIFSlope();
				NoAlarmVoltage = 0;
				AlarmVoltage = 0;
			}
		}

		public class PIFDOChannelConfig : PIFChannelConfig
		{
			public Boolean LowActive;
			public PIFDOChannelConfig()
			{
				LowActive = false;
			}
		}

		public class PIFFSChannelConfig : PIFChannelConfig//Dummy Klasse
		{
			public PIFFSChannelConfig()
			{
			}
		}

		public enum PifMode
		{
			Off = 0,
			Flag = 1,
			Recording = 2,
			Snapshot = 3,
			Linescanner = 4,
			FrameSync = 5,
			CenterPixel = 6,
			ResetPeakValleyHold = 7,
			TriggerEventGrabber = 8,
			Area = 9,
			Alarm = 10,
			TInt = 11,
			Failsafe = 12,
			Emissivity = 13,
			TAmb = 14,
			TRef = 15,
			SwitchTempRange = 16,
			Autonomous = 17,
			/// <summary>
			/// Undefined is 0xFFF, which is 4095 and not the UInt16 maximum. User takes 65535, so
			/// the two stay distinct.
			/// </summary>
			Undefined=0xFFF,
			User = UInt16.MaxValue,
		}

		public enum PifAOMode
		{
			/// <summary>
			/// These members have no explicit values, so they get 0, 1 and 2 in declaration order;
			/// reordering them changes their numbers.
			/// </summary>
			_0V_10V,
			_0mA_20mA,
			_4mA_20mA,
			NotDefined=65535,
		}
	}
}
