using System;
using Microsoft.Win32;

namespace Logger
{
    /// <summary>
    /// This class will be responsible for returning the loggers
    /// to the requestor
    /// </summary>
    public class AgentLoggerBootStrapper
    {
        /// <summary>
        /// Reads the threshold from HKLM. A missing key or value, or a non-DWORD value, falls back
        /// to 7, which lets every level through.
        /// </summary>
        public static int GetLogLevel()
        {
            int logLevel = 7;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\EVDEZACorp\Evsavo DeskApp\General"))
                {
                    return (int)key.GetValue("loglevel");
                }
            }
            catch (Exception)
            {
            }
            return logLevel;
        }

        /// <summary>
        /// This method can be called to use the logger as a singleton
        /// </summary>
        /// <returns></returns>
        public static IAgentLogger CreateLogger()
        {
            AgentLog.Instance.LogEnabled = true;
            return AgentLog.Instance;
        }
    }
}
