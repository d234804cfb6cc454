using System;
using System.IO;
using System.Windows.Forms;

namespace Calranex.Utility
{
    /// <summary>
    /// The run's log: one file per run in a Logs folder beside the exe, echoed to the console and,
    /// for lines meant for it, to the progress box attached by the page that runs the sync.
    /// Log is called from worker threads, so the file is written under a lock and the box is
    /// updated through BeginInvoke.
    /// </summary>
    public static class Logger
    {
        private static readonly object _lock = new object();
        private static StreamWriter _writer;
        private static RichTextBox _progressBox;

        public static bool DebugMode { get; set; }
        public static bool SuppressPopups { get; set; }
        public static long ErrorCount { get; private set; }
        public static long WarningCount { get; private set; }
        public static DateTime LoggingStartTime { get; private set; }
        /// <summary>The open log file's path; empty when logging is stopped.</summary>
        public static string CurrentLogFileName { get; private set; } = "";
        /// <summary>The path of the last log file opened, kept after StopLogging.</summary>
        public static string MostRecentLogFileName { get; private set; } = "";
        public static string ApplicationName { get; private set; } = "";

        private static string LogFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"); }
        }

        /// <summary>
        /// Opens a new log file named after the application and the start time; false when it
        /// cannot be created (lines then go to the console only).
        /// </summary>
        public static bool StartLogging(string pApplicationName)
        {
            StopLogging();
            lock (_lock)
            {
                ApplicationName = pApplicationName;
                LoggingStartTime = DateTime.Now;
                ErrorCount = 0;
                WarningCount = 0;
                try
                {
                    Directory.CreateDirectory(LogFolder);
                    string fileName = Path.Combine(LogFolder, pApplicationName + "_" + LoggingStartTime.ToString("yyyy-MM-dd_HH-mm-ss-fff") + ".log");
                    _writer = new StreamWriter(fileName, true);
                    CurrentLogFileName = fileName;
                    MostRecentLogFileName = fileName;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Logger could not open a log file:" + ex.Message);
                    return false;
                }
            }
            Log("Logging started for " + pApplicationName + " version " + System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version, true, true, false, false, false, false, false);
            return true;
        }

        public static void Log(string pText)
        {
            Log(pText, true, true, false, false, false, false, false);
        }

        public static void Log(string pText, bool pDebug)
        {
            Log(pText, true, true, false, pDebug, false, false, false);
        }

        /// <summary>
        /// Writes a line to the log file and the console.
        /// </summary>
        /// <param name="pText">The line; "(error)" and "(warning)" at its start raise ErrorCount and WarningCount.</param>
        /// <param name="pAddTimeStamp">Prefix the line with date and time (false on continuation lines and dumps).</param>
        /// <param name="pShowInProgressBox">Also show the line in the attached progress box.</param>
        /// <param name="pReserved">No caller sets it; it changes nothing.</param>
        /// <param name="pDebug">A debug line, written only in DebugMode (so is a line starting "[debug]").</param>
        /// <param name="pShowPopup">Also show the line in a message box, unless SuppressPopups.</param>
        /// <param name="pSummary">A summary line of a run: also appended to the Logs folder's summary file.</param>
        /// <param name="pFlushNow">Flush the log file at once.</param>
        public static void Log(string pText, bool pAddTimeStamp, bool pShowInProgressBox, bool pReserved, bool pDebug,
            bool pShowPopup, bool pSummary, bool pFlushNow)
        {
            pText = pText ?? "";
            if ((pDebug || pText.StartsWith("[debug]", StringComparison.OrdinalIgnoreCase)) && !DebugMode) return;

            string line = pAddTimeStamp ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + pText : pText;
            Console.WriteLine(line);
            RichTextBox box;
            lock (_lock)
            {
                if (pText.StartsWith("(error)", StringComparison.OrdinalIgnoreCase)) ErrorCount++;
                if (pText.StartsWith("(warning)", StringComparison.OrdinalIgnoreCase)) WarningCount++;
                try
                {
                    if (_writer != null)
                    {
                        _writer.WriteLine(line);
                        if (pFlushNow) _writer.Flush();
                    }
                    if (pSummary)
                    {
                        Directory.CreateDirectory(LogFolder);
                        File.AppendAllText(Path.Combine(LogFolder, ApplicationName + "_Summary.log"),
                            (pAddTimeStamp ? line : DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line) + Environment.NewLine);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Logger could not write to its file:" + ex.Message);
                }
                box = _progressBox;
            }

            if (pShowInProgressBox && box != null && box.IsHandleCreated && !box.IsDisposed)
            {
                try
                {
                    box.BeginInvoke((MethodInvoker)delegate
                    {
                        if (box.IsDisposed) return;
                        box.AppendText(line + Environment.NewLine);
                        box.ScrollToCaret();
                    });
                }
                catch (InvalidOperationException)
                {
                    // the box's window went away between the check and the call
                }
            }

            if (pShowPopup && !SuppressPopups)
            {
                MessageBox.Show(pText, ApplicationName);
            }
        }

        /// <summary>Logs an "(error)" line naming the method and class where it happened.</summary>
        public static void ProcessError(string pMessage, string pMethodName, string pClassName)
        {
            Log("(error) in " + pMethodName + " on " + pClassName + ":" + pMessage, true, true, false, false, false, false, true);
        }

        /// <summary>Lines logged while a progress box is attached are also shown in it.</summary>
        public static void AttachRichTextEditControl(RichTextBox pRichTextBox)
        {
            lock (_lock)
            {
                _progressBox = pRichTextBox;
            }
        }

        public static void FlushLogging()
        {
            lock (_lock)
            {
                try
                {
                    _writer?.Flush();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Logger could not flush its file:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Closes the log file; later lines go to the console only. Safe to call more than once.
        /// </summary>
        public static void StopLogging()
        {
            lock (_lock)
            {
                if (_writer == null) return;
                try
                {
                    _writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Logging stopped. Errors=" + ErrorCount + ", warnings=" + WarningCount);
                    _writer.Dispose();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Logger could not close its file:" + ex.Message);
                }
                _writer = null;
                CurrentLogFileName = "";
            }
        }
    }
}
