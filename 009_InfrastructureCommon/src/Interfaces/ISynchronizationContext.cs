/*
 * Contract mirroring SynchronizationContext's Post, Send and CreateCopy, where Post queues work
 * without waiting and Send waits for it. It adds Dispose and Close and reports total, idle and
 * blocked thread counts.
 */
using System.Threading;

namespace Infrastructure.Common.Interfaces
{
    public interface ISynchronizationContext
    {
        void Dispose();
        void Close();
        SynchronizationContext CreateCopy();
        void Post(SendOrPostCallback method, object state);
        void Send(SendOrPostCallback method, object state);
       
        int ThreadCount { get; }
        int IdleThreadCount { get; }
        int BlockedThreadCount { get; }
    }
}
