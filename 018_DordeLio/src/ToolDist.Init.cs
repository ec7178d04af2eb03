using System;

namespace DordeLio
{
  public partial class ToolDist
  {
    /// <summary>
    /// Sets the trackbar up for the device (FormMain calls it once the device's graph runs) and
    /// ends the focus motor reset: without a focus motor the trackbar takes the distance range;
    /// with one, the motor's range and both thumbs its current position, without sending that
    /// position back to the motor.
    /// </summary>
    public unsafe void Init()
    {
      if(!IsRohrspatz)
      {
        // Without a focus motor the trackbar holds the distance, 0.01 m to 100 m (see Distance).
        trackbar.Minimum = -200000;
        trackbar.Maximum = 200000;
        trackbar.ValueMaster = (int)(Math.Log10(distance)*100000);
        timerPaint.Enabled = true;
        return;
      }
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
