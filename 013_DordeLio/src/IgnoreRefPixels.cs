/*
 * Serializable settings for ignoring pixels above AboveValue and, separately, below BelowValue.
 * Each side has its own enable flag and neighbor count, and there is a shared Visualize flag.
 */
using System;
using System.ComponentModel;

namespace DordeLio
{
  [Serializable]
  public class IgnoreRefPixels
  {
    #region Members
    [DefaultValue(false)]
    public bool Ignore;

    [DefaultValue(false)]
    public bool Visualize;

    [DefaultValue((double)250)]
    public double AboveValue;

    [DefaultValue(5)]
    public int Neighbors;
    
    [DefaultValue(false)]
    public bool IgnoreLow;

    [DefaultValue(5)]
    public int NeighborsLow;

    [DefaultValue(50)]
    public double BelowValue;
    #endregion

    #region Constructors
    public IgnoreRefPixels(IgnoreRefPixels irf)
    {
      Ignore = irf.Ignore;
      Visualize = irf.Visualize;
      AboveValue = irf.AboveValue;
      Neighbors = irf.Neighbors;
      IgnoreLow = irf.IgnoreLow;
      BelowValue = irf.BelowValue;
      NeighborsLow = irf.NeighborsLow;
    }
    /// <summary>
    /// These values match the DefaultValue attributes: both rules are off, with thresholds 250 and
    /// 50 and 5 neighbors each.
    /// </summary>
    public IgnoreRefPixels()
    {
      Visualize = false;
      Ignore = false;
      AboveValue = 250;
      Neighbors = 5;
      IgnoreLow = false;
      BelowValue = 50;
      NeighborsLow = 5;
    }
    #endregion
  };
}
