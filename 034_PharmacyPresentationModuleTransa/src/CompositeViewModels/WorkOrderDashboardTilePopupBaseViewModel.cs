namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Formatter;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Enums;
    using Infrastructure.Workflow.Client;
    using Infrastructure.Workflow.Client.Interface;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Unity;
    using Unity.Resolution;
    using Module.Transaction.Controllers.Interfaces;
    using Module.Transaction.ViewModels;
    using Module.Transaction.ViewModels.Interface;
    using Pharmacy.DataContract.AR;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Transaction;
    using Presentation.Composite;
    using Presentation.Model;
    using Presentation.PrismEvent;
    using Presentation.ViewModel.Interface;
    using Presentation.Workflow;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;

    /// <summary>
    /// Base ViewModel of the work order dashboard tile popups.
    /// </summary>
    /// <seealso cref="Pharmacy.Presentation.Composite.CompositeViewModel" />
    public abstract class WorkOrderDashboardTilePopupBaseViewModel : CompositeViewModel, IWorkOrderBasicInfoViewModelParent
    {
        #region Fields

        /// <summary>
        /// Indicates if the popup is visible
        /// </summary>
        private bool _smartPopupIsShowing;

        /// <summary>
        /// Workflow data context
        /// </summary>
        private IWorkflowDataContext _workflowDataContext;

        /// <summary>
        /// The transaction controller (Lazy)
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;

        /// <summary>
        /// The workflow client controller (Lazy)
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;

        /// <summary>
        /// The work order basic info view model (Lazy)
        /// </summary>
        private readonly Lazy<IWorkOrderBasicInfoViewModel> _workOrderBasicInfoViewModel;

        /// <summary>
        /// The responsible info header
        /// </summary>
        private string _responsibleInfoHeader;

        /// <summary>
        /// Indicates if the responsible has been removed from the Room
        /// </summary>
        private bool _isResponsibleDeleted;

        /// <summary>
        /// The AR details
        /// </summary>
        private ObservableCollection<ARDetailViewModel> _arDetails;

        /// <summary>
        /// The is loading
        /// </summary>
        private bool _isLoading;

        #endregion Fields

        #region Abstract Method(s)

        /// <summary>Gets the type of the smart popup.</summary>
        protected abstract ShellRibbonMenuSmartPopupType GetSmartPopupType();

        /// <summary>Calls the controller request.</summary>
        /// <param name="callback">The callback.</param>
        protected abstract void CallControllerRequest(Action<WorkOrderDashboardTileDetailsDataContract> callback);

        /// <summary>Cancels the controller request.</summary>
        protected abstract void CancelControllerRequest();

        /// <summary>Controllers the request callback.</summary>
        protected abstract void ControllerRequestCallback();

        #endregion Abstract Method(s)

        #region Properties

        /// <summary>
        /// Gets or sets the work order dashboard tile popup additional data.
        /// </summary>
        protected WorkOrderDashboardTilePopupAdditionalData WorkOrderDashboardTilePopupAdditionalData { get; set; }

        /// <summary>
        /// Gets or sets the work order dashboard tile popup response callback.
        /// </summary>
        protected Action<SmartPopupResponse<WorkOrderDashboardTilePopupResponse>> WorkOrderDashboardTilePopupResponseCallback { get; set; }

        /// <summary>
        /// Gets or sets the work order dashboard tile popup response.
        /// </summary>
        protected WorkOrderDashboardTilePopupResponse WorkOrderDashboardTilePopupResponse { get; set; }

        /// <summary>
        /// Gets or sets the work order dashboard tile details.
        /// </summary>
        protected WorkOrderDashboardTileDetailsDataContract WorkOrderDashboardTileDetails { get; set; }

        /// <summary>
        /// Gets the transaction controller.
        /// </summary>
        protected ITransactionController TransactionController => this._transactionController.Value;

        /// <summary>
        /// Gets the workflow client controller.
        /// </summary>
        protected IWorkflowClientController WorkflowClientController => this._workflowClientController.Value;

        /// <summary>Gets the work order basic information view model.</summary>
        public IWorkOrderBasicInfoViewModel WorkOrderBasicInfoViewModel => this._workOrderBasicInfoViewModel.Value;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkOrderDashboardTilePopupBaseViewModel"/> class.
        /// </summary>
        protected WorkOrderDashboardTilePopupBaseViewModel(Func<ITransactionController> transactionControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory)
        {
            this._transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            this._workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            this._workOrderBasicInfoViewModel = this.GetViewModelFactory<IWorkOrderBasicInfoViewModel>(true, new ParameterOverride("parent", this));

            this.InitializeCommands();
            this.InitializeData();

            this.EventManager.Subscribe<ApplicationInactiveEvent>(_ => this.ClosePopup());

            this.EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only the show event for this subclass's own popup type is handled; the shared
                // event also carries other popups' types.
                if (e.Show && e.SmartPopupType == this.GetSmartPopupType())
                {
                    // The flag stays set while locking and loading run, so lock-status updates
                    // that arrive in that window are ignored until the popup has finished opening.
                    this._smartPopupIsShowing = true;

                    // Only the data-and-callback form of the event supplies the work order; with
                    // the plain form the additional data stays null, and locking and loading then
                    // return early.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderDashboardTilePopupAdditionalData, WorkOrderDashboardTilePopupResponse> eventData)
                    {
                        this.WorkOrderDashboardTilePopupAdditionalData = eventData.AdditionalData;
                        this.WorkOrderDashboardTilePopupResponseCallback = eventData.ResponseCallback;
                    }

                    // Locking runs before loading, so the responsible is claimed by a dashboard
                    // tile workflow before the controller request starts.
                    this.LockResponsible(false, null);
                    this.LoadData();

                    this._smartPopupIsShowing = false;
                }
            });

            // A broadcast of lock statuses only refreshes the warning text; it never starts or
            // changes a workflow.
            this.EventManager.Subscribe<UpdateResponsibleLockStatusesEvent>(e =>
            {
                // Skipped while the popup is opening or loading, so a broadcast cannot overwrite
                // the warning that the lock start has just set.
                if (!this._smartPopupIsShowing && !this.IsLoading)
                {
                    this.LockResponsible(true, e.Workflows);
                }
            });
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the responsible information header
        /// </summary>
        public string ResponsibleInfoHeader
        {
            get => this._responsibleInfoHeader;

            set
            {
                this._responsibleInfoHeader = value;
                this.RaisePropertyChanged(() => this.ResponsibleInfoHeader);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the responsible has been removed from the room.
        /// </summary>
        public bool IsResponsibleDeleted
        {
            get => this._isResponsibleDeleted;

            set
            {
                this._isResponsibleDeleted = value;
                this.RaisePropertyChanged(() => this.IsResponsibleDeleted);
            }
        }

        /// <summary>
        /// Gets or sets the AR details
        /// </summary>
        public ObservableCollection<ARDetailViewModel> ARDetails
        {
            get => this._arDetails;

            set
            {
                this._arDetails = value;

                this.RaisePropertyChanged(() => this.ARDetails);
                this.RaisePropertyChanged(() => this.DataIsVisible);
                this.RaisePropertyChanged(() => this.IsEmpty);
                this.RaisePropertyChanged(() => this.ItemCount);
                this.RaisePropertyChanged(() => this.AreAllDeferredRx);
                this.RaisePropertyChanged(() => this.IsWorkOrderClosable);

                this.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current window should be disabled.
        /// </summary>
        public bool IsLoading
        {
            get => this._isLoading;

            set
            {
                this._isLoading = value;
                this.RaisePropertyChanged(() => this.IsLoading);
                this.RaisePropertyChanged(() => this.DataIsVisible);
                this.RaisePropertyChanged(() => this.IsEmpty);
                this.RaisePropertyChanged(() => this.IsWorkOrderClosable);

                this.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is data visible.
        /// </summary>
        public bool DataIsVisible => !this.IsLoading
                                           && this.ARDetails != null
                                           && this.ARDetails.Any();

        /// <summary>
        /// Gets a value indicating whether this instance is empty.
        /// </summary>
        public bool IsEmpty => !this.IsLoading
                               && (this.ARDetails == null || !this.ARDetails.Any());

        /// <summary>Gets the item count.</summary>
        public int ItemCount
        {
            get
            {
                if (this.ARDetails == null)
                {
                    return 0;
                }

                return this.ARDetails.Count;
            }
        }

        /// <summary>Gets a value indicating whether the work order contains only deferred to cashier prescriptions.</summary>
        public bool AreAllDeferredRx
        {
            get
            {
                if (this.ARDetails != null)
                {
                    return this.ARDetails.All(d => d.IsDeferred);
                }

                return true;
            }
        }

        /// <summary>Gets a value indicating whether the work order can be closed.</summary>
        public bool IsWorkOrderClosable => !this.IsLoading
                                           && (this.IsEmpty || this.AreAllDeferredRx);

        /// <summary>
        /// Gets the close the work order command.
        /// </summary>
        public DelegateCommand CloseWorkOrderCommand { get; private set; }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }

        #endregion Public Properties

        #region Commands Methods

        /// <summary>
        /// Executes the <see cref="CloseWorkOrderCommand"/>.
        /// </summary>
        private void CloseWorkOrderCommandExecute()
        {
            if (this.WorkOrderDashboardTilePopupAdditionalData != null)
            {
                this.TransactionController.CloseWorkOrder(this.WorkOrderDashboardTilePopupAdditionalData.WorkOrderUniqueId);
            }

            this.SaveResponsible();
            this.ClosePopup();
        }

        /// <summary>
        /// Determines whether [can execute close the work order] [the specified object].
        /// </summary>
        private bool CloseWorkOrderCommandCanExecute() => this.IsWorkOrderClosable;

        /// <summary>
        /// Executes the <see cref="CancelCommand"/>.
        /// </summary>
        private void CancelCommandExecute()
        {
            this.ClosePopup();
        }

        #endregion Commands Methods

        #region Initialize

        /// <summary>Locks the responsible.</summary>
        /// <param name="updateLockTextOnly">if set to <c>true</c> [update lock text only].</param>
        /// <param name="workflows">The workflows.</param>
        private void LockResponsible(bool updateLockTextOnly, IEnumerable<IWorkflowDataContext> workflows)
        {
            if (this.WorkOrderDashboardTilePopupAdditionalData == null)
            {
                return;
            }

            if (updateLockTextOnly)
            {
                string lockedText = null;

                if (workflows != null && workflows.Any())
                {
                    // Keeps only the workflows whose additional keys hold this responsible's id as
                    // a work order key.
                    var lockedForAnotherWorkflow = workflows.Where(i => i.AdditionnalKeys.IsExistingAdditionnalKey(this.WorkOrderDashboardTilePopupAdditionalData.ResponsibleUniqueId, AdditionnalKeyIdentifierType.WorkOrderId));

                    // The session's own active workflow also holds the key, so it is removed;
                    // otherwise the popup would warn about its own lock.
                    if (this.WorkflowClientController.ActiveWorkflow != null)
                    {
                        lockedForAnotherWorkflow = lockedForAnotherWorkflow.Where(i => i.InstanceId != this.WorkflowClientController.ActiveWorkflow.InstanceId);
                    }

                    if (lockedForAnotherWorkflow.Any())
                    {
                        // When several other workflows hold the responsible, only the first one is
                        // named in the warning.
                        lockedText = lockedForAnotherWorkflow.First().FormatAlreadyInUse(WorkflowType.ManageDashboardTile, true);
                    }
                }

                // Assigned even when no other workflow holds the lock, so a warning from an
                // earlier broadcast is cleared by the null.
                this.WorkOrderBasicInfoViewModel.ResponsibleLockWarningText = lockedText;

                return;
            }

            // When a workflow is already active, no new lock is started, and _workflowDataContext
            // stays null for this showing.
            if (this.WorkflowClientController.ActiveWorkflow != null)
            {
                return;
            }

            this.WorkflowClientController.StartManageDashboardTile(this.WorkOrderDashboardTilePopupAdditionalData.ResponsibleUniqueId, (context, isNew) =>
            {
                // The context is kept only for a newly started workflow; that is the context
                // passed to the cancel call when the popup closes.
                if (isNew)
                {
                    this._workflowDataContext = context;
                }

                // Becoming active makes this workflow the one that later lock-status updates
                // exclude from the warning.
                this.WorkflowClientController.SetActiveWorkflow(context, false);

            }, lockedText => this.WorkOrderBasicInfoViewModel.ResponsibleLockWarningText = lockedText);
        }

        /// <summary>Called, when the patients will be opened in a consultation or encounter workflow, to unlock the responsible and close the popup.</summary>
        /// <param name="startConsultationPatientFile">The start consultation patient file.</param>
        public void UnlockResponsibleAndStartPatientWfIfNeeded(StartConsultationPatientFileDataContract startConsultationPatientFile)
        {
            // Called with a null context when this popup did not start the workflow, for example
            // when one was already active on opening.
            this.WorkflowClientController.CancelManageDashboardTile(this._workflowDataContext, startConsultationPatientFile);
        }

        /// <summary>
        /// The popup's action (close, ship, pay, proceed) saves the tile workflow that this popup
        /// started, so the close that follows has none left to cancel.
        /// </summary>
        protected void SaveResponsible()
        {
            this.WorkflowClientController.SaveManageDashboardTile(this._workflowDataContext);
            this._workflowDataContext = null;
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        private void LoadData()
        {
            if (this.WorkOrderDashboardTilePopupAdditionalData == null)
            {
                return;
            }

            // Shows the name straight away; the phone number is appended only after the details
            // arrive.
            this.ResponsibleInfoHeader = this.WorkOrderDashboardTilePopupAdditionalData.ResponsibleFullName();
            this.IsResponsibleDeleted = this.WorkOrderDashboardTilePopupAdditionalData.IsResponsibleDeleted;

            // Set before the request so that DataIsVisible, IsEmpty and IsWorkOrderClosable all
            // read false, and the close command is disabled, until the callback runs.
            this.IsLoading = true;

            this.CallControllerRequest(this.InternalControllerRequestCallback);
        }

        /// <summary>
        /// Requests Callback, after the data has been loaded
        /// </summary>
        /// <param name="workOrderDashboardTileDetails">The work order dashboard tile details.</param>
        private void InternalControllerRequestCallback(WorkOrderDashboardTileDetailsDataContract workOrderDashboardTileDetails)
        {
            this.WorkOrderDashboardTileDetails = workOrderDashboardTileDetails;

            // With no details or no work order, nothing is added and loading just ends, so the
            // popup shows as empty and the work order can be closed.
            if (this.WorkOrderDashboardTileDetails?.WorkOrder != null)
            {
                // Show the responsible info
                if (this.WorkOrderDashboardTileDetails.ResponsibleFullPatient != null)
                {
                    var defaultPhoneEntry = this.WorkOrderDashboardTileDetails.ResponsibleFullPatient.DefaultPhoneEntry();

                    if (defaultPhoneEntry != null)
                    {
                        var formattedPhoneNumber = PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(defaultPhoneEntry.TypeValue, defaultPhoneEntry.PhoneExtension);

                        // For example, a header of "Doe, Jane" becomes "Doe, Jane - " followed by
                        // the formatted number. The callback is not guarded against running twice,
                        // and a second run would append the number again.
                        this.ResponsibleInfoHeader = $"{this.ResponsibleInfoHeader} - {formattedPhoneNumber}";
                    }
                }

                // Show all AccountsReceivable Details
                this.WorkOrderBasicInfoViewModel.LoadData(this.WorkOrderDashboardTileDetails.WorkOrder, this.WorkOrderDashboardTileDetails.ARPayments);
                if (this.WorkOrderDashboardTileDetails.ARDetails != null)
                {
                    // Newest receivable items first. Items are added to the existing collection,
                    // so this depends on InitializeData having cleared it beforehand.
                    foreach (var arDetail in this.WorkOrderDashboardTileDetails.ARDetails.OrderByDescending(d => d.CreationDate))
                    {
                        this.ARDetails.Add(this.ViewModelFactory.ViewModelContainer.Resolve<ARDetailViewModel>(ARDetailViewModel.GetParamOverrides(arDetail, this, this.WorkOrderDashboardTileDetails.WorkOrder, this.WorkOrderDashboardTileDetails.ScheduledTransactions, this.WorkOrderDashboardTileDetails.WorkOrder.WorkOrderPatients)));
                    }
                }

                // The subclass hook runs after the AR items are in place, so it can read them.
                this.ControllerRequestCallback();

                // Adding items to the collection does not call the ARDetails setter, so the
                // derived counts are raised here instead.
                this.RaisePropertyChanged(() => this.ItemCount);
                this.RaisePropertyChanged(() => this.AreAllDeferredRx);
            }

            // Also raises the can-execute change, which re-enables the close command with the
            // loaded items.
            this.IsLoading = false;
        }

        /// <summary>
        /// Initializes the commands.
        /// </summary>
        protected virtual void InitializeCommands()
        {
            // The can-execute check is re-evaluated only through RaiseCanExecuteChanged, which the
            // IsLoading and ARDetails setters call.
            this.CloseWorkOrderCommand = new DelegateCommand(this.CloseWorkOrderCommandExecute, this.CloseWorkOrderCommandCanExecute);
            this.CancelCommand = new DelegateCommand(this.CancelCommandExecute);
        }

        /// <summary>
        /// Raises the command can execute changed.
        /// </summary>
        protected virtual void RaiseCanExecuteChanged()
        {
            this.CloseWorkOrderCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Initializes the data.
        /// </summary>
        /// <param name="refreshCurrentWorkOrder">if set to <c>true</c> [refresh current work order].</param>
        protected virtual void InitializeData(bool refreshCurrentWorkOrder = false)
        {
            if (!refreshCurrentWorkOrder)
            {
                // A full reset drops the workflow context, the event data and the response. A
                // refresh keeps them, so that LoadData can reload the same work order.
                this._workflowDataContext = null;
                this.WorkOrderDashboardTilePopupAdditionalData = null;
                this.WorkOrderDashboardTilePopupResponseCallback = null;
                this.WorkOrderDashboardTilePopupResponse = null;

                this.WorkOrderBasicInfoViewModel.ResponsibleLockWarningText = null;
            }

            this.WorkOrderDashboardTileDetails = null;

            this.WorkOrderBasicInfoViewModel.LoadData(null, null);

            this.ResponsibleInfoHeader = null;
            this.IsResponsibleDeleted = false;

            // The collection is created once and only cleared afterwards, so views keep their
            // binding to the same instance.
            if (this.ARDetails == null)
            {
                this.ARDetails = new ObservableCollection<ARDetailViewModel>();
            }
            else
            {
                this.ARDetails.Clear();
            }

            // Clear does not call the setter, so the derived counts are raised by hand.
            this.RaisePropertyChanged(() => this.ItemCount);
            this.RaisePropertyChanged(() => this.AreAllDeferredRx);

            this.IsLoading = false;
        }

        #endregion Initialize

        /// <summary>Refreshes the current work order.</summary>
        public void RefreshCurrentWorkOrder()
        {
            // Clears the shown data but keeps the event data, then reloads it. The lock is not
            // taken again.
            this.InitializeData(true);
            this.LoadData();
        }

        /// <summary>Close the popup.</summary>
        /// <param name="startConsultationPatientFile">The start consultation patient file.</param>
        public void ClosePopup(StartConsultationPatientFileDataContract startConsultationPatientFile = null)
        {
            // The caller's callback fires only when a subclass has set a response; a plain cancel
            // reports nothing back.
            if (this.WorkOrderDashboardTilePopupResponse != null)
            {
                this.WorkOrderDashboardTilePopupResponseCallback?.Invoke(this.WorkOrderDashboardTilePopupResponse);
            }

            // Any pending request is cancelled before the reset, so that a late callback does not
            // fill a popup that has already been cleared.
            this.CancelControllerRequest();
            // The lock is released on every close, including cancel and when the application
            // becomes inactive.
            this.UnlockResponsibleAndStartPatientWfIfNeeded(startConsultationPatientFile);

            this.EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = this.GetSmartPopupType()
            });

            // Clears everything, including the additional data, so any lock-status update that
            // comes later returns early in LockResponsible.
            this.InitializeData();
        }
    }
}
