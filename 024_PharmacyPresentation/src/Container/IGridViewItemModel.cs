/*
 * Grid row view model contract: mark the row dirty, refresh its data model, and, in the generic
 * form, take and persist one data contract.
 */
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container
{
    public interface IGridViewItemModel : IContainerViewModel
    {
        void SetDirtyRow();
        void RefreshDataModel();
        string SetDirtyRowParameter { get; }
        string RefreshDataModelParameter { get; }
    }

    /// <summary>
    /// The new() constraint requires a public parameterless data contract constructor.
    /// </summary>
    public interface IGridViewItemModel<TDataContact> : IGridViewItemModel, IPersistenceService<TDataContact> where TDataContact : Infrastructure.DataContract.DataContractBase, new()
    {
        void SetCurrentModel(TDataContact model);
    }
}
