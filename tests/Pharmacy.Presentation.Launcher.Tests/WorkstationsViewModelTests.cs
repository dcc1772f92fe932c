using Pharmacy.Presentation.Launcher.Service;
using Pharmacy.Presentation.Launcher.TrainingLessonsService;
using Pharmacy.Presentation.Launcher.ViewModel;
using Xunit;

namespace Pharmacy.Presentation.Launcher.Tests
{
    /// <summary>
    /// The workstation list read from the training lessons service and filtered by type.
    /// </summary>
    public class WorkstationsViewModelTests
    {
        private class NoWorkstationsProxy : ITrainingLessonsProxy
        {
            public WorkStationDataContract[] ReadListOfWorkstations()
            {
                return null;
            }
        }

        [Fact]
        public void ANullListFromTheServiceLoadsAsAnEmptyList()
        {
            // Lessons is the type selected when the view model is created.
            var viewModel = new WorkstationsViewModel(new NoWorkstationsProxy());

            viewModel.Load();

            Assert.Empty(viewModel.WorkstationsSource);
        }
    }
}
