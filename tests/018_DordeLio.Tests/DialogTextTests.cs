using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using DordeLio;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

public class DialogTextTests
{
    private static readonly Assembly Imager = typeof(FormMain).Assembly;

    private static ResourceManager Table()
    {
        Type type = Imager.GetType("DordeLio.Resources.LocalizationResource");
        return (ResourceManager)type.GetProperty("ResourceManager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    private static Type ImagerType(string name)
    {
        return Imager.GetTypes().Single(t => t.Name == name);
    }

    private static string SourceFolder()
    {
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "018_DordeLio", "src")))
            dir = dir.Parent;
        Assert.NotNull(dir);
        return Path.Combine(dir.FullName, "018_DordeLio", "src");
    }

    /// <summary>
    /// The keys imager.exe reads from its string table: the literals handed to GetString, to the
    /// message and event log helpers with the table, and to variables that hold a key, and the keys
    /// the code composes from enum names. A key read from the table but missing in it ends its job.
    /// </summary>
    private static SortedSet<string> KeysTheCodeReads()
    {
        SortedSet<string> keys = new SortedSet<string>(StringComparer.Ordinal);
        Regex literal = new Regex("\"((?:[^\"\\\\]|\\\\.)*)\"");
        Regex getString = new Regex(@"\b(?:rm|Rm|_rm|rmLog|resManager)\s*\.\s*GetString\s*\(");
        Regex withTable = new Regex("(?:\\(\\s*(?:this\\.)?rm\\s*,|EventLog\\(\\s*(?:DordeLio\\.)?EventSource\\.\\w+\\s*,)\\s*\"([^\"]+)\"");
        Regex keyLiteral = new Regex("\"((?:Str|Err|fStr|str)_[A-Za-z0-9_~]*[A-Za-z0-9~])\"(?!\\s*\\+)");
        Regex optionMessage = new Regex("Msg_AddItem\\([^,]+,\\s*\"(\\w+)\"\\)");
        Regex pifOption = new Regex("PIF_FormatDigitalOut\\([^;]*?\"(\\w+)\"\\)");
        foreach (string file in Directory.GetFiles(SourceFolder(), "*.cs", SearchOption.AllDirectories))
        {
            string text = File.ReadAllText(file);
            foreach (Match m in getString.Matches(text))
            {
                int depth = 1, i = m.Index + m.Length;
                for (; i < text.Length && depth > 0; i++)
                    depth += text[i] == '(' ? 1 : text[i] == ')' ? -1 : 0;
                // A literal joined to others with + is a part of a composed key, not a key.
                string args = text.Substring(m.Index + m.Length, i - m.Index - m.Length);
                foreach (Match l in literal.Matches(args))
                    if (!args.Substring(0, l.Index).TrimEnd().EndsWith("+") && !args.Substring(l.Index + l.Length).TrimStart().StartsWith("+"))
                        keys.Add(l.Groups[1].Value);
            }
            foreach (Match m in withTable.Matches(text))
                keys.Add(m.Groups[1].Value);
            foreach (string line in text.Split('\n').Where(l => !l.Contains("rmKeys") && !l.Contains("Concat(")))
                foreach (Match m in keyLiteral.Matches(line))
                    keys.Add(m.Groups[1].Value);
            foreach (Match m in optionMessage.Matches(text))
                keys.Add("Str_OptMsg_" + m.Groups[1].Value);
            foreach (Match m in pifOption.Matches(text))
                keys.Add("Str_Pif_Opt_" + m.Groups[1].Value);
        }
        foreach (string mode in new[] { "PifInMode", "PifInDigitalMode", "PifOutMode", "PifOutDigitalMode", "PifOutFSMode" })
            foreach (string name in Enum.GetNames(ImagerType(mode)))
                keys.Add("Str_Pif_" + name);
        foreach (string name in Enum.GetNames(ImagerType("TChipOperation").GetNestedType("OpMode")))
        {
            keys.Add("Str_TChipOp_" + name);
            keys.Add("Str_TChipOp_" + name + "1");
        }
        foreach (string name in Enum.GetNames(ImagerType("TimerEventRUnit")))
            keys.Add("Str_Unit" + name);
        foreach (string port in new[] { "AI", "DI", "AO", "DO", "FS" })
            keys.Add("Str_" + port + "_s");
        return keys;
    }

    [Fact]
    public void StringTableHoldsEveryKeyTheCodeReads()
    {
        ResourceManager rm = Table();
        SortedSet<string> keys = KeysTheCodeReads();
        Assert.Contains("Str_LayoutSaved", keys);
        Assert.Contains("Str_Pif_TriggerEventGrabber", keys);
        // A literal only used as the start of composed keys (Str_Unit..., a message header
        // followed by 0/1/2) is no key of its own.
        HashSet<string> all = new HashSet<string>(rm.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true)
            .Cast<System.Collections.DictionaryEntry>().Select(e => (string)e.Key));
        string[] missing = keys.Where(k => rm.GetString(k) == null && !all.Any(a => a.StartsWith(k, StringComparison.Ordinal))).ToArray();
        Assert.True(missing.Length == 0, "missing: " + string.Join(", ", missing));
    }

    [Fact]
    public void StatusBarShowsTheOpticsAsAValueWithItsUnitSymbol()
    {
        FormMain main = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
        typeof(FormMain).GetField("rm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, Table());
        MethodInfo opticsString = typeof(FormMain).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
            .Single(m => m.Name == "OpticsString" && m.GetParameters().Length == 3);
        Type opticsId = ImagerType("OpticsId");
        Assert.Equal("30°", opticsString.Invoke(main, new object[] { 30, Enum.Parse(opticsId, "FOV"), "" }));
        Assert.Equal("12mm (tele)", opticsString.Invoke(main, new object[] { 12, Enum.Parse(opticsId, "FL"), "tele" }));
    }

    [Fact]
    public void UnlockingGivesTheToolsBackTheirCloseButtons()
    {
        // Help > Lock: the right password calls EnableTools(true); under Mono DockPanelSuite
        // refuses end-user docking, which must not end the unlock.
        FormMain main = (FormMain)FormatterServices.GetUninitializedObject(typeof(FormMain));
        FieldInfo field = typeof(FormMain).GetField("dockPanel", BindingFlags.NonPublic | BindingFlags.Instance);
        DockPanel dockPanel = (DockPanel)Activator.CreateInstance(field.FieldType);
        field.SetValue(main, dockPanel);
        MethodInfo enableTools = typeof(FormMain).GetMethod("EnableTools", BindingFlags.NonPublic | BindingFlags.Instance);
        enableTools.Invoke(main, new object[] { false });
        Assert.False(dockPanel.AllowEndUserDocking);
        enableTools.Invoke(main, new object[] { true });
        Assert.Equal(Type.GetType("Mono.Runtime") == null, dockPanel.AllowEndUserDocking);
    }
}
