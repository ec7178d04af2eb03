/*
 * Starts the Windows Forms application. It attaches to the parent console and picks the debug or
 * normal NLog configuration file, depending on whether /debug appears among the lower-cased
 * command-line arguments. If loading that file throws, it falls back to an error-only file log. It
 * then installs global exception handlers and runs the State application context until its main
 * form closes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NLog;
using NLog.Config;

namespace CompactPlusConnect
{
	static class Program
	{
		/// <summary>
		/// -1 asks AttachConsole for the parent process's console. The result is ignored, so a
		/// start from Explorer simply carries on without a console.
		/// </summary>
		const int ATTACH_PARENT_PROCESS = -1;

		[System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint = "AttachConsole")]
		private static extern bool AttachConsole(int dwProcessId);

		[STAThread]
		static void Main()
		{
			// If cmd-line version is used, then attach to console
			AttachConsole(ATTACH_PARENT_PROCESS);

			string[] cmdline = Environment.GetCommandLineArgs();
			// Lower-casing lets /DEBUG or /Debug match as well.
			cmdline = cmdline.Select(s => s.ToLowerInvariant()).ToArray();
			bool debug = cmdline.Contains("/debug");

			try
			{
				if (debug == true)
				{
					LogManager.Configuration = new XmlLoggingConfiguration("nlog.debug.config");
				}
				else
				{
					LogManager.Configuration = new XmlLoggingConfiguration("nlog.config");
				}
			}
			catch (Exception ex)
			{
				LoggingConfiguration config = new LoggingConfiguration();
				var logfile = new NLog.Targets.FileTarget("logfile") { FileName = "RatioConnect.log" };
				config.AddTarget("logfile", logfile);
				config.AddRule(LogLevel.Error, LogLevel.Fatal, logfile);
				NLog.LogManager.Configuration = config;
			}
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(true);
			Application.ThreadException +=
				new ThreadExceptionEventHandler(ErrorHandler.Application_ThreadException);
			// Sends UI-thread exceptions to the ThreadException handler instead of ending the
			// process; the mode has to be set before any control is created.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			AppDomain.CurrentDomain.UnhandledException +=
				new UnhandledExceptionEventHandler(ErrorHandler.CurrentDomain_UnhandledException);

			Application.Run(new State());
		}
	}
}
