/*
 * Manages the grid of a patient's chronic service justifications inside a patient detail
 * composite. SetCurrentChronicServiceJustification loads the patient's entries into Binding, and
 * ItemCollection shows them through a sorted and filtered view. The create, update and copy
 * commands each hand a contract and an EditorMode to one shared editor view model and show it. The
 * editor then reports back through DoSave or DoCancel, and DoSave applies the change to Binding
 * before it refreshes the view, the command states and the patient header. Deleted entries that
 * already existed stay in Binding, flagged Deleted with a timestamp, so the filters and the
 * CanCreate and CanCopy checks must account for them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Resolution;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Container;
using Infrastructure.Common.Exception;
using Pharmacy.Presentation.Container.Interface.Patient;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Implements both the grid interface and the composite child interface, so the owning
    /// composite can assign PatientComposite and push patient data in.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<ChronicServiceJustificationGridViewModel, IChronicServiceJustificationGridViewModel>))]
    public class ChronicServiceJustificationGridViewModel : GridViewModelNoEditor<IChronicServiceJustificationGridViewItemModel, ChronicServiceJustificationDataContract>, IChronicServiceJustificationGridViewModel, IPatientDetailCompositeChildViewModel
    {
        /// <summary>
        /// Holds the editor lazily, so it is resolved only when first read through EditorViewModel.
        /// </summary>
        private readonly Lazy<IChronicServiceJustificationEditorViewModel> _editorViewModel;

        private ListCollectionView _itemCollection;
        private bool _isShowEditor;
        private bool _includeInactive;
        private IChronicServiceJustificationEditorViewModel _currentEditorViewModel;
        private bool _isEditionEnabled = true;

        private readonly DelegateCommand _createChronicServiceJustification;
        private readonly DelegateCommand _deleteChronicServiceJustification;
        private readonly DelegateCommand<ChronicServiceJustificationGridViewItemModel> _updateChronicServiceJustification;
        private readonly DelegateCommand _copyChronicServiceJustification;
        private PatientDataContract _patient;

        public ChronicServiceJustificationGridViewModel()
            : base(typeof(ChronicServiceJustificationGridViewModel).Name)
        {
            // The create and copy commands have CanExecute predicates, so their buttons stay
            // current only when RaiseCanExecuteChanged is called after each change to Binding,
            // CurrentItem or the composite.
            _createChronicServiceJustification = new DelegateCommand(DoCreateDataContractCommand, CanCreate);
            _deleteChronicServiceJustification = new DelegateCommand(DoDeleteDataContractCommand, DoDeleteDataContractCommandCanExecute);
            _updateChronicServiceJustification = new DelegateCommand<ChronicServiceJustificationGridViewItemModel>(DoUpdateDataContractCommand);
            _copyChronicServiceJustification = new DelegateCommand(DoCopyDataContractCommand, CanCopy);

            _editorViewModel = GetViewModelFactory<IChronicServiceJustificationEditorViewModel>(false, (ResolverOverride[])null);
        }

        protected IChronicServiceJustificationEditorViewModel EditorViewModel
        {
            get
            {
                // Reading Value creates the editor, so the back reference to this grid is set only
                // on that first read. On the first call IsValueCreated is false, Value builds the
                // instance and the reference is assigned; later calls return the same instance
                // untouched.
                if (!_editorViewModel.IsValueCreated)
                {
                    _editorViewModel.Value.ChronicServiceJustificationGridViewModel = this;
                }

                return _editorViewModel.Value;
            }
        }

        /// <summary>
        /// The contract and mode are passed to the editor before IsShowEditor is raised, so the
        /// shown editor already holds its data.
        /// </summary>
        private void InitializeDetailView(ChronicServiceJustificationDataContract binding, Infrastructure.DataContract.Enum.EditorMode mode)
        {
            ChronicServiceJustificationEditor.SetCurrentChronicServiceJustification(binding, mode);
            IsShowEditor = true;
        }

        public bool HasChronicServiceJustifications
        {
            // Returns false when Binding is null. The count includes entries flagged Deleted,
            // because they remain in Binding until saved.
            get { return Binding is not null && Binding.Count > 0; }
        }

        public ChronicServiceJustificationDataContract[] ChronicServiceJustificationBinding
        {
            // Builds a new array on every read, and it includes entries flagged Deleted.
            get { return Binding.Select(GetDataContract).ToArray(); }
        }

        protected bool IsEditionEnabled
        {
            get { return _isEditionEnabled; }
            set { _isEditionEnabled = value; }
        }

        /// <summary>
        /// Re-evaluates only the create command, which depends on PatientComposite.CanAdd and on
        /// the entries in Binding.
        /// </summary>
        public void RefreshCommand()
        {
            _createChronicServiceJustification.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Creation needs a composite that allows adding. It is also refused while any entry not
        /// flagged Deleted has status Active, so at most one live Active justification can exist.
        /// With no Binding, creation is allowed.
        /// </summary>
        private bool CanCreate()
        {
            if (PatientComposite is not null && PatientComposite.CanAdd())
            {
                if (Binding is not null)
                {
                    // Example: Binding holds an Active entry flagged Deleted and a second entry
                    // with another status. The Where step drops the Deleted one, All finds no
                    // Active entry, and creation is allowed.
                    return ChronicServiceJustificationBinding.Where(s => s.SyncStatus != ConsentSyncStatus.Deleted).All(s => s.Status != Pharmacy.DataContract.Patient.Enum.PatientConsentStatus.Active);
                }
                return true;
            }

            return false;
        }

        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection is null)
                {
                    // The view is built over Binding only once and is then reused on every later
                    // read.
                    _itemCollection = new ListCollectionView(Binding);
                }

                // Sort descriptions are cleared before they are added, so each read of this
                // property leaves exactly these two sorts instead of stacking duplicates.
                _itemCollection.SortDescriptions.Clear();
                _itemCollection.SortDescriptions.Add(new SortDescription("Status", ListSortDirection.Ascending));
                _itemCollection.SortDescriptions.Add(new SortDescription("JustificationDate", ListSortDirection.Descending));

                // The filter always hides entries flagged Deleted, since they stay in Binding
                // until the record is saved. With IncludeInactive off, only entries whose status
                // is Active are shown.
                _itemCollection.Filter = item =>
                {
                    // Anything that is not the concrete item model type is hidden.
                    if (item is not ChronicServiceJustificationGridViewItemModel consentItemModel)
                    {
                        return false;
                    }

                    if (!IncludeInactive)
                    {
                        return consentItemModel.Binding.Status == Pharmacy.DataContract.Patient.Enum.PatientConsentStatus.Active && consentItemModel.SynchroStatus != ConsentSyncStatus.Deleted;
                    }

                    return consentItemModel.SynchroStatus != ConsentSyncStatus.Deleted;
                };

                return _itemCollection;
            }
        }

        public bool ConfirmationOnJustificationDeletion
        {
            get
            {
                // Reads the configuration value on each access, so a change in the application
                // context takes effect without reloading the grid.
                return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ConfirmationOnDefaultDeletion);
            }
        }

        public bool IsShowEditor
        {
            get { return _isShowEditor; }
            set
            {
                // The value is stored and raised even when it is unchanged, so setting it always
                // notifies the view.
                _isShowEditor = value;
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        public virtual bool IncludeInactive
        {
            get
            {
                return _includeInactive;
            }

            // Raising ItemCollection makes bindings re-read the getter, which assigns the filter
            // again so the new IncludeInactive value applies.
            set
            {
                _includeInactive = value;
                RaisePropertyChanged(() => IncludeInactive);
                RaisePropertyChanged(() => ItemCollection);
                CreateItem.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => HasChronicServiceJustifications);
            }
        }

        public virtual IChronicServiceJustificationEditorViewModel ChronicServiceJustificationEditor
        {
            get
            {
                // Caches the editor after the first read, so every later call returns the same
                // instance that EditorViewModel created.
                if (_currentEditorViewModel is not null)
                {
                    return _currentEditorViewModel;
                }

                _currentEditorViewModel = EditorViewModel;
                return _currentEditorViewModel;
            }
        }

        public virtual PlacementMode Placement
        {
            // Always Left, whatever the state.
            get { return PlacementMode.Left; }
        }

        public DelegateCommand CreateItem
        {
            get { return _createChronicServiceJustification; }
        }

        public DelegateCommand DeleteItemCommand
        {
            get { return _deleteChronicServiceJustification; }
        }

        public DelegateCommand<ChronicServiceJustificationGridViewItemModel> UpdateItemCommand
        {
            get { return _updateChronicServiceJustification; }
        }

        public DelegateCommand CopyItemCommand
        {
            get { return _copyChronicServiceJustification; }
        }

        protected virtual void DoCreateDataContractCommand()
        {
            // Works as a toggle: when the editor is already open, the command closes it and
            // nothing is saved.
            if (!IsShowEditor)
            {
                InitializeDetailView(new ChronicServiceJustificationDataContract(), EditorMode.Add);
            }
            else
            {
                IsShowEditor = false;
            }
        }

        protected virtual void DoDeleteDataContractCommand()
        {
            if (CurrentItem is ChronicServiceJustificationGridViewItemModel consentItemModel)
            {
                // An entry still marked Added goes through base.DeleteItem. Any other entry goes
                // through the override, which does not remove it from Binding; it is flagged
                // Deleted and stamped in UTC instead.
                if (consentItemModel.SynchroStatus == ConsentSyncStatus.Added)
                {
                    base.DeleteItem(consentItemModel);
                }
                else
                {
                    DeleteItem(consentItemModel);
                    consentItemModel.SynchroStatus = ConsentSyncStatus.Deleted;
                    consentItemModel.Binding.Deleted = DateTime.UtcNow;
                }

                // After a deletion, the view, the create command, the header and
                // HasChronicServiceJustifications are all refreshed, because removing an Active
                // entry can make creation allowed again.
                RaisePropertyChanged(() => ItemCollection);
                CreateItem.RaiseCanExecuteChanged();
                RefreshPatientHeader();
                RaisePropertyChanged(() => HasChronicServiceJustifications);
            }
        }

        /// <summary>
        /// Only marks the row dirty, and only when the item is in Binding and ManageDirtyRow is on;
        /// the item stays in the collection.
        /// </summary>
        protected override void DeleteItem(IChronicServiceJustificationGridViewItemModel dataModel)
        {
            if (Binding.Contains(dataModel) && ManageDirtyRow)
            {
                dataModel.SetDirtyRow();
            }
        }

        /// <summary>
        /// Checks only that a row is selected; the CurrentItem setter re-raises this after every
        /// selection change.
        /// </summary>
        private bool DoDeleteDataContractCommandCanExecute()
        {
            return CurrentItem is not null;
        }
        protected virtual void DoUpdateDataContractCommand(ChronicServiceJustificationGridViewItemModel chronicServiceJustificationGridViewItemModel)
        {
            if (!IsShowEditor)
            {
                // The editor receives a clone, so edits do not reach the grid row until DoSave
                // runs, and DoCancel only has to hide the editor. If Clone returns another type,
                // the as cast passes null.
                InitializeDetailView(chronicServiceJustificationGridViewItemModel.Binding.Clone() as ChronicServiceJustificationDataContract, EditorMode.Update);
            }
            else
            {
                IsShowEditor = false;
            }
            // These raises run whether the editor was opened or closed.
            CreateItem.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => HasChronicServiceJustifications);
        }

        /// <summary>
        /// An Active entry can always be copied. Any other entry can be copied only when no entry in
        /// Binding is Active, and this check also counts entries flagged Deleted.
        /// </summary>
        private bool CanCopy()
        {
            // Example: the selected entry is not Active and Binding holds an Active entry flagged
            // Deleted. All finds that entry, and copy is refused even though CanCreate would allow
            // creation.
            if (CurrentItem is null)
            {
                return false;
            }

            ChronicServiceJustificationDataContract consentDataContract = GetDataContract(CurrentItem);
            if (consentDataContract is not null)
            {
                if (consentDataContract.Status != Pharmacy.DataContract.Patient.Enum.PatientConsentStatus.Active)
                {
                    if (ChronicServiceJustificationBinding is not null)
                    {
                        return ChronicServiceJustificationBinding.All(pj => pj.Status != Pharmacy.DataContract.Patient.Enum.PatientConsentStatus.Active);
                    }

                    return false;
                }

                return true;
            }

            return false;
        }

        protected virtual void DoCopyDataContractCommand()
        {
            if (!IsShowEditor)
            {
                // Unlike the update path, no Clone is called before the editor gets the contract.
                InitializeDetailView(GetDataContract(CurrentItem), EditorMode.Copy);
            }
            else
            {
                IsShowEditor = false;
            }
            CreateItem.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => HasChronicServiceJustifications);
        }

        /// <summary>
        /// Only hides the editor. Binding is left as it was, because the editor worked on a
        /// separate contract or a clone.
        /// </summary>
        public void DoCancel()
        {
            IsShowEditor = false;
        }

        public void DoSave(EditorMode mode, ChronicServiceJustificationDataContract chronicServiceJustificationModified, ChronicServiceJustificationDataContract chronicServiceJustificationOriginal)
        {
            // The editor is hidden before the change is applied, so the commands and view raised
            // below see the closed state.
            IsShowEditor = false;
            switch (mode)
            {
                case EditorMode.Add:
                    AddItem(chronicServiceJustificationModified, true, false);
                    break;

                case EditorMode.Update:
                    UpdateItem(chronicServiceJustificationModified);
                    break;

                // A copy adds the edited contract as a new item and also writes back the original,
                // which the editor may have changed, for example its status.
                case EditorMode.Copy:
                    AddItem(chronicServiceJustificationModified, true, false);
                    UpdateItem(chronicServiceJustificationOriginal);
                    break;
            }

            // The view is refreshed from Binding before ItemCollection is raised, so the
            // re-applied sort and filter run over the updated items.
            RefreshViewWithBinding();
            RaisePropertyChanged(() => ItemCollection);
            CreateItem.RaiseCanExecuteChanged();
            RefreshPatientHeader();
            RaisePropertyChanged(() => HasChronicServiceJustifications);
        }

        public override IChronicServiceJustificationGridViewItemModel CurrentItem
        {
            get
            {
                return base.CurrentItem;
            }

            set
            {
                // The base setter runs first, then delete and copy are re-evaluated, since both of
                // their predicates read CurrentItem.
                base.CurrentItem = value;
                DeleteItemCommand.RaiseCanExecuteChanged();
                CopyItemCommand.RaiseCanExecuteChanged();
            }
        }

        public void RefreshPatientHeader()
        {
            // Skipped while Loading is true, so the header is not refreshed while
            // SetCurrentChronicServiceJustification is filling Binding.
            if (PatientComposite is not null && !Loading)
            {
                PatientComposite.RefreshPatientHeader(false);
            }
        }

        public IPatientDetailCompositeViewModel PatientComposite { get; set; }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Every navigation request matches this view model, but OnNavigatedTo always throws.
            // Data reaches it through SetCurrentChronicServiceJustification instead.
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Public entry point into the create toggle, so it also closes an open editor.
        /// </summary>
        public void DoAddChronicServiceJustification()
        {
            DoCreateDataContractCommand();
        }

        public void SetCurrentChronicServiceJustification(PatientDataContract patient)
        {
            // Active is false and Loading is true while the collection is replaced, and both are
            // restored at the end. Dirty flags are cleared first, so loading does not count as an
            // edit.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            SetPatient(patient);

            ChronicServiceJustificationDataContract[] chronicServiceJusificationDataContractCollection = null;
            // With a null patient or a null collection, AssignCollection receives null.
            if (patient is not null && patient.ChronicServiceJustificationCollection is not null)
            {
                // The initial order sorts by Status, then by StartDate descending. ItemCollection
                // sorts by JustificationDate instead.
                chronicServiceJusificationDataContractCollection = patient.ChronicServiceJustificationCollection
                    .OrderBy(p => p.Status)
                    .ThenByDescending(p => p.StartDate)
                    .ToArray();
            }
            AssignCollection(chronicServiceJusificationDataContractCollection, false);
            CreateItem.RaiseCanExecuteChanged();

            IsShowEditor = false;
            RaisePropertyChanged(() => HasChronicServiceJustifications);
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Replaces the caller's array reference with a freshly built array that includes entries
        /// flagged Deleted.
        /// </summary>
        public void AssignDataContext(ref ChronicServiceJustificationDataContract[] dataContract)
        {
            dataContract = ChronicServiceJustificationBinding;
        }

        public override void OnLanguageChange(global::System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Raising ItemCollection makes the view re-read its sort and filter after the culture
            // changes.
            RaisePropertyChanged(() => ItemCollection);
        }

        public void SetPatient(PatientDataContract patient)
        {
            _patient = patient;
            RaisePropertyChanged(() => IsNewOnePatient);
        }

        /// <summary>
        /// Raised from SetPatient, so bindings re-read this value each time the patient is
        /// replaced, including when it is set to null.
        /// </summary>
        public bool IsNewOnePatient
        {
            get
            {
                return _patient is null || ((Infrastructure.DataContract.DataContractBase)_patient).UniqueId == Guid.Empty;
            }
        }
    }
}
