using System;

namespace DordeLio
{
  public partial class ToolDist
  {
    /// <summary>
    /// Ends the focus motor reset: the trackbar takes the motor's range and both thumbs its
    /// current position, without sending that position back to the motor.
    /// </summary>
    unsafe void Init()
    {
      ushort min = 0, max = 0;
      if(ImagerFG.GetFocusmotorRange(&min, &max) >= 0 && max > min)
      {
        trackbar.Minimum = min;
        trackbar.Maximum = max;
      }
      ushort motor = 0;
      ImagerFG.GetFocusmotorPos(&motor);
      decimal pos = motor;
      pos = pos < trackbar.Minimum ? trackbar.Minimum : (pos > trackbar.Maximum ? trackbar.Maximum : pos);
      LockTrackbar = true;
      try
      {
        trackbar.ValueSlave = pos;
        trackbar.ValueMaster = pos;
      }
      finally
      {
        LockTrackbar = false;
      }
      Invalidate();
    }
  }
}
