/*
 * Serializable holder for eight parameters: k1 to k4, fx, fy, cx and cy. One constructor sets them
 * all at once. The parameterless one zeroes the k values, cx and cy, and sets fx and fy to 1.
 */
using System;
using System.Xml.Serialization;

namespace DordeLio
{
  [Serializable]
  public class RDC
  {
    #region Members
    public double k1;
    public double k2;
    public double k3;
    public double k4;

    public double fx;
    public double fy;

    public int cx;
    public int cy;
    #endregion

    #region Constructors
    public RDC(double k1, double k2, double k3, double k4, double fx, double fy, int cx, int cy)
    {
      this.k1 = k1;
      this.k2 = k2;
      this.k3 = k3;
      this.k4 = k4;
      this.fx = fx;
      this.fy = fy;
      this.cx = cx;
      this.cy = cy;
    }
    public RDC()
    {
      k4 = 0;
      k3 = 0;
      k2 = 0;
      k1 = 0;
      fy = 1;
      fx = 1;
      cy = 0;
      cx = 0;
    }
    #endregion

  }
}
