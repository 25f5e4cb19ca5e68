using System;
using System.Windows.Forms;

namespace Telbetor.Applications.PAT10Update
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main()
        {                       
            // Visual styles must be enabled before any form is created, so this runs ahead of the
            // startup window.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The startup window is the main form; closing it ends the message loop and the
            // program.
            Application.Run(new StartupForm());
        }
    }
}
