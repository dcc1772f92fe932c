using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Group;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Container.Event.Groups.Argument;
using Pharmacy.Presentation.Container.Parameter;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Infrastructure.WPF.ViewModelService;

namespace Pharmacy.Presentation.Module.Prescription.CompositeViewModels
{
    /// <summary>
    /// The group screen (GroupCompositeView): the group's patients and batch operations, the
    /// details of the selected group and the batch progression.
    /// </summary>
    public class GroupCompositeViewModel : CompositeViewModel
    {
        private readonly Lazy<IGroupsListViewModel> _groupsListViewModel;
        private readonly Lazy<IGroupDetailsViewModel> _groupDetailsViewModel;
        private readonly Lazy<IGroupBatchProgressionViewModel> _groupBatchProgressionViewModel;
        private readonly Lazy<IWaiveAndDiscountHelper> _waiveAndDiscountHelper;
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandler;
        private ObservableCollection<PrescriptionClaimingWaiveItemViewModel> _claimingWaives;
        private IWorkflowDataContext _claimingWaiveContext;
        private WorkflowNotification _claimingWaiveWorkflowNotification;
        private bool _isClaimingWaiveVisible;
        private readonly IGroupBatchRefillWorkflowProxy _groupBatchRefillWorkflowProxy;
        private readonly IGroupBatchSendToDispenserWorkflowProxy _groupBatchSendToDispenserWorkflowProxy;
        private readonly IGroupBatchPrintingWorkflowProxy _groupBatchPrintingWorkflowProxy;
        private readonly IGroupBatchSendNotificationWorkflowProxy _groupBatchSendNotificationWorkflowProxy;
        private readonly Dictionary<WorkflowType, IGroupBatchWorkflowProxyBase> _groupBatchWorkflowProxies;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly DelegateCommand _cancelGroupActionCommand;
        private readonly Lazy<IPrescriptionListViewModel> _prescriptionList;
        private readonly Lazy<IPrescriptionServiceTreeViewController> _prescriptionServiceTreeViewController;
        private PatientsRxsSelectionDataContract _patientsRxsSelection;

