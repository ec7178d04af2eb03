/// <summary>Flag (shutter) state; the IPC samples show 0 open and 1 closed.</summary>
public enum TFlagState
{
  fsOpen = 0,
  fsClose = 1
}

/// <summary>
/// Process interface type as the engine reports it; 65535 marks an error. Values follow
/// DordeLio.PifType.
/// </summary>
public enum TPifType : ushort
{
  NEUTRAL = 0,
  AnalogIP = 2,
  PifType_Pluto4 = 3,
  Pluto5 = 4,
  SerialDigital = 5,
  AnalogMA = 6
}

/// <summary>File action posted to a hooked client (message 1303) and reported by a merged imager.</summary>
public enum TFileCommand
{
  Play = 0,
  Pause = 1,
  flStop = 2,
  Screenshot = 3
}

/// <summary>Keys pressed on the device; bit values as ToolIRSightKeys.DevKeys reads them.</summary>
public enum TDeviceKeys
{
}

/// <summary>Kind of data an image-processing operation hands to its callback.</summary>
public enum IPDataType
{
  ipdtData = 0,
  ipdtEnergy,
  ipdtEnergySection,
  ipdtTemperature,
  ipdtTemperatureSection,
  ipdtColorClass,
  ipdtColorClassSection,
  ipdtColor,
  ipdtColorSection,
  ipdtVisible,
  ipdtVisibleSection,
  ipdtRecording
}

/// <summary>Frame-rate reduction; same order as DordeLio.FilterGraph.ReduceMode, which is cast to it.</summary>
public enum TReduceMode
{
  MOD_OFF = 0,
  MOD_SKIP = 1,
  MOD_AVG = 2,
  MOD_MIN = 3,
  MOD_MAX = 4,
  MOD_EXTSYNC = 5
}

/// <summary>What a temperature picker measures; Min..Area keep the numbers of MeasureMode2.</summary>
public enum TTempPickerMode
{
  Min = 0,
  Max = 1,
  Distribution = 3,
  Area = 4,
  Calculated = 5,
  PIFin = 6
}

/// <summary>Source of a temperature picker; 0 is a plain measuring area.</summary>
public enum TTempPickerType
{
  Calculated = 1,
  PIFin = 2
}

/// <summary>Return codes of the native calls.</summary>
public static class HRESULT
{
  public const int S_OK = 0;
  public const int E_FAIL = unchecked((int)0x80004005);
}
