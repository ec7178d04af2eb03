using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

[Collection("Devices")]
public class DialogLayoutTests
{
    /// <summary>
    /// Visible controls that leave their parent, cover a sibling, read as their own name or are
    /// too low to show a caption.
    /// </summary>
    private static IEnumerable<string> Faults(Control parent)
    {
        var shown = parent.Controls.Cast<Control>().Where(c => c.Visible && c.Dock == DockStyle.None).ToList();
        foreach (Control control in shown)
        {
            if (!(parent is TabControl) && !parent.ClientRectangle.Contains(control.Bounds))
                yield return control.Name + " outside " + parent.Name;
            if (shown.Any(other => other != control && !(parent is TabControl) && other.Bounds.IntersectsWith(control.Bounds)))
                yield return control.Name + " covers a sibling";
            if (control.Text.Length > 0 && Regex.Replace(control.Name, "([a-z0-9])([A-Z])", "$1 $2").Replace("_", " ") == control.Text)
                yield return control.Name + " reads '" + control.Text + "'";
            if (control is Button && control.Height < 23)
                yield return control.Name + " too low";
            foreach (string fault in Faults(control))
                yield return fault;
        }
    }

    private static List<string> FaultsOnEveryPage(Form form)
    {
        form.Show();
        var faults = new List<string>();
        TabControl tabs = Session.All(form).OfType<TabControl>().First();
        foreach (TabPage page in tabs.TabPages)
        {
            tabs.SelectedTab = page;
            Session.Pump(100);
            faults.AddRange(Faults(form));
        }
        return faults.Distinct().ToList();
    }

    [Fact]
    public void ParameterDialogsAndLoopMaintenanceShowEveryControlInsideTheirWindow()
    {
        using (var session = new Session())
        {
            var form = new CompactPlusConnect.CTxM.ParametersForm(session.State, 0, session.Device);
            form.Show();
            Session.Find<ComboBox>(form, "ModeComboBox").SelectedIndex = (int)PyrometerCommunication.CTxM.OutputMode.Alarm_mA;
            Assert.Empty(FaultsOnEveryPage(form));
            Assert.True(form.ClientSize.Width <= 1000 && form.ClientSize.Height <= 700);
            form.Close();

            var loop = new CompactPlusConnect.CTxM.CTxMLoopMaintenanceForm(session.State, session.Device);
            loop.Show();
            Assert.Empty(Faults(loop));
            loop.Close();
        }
        using (var session = new Session(model: "CTRatio"))
        {
            session.State.Preferences.AutoApply = false;
            var form = new CompactPlusConnect.CTRatio.ParametersForm(session.State, 0, session.Ratio);
            form.Show();
            Session.Find<RadioButton>(form, "SmartRatioRadioButton").Checked = true;
            Assert.Empty(FaultsOnEveryPage(form));
            Session.All(form).OfType<TabControl>().First().SelectedIndex = 0;
            Assert.True(Session.Find<GroupBox>(form, "smartGroupBox").Visible);
            Assert.True(Session.Find<Button>(form, "CancelParameterButton").Visible);
            Session.Find<Button>(form, "CancelParameterButton").PerformClick();
            Assert.False(form.Visible);
        }
    }
}