        /// <summary>
        /// The group batch refill's claims ask for their waives and discount through this screen; the
        /// list's applied parameters start their batch through these proxies, and the group tool bar's
        /// execute and cancel (GroupCommands) apply the parameters and cancel the running batch; each
        /// batch asks this screen for its patients and Rx, and the selected patient's Rx list loads here.
        /// </summary>
        public GroupCompositeViewModel(IGroupBatchRefillWorkflowProxy groupBatchRefillWorkflowProxy, IGroupBatchSendToDispenserWorkflowProxy groupBatchSendToDispenserWorkflowProxy, IGroupBatchPrintingWorkflowProxy groupBatchPrintingWorkflowProxy, IGroupBatchSendNotificationWorkflowProxy groupBatchSendNotificationWorkflowProxy, Func<IWorkflowClientController> workflowClientControllerFunc, Func<IWaiveAndDiscountHelper> waiveAndDiscountHelperFunc, Func<IInsuranceDataHandler> insuranceDataHandlerFunc, Func<IPrescriptionServiceTreeViewController> prescriptionServiceTreeViewControllerFunc)
            : base(typeof(GroupCompositeViewModel).Name)
        {
            _groupsListViewModel = GetViewModelFactory<IGroupsListViewModel>();
            _groupDetailsViewModel = GetViewModelFactory<IGroupDetailsViewModel>();
            _groupBatchProgressionViewModel = GetViewModelFactory<IGroupBatchProgressionViewModel>();
            _prescriptionList = GetViewModelFactory<IPrescriptionListViewModel>();
            _prescriptionServiceTreeViewController = new Lazy<IPrescriptionServiceTreeViewController>(prescriptionServiceTreeViewControllerFunc);
            _waiveAndDiscountHelper = new Lazy<IWaiveAndDiscountHelper>(waiveAndDiscountHelperFunc);
            _insuranceDataHandler = new Lazy<IInsuranceDataHandler>(insuranceDataHandlerFunc);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFunc);
            _groupBatchRefillWorkflowProxy = groupBatchRefillWorkflowProxy;
            _groupBatchSendToDispenserWorkflowProxy = groupBatchSendToDispenserWorkflowProxy;
            _groupBatchPrintingWorkflowProxy = groupBatchPrintingWorkflowProxy;
            _groupBatchSendNotificationWorkflowProxy = groupBatchSendNotificationWorkflowProxy;
            // Each batch proxy cancels the slave workflow of its own type (its InitializeManageWorkflow).
            _groupBatchWorkflowProxies = new Dictionary<WorkflowType, IGroupBatchWorkflowProxyBase>
            {
                { WorkflowType.GroupBatchRefill, groupBatchRefillWorkflowProxy },
                { WorkflowType.BatchSendToDispenser, groupBatchSendToDispenserWorkflowProxy },
                { WorkflowType.BatchPrinting, groupBatchPrintingWorkflowProxy },
                { WorkflowType.BatchSendNotification, groupBatchSendNotificationWorkflowProxy }
            };
            groupBatchRefillWorkflowProxy.OnInitializeRequestData.Event += OnGroupBatchRefillInitializeRequestData;
            foreach (var proxy in _groupBatchWorkflowProxies.Values)
            {
                proxy.OnInitializeRequestData.Event += OnGroupBatchInitializeRequestData;
            }
            ConfirmClaimingWaiveCommand = new DelegateCommand(() => IsClaimingWaiveVisible = false);
            EventManager.Subscribe<PatientGroupSelectedEvent>(OnPatientGroupSelected);
            GroupsListViewModel.RefreshGroupSelectionChanged(ViewModelFactory.ApplicationContext.ActivePatientGroup, null);
            // The group tool bar (GroupButtons): execute applies the list's parameters, cancel cancels the running batch.
            _cancelGroupActionCommand = new DelegateCommand(CancelGroupAction, CanCancelGroupAction);
            GroupCommands.ExecuteGroupActionCompositeCommand.RegisterCommand(GroupsListViewModel.ApplyParametersCommand);
            GroupCommands.CancelGroupActionCompositeCommand.RegisterCommand(_cancelGroupActionCommand);
            EventManager.Subscribe<GroupBatchWorkflowStateChangedEvent>(e => _cancelGroupActionCommand.RaiseCanExecuteChanged());
        }

        /// <summary>
        /// The group chosen in the list is shown in the details.
        /// </summary>
        public IGroupsListViewModel GroupsListViewModel
        {
            get
            {
                if (!_groupsListViewModel.IsValueCreated)
                {
                    Subscribe<GroupListViewModelEvent.GroupSelected>((IViewModel)_groupsListViewModel.Value, OnGroupSelected);
                    Subscribe<GroupListViewModelEvent.GroupPatientsLoadedEvent>((IViewModel)_groupsListViewModel.Value, OnGroupPatientsLoaded);
                    Subscribe<GroupListViewModelEvent.GroupSinglePatientSelectedEvent>((IViewModel)_groupsListViewModel.Value, OnGroupSinglePatientSelected);
                    Subscribe<GroupListViewModelEvent.PublishGroupBatchRefillNewParameters>((IViewModel)_groupsListViewModel.Value, OnPublishGroupBatchRefillNewParameters);
                    Subscribe<GroupListViewModelEvent.PublishGroupBatchSendToDispenserNewParameters>((IViewModel)_groupsListViewModel.Value, OnPublishGroupBatchSendToDispenserNewParameters);
                    Subscribe<GroupListViewModelEvent.PublishCompliancePackNewParameters>((IViewModel)_groupsListViewModel.Value, OnPublishCompliancePackNewParameters);
                    Subscribe<GroupListViewModelEvent.PublishGroupBatchGenerateReportNewParameters>((IViewModel)_groupsListViewModel.Value, OnPublishGroupBatchGenerateReportNewParameters);
                    Subscribe<GroupListViewModelEvent.PublishGroupBatchSendNotificationNewParameters>((IViewModel)_groupsListViewModel.Value, OnPublishGroupBatchSendNotificationNewParameters);
                }
                return _groupsListViewModel.Value;
            }
        }

        public IGroupDetailsViewModel GroupDetailsViewModel
        {
            get { return _groupDetailsViewModel.Value; }
        }

