/*
 * Decouples callers from writing through a producer-consumer queue. Log runs on the caller's
 * thread, filters by the level read from the registry at construction, enqueues a message and
 * pulses the queue. A background thread started by the constructor drains the queue into the
 * subclass's log. Shutdown clears alive and pulses; the thread then writes what is left and calls
 * OnShutdown. Dispose waits for that thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using Microsoft.Win32;

namespace Logger
{
    public abstract class LoggerEventHandler : IDisposable
    {
        private bool alive = false;
        private Queue q;
        private Thread dispatch = null;
        protected string[] logLevelDescriptors = null;
        private bool dispose = false;
        /// <summary>
        /// Read once per handler, so later registry changes do not affect this handler.
        /// </summary>
        private int logLevelFromRegistry;

        public LoggerEventHandler()
        {
            // Synchronized wrapper so Enqueue and Dequeue on different threads don't corrupt the
            // queue; 1000 is only the initial capacity.
            q = Queue.Synchronized(new Queue(1000));
            logLevelFromRegistry = AgentLoggerBootStrapper.GetLogLevel();
            // Runs inside the base constructor, before a subclass constructor body, so the
            // dispatch thread starts first and waits on the empty queue.
            Start();
        }

        public void Start()
        {
            if (alive)
            {
                return;
            }
            alive = true;

            dispatch = new Thread(new ThreadStart(DispatchMessages));
            dispatch.IsBackground = true;
            dispatch.Start();
        }

        public void Shutdown()
        {
            if (!alive)
            {
                return;
            }
            alive = false;

            // PulseAll needs the monitor held; it wakes the dispatch thread so it sees alive as
            // false.
            Monitor.Enter(q);
            Monitor.PulseAll(q);
            Monitor.Exit(q);
        }

        public void Abort()
        {
            if (!alive)
            {
                return;
            }
            // The abort stops the dispatch thread at once, so queued messages are not written and
            // OnShutdown does not run.
            alive = false;
            dispatch.Abort();
        }

        protected abstract void log(LoggerMessage message);
        protected abstract void OnShutdown();

        protected void DispatchMessages()
        {
            while (alive)
            {
                // alive is checked per message, so after Shutdown this loop exits and the drain
                // below writes the rest.
                while (q.Count != 0 && alive)
                {
                    log((LoggerMessage)q.Dequeue());
                }
                // The count and alive are checked again while holding the lock, so a Log or a
                // Shutdown that pulsed just before the wait is not missed.
                if (alive && q.Count == 0)
                {
                    Monitor.Enter(q);
                    if (alive && q.Count == 0)
                    {
                        Monitor.Wait(q);
                    }
                    Monitor.Exit(q);
                }
            }
            while (q.Count != 0)
            {
                log((LoggerMessage)q.Dequeue());
            }
            this.OnShutdown();
            // Cleared so a later Dispose finds no thread and does not join.
            dispatch = null;
        }

        public void Log(string tag, int level, string level_desc, string message, int threadId)
        {
            if (!alive)
            {
                return;
            }
            // Example: a registry loglevel of 3 drops levels 4 to 6. The default of 7 from a
            // failed registry read lets levels 0 to 7 through.
            if (level != 7 && logLevelFromRegistry < level)
            {
                return;
            }
            LoggerMessage loggerMessage = new LoggerMessage();
            loggerMessage.message = message;
            loggerMessage.tag = tag;
            loggerMessage.level = level;
            loggerMessage.level_desc = level_desc;
            // The time is set when Log is called, not when the message is written.
            loggerMessage.time = DateTime.Now.ToString("MMM-dd-yyyy HH:mm:ss");
            loggerMessage.threadId = threadId;
            this.q.Enqueue(loggerMessage);

            Monitor.Enter(q);
            Monitor.PulseAll(q);
            Monitor.Exit(q);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.dispose)
            {
                // The queue is set to null only after the thread has drained it and called
                // OnShutdown.
                Thread thread = this.dispatch;
                if ((disposing && thread != null))
                {
                    this.Shutdown();
                    thread.Join();
                    if (this.q != null)
                    {
                        this.q.Clear();
                        this.q = null;
                    }
                }
                this.dispose = true;
            }
        }
    }
}
