/*
 * Writes queued log messages to a UTF-8 text file and rolls to a numbered file once the current
 * one reaches 10 MB. The constructor places the file in a Logs folder under the common application
 * data directory and opens it. It then deletes files in that folder last accessed more than two
 * months ago. The base class calls log on its dispatch thread for each message, and OnShutdown and
 * Dispose close the writer.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Logger
{
    public class BasicFileLogEventHandler : LoggerEventHandler
    {
        private const long ONE_MB = 1048576L;
        /// <summary>
        /// 10,485,760 bytes, the size at which log switches to a new file.
        /// </summary>
        private const long TEN_MB = 10 * ONE_MB;
        string filename = string.Empty;
        StreamWriter stream;
        string actualFilePath = string.Empty;
        /// <summary>
        /// Suffix of the next rolled file; it starts at 1 and grows by one per roll.
        /// </summary>
        int filenameIncrementer = 1;
        string dirPath = string.Empty;
        /// <summary>
        /// Auto-property that is still false while the constructor body runs, so the first file is
        /// always opened with FileMode.Create and truncated. It affects only files opened by
        /// CreateNewStream.
        /// </summary>
        public bool CanAppend { get; set; }

        public BasicFileLogEventHandler(string filename)
        {
            try
            {
                if (filename != null)
                {
                    // Both branches build the same directory and full path.
                    if (filename == "AgentUpgrader.log")
                    {
                        dirPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\CaldeNex\\Logs";
                        if (!Directory.Exists(dirPath))
                            Directory.CreateDirectory(dirPath);

                        filename = dirPath + "\\" + filename;
                    }
                    else
                    {
                        dirPath =  Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\CaldeNex\\Logs";
                        if (!Directory.Exists(dirPath))
                            Directory.CreateDirectory(dirPath);
                        filename =  dirPath + "\\" +filename;
                    }
                    this.filename =  filename;
                    this.actualFilePath = filename;
                    FileMode fileMode =  FileMode.Create;
                    if (this.CanAppend)
                    {
                        fileMode =  FileMode.Append;
                    }
                    // FileShare.Read lets other readers open the log while it is being written.
                    FileStream astream =  new FileStream(filename, fileMode, FileAccess.Write, FileShare.Read);
                    this.stream =  new StreamWriter(astream, Encoding.UTF8);


                    //Deleting the older files created by us
                    string[] fileNames = Directory.GetFiles(dirPath);
                    FileInfo logInfo;
                    foreach (string logFileName in fileNames)
                    {
                        logInfo = new FileInfo(logFileName);
                        // Compares last access time, not write time, and checks every file in the
                        // folder.
                        if (logInfo.LastAccessTime <  DateTime.Now.AddMonths(-2))
                        {
                            logInfo.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The writer is closed before the exception goes on to the caller, so a failure
                // during cleanup doesn't leave the log open.
                if (this.stream != null)
                {
                    this.stream.Close();
                }
                throw ex;
            }
        }

        protected override void log(LoggerMessage message)
        {
            try
            {
                // A null stream means a roll failed or shutdown has run; such messages are
                // dropped.
                if (this.stream == null)
                {
                    return;
                }
                StringBuilder builder = new StringBuilder();
                // Example: level 3 with description INFO gives "<time> - [3:INFO]  - text"
                // followed by CRLF. The tag and thread id are not written.
                builder.AppendFormat("{0} - [{1}:{2}]  - {3}\r\n", message.time, message.level, message.level_desc, message.message);

                // The size is read from disk before each write, and the Flush after every write
                // keeps it current. The file can pass 10 MB by one message before it rolls.
                FileInfo fileInfo = new FileInfo(filename);

                //log file size should not exceed 10 MB
                if (fileInfo.Length >= TEN_MB)
                {
                    CreateNewStream();
                }
                this.stream.Write(builder.ToString());
                this.stream.Flush();

            }
            catch(Exception msgEx)
            {
                // This runs on the background dispatch thread, so the failure goes to the console
                // and logging goes on.
                Console.WriteLine(msgEx.Message);
            }
        }

        private void CreateNewStream()
        {
            try
            {
                stream.Flush();
                stream.Close();
                stream = null;

                string fileNameOnly = Path.GetFileNameWithoutExtension(actualFilePath);
                // Names come from the first file, not the current one: DeskApp.log rolls to
                // DeskApp_1.log, then DeskApp_2.log, never DeskApp_1_1.log.
                string fileNameIncr = fileNameOnly + "_" + filenameIncrementer++;
                string finalFile = fileNameIncr + Path.GetExtension(actualFilePath);
                string finalFileName = dirPath + Path.DirectorySeparatorChar + finalFile;
                // filename now points at the new file, so the next size check measures it.
                filename = finalFileName;
                // If opening fails, the exception is swallowed and stream stays null, so log drops
                // later messages.
                stream = new StreamWriter(new FileStream(finalFileName, CanAppend ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read), Encoding.UTF8);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by the dispatch thread after it drains the queue, so no write follows the close.
        /// </summary>
        protected override void OnShutdown()
        {
            if (stream != null)
            {
                stream.Flush();
                stream.Close();
                stream = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base class first lets the dispatch thread write what is queued; OnShutdown then
            // closes the stream.
            base.Dispose(disposing);
            // Normally OnShutdown has already set stream to null by now; this closes it if it has
            // not.
            if (disposing)
            {
                if (stream != null)
                {
                    stream.Flush();
                    stream.Close();
                    stream = null;
                }
            }
        }




    }
}
