using System;
using System.Windows.Forms;

namespace MSSQLDatabaseConverter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Utilities.Startup.Initialize();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form1 form = new Form1();
            // Mono answers InvokeRequired only for a handle made before Load, which the licence check's worker asks.
            IntPtr handle = form.Handle;
            Application.Run(form);
        }
    }
}
