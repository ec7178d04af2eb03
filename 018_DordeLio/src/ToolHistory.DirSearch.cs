using System;
using System.IO;

namespace DordeLio
{
public partial class ToolHistory
{
    /// <summary>
    /// Appends the files matching pattern in path and all its subfolders to PathFilenames.
    /// A missing or unreadable folder adds nothing.
    /// </summary>
    public void DirSearch(string path, ref string[] PathFilenames, string pattern)
    {
      string[] found;
      try
      {
        found = Directory.GetFiles(path, pattern, SearchOption.AllDirectories);
      }
      catch (Exception)
      {
        return;
      }
      int n = PathFilenames.Length;
      Array.Resize(ref PathFilenames, n + found.Length);
      Array.Copy(found, 0, PathFilenames, n, found.Length);
    }
}
}
