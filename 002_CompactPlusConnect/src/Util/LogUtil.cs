using System;
using System.Collections.Generic;
using System.IO;

namespace CompactPlusConnect.Util
{
    public static class LogUtil
    {
        private static readonly HashSet<string> logged = new HashSet<string>();

        /// <summary>
        /// Appends text to file the first time it is seen in this run; write errors are ignored.
        /// </summary>
        public static void LogOnce(string file, string text)
        {
            lock (logged)
            {
                if (!logged.Add(file + "\n" + text))
                    return;
            }
            try
            {
                File.AppendAllText(file, text + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
