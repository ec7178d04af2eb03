using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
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
