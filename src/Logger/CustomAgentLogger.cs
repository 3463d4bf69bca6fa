/*
 * Holds a lazily built IAgentLogger and helpers for log levels. Its logger is a new AgentLog from
 * the parameterless constructor, separate from AgentLog.Instance, with no handlers and LogEnabled
 * off. UpdateLogLevel forwards a level to that AgentLog, and GetLogLevel turns a level name into
 * its number.
 */
using System;
using System.Data;
using Microsoft.Win32;

namespace Logger
{
    public class CustomAgentLogger
    {
        public const string AGENTLOGS = "AgentLogs";
        private static CustomAgentLogger agentLogger = default(CustomAgentLogger);

        private string logFilePath = string.Empty;

        private CustomAgentLogger()
        {
            Log = CreateLogger();
        }

        public IAgentLogger Log { private set; get; }


        public static IAgentLogger CreateLogger()
        {
            return new AgentLog();
        }

        public static CustomAgentLogger Instance
        {
            get
            {
                try
                {
                    // Unlike AgentLogger.Instance, this check takes no lock.
                    if (agentLogger == null)
                    {
                        agentLogger = new CustomAgentLogger();
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                }
                return agentLogger;
            }
        }

        public void Initialize(string path)
        {
            logFilePath = path;
        }

        public void UpdateLogLevel(int logLevel)
        {
            // The +1 turns the highest allowed level into a level count: INFO_LEVEL 3 gives 4
            // levels and MaxLogLevel 3.
            if (this.Log is Logger.AgentLog)
            {
                (this.Log as Logger.AgentLog).UpdateLogLevel(logLevel+1);
            }
        }

        private string InstallationPath
        {
            get
            {
                // Opens the key with write access and reads InstallationDIR as text.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\EVDEZACorp\Evsavo DeskApp\General",true);
                return key.GetValue("InstallationDIR").ToString();
            }
        }

        /// <summary>
        /// Example: "WARNING" gives 2, while "WARN", "warn" or any other unknown name keeps the
        /// INFO_LEVEL default of 3, since matching is exact and case-sensitive.
        /// </summary>
        public static int GetLogLevel(string logLevelConfig)
        {
            int loggerLevel = LogConstants.INFO_LEVEL;
            // Null or empty also means INFO.
            if (string.IsNullOrEmpty(logLevelConfig))
            {
                logLevelConfig = "INFO";
            }

            switch (logLevelConfig)
            {
                case LogConstants.CRITICAL_ERROR:
                    loggerLevel = LogConstants.CRITICAL_ERROR_LEVEL;
                    break;
                case LogConstants.ERROR:
                    loggerLevel = LogConstants.ERROR_LEVEL;
                    break;
                case LogConstants.WARN:
                    loggerLevel = LogConstants.WARN_LEVEL;
                    break;
                case LogConstants.INFO:
                    loggerLevel = LogConstants.INFO_LEVEL;
                    break;
                case LogConstants.DEBUG:
                    loggerLevel = LogConstants.DEBUG_LEVEL;
                    break;
                case LogConstants.FINE:
                    loggerLevel = LogConstants.FINE_LEVEL;
                    break;
                case LogConstants.OFF:
                    loggerLevel = LogConstants.OFF_LEVEL;
                    break;
            }
            return loggerLevel;
        }

    }    
}
