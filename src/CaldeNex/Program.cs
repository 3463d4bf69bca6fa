/*
 * Application entry point. It records the executable's folder in the registry through GeneralUtil.
 * Then, if no other process with the same executable name is running, it sets up logging and runs
 * the login form as the main message loop. Once that loop ends, a logout flag on GeneralUtil
 * triggers a restart. Errors during the login run are logged and shown, while errors before it,
 * such as registry access, only produce a message box.
 */
using Logger;
using Microsoft.Win32;
using CaldeNex;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using DesktopNotifier;

namespace CaldeNex
{
	public class Program
	{
		internal static bool IsPrevInstance()
		{
			// Counts processes that share this executable's file name. This process is one of
			// them, so a count above one means another copy is running.
			if (System.Diagnostics.Process.GetProcessesByName(Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location)).Length > 1)
			{
				return true;
			}
			return false;
		}

		[STAThread]
		private static void Main()
		{
			try
			{
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                GeneralUtil singleton = GeneralUtil.getInstance();
                RegistryKey RkeyGeneral = singleton.RkeyGeneral;
                RkeyGeneral.SetValue("InstallationDIR", Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

				// Waiting half a second before the count lets a copy that is just exiting, such as
				// one after Application.Restart, drop out of the process list.
				Thread.Sleep(500);
				if (!IsPrevInstance())
				{
					try
					{
						Logger.AgentLog.logType = "DeskApp";
						Logger.AgentLoggerBootStrapper.CreateLogger();
						Application.Run(new Login_Form());
						// Checked only after Run returns, once the login form's message loop has
						// ended.
						if (singleton.getLogOutClicked())
						{
							Application.Restart();
						}
					}
					catch (Exception exception)
					{
						Logger.AgentLog.Instance.CriticalError(exception.Message);
						Logger.AgentLog.Instance.CriticalErrorFormat("Exception occurred in BeginingPoint {0} - {1}", exception.Message, exception.InnerException != null ? exception.InnerException.Message : "null");
						MessageBox.Show(exception.Message, "Evsavo DeskApp");
					}
				}
				else
				{
					MessageBox.Show("Evsavo DeskApp is Already running.", "CaldeNex");
					Application.ExitThread();
					Application.Exit();
				}
			}
			catch (Exception exception2)
			{
				MessageBox.Show("Exception while starting Evsavo Deskapp " + exception2.Message + 
					System.Environment.NewLine + 
					exception2.StackTrace + " Please contact support@vendor.example with Screenshot", "Error");
			}
			finally
			{
				// Runs on every path, including after a restart has been requested.
				Application.ExitThread();
				Application.Exit();
			}
		}
	}
}
