using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace Infrastructure.Workflow.Client.Tests
{
    public class WorkflowQueueManagerTests
    {
        [Fact]
        public void OnlyTheLatestWaitingActionRunsAndAFailureIsReported()
        {
            var errors = new List<Exception>();
            var ran = new List<string>();
            var gate = new ManualResetEventSlim();
            var started = new ManualResetEventSlim();
            var finished = new ManualResetEventSlim();
            var queue = new WorkflowQueueManager(ex => { lock (errors) errors.Add(ex); });

            queue.Enqueue(() => { started.Set(); gate.Wait(); throw new InvalidOperationException("first"); });
            Assert.True(started.Wait(TimeSpan.FromSeconds(10)));

            // While the first action runs, a newer action replaces the one still waiting.
            queue.Enqueue(() => ran.Add("replaced"));
            queue.Enqueue(() => { ran.Add("latest"); finished.Set(); });
            gate.Set();

            Assert.True(finished.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(new[] { "latest" }, ran);
            Assert.Equal("first", Assert.Single(errors).Message);
        }
    }
}
