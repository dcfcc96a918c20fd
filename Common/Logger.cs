using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace MixingConsole.Common
{
    /// <summary>
    /// Application logger (singleton).
    /// Writes one line per call (timestamp, level, thread id, message, exception) to a daily
    /// log file in the "Log" folder beside the program. Thread-safe; a failure to write is
    /// swallowed so logging never throws into the caller.
    /// </summary>
    public class Logger
    {
        #region Constants

        /// <summary>
        /// Name of the log folder created beside the program.
        /// </summary>
        private const string LOG_FOLDER_NAME = "Log";

        /// <summary>
        /// Log file name prefix; the date (yyyyMMdd) and the extension follow it.
        /// </summary>
        private const string LOG_FILE_PREFIX = "MixingConsole_";

        /// <summary>
        /// Log file extension.
        /// </summary>
        private const string LOG_FILE_EXTENSION = ".log";

        /// <summary>
        /// Level label of the operation log (user operations).
        /// </summary>
        private const string LEVEL_OPE = "OPE";

        #endregion

        #region Static members

        /// <summary>
        /// The single instance.
        /// </summary>
        private static readonly Logger poInstance = new Logger();

        /// <summary>
        /// Nesting counter of StartProhibition/EndProhibition. Logging is suspended while it is
        /// greater than zero.
        /// </summary>
        private static int piProhibitionCount = 0;

        #endregion

        #region Instance members

        /// <summary>
        /// Serialises file access between threads.
        /// </summary>
        private readonly object poLock = new object();

        /// <summary>
        /// Writer of the current log file (null until the first write, or after an error).
        /// </summary>
        private StreamWriter poWriter = null;

        /// <summary>
        /// Date of the file poWriter writes to; a new file is opened when the date changes.
        /// </summary>
        private DateTime pdtWriterDate = DateTime.MinValue;

        /// <summary>
        /// Folder the log files are written to (resolved on first use).
        /// </summary>
        private string psLogFolder = null;

        #endregion

        #region Construction

        /// <summary>
        /// Private constructor: use GetInstance().
        /// </summary>
        private Logger()
        {
        }

        /// <summary>
        /// Returns the single logger instance.
        /// </summary>
        /// <returns>The logger</returns>
        public static Logger GetInstance()
        {
            return poInstance;
        }

        #endregion

        #region Prohibition (suspend / resume)

        /// <summary>
        /// Suspends logging until the matching EndProhibition (calls may be nested).
        /// Error and Fatal messages are still written, so a failure during a suspended bulk
        /// operation is not lost.
        /// </summary>
        public static void StartProhibition()
        {
            Interlocked.Increment(ref piProhibitionCount);
        }

        /// <summary>
        /// Resumes logging suspended by StartProhibition. An unmatched call is ignored.
        /// </summary>
        public static void EndProhibition()
        {
            int iCurrent;
            int iNext;
            do
            {
                iCurrent = piProhibitionCount;
                iNext = (iCurrent > 0) ? iCurrent - 1 : 0;
            }
            while (Interlocked.CompareExchange(ref piProhibitionCount, iNext, iCurrent) != iCurrent);
        }

        /// <summary>
        /// True while logging is suspended.
        /// </summary>
        private static bool IsProhibited
        {
            get { return Thread.VolatileRead(ref piProhibitionCount) > 0; }
        }

        #endregion

        #region Log output

        /// <summary>
        /// Writes a debug message.
        /// </summary>
        /// <param name="msg">Message (any object; ToString() is written)</param>
        public void Debug(object msg)
        {
            this.Write("DEBUG", msg, null, false);
        }

        /// <summary>
        /// Writes a debug message with an exception.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="ex">Exception</param>
        public void Debug(object msg, Exception ex)
        {
            this.Write("DEBUG", msg, ex, false);
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="msg">Message</param>
        public void Info(object msg)
        {
            this.Write("INFO", msg, null, false);
        }

        /// <summary>
        /// Writes an information message with an exception.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="ex">Exception</param>
        public void Info(object msg, Exception ex)
        {
            this.Write("INFO", msg, ex, false);
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="msg">Message</param>
        public void Warn(object msg)
        {
            this.Write("WARN", msg, null, false);
        }

        /// <summary>
        /// Writes a warning message with an exception.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="ex">Exception</param>
        public void Warn(object msg, Exception ex)
        {
            this.Write("WARN", msg, ex, false);
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="msg">Message (a string, an Exception or any other object)</param>
        public void Error(object msg)
        {
            this.Write("ERROR", msg, null, true);
        }

        /// <summary>
        /// Writes an error message with an exception.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="ex">Exception</param>
        public void Error(object msg, Exception ex)
        {
            this.Write("ERROR", msg, ex, true);
        }

        /// <summary>
        /// Writes a fatal error message.
        /// </summary>
        /// <param name="msg">Message</param>
        public void Fatal(object msg)
        {
            this.Write("FATAL", msg, null, true);
        }

        /// <summary>
        /// Writes a fatal error message with an exception.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="ex">Exception</param>
        public void Fatal(object msg, Exception ex)
        {
            this.Write("FATAL", msg, ex, true);
        }

        /// <summary>
        /// Writes an operation log entry (an operation done by the user, e.g. a file export).
        /// </summary>
        /// <param name="msg">Description of the operation</param>
        public void Ope(string msg)
        {
            this.Write(LEVEL_OPE, msg, null, false);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Formats one entry and appends it to the log file. Never throws.
        /// </summary>
        /// <param name="sLevel">Level label</param>
        /// <param name="msg">Message object</param>
        /// <param name="ex">Exception, or null</param>
        /// <param name="bIgnoreProhibition">True to write even while logging is suspended</param>
        private void Write(string sLevel, object msg, Exception ex, bool bIgnoreProhibition)
        {
            if (!bIgnoreProhibition && IsProhibited)
            {
                return;
            }

            try
            {
                DateTime dtNow = DateTime.Now;
                string sLine = FormatLine(dtNow, sLevel, msg, ex);

                lock (this.poLock)
                {
                    StreamWriter oWriter = this.GetWriter(dtNow);
                    if (oWriter == null)
                    {
                        return;
                    }
                    try
                    {
                        oWriter.WriteLine(sLine);
                        oWriter.Flush();
                    }
                    catch (Exception)
                    {
                        // Drop the writer; the next call tries to reopen the file.
                        this.CloseWriter();
                    }
                }
            }
            catch (Exception)
            {
                // Logging must never disturb the caller.
            }
        }

        /// <summary>
        /// Builds the text of one entry: "yyyy/MM/dd HH:mm:ss.fff [LEVEL] [T:id] message",
        /// followed by the exception (type, message and stack trace) on the next lines.
        /// </summary>
        private static string FormatLine(DateTime dtNow, string sLevel, object msg, Exception ex)
        {
            StringBuilder oSb = new StringBuilder(128);
            oSb.Append(dtNow.ToString("yyyy/MM/dd HH:mm:ss.fff"));
            oSb.Append(" [").Append(sLevel.PadRight(5)).Append("]");
            oSb.Append(" [T:").Append(Thread.CurrentThread.ManagedThreadId.ToString()).Append("] ");
            oSb.Append(MessageToString(msg));
            if (ex != null)
            {
                oSb.Append(Environment.NewLine);
                oSb.Append(ExceptionToString(ex));
            }
            return oSb.ToString();
        }

        /// <summary>
        /// Converts the message object to text (null gives "(null)").
        /// </summary>
        private static string MessageToString(object msg)
        {
            if (msg == null)
            {
                return "(null)";
            }
            Exception oEx = msg as Exception;
            if (oEx != null)
            {
                return ExceptionToString(oEx);
            }
            try
            {
                string sText = msg.ToString();
                return (sText == null) ? "(null)" : sText;
            }
            catch (Exception e)
            {
                return string.Format("({0}.ToString() failed: {1})", msg.GetType().FullName, e.Message);
            }
        }

        /// <summary>
        /// Converts an exception (with its inner exceptions and stack trace) to text.
        /// </summary>
        private static string ExceptionToString(Exception ex)
        {
            try
            {
                return ex.ToString();
            }
            catch (Exception)
            {
                return ex.GetType().FullName + ": " + ex.Message;
            }
        }

        /// <summary>
        /// Returns the writer for the file of the given date, opening it if needed.
        /// Returns null if no log file can be opened. Call inside poLock.
        /// </summary>
        private StreamWriter GetWriter(DateTime dtNow)
        {
            if (this.poWriter != null && this.pdtWriterDate == dtNow.Date)
            {
                return this.poWriter;
            }

            this.CloseWriter();

            foreach (string sFolder in this.GetCandidateFolders())
            {
                try
                {
                    Directory.CreateDirectory(sFolder);
                    string sPath = Path.Combine(sFolder, LOG_FILE_PREFIX + dtNow.ToString("yyyyMMdd") + LOG_FILE_EXTENSION);
                    FileStream oStream = new FileStream(sPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    this.poWriter = new StreamWriter(oStream, new UTF8Encoding(false));
                    this.pdtWriterDate = dtNow.Date;
                    this.psLogFolder = sFolder;
                    return this.poWriter;
                }
                catch (Exception)
                {
                    // Try the next folder.
                }
            }
            return null;
        }

        /// <summary>
        /// Folders to try for the log file: the folder used last, the "Log" folder beside the
        /// program, and (if that one is not writable) a "Log" folder in the user's local
        /// application data.
        /// </summary>
        private string[] GetCandidateFolders()
        {
            string sBeside = null;
            try
            {
                string sProgramDir = Path.GetDirectoryName(typeof(Logger).Assembly.Location);
                if (!string.IsNullOrEmpty(sProgramDir))
                {
                    sBeside = Path.Combine(sProgramDir, LOG_FOLDER_NAME);
                }
            }
            catch (Exception)
            {
                sBeside = null;
            }

            string sUser = null;
            try
            {
                sUser = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MixingConsole"), LOG_FOLDER_NAME);
            }
            catch (Exception)
            {
                sUser = null;
            }

            List<string> oList = new List<string>();
            if (this.psLogFolder != null)
            {
                oList.Add(this.psLogFolder);
            }
            if (sBeside != null && !oList.Contains(sBeside))
            {
                oList.Add(sBeside);
            }
            if (sUser != null && !oList.Contains(sUser))
            {
                oList.Add(sUser);
            }
            return oList.ToArray();
        }

        /// <summary>
        /// Closes the current writer, ignoring errors. Call inside poLock.
        /// </summary>
        private void CloseWriter()
        {
            if (this.poWriter != null)
            {
                try
                {
                    this.poWriter.Dispose();
                }
                catch (Exception)
                {
                    // ignore
                }
                this.poWriter = null;
            }
            this.pdtWriterDate = DateTime.MinValue;
        }

        #endregion
    }
}
