/*
 * Abstract base for history grid view models that adds an error state and an issues message on top
 * of the non-editing grid base. IsError drives two visibility flags that are always opposites, and
 * subclasses supply the binding, the data model collection and the collection view.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class HistoryViewModel<TDataModel, TDataContract> : GridViewModelNoEditor<TDataModel, TDataContract>, IHistoryViewModel where TDataModel : class, IHistoryGridViewItemModel<TDataContract> where TDataContract : Infrastructure.DataContract.DataContractBase, Infrastructure.DataContract.Interface.IDisDataContract, new()
    {
        private string _resultIssues;
        private bool _isError;

        protected HistoryViewModel(string name)
            : base(name)
        {
        }

        public void ResetBinding()
        {
            // Clearing works by passing null to the subclass's AssignBinding, so every subclass
            // must accept null.
            AssignBinding(null);
        }

        public string ResultIssues
        {
            get { return _resultIssues; }

            set
            {
                // Assigning an equal value raises no notification.
                if (_resultIssues == value) return;

                _resultIssues = value;
                RaisePropertyChanged(() => ResultIssues);
            }
        }

        public bool IsError
        {
            get { return _isError; }
            set
            {
                // Every assignment, even of the same value, raises IsError and both visibility
                // flags, which are always opposite to each other.
                _isError = value;
                RaisePropertyChanged(() => IsError);
                RaisePropertyChanged(() => ErrorVisibility);
                RaisePropertyChanged(() => DataVisibility);
            }
        }

        public bool ErrorVisibility
        {
            get
            {
                return _isError;
            }
        }

        public bool DataVisibility
        {
            get
            {
                return !_isError;
            }
        }

        public abstract void AssignBinding(List<TDataContract> binding);

        public void AssignDataContext(ref List<TDataContract> dataContract)
        {
            // Replaces the caller's list with a new one, built by mapping each Binding item
            // through GetDataContract in order.
            dataContract = Binding.Select(GetDataContract).ToList();
        }

        public abstract Helpers.ObservableConcurrentCollection<TDataModel> DataModelCollection { get; }

        public abstract ICollectionView CollectionView { get; }
    }
}
