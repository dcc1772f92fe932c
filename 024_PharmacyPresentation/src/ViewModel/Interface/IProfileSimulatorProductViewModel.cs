namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.DataContract.Prescription; 
    #endregion

    /// <summary>
    /// The interface for the view model capable of processing the products of the prescription profile simulation.
    /// </summary>
    public interface IProfileSimulatorProductViewModel : IContainerViewModel, IPersistenceService<PrescriptionServiceSummaryDataContract>
    {
        /// <summary>
        /// Sets the data of the current prescription service summary.
        /// </summary>
        /// <param name="prescriptionServiceSummaryDataContract">The current prescription service summary data contract.</param>
        void SetCurrentPrescriptionServiceSummary(PrescriptionServiceSummaryDataContract prescriptionServiceSummaryDataContract);
    }
}
