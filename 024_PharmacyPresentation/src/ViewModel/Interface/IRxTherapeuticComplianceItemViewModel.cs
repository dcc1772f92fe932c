namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.DataContract.Prescription;
    #endregion

    /// <summary>
    /// The interface for the view model that handles the is therapeutic compliance.
    /// </summary>
    public interface IRxTherapeuticComplianceItemViewModel : IContainerViewModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the item data contract mapped with the UI.
        /// </summary>
        /// <value>
        /// The therapeutic compliance item.
        /// </value>
        TherapeuticComplianceItemDataContract TherapeuticComplianceItem { get; set; }         

        /// <summary>
        /// Days Supply Difference to the total
        /// </summary>
        int DaysSupplyDifference { get; }

        /// <summary>
        /// Gets or sets the date suffix.
        /// </summary>
        /// <value>
        /// The date suffix.
        /// </value>
        string DateSuffix { get; set; }

        #endregion

    }

}