        public IGroupBatchProgressionViewModel GroupBatchProgressionViewModel
        {
            get { return _groupBatchProgressionViewModel.Value; }
        }

        /// <summary>The Rx list of the patient selected in the group's list (RxPrescriptionList).</summary>
        public IPrescriptionListViewModel PrescriptionList
        {
            get { return _prescriptionList.Value; }
        }

        /// <summary>The group of the consultation is the one the list loads; once loaded, the list selects it.</summary>
        private void OnPatientGroupSelected(PatientGroupSelectedEvent e)
        {
            GroupsListViewModel.RefreshGroupSelectionChanged(e.SelectedGroup, null);
        }

        private void OnGroupSelected(GroupListViewModelEvent.GroupSelected e)
        {
            GroupDetailsViewModel.RefreshGroupDetailsData(e.Argument);
        }

        /// <summary>The batch progression's dashboard names the patients of its notifications from the group's loaded patients, and shows.</summary>
        private void OnGroupPatientsLoaded(GroupListViewModelEvent.GroupPatientsLoadedEvent e)
        {
            RequestNavigate(GroupBatchProgressionViewModel, NavigationRequestType.Refresh, new ViewParameterCollection { { GroupParameter.GroupPatientsLoaded, e.Argument.GroupPatientDetails }, { GroupParameter.GroupBatchProgressionSetIsVisible, true } });
        }

        /// <summary>
        /// The patient selected in the list shows its Rx, those of the batch's selection checked; no
        /// patient empties the Rx list.
        /// </summary>
        private void OnGroupSinglePatientSelected(GroupListViewModelEvent.GroupSinglePatientSelectedEvent e)
        {
            if (e.Argument.SelectedPatient == Guid.Empty)
            {
                PrescriptionList.ClearLastPrescriptionServiceList();
                return;
            }

            var loadParameters = new RxListLoadParameters(20)
            {
                LoadingMode = RxListLoadParameters.LoadType.Clear | RxListLoadParameters.LoadType.Append,
                SelectionMode = SelectionMode.NoSelection,
                SelectedPatient = e.Argument.SelectedPatient
            };
            if (_patientsRxsSelection != null)
            {
                loadParameters.PrescriptionServiceSummaryCheckedCollection.AddRange(_patientsRxsSelection.Selections.Where(s => s.Key == e.Argument.SelectedPatient).Select(s => s.Value.PrescriptionServiceUniqueId));
            }
            _prescriptionServiceTreeViewController.Value.LoadList(loadParameters, p => PrescriptionList.NavigateToPrescriptionList(p));
        }

        #region Group batch

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        /// <summary>The group consultation (master workflow) under which each batch of the group starts.</summary>
        private WorkflowMasterIdentifier CurrentMasterIdentifier
        {
            get { return WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier; }
        }

        /// <summary>The group whose patients the list shows.</summary>
        private GroupDataContract CurrentGroup
        {
            get { return GroupsListViewModel.CurrentGroup; }
        }

        /// <summary>The applied refill parameters start the group batch refill of the current group.</summary>
        private void OnPublishGroupBatchRefillNewParameters(GroupListViewModelEvent.PublishGroupBatchRefillNewParameters e)
        {
            _groupBatchRefillWorkflowProxy.ExecuteGroupBatchRefill(CurrentMasterIdentifier, new GroupBatchRefillParametersDataContract
            {
                DispenseDate = e.Argument.DispenseDate.GetValueOrDefault(),
                DispensedQty = e.Argument.DispensedQty,
                DaysSupply = e.Argument.DaysSupply,
                IncludeDeferredRx = e.Argument.IncludeDeferredRx,
                PrintReceipt = e.Argument.PrintReceipt,
                PrintFormat = e.Argument.PrintFormat,
                ReceiptPaginationByDepartment = e.Argument.ReceiptPaginationByDepartment,
                PatientSortOrder = CurrentGroup.PatientSortOrder,
                PrintPatientLabel = e.Argument.PrintPatientLabel,
                SendNotification = e.Argument.SendNotification
            }, CurrentGroup.UniqueId);
        }

