using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class TaskProgressionManagerTests
    {
        private class Manager : TaskProgressionManager
        {
            public override DataContractBase Create(TaskProgressionDataContract taskProgressionDataContract) => taskProgressionDataContract;
            public override bool Create(TaskProgressionDataContract taskProgressionDataContract, TaskProgressionDataDataContract[] data) => true;
            public override DataContractBase Update(TaskProgressionDataContract taskProgressionDataContract) => taskProgressionDataContract;
            public override TaskProgressionDataContract Read(DataContractBase taskProgressionUniqueId) => TaskProgressionDataContract;
            public override DataContractBase CreateDetail(TaskProgressionDetailDataContract taskProgressionDetailDataContract) => taskProgressionDetailDataContract;
            public override DataContractBase CreateData(TaskProgressionDataDataContract taskProgressionDataDataContract) => taskProgressionDataDataContract;
        }

        [Fact]
        public void UpdateTaskProgressionStatus_KeepsTheStepPercentage()
        {
            var manager = new Manager { TotalSteps = 4, CompletedSteps = 1 };
            manager.CreateTaskProgression(new TaskProgressionDataContract());
            manager.UpdateTaskProgression(null, 1, 2, TaskProgressionStatus.InProgress);

            manager.UpdateTaskProgressionStatus(TaskProgressionStatus.InProgress);

            Assert.Equal(50, manager.TaskProgressionDataContract.StepPercentageCompleted);
            Assert.Equal(25, manager.TaskProgressionDataContract.TotalPercentageCompleted);
        }
    }
}
