using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IOpenWorkOrderSelectViewModel.
    /// </summary>
    public interface IOpenWorkOrderSelectViewModel : IContainerViewModel
    {
        /// <summary>
        /// Gets selected open work order data contract.
        /// </summary>
        WorkOrderDataContract SelectedOpenWorkOrderDataContract { get; }

        /// <summary>
        /// Gets called to load open work orders grid data.
        /// </summary>
        void LoadData(PatientDataContract patient, IEnumerable<WorkOrderDataContract> workOrders, WorkOrderDataContract defaultValuesForNewWorkOrder, bool addEmptyNewWorkOrder);

        /// <summary>
        /// Gets called to clear open work orders grid data.
        /// </summary>
        void ClearData();

        /// <summary>
        /// Clears the selection.
        /// </summary>
        void ClearSelection();

        /// <summary>
        /// Selects first if only one.
        /// </summary>
        void SelectFirstIfOnlyOne();
    }
}
