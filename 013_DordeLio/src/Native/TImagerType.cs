/// <summary>
/// Imager types as the engine's headers number them. The Ethernet imager picks its UDP protocol
/// from the value minus 10, so v00..v18 keep their numbers. itNone, IR_None and
/// IMAGERTYPE_UNDEFINED are one value under the names its callers use.
/// </summary>
public enum TImagerType
{
  v00_VisionGauge = 0,
  v01_PI1M = 1,
  v02_PI1M_3 = 2,
  v03_PI1M_2 = 3,
  v04_PI450 = 4,
  v05_PI450_i = 5,
  v06_PI640 = 6,
  v07_PI640_i = 7,
  v08_PI08M = 8,
  v09_XI80 = 9,
  v10_XI320 = 10,
  v11_XI320_FW = 11,
  v12_XI320_IR_MT = 12,
  v13_XI383 = 13,
  v14_XI384 = 14,
  v15_XI410 = 15,
  v16_XI410_MT = 16,
  v17_XI640 = 17,
  v18_XI05M = 18,
  itEthernetCL = 19,
  itEthernetGEVno = 20,
  itEthernetGEVim = 21,
  DigitalMobile = 22,
  DigitalMobileVis = 23,
  DigitalMobileNetd = 24,
  DigitalMobileNetdVis = 25,
  DigitalMobile300 = 26,
  itNone = 255,
  IR_None = itNone,
  IMAGERTYPE_UNDEFINED = itNone
}
