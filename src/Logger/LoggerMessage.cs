/*
 * Carries one queued log entry from LoggerEventHandler.Log to the dispatch thread.
 */
namespace Logger
{
    public struct LoggerMessage
    {
        public int level;
        public string level_desc;
        public string tag;
        public string message;
        public string time;
        public int threadId;
    }
}
