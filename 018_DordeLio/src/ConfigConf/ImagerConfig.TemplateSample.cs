using System;
using System.IO;

namespace DordeLio.ConfigConf
{
  public partial class CaptureScreenConfig
  {
    /// <summary>
    /// The file name a capture started now gets: prefix and time stamp in the template folder.
    /// </summary>
    public string TemplateSample(string path, string prefix)
    {
      return Path.Combine(path, prefix + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".wmv");
    }
  }
}
