namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.DataContract.Prescription;
    using Microsoft.Practices.Prism.Regions; 
    #endregion

    /// <summary>
    /// The interface for the grid view item model managing the detail section of the prescription
    /// </summary>
    public interface IPrescriptionStakeholderGridViewItemModel : IGridViewItemModel<PrescriptionServiceSignatureDataContract>, INavigationAware, IPersistenceService<PrescriptionServiceSignatureDataContract>
    {
        #region Properties
        /// <summary>
        /// Gets a value indicating whether it's possible or not to modify the Stakeholder. 
        /// </summary>
        bool HavePermissionTo { get; }
        #endregion

        #region methods
        /// <summary>
        /// Sets the current prescription service signature.
        /// </summary>
        /// <param name="prescriptionServiceSignatureDataContract">The prescription service signature data contract.</param>
        void SetCurrentPrescriptionServiceSignature(PrescriptionServiceSignatureDataContract prescriptionServiceSignatureDataContract);
        #endregion
    }
}
