/*
 * Holds capture settings (mode, rectangle, cursor flag) with defaults and a copy constructor that
 * duplicates all three fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DordeLio
{

  [Serializable]
  public class CaptureConfig
  {
    public CaptureConfig(CaptureConfig captureConfig)
    {
      captureMode = captureConfig.captureMode;
      // Rectangle is a struct, so this copies the value, and later changes to either object's
      // rectangle stay separate.
      rectangle = captureConfig.rectangle;
      captureCursor = captureConfig.captureCursor;
    }

    public CaptureConfig()
    {
      captureMode = CaptureMode.IR;
      rectangle = Rectangle.Empty;
      captureCursor = true;
    }

    [DefaultValue(CaptureMode.IR)]
    public CaptureMode captureMode;
    public Rectangle rectangle;
    public bool captureCursor;
  }
}
