/*
 * Turns on visual styles and GDI text rendering, then runs the main window, handing it the running
 * assembly's version string.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DownWeight
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new RadForm1(Assembly.GetExecutingAssembly().GetName().Version.ToString()));
        }
    }
}
