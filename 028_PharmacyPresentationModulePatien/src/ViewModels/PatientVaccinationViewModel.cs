/*
 * Shows and edits a patient's vaccination list in a grid. SetCurrentVaccines clones the patient's
 * records and, when the Newfoundland and Labrador DIS flag is on, merges in DIS profile entries
 * whose DIS number is not already held. It sorts the records and hands them to the base grid,
 * whose Binding feeds ItemCollection, a filtered view that hides soft-deleted rows unless
 * IncludeDeleted is set. Add and edit toggle an editor view model that is filled in the
 * controller's ListVaccinations callback; DoSave and DoCancel close it. Command availability
 * follows CurrentItem, and the DIS methods replace, merge or synchronize DIS-sourced rows inside
 * the same Binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.Helpers;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Workflow;
using System.Windows;
using System.Windows.Data;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Workflow.Client.Interface.Printing;
using Infrastructure.Common.Exception;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientVaccinationViewModel, IPatientVaccinationViewModel>))]
    public class PatientVaccinationViewModel : GridViewModel<IPatientVaccinationGridViewItemModel, IPatientVaccinationEditorViewModel, VaccinationDataContract>, IPatientVaccinationViewModel
    {
	    #region Private Variables

	    private IPatientVaccinationEditorViewModel _patientVaccinationEditorViewModel;

	    /// <summary>
	    /// Controllers and proxy are wrapped in Lazy so each factory runs only on the first read of
	    /// its protected property, not at construction.
	    /// </summary>
	    private readonly Lazy<IPatientVaccinationController> _patientVaccinationControllerFactory;
	    private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
	    private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

	    /// <summary>
	    /// True only while SetCurrentVaccines runs, so that resetting IncludeDeleted there does not
	    /// trigger RaiseBindingChanged; the method raises its own notifications instead.
	    /// </summary>
	    private bool _isLoading;

	    #endregion

	    #region Public Constructor

	    public PatientVaccinationViewModel(
		    Func<IPatientVaccinationController> patientVaccinationControllerFactory,
		    Func<IWorkflowClientController> workflowClientControllerFactory,
		    Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory)
		    : base(typeof(PatientVaccinationViewModel).Name)
	    {
		    _patientVaccinationControllerFactory = new Lazy<IPatientVaccinationController>(patientVaccinationControllerFactory);
		    _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
		    _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

		    // The delete, Rx administrative and print commands have can-execute predicates based
		    // on CurrentItem; the CurrentItem setter re-queries them.
		    _addCommand = new DelegateCommand(DoCreateDataContract);
		    _editCommand = new DelegateCommand<PatientVaccinationGridViewItemModel>(DoEditDataContract);
		    _deleteCommand = new DelegateCommand(DoDelete, CanDoDelete);
		    _createRxAdministrativeCommand = new DelegateCommand(DoCreateRxAdministrative, CanDoCreateRxAdministrative);
		    _printProofOfVaccinationCommand = new DelegateCommand(DoPrintProofOfVaccination, CanDoPrintProofOfVaccination);

		    IsShowDetailVaccine = false;
	    }
	    
	    #endregion

	    #region Override

	    protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
	    {
		    // Every navigation request is accepted as targeting this view model, but OnNavigatedTo
		    // always throws, so request navigation cannot actually land here.
		    return true;
	    }

	    protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
	    {
		    throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
	    }

	    public void SetCurrentVaccines(VaccinationDataContract[] patientVaccines, DisProfileDataContract disProfile)
	    {
		    _isLoading = true;

		    if (patientVaccines != null && patientVaccines.Any())
		    {
			    // Names are written onto the caller's contracts before they are cloned for the
			    // grid.
			    AssignApplicationUserNames(patientVaccines.ToList());
		    }
			    
		    var vaccinations = patientVaccines != null ? 
			    patientVaccines.Select(p => p.Clone() as VaccinationDataContract).ToList() : 
			    new List<VaccinationDataContract>();

		    // DIS rows are merged only for a profile whose UniqueId matches KeyIdentifier. A DIS
		    // entry is skipped when a local record has the same DisNumber; for example, local
		    // numbers {A, B} and DIS numbers {B, C} add only C.
		    if (IsNewfoundlandAndLabradorDisActivated && disProfile != null && disProfile.UniqueId == KeyIdentifier 
		                                              && disProfile.Vaccinations != null)
		    {
			    // Merge with DIS Vaccinations
			    vaccinations.AddRange(disProfile.Vaccinations.Where(v => 
				    patientVaccines == null || patientVaccines.All(p => p.DisNumber != v.DisNumber)));
		    }

		    // Records are ordered descending by the date GetSortOrder picks, before the grid view
		    // applies its own sort.
		    AssignCollection(vaccinations != null ?
			    vaccinations.OrderByDescending(GetSortOrder).ToArray() :
			    new VaccinationDataContract[] { }, false);

		    // Deleted rows are hidden after each load; with _isLoading true, this setter only
		    // raises the IncludeDeleted notification.
		    IncludeDeleted = false;

		    RaisePropertyChanged(() => ItemCollection);
		    RaisePropertyChanged(() => IsVaccinesTabVisible);
		    RaisePropertyChanged(() => HasVaccines);
		    RaisePropertyChanged(() => IsCreateRxAdministrativeVisible);

		    _isLoading = false;
	    }

	    /// <summary>
	    /// Returns the date of the latest booster still in play, checked third, then second, then
	    /// first. A booster counts only when its period and period type are set and its status is
	    /// neither NotDefined nor Skipped; otherwise AdministrationDate is used. For example, a
	    /// skipped third booster and a valid second booster yield the second booster's date.
	    /// </summary>
	    private object GetSortOrder(VaccinationDataContract vaccine)
	    {
		    if (vaccine.ThirdBoosterPeriod.HasValue)
		    {
			    if (vaccine.ThirdBoosterPeriodType.HasValue &&
				    vaccine.ThirdBoosterStatus != VaccineBoosterStatus.NotDefined &&
				    vaccine.ThirdBoosterStatus != VaccineBoosterStatus.Skipped)
			    {
				    return vaccine.GetBoosterDate(OrdinalBooster.Third);
			    }
		    }

		    if (vaccine.SecondBoosterPeriod.HasValue)
		    {
			    if (vaccine.SecondBoosterPeriodType.HasValue &&
				    vaccine.SecondBoosterStatus != VaccineBoosterStatus.NotDefined &&
				    vaccine.SecondBoosterStatus != VaccineBoosterStatus.Skipped)
			    {
				    return vaccine.GetBoosterDate(OrdinalBooster.Second);
			    }
		    }

		    if (vaccine.BoosterPeriod.HasValue)
		    {
			    if (vaccine.BoosterPeriodType.HasValue &&
				    vaccine.BoosterStatus != VaccineBoosterStatus.NotDefined &&
				    vaccine.BoosterStatus != VaccineBoosterStatus.Skipped)
			    {
				    return vaccine.GetBoosterDate(OrdinalBooster.First);
			    }
		    }

		    return vaccine.AdministrationDate;
	    }

	    private void AssignApplicationUserNames(List<VaccinationDataContract> patientVaccines)
	    {
		    // Names are looked up among the current tenant's users first; only ids missing there
		    // are fetched, in one controller call that also returns deleted users.
		    var users = ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers().ToList();

		    var usersToFind = patientVaccines.Select(l => l.CreationUserUniqueId).ToList();
		    // A null modification id becomes Guid.Empty and is dropped with empty creation ids
		    // after Distinct; creation {u1, u1} with modification {null, u2} gives {u1, u2}.
		    usersToFind.AddRange(patientVaccines.Select(l => l.ModificationUserUniqueId ?? Guid.Empty));
		    usersToFind = usersToFind.Distinct().Where(u => u != Guid.Empty).ToList();

		    var notFoundUsers = usersToFind.Except(users.Select(u => u.UniqueId));

		    if (notFoundUsers.Any())
		    {
			    var allUsers = PatientVaccinationController.ReadListOfApplicationUsersIncludingDeleted(
				    new GuidListDataContract { Guids = notFoundUsers.ToList() });
			    users.AddRange(allUsers);
		    }

		    // When no user matches an id, the record's existing full name is left as it is.
		    foreach (var patientVaccine in patientVaccines)
		    {
			    if (patientVaccine.CreationUserUniqueId != Guid.Empty)
			    {
				    var disUser = users.FirstOrDefault(u => u.UniqueId == patientVaccine.CreationUserUniqueId);
				    if (disUser != null)
				    {
					    patientVaccine.CreationUserFullName = disUser.FullName;
				    }
			    }

			    if (patientVaccine.ModificationUserUniqueId != Guid.Empty)
			    {
				    var disUser = users.FirstOrDefault(u => u.UniqueId == patientVaccine.ModificationUserUniqueId);
				    if (disUser != null)
				    {
					    patientVaccine.ModificationUserFullName = disUser.FullName;
				    }
			    }
		    }
	    }

	    public bool IsVaccinesTabVisible
	    {
		    get
		    {
			    // Checks the unfiltered Binding, whereas HasVaccines counts the filtered view, so
			    // a patient with only deleted vaccinations shows the tab while HasVaccines is
			    // false.
			    return Binding != null && Binding.Any();
		    }
	    }

	    public bool HasVaccines
	    {
		    get
		    {
			    return ItemCollection != null && ItemCollection.Count > 0;
		    }
	    }

	    private ListCollectionView _itemCollection;

	    public ListCollectionView ItemCollection
	    {
		    get
		    {
			    // The view is built over Binding on first read and then reused.
			    if (_itemCollection == null)
			    {
				    _itemCollection = new ListCollectionView(Binding);
			    }

			    // Each read of ItemCollection rebuilds the sorting, grouping and filter, so
			    // raising its change notification re-applies them against the current DIS flag.
			    _itemCollection.SortDescriptions.Clear();

			    // Sorts by the grid item's SystemName, then by LastAdministrationDate, both
			    // descending; the names are resolved as property paths on each item.
			    _itemCollection.SortDescriptions.Add(new SortDescription(
				    "SystemName", ListSortDirection.Descending));

			    _itemCollection.SortDescriptions.Add(new SortDescription(
				    "LastAdministrationDate", ListSortDirection.Descending));

			    if (_itemCollection.GroupDescriptions != null)
			    {
				    _itemCollection.GroupDescriptions.Clear();

				    if (IsNewfoundlandAndLabradorDisActivated)
				    {
					    _itemCollection.GroupDescriptions.Add(new PropertyGroupDescription("SystemName"));
				    }
			    }

			    // Items that are not PatientVaccinationGridViewItemModel are hidden; rows with a
			    // Deleted timestamp appear only when IncludeDeleted is true.
			    _itemCollection.Filter = (item) =>
			    {
				    var model = item as PatientVaccinationGridViewItemModel;

				    if (model == null)
				    {
					    return false;
				    }

				    return (IncludeDeleted || (!model.Binding.Deleted.HasValue));
			    };

			    return _itemCollection;
		    }
	    }

	    private bool _includeDeleted;

	    public bool IncludeDeleted
	    {
		    get
		    {
			    return _includeDeleted;
		    }
		    set
		    {
			    _includeDeleted = value;
			    RaisePropertyChanged(() => IncludeDeleted);

			    // Outside loading, toggling this refreshes the view and clears the selection
			    // through RaiseBindingChanged.
			    if (!_isLoading)
			    {
				    RaiseBindingChanged();
			    }
		    }
	    }

	    #endregion

	    #region IPatientVaccinationViewModel

	    public IPatientDetailCompositeViewModel PatientComposite { get; set; }

	    #region PatientVaccinationEditorViewModel

	    public IPatientVaccinationEditorViewModel PatientVaccinationEditorViewModel
	    {
		    get
		    {
			    // The editor comes from the base EditorViewModel and is cached on first access.
			    if (_patientVaccinationEditorViewModel == null)
			    {
				    _patientVaccinationEditorViewModel = EditorViewModel;
			    }

			    return _patientVaccinationEditorViewModel;
		    }
	    }

	    #endregion

	    #region IsShowDetailVaccine

	    private bool _isShowDetailVaccine;

	    public bool IsShowDetailVaccine
	    {
		    get
		    {
			    return _isShowDetailVaccine;
		    }
		    set
		    {
			    // No notification is raised when the value is unchanged.
			    if (_isShowDetailVaccine == value)
			    {
				    return;
			    }

			    _isShowDetailVaccine = value;
			    RaisePropertyChanged(() => IsShowDetailVaccine);
		    }
	    }

	    #endregion

	    #region IsCreateRxAdministrativeVisible

	    public bool IsCreateRxAdministrativeVisible
	    {
		    get
		    {
			    // PatientComposite must be assigned before this getter is read, because the card
			    // collection is fetched before any province check.
			    var patientCards = PatientComposite.GetCurrentPatientCardCollection();

			    // Ontario and Newfoundland and Labrador always show the action; Quebec shows it
			    // only when an active paper-claim card exists; every other province hides it.
			    if (ViewModelFactory.ApplicationContext.ActiveProvince.IsOntario() ||
			        ViewModelFactory.ApplicationContext.ActiveProvince.IsNewfoundlandAndLabrador())
			    {
				    return true;
			    }

			    if (ViewModelFactory.ApplicationContext.ActiveProvince.IsQuebec() && patientCards != null)
			    {
				    return patientCards.Any(pc => pc.Status == TypeState.Active &&
						ConstantUniqueIds.IsPaperClaimCard(pc.Card.UniqueId, pc.ThirdPartyUniqueId));
			    }
			    
			    return false;
		    }
	    }

	    #endregion

	    #region AddCommand

	    private readonly DelegateCommand _addCommand;

	    public DelegateCommand AddCommand
	    {
		    get
		    {
			    return _addCommand;
		    }
	    }

	    /// <summary>
	    /// Acts as a toggle: while the editor is shown, this only hides it and creates nothing.
	    /// </summary>
	    private void DoCreateDataContract()
	    {
		    if (!IsShowDetailVaccine)
		    {
			    InitializeDetailView(new VaccinationDataContract(), true);
		    }
		    else
		    {
			    IsShowDetailVaccine = false;
		    }
	    }

	    #endregion

	    #region EditCommand

	    private readonly DelegateCommand<PatientVaccinationGridViewItemModel> _editCommand;

	    public DelegateCommand<PatientVaccinationGridViewItemModel> EditCommand
	    {
		    get
		    {
			    return _editCommand;
		    }
	    }

	    /// <summary>
	    /// Same toggle as add: while the editor is open, this closes it instead of loading the
	    /// clicked row.
	    /// </summary>
	    private void DoEditDataContract(PatientVaccinationGridViewItemModel obj)
	    {
		    if (!IsShowDetailVaccine)
		    {
			    InitializeDetailView(GetDataContract(obj), false);
		    }
		    else
		    {
			    IsShowDetailVaccine = false;
		    }
	    }

	    #endregion

	    #region DeleteCommand

	    private readonly DelegateCommand _deleteCommand;

	    public DelegateCommand DeleteCommand
	    {
		    get
		    {
			    return _deleteCommand;
		    }
	    }

	    /// <summary>
	    /// Soft delete: the contract gets a UTC Deleted timestamp, the current user as modifier and
	    /// a cleared DisNumber, and is marked dirty. The filter then hides it unless IncludeDeleted
	    /// is set, and RaiseBindingChanged clears the selection.
	    /// </summary>
	    private void DoDelete()
	    {
			if (CurrentItem == null)
			{
				return;
			}
			
			GetDataContract(CurrentItem).Deleted = DateTime.UtcNow;
			GetDataContract(CurrentItem).ModificationUserUniqueId = ViewModelFactory.UserContextManager.Current.UserUid;
			GetDataContract(CurrentItem).ModificationUserFullName = ViewModelFactory.UserContextManager.Current.FullName;
			GetDataContract(CurrentItem).DisNumber = null;
			
			CurrentItem.SetDirtyRow();

		    RaiseBindingChanged();
		    IsShowDetailVaccine = false;
	    }

	    private bool CanDoDelete()
	    {
			// Rows from the DIS and rows already deleted cannot be deleted; with the Newfoundland
			// and Labrador DIS flag on, rows whose note has active details are also blocked.
			var result = CurrentItem != null
						&& !GetDataContract(CurrentItem).Deleted.HasValue 
					    && GetDataContract(CurrentItem).System != InformationSystem.DIS;

		    if (IsNewfoundlandAndLabradorDisActivated)
		    {
			    return result && !GetDataContract(CurrentItem).Note.HasActiveNoteDetails();
		    }
		    
		    return result;
	    }
	    
	    public bool ConfirmationOnVaccineDeletion
	    {
		    get
		    { 
			    // Read from configuration on every access rather than cached.
			    return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ConfirmationOnDefaultDeletion);
		    }
	    }

	    #endregion
	    
	    #region CreateRxAdministrativeCommand

	    private readonly DelegateCommand _createRxAdministrativeCommand;

	    public DelegateCommand CreateRxAdministrativeCommand
	    {
		    get
		    {
			    return _createRxAdministrativeCommand;
		    }
	    }

	    private bool CanDoCreateRxAdministrative()
	    {
		    // Same local, non-deleted rule as deletion, without the note check.
		    return (CurrentItem != null && !GetDataContract(CurrentItem).Deleted.HasValue 
		                                && GetDataContract(CurrentItem).System != InformationSystem.DIS);
	    }

	    private void DoCreateRxAdministrative()
	    {
		    if (CurrentItem == null)
		    {
			    return;
		    }

		    // Only the vaccine's UniqueId is published.
		    EventManager.Publish(new CreateAdministrativeServiceEvent { VaccineUniqueId = GetDataContract(CurrentItem).UniqueId });
	    }

	    #endregion

		#region PrintProofOfVaccinationCommand

	    public Thickness ColumnHeaderMargin
	    {
		    // A wider left margin is used under the same DIS flag that enables grouping by
		    // SystemName.
		    get => IsNewfoundlandAndLabradorDisActivated ? new Thickness(20, 5, 5, 5) : new Thickness(5);
	    }

	    private readonly DelegateCommand _printProofOfVaccinationCommand;

	    public DelegateCommand PrintProofOfVaccinationCommand
	    {
		    get
		    {
			    return _printProofOfVaccinationCommand;
		    }
	    }

	    private bool CanDoPrintProofOfVaccination()
	    {
		    // Proof is printable only for a local, non-deleted vaccination whose status is
		    // Administered.
		    return (CurrentItem != null && !GetDataContract(CurrentItem).Deleted.HasValue 
		                                && GetDataContract(CurrentItem).System != InformationSystem.DIS
		                                && GetDataContract(CurrentItem).Status == VaccineStatus.Administered);
	    }

	    private void DoPrintProofOfVaccination()
	    {
		    if (CurrentItem == null)
		    {
			    return;
		    }

		    // One copy, covering only the selected vaccination, for the application's active
		    // patient.
		    var paramDataContract = new PrintProofOfVaccinationParamDataContract
		    {
			    TemplateType = PrintingTemplateType.ProofOfVaccination,
			    FullPatient = ViewModelFactory.ApplicationContext.ActivePatient,
			    Vaccinations = new List<VaccinationDataContract> { GetDataContract(CurrentItem) },
			    NumberOfCopies = 1
		    };

		    // Printing runs under the master identifier of the current workflow data context.
		    PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, paramDataContract, false, true);
	        
	    }

	    #endregion

	    #endregion

	    #region Internal Methods

	    protected IPatientVaccinationController PatientVaccinationController
		{
			get
		    {
			    return _patientVaccinationControllerFactory.Value;
			}
		}
		
		protected IWorkflowClientController WorkflowClientController
		{
			get
		    {
			    return _workflowClientControllerFactory.Value;
			}
		}
		
	    protected IPrintingWorkflowProxy PrintingWorkflowProxy
		{
			get
		    {
			    return _printingWorkflowProxyFactory.Value;
			}
		}
	    
	    #endregion
	    
	    #region Private Methods

	    /// <summary>
	    /// The editor receives the grid's own contract when editing, not a copy. Vaccinations are
	    /// requested from midnight seven local days ago up to the current UTC time. The editor is
	    /// filled and shown only in the callback, so IsShowDetailVaccine stays false until the
	    /// controller responds.
	    /// </summary>
	    private void InitializeDetailView(VaccinationDataContract binding, bool newOne)
	    {
		    PatientVaccinationEditorViewModel.ParentViewModel = this;
		    
		    var request = new ListVaccinationsRequestDataContract {From = DateTime.Today.AddDays(-7), To = DateTime.UtcNow};
		    
			PatientVaccinationController.ListVaccinations(request, vaccinations =>
			{
				PatientVaccinationEditorViewModel.SetPatientVaccinationEditorData(newOne, binding, vaccinations);
				PatientVaccinationEditorViewModel.PatientVaccinationEditorRefresh(false, false);

				IsShowDetailVaccine = true;
			});
		}
	    
	    private void RaiseBindingChanged()
	    {
		    // Clearing CurrentItem through its setter also re-queries the three commands'
		    // can-execute.
		    CurrentItem = null;

		    RaisePropertyChanged(() => CurrentItem);
		    RaisePropertyChanged(() => IsSelectedItem);
		    RaisePropertyChanged(() => Binding);
		    RaisePropertyChanged(() => ItemCollection);
		    // Refresh re-runs the filter and sort, so a soft-deleted or newly added row shows up
		    // correctly.
		    ItemCollection.Refresh();
		    
		    RaisePropertyChanged(() => HasVaccines);
		    RaisePropertyChanged(() => IsVaccinesTabVisible);
		    DeleteCommand.RaiseCanExecuteChanged();
		    RaisePropertyChanged(() => IsCreateRxAdministrativeVisible);
	    }

	    #endregion

	    #region IScreenPatientVaccinationDetail Members

	    public void CreatePatientVaccine()
	    {
		    DoCreateDataContract();
	    }

	    /// <summary>
	    /// Closes the editor, then adds a new result as an item or updates the existing one,
	    /// refreshes the view and clears the selection.
	    /// </summary>
	    public override void DoSave(ModalResult<VaccinationDataContract> modalResult)
	    {
		    IsShowDetailVaccine = false;

		    if (modalResult.IsNewOne)
		    {
			    AddItem(modalResult.Data, true);
		    }
		    else
		    {
			    UpdateItem(modalResult.Data);
		    }

		    RefreshViewWithBinding();

		    RaiseBindingChanged();
	    }

	    public override void DoCancel(ModalResult<VaccinationDataContract> modalResult)
	    {
		    IsShowDetailVaccine = false;
	    }

	    /// <summary>
	    /// When Binding is null the caller's array is left as it is; otherwise it receives every
	    /// contract in Binding, including deleted and DIS rows, because the unfiltered list is
	    /// read.
	    /// </summary>
	    public void AssignDataContext(ref VaccinationDataContract[] dataContract)
	    {
		    if (Binding == null)
		    {
			    return;
		    }

		    dataContract = Binding.Select(GetDataContract).ToArray();
	    }

	    #endregion

	    #region CurrentItem

	    public override IPatientVaccinationGridViewItemModel CurrentItem
		{
			get
			{
				return base.CurrentItem;
			}
			set
			{
				// Every selection change re-evaluates the delete, Rx administrative and print
				// commands.
				base.CurrentItem = value;

				DeleteCommand.RaiseCanExecuteChanged();
				CreateRxAdministrativeCommand.RaiseCanExecuteChanged();
				PrintProofOfVaccinationCommand.RaiseCanExecuteChanged();
			}
		}
	    
	    #endregion
		
		#region DIS

	    /// <summary>
	    /// Profiles for another KeyIdentifier are ignored. A null profile passes this guard, so all
	    /// DIS rows are removed and LoadDisVaccination then adds nothing.
	    /// </summary>
	    public void RefreshDisProfile(DisProfileDataContract disProfileDataContract)
	    {
		    if (disProfileDataContract != null && disProfileDataContract.UniqueId != KeyIdentifier)
		    {
			    return;
		    }
		    
		    // 1. Remove all vaccinations coming from the DIS
		    var itemsToRemove = Binding.Where(item => GetDataContract(item).System == InformationSystem.DIS).ToList();

		    foreach (var itemToRemove in itemsToRemove)
		    {
			    Binding.Remove(itemToRemove);
		    }
		    
		    // 2. Load the DIS vaccinations into Binding
		    LoadDisVaccination(disProfileDataContract);
	    }
	    
	    /// <summary>
	    /// Applies the user's per-difference choices. When the remote side is chosen, a DIS record
	    /// with no local source becomes a new local row and its DIS row is removed; otherwise its
	    /// values are copied onto the local row sharing its DisNumber. When the local side is
	    /// chosen, the matching row is marked dirty so it is saved.
	    /// </summary>
	    public void RefreshSynchronizeDisPatient(
		    List<IDifferenceItemViewModel<VaccinationDataContract>> vaccinationDifferences)
	    {
		    if (vaccinationDifferences.Count > 0)
		    {
			    foreach (var vaccinationDifference in vaccinationDifferences)
			    {
				    if (vaccinationDifference.RemoteChecked) // DIS Side
				    {
					    var disVaccination = (DisVaccinationDataContract) vaccinationDifference.Destination;
                        
					    if (vaccinationDifference.Source == null) // Create vaccination into Ontario Side
					    {
						    var newOntarioVaccination = new VaccinationDataContract();
						    // The new local contract is populated through the DIS record's Clone
						    // before being added as a new item.
						    disVaccination.Clone(newOntarioVaccination);
                        
						    AddItem(newOntarioVaccination, true);

						    var disItem = Binding.FirstOrDefault(item =>
							    GetDataContract(item).DisNumber == disVaccination.DisNumber &&
							    GetDataContract(item).System == InformationSystem.DIS);

						    if (disItem != null)
						    {
							    DeleteItem(disItem);
						    }
					    }
					    else // Update vaccination in Ontario Side
					    {
						    // A local row with this DisNumber must already exist, because First is
						    // used here.
						    var pharmacyItem = Binding.First(item =>
							    GetDataContract(item).DisNumber == disVaccination.DisNumber &&
							    GetDataContract(item).System == InformationSystem.Local);

						    var ontarioVaccination = GetDataContract(pharmacyItem);
						    disVaccination.Clone(ontarioVaccination);
						    // The row model is refreshed after its contract is overwritten so the
						    // grid shows the copied values, and it is marked dirty for saving.
						    pharmacyItem.RefreshDataModel();

						    pharmacyItem.SetDirtyRow();
					    }
				    }
				    else if (vaccinationDifference.LocalChecked && vaccinationDifference.Source != null) 
				    {
					    // Pharmacy Side
					    var newPharmacyVaccination = Binding.FirstOrDefault(item =>
						    GetDataContract(item).UniqueId == vaccinationDifference.Source.UniqueId);

					    if (newPharmacyVaccination != null)
					    {
						    newPharmacyVaccination.SetDirtyRow();
					    }
				    }
			    }
		    }
	    }
	    
	    /// <summary>
	    /// A DIS vaccination that is already held locally under the same DisNumber is not added
	    /// again; only its note is merged into the local row. Every other DIS vaccination is added
	    /// as a new row.
	    /// </summary>
	    private void LoadDisVaccination(DisProfileDataContract disProfile)
	    {
		    if (disProfile == null || disProfile.Vaccinations == null)
		    {
			    return;
		    }
		    
		    foreach (var vaccination in disProfile.Vaccinations)
		    {
			    var existingItem = Binding.FirstOrDefault(item =>
				       GetDataContract(item).DisNumber == vaccination.DisNumber &&
				       GetDataContract(item).System == InformationSystem.Local);
			    
			    if (existingItem == null)
			    {
				    var newItem = CreateDataModel(vaccination);
				    Binding.Add(newItem);
			    }
			    else
			    {
				    var ontarioVaccination = GetDataContract(existingItem);
				    
				    //Merge Note
				    ontarioVaccination.Note = ontarioVaccination.Note.MergeExternal(vaccination.Note);

				    existingItem.RefreshDataModel();
			    }
		    }
		    
		    // Bindings re-read ItemCollection, which re-applies its sort, grouping and filter.
		    RaisePropertyChanged(() => ItemCollection);
		    RaisePropertyChanged(() => IsVaccinesTabVisible);
		    RaisePropertyChanged(() => HasVaccines);
		    RaisePropertyChanged(() => IsCreateRxAdministrativeVisible);
	    }
		
		#endregion
	}
}
