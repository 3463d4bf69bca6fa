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
            Process[] proc = Process.GetProcessesByName("DeskAppAutoUpdate");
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
                    Logger.AgentLog.Instance.CriticalError("Invalid entries for args found" + args);
                }


            }

        }
    }
}
