using Infrastructure.DataContract;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IHistoryGridViewItemModel.
    /// </summary>
    public interface IHistoryGridViewItemModel<TDataContract> : IGridViewItemModel<TDataContract>, IPersistenceService<TDataContract>
        where TDataContract : DataContractBase, new()
    {
        /// <summary>
        /// Set disClinicalProblems on GridViewItem
        /// </summary>
        /// <param name="disClinicalProblemsDataContract">The DIS clinical problems data contract.</param>
        void SetCurrentDisClinicalProblems(TDataContract disClinicalProblemsDataContract);
    }
}
