using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DordeLio;
using DordeLio.FilterGraph;
using Xunit;

public class FormMainTests
{
    [Fact]
    public unsafe void MainWindowStartsAndShowsTheLiveImageOfTheImager()
    {
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        // The missing calibration files of the simulated imager are reported in a message box: answered No.
        // The measuring dialog, once shown, is closed with Cancel.
        bool measuringShown = false;
        Timer answer = new Timer { Interval = 100 };
        answer.Tick += (s, e) =>
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                if (f is FormMessage) f.DialogResult = DialogResult.No;
                else if (f is FormMeasuring && f.Visible) { measuringShown = true; f.DialogResult = DialogResult.Cancel; }
        };
        answer.Start();
        // The settings read the region of the UI culture, which LANG gives the program (invariant here).
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        try
        {
            FormMain main = new FormMain(null, "/nosplash /Name=formtest /Path=" + path);
            main.Show();
            TDordeLioFilterGraph fg = (TDordeLioFilterGraph)typeof(FormMain).GetField("ImagerFG", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            Bitmap first = null;
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < 20000 && (main.Opacity < 1 || first == null || fg.GrabberColor[0].SingleBuffer == first))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
                if (first == null && main.Opacity == 1)
                    first = fg.GrabberColor[0].SingleBuffer;
            }
            Assert.Equal(1, main.Opacity);
            Assert.NotNull(first);
            Assert.NotSame(first, fg.GrabberColor[0].SingleBuffer);
            // Tools/Measuring opens the measuring dialog over the running main window.
            typeof(FormMain).GetMethod("MenuItem_Tools_Measuring_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
            Assert.True(measuringShown);
            main.Close();
            main.Dispose();
        }
        finally
        {
            answer.Dispose();
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
