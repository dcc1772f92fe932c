using Infrastructure.Common.Thread;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class ProcessorAffinityTests
    {
        [Fact]
        public void GetAffinity_CoversTheMachineCores()
        {
            Assert.Equal(3, ProcessorAffinity.GetAffinity(true, 2, 8));
            Assert.Equal(192, ProcessorAffinity.GetAffinity(false, 2, 8));
            Assert.Equal(255, ProcessorAffinity.GetAffinity(true, 8, 8));
            Assert.Equal(int.MaxValue, ProcessorAffinity.GetAffinity(true, 40, 40));
            Assert.True(ProcessorAffinity.GetAffinity(false, 8, 32) > 0);
        }
    }
}
