/*
 * Serializable test-pattern settings. The parameterless constructor sets 5 by 5 tiles, From 0 to
 * To 4800, mode 0, no noise and position 0.
 */
using System;

namespace DordeLio
{
  [Serializable]
  public class TestPatternConf
  {
    #region Members
    public int Mode;
    public int xTile;
    public int yTile;
    public int From;
    public int To;
    public bool Noise;
    public int Position;
    #endregion

    #region Constructors
    public TestPatternConf()
    {
      xTile = 5;
      yTile = 5;
      From = 0;
      To = 4800;
      Mode = 0;
      Noise = false;
      Position = 0;
    }
    #endregion
  }
}
