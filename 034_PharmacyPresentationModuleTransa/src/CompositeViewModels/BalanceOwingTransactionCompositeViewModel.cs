using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.DataContract.Workflow.Definition.Prescription;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using static Pharmacy.Presentation.Container.Event.Transaction.BalanceOwingTransactionViewModelEvent;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    /// <summary>
    /// The balance-owing screen: the pending balance owings, grouped by patient, service date or
    /// product; each one is managed (or completed at once) through the manage-balance-owing
    /// workflow, and its patient or prescription opened in the patient file.
    /// </summary>
    public class BalanceOwingTransactionCompositeViewModel : CompositeViewModel
    {
        #region Fields

        private readonly Lazy<ITransactionController> _transactionController;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private bool _isLoading;
        private bool _isPatientMode = true;
        private bool _isServiceDateMode;

        /// <summary>The workflow that a row's manage and auto-complete start.</summary>
        private readonly IManageBalanceOwingWorkflowProxy _manageBalanceOwingWorkflowProxy;

        /// <summary>Set by a row's start: this screen answers the workflow it started, the Rx screen its own.</summary>
        private bool _isBalanceOwingStarted;
        private bool _isBalanceOwingOpen;

        /// <summary>The balance owing workflow that asked for its Rx, and the Rx it was given.</summary>
        private IWorkflowDataContext _balanceOwingContext;
        private PrescriptionServiceDataContract _balanceOwingPrescriptionService;

        #endregion

        #region Constructor

        public BalanceOwingTransactionCompositeViewModel(Func<ITransactionController> transactionControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IManageBalanceOwingWorkflowProxy> manageBalanceOwingWorkflowProxyFactory)
            : base(typeof(BalanceOwingTransactionCompositeViewModel).Name)
        {
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            PendingTransactions = new ObservableCollection<BalanceOwingTreeItemViewModel>();

            _manageBalanceOwingWorkflowProxy = manageBalanceOwingWorkflowProxyFactory();
            _manageBalanceOwingWorkflowProxy.OnInitializeRequestData.Event += OnManageBalanceOwingRequestData;
            BalanceOwingViewModel = GetViewModelFactory<IPrescriptionBalanceOwingViewModel>().Value;
            Subscribe<PrescriptionBalanceOwingViewModelEvent.CloseViewEvent>(BalanceOwingViewModel, e => SaveManageBalanceOwing(e.Argument.Status));
            Subscribe<PrescriptionBalanceOwingViewModelEvent.CancelEvent>(BalanceOwingViewModel, e => CancelManageBalanceOwing());
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised once a new list is shown, so the view scrolls back to its top.
        /// </summary>
        public event Action PendingTransactionsRefreshed;

        #endregion

        #region Properties

        private ITransactionController TransactionController
        {
            get { return _transactionController.Value; }
        }

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        public ObservableCollection<BalanceOwingTreeItemViewModel> PendingTransactions { get; private set; }

        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => HasNoData);
            }
        }

        public bool HasNoData
        {
            get { return !IsLoading && PendingTransactions.Count == 0; }
        }

        /// <summary>
        /// Groups by patient (RadioPatient).
        /// </summary>
        public bool IsPatientMode
        {
            get { return _isPatientMode; }
            set { SetGroupMode(value, value ? false : _isServiceDateMode); }
        }

        /// <summary>
        /// Groups by service date (RadioServiceDate).
        /// </summary>
        public bool IsServiceDateMode
        {
            get { return _isServiceDateMode; }
            set { SetGroupMode(value ? false : _isPatientMode, value); }
        }

        /// <summary>
        /// A flat list by product (RadioProduct).
        /// </summary>
        public bool IsProductMode
        {
            get { return !_isPatientMode && !_isServiceDateMode; }
            set
            {
                if (value)
                {
                    SetGroupMode(false, false);
                }
            }
        }

        /// <summary>The balance owing of the popup (BalanceOwingPopup); its save and cancel end the workflow.</summary>
        public IPrescriptionBalanceOwingViewModel BalanceOwingViewModel { get; private set; }

        public bool IsBalanceOwingOpen
        {
            get { return _isBalanceOwingOpen; }
            private set
            {
                _isBalanceOwingOpen = value;
                RaisePropertyChanged(() => IsBalanceOwingOpen);
            }
        }

        #endregion

        #region Methods

        protected override void OnLoad()
        {
            base.OnLoad();
            LoadPendingTransactions();
        }

        private void LoadPendingTransactions()
        {
            IsLoading = true;
            TransactionController.LoadPendingTransactionsAsync(TransactionCategory.BalanceOwing, LoadPendingTransactionsCallback);
        }

        private void LoadPendingTransactionsCallback(IEnumerable<ScheduledTransactionSearchResultDataContract> transactions)
        {
            PendingTransactions.Clear();
            if (transactions != null)
            {
                foreach (var transaction in transactions)
                {
                    foreach (var balanceOwing in (transaction.Items ?? new List<ScheduledTransactionDataContract>()).OfType<BalanceOwingTransactionDataContract>())
                    {
                        var item = new BalanceOwingTreeItemViewModel(balanceOwing, transaction.PatientSummary, TransactionController);
                        Subscribe<ManageBalanceOwingDetailEvent>(item, e => StartManageBalanceOwing(e.Argument.BalanceOwingTransaction, false));
                        Subscribe<AutoCompleteBalanceOwingDetailEvent>(item, e => StartManageBalanceOwing(e.Argument.BalanceOwingTransaction, true));
                        Subscribe<ShowPatientEvent>(item, e => WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(e.Argument.UniqueId)));
                        Subscribe<ShowRxEvent>(item, e => WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(e.Argument.PatientUniqueId) { ShowPrescription = true, PrescriptionServiceUniqueId = e.Argument.TargetUniqueId }));
                        PendingTransactions.Add(item);
                    }
                }
            }

            ApplyGroupMode();
            IsLoading = false;
            EventManager.Publish(new BalanceOwingTransactionTotalCountEvent { TotalCount = PendingTransactions.Count });
            PendingTransactionsRefreshed?.Invoke();
        }

        private void StartManageBalanceOwing(BalanceOwingTransactionDataContract balanceOwing, bool autoCompleteMode)
        {
            _isBalanceOwingStarted = true;
            WorkflowClientController.StartManageBalanceOwing(balanceOwing.PatientUniqueId, balanceOwing.PrescriptionIdentifier, balanceOwing.TargetUniqueId, balanceOwing.RxNumber, autoCompleteMode, null);
        }

        /// <summary>
        /// The workflow that a row started asks for the Rx whose balance owing is managed: the
        /// popup shows its deliveries.
        /// </summary>
        private void OnManageBalanceOwingRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            var prescriptionService = e.RequestDataContract != null ? e.RequestDataContract.DefaultValue as PrescriptionServiceDataContract : null;
            if (e.RequestName != ManageBalanceOwingWorkflowDefinition.PrescriptionServiceDataContractRequest || prescriptionService == null || !_isBalanceOwingStarted)
            {
                return;
            }

            _isBalanceOwingStarted = false;

            Dispatcher.RunInUiThread(() =>
            {
                _balanceOwingContext = e.WorkflowDataContext;
                _balanceOwingPrescriptionService = prescriptionService;
                BalanceOwingViewModel.CompleteBinding(new PrescriptionDataContextConverter().ConvertFrom(prescriptionService) as PrescriptionDataContext, null);
                IsBalanceOwingOpen = true;
            }, DispatcherPriority.Normal);
        }

        /// <summary>The Rx with its deliveries answers the workflow's request, which is then saved.</summary>
        private void SaveManageBalanceOwing(Pharmacy.DataContract.Common.BalanceOwingStatus status)
        {
            BalanceOwingViewModel.AssignPrescriptionService(_balanceOwingPrescriptionService, status);
            _balanceOwingContext.TryAddRequestData(ManageBalanceOwingWorkflowDefinition.PrescriptionServiceDataContractRequest, _balanceOwingPrescriptionService);
            _manageBalanceOwingWorkflowProxy.SaveManageBalanceOwing(_balanceOwingContext);
            IsBalanceOwingOpen = false;
        }

        private void CancelManageBalanceOwing()
        {
            _manageBalanceOwingWorkflowProxy.CancelManageBalanceOwing(_balanceOwingContext);
            IsBalanceOwingOpen = false;
        }

        private void SetGroupMode(bool patientMode, bool serviceDateMode)
        {
            _isPatientMode = patientMode;
            _isServiceDateMode = serviceDateMode;
            ApplyGroupMode();
            RaisePropertyChanged(() => IsPatientMode);
            RaisePropertyChanged(() => IsServiceDateMode);
            RaisePropertyChanged(() => IsProductMode);
        }

        /// <summary>
        /// By service date, each product's items are grouped under the first service date of the
        /// product.
        /// </summary>
        private void ApplyGroupMode()
        {
            foreach (var product in PendingTransactions.GroupBy(i => i.MedicationName))
            {
                var minDate = product.Min(i => i.ServiceDateForSorting);
                foreach (var item in product)
                {
                    item.SetGroupMode(_isPatientMode, _isServiceDateMode);
                    item.SetMinDate(minDate);
                }
            }
        }

        #endregion
    }
}
