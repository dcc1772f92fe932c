namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Pharmacy.Presentation.Container.Interface;
    using System.Collections.Generic;
    using Pharmacy.DataContract.Transaction; 
    #endregion

    /// <summary>
    /// Interface for the work order delivery view model.
    /// </summary>
    public interface IWorkOrderDeliveryViewModel : IContainerViewModel
    {
        /// <summary>
        /// Gets a value indicating whether [is empty].
        /// </summary>
        /// <value>
        /// A flag indicating whether the work order delivery is empty or not.
        /// </value>
        bool IsEmpty { get; }

        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <param name="workOrderDeliveryList">The work order delivery list.</param>
        void LoadData(List<WorkOrderDeliveryDataContract> workOrderDeliveryList);

        /// <summary>
        /// Gets the data contracts of the control.
        /// </summary>
        /// <returns>The list of data contracts.</returns>
        List<WorkOrderDeliveryDataContract> GetDataContracts();
    }
}
