using System;
using System.Runtime.Serialization;
using Pharmacy.Presentation.ViewModel;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class GroupBatchProgressionViewModelTests
    {
        /// <summary>
        /// The constructor reads the WPF application and the container, which Mono lacks; the counters read none of
        /// what it sets.
        /// </summary>
        private static GroupBatchProgressionViewModel CreateProgression()
        {
            var progression = (GroupBatchProgressionViewModel)FormatterServices.GetUninitializedObject(typeof(GroupBatchProgressionViewModel));
            GC.SuppressFinalize(progression);
            return progression;
        }

        [Fact]
        public void ABatchWithoutFailedOrWaitingWorkflowsShowsNoUnmanagedErrors()
        {
            var progression = CreateProgression();
            progression.CompletedCount = 3;

            Assert.False(progression.IsUnmanagedErrorsVisible);
        }

        [Fact]
        public void DefaultValuesClearTheFailedAndWaitingCountsOfThePreviousBatch()
        {
            var progression = CreateProgression();
            progression.FailedCount = 2;
            progression.NeedsUserInputCount = 1;

            progression.SetDefaultValues();

            Assert.Equal(0, progression.ProcessedCount);
            Assert.False(progression.IsUnmanagedErrorsVisible);
        }
    }
}
