namespace Pharmacy.Presentation.ViewModel.Interface.QC
{
    #region using
    using Microsoft.Practices.Prism.Regions;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.Container;
    using Pharmacy.DataContract.DIS;
    #endregion

    /// <summary>
    /// The interface of the distribution health provider model capable of displaying the distribution locations (Phase 2.1) and other health professionals (Phase 3).
    /// </summary>
    public interface IDisPrescriberGridViewItemModel : IGridViewItemModel<DisHealthProviderDetailDataContract>, INavigationAware, IPersistenceService<DisHealthProviderDetailDataContract>
    {
        /// <summary>
        /// Sets the current DIS health provider detail.
        /// </summary>
        /// <param name="disHealthProviderDetailDataContract">The DIS health provider detail data contract.</param>
        void SetCurrentDisHealthProviderDetail(DisHealthProviderDetailDataContract disHealthProviderDetailDataContract);
    }
}
