/*
 * Declares the abstract base for grid row view models: a container view model over a data contract
 * that binds a row's data, marks it dirty, switches the current model and refreshes.
 */
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class GridViewItemModel<TDataContract>
        : ContainerViewModel<TDataContract>,
        IGridViewItemModel<TDataContract>,
        IGridViewItemModel
        where TDataContract : Infrastructure.DataContract.DataContractBase, new()
    {
        #region Constructor
        protected GridViewItemModel(string name) : base(name)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The returned strings are the names of the SetDirtyRow and RefreshDataModel methods,
        /// exposed as fixed parameter values.
        /// </summary>
        public string SetDirtyRowParameter { get { return "SetDirtyRow"; } }

        public string RefreshDataModelParameter { get { return "RefreshDataModel"; } }

        #endregion

        #region Public Methods
        public abstract void AssignDataContext(ref TDataContract dataContract);

        public abstract void SetDirtyRow();

        public abstract void SetCurrentModel(TDataContract model);

        public abstract void RefreshDataModel();

        #endregion
    }
}
