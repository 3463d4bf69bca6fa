using System;

namespace Logger
{
    /// <summary>
    /// Lazy wrapper around one IAgentLogger. The check is locked, so concurrent first calls build
    /// one instance.
    /// </summary>
    public sealed class AgentLogger
    {
        private static AgentLogger agentLogger = default(AgentLogger);
        private static readonly object instanceLock = new object();

        private AgentLogger()
        {
            Log = AgentLoggerBootStrapper.CreateLogger();
        }

        public IAgentLogger Log { private set; get; }

        /// <summary>
        /// Method consumed if singleton is used for logging.
        /// </summary>
        public static AgentLogger Instance
        {
            get
            {
                try
                {
                    // If construction throws, the exception is swallowed, null is returned, and
                    // the next call tries again.
                    lock (instanceLock)
                    {
                        if (agentLogger == null)
                        {
                            agentLogger = new AgentLogger();
                        }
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
    }
}
