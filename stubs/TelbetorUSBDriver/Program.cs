// Stand-in for the USB driver installer that StartupForm_Load starts from Drivers beside the exe.
// It installs nothing: it says that it was started and appends a line to TelbetorUSBDriver.log
// beside itself.

using System;
using System.IO;
using System.Reflection;

namespace Telbetor.Applications.PAT10Update.Stubs
{
    static class Program
    {
        static void Main()
        {
            string line = DateTime.Now.ToString("s") + " TelbetorUSBDriver stand-in started; no driver installed";
            Console.WriteLine(line);
            // Started as ...\Drivers\TelbetorUSBDriver.exe, mono keeps the backslashes in Location.
            string location = Assembly.GetExecutingAssembly().Location.Replace('\\', Path.DirectorySeparatorChar);
            string folder = Path.GetDirectoryName(location);
            File.AppendAllText(Path.Combine(folder, "TelbetorUSBDriver.log"), line + Environment.NewLine);
        }
    }
}
