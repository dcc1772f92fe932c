/*
 * Shows a patient's clinical problems (allergies, other problem types and a special "no known
 * allergies" marker row) in a grid and keeps that list consistent as it is loaded, edited and
 * synchronized. SetCurrentClinicalInformation fills the base Binding collection, and
 * ItemCollection wraps Binding in a sorted, grouped and filtered view. The create, edit and
 * show-note commands open a detail editor, and DoSave or DoCancel closes it again. DIS profile
 * refreshes replace DIS-sourced rows and merge into local rows that have the same DisNumber.
 * Nearly every change then re-raises the derived allergy flags, notifies the parent view model's
 * verify-allergy command and refreshes the patient header.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;

using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Workflow;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Argument;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.Context;
using VM = Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Each row is an item model wrapping a ClinicalProblemsDataContract, and GetDataContract maps
    /// a row back to its contract. The class also serves as the persistence source through
    /// AssignDataContext.
    /// </summary>
    public class PatientClinicalInformationGridViewModel : GridViewModel<IPatientClinicalInformationGridViewItemModel, IPatientDetailClinicalProblemEditorViewModel, ClinicalProblemsDataContract>,
        IPatientClinicalInformationGridViewModel,
        IPersistenceService<ClinicalProblemsDataContract[]>,
        IPatientClinicalInformationChildViewModel
    {
        #region Fields

        /// <summary>
        /// Both handlers come from factory delegates, so they are resolved on first use rather than
        /// at construction.
        /// </summary>
        private readonly Lazy<IDisDataHandler> _disDataHandler;
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;
        /// <summary>
        /// Receives RaiseVerifyAllergyCommandCanExecuteChanged after every allergy-affecting
        /// change. It is separate from the settable PatientClinicalInformationViewModel property,
        /// which handles the header refresh and message boxes and may be null.
        /// </summary>
        private readonly IPatientClinicalInformationViewModel _patientClinicalInformationViewModel;
        /// <summary>
        /// Set once the editor has been given its back-reference to this grid.
        /// </summary>
        private bool _detailClinicalProblemEditorFirstTime;
        /// <summary>
        /// Stays null until AllergenTypes is first read; after that the catalog is loaded at most
        /// once per instance.
        /// </summary>
        private Lazy<List<AllergenTypeDataContract>> _allergenTypes;
        /// <summary>
        /// Created once over Binding. Its sort, group and filter settings are rebuilt on every read
        /// of ItemCollection.
        /// </summary>
        private ListCollectionView _itemCollection;
        private bool _isShowEditor;
        private bool _isShowNoteEditor;
        /// <summary>
        /// Mirrors whether the first no-known-allergy row exists and is not Inactive. After loads
        /// and toggles it is recomputed from the rows by CheckNoKnownAllergyIsActive.
        /// </summary>
        private bool _noKnownAllergy;
        private bool _includeInactive;
        private readonly ICommand _createNoKnownAllergy;
        private readonly ICommand _showNoteCommand;
        private readonly ICommand _createClinicalProblem;
        private readonly ICommand _editClinicalProblem;
        private readonly DelegateCommand _deleteClinicalProblem;
        /// <summary>
        /// True between Unsubscribe and Subscribe; while set, DoNoKnownAllergyCommand returns
        /// without doing anything.
        /// </summary>
        private bool _doNotExecute;

        #endregion

        #region Constructor and Destructor

        public PatientClinicalInformationGridViewModel(Func<ICdmDataHandler> cdmDataHandler, Func<IDisDataHandler> disDataHandler,  IPatientClinicalInformationViewModel patientClinicalInformationViewModel)
            : base(typeof(PatientClinicalInformationGridViewModel).Name)
        {
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
            _patientClinicalInformationViewModel = patientClinicalInformationViewModel;
            // The create command's CanExecute blocks deceased patients, and it is re-evaluated at
            // the end of SetCurrentClinicalInformation.
            _createClinicalProblem = new DelegateCommand(DoCreateDataContractCommand, CanCreateDataContract);
            _createNoKnownAllergy = new DelegateCommand(DoNoKnownAllergyCommand);
            _editClinicalProblem = new DelegateCommand(DoEditDataContractCommand);
            // Delete availability depends on the selected row, so the CurrentItem setter raises
            // CanExecuteChanged on this command.
            _deleteClinicalProblem = new DelegateCommand(DoDeleteDataContractCommand, () => CanExecuteDelete);
            _showNoteCommand = new DelegateCommand<IPatientClinicalInformationGridViewItemModel>(DoShowNoteCommand);
        }

        #endregion


        #region Properties

        protected ICdmDataHandler CdmDataHandler
        {
            get { return _cdmDataHandler.Value; }
        }
        protected IDisDataHandler DisDataHandler
        {
            get { return _disDataHandler.Value; }
        }

        public List<AllergenTypeDataContract> AllergenTypes
        {
            get
            {
                // The Lazy is created on first access, so the catalog is only read when
                // ReadAllergenTypeName actually needs it.
                if (_allergenTypes == null)
                {
                    _allergenTypes = new Lazy<List<AllergenTypeDataContract>>(() => CdmDataHandler.ReadAllAllergenType().ToList());
                }
                return _allergenTypes.Value;
            }
        }

        /// <summary>
        /// Only rows whose System is Local can be deleted, so DIS rows always return false. With no
        /// selection it also returns false.
        /// </summary>
        public virtual bool CanExecuteDelete
        { 
            get
            {
                if (CurrentItem == null) { return false; }
                var selectedClinical = GetDataContract(CurrentItem);
                return selectedClinical != null && selectedClinical.System == InformationSystem.Local;
            }
        }

        public void RefreshPatientHeader()
        {
            // Skipped while Loading, so a reload in SetCurrentClinicalInformation does not refresh
            // the header halfway through.
            if (PatientClinicalInformationViewModel != null && !Loading)
            {
                PatientClinicalInformationViewModel.RefreshPatientHeader();
            }
        }

        /// <summary>
        /// Gets the detail clinical problem editor
        /// </summary>
        public IPatientDetailClinicalProblemEditorViewModel DetailClinicalProblemEditor
        {
            get
            {
                // On the first access the editor is given a reference to this grid; later accesses
                // just return the editor.
                if (_detailClinicalProblemEditorFirstTime == false)
                {
                    EditorViewModel.PatientClinicalInformationGridViewModel = this;
                    _detailClinicalProblemEditorFirstTime = true;
                }
                return EditorViewModel;
            }
        }

        public override IPatientClinicalInformationGridViewItemModel CurrentItem
        {
            get { return base.CurrentItem; }
            set
            {
                base.CurrentItem = value;
                // Raised after the base setter runs, so CanExecuteDelete is evaluated against the
                // new selection.
                _deleteClinicalProblem.RaiseCanExecuteChanged();
            }
        }

        public void RefreshGrid()
        {
            // Works on a clone of the selected row's contract, which requires a selected row. A
            // status change reaches the row only through SetCurrentClinicalProblems.
            var dataContract = (ClinicalProblemsDataContract)GetDataContract(CurrentItem).Clone();
            // An active allergy contradicts the no-known-allergy marker, so the marker row is
            // deactivated.
            if (NoKnownAllergy 
                && dataContract.Status != ClinicalInformationItemStatus.Inactive 
                && dataContract.Type != ClinicalProblemsType.NoKnownAllergies 
                && dataContract.Type == ClinicalProblemsType.Allergy)
            {
                DeactivateNoKnownAllergy();
            }

            // In British Columbia with DIS active, a refuted active allergy is forced Inactive,
            // and the duplicate check below is skipped for it.
            if (dataContract.Refute 
                && dataContract.Status != ClinicalInformationItemStatus.Inactive
                && dataContract.Type == ClinicalProblemsType.Allergy
                && ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.BritishColumbia))
            {
                dataContract.Status = ClinicalInformationItemStatus.Inactive;
                CurrentItem.SetCurrentClinicalProblems(dataContract);
            }
            else if (Binding != null)
            {
                // Looks for another row with exactly the same Name, a different UniqueId and a
                // status other than Inactive. For example, two active "Penicillin" rows with
                // different ids cause the message, and the current row is made Inactive.
                if (Binding.Select(clinicalProblemsModel => new { clinicalProblemsModel, rowDataContract = GetDataContract(clinicalProblemsModel) })
                    .Where(a => a.rowDataContract.Name == dataContract.Name && a.rowDataContract.UniqueId != dataContract.UniqueId && !(a.rowDataContract.Status == ClinicalInformationItemStatus.Inactive))
                    .Select(a => a.rowDataContract).Any())
                {
                    // The message box is tied to the active workflow's instance id, or Guid.Empty
                    // if there is none. It has a single Ok button, a callback that does nothing,
                    // and bilingual French/English text.
                    var messageBoxArg = new MessageBoxArgument((ViewModelFactory.ApplicationContext.ActiveWorkflow != null ? ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId : Guid.Empty),
                        new UIMessageBoxViewModel(Guid.NewGuid(),
                            new List<WorkflowMessageBoxButtonDataContract>
                            {
                                new WorkflowMessageBoxButtonDataContract
                                {
                                    Key = "Ok",
                                    Caption = new SoftwareLanguageDictionary("Ok", "Ok")
                                }
                            },
                            new SoftwareLanguageDictionary(string.Empty, string.Empty),
                            new SoftwareLanguageDictionary("Duplication de l'allergie/intolerance/réaction indésirable [" + dataContract.Name + "] a été trouvée", "Duplicated Allergy/intolerance/Adverse Reaction found [" + dataContract.Name + "] already exists in this profile."),
                            null, (r, p, m) => { },
                            null));
                    // The message is shown only when the property is set, but the row is
                    // inactivated either way.
                    if (PatientClinicalInformationViewModel != null)
                    {
                        PatientClinicalInformationViewModel.ShowMessageBox(messageBoxArg);
                    }
                    dataContract.Status = ClinicalInformationItemStatus.Inactive;
                    CurrentItem.SetCurrentClinicalProblems(dataContract);
                }
            }

            RaisePropertyChanged(() => Binding);
            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsUnspecifiedPatientAllergiesWarningVisible);
            RaisePropertyChanged(() => IsPatientHasAllergiesIndicatorVisible);
            _patientClinicalInformationViewModel.RaiseVerifyAllergyCommandCanExecuteChanged();
        }

        /// <summary>
        /// For a new entry, the editor receives the Name of every row; otherwise it receives an
        /// empty array. In both cases the editor is then shown.
        /// </summary>
        private void InitializeDetailView(ClinicalProblemsDataContract binding, bool newOne)
        {
            if (newOne)
            {
                var names = Binding.Select(dataModel => GetDataContract(dataModel).Name).ToArray();
                DetailClinicalProblemEditor.SetCurrentClinicalProblems(new[] { binding }, true, names);
            }
            else
            {
                var names = new string[] {};
                DetailClinicalProblemEditor.SetCurrentClinicalProblems(new[] { binding }, false, names);
            }
            IsShowEditor = true;
        }

        /// <summary>
        /// For each DIS problem, a local row with the same DisNumber is updated in place; if none
        /// exists, the DIS contract is added as its own row. A null profile or null problem list
        /// does nothing.
        /// </summary>
        private void LoadDisAllergyIntolerance(DisProfileDataContract disProfile)
        {
            if (disProfile == null || disProfile.ClinicalProblems == null) { return; }
            foreach (var clinicalProblem in disProfile.ClinicalProblems)
            {
                var model = Binding.FirstOrDefault(item => GetDataContract(item).DisNumber == clinicalProblem.DisNumber && GetDataContract(item).System == InformationSystem.Local);
                if (model == null)
                {
                    // CreateDataModel registers the contract with the base class, so
                    // GetDataContract works for the new row once it is added to Binding.
                    var itemModel = CreateDataModel(clinicalProblem);
                    Binding.Add(itemModel);
                }
                else
                {
                    var localClinicalProblemsDataContract = GetDataContract(model);
                    localClinicalProblemsDataContract.Responsible = clinicalProblem.Responsible;
                    localClinicalProblemsDataContract.ServiceLocationAddress = clinicalProblem.ServiceLocationAddress;
                    localClinicalProblemsDataContract.DataEnterDate = clinicalProblem.DataEnterDate;
                    // MergeExternal returns the merged note, and the result is assigned back to
                    // the local contract.
                    localClinicalProblemsDataContract.Note = localClinicalProblemsDataContract.Note.MergeExternal(clinicalProblem.Note);
                    model.RefreshDataModel();
                    // Keeps the detail editor in step with the updated local contract.
                    DetailClinicalProblemEditor.RefreshClinicalProblems(localClinicalProblemsDataContract);
                }

            }
        }

        #endregion

        /// <summary>
        /// Delete is shown in Quebec, or anywhere DIS is not activated.
        /// </summary>
        public bool IsDeleteVisible { get { return ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec || !ViewModelFactory.ApplicationContext.IsDisActivated(); } }
        public bool IsDisActivatedAndRegionIsNotQC
        {
            get { return IsDisActivated && !(ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec); }
        }
        #region Protected Methods

        protected ClinicalInformationDataContract CurrentClinicalInformationDataContract { get; set; }

        #endregion

        /// <summary>
        /// Sort keys apply in this order: SystemName descending, ItemType, AllergenType (British
        /// Columbia DIS only), then BindingName. The descriptors are cleared first, so rereading
        /// the property does not stack them.
        /// </summary>
        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(Binding);
                }
                _itemCollection.SortDescriptions.Clear();
                _itemCollection.SortDescriptions.Add(new SortDescription("SystemName", ListSortDirection.Descending));
                _itemCollection.SortDescriptions.Add(new SortDescription("ItemType", ListSortDirection.Ascending));

                if (ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.BritishColumbia))
                {
                    _itemCollection.SortDescriptions.Add(new SortDescription("AllergenType", ListSortDirection.Ascending));
                }

                _itemCollection.SortDescriptions.Add(new SortDescription("BindingName", ListSortDirection.Ascending));

                if (_itemCollection.GroupDescriptions != null)
                {
                    _itemCollection.GroupDescriptions.Clear();
                    // Rows are grouped by ItemType. Outside Quebec with DIS active, they are
                    // sub-grouped by SystemName.
                    _itemCollection.GroupDescriptions.Add(new PropertyGroupDescription("ItemType"));
                    if (IsDisActivatedAndRegionIsNotQC)
                    {
                        _itemCollection.GroupDescriptions.Add(new PropertyGroupDescription("SystemName"));
                    }
                }

                // The marker row is never listed; its state is exposed by NoKnownAllergy,
                // NoKnownAllergyLastUpdate and NoKnownAllergyUsername instead. Items that are not
                // PatientClinicalInformationGridViewItemModel are hidden.
                _itemCollection.Filter = item=>
                {
                    var model = item as PatientClinicalInformationGridViewItemModel;
                    if (model == null) { return false; }
                    var returnValue = !(model.Category == ClinicalProblemsType.NoKnownAllergies);
                    // For example, with IncludeInactive false an Inactive allergy row is hidden;
                    // with it true, every non-marker row is shown.
                    if (!IncludeInactive)
                    {
                        returnValue = returnValue && model.Binding.Status == ClinicalInformationItemStatus.Active;
                    }
                    return returnValue;
                };
                return _itemCollection;
            }
        }

        public bool IsShowEditor
        {
            get { return _isShowEditor; }
            set
            {
                _isShowEditor = value;
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        public bool IsShowNoteEditor
        {
            get { return _isShowNoteEditor; }
            set
            {
                _isShowNoteEditor = value;
                RaisePropertyChanged(() => IsShowNoteEditor);
            }
        }

        /// <summary>
        /// Reads the first marker row whatever its status, and returns null when there is none.
        /// </summary>
        public DateTime? NoKnownAllergyLastUpdate
        {
            get
            {
                var noKnowAllergies = ReturnNoKnownAllergyIfExist();
                return noKnowAllergies == null ? (DateTime?)null : noKnowAllergies.LastUpdate;
            }
        }

        public string NoKnownAllergyUsername
        {
            get
            {
                var noKnowAllergies = ReturnNoKnownAllergyIfExist();
                return noKnowAllergies == null ? null : noKnowAllergies.Username;
            }
        }

        /// <summary>
        /// Setting the same value returns early, so no dirty flag is raised. Otherwise the dirty
        /// flag is handled before the new value is stored.
        /// </summary>
        public virtual bool NoKnownAllergy
        {
            set
            {
                if (_noKnownAllergy == value) { return; }

                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => NoKnownAllergy));
                _noKnownAllergy = value;
                RaisePropertyChanged(() => NoKnownAllergy);
                RaisePropertyChanged(() => IsUnspecifiedPatientAllergiesWarningVisible);
                RaisePropertyChanged(() => IsPatientHasAllergiesIndicatorVisible);
                _patientClinicalInformationViewModel.RaiseVerifyAllergyCommandCanExecuteChanged();
            }
            get { return _noKnownAllergy; }
        }

        public virtual bool NoKnownAllergyVisible
        {
            get
            {
                // Uses the user context's province, not the application context's active province.
                return ViewModelFactory.UserContextManager.Current.Province != EnumCanadaProvince.BritishColumbia;
            }
        }

        public virtual bool IncludeInactive
        {
            get { return _includeInactive; }
            // There is no equality check, so every set re-raises the view and allergy-flag
            // notifications.
            set
            {
                _includeInactive = value;
                RaisePropertyChanged(() => IncludeInactive);
                RaisePropertyChanged(() => ItemCollection);
                RaisePropertyChanged(() => IsUnspecifiedPatientAllergiesWarningVisible);
                RaisePropertyChanged(() => IsPatientHasAllergiesIndicatorVisible);
                _patientClinicalInformationViewModel.RaiseVerifyAllergyCommandCanExecuteChanged();
            }
        }

        public bool IsAllergenTypeVisible
        {
            get
            {
                return IsAlbertaDisActivated || IsNewfoundlandAndLabradorDisActivated;
            }
        }

        /// <summary>
        /// True only when the marker is off and no allergy row counts. Inactive allergies count
        /// only when IncludeInactive is set. For example, a single Inactive allergy with
        /// IncludeInactive false shows the warning; with IncludeInactive true it hides it.
        /// </summary>
        public bool IsUnspecifiedPatientAllergiesWarningVisible
        {
            get
            {
                return !NoKnownAllergy && (Binding == null || !Binding.OfType<PatientClinicalInformationGridViewItemModel>().Any(ci => ci.Category == ClinicalProblemsType.Allergy
                    && ci.Binding != null && (IncludeInactive || ci.Binding.Status == ClinicalInformationItemStatus.Active)));
            }
        }

        /// <summary>
        /// Unlike the warning, this ignores IncludeInactive: only Active allergy rows turn the
        /// indicator on.
        /// </summary>
        public bool IsPatientHasAllergiesIndicatorVisible
        {
            get
            {
                if (!NoKnownAllergy && Binding != null)
                {
                    return Binding.OfType<PatientClinicalInformationGridViewItemModel>().Any(ci => ci.Category == ClinicalProblemsType.Allergy
                            && ci.Binding != null && ci.Binding.Status == ClinicalInformationItemStatus.Active);
                }
                return false;
            }
        }

        /// <summary>
        /// Only the first marker row is checked, even if Binding holds several.
        /// </summary>
        private bool CheckNoKnownAllergyIsActive()
        {
            var noKnowAllergy = ReturnNoKnownAllergyIfExist();
            return noKnowAllergy != null && GetDataContract(noKnowAllergy).Status != ClinicalInformationItemStatus.Inactive;
        }

        private IPatientClinicalInformationGridViewItemModel ReturnNoKnownAllergyIfExist()
        {
            return ReturnAllNoKnownAllergies().FirstOrDefault();
        }

        /// <summary>
        /// Returns marker rows of any status, and needs Binding to be non-null.
        /// </summary>
        private IPatientClinicalInformationGridViewItemModel[] ReturnAllNoKnownAllergies()
        {
            return Binding.Where(dataModel => GetDataContract(dataModel).Type == ClinicalProblemsType.NoKnownAllergies).ToArray();
        }

        /// <summary>
        /// The marker's Name is the enum member's name. Its creation and modification stamps both
        /// use the current user's full name and id.
        /// </summary>
        private ClinicalProblemsDataContract CreateNoKnownAllergy()
        {
            var noKnownAllergy = new ClinicalProblemsDataContract
            {
                Name = ClinicalProblemsType.NoKnownAllergies.ToString(),
            };
            noKnownAllergy.Creation = DateTimeContext.UtcNow;
            noKnownAllergy.CreationUserIdentifier = new UserIdentifierDataContract
            {
                UserName = ViewModelFactory.UserContextManager.Current.FullName,
                UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
            };
            noKnownAllergy.Type = ClinicalProblemsType.NoKnownAllergies;
            noKnownAllergy.Severity = ClinicalProblemsSeverity.Undefined;
            noKnownAllergy.Status = ClinicalInformationItemStatus.Active;
            UpdateNoKnownAllergy(noKnownAllergy);

            return noKnownAllergy;
        }

        /// <summary>
        /// Stamps the modification time and the current user onto the given contract; it is called
        /// again each time a marker row is activated or deactivated.
        /// </summary>
        private void UpdateNoKnownAllergy(ClinicalProblemsDataContract clinicalProblemsDataContract)
        {
            clinicalProblemsDataContract.Modification = DateTimeContext.UtcNow;
            clinicalProblemsDataContract.ModificationUserIdentifier = new UserIdentifierDataContract
            {
                UserName = ViewModelFactory.UserContextManager.Current.FullName,
                UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
            };
        }

        /// <summary>
        /// A null argument means no marker row exists yet, so one is created and added. Otherwise
        /// the existing row is reused, so repeated toggles do not create more marker rows.
        /// </summary>
        private void ActivateNoKnownAllergy(IPatientClinicalInformationGridViewItemModel noKnownAllergyItem)
        {
            if (noKnownAllergyItem == null)
            {
                var dataContract = CreateNoKnownAllergy();
                AddItem(dataContract, true, false);
                // Finds the new row by reference identity with the contract just added, which
                // relies on AddItem having wrapped that same instance.
                noKnownAllergyItem = Binding.First(dataModel =>
                {
                    return ReferenceEquals(GetDataContract(dataModel), dataContract);
                });
            }

            UpdateNoKnownAllergy(GetDataContract(noKnownAllergyItem));
            GetDataContract(noKnownAllergyItem).Status = ClinicalInformationItemStatus.Active;
            // Only rows of type Allergy are inactivated; other problem types keep their status.
            foreach (var item in Binding.Where(dataModel => !ReferenceEquals(dataModel, noKnownAllergyItem) && GetDataContract(dataModel).Type == ClinicalProblemsType.Allergy))
            {
                GetDataContract(item).Status = ClinicalInformationItemStatus.Inactive;
            }

            // The flag is recomputed from the rows rather than set to true, so it always matches
            // the marker row's actual status.
            NoKnownAllergy = CheckNoKnownAllergyIsActive();

            RaisePropertyChanged(() => NoKnownAllergyLastUpdate);
            RaisePropertyChanged(() => NoKnownAllergyUsername);
            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsUnspecifiedPatientAllergiesWarningVisible);
            RaisePropertyChanged(() => IsPatientHasAllergiesIndicatorVisible);
            _patientClinicalInformationViewModel.RaiseVerifyAllergyCommandCanExecuteChanged();
            // Refresh the allergies indicator on the patient banner.
            RefreshPatientHeader();
        }

        /// <summary>
        /// Inactivates and re-stamps every marker row that is not already Inactive. With no marker
        /// rows it returns early, without notifications or a header refresh.
        /// </summary>
        private void DeactivateNoKnownAllergy()
        {
            var allNoKnownAllergies = ReturnAllNoKnownAllergies();
            if (allNoKnownAllergies == null || !allNoKnownAllergies.Any()){ return; }

            // The array is built before the loop, so changing statuses does not alter the sequence
            // being enumerated.
            foreach (var item in allNoKnownAllergies.Select(GetDataContract).Where(i => i.Status != ClinicalInformationItemStatus.Inactive).ToArray())
            {
                UpdateNoKnownAllergy(item);
                item.Status = ClinicalInformationItemStatus.Inactive;
            }

            NoKnownAllergy = CheckNoKnownAllergyIsActive();

            RaisePropertyChanged(() => NoKnownAllergyLastUpdate);
            RaisePropertyChanged(() => NoKnownAllergyUsername);
            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsUnspecifiedPatientAllergiesWarningVisible);
            RaisePropertyChanged(() => IsPatientHasAllergiesIndicatorVisible);
            _patientClinicalInformationViewModel.RaiseVerifyAllergyCommandCanExecuteChanged();
            // Refresh the allergies indicator on the patient banner.
            RefreshPatientHeader();
        }

        #region Commands

        public ICommand NoKnownAllergyCommand
        {
            get { return _createNoKnownAllergy; }
        }

        public ICommand ShowNoteCommand
        {
            get { return _showNoteCommand; }
        }

        public ICommand CreateItem
        {
            get { return _createClinicalProblem; }
        }

        public ICommand EditItem
        {
            get { return _editClinicalProblem; }
        }

        public DelegateCommand DeleteClinicalProblem
        {
            get { return _deleteClinicalProblem; }
        }

        public IPatientClinicalInformationViewModel PatientClinicalInformationViewModel { get; set; }

        /// <summary>
        /// Toggles based on the NoKnownAllergy flag, not on the row's status. The first existing
        /// marker row, possibly Inactive, is passed on so activation reuses it.
        /// </summary>
        private void DoNoKnownAllergyCommand()
        {
            if (_doNotExecute) { return; }
            var noKnownAllergy = ReturnNoKnownAllergyIfExist();
            if (NoKnownAllergy)
            {
                DeactivateNoKnownAllergy();
                return;
            }

            ActivateNoKnownAllergy(noKnownAllergy);
        }

        /// <summary>
        /// When the editor is hidden, it opens on a clone of the item's contract in non-new mode,
        /// so no name list is sent. When the editor is visible, it closes it instead.
        /// </summary>
        private void DoShowNoteCommand(IPatientClinicalInformationGridViewItemModel item)
        {
            CurrentItem = item;

            if (IsShowEditor == false)
            {
                var currentItemClone = (ClinicalProblemsDataContract)GetDataContract(CurrentItem).Clone();

                InitializeDetailView(currentItemClone, false);

                CurrentItem = item;
            }
            else { IsShowEditor = false; }
        }

        public bool CanCreateDataContract()
        {
            // Creation is allowed when there is no active patient, or when the active patient is
            // not deceased.
            return ViewModelFactory.ApplicationContext.ActivePatient == null || !ViewModelFactory.ApplicationContext.ActivePatient.IsDeceased();
        }

        /// <summary>
        /// Init the detail viewmodel
        /// </summary> 
        protected void DoCreateDataContractCommand()
        {
            // Like the other editor commands, this toggles: if the editor is already visible, it
            // only hides it.
            if (IsShowEditor == false)
            {
                // A new entry starts Active with an empty ItemCode. In British Columbia with DIS
                // active, it also gets an Undefined informant reported now.
                var newDatacontract = new ClinicalProblemsDataContract { ItemCode = new DataContractBase(), Status = ClinicalInformationItemStatus.Active };

                if (ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.BritishColumbia))
                {
                    newDatacontract.Informant = new InformantDataContract { Type = ReporterType.Undefined, ReportedDate = DateTimeContext.UtcNow };
                }

                InitializeDetailView(newDatacontract, true);
            }
            else { IsShowEditor = false; }
        }

        /// <summary>
        /// Init the detail viewmodel's dataContract for the update
        /// </summary>
        protected void DoEditDataContractCommand()
        {
            if (IsShowEditor == false)
            {
                // Passes the row's own contract instance rather than a clone (compare
                // DoShowNoteCommand), with newOne true, so the full name list is sent to the
                // editor.
                InitializeDetailView(GetDataContract(CurrentItem), true);
            }
            else { IsShowEditor = false; }
        }

        /// <summary>
        /// Delete the selected patient clinical information
        /// </summary>
        protected void DoDeleteDataContractCommand()
        {
            // After the base removal, the grid view and allergy flags are re-raised, because
            // deleting an allergy can change both the warning and the indicator.
            DeleteItem(CurrentItem);

            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsUnspecifiedPatientAllergiesWarningVisible);
            RaisePropertyChanged(() => IsPatientHasAllergiesIndicatorVisible);
            _patientClinicalInformationViewModel.RaiseVerifyAllergyCommandCanExecuteChanged();
            // Refresh the allergies indicator on the patient banner.
            RefreshPatientHeader();
        }

        /// <summary>
        /// Only the first contract decides whether the marker is deactivated and, for an edit, is
        /// the one updated. A new save adds every contract in the array.
        /// </summary>
        public void DoSave(ClinicalProblemsDataContract[] clinicalProblemsDataContract, bool isNewOne)
        {
            IsShowEditor = false;

            // Saving an active Allergy while the marker is on turns the marker off before the row
            // is added or updated.
            if (NoKnownAllergy
                && clinicalProblemsDataContract.First().Status != ClinicalInformationItemStatus.Inactive
                && clinicalProblemsDataContract.First().Type == ClinicalProblemsType.Allergy)
            {
                DeactivateNoKnownAllergy();
            }

            if (isNewOne)
            {
                AddRange(clinicalProblemsDataContract);
            }
            else if (clinicalProblemsDataContract.Any())
            {
                UpdateItem(clinicalProblemsDataContract.First());
            }

            // Clears the editor's contents after the save, and DoCancel does the same, so the next
            // open starts fresh.
            DetailClinicalProblemEditor.SetCurrentClinicalProblems(null, false, new string[]{});

            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsUnspecifiedPatientAllergiesWarningVisible);
            RaisePropertyChanged(() => IsPatientHasAllergiesIndicatorVisible);
            _patientClinicalInformationViewModel.RaiseVerifyAllergyCommandCanExecuteChanged();
            RefreshPatientHeader();
        }

        public void DoCancel()
        {
            IsShowEditor = false;
            DetailClinicalProblemEditor.SetCurrentClinicalProblems(null, false, new string[] { });
        }

        #endregion

        #region AbstractGridViewModel Methods Overrides

        /// <summary>
        /// Each item model receives the CDM handler and a back-reference to this grid.
        /// </summary>
        protected override IPatientClinicalInformationGridViewItemModel CreateDataModel(ClinicalProblemsDataContract dataContract)
        {
            var model = new PatientClinicalInformationGridViewItemModel(CdmDataHandler);
            model.PatientClinicalInformationGridViewModel = this;
            // this step is required for all models created updating the GridViewModel Data model Dictionary
            RegisterDataModel(model, dataContract);

            return model;
        }

        public IngredientDataContract GetIngredient(DataContractBase ingredientUniqueId)
        {
            return CdmDataHandler.ReadIngredient(ingredientUniqueId);
        }

        /// <summary>
        /// Prefers AllergenTypeUniqueId and looks it up in the cached catalog; otherwise it falls
        /// back to AllergenTypeDetailUniqueId through the handler. For example, an
        /// AllergenTypeUniqueId of Guid.Empty with a detail id set takes the detail path. If
        /// nothing matches, the result is an empty string.
        /// </summary>
        public string ReadAllergenTypeName(ClinicalProblemsDataContract clinicalProblems)
        {
            var allergenTypeName = string.Empty;
            if (clinicalProblems.AllergenTypeUniqueId.HasValue &&
                clinicalProblems.AllergenTypeUniqueId != Guid.Empty)
            {
                //Load from catalog
                var allergenType = AllergenTypes.FirstOrDefault(all =>
                    all.UniqueId == clinicalProblems.AllergenTypeUniqueId);
                if (allergenType != null)
                {
                    allergenTypeName = allergenType.Name.Current;
                }
            }
            else
            {
                //Load from allergendetail
                if (clinicalProblems.AllergenTypeDetailUniqueId.HasValue &&
                    clinicalProblems.AllergenTypeDetailUniqueId != Guid.Empty)
                {
                    var allergenType = CdmDataHandler.ReadAllergenTypeForAllergenTypeDetail(clinicalProblems.AllergenTypeDetailUniqueId.Value);
                    if (allergenType != null)
                    {
                        allergenTypeName = allergenType.Name.Current;
                    }
                }
            }
            return allergenTypeName;
        }

        /// <summary>
        /// Accepts every navigation request.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Active is false and Loading is true for the whole reload, so RefreshPatientHeader does
        /// nothing meanwhile. Both flags are restored at the very end.
        /// </summary>
        public void SetCurrentClinicalInformation(ClinicalInformationDataContract clinicalInformationDataContract)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            IsShowEditor = false;

            CurrentClinicalInformationDataContract = clinicalInformationDataContract;

            // A null clinical information contract loads an empty array, so Binding ends up empty
            // rather than holding stale rows.
            AssignCollection(CurrentClinicalInformationDataContract != null ? CurrentClinicalInformationDataContract.ClinicalProblemCollection : new ClinicalProblemsDataContract[] { }, false);

            // Recomputed after the rows are assigned, because the flag depends on the marker row
            // in the new collection.
            NoKnownAllergy = CheckNoKnownAllergyIsActive();

            RaisePropertyChanged(() => NoKnownAllergyLastUpdate);
            RaisePropertyChanged(() => NoKnownAllergyUsername);
            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => IsUnspecifiedPatientAllergiesWarningVisible);
            RaisePropertyChanged(() => IsPatientHasAllergiesIndicatorVisible);
            _patientClinicalInformationViewModel.RaiseVerifyAllergyCommandCanExecuteChanged();
            ((DelegateCommand)CreateItem).RaiseCanExecuteChanged();
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// A profile whose UniqueId differs from KeyIdentifier is ignored. A null profile passes
        /// this check and removes the DIS rows, and LoadDisAllergyIntolerance then adds nothing.
        /// </summary>
        public void RefreshDisProfile(DisProfileDataContract disProfileDataContract)
        {
            if (disProfileDataContract != null && disProfileDataContract.UniqueId != KeyIdentifier)
            {
                return;
            }

            // All DIS-sourced rows are removed before reloading, so a refresh never leaves stale
            // or doubled DIS entries. Local rows stay.
            var disEntriesToRemove = Binding.Where(item => GetDataContract(item).System == InformationSystem.DIS).ToList();

            // The list was materialized with ToList, so removing from Binding does not disturb the
            // enumeration.
            foreach (var entryToRemove in disEntriesToRemove)
            {
                Binding.Remove(entryToRemove);
            }

            LoadDisAllergyIntolerance(disProfileDataContract);
        }

        /// <summary>
        /// Applies the user's choices from a DIS comparison; a difference with neither side checked
        /// changes nothing.
        /// </summary>
        public void RefreshSynchronizeDisPatient(List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> clinicalProblemDifferences)
        {
            if (clinicalProblemDifferences.Count > 0)
            {
                foreach (var clinicalProblemDifference in clinicalProblemDifferences)
                {
                    // Remote chosen: Destination is cast to DisClinicalProblemsDataContract.
                    if (clinicalProblemDifference.RemoteChecked)
                    {
                        var disClinicalProblems = (DisClinicalProblemsDataContract)clinicalProblemDifference.Destination;

                        // With no local source, a new local contract is filled from the DIS one,
                        // with its note imported and the result added. The DIS row with the same
                        // DisNumber is then deleted, so the local copy replaces it.
                        if (clinicalProblemDifference.Source == null)
                        {
                            var newDataContract = new ClinicalProblemsDataContract();
                            disClinicalProblems.Clone(newDataContract);
                            newDataContract.Note = disClinicalProblems.Note.Import();
                            AddItem(newDataContract, true, false);

                            var modelToDelete = Binding.FirstOrDefault(item => GetDataContract(item).DisNumber == disClinicalProblems.DisNumber && GetDataContract(item).System==InformationSystem.DIS);
                            if (modelToDelete != null)
                            {
                                DeleteItem(modelToDelete);
                            }
                        }
                        else
                        {
                            // With a local source, the Local row with the same DisNumber must
                            // exist, or First throws. That row is overwritten with the DIS values,
                            // refreshed and marked dirty.
                            var model = Binding.First(item => GetDataContract(item).DisNumber == disClinicalProblems.DisNumber && GetDataContract(item).System == InformationSystem.Local);
                            var localClinicalProblemsDataContract = GetDataContract(model);
                            disClinicalProblems.Clone(localClinicalProblemsDataContract);
                            model.RefreshDataModel();
                            model.SetDirtyRow();
                        }
                    }
                    else if (clinicalProblemDifference.LocalChecked && clinicalProblemDifference.Source != null)
                    {
                        // Local chosen: the row matching the source's UniqueId is only marked
                        // dirty, so it is saved as it is.
                        var model = Binding.FirstOrDefault(item => GetDataContract(item).UniqueId == clinicalProblemDifference.Source.UniqueId);
                        if (model != null) { model.SetDirtyRow(); }
                    }
                }
            }
        }

        public void DoAddAllergy()
        {
            // Shares the create command's behaviour, including closing the editor if it is already
            // visible.
            DoCreateDataContractCommand();
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Always throws: this view model cannot be navigated to by request.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString()) ;
        }

        /// <summary>
        /// Writes an empty array when there are no rows. Otherwise it writes every row's contract,
        /// including marker and Inactive rows.
        /// </summary>
        public void AssignDataContext(ref ClinicalProblemsDataContract[] dataContract)
        {
            if (Binding == null || !Binding.Any())
            {
                dataContract = new ClinicalProblemsDataContract[] { };
                return;
            }

            var dataContractList = Binding.Select(clinicalProblemsModel => new { clinicalProblemsModel, rowDataContract = GetDataContract(clinicalProblemsModel) })
                    .Select(a => a.rowDataContract).ToList();
            // in order to have history and follow rule of no duplicate active locals when saving
            dataContractList.ForEach(item => ContainerViewModel.SelectLocalNote(item.Note));
            dataContract = dataContractList.ToArray();
        }

        /// <summary>
        /// Clearing the flag before base.Subscribe re-enables the no-known-allergy command as soon
        /// as the view model is subscribed again.
        /// </summary>
        public override void Subscribe()
        {
            _doNotExecute = false;
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            // Set before base.Unsubscribe, so a command invoked during or after unsubscription is
            // ignored.
            _doNotExecute = true;
            base.Unsubscribe();
        }
    }


}
