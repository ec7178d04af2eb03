/*
 * Logs exceptions that reach the top of the application through NLog once these static handlers
 * are attached to Application.ThreadException and AppDomain.UnhandledException. A UI-thread
 * exception carrying a "CMD" entry in its Data logs that text as its message, and debug records
 * whether "/debug" was passed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NLog;

namespace CompactPlusConnect
{
    public class ErrorHandler
    {
        static private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public static bool debug = Environment.GetCommandLineArgs().Contains("/debug");

        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (e.Exception.Data.Contains("CMD"))
            {
                logger.Error(e.Exception, e.Exception.Data["CMD"].ToString() + "\n");
            }
            else
            {
                logger.Error(e.Exception);
            }
        }

        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            logger.Error(e.ExceptionObject as Exception);
        }        
    }
}
