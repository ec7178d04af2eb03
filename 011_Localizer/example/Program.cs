using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace LocalizerExample
{
    // A form whose captions come from Strings.resx / Strings.de.resx through the Localizer.
    // Prints them in both languages; with "show" it opens the form, whose button switches language.
    static class Program
    {
        static void Main(string[] args)
        {
            var form = new Form { Text = "Localizer example" };
            var label = new Label { Top = 10, Left = 10 };
            var button = new Button { Top = 40, Left = 10 };
            form.Controls.Add(label);
            form.Controls.Add(button);
            var localizer = new Localizer.Localizer();
            localizer.SetResourceID(label, "Str_Hello");
            localizer.SetResourceID(button, "Str_Switch");
            localizer.ResourceManager = new ResourceManager("LocalizerExample.Strings", typeof(Program).Assembly);
            foreach (string name in new[] { "en", "de" })
            {
                localizer.UpdateResourceStrings(new CultureInfo(name));
                Console.WriteLine(name + ": " + label.Text + " / " + button.Text);
            }
            if (args.Length > 0 && args[0] == "show")
            {
                bool de = true;
                button.Click += (s, e) => localizer.UpdateResourceStrings(new CultureInfo((de = !de) ? "de" : "en"));
                Application.Run(form);
            }
        }
    }
}
