/*
 * Holds the temperature-range settings of a linescanner sighting view. The default constructor
 * sets both ranges to -20 and 100, and the copy constructor builds new Range instances instead of
 * sharing the source's.
 */
using System;
using DordeLio;
using System.ComponentModel;

namespace DordeLio.ConfigConf
{
  [Serializable()]
  public class LinescannerSightingView
  {
    [DefaultValue(false)]
    public bool UseTempRange;
    [DefaultValue(false)]
    public bool UseTempRangeScale;
    public Range TempRange;
    [DefaultValue(-1)]
    public int nTempRange;
    [DefaultValue(4)]
    public byte AutoRangeMode;
    public Range TempRangeScale;
    [DefaultValue(true)]
    public bool HideAllTools;

    public LinescannerSightingView(LinescannerSightingView SV)
    {
      UseTempRange = SV.UseTempRange;
      UseTempRangeScale = SV.UseTempRangeScale;
      TempRange = new Range(SV.TempRange);
      nTempRange = SV.nTempRange;
      AutoRangeMode = SV.AutoRangeMode;
      TempRangeScale = new Range(SV.TempRangeScale);
      HideAllTools = SV.HideAllTools;
    }

    public LinescannerSightingView()
    {
      UseTempRange = false;
      UseTempRangeScale = false;
      // The two ranges start with equal values but are separate instances, so changing one leaves
      // the other alone.
      TempRange = new Range(-20.0f, 100.0f);
      nTempRange = -1;
      AutoRangeMode = 4;
      TempRangeScale = new Range(-20.0f, 100.0f);
      HideAllTools = true;
    }

  }
}
