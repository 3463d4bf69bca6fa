/*
 * Tests of the logging library through the real log directory under common application data and
 * the shared registry key. Most tests write through an AgentLog or a handler, then wait through
 * StandIn.WaitFor until a marker line is in the file, since lines reach the file on a dispatch
 * thread. Two tests read private handler fields by reflection to see the queue and the dispatch
 * thread. The tests cover level filtering, the registry level, rollover at ten megabytes, a
 * shutdown racing the dispatcher, flushing on Dispose, a failed write, and the mapping of level
 * names.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Logger;
using Microsoft.Win32;
using Xunit;

namespace CaldeNex.Tests
{
    public class LoggerTests
    {
        static readonly string LogDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/CaldeNex/Logs";

        static string Read(string name)
        {
            // FileShare.ReadWrite lets the read succeed while the logger still has the file open
            // for writing.
            using (FileStream stream = new FileStream(Path.Combine(LogDir, name), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>
        /// Each write delegate ends with a "last line" entry; waiting for it means every earlier
        /// line is in the file too. lastFile names a different file to wait on, for the rollover
        /// test.
        /// </summary>
        static string WriteAndRead(string name, int levels, Action<AgentLog> write, string lastFile = null)
        {
            AgentLog log = new AgentLog(6, name);
            log.LogEnabled = true;
            log.UpdateLogLevel(levels);
            write(log);
            log.Shutdown();
            string text = "";
            // The assignment inside the condition keeps the text of the read that passed.
            StandIn.WaitFor(() => File.Exists(Path.Combine(LogDir, lastFile ?? name)) && (text = Read(lastFile ?? name)).Contains("last line"));
            return text;
        }

        [Fact]
        public void LevelledLinesReachTheFileUpToTheLimit()
        {
            string text = WriteAndRead("levels-test.log", 4, log =>
            {
                log.Error("an error");
                log.Debug("a debug line");
                log.Info("last line");
            });
            // At limit 4 the Error line arrives with its "[1:ERROR]" prefix and the Debug line is
            // dropped.
            Assert.Contains("[1:ERROR]  - an error", text);
            Assert.DoesNotContain("a debug line", text);
        }

        [Fact]
        public void TheRegistryLogLevelFiltersEachHandler()
        {
            RegistryKey general = DesktopNotifier.GeneralUtil.getInstance().RkeyGeneral;
            // The registry value 1 is set while the log is built with level 6, so the test shows
            // the registry value is the one applied.
            general.SetValue("loglevel", 1, RegistryValueKind.DWord);
            try
            {
                string text = WriteAndRead("registry-test.log", 6, log =>
                {
                    log.Error("an error");
                    log.Warn("a warning");
                    // CriticalError is the marker because Warn no longer passes at level 1.
                    log.CriticalError("last line");
                });
                Assert.Contains("an error", text);
                Assert.DoesNotContain("a warning", text);
            }
            finally
            {
                // Removing the value in finally keeps the lowered level from leaking into other
                // tests.
                general.DeleteValue("loglevel");
            }
        }

        [Fact]
        public void TheFileRollsOverAtTenMegabytes()
        {
            // Deleting the rolled file first keeps a file from an earlier run from satisfying the
            // wait.
            File.Delete(Path.Combine(LogDir, "roll-test_1.log"));
            string megabyte = new string('x', 1024 * 1024);
            string rolled = WriteAndRead("roll-test.log", 6, log =>
            {
                for (int i = 0; i < 10; i++)
                {
                    log.Info(megabyte);
                }
                log.Info("last line");
            }, "roll-test_1.log");
            // Ten 1 MiB lines fill the first file to 10 MiB, so the marker lands in
            // roll-test_1.log, which holds none of the large lines.
            Assert.True(new FileInfo(Path.Combine(LogDir, "roll-test.log")).Length >= 10 * 1024 * 1024);
            Assert.DoesNotContain(megabyte, rolled);
        }

        static object HandlerField(LoggerEventHandler handler, string name)
        {
            // The fields are found by name, so renaming "q" or "dispatch" in the handler breaks
            // these tests.
            return typeof(LoggerEventHandler).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(handler);
        }

        /// <summary>
        /// Holds the dispatch thread inside log until Go is set.
        /// </summary>
        class GatedHandler : LoggerEventHandler
        {
            public readonly ManualResetEvent InLog = new ManualResetEvent(false);
            public readonly ManualResetEvent Go = new ManualResetEvent(false);
            public readonly ManualResetEvent ShutDown = new ManualResetEvent(false);
            public Thread Dispatcher;

            protected override void log(LoggerMessage message)
            {
                // Recording the thread lets the test watch the dispatcher's state.
                Dispatcher = Thread.CurrentThread;
                InLog.Set();
                Go.WaitOne();
            }

            protected override void OnShutdown()
            {
                ShutDown.Set();
            }
        }

        [Fact]
        public void AShutdownJustBeforeTheDispatcherWaitsStillEndsIt()
        {
            GatedHandler handler = new GatedHandler();
            object queue = HandlerField(handler, "q");
            handler.Log("test", 3, "INFO", "a line", 1);
            Assert.True(handler.InLog.WaitOne(5000));
            lock (queue)
            {
                // The drained dispatcher finds the queue empty and stops at the lock, short of its wait.
                handler.Go.Set();
                Thread.Sleep(200);
                // C# locks are re-entrant, so Shutdown can take the same queue lock on this thread
                // while the dispatcher stays blocked on it.
                StandIn.WaitFor(() => (handler.Dispatcher.ThreadState & ThreadState.WaitSleepJoin) != 0);
                handler.Shutdown();
            }
            // After the lock is released, the dispatcher must still see the shutdown and call
            // OnShutdown within five seconds.
            Assert.True(handler.ShutDown.WaitOne(5000));
        }

        [Fact]
        public void DisposeWritesEveryQueuedLineFirst()
        {
            BasicFileLogEventHandler handler = new BasicFileLogEventHandler("dispose-test.log");
            for (int i = 0; i < 5000; i++)
            {
                handler.Log("test", 3, "INFO", "line " + i, 1);
            }
            handler.Dispose();
            // The file is read straight after Dispose with no wait, so Dispose itself must write
            // all 5000 queued lines.
            Assert.Contains("line 4999", Read("dispose-test.log"));
        }

        [Fact]
        public void AFailedWriteDoesNotHoldTheDispatcher()
        {
            BasicFileLogEventHandler handler = new BasicFileLogEventHandler("deleted-test.log");
            // The file is deleted after the handler is created, so the write of the next line
            // fails.
            File.Delete(Path.Combine(LogDir, "deleted-test.log"));
            handler.Log("test", 3, "INFO", "a line", 1);
            handler.Shutdown();
            // The dispatch field going back to null shows the dispatch thread ended despite the
            // failure.
            StandIn.WaitFor(() => HandlerField(handler, "dispatch") == null);
        }

        [Fact]
        public void LinesLoggedThroughAgentLoggerReachTheDeskAppLog()
        {
            // The Guid makes the marker unique to this run, so an older DeskApp.log cannot satisfy
            // the wait.
            string marker = "agent logger line " + Guid.NewGuid();
            AgentLogger.Instance.Log.Info(marker);
            StandIn.WaitFor(() => Read("DeskApp.log").Contains(marker));
        }

        [Fact]
        public void LevelNamesMapToIndexes()
        {
            Assert.Equal(0, CustomAgentLogger.GetLogLevel("CRITICAL"));
            Assert.Equal(2, CustomAgentLogger.GetLogLevel("WARNING"));
            Assert.Equal(5, CustomAgentLogger.GetLogLevel("FINE"));
            Assert.Equal(6, CustomAgentLogger.GetLogLevel("OFF"));
            // WARN maps to 3, not to 2 like WARNING, and null falls back to the same 3.
            Assert.Equal(3, CustomAgentLogger.GetLogLevel("WARN"));
            Assert.Equal(3, CustomAgentLogger.GetLogLevel(null));
        }
    }
}
