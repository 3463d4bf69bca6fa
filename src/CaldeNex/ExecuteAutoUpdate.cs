/*
 * Starts the update helper from a temporary copy, unless a DeskAppAutoUpdate process is already
 * running. It reads the install folder from the registry, and clears or creates %TEMP%\CaldeNex.
 * It then copies Logger.dll, AutoUpdate.dll and DeskAppAutoUpdate.exe into that folder and starts
 * the copied exe. The exe receives the URI, version and product code held in GeneralUtil as quoted
 * arguments. Any failure, including a copy failure passed on by CopyFiles, ends in one message box
 * and a log entry, and nothing is rethrown.
 */
using System;
using System.IO;
using System.Diagnostics;
using Logger;
using System.Windows.Forms;
using DesktopNotifier;

namespace CaldeNex
{
    public static class ExecuteAutoUpdate
    {
        public static void ExecuteAutoUpdateEXE()
        {
            string deskappExeDir = null;
            string tempFolder = null;
            string deskAppExePath = null;
            const string DeskAppFolder = "\\CaldeNex";
            try
            {
                if (!IsPrevInstance())
                {
                    // If InstallationDIR is not set, GetValue returns null and ToString throws
                    // into the catch.
                    deskappExeDir = GeneralUtil.getInstance().RkeyGeneral.GetValue("InstallationDIR").ToString();
                    tempFolder = Environment.ExpandEnvironmentVariables("%TEMP%");
                    if (Directory.Exists(tempFolder + DeskAppFolder))
                    {
                        DirectoryInfo Updatedir = new DirectoryInfo(tempFolder + DeskAppFolder);
                        emptyDir(Updatedir);
                    }
                    else
                    {
                        Directory.CreateDirectory(tempFolder + DeskAppFolder);
                    }
                    // tempFolder is reset to %TEMP% before each copy and then extended to the
                    // destination file. The exe must be copied last, because that final path is
                    // what Process.Start runs.
                    deskAppExePath = deskappExeDir + "\\Logger.dll";
                    tempFolder = tempFolder + DeskAppFolder + "\\" + Path.GetFileName(deskAppExePath);
                    CopyFiles(deskAppExePath, tempFolder);
                    tempFolder = Environment.ExpandEnvironmentVariables("%TEMP%");
                    deskAppExePath = deskappExeDir + "\\AutoUpdate.dll";
                    tempFolder = tempFolder + DeskAppFolder + "\\" + Path.GetFileName(deskAppExePath);
                    CopyFiles(deskAppExePath, tempFolder);
                    tempFolder = Environment.ExpandEnvironmentVariables("%TEMP%");
                    deskAppExePath = deskappExeDir + @"\DeskAppAutoUpdate.exe";
                    tempFolder = tempFolder + DeskAppFolder + "\\" + Path.GetFileName(deskAppExePath);
                    CopyFiles(deskAppExePath, tempFolder);
                    string[] autoUpdateArgs = {GeneralUtil.getInstance().uriFrmUtil, GeneralUtil.getInstance().versionFrmUtil, GeneralUtil.getInstance().productcodeFrmUtil};
                    // Each argument has its embedded quotes removed and is then wrapped in quotes,
                    // and null becomes "". For example, a"b c becomes "ab c", so spaces stay
                    // inside one argument.
                    for (int i = 0; i < autoUpdateArgs.Length; i++)
                    {
                        autoUpdateArgs[i] = "\"" + (autoUpdateArgs[i] ?? "").Replace("\"", "") + "\"";
                    }
                    Process.Start(tempFolder, string.Join(" ", autoUpdateArgs));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("DeskApp update failed. Please contact support@notifier.example for further assistance", "Evsavo DeskApp");
                AgentLog.Instance.CriticalError(e.Message);
                AgentLog.Instance.CriticalErrorFormat("Exception occurred in Execute AutoUpgrade {0} - {1}", new object[] { e.Message, e.InnerException == null ? "null" : e.InnerException.Message });
                
            }
        }

        /// <summary>
        /// Replaces the destination file; a failure is logged and passed on, so the helper is not
        /// started without its files.
        /// </summary>
        public static void CopyFiles(string sourcePath, string destPath)
        {
            try
            {
                if (!File.Exists(destPath))
                {
                    File.Copy(sourcePath, destPath, true);
                }
                else
                {
                    File.Delete(destPath);
                    File.Copy(sourcePath, destPath, true);
                }
            }
            catch (Exception e)
            {
                AgentLog.Instance.CriticalError("Exception occured while copying the files " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Keeps the directory itself and deletes subfolders recursively. The first failure stops
        /// the rest of the loop and is only logged, so old files may remain; CopyFiles still
        /// replaces the three files that are needed.
        /// </summary>
        public static void emptyDir(DirectoryInfo directory)
        {
            try
            {
                foreach (FileInfo file in directory.GetFiles()) file.Delete();
                foreach (DirectoryInfo subDirectory in directory.GetDirectories()) subDirectory.Delete(true);
            }
            catch (Exception e)
            {
                AgentLog.Instance.CriticalError("Exception occured while deleting the files " + e.Message);
            }
        }

        /// <summary>
        /// The process name is given without ".exe". If any such process is found, the update is
        /// skipped with no message.
        /// </summary>
        internal static bool IsPrevInstance()
        {
            Process[] proarr = Process.GetProcessesByName("DeskAppAutoUpdate");

            if (proarr.Length == 0)
            {
                return false;
            }

            return true;
        }
        
    }
}
