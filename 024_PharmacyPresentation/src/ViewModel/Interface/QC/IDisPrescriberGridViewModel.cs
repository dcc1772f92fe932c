namespace Pharmacy.Presentation.ViewModel.Interface.QC
{
    #region using
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.DataContract.DIS;
    using Microsoft.Practices.Prism.Regions;
    #endregion

    /// <summary>
    /// The grid of the health professionals found in the DIS (Quebec).
    /// </summary>
    public interface IDisPrescriberGridViewModel : IContainerViewModel, INavigationAware, IPersistenceService<DisHealthProviderDetailDataContract>
    {
        #region Properties
        /// <summary>
        /// Gets or sets the selected health professional.
        /// </summary>
        IDisPrescriberGridViewItemModel CurrentItem { get; set; }
        #endregion
    }
}
