using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ResourceTranslator;
using ResourceTranslator.ConfigAppl;
using Xunit;

public class ResourceTranslatorTests : IDisposable
{
    readonly string Root, Src;
    FormMain Form;
    Timer DialogTimer;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own temporary root and
    /// settings.
    /// </summary>
    public ResourceTranslatorTests()
    {
        Root = Path.Combine(Path.GetTempPath(), "rt" + Guid.NewGuid().ToString("N"));
        Src = Path.Combine(Root, "src");
        // Points the per-user config folder at Root, where the form's settings are later read back
        // from.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
        // Three .Text keys and one non-text key; the German file fills two of the three, shown as
        // [2/3].
        Write(Path.Combine(Src, "Demo.App.FormA.resources"), "label1.Text", "Hello", "button1.Text", "Close", "label2.Text", "Name", "label1.Size", "10, 10");
        Write(Path.Combine(Src, "Demo.App.Strings.resources"), "Msg", "Ready");
        Write(Path.Combine(Src, "Localized", "de", "Demo.App.FormA.de.resources"), "label1.Text", "Hallo", "button1.Text", "Schließen");
        Write(Path.Combine(Src, "Localized", "de", "Demo.App.Strings.de.resources"), "Msg", "Bereit");
        // Settings are saved before any form opens, so the form starts with this folder, German
        // and the window rectangle checked later.
        var Appl = new Config(Path.Combine(Root, "Translator Tool"));
        Appl.Load();
        Appl.Directories.SourceDir = Src;
        Appl.Main.Culture = "de";
        Appl.Main.MainWindowPos = new ConfigFile.Rect(30, 40, 700, 500);
        Appl.Save();
    }

    public void Dispose()
    {
        DialogTimer?.Stop();
        if (Form != null && !Form.IsDisposed) Form.Dispose();
        Directory.Delete(Root, true);
    }

