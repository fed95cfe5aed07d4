/*
 * The rest of Program: finding another running instance of this program, and the application
 * environment set up once the database connection is known.
 */
using System;
using System.Diagnostics;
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
