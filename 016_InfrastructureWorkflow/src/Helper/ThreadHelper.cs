/*
 * Keeps a process-wide map from operating-system thread id to the managed thread and the instance
 * id it works for. Constructing a helper registers the calling thread. Dispose clears the global
 * input context parameter and unregisters the thread, so both must run on the same thread.
 * GetResult uses the map to label a CPU-time report. Kill aborts the live threads registered under
 * one instance id.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;
using Infrastructure.Server.Context;

namespace Infrastructure.Workflow.Helper
{
    public class ThreadHelper : IDisposable
    {
        #region Data Members

        private class ThreadInfo
        {
            public int ThreadId { get; set; }
            public Thread ManagedThread { get; set; }
            public Guid InstanceId { get; set; }
        }

        /// <summary>
        /// Static, so every helper and thread shares it. Its keys come from GetThreadId, which lets
        /// GetResult look entries up by ProcessThread.Id.
        /// </summary>
        private static readonly ConcurrentDictionary<int, ThreadInfo> Threads =
            new ConcurrentDictionary<int, ThreadInfo>();

        private static readonly object KillLock = new object();

        #endregion

        #region Constructor
        public ThreadHelper(Guid instanceId)
        {
            Set(instanceId);
        }

        public void Dispose()
        {
            GlobalContext.ClearCurrentInputContextParameter();
            
            Reset();
        }
        #endregion

        #region Methods

        private static void Set(Guid instanceId)
        {
            ThreadInfo threadInfo = new ThreadInfo
            {
                ThreadId = GetThreadId(),
                ManagedThread = Thread.CurrentThread,
                InstanceId = instanceId
            };

            // Registering twice on one thread replaces the first entry. The inner helper's Dispose
            // then removes the entry outright, so the outer registration is lost.
            Threads.AddOrUpdate(threadInfo.ThreadId, threadInfo, (i, s) => threadInfo);
        }

        private static void Reset()
        {
            ThreadInfo result;

            Threads.TryRemove(GetThreadId(), out result);
        }

        private static int GetThreadId()
        {
            
            // AppDomain.GetCurrentThreadId returns the operating-system thread id rather than the
            // managed id. That is the id ProcessThread.Id reports.
            return AppDomain.GetCurrentThreadId();
            
        }

        public static string GetResult()
        {
            StringBuilder sb = new StringBuilder();
            System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
            var procThreads = proc.Threads.Cast<System.Diagnostics.ProcessThread>().ToList();
            sb.AppendLine(string.Format("Process: {0}\t{1}", proc.Id, proc.TotalProcessorTime));
            
            // Threads are listed busiest first by total processor time.
            foreach (System.Diagnostics.ProcessThread t in procThreads.OrderByDescending(t => t.TotalProcessorTime))
            {
                ThreadInfo info;
                if (!Threads.TryGetValue(t.Id, out info))
                {
                    // Threads never registered here are still listed, printed with a default Guid.
                    info = new ThreadInfo();
                }

                sb.AppendLine(string.Format("{0}\t{1}\t{2}", t.Id, t.TotalProcessorTime, info.InstanceId));
            }
            
            return sb.ToString();
        }

        public static void Kill(Guid instanceId)
        {
            // The matching keys are copied into a list first, so entries can be removed while
            // iterating.
            foreach (var key in
                Threads.Values.Where(t => t.InstanceId == instanceId)
                    .Select(t => t.ThreadId).ToList())
            {
                ThreadInfo info;
                Threads.TryRemove(key, out info);
                // info is null when another thread removed the entry first, and that thread is
                // then skipped.
                if (info != null && info.ManagedThread != null && info.ManagedThread.IsAlive)
                {
                    lock (KillLock)
                    {
                        // IsAlive is rechecked under the lock because the thread may have ended
                        // since the first check.
                        if (info.ManagedThread.IsAlive)
                        {
                            info.ManagedThread.Abort();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
