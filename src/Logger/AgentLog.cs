/*
 * Routes log calls to per-level lists of LoggerEventHandler objects and keeps one shared, lazily
 * built instance. Instance (locked) or singleton() builds that instance with six levels, a
 * BasicFileLogEventHandler whose file name depends on logType, and the static level description
 * table. Each severity method captures the calling thread id and calls Log. Log drops the call
 * unless LogEnabled is set and the level is within MaxLogLevel, then hands it to every handler
 * registered for that level. The handlers queue and write on their own threads, and Shutdown asks
 * each of them to stop.
 */
using System;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Forms;

namespace Logger
{
    public class AgentLog : IAgentLogger
    {
        /// <summary>
        /// Shared instance built by singleton(), Instance or SetDefaults; it stays null until one
        /// of them runs.
        /// </summary>
        private static AgentLog instance = null;

        public static AgentLog singleton()
        {
            if (instance == null)
            {
                string filepath = null;
                // logType is read only when the instance is built, so setting it later does not
                // move an existing instance to another file.
                if (logType == "AgentUpgrader")
                {
                    filepath = "AgentUpgrader.log";
                }
                else
                {
                    // Only the bare file name reaches the handler, which adds the directory itself.
                    filepath = "DeskApp.log";
                }
                // Six levels give MaxLogLevel 5, so levels 0 (critical) through 5 (fine) pass
                // AgentLog's own filter. The handler's registry level then filters further.
                instance = new AgentLog(6, filepath);
                // Indexed by level number: 0 gives CRITICAL, 3 gives INFO and 5 gives ALL.
                logLevelDesc = new string[] { "CRITICAL", "ERROR", "WARN", "INFO", "DEBUG", "ALL" };
            }
            return instance;
        }

