using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CompactPlusConnect;
using PyrometerCommunication.CT;
using PyrometerCommunication.CTxM;
using PyrometerCommunication.Devices;
using PyrometerStandIn;

/// <summary>
/// The program's state and main window with a CTxM (or CTRatio) stand-in on a pseudo-terminal, selected
/// as the program does after a scan (or left for the test to find).
/// </summary>
public class Session : IDisposable
{
    public readonly CTPyrometer StandIn;
    public readonly State State;
    public readonly MainForm MainForm;

    public Session(bool select = true, string link = null, bool autoStart = false, string model = "CTxM")
    {
        StandIn = new CTPyrometer(DeviceModel.Get(model), link);
        // Mono's file dialogs open in the folder last shown; in one with images a thread makes thumbnails, and an
        // answer given while it runs deadlocks the dialog (a Mono fault). They open in the test's folder instead.
        typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")?.GetMethod("SetValue")
            ?.Invoke(null, new object[] { "FileDialog", "LastFolder", Environment.CurrentDirectory });
        CompactPlusConnect.Properties.Settings.Default.Options = null;
        State = new State();
        State.Preferences.AutoStart = autoStart;
        MainForm = (MainForm)State.MainForm;
        if (select)
        {
            IntPtr handle = MainForm.Handle;
            var port = new SerialPort(StandIn.PortName, DeviceScanner.DEFAULT_BAUDRATE);
            port.Open();
            Device device = CTDeviceDecider.GetDevice(port);
            device.loadDeviceInfo();
            MainForm.SelectDevice(device);
        }
    }

    public DataCollector Collector => MainForm.GetDataCollector();
    public CTxMDevice Device => (CTxMDevice)Collector.GetDevice();
    public PyrometerCommunication.CTRatio.RatioDevice Ratio => (PyrometerCommunication.CTRatio.RatioDevice)Collector.GetDevice();

    public void Dispose()
    {
        if (Collector != null && Collector.IsOpen)
            Collector.Disconnect();
        MainForm.Dispose();
        StandIn.Dispose();
    }

    public static void Pump(int milliseconds)
    {
        var watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(5);
        }
    }

    public static IEnumerable<Control> All(Control control)
    {
        foreach (Control child in control.Controls)
        {
            yield return child;
            foreach (Control grandChild in All(child))
                yield return grandChild;
        }
    }

    public static T Find<T>(Control root, string name) where T : Control
    {
        return All(root).OfType<T>().First(c => c.Name == name);
    }

    /// <summary>
    /// Runs action on the first window that opens and matches, while the test sits in a modal call.
    /// </summary>
    public static void WhenShown<T>(Action<T> action, Func<T, bool> match = null) where T : Form
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (match == null || match(f)));
            if (form == null)
                return;
            timer.Stop();
            timer.Dispose();
            action(form);
        };
        timer.Start();
    }

    /// <summary>
    /// Answers the next open or save file dialog with path.
    /// </summary>
    public static void AnswerFileDialog(string path)
    {
        WhenShown<Form>(form =>
        {
            All(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All(form).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        }, form => form.GetType().FullName.Contains("DialogForm"));
    }

    public static object Call(object target, string method, params object[] args)
    {
        MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        return info.Invoke(target, args.Length == 0 && info.GetParameters().Length == 2 ? new object[] { target, EventArgs.Empty } : args);
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }
}
