using System;
using System.Runtime.InteropServices;

internal partial class Program
{
    /// <summary>
    /// Entry point: hands WinMain the command line as Windows does, the arguments after the
    /// program name (an argument with blanks in quotes, a switch's value as /Name="A B"), and
    /// this module's instance handle.
    /// </summary>
    [STAThread]
    internal unsafe static int Main(string[] args)
    {
        string cmdString = string.Join(" ", Array.ConvertAll(args, a => a.IndexOf(' ') < 0 ? a
            : a.StartsWith("/") && a.IndexOf('=') > 0 ? a.Insert(a.IndexOf('=') + 1, "\"") + "\"" : "\"" + a + "\""));
        IntPtr cmd = Marshal.StringToHGlobalAnsi(cmdString);
        try
        {
            // 10 is SW_SHOWDEFAULT.
            return WinMain((HINSTANCE__*)Marshal.GetHINSTANCE(typeof(Program).Module), null, (sbyte*)cmd, 10);
        }
        finally
        {
            Marshal.FreeHGlobal(cmd);
        }
    }
}
