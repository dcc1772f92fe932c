/*
 * Runs one background thread, started in the static constructor, that drains a shared concurrent
 * queue of text lines into a per-process debug file. The queue and the wait event are static, so
 * every caller in the process shares them. The thread loops forever: it appends everything
 * dequeued, then sleeps until the event is signalled or a minute passes.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;

namespace Infrastructure.Common.Log
{
    public class DebugWriter
    {
        private static readonly System.Threading.Thread MainThread;
        private static readonly ConcurrentQueue<string> LogQueue;
        private static readonly AutoResetEvent ResetEvent;
        /// <summary>
        /// Runs once, on the first use of the type. The queue and event are created before the
        /// thread starts, so the worker never sees them null.
        /// </summary>
        static DebugWriter()
        {
            LogQueue = new ConcurrentQueue<string>();
            ResetEvent = new AutoResetEvent(false);
            MainThread = new System.Threading.Thread(LogWorker)
            {
                IsBackground = true,
                Priority = ThreadPriority.Normal
            };
            // The GUID, formatted as 32 hex digits, becomes the worker's state and names the file,
            // giving each process start its own file.
            MainThread.Start(Guid.NewGuid().ToString("N"));
        }

        private static void LogWorker(object state)
        {
            String commonApplicationFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string basePath = Path.Combine(commonApplicationFolderPath, @"JALSAVAN\Debug");
            string path = Path.Combine(basePath, $@"Debug-{state}.txt");
            // Creates the folder, and any missing parents, before the first append.
            Directory.CreateDirectory(basePath);

            while (true)
            {
                string result;
                StringBuilder builder = new StringBuilder();
                while (LogQueue.TryDequeue(out result))
                {
                    builder.AppendLine(result);
                }
                // File.AppendText creates the file if needed. It runs on each pass even when
                // nothing was dequeued.
                using (StreamWriter v = File.AppendText(path))
                {
                    v.Write(builder);
                    v.Close();
                }
                // Waits at most 60000 ms, so queued lines reach disk within about a minute unless
                // the event is set earlier.
                ResetEvent.WaitOne(60000);
            }
        }
    }
}
