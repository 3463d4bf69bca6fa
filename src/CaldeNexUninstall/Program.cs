/*
 * Asks running CaldeNex and DeskAppAutoUpdate processes to close, then starts msiexec to silently
 * remove an installed MSI product, showing or logging any exception.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Logger;


namespace CaldeNex
{
    public class Program
    {
        [STAThreadAttribute]
        static void Main()
        {
            try
            {
                Process[] pname = Process.GetProcessesByName("CaldeNex");
                Process[] pname1 = Process.GetProcessesByName("DeskAppAutoUpdate");

                if (pname.Length > 0)
                {
                    // Only the first matching process is asked to close, and CloseMainWindow
                    // returns without waiting for it to exit.
                    pname[0].CloseMainWindow();
                }
                if (pname1.Length > 0)
                {
                    pname1[0].CloseMainWindow();
                }
                Uninstall();
            }
            catch (Exception e)
            {
                MessageBox.Show(" Please close running instances of deskapp and try again ", "Evsavo DeskApp");
                AgentLogger.Instance.Log.CriticalError(e.Message);
            }
        }
        private static void Uninstall()
        {
            try
            {
                Process msiUninstallProcess = new Process();
                msiUninstallProcess.StartInfo.FileName = "msiexec.exe";
                // /x removes the product with this product code, and /qn runs the removal with no
                // user interface.
                msiUninstallProcess.StartInfo.Arguments = "/x {71572514-C7E7-4E66-9F19-BE0400AEA028} /qn ";
                // Start returns once msiexec launches, and the uninstall's outcome is not awaited
                // here.
                msiUninstallProcess.Start();
            }
            catch (Exception e)
            {
                AgentLog.Instance.CriticalError(e.Message);
                AgentLog.Instance.CriticalErrorFormat("Exception occurred during Uninstall {0} - {1}",(e.Message), e.InnerException != null ? e.InnerException.Message : "null");
            }

        }
    }
}
