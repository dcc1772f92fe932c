using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Callback for when work order is selected.
    /// </summary>
    public interface IOpenWorkOrderSelectViewModelParent
    {
        /// <summary>
        /// Called when the selected work order is changed.
        /// </summary>
        /// <param name="workOrder">The Work order.</param>
        /// <param name="isNewWorkOrder">if set to <c>true</c> [is new work order].</param>
        void OnSelectedOpenWorkOrderChanged(WorkOrderDataContract workOrder, bool isNewWorkOrder);
    }
}
