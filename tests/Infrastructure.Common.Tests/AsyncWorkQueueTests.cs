using System.Threading;
using Infrastructure.Common.AsyncTask;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class AsyncWorkQueueTests
    {
        private class Unit : WorkUnit
        {
            public override bool Execute()
            {
                return false;
            }
        }

        [Fact]
        public void Idle_HandlerCanReadRunning()
        {
            var queue = new AsyncWorkQueue();
            var idle = new ManualResetEventSlim();
            var running = true;
            queue.Idle += () =>
            {
                running = queue.Running;
                idle.Set();
            };

            queue.Add(new Unit());

            Assert.True(idle.Wait(10000));
            Assert.False(running);
        }
    }
}