    static void Write(string file, params string[] pairs)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        // The file is written when the writer is disposed. Pairs alternate key and value; an odd
        // count throws.
        using (var w = new ResourceWriter(file))
            for (int i = 0; i < pairs.Length; i += 2) w.AddResource(pairs[i], pairs[i + 1]);
    }

    static string Read(string file, string key)
    {
        using (var r = new ResourceReader(file))
            foreach (System.Collections.DictionaryEntry e in r)
                if ((string)e.Key == key) return (string)e.Value;
        // Null when the key is absent.
        return null;
    }

    void Open()
    {
        Form = new FormMain();
        Form.Show();
        // Lets pending load and layout messages run before the test touches controls.
        Application.DoEvents();
    }

    object Field(string name) => typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    void Click(string item) => ((ToolStripItem)Field(item)).PerformClick();
    bool Dirty => (bool)Field("Dirty");
    TreeView Tree => (TreeView)Field("treeView");
    string LocFile(string culture, string table) => Path.Combine(Src, "Localized", culture, "Demo.App." + table + "." + culture + ".resources");

    // selects the table and returns its grid
    DataGridView Table(string name)
    {
        // Relies on tree nodes and grids sharing one order; an unknown name gives -1, and
        // Nodes[-1] throws.
        int i = Tree.Nodes.Cast<TreeNode>().ToList().FindIndex(n => n.Text.StartsWith(name + " ["));
        Tree.SelectedNode = Tree.Nodes[i];
        return ((DataGridView[])Field("dataGridViews"))[i];
    }

    string Node(string name) => Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).Single(t => t.StartsWith("Demo.App." + name + " ["));

    static DataGridViewCell Cell(DataGridView grid, string key, int col)
    {
        // Column 0 holds the key, 1 the standard text, 2 the localized one.
        var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == key);
        // Making it current points the menu commands at this cell.
        grid.CurrentCell = row.Cells[col];
        return row.Cells[col];
    }

    // the next modal dialog gets this answer
    void OnDialog(Action<Form> answer)
    {
        // The click that opens a modal dialog blocks until it closes, so this timer, ticking
        // inside the dialog's loop, must be armed before that click.
        DialogTimer = new Timer { Interval = 50 };
        DialogTimer.Tick += (s, e) =>
        {
            // Any visible form other than the main one is taken as the dialog.
            var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Visible);
            if (dlg == null) return;
            DialogTimer.Stop();
            answer(dlg);
        };
        DialogTimer.Start();
    }

    static void Press(Control dlg, string text)
    {
        foreach (Control c in dlg.Controls)
        {
            // Ignores the & mnemonic marker and searches nested containers too.
            if (c is Button && c.Text.Replace("&", "") == text) { ((Button)c).PerformClick(); return; }
            Press(c, text);
        }
    }

    void Edit(DataGridView grid, string key, string text)
    {
        Cell(grid, key, 2);
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        // Commits the edit, which marks the form dirty.
        grid.EndEdit();
    }

    [Fact]
    public void OpensStandardAndLocalizedTablesWithCounts()
    {
        Open();
        Assert.Equal(2, Tree.Nodes.Count);
        Assert.Equal("Demo.App.FormA [2/3]", Node("FormA"));
        Assert.Equal("Demo.App.Strings [1/1]", Node("Strings"));
        var grid = Table("Demo.App.FormA");
        Assert.Equal("Hello", Cell(grid, "label1.Text", 1).Value);
        Assert.Equal("Hallo", Cell(grid, "label1.Text", 2).Value);
        Assert.Contains("[de: German", Form.Text);
    }

    [Fact]
    public void SavesAndSavesAsAnotherCulture()
    {
        Open();
        Edit(Table("Demo.App.FormA"), "label2.Text", "Name (de)");
        Click("mSaveResources");
        Assert.False(Dirty);
        Assert.Equal("Name (de)", Read(LocFile("de", "FormA"), "label2.Text"));
        Assert.Equal("Hallo", Read(LocFile("de", "FormA"), "label1.Text"));

        OnDialog(f => { f.Controls.OfType<ComboBox>().Single().SelectedItem = "French"; Press(f, "OK"); });
        Click("mSaveResourcesAs");
        Assert.Equal("fr", ((Config)Field("Appl")).Main.Culture);
        Assert.Equal("Name (de)", Read(LocFile("fr", "FormA"), "label2.Text"));
        // Strings was never edited, yet Save As writes it under the new culture too.
        Assert.Equal("Bereit", Read(LocFile("fr", "Strings"), "Msg"));
    }

    [Fact]
    public void CopiesStandardTextsToLocalized()
    {
        Open();
        var grid = Table("Demo.App.FormA");
        Cell(grid, "label2.Text", 2);
        Click("ToolStripMenuItemGetStandardResSingle");
        Assert.Equal("Name", Cell(grid, "label2.Text", 2).Value);
        Assert.Equal("Demo.App.FormA [3/3]", Node("FormA"));
        Assert.True(Dirty);

        OnDialog(f => Press(f, "Yes"));
        Click("ToolStripMenuItemGetStandardResTable");
        // The table command overwrites existing translations but leaves other tables alone.
        Assert.Equal("Hello", Cell(grid, "label1.Text", 2).Value);
        Assert.Equal("Bereit", Cell(Table("Demo.App.Strings"), "Msg", 2).Value);

        OnDialog(f => Press(f, "Yes"));
        Click("ToolStripMenuItemGetStandardResAll");
        // Only the all-tables command reaches Strings.
        Assert.Equal("Ready", Cell(Table("Demo.App.Strings"), "Msg", 2).Value);
    }

    [Fact]
    public void DeletesLocalizedTexts()
    {
        Open();
        var grid = Table("Demo.App.FormA");
        Cell(grid, "label1.Text", 2);
        Click("ToolStripMenuItemDelLocalizedResSingle");
        Assert.Null(Cell(grid, "label1.Text", 2).Value);
        Assert.Equal("Demo.App.FormA [1/3]", Node("FormA"));

        OnDialog(f => Press(f, "Yes"));
        Click("ToolStripMenuItemDelLocalizedResTable");
        Assert.Equal("Demo.App.FormA [0/3]", Node("FormA"));
        Assert.Equal("Demo.App.Strings [1/1]", Node("Strings"));

        OnDialog(f => Press(f, "Yes"));
        Click("ToolStripMenuItemDelLocalizedResAll");
        Assert.Equal("Demo.App.Strings [0/1]", Node("Strings"));
        Assert.True(Dirty);
    }

    [Fact]
    public void CutsCopiesAndPastes()
    {
        Open();
        var grid = Table("Demo.App.FormA");
        Cell(grid, "button1.Text", 1);
        Click("ToolStripMenuItemCopy");
        Assert.Equal("Close", Clipboard.GetText());

        Cell(grid, "label2.Text", 2);
        Click("ToolStripMenuItemPaste");
        Assert.Equal("Close", Cell(grid, "label2.Text", 2).Value);
        Assert.True(Dirty);
        Assert.True(((ToolStripItem)Field("mSaveResources")).Enabled);

        // Saving clears Dirty, so the asserts below show that a cut sets it again.
        Click("mSaveResources");
        Cell(grid, "label1.Text", 2);
        Click("ToolStripMenuItemCut");
        Assert.Null(Cell(grid, "label1.Text", 2).Value);
        Assert.Equal("Hallo", Clipboard.GetText());
        Assert.True(Dirty);
        Assert.True(((ToolStripItem)Field("mSaveResources")).Enabled);
        Cell(grid, "button1.Text", 2);
        Click("ToolStripMenuItemCut");
        // Only label2, pasted above, still has a translation.
        Assert.Equal("Demo.App.FormA [1/3]", Node("FormA"));

        // a right click with no cell selected opens no menu
        grid.ClearSelection();
        var opening = new System.ComponentModel.CancelEventArgs();
        // Calls the handler directly with a null sender.
        typeof(FormMain).GetMethod("contextMenuStripColumn2_Opening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, opening });
        Assert.True(opening.Cancel);
    }

    [Fact]
    public void CompilesASatelliteAssemblyWithTheTranslations()
    {
        // Runs this test assembly as a program under mono; the checks below expect that run to
        // leave the German satellite assembly under Src. It is killed after 30 seconds so a hung
        // child does not outlive the test.
        var p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "026_ResourceTranslator.Tests.exe") + "\"") { UseShellExecute = false });
        bool exited = p.WaitForExit(30000);
        if (!exited) p.Kill();
        Assert.True(exited);
        var asm = Assembly.Load(File.ReadAllBytes(Path.Combine(Path.Combine(Src, "Lang\\de"), "Demo.App.resources.dll")));
        Assert.Equal("de", asm.GetName().CultureInfo.Name);
        using (var r = new ResourceSet(asm.GetManifestResourceStream("Demo.App.FormA.de.resources")))
            Assert.Equal("Schließen", r.GetString("button1.Text"));
    }

    [Fact]
    public void OptionsSetTheSourceFolder()
    {
        Open();
        OnDialog(f => { f.Controls.OfType<TextBox>().Single().Text = "/tmp/other"; Press(f, "OK"); });
        Click("optionsToolStripMenuItem");
        Form.Close();
        var Appl = new Config(Path.Combine(Root, "Translator Tool"));
        Appl.Load();
        Assert.Equal("/tmp/other", Appl.Directories.SourceDir);
    }

    [Fact]
    public void ClosingAsksToSave()
    {
        Open();
        Edit(Table("Demo.App.FormA"), "label2.Text", "Name (de)");
        // Cancel must keep the form open; Yes saves and then closes it.
        OnDialog(f => Press(f, "Cancel"));
        Form.Close();
        Assert.False(Form.IsDisposed);

        OnDialog(f => Press(f, "Yes"));
        Form.Close();
        Assert.True(Form.IsDisposed);
        Assert.Equal("Name (de)", Read(LocFile("de", "FormA"), "label2.Text"));
    }

    [Fact]
    public void KeepsTheWindowPlacement()
    {
        Open();
        Assert.Equal(new Point(30, 40), Form.Location);
        Assert.Equal(new Size(700, 500), Form.Size);
        // Only the location changes; the reopened form must pick it up from the settings written
        // on close.
        Form.Location = new Point(60, 70);
        Form.Close();
        Open();
        Assert.Equal(new Point(60, 70), Form.Location);
    }
}
