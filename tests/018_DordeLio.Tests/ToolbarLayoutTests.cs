using System.IO;
using System.Linq;
using System.Windows.Forms;
using DordeLio;
using Xunit;

public class ToolbarLayoutTests
{
    /// <summary>
    /// One start of the main window: its toolbar and auto-range buttons once the start is done; then
    /// it closes, which saves the current layout.
    /// </summary>
    static string Start(string path)
    {
        using (MainWindow w = new MainWindow(path))
        {
            // Each item by name, "|" a separator, "-" an item drawn as an image but without one.
            string toolbar = string.Join(" ", w.Get<ToolStrip>("toolStrip").Items.Cast<ToolStripItem>().Select(i =>
                i is ToolStripSeparator ? "|" : i.Name.Replace("toolStripButton_", "") +
                (i.DisplayStyle == ToolStripItemDisplayStyle.Image && i.Image == null ? "-" : "")));
            MainDockContent content = w.Get<MainDockContent>("mainDockContent");
            string range = string.Join(" ", content.panelTempRange.Controls.Cast<Control>().Select(c => c.Name + ":" + c.Width));
            string mode = w.Get<ToolStripMenuItem>("MenuItem_View_UserMode_Desktop").Checked ? "desktop" : "";
            return toolbar + "\n" + range + "\n" + mode;
        }
    }

    [Fact]
    public void SavedLayoutBringsBackTheToolbarAndRangeButtonsOfTheFirstStart()
    {
        string path = Path.Combine(Path.GetTempPath(), "imager" + System.Guid.NewGuid().ToString("N"));
        try
        {
            string first = Start(path);
            Assert.True(File.Exists(Path.Combine(path, "CurrentL.xml")), first);
            string[] lines = first.Split('\n');
            // The desktop toolbar holds the buttons its standard list names, each with its image.
            Assert.Equal("File_Open File_Save | File_Play File_Pause File_Stop File_Record File_Snapshot_Save File_Snapshot_Copy | " +
                "File_Screenshot_Save File_Screenshot_Copy | File_CaptureScreen_Record File_CaptureScreen_Replay | " +
                "View_ReferenceBar View_TempTimeDiagram View_History | View_PaletteNext View_PalettePrev | Tools_Configuration | " +
                "Linescanner_Enable Linescanner_SightingView Linescanner_Config | Tools_Merger | View_Distance Device_SetConfig Device_GetConfig | " +
                "Device_Flag Device_AckAlarm", lines[0]);
            Assert.Equal("desktop", lines[2]);
            Assert.Equal(first, Start(path));
        }
        finally
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }
}
