/*
 * Pairs each severity name with its level number, lower being more severe. AgentLog indexes its
 * handler and description arrays by these numbers. The WARN name is "WARNING".
 */
namespace Logger
{
    public sealed class LogConstants
    {
        public const string CRITICAL_ERROR = "CRITICAL";
        public const string ERROR = "ERROR";
        public const string WARN = "WARNING";
        public const string INFO = "INFO";
        public const string DEBUG = "DEBUG";
        public const string FINE = "FINE";
        public const string OFF = "OFF";

        public const int CRITICAL_ERROR_LEVEL = 0;
        public const int ERROR_LEVEL = 1;
        public const int WARN_LEVEL = 2;
        public const int INFO_LEVEL = 3;
        public const int DEBUG_LEVEL = 4;
        public const int FINE_LEVEL = 5;
        public const int OFF_LEVEL = 6;
    }
}
