using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DordeLio;
using Xunit;

public class ToolbarLayoutTests
{
    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// One start of the main window, in a domain of its own (a main window registers its instance link
    /// in its domain for good): it reads the toolbar and the auto-range buttons once the start is done,
    /// then closes, which saves the current layout.
    /// </summary>
    public class Runner : MarshalByRefObject
    {
        public unsafe string Run(string name, string path)
        {
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                    if (f is FormMessage) f.DialogResult = DialogResult.No;
            };
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                FormMain main = new FormMain(null, "/nosplash /Name=" + name + " /Path=" + path);
                answer.Start();
                main.Show();
                Stopwatch sw = Stopwatch.StartNew();
                while (sw.ElapsedMilliseconds < 20000 && main.Opacity < 1)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                // Each item by name, "|" a separator, "-" an item drawn as an image but without one.
                string toolbar = string.Join(" ", Field<ToolStrip>(main, "toolStrip").Items.Cast<ToolStripItem>().Select(i =>
                    i is ToolStripSeparator ? "|" : i.Name.Replace("toolStripButton_", "") +
                    (i.DisplayStyle == ToolStripItemDisplayStyle.Image && i.Image == null ? "-" : "")));
                MainDockContent content = Field<MainDockContent>(main, "mainDockContent");
                string range = string.Join(" ", content.panelTempRange.Controls.Cast<Control>().Select(c => c.Name + ":" + c.Width));
                string mode = Field<ToolStripMenuItem>(main, "MenuItem_View_UserMode_Desktop").Checked ? "desktop" : "";
                main.Close();
                main.Dispose();
                return toolbar + "\n" + range + "\n" + mode;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
            finally
            {
                answer.Dispose();
            }
        }
    }

    static string Start(string name, string path)
    {
        AppDomain domain = AppDomain.CreateDomain(name, null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            Runner runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
            return runner.Run(name, path);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void SavedLayoutBringsBackTheToolbarAndRangeButtonsOfTheFirstStart()
    {
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        try
        {
            string first = Start("toolbarfirst", path);
            Assert.True(File.Exists(Path.Combine(path, "CurrentL.xml")), first);
            string[] lines = first.Split('\n');
            // The desktop toolbar holds the buttons its standard list names, each with its image.
            Assert.Equal("File_Open File_Save | File_Play File_Pause File_Stop File_Record File_Snapshot_Save File_Snapshot_Copy | " +
                "File_Screenshot_Save File_Screenshot_Copy | File_CaptureScreen_Record File_CaptureScreen_Replay | " +
                "View_ReferenceBar View_TempTimeDiagram View_History | View_PaletteNext View_PalettePrev | Tools_Configuration | " +
                "Linescanner_Enable Linescanner_SightingView Linescanner_Config | Tools_Merger | View_Distance Device_SetConfig Device_GetConfig | " +
                "Device_Flag Device_AckAlarm", lines[0]);
            Assert.Equal("desktop", lines[2]);
            Assert.Equal(first, Start("toolbarsecond", path));
        }
        finally
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }
}
