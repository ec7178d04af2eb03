/*
 * Serializable settings for a merged output device: preview, edge mixing, frame sync, temperature
 * adjustment, margin detection, auto-range, an offset-failure alarm, the source imagers and start
 * options. MergerStartOptions is a separate settings object with its own defaults and copy
 * constructor, held by MergerDstDev. The DefaultValue attributes of both classes record the same
 * defaults that their parameterless constructors assign.
 */
using System;
using System.ComponentModel;

namespace DordeLio
{
  /// <summary>
  /// Start, stop, state and delay options held by MergerDstDev.StartOptions. Delay is a short, so
  /// values above 32767 cannot be stored.
  /// </summary>
  [Serializable]
  public class MergerStartOptions
  {
    [DefaultValue(true)]
    public bool Start;
    [DefaultValue(true)]
    public bool Stop;
    [DefaultValue(MergerStartState.Normal)]
    public MergerStartState State;
    [DefaultValue(2000)]
    public short Delay;

    public MergerStartOptions(MergerStartOptions mso)
    {
      Start = mso.Start;
      Stop = mso.Stop;
      State = mso.State;
      Delay = mso.Delay;
    }

    public MergerStartOptions()
    {
      Start = true;
      Stop = true;
      State = MergerStartState.Normal;
      Delay = 2000;
    }
  }

  [Serializable]
  public class MergerDstDev
  {
    #region Members
    [DefaultValue(true)]
    public bool Preview;
    [DefaultValue(true)]
    public bool MixEdges;
    [DefaultValue(false)]
    public bool Sync;
    [DefaultValue(MergerHardwareFrameSync.Disabled)]
    public MergerHardwareFrameSync HardwareFrameSync;
    [DefaultValue(true)]
    public bool Adjust;
    [DefaultValue(false)]
    public bool AdjustAfterFlag;
    [DefaultValue(true)]
    public bool KeepAdjustment;
    [DefaultValue(true)]
    public bool DetectMargin;
    [DefaultValue((short)1)]
    public short MarginPixelsX;
    [DefaultValue((short)1)]
    public short MarginPixelsY;
    [DefaultValue((double)-50)]
    public float AdjustMinTemp;
    [DefaultValue((double)3000)]
    public float AdjustMaxTemp;
    [DefaultValue(10)]
    public float AdjustMaxOffset;


    [DefaultValue(AutoRangeMode._3Sigma)]
    public AutoRangeMode AutoRangeMode;
    [DefaultValue((short)0)]
    public short RangeMin;
    [DefaultValue((short)1000)]
    public short RangeMax;

    /// <summary>
    /// The parameterless constructor leaves this null, and the copy constructor copies it only when
    /// the source has one.
    /// </summary>
    public MergerSrcDev[] Imagers;
    public MergerStartOptions StartOptions;
    #endregion

    #region offsetfailedAlarm
    [DefaultValue(false)]
    public Boolean offsetFailedAlarm;
      [DefaultValue(900)]
    public int offSetFailMinTime;
    #endregion

    #region Constructors
    public MergerDstDev(MergerDstDev md)
    {
      Preview = md.Preview;
      MixEdges = md.MixEdges;
      Sync = md.Sync;
      HardwareFrameSync = md.HardwareFrameSync;
      Adjust = md.Adjust;
      AdjustAfterFlag = md.AdjustAfterFlag;
      KeepAdjustment = md.KeepAdjustment;
      DetectMargin = md.DetectMargin;
      MarginPixelsX = md.MarginPixelsX;
      MarginPixelsY = md.MarginPixelsY;
      AdjustMinTemp = md.AdjustMinTemp;
      AdjustMaxTemp = md.AdjustMaxTemp;
      AutoRangeMode = md.AutoRangeMode;
      RangeMin = md.RangeMin;
      RangeMax = md.RangeMax;
      AdjustMaxOffset = md.AdjustMaxOffset;

      // Builds a new array, so replacing entries in the copy leaves the source's array untouched.
      // A null source array leaves Imagers null.
      if (md.Imagers != null)
      {
        int nLength = md.Imagers.Length;
        Imagers = new MergerSrcDev[nLength];
        for (int i = 0; i < md.Imagers.Length; ++i)
          Imagers[i] = md.Imagers[i];
      }

      // Assigns the same MergerStartOptions reference without using its copy constructor, so the
      // copy and the source share one options object.
      StartOptions = md.StartOptions;

      offsetFailedAlarm = md.offsetFailedAlarm;
      offSetFailMinTime = md.offSetFailMinTime;
    }

    public MergerDstDev()
    {
      Preview = true;
      MixEdges = true;
      Sync = false;
      HardwareFrameSync = MergerHardwareFrameSync.Disabled;
      Adjust = true;
      AdjustAfterFlag = false;
      KeepAdjustment = true;
      DetectMargin = true;
      MarginPixelsX = 1;
      MarginPixelsY = 1;
      AdjustMinTemp = -50;
      AdjustMaxTemp = 3000;
      AutoRangeMode = AutoRangeMode._3Sigma;
      RangeMin = 0;
      RangeMax = 1000;
      AdjustMaxOffset = 10; 

      Imagers = null;
      // Unlike Imagers, StartOptions starts non-null, so a default device has start and stop
      // enabled with a delay of 2000.
      StartOptions = new MergerStartOptions();

      offsetFailedAlarm = false;
      offSetFailMinTime = 900;
    }
    #endregion
  };
}
