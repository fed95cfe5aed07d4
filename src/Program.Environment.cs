/*
 * The rest of Program: finding another running instance of this program, and the application
 * environment set up once the database connection is known.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using EldeTix.Common;
using EldeTix.Common.WinUtils;

namespace EldeTix.MelvaLio
{
    static partial class Program
    {
        /// <summary>
        /// Another running process of this program, or null.
        /// </summary>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id)
                {
                    return process;
                }
            }
            // Under Mono another instance is listed as "mono-sgen"; its command line names this exe.
            string exe = Path.GetFileName(typeof(Program).Assembly.Location);
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    string[] cmdline = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0');
                    if (process.Id != current.Id && Path.GetFileName(cmdline[0]).StartsWith("mono")
                        && Array.Exists(cmdline, arg => Path.GetFileName(arg) == exe))
                    {
                        return process;
                    }
                }
                catch (IOException)
                {// the process has ended, or there is no /proc
                }
            }
            return null;
        }

        /// <summary>
        /// Works from the program's folder, and logs and shows errors that a window's handlers
        /// leave uncaught.
        /// </summary>
        private static void AppEnvInit()
        {
            Environment.CurrentDirectory = Application.StartupPath;
            Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
            {
                LogHelper.Error(e.Exception.Message, e.Exception);
                MessageBoxApp.Show(e.Exception.Message);
            };
        }
    }
}
