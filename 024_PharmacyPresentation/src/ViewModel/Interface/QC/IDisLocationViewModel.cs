namespace Pharmacy.Presentation.ViewModel.Interface.QC
{
    #region using
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.DataContract.DIS;
    using Microsoft.Practices.Prism.Regions; 
    #endregion

    /// <summary>
    /// The interface for the grid view advanced filter model capable of displaying the distribution locations (Phase 2.1).
    /// </summary>
    public interface IDisLocationViewModel : IContainerViewModel, INavigationAware, IPersistenceService<DisServiceLocationSummaryDataContract>
    {
        #region Properties
        /// <summary>
        /// Gets or sets the current item.
        /// </summary>
        /// <value>
        /// The current item.
        /// </value>
        IDisLocationGridViewItemModel CurrentItem { get; set; }
        #endregion
    }
}