        /// <summary>The applied dispenser parameters send the current group's Rx to the dispenser.</summary>
        private void OnPublishGroupBatchSendToDispenserNewParameters(GroupListViewModelEvent.PublishGroupBatchSendToDispenserNewParameters e)
        {
            _groupBatchSendToDispenserWorkflowProxy.ExecuteSendToDispenser(CurrentMasterIdentifier, new SendToDispenserDataContract
            {
                IsBatch = true,
                Dispenser = e.Argument.Dispenser,
                FormatType = e.Argument.DispenserOption,
                NumberOfDays = e.Argument.NumberOfDays.GetValueOrDefault(),
                PackagingStartDate = e.Argument.PackagingStartDate.GetValueOrDefault(),
                GroupNumber = CurrentGroup.Number,
                IncludeDeferredRx = e.Argument.IncludeDeferredRx
            }, CurrentGroup.UniqueId);
        }

        /// <summary>The applied compliance pack parameters start the batch printing of the current group's compliance packs.</summary>
        private void OnPublishCompliancePackNewParameters(GroupListViewModelEvent.PublishCompliancePackNewParameters e)
        {
            _groupBatchPrintingWorkflowProxy.ExecutePrinting(CurrentMasterIdentifier, new BatchPrintingCompliancePackParamDataContract
            {
                StartDate = e.Argument.StartDate.GetValueOrDefault(),
                PatientSortOrder = CurrentGroup.PatientSortOrder,
                TemplateType = e.Argument.Type.GetValueOrDefault(),
                Format = e.Argument.Format,
                DaysCount = e.Argument.DaysCount.GetValueOrDefault(),
                AdministrationType = e.Argument.AdministrationType,
                CellsDispositionType = e.Argument.CellsDispositionType,
                JonesStartingPoint = e.Argument.JonesStartingPoint,
                IncludeDeferredRx = e.Argument.IncludeDeferredRx,
                SelectedTemplate = e.Argument.SelectedTemplate
            }, CurrentGroup.UniqueId);
        }

        /// <summary>The applied report parameters start the batch printing of that report for the current group.</summary>
        private void OnPublishGroupBatchGenerateReportNewParameters(GroupListViewModelEvent.PublishGroupBatchGenerateReportNewParameters e)
        {
            var printingParam = GetBatchPrintingGenerateReportParameters(e.Argument);
            printingParam.ReportType = e.Argument.ReportType.GetValueOrDefault();
            printingParam.StartDate = e.Argument.StartDate.GetValueOrDefault();
            printingParam.PatientSortOrder = CurrentGroup.PatientSortOrder;
            _groupBatchPrintingWorkflowProxy.ExecutePrinting(CurrentMasterIdentifier, printingParam, CurrentGroup.UniqueId);
        }

