/*
 * Appends one-line log entries to a file under the user's local application data folder, and trims
 * that file on request. Info, Error and Warn all go through WriteToFile, which gets the path from
 * GetFilePath and appends a formatted line; Clean rewrites the same file down to its last 2000
 * lines. Every failure, including a missing folder, is swallowed so that logging never stops the
 * caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Pharmacy.Presentation.Launcher.Helper {
    /// <summary>
    /// Simple log writer in file %localappdata%\JALSAVAN\Pharmacy.Presentation.Launcher for debugging purpose. 
    /// </summary>
    public static class LauncherLoggerHelper {
        #region Fields

        /// <summary>
        /// Shared by Clean and WriteToFile, so within this process an append never lands in the
        /// middle of a trim.
        /// </summary>
        private static readonly object _lock = new object();

        #endregion Fields

        #region Methods

        public static void Info(string text, Type caller)
            => WriteToFile(text, "INFO", caller);

        public static void Error(string text, Type caller)
            => WriteToFile(text, "ERROR", caller);

        public static void Warn(string text, Type caller)
            => WriteToFile(text, "WARN", caller);

        /// <summary>
        /// Trims file Pharmacy.Presentation.Launcher.log to its last 2000 lines
        /// </summary>
        public static void Clean() {
            lock (_lock) {
                try {
                    string filePath = GetFilePath();
                    if (string.IsNullOrEmpty(filePath))
                        return;
                    if (File.Exists(filePath)) {
                        var logLines = File.ReadAllLines(filePath);
                        if (logLines.Length > (2000)) { //~1000 logs
                            File.WriteAllLines(filePath, logLines.Skip(logLines.Length - 2000));
                        }
                    }
                }
                catch {
                    // Ignore
                    // DO NOT STOP APPLICATION WILL LOGGING
                }
            }
        }

        private static string GetFilePath() {
            try {
                var parent = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // Returns null when LocalApplicationData does not exist, and callers treat null as
                // "do not log".
                if (!Directory.Exists(parent))
                    return null;

                parent = Path.Combine(parent, "JALSAVAN");
                // Only the subfolder is created here; the log file itself is created by the first
                // append.
                if (!Directory.Exists(parent))
                    Directory.CreateDirectory(parent); // Create JALSAVAN folder if not exist

                parent = Path.Combine(parent, "Pharmacy.Presentation.Launcher.log");
                return parent;
            }
            catch {
                return null;
                // Ignore
                // DO NOT STOP APPLICATION WILL LOGGING
            }
        }

        private static void WriteToFile(string text, string logLevel, Type caller) {
            lock (_lock) {
                try {
                    string filePath = GetFilePath();
                    if (string.IsNullOrEmpty(filePath))
                        return;

                    //date[space]time[space][thread_id][space]log_level[space]class_name[space]-[space]log_message

                    string content = DateTime.Now.ToShortDateString()
                        + " "
                        + DateTime.Now.ToString("HH:mm:ss,fff")
                        + " [" + Thread.CurrentThread.ManagedThreadId + "] "
                        + logLevel
                        + " " + caller.FullName
                        + " - " + text;

                    // AppendAllLines creates the file if it is missing and adds a line terminator;
                    // a null caller makes caller.FullName throw, and the catch drops the entry.
                    File.AppendAllLines(filePath, new string[1] { content });
                }
                catch {
                    // Ignore
                    // DO NOT STOP APPLICATION WILL LOGGING
                }
            }
        }
        #endregion Methods
    }
}
