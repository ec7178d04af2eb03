using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>Reaches a form's designer fields and handlers and pumps its messages (shared by the
/// IPC program tests).</summary>
public static class Ui
{
    public static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    public static void Call(object o, string name)
    {
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
    }

    public static bool Until(Func<bool> done, int ms = 5000)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return done();
    }

    /// <summary>Serves the imager end while check runs; closes the form after.</summary>
    public static void Serving(IPCServer server, Form form, Action check)
    {
        server.Start();
        try
        {
            check();
        }
        finally
        {
            form.Close();
            server.Stop();
        }
    }

    public static string Instance(string program)
    {
        return program + Process.GetCurrentProcess().Id;
    }
}
