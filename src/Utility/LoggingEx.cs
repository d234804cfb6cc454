using System;
using System.IO;
using System.Linq;

namespace Calranex.Utility
{
    /// <summary>
    /// A results file beside the run's log, written one delimited row at a time (Page5's CSV of
    /// per-list sync results).
    /// </summary>
    public class LoggingEx
    {
        private readonly object _lock = new object();
        private readonly string _folder;
        private StreamWriter _writer;

        /// <summary>The path of the last file opened (empty when none could be).</summary>
        public string CurrentFileName { get; private set; } = "";

        /// <param name="pFolderPath">Folder for the files; empty for the Logs folder beside the exe.</param>
        public LoggingEx(string pFolderPath)
        {
            _folder = string.IsNullOrEmpty(pFolderPath) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs") : pFolderPath;
        }

        /// <summary>
        /// Opens a new file named pFilePrefix_pNamePart[_timestamp].pExtension, e.g.
        /// Results_cuc01_2024-05-01_10-00-00.CSV; false when it cannot be created.
        /// </summary>
        /// <param name="pHeaderFields">A first row to write, or null for none.</param>
        public bool StartLogging(string pFilePrefix, string pNamePart, string pExtension, bool pAddTimeStamp, string[] pHeaderFields)
        {
            StopLogging();
            string name = pFilePrefix + (string.IsNullOrEmpty(pNamePart) ? "" : "_" + pNamePart)
                          + (pAddTimeStamp ? "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") : "") + "." + pExtension;
            name = new string(name.Select(c => "\\/:*?\"<>|".IndexOf(c) >= 0 ? '_' : c).ToArray());
            lock (_lock)
            {
                try
                {
                    Directory.CreateDirectory(_folder);
                    CurrentFileName = Path.Combine(_folder, name);
                    _writer = new StreamWriter(CurrentFileName, false) { AutoFlush = true };
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) could not open results file " + name + ":" + ex.Message, true, true, false, false, false, false, false);
                    CurrentFileName = "";
                    return false;
                }
            }
            Logger.Log("Results file:" + CurrentFileName, true, true, false, false, false, false, false);
            if (pHeaderFields != null) LogAsCsv(pHeaderFields);
            return true;
        }

        /// <summary>Writes one row, quoting the fields that hold a comma, a quote or a line break.</summary>
        public void LogAsCsv(string[] pFields)
        {
            string row = string.Join(",", pFields.Select(f =>
            {
                f = f ?? "";
                return f.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 || f.Trim() != f ? "\"" + f.Replace("\"", "\"\"") + "\"" : f;
            }));
            lock (_lock)
            {
                if (_writer == null)
                {
                    Console.WriteLine(row);
                    return;
                }
                _writer.WriteLine(row);
            }
        }

        /// <summary>Closes the file; safe to call more than once.</summary>
        public void StopLogging()
        {
            lock (_lock)
            {
                _writer?.Dispose();
                _writer = null;
            }
        }
    }
}