        /// <summary>
        /// The printing parameters of the report that the argument's type tells (as the list's
        /// DisplayGroupBatchGenerateReportParameters reads them back); the other reports carry only their type.
        /// </summary>
        private static BatchPrintingGenerateReportParamDataContract GetBatchPrintingGenerateReportParameters(PublishGroupBatchGenerateReportNewParametersArgument argument)
        {
            var receiptAdvancedOptions = argument as PublishGroupBatchReceiptAdvancedOptionsNewParametersArgument;
            if (receiptAdvancedOptions != null)
            {
                return new BatchPrintingReceiptAdvancedOptionsParamDataContract
                {
                    EndDate = receiptAdvancedOptions.EndDate.GetValueOrDefault(),
                    PrintFormat = receiptAdvancedOptions.PrintFormat.GetValueOrDefault(),
                    WithOtc = receiptAdvancedOptions.WithOtc,
                    Summary = receiptAdvancedOptions.Summary,
                    IncludeRxFullyCoveredByInsurance = receiptAdvancedOptions.IncludeRxFullyCoveredByInsurance,
                    IncludeRxCoveredByPaperClaim = receiptAdvancedOptions.IncludeRxCoveredByPaperClaim,
                    IncludeClinicalServices = receiptAdvancedOptions.IncludeClinicalServices,
                    IncludeAdministrativeServices = receiptAdvancedOptions.IncludeAdministrativeServices,
                    PrintProductDetails = receiptAdvancedOptions.PrintProductDetails,
                    CustomMessage = receiptAdvancedOptions.CustomMessage,
                    NumberOfCopies = receiptAdvancedOptions.NumberOfCopies
                };
            }
            var deliveryForm = argument as PublishGroupBatchDeliveryFormNewParametersArgument;
            if (deliveryForm != null)
            {
                return new BatchPrintingDeliveryFormParamDataContract
                {
                    EndDate = deliveryForm.EndDate.GetValueOrDefault(),
                    IsThermalReceiptFormat = deliveryForm.IsThermalReceiptFormat,
                    AddressType = deliveryForm.AddressType,
                    ExcludeTotal = deliveryForm.ExcludeTotal,
                    NumberOfCopies = deliveryForm.NumberOfCopies
                };
            }
            var medicationAdministrationRecord = argument as PublishGroupBatchMedicationAdministrationRecordNewParametersArgument;
            if (medicationAdministrationRecord != null)
            {
                return new BatchPrintingMedicationAdministrationRecordParamDataContract
                {
                    PrintingMedicationAdministrationRecordParam = medicationAdministrationRecord.PrintingMedicationAdministrationRecordParam,
                    IncludeDeferredRx = medicationAdministrationRecord.IncludeDeferredRx
                };
            }
            var compliancePackPreparation = argument as PublishGroupBatchCompliancePackPreparationNewParametersArgument;
            if (compliancePackPreparation != null)
            {
                return new BatchPrintingCompliancePackPreparationParamDataContract
                {
                    PrintCompliancePackParam = compliancePackPreparation.PrintCompliancePackParam,
                    IncludeDeferredRx = compliancePackPreparation.IncludeDeferredRx
                };
            }
            var detailedRxList = argument as PublishGroupBatchDetailedRxListNewParametersArgument;
            if (detailedRxList != null)
            {
                return new BatchPrintingDetailedRxListParamDataContract
                {
                    PrintPrescriptionListParam = detailedRxList.PrintPrescriptionListParam
                };
            }
            return new BatchPrintingGenerateReportParamDataContract();
        }

        /// <summary>The applied notification parameters send the notification to the current group's patients.</summary>
        private void OnPublishGroupBatchSendNotificationNewParameters(GroupListViewModelEvent.PublishGroupBatchSendNotificationNewParameters e)
        {
            _groupBatchSendNotificationWorkflowProxy.ExecuteSendNotification(CurrentMasterIdentifier, new BatchSendNotificationParamDataContract
            {
                MessageType = e.Argument.MessageType,
                Delay = e.Argument.Delay
            }, CurrentGroup.UniqueId);
        }

        /// <summary>
        /// A batch asks for its patients and Rx (Group.PatientsRxsSelectionDataContractRequest) with the
        /// workflow's pre-selection: the answer keeps the Rx of the patients checked in the list (all of
        /// the pre-selection when none is checked). The list shows the batch's parameters, its patients
        /// checked with their Rx counts and the invalid Rx; the batch then goes on with the answer.
        /// </summary>
        private void OnGroupBatchInitializeRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            if (e.RequestName != "Group.PatientsRxsSelectionDataContractRequest")
            {
                return;
            }

            var selection = (WorkingWorkflowDataContract<PatientsRxsSelectionDataContract>)e.RequestDataContract.DefaultValue;
            var answer = (PatientsRxsSelectionDataContract)selection.DataContract.Clone();
            var checkedPatients = GroupsListViewModel.GroupGetPatientsList(null).Where(p => p.IsChecked).Select(p => p.PatientUniqueId).ToList();
            if (checkedPatients.Any())
            {
                answer.Selections = answer.Selections.Where(s => checkedPatients.Contains(s.Key)).ToList();
            }
            _patientsRxsSelection = answer;

