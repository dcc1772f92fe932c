/*
 * Appends timestamped log lines to Pharmacy.Setup.Client.Config.log, inside a JALSAVAN folder
 * under the local application data folder, and can trim that file to its newest 2000 lines. Info,
 * Warn and Error all route through WriteToFile. WriteToFile and Clean each resolve the path anew
 * and hold the shared _lock, so writing and trimming never interleave within the process.
 * Exceptions raised inside either operation, including a path that cannot be resolved, are caught
 * and dropped, so logging does not throw into callers.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Pharmacy.Setup.Client.Config.Helper
{
    public static class PharmacySetupClientConfigLoggerHelper
    {
        /// <summary>
        /// Serializes writing and trimming among threads of this process only. Other processes
        /// writing the same file are not coordinated by it.
        /// </summary>
        private static object _lock = new object();
        public static void Info(string text, Type caller)
        {
            WriteToFile(text, "INFO", caller);
        }

        public static void Error(string text, Type caller)
        {
            WriteToFile(text, "ERROR", caller);
        }

        public static void Warn(string text, Type caller)
        {
            WriteToFile(text, "WARN", caller);
        }

        public static void Clean()
        {
            lock (_lock)
            {
                try
                {
                    var filePath = GetFilePath();
                    if (string.IsNullOrEmpty(filePath)) return;

                    if (File.Exists(filePath))
                    {
                        var lines = File.ReadAllLines(filePath);

                        if (lines.Length > 2000)
                        {
                            File.WriteAllLines(filePath, lines.Skip(lines.Length - 2000));
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds the path and creates the JALSAVAN folder when it is missing. Returns null when
        /// the local application data folder does not exist or any step throws, and callers then
        /// skip the operation.
        /// </summary>
        private static string GetFilePath()
        {

            try
            {
                var LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                if (!Directory.Exists(LogFilePath)) return null;
                LogFilePath = Path.Combine(LogFilePath, "JALSAVAN");

                if (!Directory.Exists(LogFilePath)) Directory.CreateDirectory(LogFilePath);

                LogFilePath = Path.Combine(LogFilePath, "Pharmacy.Setup.Client.Config.log");
                return LogFilePath;
            }
            catch
            {
                return null;
            }
        }

        private static void WriteToFile(string text, string logLevel, Type caller)
        {
            lock (_lock)
            {
                try
                {
                    var filePath = GetFilePath();
                    if (string.IsNullOrEmpty(filePath)) return;

                    // Each entry holds the short date in the current culture, the time with
                    // milliseconds, the managed thread id in brackets, the level, the caller's
                    // full type name and the text, e.g. "... 14:03:22,417 [7] INFO
                    // Pharmacy.Setup.Client.Config.Manager.ParametersManager - No input parameters
                    // found".
                    var logline = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToString("HH:mm:ss,fff") + " [" + Thread.CurrentThread.ManagedThreadId + "] " + logLevel + " " + caller.FullName + " - " + text;

                    // AppendAllLines creates the file when it is missing and ends the entry with a
                    // line terminator.
                    File.AppendAllLines(filePath, new[] { logline });
                }
                catch { }
            }
        }
    }
}
