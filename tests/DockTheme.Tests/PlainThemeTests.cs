using System.Linq;
using System.Windows.Forms;
using DockTheme;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

public class PlainThemeTests
{
    [Fact]
    public void DockContentShowsWithCaption()
    {
        using (var form = new Form())
        {
            var panel = new DockPanel { Dock = DockStyle.Fill, Theme = new PlainTheme() };
            form.Controls.Add(panel);
            form.Show();
            var content = new DockContent { Text = "Tool", DockAreas = DockAreas.DockRight | DockAreas.Float };
            content.Show(panel, DockState.DockRight);
            Application.DoEvents();

            Assert.Equal(DockState.DockRight, content.DockState);
            Assert.True(content.Visible);
            var caption = content.Pane.Controls.OfType<DockPaneCaptionBase>().Single();
            Assert.True(caption.Visible && caption.Height > 0);
            // under Mono the panel-wide auto-hide strip must stay behind the dock windows
            Assert.IsAssignableFrom<AutoHideStripBase>(panel.Controls[panel.Controls.Count - 1]);
        }
    }
}
