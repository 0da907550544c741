/*
 * Appends timestamped Error, Warning and Debug entries to one text file, shared by the whole
 * process through static state. Write and WriteException both take mLock, run CheckFilePathAndSize
 * to create the folder and trim an oversized file, then add the GetLogEntryPrompt header before
 * appending. The file location is LoggerFolder plus LoggerFileName and can be changed at any time
 * through the setters. When Write fails, it tries to log the exception and then shows the entry in
 * a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SqlClient;

using BELNETEC.DataAccess;

namespace BELNETEC.Utilities
{
	public class Logger
    {
        //
        // Logger configuration
        //
        public const string LOG_FILE_NAME = "BELNETEC.LORVORIX.txt";        
        #region Private members

        /// <summary>
        /// Size cap in megabytes, used by CheckFilePathAndSize; SetLogFileMaxSizeMB changes it.
        /// </summary>
        private static int mLogFileMaxSizeMB = 2;
        private static object mLock = new object();

        private static string mAppVersion;

        #endregion



        #region Public Properties

        private static string mLoggerFolder;
        public static string LoggerFolder
        {
            get
            {
               // While unset, the folder is read from AppDataFolderUtils on every access.
               return mLoggerFolder ?? AppDataFolderUtils.GetAppDataPathCP();
            }
            set { mLoggerFolder = value; }
        }
        public static string LoggerFileName { get; set; } = LOG_FILE_NAME;
        public static string LoggerFileFullPath
        {
            get { return LoggerFolder + @"\" + Logger.LoggerFileName; }
        }
        #endregion

        #region Public Methods         

        public static bool SetLogFileMaxSizeMB(int sizeMB)
        {
            // Accepts 1 to 100 inclusive; a rejected value is logged with a stack trace and the
            // previous cap stays in force.
            if (sizeMB < 1 || sizeMB > 100)
            {
                WriteError("Log size must be between 1 and 10MB", true);
                return false;
            }
            mLogFileMaxSizeMB = sizeMB;

            return true;
        }


        #region Logging Methods


        public static void WriteError(string message, bool addStackTrace)
        {
            Write(message, LogEntryType.Error, addStackTrace);
        }

        public static void WriteWarning(string message, bool addStackTrace)
        {
            Write(message, LogEntryType.Warning, addStackTrace);
        }

        public static void WriteDebug(string message, bool addStackTrace)
        {
            Write(message, LogEntryType.Debug, addStackTrace);
        }


        /// <summary>
        /// These overloads never add a stack trace.
        /// </summary>
        public static void WriteError(string message)
        {
            Write(message, LogEntryType.Error, false);
        }

        public static void WriteWarning(string message)
        {
            Write(message, LogEntryType.Warning, false);
        }

        public static void WriteDebug(string message)
        {
            Write(message, LogEntryType.Debug, false);
        }

        public static void WriteError(Exception ex)
        {
            // A null exception writes nothing, because WriteException returns early.
            WriteException(null, ex);
        }
        public static void WriteError(string message, Exception ex)
        {
            WriteException(message, ex);
        }
        public static bool ExportLogFile(string targetFile)
        {
            try
            {
                // Overwrites targetFile if it already exists; any failure is logged and reported
                // as false.
                File.Copy(LoggerFileFullPath, targetFile, true);
                return true;
            }
            catch (Exception ex)
            {
                WriteError(ex);
                return false;
            }
        }
        public static bool LogFileExists()
        {
            return File.Exists(LoggerFileFullPath);
        }
        #endregion

        #endregion

        #region Private Methods

        private static void CheckFilePathAndSize()
        {
            // does file exist?
            if (!Directory.Exists(LoggerFolder))
            {
                Directory.CreateDirectory(LoggerFolder);
            }

            if (File.Exists(LoggerFileFullPath))
            {
                // has file reached max size?
                FileInfo logFileInfo = new FileInfo(LoggerFileFullPath);
                // For example, the default of 2 gives 2,097,152 bytes.
                int maxLength = 1024 * 1024 * mLogFileMaxSizeMB;
                if (logFileInfo.Length > maxLength)
                {
                    string logContent = File.ReadAllText(LoggerFileFullPath);
                    // Drops about the first fifth of the file, cutting at the first newline at or
                    // after 20% of the length so only whole lines remain; for a 3,000,000-byte
                    // file the search starts at index 600,000. If no newline is found, IndexOf
                    // gives -1 and the whole text is written back unchanged.
                    File.WriteAllText(LoggerFileFullPath, logContent.Substring(logContent.IndexOf("\n", (int)(logFileInfo.Length * 0.2)) + 1));
                }
            }
        }

        private static string GetLogEntryPrompt()
        {
            CheckAppVersion();

            // Gives a header such as "[yyyy-MM-dd HH:mm:ss v1.2.3]", using local time and the
            // major.minor.build file version.
            return "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " v" + mAppVersion + "]";
        }

        private static void Write(string message
            , LogEntryType logEntryType
            , bool addStackTrace)
        {
            // C# locks are reentrant, so the WriteError call in the catch block can take mLock
            // again on this thread without deadlock.
            lock (mLock)
            {
                try
                {
                    CheckFilePathAndSize();
                    switch (logEntryType)
                    {
                        case LogEntryType.Error:
                            message = "[Error]\t" + message;
                            break;
                        case LogEntryType.Warning:
                            message = "[Warning]\t" + message;
                            break;
                        case LogEntryType.Debug:
                        // Any value that is not Error or Warning is labelled Debug.
                        default:
                            message = "[Debug]\t" + message;
                            break;
                    }

                    // add entry prompt
                    message = "\r\n" + GetLogEntryPrompt() + "\t" + message;

                    // add stack trace
                    if (addStackTrace)
                    {
                        string stackTrace = Environment.StackTrace.ToString();
                        // Keeps the text after the fourth newline, removing the first four lines
                        // of the trace.
                        message += "\r\n" + stackTrace.Substring(stackTrace.IndexOf("\n", stackTrace.IndexOf("\n", stackTrace.IndexOf("\n", stackTrace.IndexOf("\n") + 1) + 1) + 1) + 1);
                    }

                    File.AppendAllText(LoggerFileFullPath, message);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // This goes through WriteException, which has no try/catch, so a second
                        // file failure ends up in the empty catch below.
                        WriteError(ex);
                    }
                    catch (Exception)
                    {
                        // the log file cannot be written; the message box below still shows the entry
                    }
                    // show message data in Message Box

                    MessageBox.Show(message, "Erro na escrita do ficheiro de log"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error
                        , MessageBoxDefaultButton.Button1);
                }
            }
        }


        private static void CheckAppVersion()
        {
            // Reads the version once per process and caches it in mAppVersion.
            if (string.IsNullOrEmpty(mAppVersion))
            {
                // GetEntryAssembly can return null, for example when the code is hosted by
                // unmanaged code, so the executing assembly is used instead.
                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly();
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(myAssembly.Location);
                mAppVersion = fvi.FileMajorPart.ToString() + "." + fvi.FileMinorPart.ToString() + "." + fvi.FileBuildPart.ToString();
            }
        }

        private static void WriteException(string msg, Exception e)
        {
            if (e == null)
            {
                return;
            }

            //
            // Synchronize all operations to avoid having interweaved messages in the log file
            //
            lock (mLock)
            {
                // Unlike Write, file errors here are not caught and propagate to the caller.
                CheckFilePathAndSize();

                string logMsg = "[Error]\t Exception";
                if (!string.IsNullOrEmpty(msg))
                {
                    logMsg += " - " + msg;
                }

                // add entry prompt
                logMsg = "\r\n" + GetLogEntryPrompt() + "\t" + logMsg;

                // Exception.ToString includes the type, message, any inner exceptions and the
                // stack trace.
                logMsg += "\r\n" + e.ToString();

                File.AppendAllText(LoggerFileFullPath, logMsg);
            }
        }
        #endregion
    }
}
