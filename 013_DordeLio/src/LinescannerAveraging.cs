/*
 * Serializable averaging settings for a line scanner: enable flags and pixel counts for inline,
 * infeed and general averaging, plus a temperature threshold. GetAveraging copies only the general
 * Enable, Pixels and TemperatureThreshold into a caller-owned native LSAveraging and returns that
 * same pointer.
 */
using System;

namespace DordeLio
{
  [Serializable]
  public class LinescannerAveraging
  {
    #region Members
    [System.ComponentModel.DefaultValue(false)]
    public bool Inline;

    [System.ComponentModel.DefaultValue(false)]
    public bool Infeed;

    [System.ComponentModel.DefaultValue(false)]
    public bool Enable;

    [System.ComponentModel.DefaultValue(5)]
    public Int16 InlinePixels;

    [System.ComponentModel.DefaultValue(5)]
    public Int16 InfeedPixels;

    [System.ComponentModel.DefaultValue(5)]
    public Int16 Pixels;

    [System.ComponentModel.DefaultValue(5)]
    public float TemperatureThreshold;
    #endregion

    #region Constructors
    public LinescannerAveraging(LinescannerAveraging averaging)
    {
      Inline = averaging.Inline;
      Infeed = averaging.Infeed;
      Enable = averaging.Enable;
      InlinePixels = averaging.InlinePixels;
      InfeedPixels = averaging.InfeedPixels;
      Pixels = averaging.Pixels;
      TemperatureThreshold = averaging.TemperatureThreshold;
    }
    public LinescannerAveraging()
    {
      Inline = false;
      Infeed = false;
      Enable = false;
      InlinePixels = 5;
      InfeedPixels = 5;
      Pixels = 5;
      TemperatureThreshold = 5.0f;
    }
    #endregion

    #region Functions
    /// <summary>
    /// Inline, Infeed and their pixel counts are not written here, so the native side sees only the
    /// general averaging values. pLSA must point to valid memory.
    /// </summary>
    public unsafe LSAveraging* GetAveraging(LSAveraging* pLSA)
    {
      pLSA->Enable = this.Enable;
      pLSA->Pixels = this.Pixels;
      pLSA->TemperatureThreshold = this.TemperatureThreshold;
      return pLSA;
    }
    #endregion
  }
}
