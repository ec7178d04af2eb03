using System.Reflection;
using System.Windows.Forms;
using ResourceTranslator;

// The program looks for Al.exe next to the running exe. Inside the test host that is the test
// platform's folder, so the compile test starts this exe (beside Al.exe) to run File > Compile.
static class CompileRunner
{
    static void Main()
    {
        var form = new FormMain();
        form.Show();
        Application.DoEvents();
        var item = (ToolStripItem)typeof(FormMain).GetField("mCompileResources", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        item.PerformClick();
        form.Close();
    }
}
