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
    public void CalculatedObjectTextNamesTheLastCalculatedObjectAsOperand()
    {
        // Operand 2 is the separator after the two areas; 3 and 5 are the first and last calculated objects.
        DordeLio.ConfigConf.MeasuringObject[] meas = { new DordeLio.ConfigConf.MeasuringObject { Name = "A" }, new DordeLio.ConfigConf.MeasuringObject { Name = "B" } };
        DordeLio.ConfigConf.CalculatedObject[] calc = { new DordeLio.ConfigConf.CalculatedObject { Name = "C1" }, new DordeLio.ConfigConf.CalculatedObject { Name = "C2" }, new DordeLio.ConfigConf.CalculatedObject { Name = "C3" } };
        DordeLio.ConfigConf.CalculatedObject diff = new DordeLio.ConfigConf.CalculatedObject { Operation = DordeLio.ConfigConf.CalcOperation.Diff, Operands = new short[] { 0, 3 } };
        Assert.Equal("A - C1", FormMeasuring.OperationText(diff, meas, calc, Table()));
        diff.Operands = new short[] { 1, 5 };
        Assert.Equal("B - C3", FormMeasuring.OperationText(diff, meas, calc, Table()));
    }

    [Fact]
    public void ModelessQuestionClosesOnYesAndKeepsTheAnswer()
    {
        DordeLio.ConfigAppl.Msg answer = new DordeLio.ConfigAppl.Msg(true, System.Windows.Forms.DialogResult.None, false, false, false);
        FormMessage question = new FormMessage(Table(), "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
            System.Windows.Forms.MessageBoxDefaultButton.Button1, null, true, answer);
        question.ShowMessage(null, false);
        System.Windows.Forms.Application.DoEvents();
        ((System.Windows.Forms.Button)typeof(FormMessage).GetField("buttonYes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(question)).PerformClick();
        System.Windows.Forms.Application.DoEvents();
        Assert.False(question.Visible);
        Assert.Equal(System.Windows.Forms.DialogResult.Yes, answer.Answ);
        question.Dispose();
    }

    [Fact]
    public void EventListIsFilteredAnewWhileEventsAreAdded()
    {
        // Events that the filter hides come from another thread while the user switches the filter.
        DordeLio.ConfigAppl.MainSection appl = new DordeLio.ConfigAppl.MainSection { EventLogFilter = 1 << (int)NotifierMessagePriority.Warning };
        ToolEventLister lister = new ToolEventLister(appl);
        MethodInfo priorityClicked = typeof(ToolEventLister).GetMethod("PriorityClicked", BindingFlags.NonPublic | BindingFlags.Instance);
        bool done = false;
        System.Threading.Thread adder = new System.Threading.Thread(() => { for (int i = 0; !done; i++) lister.AddEvent("", "", "Appl", "Event " + i, NotifierMessagePriority.Info, "Info", 1, true); });
        adder.Start();
        try
        {
            for (int i = 0; i < 2000; i++)
                priorityClicked.Invoke(lister, new object[] { NotifierMessagePriority.Error, i % 2 == 0 });
        }
        finally
        {
            done = true;
            adder.Join();
        }
        lister.Dispose();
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
