using System;
using System.Collections.Generic;
using System.Threading;
using Infrastructure.Common.Collection;
using Infrastructure.Workflow.Request;
using Xunit;

namespace Infrastructure.Workflow.Tests
{
    public class RequestSchedulerTests
    {
        [Fact]
        public void RequestsOfOneQueueRunInOrderAndAFailureGoesToItsOwnCallback()
        {
            var scheduler = new RequestScheduler<int>(() => null);
            var queueKey = Guid.NewGuid().ToString();
            var results = new List<string>();
            var done = new CountdownEvent(3);
            RequestResultCallback<int> record = (result, exception) =>
            {
                lock (results)
                {
                    results.Add(exception == null ? result.ToString() : "failed: " + exception.Message);
                }
                done.Signal();
            };

            var cancelled = new RequestBase<int>(queueKey, () => 99, record) { State = RequestState.Cancelled };
            scheduler.Enqueue(new RequestBase<int>(queueKey, () => { Thread.Sleep(50); return 1; }, record));
            scheduler.Enqueue(cancelled);
            scheduler.Enqueue(new RequestBase<int>(queueKey, () => { throw new InvalidOperationException("no"); }, record));
            scheduler.Enqueue(new RequestBase<int>(queueKey, () => 3, record));

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(new[] { "1", "failed: no", "3" }, results);
        }

        private class ExposedScheduler : RequestScheduler<string>
        {
            public ExposedScheduler() : base(() => null)
            {
            }

            public static RequestDictionary<RequestBase<string>> Queues => Requests;
        }

        [Fact]
        public void APurgeKeepsAQueueWhoseRequestIsStillRunning()
        {
            var scheduler = new ExposedScheduler();
            var longKey = Guid.NewGuid().ToString();
            var started = new ManualResetEventSlim();
            var gate = new ManualResetEventSlim();
            var done = new CountdownEvent(2);
            RequestResultCallback<string> record = (result, exception) => done.Signal();
            try
            {
                scheduler.Enqueue(new RequestBase<string>(longKey, () => { started.Set(); gate.Wait(); return "long"; }, record));
                Assert.True(started.Wait(TimeSpan.FromSeconds(10)));

                // The running queue was last touched two hours ago and the last purge is as old.
                var old = DateTime.UtcNow.AddHours(-2);
                lock (ExposedScheduler.Queues)
                {
                    ExposedScheduler.Queues[longKey].LastAccessed = old;
                    ExposedScheduler.Queues.LastPurgedAt = old;
                }

                // Another queue's worker ends and purges.
                scheduler.Enqueue(new RequestBase<string>(Guid.NewGuid().ToString(), () => "short", record));
                var waited = 0;
                while (ExposedScheduler.Queues.LastPurgedAt == old && waited++ < 100)
                {
                    Thread.Sleep(100);
                }

                lock (ExposedScheduler.Queues)
                {
                    Assert.True(ExposedScheduler.Queues.ContainsKey(longKey));
                }
            }
            finally
            {
                gate.Set();
            }

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
        }
    }
}
