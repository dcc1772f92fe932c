namespace Pharmacy.Presentation.ViewModel.Interface.QC
{
    #region using
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.Container; 
    using Pharmacy.DataContract.DIS;
    using Microsoft.Practices.Prism.Regions; 
    #endregion

    /// <summary>
    /// The interface for the grid view item model capable of displaying the distribution locations (Phase 2.1).
    /// </summary>
    public interface IDisLocationGridViewItemModel : IGridViewItemModel<DisServiceLocationSummaryDataContract>, INavigationAware, IPersistenceService<DisServiceLocationSummaryDataContract>
    {
        #region Methods
        /// <summary>
        /// Sets the current DIS service location.
        /// </summary>
        /// <param name="disServiceLocationSummaryDataContract">The DIS service location data contract.</param>
        void SetCurrentDisServiceLocation(DisServiceLocationSummaryDataContract disServiceLocationSummaryDataContract);
        #endregion

        #region Properties
        /// <summary>
        /// Gets the binding data contract of the control.
        /// </summary>
        DisServiceLocationSummaryDataContract Binding { get; }
        #endregion
    }
}
