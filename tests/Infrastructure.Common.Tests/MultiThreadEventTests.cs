using Infrastructure.Common.Event;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class MultiThreadEventTests
    {
        private int _calls;

        private void Count(object sender, int payload)
        {
            _calls++;
        }

        [Fact]
        public void Event_AddsAHandlerOnce_AndRemovesIt()
        {
            var multiThreadEvent = new MultiThreadEvent<int>();

            multiThreadEvent.Event += Count;
            multiThreadEvent.Event += Count;
            multiThreadEvent.RaiseEvent(this, 1);
            Assert.Equal(1, _calls);

            multiThreadEvent.Event -= Count;
            multiThreadEvent.RaiseEvent(this, 2);
            Assert.Equal(1, _calls);
        }
    }
}