        public static AgentLog Instance
        {
            get
            {
                // The lock makes concurrent first reads build a single instance; singleton() takes
                // no lock.
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        SetDefaults();
                    }
                }
                return instance;
            }
        }

        private static readonly object instanceLock = new object();

        /// <summary>
        /// Auto-property that starts false, so nothing is logged until a caller sets it, as
        /// AgentLoggerBootStrapper.CreateLogger does.
        /// </summary>
        public bool LogEnabled
        {
            get;
            set;
        }
        /// <summary>
        /// Chooses the log file for the shared instance: "AgentUpgrader" selects AgentUpgrader.log,
        /// and any other value, null included, selects DeskApp.log. Set it before Instance or
        /// singleton() is first used.
        /// </summary>
        public static string logType
        {
            get;
            set;
        }

        /// <summary>
        /// Replaces the shared instance unconditionally and takes no lock of its own; Instance
        /// calls it under instanceLock only while the instance is null.
        /// </summary>
        public static void SetDefaults()
        {
            string filepath=null;
            if (logType == "AgentUpgrader")
            {
                filepath = "AgentUpgrader.log";
            }
            else
            {
                // As in singleton(), the bare name goes to the handler, which prepends the log
                // directory.
                filepath = "DeskApp.log";
            }
            instance = new AgentLog(6,filepath);
            logLevelDesc = new string[] { "CRITICAL", "ERROR", "WARN", "INFO", "DEBUG", "ALL" };
        }

        /// <summary>
        /// Static and shared by every AgentLog. It is null until singleton() or SetDefaults runs,
        /// and Log then passes an empty description.
        /// </summary>
        protected static string[] logLevelDesc = null;

        /// <summary>
        /// One handler array per level, indexed by level number; Init puts the same default handler
        /// object into every level.
        /// </summary>
        protected LoggerEventHandler[][] loggerEventHandlers;
        protected int levels;
        protected LoggerEventHandler defaultHandler;

        /// <summary>
        /// Init is not run, so levels stays 0 and there are no handler arrays; Log forwards nothing
        /// at any level.
        /// </summary>
        public AgentLog()
        {
        }

        public AgentLog(int levels, LoggerEventHandler defaultHandler)
        {
            Init(levels, defaultHandler);
        }

        public AgentLog(int levels, string filename)
        {
            Init(levels, new BasicFileLogEventHandler(filename));
        }

        public AgentLog(int levels)
        {
            Init(levels, null);
        }

        /// <summary>
        /// Example: levels 6 yields MaxLogLevel 5 and six one-element arrays that all hold
        /// defaultHandler, which is null when built through AgentLog(int).
        /// </summary>
        private void Init(int levels, LoggerEventHandler defaultHandler)
        {
            this.levels = levels;
            this.defaultHandler = defaultHandler;
            this.MaxLogLevel = levels - 1;

            loggerEventHandlers = new LoggerEventHandler[levels][];
            for (int i = 0; i < levels; i++)
            {
                loggerEventHandlers[i] = new LoggerEventHandler[] { defaultHandler };
            }
        }

        /// <summary>
        /// Only the filter bounds change; the handler arrays built by Init keep their length.
        /// Example: passing 4 gives MaxLogLevel 3, so Log drops levels 4 and 5.
        /// </summary>
        public void UpdateLogLevel(int levels)
        {
            if (this.levels != levels)
            {
                this.levels = levels;
                this.MaxLogLevel = levels - 1;
            }
        }

        public int MaxLogLevel
        {
            get;
            set;
        }

        public LoggerEventHandler DefaultLoggerEventHandler
        {
            get
            {
                return defaultHandler;
            }
        }

        /// <summary>
        /// This will add an event handler to all log levels.
        /// </summary>
        /// <param name="handler"></param>
        public void AddLogEventHandlerToAllLevels(LoggerEventHandler handler)
        {
            if (handler == null)
            {
                return;
            }
            // Appends with no duplicate check, so passing the default handler here makes it
            // receive each message twice.
            for (int i = 0; i < levels; i++)
            {
                AddLogEventHandler(i, handler);
            }
        }

        public void AddLogEventHandler(int level, LoggerEventHandler handler)
        {
            // Levels at or above levels are ignored silently. Otherwise the array is replaced by a
            // copy one element longer. Example: with one handler, n is 2 and the new handler goes
            // into slot 1.
            if (level < levels)
            {
                if (loggerEventHandlers[level] != null)
                {
                    int n = loggerEventHandlers[level].Length + 1;
                    LoggerEventHandler[] tmp = new LoggerEventHandler[n];
                    for (int i = 0; i < loggerEventHandlers[level].Length; i++)
                    {
                        tmp[i] = loggerEventHandlers[level][i];
                    }
                    tmp[n - 1] = handler;

                    loggerEventHandlers[level] = tmp;
                }
                else
                {
                    loggerEventHandlers[level] = new LoggerEventHandler[] { handler };
                }
            }
        }


        /// <summary>
        /// This is a convenience function to add a BasicFileLogEventHandler
        /// </summary>
        public void AddLogEventHandler(int level, string filename)
        {
            this.AddLogEventHandler(level, new BasicFileLogEventHandler(filename));
        }

        public void Log(int level, string tag, string message, int threadId)
        {
            try
            {
                if (!LogEnabled)
                {
                    return;
                }
                // Example: DEBUG_LEVEL 4 with levels 6 passes (4 ≤ 5 and 4 < 6) and reaches each
                // handler with description DEBUG; FINE_LEVEL 5 goes out with ALL.
                if ((level <= MaxLogLevel) && (level < levels) && (loggerEventHandlers[level] != null))
                {
                    for (int i = 0; i < loggerEventHandlers[level].Length; i++)
                    {
                        if (logLevelDesc == null)
                        {
                            // Null entries, as AgentLog(int) puts in, are skipped.
                            if (loggerEventHandlers[level][i] != null)
                            {
                                loggerEventHandlers[level][i].Log(tag, level, "", message, threadId);
                            }
                        }
                        else
                        {
                            if (loggerEventHandlers[level][i] != null)
                            {
                                loggerEventHandlers[level][i].Log(tag, level, logLevelDesc[level], message, threadId);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from a handler is written to the console and swallowed, so Log
                // itself does not throw into the caller.
                Console.WriteLine(ex.Message);
            }
        }

        public void Shutdown()
        {
            // The default handler sits at every level and gets Shutdown once per level.
            // LoggerEventHandler.Shutdown returns at once after the first call.
            for (int l = 0; l < loggerEventHandlers.Length; l++)
            {
                for (int h = 0; h < loggerEventHandlers[l].Length; h++)
                {
                    if (loggerEventHandlers[l][h] != null)
                    {
                        loggerEventHandlers[l][h].Shutdown();
                    }
                }
            }
        }

        /*-----------------------------Critical Error---------------------------------------------*/
        public void CriticalError(String message)
        {
            // The thread id is taken here on the calling thread, because the handler writes later
            // on its own dispatch thread.
            Log(LogConstants.CRITICAL_ERROR_LEVEL, LogConstants.CRITICAL_ERROR, message,Thread.CurrentThread.ManagedThreadId);
        }
        public void CriticalErrorFormat(String message, params object[] args)
        {
            // String.Format runs before Log is entered. Its cost is paid even for dropped
            // messages, and a bad format string throws to the caller outside Log's try.
            Log(LogConstants.CRITICAL_ERROR_LEVEL, LogConstants.CRITICAL_ERROR, String.Format(message,args),Thread.CurrentThread.ManagedThreadId);
        }

        /*-----------------------------Error---------------------------------------------*/
        public void Error(String message)
        {
            Log(LogConstants.ERROR_LEVEL, LogConstants.ERROR, message, Thread.CurrentThread.ManagedThreadId);
        }
        public void ErrorFormat(String message, params object[] args)
        {
            Log(LogConstants.ERROR_LEVEL, LogConstants.ERROR, String.Format(message,args), Thread.CurrentThread.ManagedThreadId);
        }

        /*-----------------------------Warn---------------------------------------------*/
        public void Warn(String message)
        {
            Log(LogConstants.WARN_LEVEL, LogConstants.WARN, message, Thread.CurrentThread.ManagedThreadId);
        }
        public void WarnFormat(String message, params object[] args)
        {
            Log(LogConstants.WARN_LEVEL, LogConstants.WARN, String.Format(message,args), Thread.CurrentThread.ManagedThreadId);
        }

        /*-----------------------------Info---------------------------------------------*/
        public void Info(String message)
        {
            Log(LogConstants.INFO_LEVEL, LogConstants.INFO, message, Thread.CurrentThread.ManagedThreadId);
        }
        public void InfoFormat(String message, params object[] args)
        {
            Log(LogConstants.INFO_LEVEL, LogConstants.INFO, String.Format(message,args), Thread.CurrentThread.ManagedThreadId);
        }

        /*-----------------------------Debug---------------------------------------------*/
        public void Debug(String message)
        {
            Log(LogConstants.DEBUG_LEVEL, LogConstants.DEBUG, message, Thread.CurrentThread.ManagedThreadId);
        }
        public void DebugFormat(String message, params object[] args)
        {
            Log(LogConstants.DEBUG_LEVEL, LogConstants.DEBUG, String.Format(message,args), Thread.CurrentThread.ManagedThreadId);
        }

        /*-----------------------------FINE---------------------------------------------*/
        public void Fine(String message)
        {
            // Fine and FineFormat are not declared in IAgentLogger, so only code holding an
            // AgentLog can call them.
            Log(LogConstants.FINE_LEVEL, LogConstants.FINE, message, Thread.CurrentThread.ManagedThreadId);
        }
        public void FineFormat(String message, params object[] args)
        {
            Log(LogConstants.FINE_LEVEL, LogConstants.FINE, String.Format(message,args), Thread.CurrentThread.ManagedThreadId);
        }

        public bool IsLogThreadAlive
        {
            // Always throws, so this property cannot be read through AgentLog.
            get { throw new NotSupportedException(); }
        }
    }
}