            switch (e.WorkflowDataContext.WorkflowType)
            {
                case WorkflowType.GroupBatchRefill:
                    GroupsListViewModel.SetGroupBatchRefillParametersChanged(GetWorkingParameters(answer.GroupBatchRefillParamDataContract));
                    break;
                case WorkflowType.BatchSendToDispenser:
                    GroupsListViewModel.SetGroupBatchSendToDispenserParametersChanged(GetWorkingParameters(answer.BatchSendToDispenserParamDataContract));
                    break;
                case WorkflowType.BatchPrinting:
                    GroupsListViewModel.SetGroupBatchPrintingParametersChanged(GetWorkingParameters(answer.BatchPrintingParamDataContract));
                    break;
                case WorkflowType.BatchSendNotification:
                    GroupsListViewModel.SetGroupBatchSendNotificationParametersChanged(GetWorkingParameters(answer.BatchSendNotificationParamDataContract));
                    break;
            }
            GroupsListViewModel.GroupSetCheckedPatients(answer.Selections.Select(s => s.Key).Distinct().Select(k => new KeyValuePair<Guid, bool>(k, true)).ToList(), answer.Selections);
            GroupsListViewModel.UpdatePatientRxsValidation(answer.InvalidSelections);

            e.WorkflowDataContext.TryAddRequestData(e.RequestName, new WorkingWorkflowDataContract<PatientsRxsSelectionDataContract>(answer));
            e.WorkflowDataContext.SetData(e.RequestName);
        }

        /// <summary>The batch's parameters as the list shows them; none leaves the list's parameters as they are.</summary>
        private static WorkingWorkflowDataContract<T> GetWorkingParameters<T>(T parameters) where T : Infrastructure.DataContract.DataContractBase
        {
            return parameters != null ? new WorkingWorkflowDataContract<T>(parameters) : null;
        }

        /// <summary>A batch of the group consultation is running.</summary>
        private bool CanCancelGroupAction()
        {
            var master = WorkflowClientController.CurrentMasterWorkflowDataContext;
            return master != null && WorkflowClientController.IsGroupBatchWorkflowStarted(master.InstanceId);
        }

        /// <summary>Each running batch of the group consultation is cancelled through its own proxy.</summary>
        private void CancelGroupAction()
        {
            foreach (var slave in WorkflowClientController.RetrieveAllSlaveWorkflows(WorkflowClientController.CurrentMasterWorkflowDataContext.InstanceId))
            {
                IGroupBatchWorkflowProxyBase proxy;
                if (_groupBatchWorkflowProxies.TryGetValue(slave.WorkflowType, out proxy))
                {
                    proxy.CancelGroupBatchWorkflow(slave);
                }
            }
        }

        #endregion

        /// <summary>The waive items of the claims, shown by the claiming waive popup.</summary>
        public ObservableCollection<PrescriptionClaimingWaiveItemViewModel> ClaimingWaives
        {
            get { return _claimingWaives; }
        }

        /// <summary>
        /// Whether the claiming waive popup is open; its closing sends the user's waives and
        /// discount back to the claim that asked for them.
        /// </summary>
        public bool IsClaimingWaiveVisible
        {
            get { return _isClaimingWaiveVisible; }
            set
            {
                if (_isClaimingWaiveVisible == value)
                {
                    return;
                }
                _isClaimingWaiveVisible = value;
                RaisePropertyChanged(() => IsClaimingWaiveVisible);
                if (!value)
                {
                    _claimingWaiveContext.ManageNotificationAsync(PrescriptionViewModel.GetClaimingWaiveAnswer(_claimingWaives, _claimingWaiveWorkflowNotification));
                }
            }
        }

        /// <summary>Closes the claiming waive popup, which answers the claim.</summary>
        public DelegateCommand ConfirmClaimingWaiveCommand { get; private set; }

        /// <summary>A claim of the group batch refill asks for its waives and discount: the waive popup shows one item per live claim.</summary>
        private void OnGroupBatchRefillInitializeRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            var waiveClaimRequest = e.WorkflowNotification != null ? e.WorkflowNotification.NotificationObject as WaiveClaimRequestDataContract : null;
            if (e.RequestName != "Claim.Claim.AskWaiveAndDiscountRequest" || waiveClaimRequest == null)
            {
                return;
            }

            _claimingWaiveContext = e.WorkflowDataContext;
            _claimingWaiveWorkflowNotification = e.WorkflowNotification;
            _waiveAndDiscountHelper.Value.ShowClaimingWaive(waiveClaimRequest, _insuranceDataHandler.Value, e.WorkflowDataContext.WorkflowType, e.WorkflowDataContext.Tags, out _claimingWaives);
            RaisePropertyChanged(() => ClaimingWaives);
            IsClaimingWaiveVisible = true;
        }
    }
}
