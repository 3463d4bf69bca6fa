using System;
using System.Windows.Forms;
using Logger;
using AutoUpdate;
using System.Diagnostics;
namespace CaldeNex
{
    class Program
    {
        internal static bool IsPrevInstance()
        {
            // The running helper is itself among the processes of this name, and is not closed.
            Process[] proc = Array.FindAll(Process.GetProcessesByName("DeskAppAutoUpdate"), p => p.Id != Process.GetCurrentProcess().Id);
            if (proc.Length > 0)
            {
                proc[0].CloseMainWindow();
            }
            return false;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        public static void Main(String[] args)
        {

            AgentLog.logType = "AgentUpgrader";
            AgentLoggerBootStrapper.CreateLogger();

            if (!IsPrevInstance())
            {
                if (args != null && args.Length == 3)
                {
                    Application.Run(new DownloadClass(args[0],args[1],args[2]));
                }
                else
                {
                    Logger.AgentLog.Instance.CriticalError("Invalid entries for args found " + string.Join(" ", args));
                }


            }
            // The log's thread is a background one: this writes what is queued before the process ends.
            Logger.AgentLog.Instance.DefaultLoggerEventHandler.Dispose();
        }
    }
}
