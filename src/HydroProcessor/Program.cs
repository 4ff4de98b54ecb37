/*
 * Turns on visual styles and GDI+ text rendering, then runs the main form as the application's
 * window.
 */
using System;
using System.Windows.Forms;

namespace HydroProcessor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new wmost.main_form());
        }
    }
}
