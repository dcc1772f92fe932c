/*
 * Shows a patient's consents in a filtered grid and routes add, edit and delete through commands
 * and a lazily built editor view model. The create and update commands fill the editor with a new
 * or cloned contract and show it. The editor reports back through PatientConsentEditorAction,
 * which either adds or updates a row or only hides the editor. Deletion removes an unsynchronised
 * row outright, or keeps a synchronised row and flags it, and ItemCollection hides flagged rows.
 * SetConsentGridViewData loads the list, and PatientConsentBinding reads every row back as
 * contracts.
 */
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientConsentGridViewModel, IPatientConsentGridViewModel>))]
    public class PatientConsentGridViewModel : GridViewModelNoEditor<IPatientConsentGridViewItemModel, PatientConsentDataContract>, IPatientConsentGridViewModel
    {
        /// <summary>
        /// The editor is created on first use; the EditorViewModel getter gives it its
        /// back-reference to this grid.
        /// </summary>
        private readonly Lazy<IPatientConsentEditorViewModel> _editorViewModel;
        private readonly DelegateCommand _createConsent;
        private readonly DelegateCommand _deleteConsent;
        private readonly DelegateCommand<PatientConsentGridViewItemModel> _updateConsent;

        protected IPatientConsentEditorViewModel EditorViewModel
        {
            get
            {
                // IsValueCreated is checked before Value is touched, so the back-reference is set
                // only once, when the editor is first built.
                if (!_editorViewModel.IsValueCreated)
                {
                    _editorViewModel.Value.PatientConsentGrid = this;
                }

                return _editorViewModel.Value;
            }
        }

        /// <summary>
        /// Supplies the current patient to the editor; it may be null, in which case the editor
        /// receives an empty patient.
        /// </summary>
        public IPatientConsentViewModel PatientConsentParentViewModel { get; set; }

        bool _isShowEditor;

        public void PatientConsentEditorAction(PatientConsentModalResult<PatientConsentDataContract> editorActionResult)
        {
            // Any result other than Save, including Cancel, only closes the editor and leaves the
            // rows untouched.
            if (editorActionResult.Result == PatientConsentModalResult<PatientConsentDataContract>.Button.Save)
            {
                DoSave(editorActionResult);
            }
            else
            {
                DoCancel();
            }
        }

        protected void DoSave(PatientConsentModalResult<PatientConsentDataContract> editorActionResult)
        {
            // The editor is hidden before its data is applied to the grid.
            IsShowEditor = false;

            switch (editorActionResult.EditorMode)
            {
                case PatientConsentEditorMode.Add:

                    this.AddItem(editorActionResult.ModifiedData, true, false);
                    break;
                case PatientConsentEditorMode.Update:

                    this.UpdateItem(editorActionResult.ModifiedData);
                    break;
            }

            // Re-raising ItemCollection makes its getter install the filter again, so the saved
            // row is shown or hidden by its new status.
            RefreshViewWithBinding();
            RaisePropertyChanged(() => this.ItemCollection);
            CreateItemCommand.RaiseCanExecuteChanged();
        }

        protected void DoCancel()
        {
            IsShowEditor = false;
        }

        public DelegateCommand CreateItemCommand
        {
            get { return _createConsent; }
        }

        public DelegateCommand DeleteItemCommand
        {
            get { return _deleteConsent; }
        }

        public DelegateCommand<PatientConsentGridViewItemModel> UpdateItemCommand
        {
            get { return _updateConsent; }
        }

        public bool CanCreate()
        {
            // Creation needs an active patient who isn't deceased.
            return (ViewModelFactory.ApplicationContext.ActivePatient == null
                    || ViewModelFactory.ApplicationContext.ActivePatient.IsDeceased()) ? false : true;
        }

        protected virtual void DoCreateCommand()
        {
            // The command acts as a toggle: pressing create while the editor is open closes it
            // without adding anything.
            if (!IsShowEditor)
            {
                // A new consent starts as Standard with an empty note, so the editor always has a
                // note object to bind to.
                InitializeDetailView(new PatientConsentDataContract
                {
                    Type = ConsentType.Standard,
                    Note = new NoteDataContract()
                },
                PatientConsentEditorMode.Add);
            }
            else
            {
                IsShowEditor = false;
            }
        }

        protected virtual void DoDeleteCommand()
        {
            // Only rows of the concrete item type are handled; any other current item makes the
            // command do nothing.
            var patientConsent = CurrentItem as PatientConsentGridViewItemModel;
            if (patientConsent != null)
            {
                // A consent never synchronised is removed outright; one already synchronised stays
                // in the list, is flagged Deleted and gets a UTC deletion time so the removal
                // can be synchronised.
                if (patientConsent.SynchroStatus == ConsentSyncStatus.Added)
                {
                    // Calls the base removal; the override below only marks the row.
                    base.DeleteItem(patientConsent);
                }
                else
                {
                    // The override keeps the row in Binding and only flags it dirty; the Deleted
                    // status then hides it from ItemCollection.
                    DeleteItem(patientConsent);
                    patientConsent.SynchroStatus = ConsentSyncStatus.Deleted;
                    patientConsent.Binding.Deleted = DateTime.UtcNow;
                }
                RaisePropertyChanged(() => this.ItemCollection);
                CreateItemCommand.RaiseCanExecuteChanged();
            }
        }

        private bool DoDeleteCommandCanExecute()
        {
            // Delete is enabled whenever a row is selected; the CurrentItem setter re-queries this
            // check.
            return (CurrentItem != null);
        }

        public bool ConfirmationOnConsentDeletion
        {
            get
            {
                return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(Infrastructure.DataContract.Enum.ConfigurationProperty.ConfirmationOnDefaultDeletion);
            }
        }

        protected override void DeleteItem(IPatientConsentGridViewItemModel dataModel)
        {
            // Only rows held by this grid are flagged, and only when dirty-row tracking is
            // enabled; otherwise the call has no effect.
            if (base.Binding.Contains(dataModel) && base.ManageDirtyRow)
            {
                dataModel.SetDirtyRow();
            }
        }

        protected virtual void DoUpdateCommand(PatientConsentGridViewItemModel patientConsentGridViewItemModel)
        {
            if (!IsShowEditor)
            {
                // The editor works on a clone, so cancelling leaves the row's contract unchanged;
                // changes reach the row only through DoSave and UpdateItem.
                var patientConsentForEditing = patientConsentGridViewItemModel.Binding.Clone() as PatientConsentDataContract;
                // Older consents may have no note; one is added so the editor can bind to it.
                patientConsentForEditing.Note = patientConsentForEditing.Note ?? new NoteDataContract();

                InitializeDetailView(patientConsentForEditing, PatientConsentEditorMode.Update);
            }
            else
            {
                IsShowEditor = false;
            }
            CreateItemCommand.RaiseCanExecuteChanged();
        }

        public PatientConsentDataContract[] PatientConsentBinding
        {
            // Built from Binding and not from the filtered view, so inactive rows and rows flagged
            // Deleted are included as well.
            get { return Binding.Select(GetDataContract).ToArray(); }
        }

        public void AssignDataContext(ref PatientConsentDataContract[] dataContract)
        {
            dataContract = PatientConsentBinding;
        }

        public bool IsShowEditor
        {
            get { return _isShowEditor; }
            set
            {
                _isShowEditor = value;

                this.RaisePropertyChanged(() => IsShowEditor);
            }
        }

        private void InitializeDetailView(PatientConsentDataContract binding, PatientConsentEditorMode mode)
        {
            // Falls back to an empty patient when no parent view model is set.
            var patient = new PatientDataContract();
            if (PatientConsentParentViewModel != null)
            {
                PatientConsentParentViewModel.GetCurrentPatientEventRaised(out patient);
            }

            // The editor is filled before it is shown, so it never displays stale data.
            PatientConsentEditor.SetConsentEditorData(mode, binding, patient);
            IsShowEditor = true;
        }

        ListCollectionView _itemCollection;

        public ListCollectionView ItemCollection
        {
            get
            {
                // The view over Binding is created once; each read clears its sorting and replaces
                // its filter, and setting a ListCollectionView filter refreshes the view.
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(this.Binding);
                }

                _itemCollection.SortDescriptions.Clear();
                _itemCollection.Filter = item =>
                {
                    var pc = item as PatientConsentGridViewItemModel;
                    if (pc != null)
                    {
                        // Rows flagged Deleted are deleted consents waiting for synchronisation
                        // and are always hidden.
                        if (IncludeInactive == true)
                        {
                            //If inactive we pass everything that is not marked as deleted
                            return pc.SynchroStatus != ConsentSyncStatus.Deleted;
                        }
                        else
                        {
                            // By default only Active consents and those WithGuaranteesOfPayment
                            // are shown.
                            return (pc.Status == PatientConsentStatus.Active || pc.Status == PatientConsentStatus.WithGuaranteesOfPayment)
                                && (pc.SynchroStatus != ConsentSyncStatus.Deleted);
                        }
                    }

                    // Items that aren't the concrete row type are never shown.
                    return false;
                };

                return _itemCollection;

            }
        }
        bool _includeInactive;
        public virtual bool IncludeInactive
        {
            get { return _includeInactive; }
            set
            {
                _includeInactive = value;
                this.RaisePropertyChanged(() => IncludeInactive);
                // The filter reads IncludeInactive each time it runs, and re-raising
                // ItemCollection makes bindings call the getter, which reapplies the filter.
                RaisePropertyChanged(() => this.ItemCollection);
                CreateItemCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual PlacementMode Placement
        {
            get { return PlacementMode.Left; }
        }

        IPatientConsentEditorViewModel _currentEditorViewModel;
        public virtual IPatientConsentEditorViewModel PatientConsentEditor
        {
            get
            {
                // The first editor obtained is cached, so every later call returns the same
                // instance.
                if (_currentEditorViewModel != null)
                {
                    return _currentEditorViewModel;
                }

                _currentEditorViewModel = EditorViewModel;
                return _currentEditorViewModel;
            }
        }

        public override IPatientConsentGridViewItemModel CurrentItem
        {
            get
            {
                return base.CurrentItem;
            }
            set
            {
                base.CurrentItem = value;
                // The delete command depends on the selection, so its enabled state is refreshed
                // on every change.
                this.DeleteItemCommand.RaiseCanExecuteChanged();
            }
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        public PatientConsentGridViewModel()
            : base(typeof(PatientConsentGridViewModel).Name)
        {
            _createConsent = new DelegateCommand(DoCreateCommand, CanCreate);
            _deleteConsent = new DelegateCommand(DoDeleteCommand, DoDeleteCommandCanExecute);
            // Update has no can-execute check; DoUpdateCommand itself toggles the editor closed
            // when it is already open.
            _updateConsent = new DelegateCommand<PatientConsentGridViewItemModel>(DoUpdateCommand);

            // The factory returns a Lazy, so the editor isn't built until EditorViewModel is first
            // read.
            _editorViewModel = GetViewModelFactory<IPatientConsentEditorViewModel>();
        }

        public void SetConsentGridViewData(PatientConsentDataContract[] patientConsentList)
        {
            // Dirty flags are cleared before the new collection is assigned, so flags from the old
            // rows don't carry over to the new ones.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            AssignCollection(patientConsentList);
            this.CreateItemCommand.RaiseCanExecuteChanged();
            // Any open editor is closed because it may refer to a consent from the previous list.
            IsShowEditor = false;

            Active = true;
            Loading = false;
        }

        public void CreateConsentGridItem()
        {
            DoCreateCommand();
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Re-raising ItemCollection after the base handles the culture change makes the grid
            // re-read and re-render its rows.
            RaisePropertyChanged(() => ItemCollection);
        }
    }

    /// <summary>
    /// Carries the editor's outcome back to the grid: which button was pressed, whether it was
    /// adding or updating, and the contract before and after editing.
    /// </summary>
    public class PatientConsentModalResult<TDataContract>
    {
        public PatientConsentModalResult(Button result, PatientConsentEditorMode editorMode, TDataContract originalDataContract, TDataContract modifiedDataContract)
        {
            Result = result;
            EditorMode = editorMode;
            OriginalData = originalDataContract;
            ModifiedData = modifiedDataContract;
        }

        public PatientConsentEditorMode EditorMode { get; private set; }

        public enum Button
        {
            /// <summary>
            /// Only Save triggers any change; PatientConsentEditorAction treats every other value
            /// as a cancel.
            /// </summary>
            Cancel = 0,
            Save = 1
        }

        public Button Result { get; private set; }

        public TDataContract OriginalData { get; private set; }

        public TDataContract ModifiedData { get; private set; }
    }
}
