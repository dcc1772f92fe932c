using System;
using System.Collections.Generic;
using System.Threading;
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
    }
}
