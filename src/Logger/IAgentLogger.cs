/*
 * Declares the logging surface callers use: an enable switch, a thread-state query and a shutdown.
 * It also has a plain and a format variant for each severity from critical error to debug;
 * AgentLog implements it.
 */
using System;

namespace Logger
{
    public interface IAgentLogger
    {
        bool LogEnabled { get; set; }

        bool IsLogThreadAlive { get; }

        void Shutdown();

        void CriticalError(String message);
        void CriticalErrorFormat(String message, params object[] args);

        void Error(String message);
        void ErrorFormat(String message, params object[] args);

        void Warn(String message);
        void WarnFormat(String message, params object[] args);

        void Info(String message);
        void InfoFormat(String message, params object[] args);

        void Debug(String message);
        void DebugFormat(String message, params object[] args);
    }
}
