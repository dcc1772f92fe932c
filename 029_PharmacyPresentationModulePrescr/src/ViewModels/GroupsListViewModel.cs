/*
 * Drives the group screen of the prescription module. It loads the patients of a selected group
 * into a lock-guarded list, tracks which batch operation is chosen (compliance pack, refill, send
 * to dispenser, report or notification), and passes that operation's parameters on as events. The
 * host calls RefreshGroupSelectionChanged to load a group, and the dispensing-option callback then
 * runs OnDisplayGroupDetails, which raises GroupSelected. When a batch workflow reports its saved
 * parameters through a Set...ParametersChanged method, the matching Display method picks the
 * operation and refills that operation's child parameter view model. The children publish
 * mandatory-field changes that decide whether ApplyParametersCommand can run, and the modify panel
 * publishes edited values, which are raised again unless cancelled.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels {
    using Pharmacy.Common;
    using Pharmacy.DataContract;
    using Pharmacy.DataContract.Dispenser;
    using Pharmacy.DataContract.Group;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Printing;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Event.Argument;
    using Pharmacy.Presentation.Container.Event.Groups;
    using Pharmacy.Presentation.Container.Event.Groups.Argument;
    using Pharmacy.Presentation.Container.Event.Prescription;
    using Pharmacy.Presentation.Container.Event.Prescription.Argument;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Controller.Interfaces;
    using Pharmacy.Presentation.Converter;
    using Pharmacy.Presentation.DataHandler;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Module.Prescription.Controllers;
    using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
    using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
    using Pharmacy.Presentation.Module.Prescription.Interface;
    using Pharmacy.Presentation.Module.Prescription.PrismEvents;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.Workflow;
    using Infrastructure.Common.Exception;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Helper;
    using Infrastructure.DataContract.Printing;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.WPF.ViewModelService;
    using Infrastructure.WPF.ViewModelService.Event;
    using Infrastructure.Workflow.Client.Interface;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    
    /// <summary>
    /// View model behind the group list. It owns the patient rows, the five batch-parameter child
    /// view models and the modify-parameters panel, and turns their results into
    /// GroupListViewModelEvent notifications. Its state is set by the public methods the host
    /// calls, because both navigation overrides at the end throw.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<GroupsListViewModel, IGroupsListViewModel>))]
    public class GroupsListViewModel : ContainerViewModel, IGroupsListViewModel {
        /// <summary>
        /// Backing store for PatientsList, created on first read. Clear and AddRange run under
        /// _lockPatientList. Every reader other than DeselectAllCommandExecute works on a snapshot
        /// from GetCopyOfPatientsList.
        /// </summary>
        private ObservableConcurrentCollection<PatientListItemViewModel> _patientList;

        /// <summary>
        /// The controllers and the insurance handler arrive as factories wrapped in Lazy, so
        /// nothing is built until a property below first reads Value. OnLanguageChange tests
        /// _patientGroupController.IsValueCreated. That becomes true once any non-null group has
        /// passed through RefreshGroupSelectionChanged, because GetGroupDispensingOption always
        /// uses the group controller.
        /// </summary>
        private readonly Lazy<IGroupsController> _patientGroupController;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<ICompliancePackTemplateController> _compliancePackTemplateManagerController;
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandler;

        /// <summary>
        /// Lock object for PatientsList. It is held while snapshotting, clearing or adding rows,
        /// and while DeselectAllCommandExecute walks the live list.
        /// </summary>
        private object _lockPatientList = new object();
        /// <summary>
        /// A single converter instance is passed to every PatientListItemViewModel built in
        /// ConvertToListItemViewModel.
        /// </summary>
        private readonly BirthDateConverter _birthDateConverter = new BirthDateConverter();

        /// <summary>
        /// Child view models for each batch operation's parameter form, received as Lazy from
        /// GetViewModelFactory. Reach them only through the matching properties: the getter
        /// subscribes to the child's events the first time the value is created, and going through
        /// the field would skip that wiring.
        /// </summary>
        private readonly Lazy<IGroupBatchCompliancePackPrintingParametersViewModel> _groupBatchCompliancePackPrintingParametersViewModel;
        private readonly Lazy<IGroupBatchRefillParametersViewModel> _groupBatchRefillParametersViewModel;
        private readonly Lazy<IGroupBatchSendToDispenserParametersViewModel> _groupBatchSendToDispenserParametersViewModel;
        private readonly Lazy<IGroupBatchGenerateReportParametersViewModel> _groupBatchGenerateReportParametersViewModel;
        private readonly Lazy<IGroupBatchSendNotificationParametersViewModel> _groupBatchSendNotificationParametersViewModel;
        private readonly Lazy<IGroupBatchModifyParametersViewModel> _groupBatchModifyParameters;
        
        /// <summary>
        /// Group being displayed. GroupName derives from it, and the patient rows and dispensing
        /// option belong to it.
        /// </summary>
        private GroupDataContract _currentGroup;
        private PatientListItemViewModel _selectedPatient;
        private bool _isGroupSelected;
        /// <summary>
        /// Starts true so the list is usable until GroupModifyStateChanged(false) disables it.
        /// </summary>
        private bool _isGroupListEnabled = true;
        /// <summary>
        /// Enables ModifyParametersCommand. It starts true and only GroupModifyStateChanged changes
        /// it.
        /// </summary>
        private bool _modifyParametersCommandCanExecute = true;

        /// <summary>
        /// Cached items for the operation picker, built once by GroupBatchOperationList.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<BatchOperation>> _groupBatchOperationList;
        /// <summary>
        /// Set by SetDefaultParametersValues so the next GroupBatchOperation assignment runs in
        /// full even when the value is unchanged. The setter clears it again.
        /// </summary>
        private bool _resetGroupBatchOperation;
        /// <summary>
        /// Null means no operation is chosen. Every IsBatchOperation... flag is then false, and
        /// ApplyParametersCommandCanExecuteChanged reports false.
        /// </summary>
        private BatchOperation? _groupBatchOperation;

        /// <summary>
        /// Report-variant flags filled by DisplayGroupBatchGenerateReportParameters and cleared by
        /// SetDefaultParametersValues. They hide the selected-Rx label and the per-row counters.
        /// _isBatchOperationGenerateReportOptions is the field behind
        /// IsBatchOperationGenerateReportEnabled.
        /// </summary>
        private bool _isBatchOperationGenerateReportEmptyMedicationAdministration;
        private bool _isBatchOperationGenerateReportReceiptAdvancedOptions;
        private bool _isBatchOperationGenerateReportDeliveryReceipt;
        private bool _isBatchOperationGenerateReportDetailedRxList;
        private bool _isBatchOperationGenerateReportOptions;
        private bool _isBatchOperationGenerateReportPatientLabel;
        private bool _isBatchOperationGenerateReportGroupPatientList;

        /// <summary>
        /// Last mandatory-field result for the active operation. ApplyParametersCommandCanExecute
        /// combines it with the workflow-started check.
        /// </summary>
        private bool _applyParametersCommandCanExecute;

        /// <summary>
        /// Field behind ShowModifyParameters. ModifyParametersCommandExecute opens the panel and
        /// each ApplyModified handler closes it.
        /// </summary>
        private bool _showModifyParameters;

        /// <summary>
        /// Created on first read and never replaced, so the lock and all snapshots refer to the
        /// same collection instance.
        /// </summary>
        public ObservableConcurrentCollection<PatientListItemViewModel> PatientsList {
            get { return _patientList ?? (_patientList = new ObservableConcurrentCollection<PatientListItemViewModel>()); }
        }

        /// <summary>
        /// Returns a new collection holding the current rows, built while the lock is held. Callers
        /// count or loop over this copy, so a concurrent Clear or AddRange can't change the
        /// sequence partway through a loop.
        /// </summary>
        private ObservableConcurrentCollection<PatientListItemViewModel> GetCopyOfPatientsList() {
            lock(_lockPatientList) {
                return new ObservableConcurrentCollection<PatientListItemViewModel>(PatientsList);
            }
        }
        
        /// <summary>
        /// These accessors force the Lazy factories; the first read builds the controller or
        /// handler.
        /// </summary>
        private IGroupsController GroupController { get { return _patientGroupController.Value; } }

        private IWorkflowClientController WorkflowClientController { get { return _workflowClientControllerFactory.Value; } }

        private ICompliancePackTemplateController CompliancePackTemplateManagerController { get { return _compliancePackTemplateManagerController.Value; } }

        private IInsuranceDataHandler InsuranceDataHandler { get { return _insuranceDataHandler.Value; } }
        
        /// <summary>
        /// On first access, Value inside the Subscribe call creates the child, and the child's
        /// mandatory-information event is routed to ApplyParametersCommandCanExecuteChanged. Later
        /// reads find IsValueCreated true and only return the instance. The next four properties
        /// repeat this pattern for their own child type and event.
        /// </summary>
        public IGroupBatchCompliancePackPrintingParametersViewModel GroupBatchCompliancePackPrintingParametersViewModel {
            get {
                if(!_groupBatchCompliancePackPrintingParametersViewModel.IsValueCreated)
                    Subscribe<GroupBatchCompliancePackPrintingParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchCompliancePackPrintingParametersViewModel.Value, ApplyParametersCommandCanExecuteChanged);

                return _groupBatchCompliancePackPrintingParametersViewModel.Value;
            }
        }
        public IGroupBatchRefillParametersViewModel GroupBatchRefillParametersViewModel {
            get {
                if(!_groupBatchRefillParametersViewModel.IsValueCreated)
                    Subscribe<GroupBatchRefillParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchRefillParametersViewModel.Value, ApplyParametersCommandCanExecuteChanged);

                return _groupBatchRefillParametersViewModel.Value;
            }
        }
        public IGroupBatchSendToDispenserParametersViewModel GroupBatchSendToDispenserParametersViewModel {
            get {
                if(!_groupBatchSendToDispenserParametersViewModel.IsValueCreated)
                    Subscribe<GroupBatchSendToDispenserParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchSendToDispenserParametersViewModel.Value, ApplyParametersCommandCanExecuteChanged);

                return _groupBatchSendToDispenserParametersViewModel.Value;
            }
        }
        public IGroupBatchGenerateReportParametersViewModel GroupBatchGenerateReportParametersViewModel {
            get {
                if(!_groupBatchGenerateReportParametersViewModel.IsValueCreated)
                    Subscribe<GroupBatchGenerateReportParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchGenerateReportParametersViewModel.Value, ApplyParametersCommandCanExecuteChanged);

                return _groupBatchGenerateReportParametersViewModel.Value;
            }
        }
        public IGroupBatchSendNotificationParametersViewModel GroupBatchSendNotificationParametersViewModel {
            get {
                if(!_groupBatchSendNotificationParametersViewModel.IsValueCreated)
                    Subscribe<GroupBatchSendNotificationParametersViewModelEvent.PublishMandatoryInformationChanged>(_groupBatchSendNotificationParametersViewModel.Value, ApplyParametersCommandCanExecuteChanged);

                return _groupBatchSendNotificationParametersViewModel.Value;
            }
        }
        /// <summary>
        /// On first access, subscribes to all five new-parameters events of the modify panel. Each
        /// is routed to the ApplyModified handler that closes the panel and raises the values again
        /// as this list's event.
        /// </summary>
        public IGroupBatchModifyParametersViewModel GroupBatchModifyParameters {
            get {
                if(!_groupBatchModifyParameters.IsValueCreated) {
                    Subscribe<GroupBatchModifyParametersViewModelEvent.PublishCompliancePackNewParameters>(_groupBatchModifyParameters.Value, ApplyModifiedPrintCompliancePackParameters);
                    Subscribe<GroupBatchModifyParametersViewModelEvent.PublishGroupBatchRefillNewParameters>(_groupBatchModifyParameters.Value, ApplyModifiedGroupBatchRefillParameters);
                    Subscribe<GroupBatchModifyParametersViewModelEvent.PublishGroupBatchSendToDispenserNewParameters>(_groupBatchModifyParameters.Value, ApplyModifiedGroupBatchSendToDispenserParameters);
                    Subscribe<GroupBatchModifyParametersViewModelEvent.PublishGroupBatchGenerateReportNewParameters>(_groupBatchModifyParameters.Value, ApplyModifiedGenerateReportParameters);
                    Subscribe<GroupBatchModifyParametersViewModelEvent.PublishGroupBatchSendNotificationNewParameters>(_groupBatchModifyParameters.Value, ApplyModifiedSendNotificationParameters);
                }

                return _groupBatchModifyParameters.Value;
            }
        }

        /// <summary>
        /// Changing the group also announces GroupName, which is computed from it. Assigning the
        /// same instance does nothing.
        /// </summary>
        public GroupDataContract CurrentGroup {
            get {
                return _currentGroup;
            }
            set {
                if(_currentGroup != value) {
                    _currentGroup = value; 
                    RaisePropertyChanged(() => CurrentGroup);
                    RaisePropertyChanged(() => GroupName);
                }
            }
        }

        /// <summary>
        /// Only accepts a new value while IsBatchOperationGenerateReportEnabled is true. Otherwise
        /// the assignment is dropped: the field keeps its old value and no event or notification is
        /// raised.
        /// </summary>
        public PatientListItemViewModel SelectedPatient {
            get {
                return _selectedPatient;
            }
            set {
                if (_selectedPatient != value && IsBatchOperationGenerateReportEnabled) {
                    _selectedPatient = value;
                    if(_selectedPatient != null) {
                        IsGroupSelected = false;
                        // A real patient clears IsGroupSelected and raises
                        // GroupSinglePatientSelectedEvent with that patient's id. Null raises the
                        // same event with empty arguments, which listeners see as no single
                        // patient.
                        Raise(new GroupListViewModelEvent.GroupSinglePatientSelectedEvent(this, new GroupSinglePatientSelectedEventArgs { SelectedPatient = value.PatientUniqueId }));
                    }
                    else {
                        Raise(new GroupListViewModelEvent.GroupSinglePatientSelectedEvent(this, new GroupSinglePatientSelectedEventArgs()));
                    }
                    RaisePropertyChanged(() => SelectedPatient);
                }
            }
        }

        /// <summary>
        /// Example: Number 12 and Name "North" give "12 - North". With no group the result is an
        /// empty string.
        /// </summary>
        public string GroupName {
            get {
                if (CurrentGroup != null)
                    return CurrentGroup.Number + " - " + CurrentGroup.Name;

                return "";
            }
        }

        /// <summary>
        /// Counts are returned as invariant-culture strings, so the digits don't depend on the UI
        /// language. Each read takes a fresh snapshot.
        /// </summary>
        public string NbOfPatients {
            get { return GetCopyOfPatientsList().Count.ToString(CultureInfo.InvariantCulture); }
        }

        public string NbOfSelectedPatients {
            get { return GetCopyOfPatientsList().Count(pl => pl.IsChecked).ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// True when the group as a whole is shown rather than one patient. Selecting a patient
        /// clears it; OnDisplayGroupDetails and SetDefaultParametersValues set it.
        /// </summary>
        public bool IsGroupSelected {
            get { return _isGroupSelected; }
            set {
                if(_isGroupSelected != value) {
                    _isGroupSelected = value;
                    RaisePropertyChanged(() => IsGroupSelected);
                }
            }
        }

        /// <summary>
        /// Only rows whose id appears in the list change, and all other rows keep their checked
        /// state. Ids must be unique, because Single throws if the same id appears twice. Example:
        /// [(A,true),(C,false)] on rows A, B, C checks A, unchecks C and leaves B alone. Afterwards
        /// the selected count and the Deselect All enablement are refreshed.
        /// </summary>
        public void SetCheckedPatients(List<KeyValuePair<Guid, bool>> patientUniqueIds) {
            foreach(var patient in GetCopyOfPatientsList().Where(p => patientUniqueIds.Exists(k => k.Key == p.PatientUniqueId)).ToList()) {
                patient.IsChecked = patientUniqueIds.Single(p => p.Key == patient.PatientUniqueId).Value;
            }
            RaisePropertyChanged(() => NbOfSelectedPatients);
            DeselectAllCommand.RaiseCanExecuteChanged();
        }
        
        public DelegateCommand<object> SelectPatient { get; private set; }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public bool IsGroupListEnabled {
            get { return _isGroupListEnabled; }
            set {
                _isGroupListEnabled = value;
                RaisePropertyChanged(() => IsGroupListEnabled);
            }
        }

        /// <summary>
        /// The workflow flags read the application's active workflow on each call and store
        /// nothing. OnGroupBatchWorkflowStateChanged raises their notifications so bindings read
        /// them again. Each returns false when no workflow is active.
        /// </summary>
        public bool IsInConsultPatientGroupWorkflow {
            get {
                return ViewModelFactory.ApplicationContext.ActiveWorkflow != null
                       && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.ConsultPatientGroup;
            }
        }
        
        public bool IsInBatchPrintingWorkflow {
            get {
                return ViewModelFactory.ApplicationContext.ActiveWorkflow != null
                       && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.BatchCompliancePackPatientDetail;
            }
        }

        public bool IsInBatchSendToDispenserWorkflow {
            get {
                return ViewModelFactory.ApplicationContext.ActiveWorkflow != null
                       && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.BatchSendToDispenserPatientDetail;
            }
        }
        
        public bool IsInGroupBatchRefillWorkflow {
            get {
                return ViewModelFactory.ApplicationContext.ActiveWorkflow != null
                       && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.BatchRefillPatientDetail;
            }
        }

        /// <summary>
        /// Checks the same workflow type as IsInBatchSendToDispenserWorkflow.
        /// ModifyParametersCommandExecute uses this one; IsInGroupBatchWorkflow uses the other.
        /// </summary>
        public bool IsInGroupBatchSendToDispenserWorkflow {
            get {
                return ViewModelFactory.ApplicationContext.ActiveWorkflow != null
                       && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.BatchSendToDispenserPatientDetail;
            }
        }

        public bool IsInBatchSendNotificationWorkflow {
            get {
                return ViewModelFactory.ApplicationContext.ActiveWorkflow != null
                       && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.BatchSendNotificationPatientDetail;
            }
        }

        /// <summary>
        /// True in any of the four batch patient-detail workflows. The consult-group workflow is
        /// not one of them.
        /// </summary>
        public bool IsInGroupBatchWorkflow {
            get {
                return IsInBatchPrintingWorkflow || IsInGroupBatchRefillWorkflow || IsInBatchSendToDispenserWorkflow || IsInBatchSendNotificationWorkflow;
            }
        }

        /// <summary>
        /// Hidden outside batch workflows and for patient-label and group-patient-list reports. The
        /// setters of those two report flags announce this property again.
        /// </summary>
        public bool IsModifyParametersButtonVisible {
            get { return IsInGroupBatchWorkflow && !IsBatchOperationGenerateReportPatientLabel && !IsBatchOperationGenerateReportGroupPatientList; }
        }
        
        /// <summary>
        /// Built on first read from all BatchOperation values. SendToDispenser is dropped unless
        /// IsSendToDispenserOptionEnabled, and SendNotification unless
        /// HasPharmacyLinkPatientNetworkThirdPartyConfiguration. The result is cached, so a later
        /// configuration change doesn't alter the list; OnLanguageChange only refreshes its texts.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<BatchOperation>> GroupBatchOperationList {
            get {
                if(_groupBatchOperationList != null)
                    return _groupBatchOperationList;

                IEnumerable<BatchOperation> batchOperations = Enum.GetValues(typeof(BatchOperation)).Cast<BatchOperation>();
                // Each filter keeps every other operation and tests the configuration only for its
                // own value. Example: with the dispenser option off, every value except
                // SendToDispenser passes.
                batchOperations = batchOperations.Where(o => o != BatchOperation.SendToDispenser || IsSendToDispenserOptionEnabled);
                batchOperations = batchOperations.Where(o => o != BatchOperation.SendNotification || HasPharmacyLinkPatientNetworkThirdPartyConfiguration);
                _groupBatchOperationList = EnumViewModel<BatchOperation>.GetItems(batchOperations, null);

                return _groupBatchOperationList;
            }
        }

        /// <summary>
        /// Setting a value resets every child parameter form: the refill form gets only the current
        /// group's receipt print format, and the others get null. Display methods therefore set
        /// this first and fill their child form afterwards, because the reverse order would erase
        /// the data just loaded. The setter then announces the dependent flags and recomputes
        /// whether Apply can run.
        /// </summary>
        public virtual BatchOperation? GroupBatchOperation {
            get {
                return _groupBatchOperation;
            }
            set {
                // Skips an unchanged value unless a reset was requested, which lets
                // SetDefaultParametersValues push null over null through the full reset.
                if(_groupBatchOperation == value && !_resetGroupBatchOperation)
                    return;

                _groupBatchOperation = value;
                _resetGroupBatchOperation = false;
                
                // Null-conditional, so with no current group the refill form receives a null print
                // format.
                var printFormat = CurrentGroup?.ReceiptPrintFormat;

                GroupBatchCompliancePackPrintingParametersViewModel.SetGroupBatchCompliancePackPrintingParametersData(null);
                GroupBatchRefillParametersViewModel.SetGroupBatchRefillParametersData(new DisplayGroupBatchRefillParametersDataContract { PrintFormat = printFormat });
                GroupBatchSendToDispenserParametersViewModel.SetGroupBatchSendToDispenserParametersData(null);
                GroupBatchGenerateReportParametersViewModel.SetGroupBatchGenerateReportParametersData(null);
                GroupBatchSendNotificationParametersViewModel.SetGroupBatchSendNotificationParametersData(null);

                RaisePropertyChanged(() => GroupBatchOperation);
                RaisePropertyChanged(() => GroupBatchOperationText);
                RaisePropertyChanged(() => GroupBatchOperationInfoMessage);
                RaisePropertyChanged(() => IsBatchOperationGenerateCompliancePack);
                RaisePropertyChanged(() => IsBatchOperationRefill);
                RaisePropertyChanged(() => IsBatchOperationSendToDispenser);
                RaisePropertyChanged(() => IsBatchOperationGenerateReport);
                RaisePropertyChanged(() => IsBatchOperationSendNotification);

                // Re-evaluated after every change because the mandatory-field check depends on
                // which child form is active.
                ApplyParametersCommandCanExecuteChanged();
            }
        }

        /// <summary>
        /// Localized name of the chosen operation, or an empty string when none is chosen.
        /// </summary>
        public string GroupBatchOperationText {
            get {
                if(!GroupBatchOperation.HasValue)
                    return String.Empty;

                return EnumHelper.GetLocalizedText(GroupBatchOperation);
            }
        }

        public bool IsBatchOperationGenerateCompliancePack {
            get {
                return GroupBatchOperation == BatchOperation.GenerateCompliancePack;
            }
        }

        public bool IsBatchOperationRefill {
            get {
                return GroupBatchOperation == BatchOperation.Refill;
            }
        }

        public bool IsBatchOperationSendToDispenser {
            get {
                return GroupBatchOperation == BatchOperation.SendToDispenser;
            }
        }

        public bool IsBatchOperationGenerateReport {
            get {
                return GroupBatchOperation == BatchOperation.GenerateReport;
            }
        }

        public bool IsBatchOperationSendNotification {
            get {
                return GroupBatchOperation == BatchOperation.SendNotification;
            }
        }

        /// <summary>
        /// Each of these report-flag setters also announces IsNbOfSelectedRxLabelVisible, which
        /// depends on all of them. They raise notifications even when the value is unchanged.
        /// </summary>
        public bool IsBatchOperationGenerateReportEmptyMedicationAdministration {
            get {
                return _isBatchOperationGenerateReportEmptyMedicationAdministration;
            }
            set {
                _isBatchOperationGenerateReportEmptyMedicationAdministration = value;
                RaisePropertyChanged(() => IsBatchOperationGenerateReportEmptyMedicationAdministration);
                RaisePropertyChanged(() => IsNbOfSelectedRxLabelVisible);
            }
        }

        public bool IsBatchOperationGenerateReportReceiptAdvancedOptions {
            get {
                return _isBatchOperationGenerateReportReceiptAdvancedOptions;
            }
            set {
                _isBatchOperationGenerateReportReceiptAdvancedOptions = value;
                RaisePropertyChanged(() => IsBatchOperationGenerateReportReceiptAdvancedOptions);
                RaisePropertyChanged(() => IsNbOfSelectedRxLabelVisible);
            }
        }

        public bool IsBatchOperationGenerateReportDeliveryReceipt {
            get {
                return _isBatchOperationGenerateReportDeliveryReceipt;
            }
            set {
                _isBatchOperationGenerateReportDeliveryReceipt = value;
                RaisePropertyChanged(() => IsBatchOperationGenerateReportDeliveryReceipt);
                RaisePropertyChanged(() => IsNbOfSelectedRxLabelVisible);
            }
        }

        public bool IsBatchOperationGenerateReportDetailedRxList {
            get {
                return _isBatchOperationGenerateReportDetailedRxList;
            }
            set {
                _isBatchOperationGenerateReportDetailedRxList = value;
                RaisePropertyChanged(() => IsBatchOperationGenerateReportDetailedRxList);
                RaisePropertyChanged(() => IsNbOfSelectedRxLabelVisible);
            }
        }

        /// <summary>
        /// This flag also gates patient selection: SelectedPatient ignores assignments while it is
        /// false. The compliance pack, refill and send-to-dispenser Display methods set it true and
        /// SetDefaultParametersValues sets it false. For reports it depends on the report type. It
        /// also drives IsDeselectAllButtonVisible.
        /// </summary>
        public bool IsBatchOperationGenerateReportEnabled {
            get {
                return _isBatchOperationGenerateReportOptions;
            }
            set {
                _isBatchOperationGenerateReportOptions = value;
                RaisePropertyChanged(() => IsBatchOperationGenerateReportEnabled);
                RaisePropertyChanged(() => IsNbOfSelectedRxLabelVisible);
                RaisePropertyChanged(() => IsDeselectAllButtonVisible);
            }
        }

        public bool IsBatchOperationGenerateReportPatientLabel {
            get {
                return _isBatchOperationGenerateReportPatientLabel;
            }
            set {
                _isBatchOperationGenerateReportPatientLabel = value;
                RaisePropertyChanged(() => IsBatchOperationGenerateReportPatientLabel);
                RaisePropertyChanged(() => IsNbOfSelectedRxLabelVisible);
                RaisePropertyChanged(() => IsModifyParametersButtonVisible);
            }
        }

        public bool IsBatchOperationGenerateReportGroupPatientList {
            get {
                return _isBatchOperationGenerateReportGroupPatientList;
            }
            set {
                _isBatchOperationGenerateReportGroupPatientList = value;
                RaisePropertyChanged(() => IsBatchOperationGenerateReportGroupPatientList);
                RaisePropertyChanged(() => IsNbOfSelectedRxLabelVisible);
                RaisePropertyChanged(() => IsModifyParametersButtonVisible);
            }
        }

        /// <summary>
        /// Shown only in batch workflows, and hidden for every report variant flagged above and for
        /// the notification operation. Example: a refill batch with no report flags shows it; a
        /// receipt report hides it.
        /// </summary>
        public bool IsNbOfSelectedRxLabelVisible {
            get {
                return IsInGroupBatchWorkflow
                        && !IsBatchOperationGenerateReportEmptyMedicationAdministration
                        && !IsBatchOperationGenerateReportReceiptAdvancedOptions
                        && !IsBatchOperationGenerateReportDeliveryReceipt
                        && !IsBatchOperationGenerateReportDetailedRxList
                        && !IsBatchOperationGenerateReportPatientLabel
                        && !IsBatchOperationGenerateReportGroupPatientList
                        && !IsBatchOperationSendNotification;
            }
        }

        /// <summary>
        /// Only four operations have an info text. GenerateReport and no selection both return an
        /// empty string.
        /// </summary>
        public string GroupBatchOperationInfoMessage {
            get {
                switch(GroupBatchOperation) {
                    case BatchOperation.GenerateCompliancePack:
                        return GenerateCompliancePackInfoMessage;

                    case BatchOperation.Refill:
                        return RefillInfoMessage;

                    case BatchOperation.SendToDispenser:
                        return SendToDispenserInfoMessage;

                    case BatchOperation.SendNotification:
                        return SendNotificationInfoMessage;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Send to dispenser is offered if the on-demand service flags include SendToDispenser, or
        /// if any supported compliance pack format has type SendToDispenser. Example: flags without
        /// SendToDispenser plus a format list containing one SendToDispenser entry still give true.
        /// A null format list counts as no formats.
        /// </summary>
        public bool IsSendToDispenserOptionEnabled {
            get {
                bool isOnDemandSendToDispense = ViewModelFactory.ApplicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation).HasFlag(OnDemandService.SendToDispenser);
                var compliancePackActivations = ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations);
                bool isCompliancePackSendToDispenser = compliancePackActivations.CompliancePackSupportedPrintingFormats != null
                    && compliancePackActivations.CompliancePackSupportedPrintingFormats.Any(cp => cp.Type == CompliancePackPrintingType.SendToDispenser);
                return isOnDemandSendToDispense || isCompliancePackSendToDispenser;
            }
        }

        /// <summary>
        /// Both conditions must hold: the third-party configuration exists, and the
        /// PatientPortalPharmacyLink on-demand service is active.
        /// </summary>
        public bool HasPharmacyLinkPatientNetworkThirdPartyConfiguration {
            get {
                return ViewModelFactory.ApplicationContext.HasPharmacyLinkPatientNetworkThirdPartyConfiguration() && ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.PatientPortalPharmacyLink);
            }
        }

        /// <summary>
        /// Each info text is looked up in this view model's resources for the application's active
        /// culture name on every read, so it follows a language change once it is announced again.
        /// </summary>
        public string GenerateCompliancePackInfoMessage {
            get {
                string candidateCultureName = this.ViewModelFactory.ApplicationContext.ActiveCultureName;
                return Resources.GroupsListViewModel.ResourceManager.GetString("ActionParameter_GenerateCompliancePackInfo_Text", new CultureInfo(candidateCultureName));
            }
        }

        public string RefillInfoMessage {
            get {
                string candidateCultureName = this.ViewModelFactory.ApplicationContext.ActiveCultureName;
                return Resources.GroupsListViewModel.ResourceManager.GetString("ActionParameter_RefillInfo_Text", new CultureInfo(candidateCultureName));
            }
        }

        public string SendToDispenserInfoMessage {
            get {
                string candidateCultureName = this.ViewModelFactory.ApplicationContext.ActiveCultureName;
                return Resources.GroupsListViewModel.ResourceManager.GetString("ActionParameter_SendToDispenserInfo_Text", new CultureInfo(candidateCultureName));
            }
        }

        public string SendNotificationInfoMessage {
            get {
                string candidateCultureName = this.ViewModelFactory.ApplicationContext.ActiveCultureName;
                return Resources.GroupsListViewModel.ResourceManager.GetString("ActionParameter_SendNotificationInfo_Text", new CultureInfo(candidateCultureName));
            }
        }

        /// <summary>
        /// Bound to the group display action. It runs OnDisplayGroupDetails, which raises
        /// GroupSelected for the current group.
        /// </summary>
        public DelegateCommand DisplayGroupDetails { get; private set; }

        /// <summary>
        /// Only stores factories, creates commands and subscribes to events; no controller or child
        /// view model is built here.
        /// </summary>
        public GroupsListViewModel(
            Func<IGroupsController> patientGroupController, 
            Func<IWorkflowClientController> workflowClientControllerFactory, 
            Func<ICompliancePackTemplateController> compliancePackTemplateManagerControllerFactory,
            Func<IInsuranceDataHandler> insuranceDataHandler)
            : base(typeof(GroupsListViewModel).Name) {

            _patientGroupController = new Lazy<IGroupsController>(patientGroupController);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _compliancePackTemplateManagerController = new Lazy<ICompliancePackTemplateController>(compliancePackTemplateManagerControllerFactory);

            DisplayGroupDetails = new DelegateCommand(OnDisplayGroupDetails);
            SelectPatient = new DelegateCommand<object>(OnSelectPatient);
            _insuranceDataHandler = new Lazy<IInsuranceDataHandler>(insuranceDataHandler);
            // Each call yields a Lazy. The child is created on first access to its property, and
            // that access also wires the child's events.
            _groupBatchCompliancePackPrintingParametersViewModel = GetViewModelFactory<IGroupBatchCompliancePackPrintingParametersViewModel>();
            _groupBatchRefillParametersViewModel = GetViewModelFactory<IGroupBatchRefillParametersViewModel>();
            _groupBatchSendToDispenserParametersViewModel = GetViewModelFactory<IGroupBatchSendToDispenserParametersViewModel>();
            _groupBatchGenerateReportParametersViewModel = GetViewModelFactory<IGroupBatchGenerateReportParametersViewModel>();
            _groupBatchSendNotificationParametersViewModel = GetViewModelFactory<IGroupBatchSendNotificationParametersViewModel>();
            _groupBatchModifyParameters = GetViewModelFactory<IGroupBatchModifyParametersViewModel>();
            
            // Workflow changes announce the workflow flags again. Check and uncheck events refresh
            // the selected count and whether Deselect All can run.
            EventManager.Subscribe<GroupBatchWorkflowStateChangedEvent>(OnGroupBatchWorkflowStateChanged);
            EventManager.Subscribe<GroupPatientUncheckEvent>(OnGroupPatientUnchecked);
            EventManager.Subscribe<GroupPatientCheckEvent>(OnGroupPatientChecked);
            
            // Commands are created last. Their can-execute delegates read only fields and the
            // patient list, so they work from the first query.
            ApplyParametersCommand = new DelegateCommand(ApplyParametersCommandExecute, ApplyParametersCommandCanExecute);
            ModifyParametersCommand = new DelegateCommand(ModifyParametersCommandExecute, ModifyParametersCommandCanExecute);
            DeselectAllCommand = new DelegateCommand(DeselectAllCommandExecute, DeselectAllCommandCanExecute);
        }
        
        /// <summary>
        /// The command parameter is expected to be the clicked ListBoxItem. Any other object, or an
        /// item whose DataContext isn't a patient row, is ignored.
        /// </summary>
        private void OnSelectPatient(object o) {
            var elt = o as System.Windows.Controls.ListBoxItem;
            if(elt != null) {
                var patient = elt.DataContext as PatientListItemViewModel;

                if(patient != null) {
                    // Starts the patient-file consultation with ClearPatientBeforeConsultation
                    // set, passing the row's search-result data along with its id.
                    var parameter = new ConsultationPatientFileParameter(patient.PatientUniqueId, true) {
                        SelectedPatient = patient.GetPatientSearchResultDataContract(),
                        ClearPatientBeforeConsultation = true
                    };
                    WorkflowClientController.StartConsultationPatientFile(parameter);
                }
            }
        }

        /// <summary>
        /// Builds and raises GroupSelected. It returns at once if no group is current. In the
        /// consult-group workflow the batch parameters are reset first. It runs from the
        /// DisplayGroupDetails command and from the dispensing-option callback.
        /// </summary>
        private void OnDisplayGroupDetails() {
            var currentGroup = CurrentGroup;
            if (currentGroup == null) return;
            if(IsInConsultPatientGroupWorkflow)
                SetDefaultParametersValues();
            // While IsBatchOperationGenerateReportEnabled is false, the SelectedPatient setter
            // ignores the null assigned on the next line.
            IsGroupSelected = true;
            SelectedPatient = null;
            PrintCompliancePackParamDataContract compliancePackParameters = null;
            // The template is read only when the group has a compliance pack printing preference,
            // and the pricing policy only when it has a non-empty price code. Otherwise those
            // event arguments stay null.
            if(currentGroup.CompliancePackPrintingPreference != null)
                compliancePackParameters = CompliancePackTemplateManagerController.ReadTemplate(currentGroup.CompliancePackPrintingPreference.UniqueId);
            PricingPolicyDataContract pricingPolicy = null;
            if (!string.IsNullOrEmpty(currentGroup.PriceCode))
            {
                pricingPolicy = GroupController.GetPricingPolicyByPriceCode(currentGroup.PriceCode);
            }
            // The dispensing option comes from CurrentGroupDispensingOption. On the callback path,
            // GetGroupDispensingOption sets it just before calling this method.
            Raise(new GroupListViewModelEvent.GroupSelected(this, new GroupSelectedEventArgs { GroupDataContract = currentGroup, DispensingOptionDataContract = CurrentGroupDispensingOption, CompliancePackParameters = compliancePackParameters, PricingPolicy = pricingPolicy}));
        }

        /// <summary>
        /// Entry point for loading a group. Order matters: the patient rows are built first, then
        /// the dispensing option is requested, and its callback runs OnDisplayGroupDetails.
        /// </summary>
        public void RefreshGroupSelectionChanged(GroupDataContract groupData, List<GroupPatientDetailsDataContract> listPatients) {
            if(groupData != null) {
                CurrentGroup = groupData;
                GetGroupPatients(groupData, listPatients);
                GetGroupDispensingOption(groupData);
            }
            else {
                // A null group clears the group, the stored source list and the dispensing option.
                // The rows already in PatientsList are left in place.
                CurrentGroup = null;
                GroupPatientList = null;
                CurrentGroupDispensingOption = null;
            }
        }
        
        /// <summary>
        /// Either argument may be null and is then skipped. Checked states are applied before the
        /// Rx counters.
        /// </summary>
        public void GroupSetCheckedPatients(List<KeyValuePair<Guid, bool>> listOfPAtients, List<KeyValuePair<Guid, PrescriptionRenewableDataContract>> renewablePrescriptions) {
            if (listOfPAtients != null) {
                SetCheckedPatients(listOfPAtients);
            }
            if (renewablePrescriptions != null) {
                UpdateRenewableCounter(renewablePrescriptions);
            }
        }

        /// <summary>
        /// Selects the first row of a snapshot. The selection only sticks while
        /// IsBatchOperationGenerateReportEnabled is true, and an empty list leaves the selection
        /// unchanged.
        /// </summary>
        private void SelectFirstPatient() {
            var groupPatientsList = GetCopyOfPatientsList();
            if (groupPatientsList != null && groupPatientsList.Any())
                SelectedPatient = groupPatientsList.First();
        }

        /// <summary>
        /// The Set...ParametersChanged methods share one pattern: show the running batch workflow's
        /// saved parameters, then select the first patient. The Display call runs first because,
        /// for most operations, it sets IsBatchOperationGenerateReportEnabled, which decides
        /// whether SelectFirstPatient has any effect.
        /// </summary>
        public void SetGroupBatchRefillParametersChanged(WorkingWorkflowDataContract<GroupBatchRefillParametersDataContract> batchRefillParameters) {
            if(batchRefillParameters != null) {
                DisplayGroupBatchRefillParameters(batchRefillParameters.DataContract);
            }

            SelectFirstPatient();
        }

        public void SetGroupBatchSendToDispenserParametersChanged(WorkingWorkflowDataContract<SendToDispenserDataContract> batchSendToDispenserParameters) {
            if (batchSendToDispenserParameters != null) {
                DisplayGroupBatchSendToDispenserParameters(batchSendToDispenserParameters.DataContract);
            }

            SelectFirstPatient();
        }
        
        /// <summary>
        /// The printing data may be a compliance pack request or a report request, and its subtype
        /// decides which Display method runs. Any other subtype only leads to selecting the first
        /// patient.
        /// </summary>
        public void SetGroupBatchPrintingParametersChanged(WorkingWorkflowDataContract<BatchPrintingParamDataContract> batchPrintingParameters) {
            if(batchPrintingParameters != null) {
                var compliancePackPrintingParameters = batchPrintingParameters.DataContract as BatchPrintingCompliancePackParamDataContract;
                if (compliancePackPrintingParameters != null)
                {
                    DisplayBatchPrintingParameters(compliancePackPrintingParameters);
                }
                else
                {
                    var generateReportParameters = batchPrintingParameters.DataContract as BatchPrintingGenerateReportParamDataContract;
                    if (generateReportParameters != null)
                    {
                        DisplayGroupBatchGenerateReportParameters(generateReportParameters);
                    }
                }
            }

            SelectFirstPatient();
        }

        public void SetGroupBatchSendNotificationParametersChanged(WorkingWorkflowDataContract<BatchSendNotificationParamDataContract> batchSendNotificationParameters) {
            if(batchSendNotificationParameters != null) {
                DisplayGroupBatchSendNotificationParameters(batchSendNotificationParameters.DataContract);
            }

            SelectFirstPatient();
        }

        /// <summary>
        /// Returns a snapshot of the rows, or null when an id is given that isn't the current
        /// group's. A null id always returns the snapshot. CurrentGroup must be set whenever an id
        /// is passed.
        /// </summary>
        public ObservableConcurrentCollection<PatientListItemViewModel> GroupGetPatientsList(Guid? groupUniqueId) {
            if(groupUniqueId.HasValue && groupUniqueId != CurrentGroup.UniqueId)
                return null;
            return GetCopyOfPatientsList();
        }

        /// <summary>
        /// Clears the operation, the report flags and the patient selection, as happens when the
        /// consult-group workflow displays a group.
        /// </summary>
        public void GroupResetBatchParameters() {
            SetDefaultParametersValues();
        }

        /// <summary>
        /// False disables both ModifyParametersCommand and the group list; true enables both.
        /// </summary>
        public void GroupModifyStateChanged(bool isActive) {
            _modifyParametersCommandCanExecute = isActive;
            ModifyParametersCommand.RaiseCanExecuteChanged();
            IsGroupListEnabled = isActive;
        }
        
        /// <summary>
        /// With data, recomputes each row's selected-Rx and no-refill counters. With null, hides
        /// both counters on every row.
        /// </summary>
        private void UpdateRenewableCounter(List<KeyValuePair<Guid, PrescriptionRenewableDataContract>> renewablePrescriptions) {
            if(renewablePrescriptions != null) {
                UpdateSelectedRxCount(renewablePrescriptions);
                UpdateSelectedNoRefillRxCount(renewablePrescriptions);
            }
            else {
                foreach(var patientsList in GetCopyOfPatientsList()) {
                    patientsList.IsRxCountVisible = false;
                    patientsList.IsNoRefillRxCountVisible = false;
                }
            }
        }
        
        /// <summary>
        /// Set by the GetGroupDispensingOption callback, cleared when the group is cleared, and
        /// read by OnDisplayGroupDetails.
        /// </summary>
        public DispensingOptionDataContract CurrentGroupDispensingOption { get; set; }

        /// <summary>
        /// The controller reports through a callback. When the callback fires, it stores the option
        /// and then raises GroupSelected via OnDisplayGroupDetails, so that event always follows
        /// the dispensing-option load.
        /// </summary>
        private void GetGroupDispensingOption( GroupDataContract groupDataContract) {
            GroupController.GetGroupDispensingOption(groupDataContract, (result) => {
                CurrentGroupDispensingOption = result.DispensingOptionDataContract;
                OnDisplayGroupDetails();
            });
        }

        /// <summary>
        /// Clears under the lock so no snapshot is taken halfway through the clear.
        /// </summary>
        private void ClearPatientList() {
            lock(_lockPatientList) {
                PatientsList.Clear();
            }
        }

        /// <summary>
        /// Clears the rows and announces the zero counts before loading, so the screen shows an
        /// empty list while data arrives.
        /// </summary>
        private void GetGroupPatients(GroupDataContract groupDataContract, List<GroupPatientDetailsDataContract> groupPatientList = null) {
            ClearPatientList();
            RaisePropertyChanged(() => NbOfPatients);
            RaisePropertyChanged(() => NbOfSelectedPatients);
            DeselectAllCommand.RaiseCanExecuteChanged();

            // Without a supplied list, patients are read from the group controller using the
            // group's id and patient sort order. A supplied list is used as is, with the group's
            // id attached.
            if(groupPatientList == null)
                SetGroupPatientDetails(GroupController.ReadAllGroupPatientDetails(new ReadAllGroupPatientDetailsDataContract {GroupUniqueId = groupDataContract.UniqueId, SortOrder = groupDataContract.PatientSortOrder}));
            else
                SetGroupPatientDetails(new ReadAllGroupPatientDetailsResultDataContract() {Results = groupPatientList, GroupUniqueId = groupDataContract.UniqueId});

        }

        /// <summary>
        /// Keeps the raw results in GroupPatientList, which OnLanguageChange reuses to rebuild the
        /// rows without another read.
        /// </summary>
        private void SetGroupPatientDetails(ReadAllGroupPatientDetailsResultDataContract result) {
            GroupPatientList = result.Results;
            BuildGroupPatientDetails(result.GroupUniqueId);
        }

        private List<GroupPatientDetailsDataContract> GroupPatientList { get; set; }

        /// <summary>
        /// Rows are built into a temporary list outside the lock and then added with one AddRange
        /// under the lock, which keeps the lock short. Each entry is passed both as details and as
        /// list data. The FirstOrDefault lookup returns the first entry with the same patient id,
        /// so with duplicate ids every copy gets the first entry's details.
        /// </summary>
        private void BuildGroupPatientDetails(Guid groupUniqueId) {
            if(GroupPatientList != null && GroupPatientList.Any()) {
                var tempList = new List<PatientListItemViewModel>();
                GroupPatientList.ForEach(l => {
                    tempList.Add(ConvertToListItemViewModel(GroupPatientList.FirstOrDefault(d => d.PatientUniqueId == l.PatientUniqueId), l));
                });
                lock(_lockPatientList) {
                    PatientsList.AddRange(tempList);
                }
                RaisePropertyChanged(() => NbOfPatients);
                RaisePropertyChanged(() => NbOfSelectedPatients);
                DeselectAllCommand.RaiseCanExecuteChanged();
            }
            // Raised even for a null or empty source list, so listeners always learn that loading
            // finished for this group id.
            Raise(new GroupListViewModelEvent.GroupPatientsLoadedEvent(this, new GroupPatientsLoadedEventArgs {GroupPatientDetails = GroupPatientList, GroupUniqueIs = groupUniqueId}));
        }

        /// <summary>
        /// Each row gets the shared birth-date converter and the insurance handler; the first row
        /// built here creates that handler.
        /// </summary>
        private PatientListItemViewModel ConvertToListItemViewModel(GroupPatientDetailsDataContract details, GroupPatientListDataContract groupPatientList) {
            return new PatientListItemViewModel(_birthDateConverter, InsuranceDataHandler, details, groupPatientList);
        }

        /// <summary>
        /// SelectedRxCount is the number of entries keyed by the patient's id. Example: keys A, A,
        /// B give A a count of 2, B a count of 1 and every other patient 0.
        /// </summary>
        private void UpdateSelectedRxCount(List<KeyValuePair<Guid, PrescriptionRenewableDataContract>> patientPrescriptionRenewables) {
            foreach(var patientListItemViewModel in GetCopyOfPatientsList()) {
                patientListItemViewModel.SelectedRxCount = patientPrescriptionRenewables.Count(pl => pl.Key == patientListItemViewModel.PatientUniqueId);
                // The counter shows only in a batch workflow, only when no report-variant flag is
                // set and the operation isn't notification, and only when the count is above zero.
                patientListItemViewModel.IsRxCountVisible = IsInGroupBatchWorkflow
                                                                && !IsBatchOperationGenerateReportReceiptAdvancedOptions
                                                                && !IsBatchOperationGenerateReportDeliveryReceipt
                                                                && !IsBatchOperationGenerateReportEmptyMedicationAdministration
                                                                && !IsBatchOperationGenerateReportDetailedRxList
                                                                && !IsBatchOperationGenerateReportPatientLabel
                                                                && !IsBatchOperationGenerateReportGroupPatientList
                                                                && !IsBatchOperationSendNotification
                                                                && patientListItemViewModel.SelectedRxCount > 0;
            }
        }

        /// <summary>
        /// A null or empty list hides the validation mark and clears the tooltip on every row, then
        /// returns.
        /// </summary>
        public void UpdatePatientRxsValidation(List<KeyValuePair<Guid, PrescriptionRenewableDataContract>> patientPrescriptionRenewables) {
            if(patientPrescriptionRenewables == null || !patientPrescriptionRenewables.Any()) {
                foreach(var patientListItemViewModel in GetCopyOfPatientsList()) {
                    patientListItemViewModel.IsPatientRxsValidationVisible = false;
                    patientListItemViewModel.PatientRxsValidationToolTip = null;
                }
                
                return;
            }

            foreach(var patientListItemViewModel in GetCopyOfPatientsList()) {
                // Rows with at least one matching non-null entry get the mark and a tooltip
                // listing their Rx numbers, sorted ascending and joined by commas. Rows with no
                // match keep whatever they showed before.
                var validetedRxNumbers = patientPrescriptionRenewables.Where(p => p.Key == patientListItemViewModel.PatientUniqueId && p.Value != null).Select(p => p.Value.RxNumber).OrderBy(v => v).ToList();
                if (validetedRxNumbers.Any()) {
                    patientListItemViewModel.IsPatientRxsValidationVisible = true;
                    patientListItemViewModel.PatientRxsValidationToolTip = string.Format(Resources.GroupsListViewModel.PatientRxsValidationToolTip_ToolTip, string.Join(",", validetedRxNumbers));
                }
            }
        }

        /// <summary>
        /// Counts only entries whose prescription is not renewable, and shows that counter only in
        /// the refill workflow. Example: patient A with one renewable and two non-renewable entries
        /// gets SelectedNoRefillRxCount 2.
        /// </summary>
        private void UpdateSelectedNoRefillRxCount(List<KeyValuePair<Guid, PrescriptionRenewableDataContract>> patientPrescriptionRenewables) {
            foreach(var patientListItemViewModel in GetCopyOfPatientsList()) {
                patientListItemViewModel.SelectedNoRefillRxCount = patientPrescriptionRenewables.Count(pl => pl.Key == patientListItemViewModel.PatientUniqueId && !pl.Value.IsRxRenewable);
                patientListItemViewModel.IsNoRefillRxCountVisible = IsInGroupBatchRefillWorkflow && patientListItemViewModel.SelectedNoRefillRxCount > 0;
            }
        }

        /// <summary>
        /// Rebuilds the rows from the stored GroupPatientList with no new read, then restores state
        /// from a snapshot taken before clearing. Checked states are restored through
        /// SetCheckedPatients and counters through UpdateCheckedPatientSelectCount. This happens
        /// only once the group controller exists and a group is current, and
        /// GroupPatientsLoadedEvent is raised again.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture) {
            base.OnLanguageChange(culture);
            if(_patientGroupController.IsValueCreated && CurrentGroup != null) {
                // The snapshot must be taken before ClearPatientList, since it is the only
                // remaining record of checked states and counters.
                var checkedPatient = GetCopyOfPatientsList().ToList();
                ClearPatientList();
                BuildGroupPatientDetails(CurrentGroup.UniqueId);
                SetCheckedPatients(checkedPatient.Select(pl => new KeyValuePair<Guid, bool>(pl.PatientUniqueId, pl.IsChecked)).ToList());
                UpdateCheckedPatientSelectCount(checkedPatient);
            }
            // These steps run even without a group: Apply is re-evaluated, the operation list's
            // texts are refreshed, and the operation texts are announced again so their info
            // messages use the active culture.
            ApplyParametersCommandCanExecuteChanged();
            EnumViewModel<BatchOperation>.RefreshLocalization(GroupBatchOperationList, null);
            RaisePropertyChanged(() => GroupBatchOperation);
            RaisePropertyChanged(() => GroupBatchOperationText);
            RaisePropertyChanged(() => GroupBatchOperationInfoMessage);
        }
        
        /// <summary>
        /// Copies each row's counters from its old counterpart in the snapshot. Single needs
        /// exactly one old row per id and throws otherwise. Visibility here depends only on the
        /// workflow and the counts, not on the report flags that UpdateSelectedRxCount checks.
        /// </summary>
        private void UpdateCheckedPatientSelectCount(List<PatientListItemViewModel> checkedPatients) {
            foreach(var patient in GetCopyOfPatientsList()) {
                var tmpPatient = checkedPatients.Single(cp => cp.PatientUniqueId == patient.PatientUniqueId);
                patient.SelectedRxCount = tmpPatient.SelectedRxCount;
                patient.SelectedNoRefillRxCount = tmpPatient.SelectedNoRefillRxCount;
                patient.IsRxCountVisible = IsInGroupBatchWorkflow
                    && patient.SelectedRxCount > 0;
                patient.IsNoRefillRxCountVisible = IsInGroupBatchRefillWorkflow
                    && patient.SelectedNoRefillRxCount > 0;
            }
        }

        /// <summary>
        /// The workflow flags have no backing fields, so announcing them is enough. It also tells
        /// each child form whether the consult-group workflow is active.
        /// </summary>
        private void OnGroupBatchWorkflowStateChanged(GroupBatchWorkflowStateChangedEvent e) {
            RaisePropertyChanged(() => IsInConsultPatientGroupWorkflow);
            RaisePropertyChanged(() => IsInBatchPrintingWorkflow);
            RaisePropertyChanged(() => IsInBatchSendToDispenserWorkflow);
            RaisePropertyChanged(() => IsInGroupBatchRefillWorkflow);
            RaisePropertyChanged(() => IsInGroupBatchWorkflow);
            RaisePropertyChanged(() => IsInGroupBatchSendToDispenserWorkflow);
            RaisePropertyChanged(() => IsInBatchSendNotificationWorkflow);
            RaisePropertyChanged(() => IsNbOfSelectedRxLabelVisible);
            RaisePropertyChanged(() => IsModifyParametersButtonVisible);
            // Reaching the children through their properties here creates and wires any child that
            // was not yet built.
            RaisePropertyChangedIsRequiredFieldVisible();
            RaisePropertyChanged(() => IsDeselectAllButtonVisible);
        }
        
        /// <summary>
        /// Null means the workflow has no saved compliance pack parameters, so everything resets to
        /// defaults.
        /// </summary>
        private void DisplayBatchPrintingParameters(BatchPrintingCompliancePackParamDataContract batchPrintingParameters) {
            if(batchPrintingParameters == null)
            {
                SetDefaultParametersValues();
                return;
            }
            
            // The operation is set first because its setter empties every child form. Enabling
            // patient selection lets the following SelectFirstPatient take effect.
            GroupBatchOperation = BatchOperation.GenerateCompliancePack;
            IsBatchOperationGenerateReportEnabled = true;

            // Fills the compliance pack form in modification mode with the saved template type,
            // format, dates, layout and deferred-Rx choice.
            GroupBatchCompliancePackPrintingParametersViewModel.SetGroupBatchCompliancePackPrintingParametersData(new PrescriptionCompliancePackParametersDataContract {
                IsModification = true,
                CompliancePackType = batchPrintingParameters.TemplateType,
                CompliancePackPrintingFormat = batchPrintingParameters.Format,
                StartDate = batchPrintingParameters.StartDate,
                DaysCount = batchPrintingParameters.DaysCount,
                AdministrationType = batchPrintingParameters.AdministrationType,
                CellsDispositionType = batchPrintingParameters.CellsDispositionType,
                JonesStartingPoint = batchPrintingParameters.JonesStartingPoint,
                IncludeDeferredRx = batchPrintingParameters.IncludeDeferredRx,
                SelectedTemplate = batchPrintingParameters.SelectedTemplate,
           });
        }

        /// <summary>
        /// Same pattern as the compliance pack case, for refill. The saved print format from the
        /// workflow replaces the group default that the operation setter placed in the form.
        /// </summary>
        private void DisplayGroupBatchRefillParameters(GroupBatchRefillParametersDataContract groupBatchRefillParameters) {
            if(groupBatchRefillParameters == null)
            {
                SetDefaultParametersValues();
                return;
            }
            
            GroupBatchOperation = BatchOperation.Refill;
            IsBatchOperationGenerateReportEnabled = true;

            GroupBatchRefillParametersViewModel.SetGroupBatchRefillParametersData(new DisplayGroupBatchRefillParametersDataContract {
                IsModification = true,
                DispenseDate = groupBatchRefillParameters.DispenseDate,
                DispensedQty = groupBatchRefillParameters.DispensedQty,
                DaysSupply = groupBatchRefillParameters.DaysSupply,
                IncludeDeferredRx = groupBatchRefillParameters.IncludeDeferredRx,
                PrintReceipt = groupBatchRefillParameters.PrintReceipt,
                PrintFormat = groupBatchRefillParameters.PrintFormat,
                ReceiptPaginationByDepartment = groupBatchRefillParameters.ReceiptPaginationByDepartment,
                PrintPatientLabel = groupBatchRefillParameters.PrintPatientLabel,
                SendNotification = groupBatchRefillParameters.SendNotification
            });
        }

        /// <summary>
        /// Resets to no operation. The reset flag makes the GroupBatchOperation setter clear the
        /// child forms even when the value is already null. All report flags are cleared and the
        /// group itself is shown as selected.
        /// </summary>
        private void SetDefaultParametersValues() {
            _resetGroupBatchOperation = true;
            GroupBatchOperation = null;
            IsBatchOperationGenerateReportEnabled = false;
            IsBatchOperationGenerateReportReceiptAdvancedOptions = false;
            IsBatchOperationGenerateReportDeliveryReceipt = false;
            IsBatchOperationGenerateReportEmptyMedicationAdministration = false;
            IsBatchOperationGenerateReportDetailedRxList = false;
            IsBatchOperationGenerateReportPatientLabel = false;
            IsBatchOperationGenerateReportGroupPatientList = false;
            IsGroupSelected = true;
            // IsBatchOperationGenerateReportEnabled was cleared above, so the SelectedPatient
            // setter ignores this assignment and raises no single-patient event.
            SelectedPatient = null;
        }

        /// <summary>
        /// Send-to-dispenser version of the same pattern. The contract's FormatType becomes the
        /// form's DevicePackagingType.
        /// </summary>
        private void DisplayGroupBatchSendToDispenserParameters(SendToDispenserDataContract groupBatchSendToDispenserParameters) {
            if (groupBatchSendToDispenserParameters == null) {
                SetDefaultParametersValues();
                return;
            }

            GroupBatchOperation = BatchOperation.SendToDispenser;
            IsBatchOperationGenerateReportEnabled = true;

            GroupBatchSendToDispenserParametersViewModel.SetGroupBatchSendToDispenserParametersData(new DisplayBatchSendToDispenserParamDataContract {
                IsModification = true,
                Dispenser = groupBatchSendToDispenserParameters.Dispenser,
                DevicePackagingType = groupBatchSendToDispenserParameters.FormatType,
                NumberOfDays = groupBatchSendToDispenserParameters.NumberOfDays,
                PackagingStartDate = groupBatchSendToDispenserParameters.PackagingStartDate,
                IncludeDeferredRx = groupBatchSendToDispenserParameters.IncludeDeferredRx
            });
        }

        /// <summary>
        /// Check and uncheck events from elsewhere refresh the selected count and whether Deselect
        /// All can run.
        /// </summary>
        private void OnGroupPatientUnchecked(GroupPatientUncheckEvent e) {
            RaisePropertyChanged(() => NbOfSelectedPatients);
            DeselectAllCommand.RaiseCanExecuteChanged();
        }

        private void OnGroupPatientChecked(GroupPatientCheckEvent e) {
            RaisePropertyChanged(() => NbOfSelectedPatients);
            DeselectAllCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Restores a saved report request. The operation is set first and then one flag per report
        /// type. Patient selection is turned off, then turned back on only for a medication
        /// administration record without patient info or for a compliance pack preparation.
        /// Example: a record with PrintInfoPatient true sets the empty-record flag and keeps
        /// selection off.
        /// </summary>
        private void DisplayGroupBatchGenerateReportParameters(BatchPrintingGenerateReportParamDataContract batchPrintingGenerateReportParameters) {
            if (batchPrintingGenerateReportParameters == null) {
                SetDefaultParametersValues();
                return;
            }

            GroupBatchOperation = BatchOperation.GenerateReport;
            IsBatchOperationGenerateReportReceiptAdvancedOptions = batchPrintingGenerateReportParameters.ReportType == ReportType.Receipt;
            IsBatchOperationGenerateReportDeliveryReceipt = batchPrintingGenerateReportParameters.ReportType == ReportType.DeliveryForm;
            IsBatchOperationGenerateReportDetailedRxList = batchPrintingGenerateReportParameters.ReportType == ReportType.DetailedRxList;
            IsBatchOperationGenerateReportPatientLabel = batchPrintingGenerateReportParameters.ReportType == ReportType.PatientLabel;
            IsBatchOperationGenerateReportGroupPatientList = batchPrintingGenerateReportParameters.ReportType == ReportType.GroupPatientList;
            IsBatchOperationGenerateReportEnabled = false;

            var receiptAdvancedOptions = batchPrintingGenerateReportParameters as BatchPrintingReceiptAdvancedOptionsParamDataContract;
            var deliveryReceipt = batchPrintingGenerateReportParameters as BatchPrintingDeliveryFormParamDataContract;
            var medicationAdministrationRecord = batchPrintingGenerateReportParameters as BatchPrintingMedicationAdministrationRecordParamDataContract;
            var compliancePackPreparation = batchPrintingGenerateReportParameters as BatchPrintingCompliancePackPreparationParamDataContract;
            var detailedRxList = batchPrintingGenerateReportParameters as BatchPrintingDetailedRxListParamDataContract;

            // Both the report type and the subtype must match. A medication administration record
            // type carried by another subtype leaves the flags as set above.
            if (batchPrintingGenerateReportParameters.ReportType == ReportType.MedicationAdministrationRecord && medicationAdministrationRecord != null) {
                IsBatchOperationGenerateReportEmptyMedicationAdministration = medicationAdministrationRecord.PrintingMedicationAdministrationRecordParam.PrintInfoPatient;
                IsBatchOperationGenerateReportEnabled = !medicationAdministrationRecord.PrintingMedicationAdministrationRecordParam.PrintInfoPatient;
            } else if (batchPrintingGenerateReportParameters.ReportType == ReportType.CompliancePackPreparation) {
                IsBatchOperationGenerateReportEnabled = true;
            }
            // A request that is neither a patient label nor a group patient list, and matches no
            // known subtype, resets to defaults. Because this runs after the flags were set,
            // SetDefaultParametersValues clears them again.
            if (!IsBatchOperationGenerateReportPatientLabel && !IsBatchOperationGenerateReportGroupPatientList && receiptAdvancedOptions == null && deliveryReceipt == null && medicationAdministrationRecord == null && compliancePackPreparation == null && detailedRxList == null) {
                SetDefaultParametersValues();
                return;
            }

            // The form contract comes from the first matching subtype. The plain base contract,
            // carrying only the report type, is reached by patient labels and group patient lists,
            // which the check above let through.
            DisplayBatchGenerateReportParamDataContract parametersContextToSet;
            if (receiptAdvancedOptions != null) {
                parametersContextToSet = new DisplayBatchReceiptAdvancedOptionsParamDataContract {
                    IsModification = true,
                    ReportType = receiptAdvancedOptions.ReportType,
                    StartDate = receiptAdvancedOptions.StartDate,
                    EndDate = receiptAdvancedOptions.EndDate,
                    PrintFormat = receiptAdvancedOptions.PrintFormat,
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
            } else if (deliveryReceipt != null) {
                parametersContextToSet = new DisplayBatchDeliveryFormParamDataContract {
                    IsModification = true,
                    ReportType = deliveryReceipt.ReportType,
                    StartDate = deliveryReceipt.StartDate,
                    EndDate = deliveryReceipt.EndDate,
                    IsThermalReceiptFormat = deliveryReceipt.IsThermalReceiptFormat,
                    AddressType = deliveryReceipt.AddressType,
                    ExcludeTotal = deliveryReceipt.ExcludeTotal,
                    NumberOfCopies = deliveryReceipt.NumberOfCopies
                };
            } else if (medicationAdministrationRecord != null) {
                parametersContextToSet = new DisplayBatchMedicationAdministrationRecordParamDataContract {
                    IsModification = true,
                    ReportType = medicationAdministrationRecord.ReportType,
                    StartDate = medicationAdministrationRecord.StartDate,
                    PrintingMedicationAdministrationRecordParam = medicationAdministrationRecord.PrintingMedicationAdministrationRecordParam,
                    IncludeDeferredRx = medicationAdministrationRecord.IncludeDeferredRx
                };
            } else if (compliancePackPreparation != null) {
                parametersContextToSet = new DisplayBatchCompliancePackPreparationParamDataContract {
                    IsModification = true,
                    ReportType = compliancePackPreparation.ReportType,
                    StartDate = compliancePackPreparation.StartDate,
                    PrintCompliancePackParam = compliancePackPreparation.PrintCompliancePackParam,
                    IncludeDeferredRx = compliancePackPreparation.IncludeDeferredRx
                };
            } else if (detailedRxList != null) {
                parametersContextToSet = new DisplayBatchDetailedRxListParamDataContract {
                    IsModification = true,
                    ReportType = detailedRxList.ReportType,
                    StartDate = detailedRxList.StartDate,
                    PrintPrescriptionListParam = detailedRxList.PrintPrescriptionListParam
                };
            } else {
                parametersContextToSet = new DisplayBatchGenerateReportParamDataContract {
                    IsModification = true,
                    ReportType = batchPrintingGenerateReportParameters.ReportType
                };
            }

            // Called after GroupBatchOperation was assigned, so the reset done by that setter
            // can't overwrite this data.
            GroupBatchGenerateReportParametersViewModel.SetGroupBatchGenerateReportParametersData(parametersContextToSet);
        }

        /// <summary>
        /// Sets the notification operation and fills its form with the message type and delay.
        /// Unlike the other Display methods, it leaves IsBatchOperationGenerateReportEnabled
        /// unchanged.
        /// </summary>
        private void DisplayGroupBatchSendNotificationParameters(BatchSendNotificationParamDataContract batchSendNotificationParameters) {
            if(batchSendNotificationParameters == null) {
                SetDefaultParametersValues();
                return;
            }

            GroupBatchOperation = BatchOperation.SendNotification;
            GroupBatchSendNotificationParametersViewModel.SetGroupBatchSendNotificationParametersData(new DisplayBatchSendNotificationParamDataContract { IsModification = true, MessageType = batchSendNotificationParameters.MessageType, Delay = batchSendNotificationParameters.Delay });
        }

        /// <summary>
        /// Runs only while the active operation's mandatory fields are filled and no group batch
        /// workflow has started for the current master workflow.
        /// </summary>
        public DelegateCommand ApplyParametersCommand { get; set; }

        /// <summary>
        /// Asks the chosen operation's child form whether its mandatory fields are filled. With no
        /// operation, or one outside the five cases, the result is false. Called after every
        /// operation change and language change.
        /// </summary>
        private void ApplyParametersCommandCanExecuteChanged() {
            var defaultParametersIsValid = false;

            switch(GroupBatchOperation) {
                case BatchOperation.GenerateCompliancePack:
                    defaultParametersIsValid = GroupBatchCompliancePackPrintingParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                    break;
                case BatchOperation.Refill:
                    defaultParametersIsValid = GroupBatchRefillParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                    break;
                case BatchOperation.SendToDispenser:
                    defaultParametersIsValid = GroupBatchSendToDispenserParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                    break;
                case BatchOperation.GenerateReport:
                    defaultParametersIsValid = GroupBatchGenerateReportParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                    break;
                case BatchOperation.SendNotification:
                    defaultParametersIsValid = GroupBatchSendNotificationParametersViewModel.GetIsAllMandatoryInfoFilledOut();
                    break;
            }

            ApplyParametersCommandCanExecuteChanged(defaultParametersIsValid);
        }

        /// <summary>
        /// These five overloads receive a child form's mandatory-information event and pass its
        /// boolean argument on. They are the handlers wired in the parameter properties.
        /// </summary>
        private void ApplyParametersCommandCanExecuteChanged(GroupBatchCompliancePackPrintingParametersViewModelEvent.PublishMandatoryInformationChanged e) {
            ApplyParametersCommandCanExecuteChanged(e.Argument);
        }

        private void ApplyParametersCommandCanExecuteChanged(GroupBatchRefillParametersViewModelEvent.PublishMandatoryInformationChanged e) {
            ApplyParametersCommandCanExecuteChanged(e.Argument);
        }

        private void ApplyParametersCommandCanExecuteChanged(GroupBatchSendToDispenserParametersViewModelEvent.PublishMandatoryInformationChanged e) {
            ApplyParametersCommandCanExecuteChanged(e.Argument);
        }

        private void ApplyParametersCommandCanExecuteChanged(GroupBatchGenerateReportParametersViewModelEvent.PublishMandatoryInformationChanged e) {
            ApplyParametersCommandCanExecuteChanged(e.Argument);
        }

        private void ApplyParametersCommandCanExecuteChanged(GroupBatchSendNotificationParametersViewModelEvent.PublishMandatoryInformationChanged e) {
            ApplyParametersCommandCanExecuteChanged(e.Argument);
        }

        /// <summary>
        /// Stores the result and asks bound controls to query ApplyParametersCommandCanExecute
        /// again.
        /// </summary>
        private void ApplyParametersCommandCanExecuteChanged(bool applyParametersCommandCanExecute) {
            _applyParametersCommandCanExecute = applyParametersCommandCanExecute;
            ApplyParametersCommand.RaiseCanExecuteChanged();
        }
        
        /// <summary>
        /// A null master workflow context counts as not started. Example: all fields filled, but a
        /// batch workflow already started for the master instance, gives false.
        /// </summary>
        public bool ApplyParametersCommandCanExecute() {
            return _applyParametersCommandCanExecute && (WorkflowClientController.CurrentMasterWorkflowDataContext == null || !WorkflowClientController.IsGroupBatchWorkflowStarted(WorkflowClientController.CurrentMasterWorkflowDataContext.InstanceId));
        }

        /// <summary>
        /// Reads the chosen operation's parameters from its child form and raises the matching
        /// GroupListViewModelEvent. If the form returns null, no event is raised. With no operation
        /// nothing happens.
        /// </summary>
        private void ApplyParametersCommandExecute() {

            switch(GroupBatchOperation) {
                case BatchOperation.GenerateCompliancePack:
                    // The Refresh... getters return null when the form can't produce parameters,
                    // which ends the command without an event.
                    var compliancePackPrintingParameters = GroupBatchCompliancePackPrintingParametersViewModel.RefreshGroupGetCompliancePackPrinting();
                    if (compliancePackPrintingParameters == null)
                        return;
                    Raise(new GroupListViewModelEvent.PublishCompliancePackNewParameters(this, new PublishCompliancePackNewParametersArgument {
                        Type = compliancePackPrintingParameters.CompliancePackType,
                        Format = compliancePackPrintingParameters.CompliancePackPrintingFormat,
                        AdministrationType = compliancePackPrintingParameters.AdministrationType,
                        CellsDispositionType = compliancePackPrintingParameters.CellsDispositionType,
                        JonesStartingPoint = compliancePackPrintingParameters.JonesStartingPoint,
                        DaysCount = compliancePackPrintingParameters.DaysCount,
                        StartDate = compliancePackPrintingParameters.StartDate,
                        PreviewCompliancePack = compliancePackPrintingParameters.Preview,
                        ValidatePaperType = compliancePackPrintingParameters.ValidatePaperType,
                        IncludeDeferredRx = compliancePackPrintingParameters.IncludeDeferredRx,
                        SelectedTemplate = compliancePackPrintingParameters.SelectedTemplate
                    }));
                    break;

                case BatchOperation.Refill:
                    var batchRefillParameters = GroupBatchRefillParametersViewModel.RefreshGroupGetBatchRefillParameters();
                    if (batchRefillParameters == null)
                        return;
                    Raise(new GroupListViewModelEvent.PublishGroupBatchRefillNewParameters(this, new PublishGroupBatchRefillNewParametersArgument {
                        DispenseDate = batchRefillParameters.DispenseDate,
                        DispensedQty = batchRefillParameters.DispensedQty,
                        DaysSupply = batchRefillParameters.DaysSupply,
                        IncludeDeferredRx = batchRefillParameters.IncludeDeferredRx,
                        PrintReceipt = batchRefillParameters.PrintReceipt,
                        PrintFormat = batchRefillParameters.PrintFormat,
                        ReceiptPaginationByDepartment = batchRefillParameters.ReceiptPaginationByDepartment,
                        PrintPatientLabel = batchRefillParameters.PrintPatientLabel,
                        SendNotification = batchRefillParameters.SendNotification
                    }));
                    break;

                case BatchOperation.SendToDispenser:
                    var batchSendToDispenserParameters = GroupBatchSendToDispenserParametersViewModel.RefreshGroupGetSendToDispenserParameters();
                    if (batchSendToDispenserParameters == null)
                        return;
                    Raise(new GroupListViewModelEvent.PublishGroupBatchSendToDispenserNewParameters(this, new PublishGroupBatchSendToDispenserNewParametersArgument {
                        Dispenser = batchSendToDispenserParameters.Dispenser,
                        NumberOfDays = batchSendToDispenserParameters.NumberOfDays,
                        PackagingStartDate = batchSendToDispenserParameters.PackagingStartDate,
                        DispenserOption = batchSendToDispenserParameters.DevicePackagingType,
                        IncludeDeferredRx = batchSendToDispenserParameters.IncludeDeferredRx
                    }));
                    break;

                case BatchOperation.GenerateReport:
                    // For reports, the runtime type of the context decides which argument is
                    // built. The specific display contracts are tested before the plain
                    // DisplayBatchGenerateReportParamDataContract, which each of them can be
                    // assigned to; testing the base first would send only the report type. A
                    // context of no known type raises nothing.
                    var sdr = GroupBatchGenerateReportParametersViewModel.GroupGetGenerateReportParameters();
                    var receiptAdvancedOptions = sdr.Context as DisplayBatchReceiptAdvancedOptionsParamDataContract;
                    if (receiptAdvancedOptions != null) {
                        Raise(new GroupListViewModelEvent.PublishGroupBatchGenerateReportNewParameters(
                            this,
                            new PublishGroupBatchReceiptAdvancedOptionsNewParametersArgument {
                                ReportType = receiptAdvancedOptions.ReportType,
                                StartDate = receiptAdvancedOptions.StartDate,
                                EndDate = receiptAdvancedOptions.EndDate,
                                PrintFormat = receiptAdvancedOptions.PrintFormat,
                                WithOtc = receiptAdvancedOptions.WithOtc,
                                Summary = receiptAdvancedOptions.Summary,
                                IncludeRxFullyCoveredByInsurance = receiptAdvancedOptions.IncludeRxFullyCoveredByInsurance,
                                IncludeRxCoveredByPaperClaim = receiptAdvancedOptions.IncludeRxCoveredByPaperClaim,
                                IncludeClinicalServices = receiptAdvancedOptions.IncludeClinicalServices,
                                IncludeAdministrativeServices = receiptAdvancedOptions.IncludeAdministrativeServices,
                                PrintProductDetails = receiptAdvancedOptions.PrintProductDetails,
                                CustomMessage = receiptAdvancedOptions.CustomMessage,
                                NumberOfCopies = receiptAdvancedOptions.NumberOfCopies
                            }));
                    }
                    else {
                        var deliveryReceipt = sdr.Context as DisplayBatchDeliveryFormParamDataContract;
                        if (deliveryReceipt != null) {
                            Raise(new GroupListViewModelEvent.PublishGroupBatchGenerateReportNewParameters(
                                this,
                                new PublishGroupBatchDeliveryFormNewParametersArgument {
                                    ReportType = deliveryReceipt.ReportType,
                                    StartDate = deliveryReceipt.StartDate,
                                    EndDate = deliveryReceipt.EndDate,
                                    IsThermalReceiptFormat = deliveryReceipt.IsThermalReceiptFormat,
                                    AddressType = deliveryReceipt.AddressType,
                                    ExcludeTotal = deliveryReceipt.ExcludeTotal,
                                    NumberOfCopies = deliveryReceipt.NumberOfCopies
                                }));
                        } else {
                            var medicationAdministrationRecord = sdr.Context as DisplayBatchMedicationAdministrationRecordParamDataContract;
                            if (medicationAdministrationRecord != null) {
                                Raise(new GroupListViewModelEvent.PublishGroupBatchGenerateReportNewParameters(
                                     this,
                                     new PublishGroupBatchMedicationAdministrationRecordNewParametersArgument {
                                         ReportType = medicationAdministrationRecord.ReportType,
                                         StartDate = medicationAdministrationRecord.StartDate,
                                         PrintingMedicationAdministrationRecordParam = medicationAdministrationRecord.PrintingMedicationAdministrationRecordParam,
                                         IncludeDeferredRx = medicationAdministrationRecord.IncludeDeferredRx
                                     }));
                            } else {
                                var compliancePackPreparation = sdr.Context as DisplayBatchCompliancePackPreparationParamDataContract;
                                if (compliancePackPreparation != null) {
                                    Raise(new GroupListViewModelEvent.PublishGroupBatchGenerateReportNewParameters(
                                         this,
                                         new PublishGroupBatchCompliancePackPreparationNewParametersArgument {
                                             ReportType = compliancePackPreparation.ReportType,
                                             StartDate = compliancePackPreparation.StartDate,
                                             PrintCompliancePackParam = compliancePackPreparation.PrintCompliancePackParam,
                                             IncludeDeferredRx = compliancePackPreparation.IncludeDeferredRx
                                         }));
                                } else {
                                    var detailedRxList = sdr.Context as DisplayBatchDetailedRxListParamDataContract;
                                    if (detailedRxList != null) {
                                        Raise(new GroupListViewModelEvent.PublishGroupBatchGenerateReportNewParameters(
                                             this,
                                             new PublishGroupBatchDetailedRxListNewParametersArgument {
                                                 ReportType = detailedRxList.ReportType,
                                                 StartDate = detailedRxList.StartDate,
                                                 PrintPrescriptionListParam = detailedRxList.PrintPrescriptionListParam
                                             }));
                                    }
                                    else {
                                        var generateReport = sdr.Context as DisplayBatchGenerateReportParamDataContract;
                                        if (generateReport == null)
                                            return;

                                        // Reached for patient labels and group patient lists,
                                        // whose forms carry only the report type.
                                        Raise(new GroupListViewModelEvent.PublishGroupBatchGenerateReportNewParameters(this, new PublishGroupBatchGenerateReportNewParametersArgument { ReportType = generateReport.ReportType }));
                                    }
                                }
                            }
                        }
                    }
                    break;

                case BatchOperation.SendNotification:
                    // If the notification form returns null, nothing is raised; this branch just
                    // falls through to break.
                    var batchSendNotificationParameters = GroupBatchSendNotificationParametersViewModel.GetBatchSendNotificationParameters();

                    if(batchSendNotificationParameters != null) {
                        Raise(new GroupListViewModelEvent.PublishGroupBatchSendNotificationNewParameters(this, new PublishGroupBatchSendNotificationNewParametersArgument { MessageType = batchSendNotificationParameters.MessageType, Delay = batchSendNotificationParameters.Delay }));
                    }

                    break;
            }
        }
        
        public DelegateCommand ModifyParametersCommand { get; set; }

        /// <summary>
        /// Changed only through GroupModifyStateChanged.
        /// </summary>
        public bool ModifyParametersCommandCanExecute() {
            return _modifyParametersCommandCanExecute;
        }

        /// <summary>
        /// Collects the current parameters of the running batch workflow and opens the modify panel
        /// with them. Batch printing covers both compliance packs and reports, so those two
        /// branches also check the operation.
        /// </summary>
        private void ModifyParametersCommandExecute() {
            NavigationResult parameters = null;
            if(IsInBatchPrintingWorkflow && IsBatchOperationGenerateCompliancePack) {
                var compliancePackPrintingParameters = GroupBatchCompliancePackPrintingParametersViewModel.RefreshGroupGetCompliancePackPrinting();
                parameters = new NavigationResult(true, compliancePackPrintingParameters);
            }
            else if(IsInGroupBatchRefillWorkflow) {
                var batchRefillParameters = GroupBatchRefillParametersViewModel.RefreshGroupGetBatchRefillParameters();
                parameters = new NavigationResult(true, batchRefillParameters);
            }
            else if (IsInGroupBatchSendToDispenserWorkflow) {
                var batchSendToDispenserParameters = GroupBatchSendToDispenserParametersViewModel.RefreshGroupGetSendToDispenserParameters();
                parameters = new NavigationResult(true, batchSendToDispenserParameters);
            }
            else if(IsInBatchPrintingWorkflow && IsBatchOperationGenerateReport) {
                // The report form already returns a NavigationResult, so it is used directly
                // rather than wrapped.
                parameters = GroupBatchGenerateReportParametersViewModel.GroupGetGenerateReportParameters();
            }
            else if(IsInBatchSendNotificationWorkflow) {
                var batchSendNotificationParameters = GroupBatchSendNotificationParametersViewModel.GetBatchSendNotificationParameters();
                parameters = new NavigationResult(true, batchSendNotificationParameters);
            }
            // If no branch matched, parameters is null and the panel receives a null context.
            GroupBatchModifyParameters.SetGroupBatchModifyParametersData(parameters?.Context);
            ShowModifyParameters = true;
        }

        /// <summary>
        /// Assigning the current value raises nothing.
        /// </summary>
        public bool ShowModifyParameters {
            get {
                return _showModifyParameters;
            }
            set {
                if(value == _showModifyParameters)
                    return;
                _showModifyParameters = value;
                RaisePropertyChanged(() => ShowModifyParameters);
            }
        }
        
        /// <summary>
        /// Each ApplyModified handler closes the modify panel first, even when the edit was
        /// cancelled. Unless cancelled, it raises the same argument as the list's own event, so
        /// listeners see edited values the same way as applied ones.
        /// </summary>
        [ValidationErrorHandling]
        public virtual void ApplyModifiedPrintCompliancePackParameters(GroupBatchModifyParametersViewModelEvent.PublishCompliancePackNewParameters e) {
            ShowModifyParameters = false;
            if(e.Argument.Cancelled)
                return;

            Raise(new GroupListViewModelEvent.PublishCompliancePackNewParameters(this, e.Argument));
        }

        [ValidationErrorHandling]
        public virtual void ApplyModifiedGroupBatchRefillParameters(GroupBatchModifyParametersViewModelEvent.PublishGroupBatchRefillNewParameters e) {
            ShowModifyParameters = false;
            if(e.Argument.Cancelled)
                return;

            Raise(new GroupListViewModelEvent.PublishGroupBatchRefillNewParameters(this, e.Argument));
        }

        [ValidationErrorHandling]
        public virtual void ApplyModifiedGroupBatchSendToDispenserParameters(GroupBatchModifyParametersViewModelEvent.PublishGroupBatchSendToDispenserNewParameters e) {
            ShowModifyParameters = false;
            if(e.Argument.Cancelled)
                return;

            Raise(new GroupListViewModelEvent.PublishGroupBatchSendToDispenserNewParameters(this, e.Argument));
        }

        [ValidationErrorHandling]
        public virtual void ApplyModifiedGenerateReportParameters(GroupBatchModifyParametersViewModelEvent.PublishGroupBatchGenerateReportNewParameters e) {
            ShowModifyParameters = false;
            if(e.Argument.Cancelled)
                return;

            Raise(new GroupListViewModelEvent.PublishGroupBatchGenerateReportNewParameters(this, e.Argument));
        }
        
        [ValidationErrorHandling]
        public virtual void ApplyModifiedSendNotificationParameters(GroupBatchModifyParametersViewModelEvent.PublishGroupBatchSendNotificationNewParameters e) {
            ShowModifyParameters = false;
            if(e.Argument.Cancelled)
                return;

            Raise(new GroupListViewModelEvent.PublishGroupBatchSendNotificationNewParameters(this, e.Argument));
        }

        public DelegateCommand DeselectAllCommand { get; set; }
        
        /// <summary>
        /// Walks the live list under the lock, clearing each row's Rx counters and checked state.
        /// It then asks bound controls to re-query whether the command can run.
        /// </summary>
        public void DeselectAllCommandExecute() {
            lock(_lockPatientList) {
                foreach(var patient in PatientsList) {
                    patient.ResetRxCount();
                    patient.IsChecked = false;
                }
            }
            DeselectAllCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Enabled when at least one row in a snapshot is checked.
        /// </summary>
        private bool DeselectAllCommandCanExecute() {
            var nbOfSelectedPatients = GetCopyOfPatientsList().Count(pl => pl.IsChecked);
            return nbOfSelectedPatients > 0;
        }

        /// <summary>
        /// Visible in a batch workflow while patient selection is enabled.
        /// </summary>
        public bool IsDeselectAllButtonVisible {
            get { return IsInGroupBatchWorkflow && IsBatchOperationGenerateReportEnabled; }
        }

        /// <summary>
        /// Passes the consult-group workflow state to every child form, creating and wiring any
        /// child not yet built.
        /// </summary>
        private void RaisePropertyChangedIsRequiredFieldVisible() {
            GroupBatchCompliancePackPrintingParametersViewModel.RefreshGroupBatchCompliancePackPrintingParameters(IsInConsultPatientGroupWorkflow);
            GroupBatchRefillParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(IsInConsultPatientGroupWorkflow);
            GroupBatchSendToDispenserParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(IsInConsultPatientGroupWorkflow);
            GroupBatchGenerateReportParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(IsInConsultPatientGroupWorkflow);
            GroupBatchSendNotificationParametersViewModel.RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(IsInConsultPatientGroupWorkflow);
        }
        
        /// <summary>
        /// Always throws, so this view model is never reached through navigation requests; its
        /// state comes from the public methods above.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection) {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Also always throws, so navigation can't test this view model as a target.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection) {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
    }
}
