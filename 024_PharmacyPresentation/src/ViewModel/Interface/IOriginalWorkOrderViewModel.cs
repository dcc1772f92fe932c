using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IOriginalWorkOrderViewModel.
    /// </summary>
    public interface IOriginalWorkOrderViewModel : IContainerViewModel
    {
        /// <summary>
        /// Flag indicating whether original work order is empty or not.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Load Data.
        /// </summary>
        /// <param name="originalOrderTasks">original work order containing tasks.</param>
        void LoadData(List<TaskItemDataContract> originalOrderTasks);
    }
}
