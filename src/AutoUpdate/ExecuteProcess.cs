/*
 * Runs Windows Installer silently to install or remove a package. StartProcess checks its two
 * strings and dispatches on the command word to one of two private runners. Each runner builds an
 * msiexec command line with the argument quoted, starts the process and blocks until it exits.
 * Only installation checks the exit code.
 */
using System;
using System.Diagnostics;
namespace AutoUpdate
{
    public static class ExecuteProcess
    {
        /// <summary>
        /// Empty or null input and unknown commands are only logged, not thrown, so a caller sees
        /// them as success. For install, arg is an MSI path; for uninstall, it is a product code.
        /// </summary>
        public static void StartProcess(string arg, string cmd)
        {
            if (!string.IsNullOrEmpty(cmd) && !string.IsNullOrEmpty(arg))
            {
                if (cmd == "install")
                    InstallMSI(arg);

                else if (cmd == "uninstall")
                    UnInstallMSI(arg);
                
                else
                    Logger.AgentLog.Instance.CriticalError("Invalid command to msiexec");
            }
            else
                Logger.AgentLog.Instance.CriticalError("Invalid parameters to msiexec");
        }
        private static void InstallMSI(string data)
        {
            try
            {
                // For data setup.msi the arguments become /i "setup.msi" /qn; UseShellExecute
                // false starts msiexec.exe directly.
                var startInfo = new ProcessStartInfo
                {
                    FileName = UpdateConstants.MSIEXEC_FILENAME,
                    UseShellExecute = false,
                    Arguments = UpdateConstants.MSIEXEC_INSTALL + " " + QuoteArgument(data) + " " + UpdateConstants.MSIEXEC_SILENT
                };
                using (var Updater = new Process { StartInfo = startInfo })
                {
                    Updater.Start();
                    Updater.WaitForExit();
                    // 0, 1641 and 3010 are Windows Installer's success codes (the last two ask for a restart).
                    if (Updater.ExitCode != 0 && Updater.ExitCode != 1641 && Updater.ExitCode != 3010)
                        throw new Exception("msiexec exited with code " + Updater.ExitCode);
                }
            }
            catch (Exception e)
            {
                // Rethrows unchanged, so the caller's catch sees both start failures and the
                // exit-code exception.
                throw;
            }
        }

        private static void UnInstallMSI(string data)
        {
            try
            {
                var startInfo = new ProcessStartInfo
                {
                    FileName = UpdateConstants.MSIEXEC_FILENAME,
                    UseShellExecute = false,
                    Arguments = UpdateConstants.MSIEXEC_UNINSTALL + " " + QuoteArgument(data) + " " + UpdateConstants.MSIEXEC_SILENT
                };
                using (var Updater = new Process { StartInfo = startInfo })
                {
                    Updater.Start();
                    Updater.WaitForExit();
                }
            }
            catch (Exception e)
            {

                throw;
            }
        }

        /// <summary>
        /// Removes any double quotes before wrapping, so a value like a"b becomes "ab" and cannot
        /// end the quoted argument early; data must not be null.
        /// </summary>
        private static string QuoteArgument(string data)
        {
            return "\"" + data.Replace("\"", string.Empty) + "\"";
        }
    }
}
