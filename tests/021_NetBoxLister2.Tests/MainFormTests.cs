using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NetBoxLister2;
using Xunit;

public class MainFormTests : IDisposable
{
    const string Viewer = "/tmp/NetBoxLister2.Tests.viewer";
    readonly MainForm form;

    public MainFormTests()
    {
        // a stand-in viewer that writes down its arguments
        File.WriteAllText(Viewer, "#!/bin/sh\necho \"$@\" > " + Viewer + ".args\n");
        // The script must be executable before the form starts it; waiting ensures the mode is
        // set.
        Process.Start("chmod", "+x " + Viewer).WaitForExit();
        // Removes output left over from earlier, so the wait on this file sees only this run.
        File.Delete(Viewer + ".args");
        form = new MainForm();
        form.Show();
        // Condition true still runs one pass, since Pump is a do-while.
        Pump(() => true);
    }

    public void Dispose()
    {
        form.Close();
        form.Dispose();
        File.Delete(Viewer);
        File.Delete(Viewer + ".args");
    }

    T Find<T>(string name) where T : Control
    {
        // Searches nested controls too; an absent name throws on [0].
        return (T)form.Controls.Find(name, true)[0];
    }

    static void Pump(Func<bool> condition, int ms = 8000)
    {
        // Pumps at least once and returns on timeout without failing, so callers assert
        // afterwards.
        var sw = Stopwatch.StartNew();
        do
        {
            Application.DoEvents();
            Thread.Sleep(10);
        } while (!condition() && sw.ElapsedMilliseconds < ms);
    }

    ListView Interfaces { get { return Find<ListView>("listView_interfaces"); } }
    ListView Results { get { return Find<ListView>("listView_scan_results"); } }

    string[] Ranges()
    {
        // Column 2 holds the range as "first -> last".
        return Interfaces.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray();
    }

    // runs a scan to its end; refuses to scan anything but loopback addresses
    string[] Scan()
    {
        Assert.NotEmpty(Ranges());
        Assert.All(Ranges(), r => Assert.Matches(@"^127\.0\.0\.\d+ -> 127\.0\.0\.\d+$", r));
        Button scan = Find<Button>("button1");
        scan.PerformClick();
        // The button reads "Stop" while a scan runs and goes back to "Scan" when it ends.
        Assert.Equal("Stop", scan.Text);
        Pump(() => scan.Text == "Scan" && !Find<ProgressBar>("progressBar1").Visible);
        Assert.Equal("Scan", scan.Text);
        // Sorted, so the order in which hosts answer doesn't matter.
        return Results.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).OrderBy(s => s).ToArray();
    }

    [Fact]
    public void ScanListsTheAnsweringLoopbackAddresses()
    {
        // Addresses without a resolved name show the address in the name column.
        Assert.Equal(new[] { "127.0.0.1 localhost", "127.0.0.2 127.0.0.2", "127.0.0.3 127.0.0.3", "127.0.0.4 127.0.0.4", "127.0.0.5 127.0.0.5" }, Scan());
        Assert.Equal("5 devices found", Find<Label>("label_counting_hosts").Text);
    }

    [Fact]
    public void NameFilterKeepsMatchingHosts()
    {
        Find<CheckBox>("checkBox_usefilter").Checked = true;
        Assert.True(Find<TextBox>("textBox_filter").Enabled);
        // Entries are split at ';' and match regardless of case.
        Find<TextBox>("textBox_filter").Text = "LOCALHOST; nomatch";
        Assert.Equal(new[] { "127.0.0.1 localhost" }, Scan());
        Assert.Equal("1 devices found", Find<Label>("label_counting_hosts").Text);
    }

    [Fact]
    public void AlternativeRangeIsScannedAndABadOneRefused()
    {
        TextBox min = Find<TextBox>("textBox_range_min"), max = Find<TextBox>("textBox_range_max");
        for (int i = 0; i < Interfaces.Items.Count; i++)
        {
            Interfaces.Items[i].Selected = true;
            // Range fields become enabled only after the selection is handled.
            Pump(() => min.Enabled, 1000);
            Assert.Equal("127.0.0.1", min.Text);
            Assert.Equal("127.0.0.5", max.Text);
            max.Text = "127.0.0.x";
            // An invalid address turns the box salmon, and the click then starts no scan.
            Assert.Equal(Color.Salmon, max.BackColor);
            Find<Button>("button1").PerformClick();
            Assert.Equal("Scan", Find<Button>("button1").Text);
            max.Text = "127.0.0.2";
            Assert.Equal(Color.White, max.BackColor);
            // A valid end address updates the range column at once.
            Assert.Equal("127.0.0.1 -> 127.0.0.2", Interfaces.Items[i].SubItems[2].Text);
            Interfaces.Items[i].Selected = false;
        }
        Assert.Equal(new[] { "127.0.0.1 localhost", "127.0.0.2 127.0.0.2" }, Scan());
    }

    [Fact]
    public void DirectAccessDisablesScanningAndStartsTheViewer()
    {
        TextBox direct = Find<TextBox>("textBox_direct_access");
        direct.Text = "127.0.0";
        Assert.Equal(Color.Salmon, direct.BackColor);
        Assert.False(Find<Button>("button1").Enabled);
        direct.Text = "127.0.0.1";
        Assert.Equal(Color.White, direct.BackColor);
        Assert.False(Find<GroupBox>("groupBox_detect_devices").Enabled);
        Find<Button>("button_start_uvnc").PerformClick();
        // The file may exist before the script has written to it, so the wait also requires
        // content.
        Pump(() => File.Exists(Viewer + ".args") && File.ReadAllText(Viewer + ".args") != "", 3000);
        // The trailing newline comes from echo.
        Assert.Equal("127.0.0.1 -password YOUR_PASSWORD\n", File.ReadAllText(Viewer + ".args"));
        direct.Text = "";
        Assert.True(Find<Button>("button1").Enabled);
    }

    [Fact]
    public void ColumnClickSortsAndFlipsTheOrder()
    {
        foreach (string a in new[] { "127.0.0.3", "127.0.0.1", "127.0.0.2" })
            Results.Items.Add(a).SubItems.Add("host" + a.Last());
        // Calling OnColumnClick raises ColumnClick just as a header click would.
        MethodInfo click = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
        Func<string[]> hosts = () => Results.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        click.Invoke(Results, new object[] { new ColumnClickEventArgs(1) });
        Assert.Equal(new[] { "host1", "host2", "host3" }, hosts());
        click.Invoke(Results, new object[] { new ColumnClickEventArgs(1) });
        Assert.Equal(new[] { "host3", "host2", "host1" }, hosts());
    }

    [Fact]
    public void UpdateReloadsTheInterfaces()
    {
        int count = Interfaces.Items.Count;
        Interfaces.Items[0].Selected = true;
        Pump(() => Find<TextBox>("textBox_range_max").Enabled, 1000);
        Find<TextBox>("textBox_range_max").Text = "127.0.0.2";
        Assert.Equal("127.0.0.1 -> 127.0.0.2", Ranges()[0]);
        Find<Button>("button_update").PerformClick();
        Assert.Equal(count, Interfaces.Items.Count);
        // Update discards the edited range and restores .1 to .5.
        Assert.Equal("127.0.0.1 -> 127.0.0.5", Ranges()[0]);
    }
}
