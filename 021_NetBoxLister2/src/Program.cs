/*
 * Starts the Windows Forms application with visual styles on an STA thread, runs MainForm's
 * message loop and disposes the form when it ends.
 */
using System;
using System.Windows.Forms;

namespace NetBoxLister2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (MainForm mainForm = new MainForm())
			{
                    Application.Run(mainForm);
            }
        }
    }
}
