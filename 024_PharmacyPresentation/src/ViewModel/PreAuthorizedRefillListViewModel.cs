/*
 * Shows the active patient's pre-authorized refills in a ribbon smart popup, filtered by status,
 * and offers commands to create, sync-only create, edit and print them. Opening the popup starts
 * an asynchronous load. Its callback rebuilds the item list, reapplies the status filters and
 * publishes the loaded data. Closing the popup clears the list and restores the default filter.
 * The status filter list is built lazily, and each status model calls back into ApplyFilters when
 * its selection changes. Two flags fed by patient workflow events gate all four commands, which
 * are re-queried whenever those events arrive.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using Infrastructure.Workflow.Client.Interface.Printing;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;

#endregion

namespace Pharmacy.Presentation.ViewModel
{
    public class PreAuthorizedRefillListViewModel : ContainerViewModel
    {
        #region Private fields

        /// <summary>
        /// Set from PatientSaveCancelCanExecuteChangedEvent; while true, all four commands are
        /// disabled.
        /// </summary>
        private bool _isInPatientCreationWorkflow;

        /// <summary>
        /// Updated by both workflow-related subscriptions. It starts false, so every command stays
        /// disabled until an event reports a closable patient workflow.
        /// </summary>
        private bool _consultPatientWorkflowIsClosable;

        #region Property Controller

        /// <summary>
        /// The Lazy wrappers defer calling the injected factories until a controller is first used,
        /// so constructing the view model invokes none of them.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientController;

        private IPatientModuleController PatientModuleController => _patientController.Value;

        #region Workflow
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;
        #endregion

        #endregion
        #endregion

        #region Constructor

        public PreAuthorizedRefillListViewModel(Func<IPatientModuleController> patientController, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory) : base(
            typeof(PreAuthorizedRefillListViewModel).Name)
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);

            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

            NewPreAuthorizedRefillCommand = new DelegateCommand(NewPreAuthorizedRefillExecute, NewPreAuthorizedRefillCanExecute);

            SyncWihtoutPreAuthorizedRefillCommand = new DelegateCommand(SyncWihtoutPreAuthorizedRefillExecute, SyncWihtoutPreAuthorizedRefillCanExecute);

            EditPreAuthorizedRefillCommand = new DelegateCommand<PreAuthorizedRefillListItemViewModel>(EditPreAuthorizedRefillExecute, EditPreAuthorizedRefillCanExecute);

            PrintPreAuthorizedRefillCommand = new DelegateCommand<PreAuthorizedRefillListItemViewModel>(PrintPreAuthorizedRefillExecute, PrintPreAuthorizedRefillCanExecute);

            // The collection must exist before InitializeData runs, because that method clears it
            // and each IsSelected assignment it makes calls ApplyFilters, which iterates it.
            PreAuthorizedRefillCollection = new ObservableConcurrentCollection<PreAuthorizedRefillListItemViewModel>();

            // This first access also builds the status filter list through its lazy getter.
            InitializeData();

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only the pre-authorized refill popup is handled. Showing it reloads through the
                // patient controller each time, and hiding it discards the items and resets the
                // filter, so the next opening starts from the default view.
                if(e.SmartPopupType == ShellRibbonMenuSmartPopupType.PreAuthorizedRefillList)
                {
                    if(e.Show)
                    {
                        LoadData();
                    }
                    else
                    {
                        InitializeData();
                    }
                }
            });

            #region Event subscription
            EventManager.Subscribe<PatientSaveCancelCanExecuteChangedEvent>(
                e =>
                {
                    // A null event leaves both flags as they were but still re-queries the
                    // commands.
                    if(e != null)
                    {
                        _isInPatientCreationWorkflow = e.IsInPatientCreationWorkflow;
                        _consultPatientWorkflowIsClosable = e.ConsultPatientWorkflowIsClosable;
                    }

                    NewPreAuthorizedRefillCommand.RaiseCanExecuteChanged();
                    SyncWihtoutPreAuthorizedRefillCommand.RaiseCanExecuteChanged();
                    EditPreAuthorizedRefillCommand.RaiseCanExecuteChanged();
                    PrintPreAuthorizedRefillCommand.RaiseCanExecuteChanged();
                });

            EventManager.Subscribe<WorkflowIsClosableChangedEvent>(e =>
            {
                // Only a patient workflow whose master instance is the active patient updates the
                // flag. Events for other workflows still cause a re-query, with the flag
                // unchanged.
                if(e != null && e.WorkflowItem != null && e.WorkflowItem.WorkflowType == WorkflowType.Patient && ViewModelFactory.ApplicationContext.ActivePatient != null && e.WorkflowItem.MasterIdentifier.MasterInstanceId == ViewModelFactory.ApplicationContext.ActivePatient.UniqueId)
                {
                    _consultPatientWorkflowIsClosable = e.WorkflowItem.IsClosable;
                }

                NewPreAuthorizedRefillCommand.RaiseCanExecuteChanged();
                SyncWihtoutPreAuthorizedRefillCommand.RaiseCanExecuteChanged();
                EditPreAuthorizedRefillCommand.RaiseCanExecuteChanged();
                PrintPreAuthorizedRefillCommand.RaiseCanExecuteChanged();
            });
            #endregion
        }

        /// <summary>
        /// Default filter shows only Enrolled and Paused statuses; setting IsSelected reapplies
        /// the filters once per status.
        /// </summary>
        private void InitializeData()
        {
            PreAuthorizedRefillCollection.Clear();
            PreAuthorizedRefillStatusFilterList.ForEach(status => status.IsSelected = status.Status ==PreAuthorizedRefillStatus.Enrolled || status.Status == PreAuthorizedRefillStatus.Paused);
        }

        private void LoadData()
        {
            // With no active patient no request is made, IsLoading is not set, and the list keeps
            // whatever it already holds.
            if(ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                IsLoading = true;
                // The request sets FillPrescriptionList and clears IncludeAutoRefill. The result
                // arrives in GetPatientPreAuthorizedRefillsCallback, which also resets IsLoading.
                PatientModuleController.GetPatientPreAuthorizedRefillsAsync(
                    new GetPatientPreAuthorizedRefillsRequestDataContract
                    {
                        PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId,
                        FillPrescriptionList = true,
                        IncludeAutoRefill = false
                    }, GetPatientPreAuthorizedRefillsCallback);
            }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Each status model re-raises its LocalizedStatus so the filter labels follow the new
            // culture.
            foreach(var item in PreAuthorizedRefillStatusFilterList)
            {
                item.OnLanguageChanged();
            }

            RaisePropertyChanged(() => EmptyPreAuthorizedRefillListMessage);
        }

        private void GetPatientPreAuthorizedRefillsCallback(PatientPreAuthorizedRefillsDataContract patientPreAuthorizedRefills)
        {
            // The list is cleared first, so a null or empty result leaves it empty rather than
            // showing the previous patient's items.
            PreAuthorizedRefillCollection.Clear();

            if(patientPreAuthorizedRefills?.PreAuthorizedRefills != null && patientPreAuthorizedRefills.PreAuthorizedRefills.Any())
            {
                PreAuthorizedRefillCollection.AddRange(patientPreAuthorizedRefills.PreAuthorizedRefills.Select(i => new PreAuthorizedRefillListItemViewModel(i)));
            }
            
            // New items start with IsVisible false. ApplyFilters must run so that items with a
            // selected status become visible and the empty-list texts update.
            ApplyFilters();

            RaisePropertyChanged(() => PreAuthorizedRefillCollection);
            IsLoading = false;
            // The contract is published as received, even when null or empty, so listeners see the
            // same result the list was built from.
            EventManager.Publish(new PatientPreAuthorizedRefillsChangedEvent { PatientPreAuthorizedRefills = patientPreAuthorizedRefills });
        }
        #endregion

        #region UI properties

        private bool _isLoading;

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }
        #endregion

        #region Commands

        #region NewPreAuthorizedRefillCommand

        public DelegateCommand NewPreAuthorizedRefillCommand { get; }


        /// <summary>
        /// Requires an active, non-deceased patient, no patient creation in progress and a closable
        /// consult workflow. For example, right after construction the closable flag is false, so
        /// this returns false until an event sets it.
        /// </summary>
        private bool NewPreAuthorizedRefillCanExecute() => ViewModelFactory.ApplicationContext.ActivePatient != null && !ViewModelFactory.ApplicationContext.ActivePatient.IsDeceased() && !_isInPatientCreationWorkflow && _consultPatientWorkflowIsClosable;

        private void NewPreAuthorizedRefillExecute()
        {
            PreAuthorizedRefillsHelper.ShowNewPreAuthorizedRefillPopupWithConsent(EventManager, WorkflowClientController, ViewModelFactory.ApplicationContext.ActivePatient);
        }

        #endregion NewPreAuthorizedRefillCommand

        #region SyncWihtoutPreAuthorizedRefillCommand

        public DelegateCommand SyncWihtoutPreAuthorizedRefillCommand { get; }


        private bool SyncWihtoutPreAuthorizedRefillCanExecute() => ViewModelFactory.ApplicationContext.ActivePatient != null && !ViewModelFactory.ApplicationContext.ActivePatient.IsDeceased() && !_isInPatientCreationWorkflow && _consultPatientWorkflowIsClosable;

        private void SyncWihtoutPreAuthorizedRefillExecute()
        {
            // Unlike the New command, the sync-only popup is opened without the workflow
            // controller.
            PreAuthorizedRefillsHelper.ShowNewSyncOnlyPreAuthorizedRefillPopup(EventManager, ViewModelFactory.ApplicationContext.ActivePatient);
        }
        #endregion SyncWihtoutPreAuthorizedRefillCommand

        #region EditPreAuthorizedRefillCommand

        public DelegateCommand<PreAuthorizedRefillListItemViewModel> EditPreAuthorizedRefillCommand { get; }

        private void EditPreAuthorizedRefillExecute(PreAuthorizedRefillListItemViewModel preAuthorizedRefill)
        {
            // Passes the wrapped contract, or null when the parameter itself is null.
            PreAuthorizedRefillsHelper.ShowEditPreAuthorizedRefillPopupWithConsent(EventManager, WorkflowClientController, ViewModelFactory.ApplicationContext.ActivePatient, preAuthorizedRefill?.PreAuthorizedRefill);
        }

        /// <summary>
        /// Unlike New and Sync, Edit and Print do not check for a deceased patient, and they reject
        /// auto refills.
        /// </summary>
        private bool EditPreAuthorizedRefillCanExecute(PreAuthorizedRefillListItemViewModel preAuthorizedRefill) => preAuthorizedRefill != null && !_isInPatientCreationWorkflow && _consultPatientWorkflowIsClosable && preAuthorizedRefill.PreAuthorizedRefill?.IsAutoRefill != true;
        #endregion EditPreAuthorizedRefillCommand

        #region PrintPreAuthorizedRefillCommand
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

        public DelegateCommand<PreAuthorizedRefillListItemViewModel> PrintPreAuthorizedRefillCommand { get; }

        private void PrintPreAuthorizedRefillExecute(PreAuthorizedRefillListItemViewModel preAuthorizedRefill)
        {
            // Printing needs the current master workflow's identifier. With no master workflow
            // context, or no contract in the item, the command does nothing.
            if(WorkflowClientController.CurrentMasterWorkflowDataContext != null)
            {
                if(preAuthorizedRefill?.PreAuthorizedRefill != null)
                {
                    // Requests one copy of the refill program template for the active patient in
                    // the current UI culture, identifying the refill by its unique id.
                    var printPreAuthorizedRefillProgramParam = new PrintPreAuthorizedRefillProgramParamDataContract
                    {
                        TemplateType = PrintingTemplateType.PreAuthorizedRefillProgram,
                        FullPatient = ViewModelFactory.ApplicationContext.ActivePatient,
                        PreAuthorizedRefillUniqueId = preAuthorizedRefill.PreAuthorizedRefill.UniqueId,
                        Culture = CultureInfo.CurrentUICulture,
                        NumberOfCopies = 1
                    };

                    PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printPreAuthorizedRefillProgramParam, false, true);
                }
            }
        }

        /// <summary>
        /// Same conditions as Edit. An item whose contract is null still passes, because comparing
        /// a null IsAutoRefill with true counts as not an auto refill.
        /// </summary>
        private bool PrintPreAuthorizedRefillCanExecute(PreAuthorizedRefillListItemViewModel preAuthorizedRefill) => preAuthorizedRefill != null && !_isInPatientCreationWorkflow && _consultPatientWorkflowIsClosable && preAuthorizedRefill.PreAuthorizedRefill?.IsAutoRefill != true;
        #endregion Print
        #endregion

        #region Filter properties
        private ObservableCollection<PreAuthorizedRefillStatusDataModel> _preAuthorizedRefillStatusFilterList;

        private IPrintingWorkflowProxy PrintingWorkflowProxy => _printingWorkflowProxyFactory.Value;

        public ObservableCollection<PreAuthorizedRefillStatusDataModel> PreAuthorizedRefillStatusFilterList
        {
            get
            {
                // Built once on first access. Entries come from the status enum, keeping only
                // values that have a key in PreAuthorizedRefillStatusOrder, sorted by that order
                // value.
                if(_preAuthorizedRefillStatusFilterList == null)
                {
                    _preAuthorizedRefillStatusFilterList = new ObservableCollection<PreAuthorizedRefillStatusDataModel>();
                    foreach(var pair in EnumHelper<PreAuthorizedRefillStatus>.GetAllStringDataContracts(i => PreAuthorizedRefillStatusExtensions.PreAuthorizedRefillStatusOrder.ContainsKey(i)).OrderBy(i => PreAuthorizedRefillStatusExtensions.PreAuthorizedRefillStatusOrder[i.Key]))
                    {
                        // ParentViewModel is assigned before IsSelected in the initializer, so the
                        // IsSelected setter already calls ApplyFilters. Because the backing field
                        // was assigned before the loop, that call reads the list under
                        // construction instead of re-entering this branch.
                        _preAuthorizedRefillStatusFilterList.Add(new PreAuthorizedRefillStatusDataModel
                        {
                            ParentViewModel = this,
                            Status = pair.Key,
                            IsSelected = false
                        });
                    }
                }

                return _preAuthorizedRefillStatusFilterList;
            }
        }

        public void ApplyFilters()
        {
            PreAuthorizedRefillCollection.ForEach(preAuthorizedRefill =>
                {
                    // Any guards Single: an item whose status has no filter entry is hidden
                    // instead of making Single throw, and otherwise its visibility equals that
                    // entry's IsSelected. With the default selection, for example, Enrolled and
                    // Paused items are shown and items with any other status are hidden.
                    preAuthorizedRefill.IsVisible = PreAuthorizedRefillStatusFilterList.Any(s => s.Status == preAuthorizedRefill.Status) && PreAuthorizedRefillStatusFilterList.Single(s => s.Status == preAuthorizedRefill.Status).IsSelected;
                });

            RaisePropertyChanged(() => IsNoDataVisible);
            RaisePropertyChanged(() => EmptyPreAuthorizedRefillListMessage);
        }

        #endregion Filter properties

        #region UI properties

        /// <summary>
        /// Depends on every item's IsVisible value, so ApplyFilters raises this after each filter
        /// pass.
        /// </summary>
        public bool IsNoDataVisible => !PreAuthorizedRefillCollection.Any(preAuthorizedRefill => preAuthorizedRefill.IsVisible) && !Loading;

        public string EmptyPreAuthorizedRefillListMessage
        {
            get
            {
                // An empty list and a list hidden entirely by the filter get different messages;
                // with at least one visible item the message is empty.
                if(!PreAuthorizedRefillCollection.Any())
                    return Pharmacy.Presentation.ViewModel.Resources.PreAuthorizedRefillListViewModel.NoPreAuthorizedRefillTextBlock_Text;

                if(!PreAuthorizedRefillCollection.Any(preAuthorizedRefill => preAuthorizedRefill.IsVisible))
                    return Pharmacy.Presentation.ViewModel.Resources.PreAuthorizedRefillListViewModel.NoPreAuthorizedRefillInFilterTextBlock_Text;

                return string.Empty;
            }
        }

        private ObservableConcurrentCollection<PreAuthorizedRefillListItemViewModel> _preAuthorizedRefillCollection;

        public ObservableConcurrentCollection<PreAuthorizedRefillListItemViewModel> PreAuthorizedRefillCollection
        {
            get => _preAuthorizedRefillCollection;
            // The setter is private and the constructor assigns the collection only once, so
            // bindings keep the same instance. The callback raises this property after refilling
            // the collection.
            private set
            {
                _preAuthorizedRefillCollection = value;
                RaisePropertyChanged(() => PreAuthorizedRefillCollection);
            }
        }
        #endregion
    }
}
