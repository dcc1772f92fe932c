namespace Pharmacy.Presentation.ViewModel
{
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Address;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.ExternalSystem;
    using Infrastructure.DataContract.ExternalSystem.Enum;
    using Infrastructure.DataContract.PharmacyLink;
    using Microsoft.Practices.Prism.Commands;
    using Unity;
    using Unity.Lifetime;
    using Unity.Resolution;
    using Pharmacy.Common.Helper;
    using Pharmacy.DataContract.AR;
    using Pharmacy.DataContract.AR.Enum;
    using Pharmacy.DataContract.Notification.Enum;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.TaskItem;
    using Pharmacy.DataContract.Transaction;
    using Pharmacy.DataContract.Transaction.Enum;
    using Pharmacy.DataContract.Workflow;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Model;
    using Pharmacy.Presentation.PrismEvent;
    using WorkOrderEditorControlViewModel_Resources = Pharmacy.Presentation.ViewModel.Resources.WorkOrderEditorControlViewModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents the container view model that holds the work order editor.
    /// </summary>
    public class WorkOrderEditorControlViewModel : ContainerViewModel
    {
        #region Private fields

        /// <summary>
        /// Backing field for <see cref="WorkOrder"/>.
        /// </summary>
        private WorkOrderDataContract _workOrder;

        /// <summary>
        /// States that data is being loaded.
        /// </summary>
        private bool _isLoadingData;

        /// <summary>
        /// Backing field for <see cref="WorkOrderResponsibleList"/>.
        /// </summary>
        private ObservableConcurrentCollection<WorkOrderResponsibleViewModel> _workOrderResponsibleList;

        /// <summary>
        /// Backing field for <see cref="SelectedWorkOrderResponsible"/>.
        /// </summary>
        private WorkOrderResponsibleViewModel _selectedWorkOrderResponsible;

        /// <summary>
        /// Backing field for <see cref="IsCheckingIncompatibleRxDataEntryTaskItems"/>.
        /// </summary>
        private bool _isCheckingIncompatibleRxDataEntryTaskItems;

        /// <summary>
        /// Backing field for <see cref="WorkOrderComment"/>.
        /// </summary>
        private string _workOrderComment;

        /// <summary>
        /// Backing field for <see cref="IsRxDataEntrySectionVisible"/>.
        /// </summary>
        private bool _isRxDataEntrySectionVisible;

        /// <summary>
        /// Backing field for <see cref="RxDataEntryTaskItems"/>.
        /// </summary>
        private ObservableConcurrentCollection<WorkOrderEditorItemBaseViewModel> _rxDataEntryTaskItems;

        /// <summary>
        /// Backing field for <see cref="SelectedRxDataEntryTaskItem"/>.
        /// </summary>
        private WorkOrderEditorItemBaseViewModel _selectedRxDataEntryTaskItem;

        /// <summary>
        /// Backing field for <see cref="SelectedPaymentType"/>.
        /// </summary>
        private ARPrePayMode _selectedPaymentType;

        /// <summary>
        /// Backing field for <see cref="PaymentCardList"/>.
        /// </summary>
        private ObservableConcurrentCollection<PatientPaymentCardItemViewModel> _paymentCardList;

        /// <summary>
        /// Backing field for <see cref="SelectedPaymentCard"/>.
        /// </summary>
        private PatientPaymentCardItemViewModel _selectedPaymentCard;

        /// <summary>
        /// Backing field for <see cref="IsNewCreditCard"/>.
        /// </summary>
        private bool _isNewCreditCard;

        /// <summary>
        /// Backing field for <see cref="IsSaveCreditCardToPatientFile"/>.
        /// </summary>
        private bool _isSaveCreditCardToPatientFile;

        /// <summary>
        /// Backing field for <see cref="MaxPaymentAmount"/>.
        /// </summary>
        private decimal? _maxPaymentAmount;

        /// <summary>
        /// Backing field for <see cref="SelectedDeliveryType"/>.
        /// </summary>
        private DeliveryRouteType _selectedDeliveryType;

        /// <summary>
        /// Backing field for <see cref="DeliveryDueDate"/>.
        /// </summary>
        private DateTime? _deliveryDueDate;

        /// <summary>
        /// Backing field for <see cref="IsDueDateUserDefined"/>.
        /// </summary>
        private bool _isDueDateUserDefined;

        /// <summary>
        /// Backing field for <see cref="AddressList"/>.
        /// </summary>
        private ObservableConcurrentCollection<AddressDataContract> _addressList;

        /// <summary>
        /// Backing field for <see cref="SelectedDeliveryAddress"/>.
        /// </summary>
        private AddressDataContract _selectedDeliveryAddress;

        /// <summary>
        /// Backing field for <see cref="IsNewDeliveryAddress"/>.
        /// </summary>
        private bool _isNewDeliveryAddress;

        /// <summary>
        /// Backing field for <see cref="IsSaveDeliveryAddressToPatientFile"/>.
        /// </summary>
        private bool _isSaveDeliveryAddressToPatientFile;

        /// <summary>
        /// Backing field for <see cref="DeliveryPhoneNumberList"/>.
        /// </summary>
        private ObservableConcurrentCollection<DeliveryPhoneNumberViewModel> _deliveryPhoneNumberList;

        /// <summary>
        /// Backing field for <see cref="SelectedDeliveryPhoneNumber"/>.
        /// </summary>
        private DeliveryPhoneNumberViewModel _selectedDeliveryPhoneNumber;

        /// <summary>
        /// Backing field for <see cref="IsNewDeliveryPhone"/>.
        /// </summary>
        private bool _isNewDeliveryPhone;

        /// <summary>
        /// Backing field for <see cref="IsSaveDeliveryPhoneToPatientFile"/>.
        /// </summary>
        private bool _isSaveDeliveryPhoneToPatientFile;

        /// <summary>
        /// Backing field for <see cref="DeliveryNote"/>.
        /// </summary>
        private string _deliveryNote;

        /// <summary>
        /// Backing field for <see cref="WorkOrderPatients"/>.
        /// </summary>
        private ObservableConcurrentCollection<WorkOrderPatientViewModel> _workOrderPatients;

        /// <summary>
        /// Backing field for <see cref="NotificationRecipientViewModel"/>.
        /// </summary>
        private NotificationRecipientViewModel _notificationRecipientViewModel;

        /// <summary>
        /// Backing field for <see cref="Blocked"/>.
        /// </summary>
        private bool _blocked;

        /// <summary>
        /// Backing field for <see cref="WorkOrderNotes"/>.
        /// </summary>
        private ObservableConcurrentCollection<WorkOrderNoteViewModel> _workOrderNotes;

        /// <summary>
        /// Represents the pharmacy link controller.
        /// </summary>
        private readonly Lazy<IPharmacyLinkController> _pharmacyLinkController;

        #endregion // Private fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkOrderEditorControlViewModel"/> class.
        /// </summary>
        /// <param name="pharmacyLinkController">The pharmacy link controller.</param>
        public WorkOrderEditorControlViewModel(Func<IPharmacyLinkController> pharmacyLinkController) : base(typeof(WorkOrderEditorControlViewModel).Name)
        {
            // The factory runs only on the first PharmacyLinkController access, which happens when
            // incompatible items are checked after a responsible change.
            _pharmacyLinkController = new Lazy<IPharmacyLinkController>(pharmacyLinkController);
            WorkOrderResponsibleList = new ObservableConcurrentCollection<WorkOrderResponsibleViewModel>();
            RxDataEntryTaskItems = new ObservableConcurrentCollection<WorkOrderEditorItemBaseViewModel>();

            PaymentCardList = new ObservableConcurrentCollection<PatientPaymentCardItemViewModel>();
            AddressList = new ObservableConcurrentCollection<AddressDataContract>();

            DeliveryPhoneNumberList = new ObservableConcurrentCollection<DeliveryPhoneNumberViewModel>();

            WorkOrderPatients = new ObservableConcurrentCollection<WorkOrderPatientViewModel>();
            // Must be built before any LoadData call, because LoadData and the responsible setter
            // call NotificationRecipientViewModel.LoadData directly. Assigning it through the
            // property also hooks its save-refresh event to this editor.
            NotificationRecipientViewModel = ViewModelFactory.ViewModelContainer.Resolve<NotificationRecipientViewModel>(new DependencyOverride<NotificationRecipientReferenceType>(NotificationRecipientReferenceType.WorkOrder)); // Note: This must be constructed/instantiated before any call to LoadData(), else the data might not get re-set. The UnityContainer view model factory must have a PerResolveLifetimeManager type set for this view model type.
            WorkOrderNotes = new ObservableConcurrentCollection<WorkOrderNoteViewModel>();

            AddRxDataEntryTaskItemCommand = new DelegateCommand(AddRxDataEntryTaskItemCommandExecute, AddRxDataEntryTaskItemCommandCanExecute);
            EditRxDataEntryTaskItemCommand = new DelegateCommand<WorkOrderEditorItemBaseViewModel>(EditRxDataEntryTaskItemCommandExecute, EditRxDataEntryTaskItemCommandCanExecute);
            DeleteRxDataEntryTaskItemCommand = new DelegateCommand(DeleteRxDataEntryTaskItemCommandExecute, DeleteRxDataEntryTaskItemCommandCanExecute);
            AddCreditCardCommand = new DelegateCommand(AddCreditCardCommandExecute);
            ToggleIsDueDateUserDefinedCommand = new DelegateCommand(ToggleIsDueDateUserDefinedCommandExecute);
            AddDeliveryAddressCommand = new DelegateCommand(AddDeliveryAddressCommandExecute);
            AddDeliveryPhoneNumberCommand = new DelegateCommand(AddDeliveryPhoneNumberCommandExecute);
            AddNoteCommand = new DelegateCommand(AddNoteCommandExecute);
            EditNoteCommand = new DelegateCommand<WorkOrderNoteViewModel>(EditNoteCommandExecute);
            DeleteNoteCommand = new DelegateCommand<WorkOrderNoteViewModel>(DeleteNoteCommandExecute);
        }

        #endregion // Constructors

        #region Private properties

        /// <summary>
        /// Gets a reference to the pharmacy link controller.
        /// </summary>
        private IPharmacyLinkController PharmacyLinkController
        {
            get { return _pharmacyLinkController.Value; }
        }

        #endregion // Private properties

        #region Draw section bindable properties

        /// <summary>
        /// Gets or sets the collection of work order responsibles.
        /// </summary>
        public ObservableConcurrentCollection<WorkOrderResponsibleViewModel> WorkOrderResponsibleList
        {
            get
            {
                return _workOrderResponsibleList;
            }

            set
            {
                _workOrderResponsibleList = value;
                RaisePropertyChanged(() => WorkOrderResponsibleList);
            }
        }

        /// <summary>
        /// Gets a value indicating whether to draw the list of work order responsibles.
        /// </summary>
        public bool IsWorkOrderResponsibleListVisible
        {
            get
            {
                // The responsible can be chosen only on new orders or on orders coming from order
                // management. Every other source hides the chooser.
                if (_workOrder != null &&
                    _workOrder.Source != WorkOrderSource.OrderManagement &&
                    _workOrder.Source != WorkOrderSource.OrderManagementWalkIn)
                {
                    return false;
                }

                // The chooser shows only when there is more than one responsible to choose from.
                // It is hidden as soon as any existing item is read-only, because the items are
                // tied to their current responsible.
                if (WorkOrderResponsibleList != null && WorkOrderResponsibleList.Count > 1)
                {
                    return RxDataEntryTaskItems == null || RxDataEntryTaskItems.Count == 0 || RxDataEntryTaskItems.All(i => !i.IsReadOnly);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the selected work order responsible.
        /// </summary>
        public WorkOrderResponsibleViewModel SelectedWorkOrderResponsible
        {
            get
            {
                return _selectedWorkOrderResponsible;
            }

            set
            {
                // The compatibility check runs only when a responsible is replaced by a different
                // instance. The first selection, a reselection of the same instance, and clearing
                // to null all skip it.
                if (_selectedWorkOrderResponsible != null && value != null && !ReferenceEquals(_selectedWorkOrderResponsible, value))
                {
                    // Runs before the new value is stored. The check answers asynchronously, and
                    // its "No" answer puts the old responsible back through this same setter.
                    CheckIncompatibleRxDataEntryTaskItems(_selectedWorkOrderResponsible, value);
                }

                _selectedWorkOrderResponsible = value;
                RaisePropertyChanged(() => SelectedWorkOrderResponsible);
                RaisePropertyChanged(() => SingleWorkOrderResponsibleDisplayName);
                RaisePropertyChanged(() => SelectedWorkOrderResponsibleHasPatientFile);

                // The offered payment types depend on the responsible's Pharmacy Link account, so
                // the list is re-read before a default is picked from it.
                RaisePropertyChanged(() => PaymentTypeList);
                // Order matters here: the payment type is picked first, and the card list is
                // refilled after it. The refill then overwrites the card chosen by the
                // SelectedPaymentType setter with the first card of the new list.
                SelectDefaultPaymentType();

                FillWorkOrderResponsiblePaymentCardList();
                FillWorkOrderResponsibleAddresses();
                FillWorkOrderResponsiblePhoneList();

                // Load notification recipients with default values.
                NotificationRecipientViewModel.LoadData(_workOrder?.NotificationRecipients, SelectedWorkOrderResponsible?.Patient);

                SaveCommandCanExecuteRefresh();
                AddRxDataEntryTaskItemCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the work order is currently in "Checking incompatible Rx Data Entry Task Items" validation mode.
        /// </summary>
        public bool IsCheckingIncompatibleRxDataEntryTaskItems
        {
            get
            {
                return _isCheckingIncompatibleRxDataEntryTaskItems;
            }

            set
            {
                _isCheckingIncompatibleRxDataEntryTaskItems = value;
                RaisePropertyChanged(() => IsCheckingIncompatibleRxDataEntryTaskItems);
                AddRxDataEntryTaskItemCommand.RaiseCanExecuteChanged();
                EditRxDataEntryTaskItemCommand.RaiseCanExecuteChanged();
                DeleteRxDataEntryTaskItemCommand.RaiseCanExecuteChanged();
                SaveCommandCanExecuteRefresh();
            }
        }

        /// <summary>
        /// Gets the display name of the work order responsible, if a single responsible is available.
        /// </summary>
        public string SingleWorkOrderResponsibleDisplayName
        {
            get { return SelectedWorkOrderResponsible?.DisplayName; }
        }

        /// <summary>
        /// Gets a value indicating whether the currently selected work order responsible has a patient file.
        /// </summary>
        public bool SelectedWorkOrderResponsibleHasPatientFile
        {
            get { return SelectedWorkOrderResponsible?.Patient != null; }
        }

        #endregion // Draw section bindable properties

        #region Rx Data Entry section bindable properties

        /// <summary>
        /// Gets or sets the comment for the work order.
        /// </summary>
        public string WorkOrderComment
        {
            get
            {
                return _workOrderComment;
            }

            set
            {
                _workOrderComment = value;
                RaisePropertyChanged(() => WorkOrderComment);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Rx Data Entry section is visible.
        /// </summary>
        public bool IsRxDataEntrySectionVisible
        {
            get
            {
                return _isRxDataEntrySectionVisible;
            }

            set
            {
                _isRxDataEntrySectionVisible = value;
                RaisePropertyChanged(() => IsRxDataEntrySectionVisible);
            }
        }

        /// <summary>
        /// Gets or sets the collection of Rx Data Entry task items.
        /// </summary>
        public ObservableConcurrentCollection<WorkOrderEditorItemBaseViewModel> RxDataEntryTaskItems
        {
            get
            {
                return _rxDataEntryTaskItems;
            }

            set
            {
                _rxDataEntryTaskItems = value;
                RaisePropertyChanged(() => RxDataEntryTaskItems);
            }
        }

        /// <summary>
        /// Gets or sets the selected Rx Data Entry task item.
        /// </summary>
        public WorkOrderEditorItemBaseViewModel SelectedRxDataEntryTaskItem
        {
            get
            {
                return _selectedRxDataEntryTaskItem;
            }

            set
            {
                _selectedRxDataEntryTaskItem = value;
                RaisePropertyChanged(() => SelectedRxDataEntryTaskItem);
                EditRxDataEntryTaskItemCommand.RaiseCanExecuteChanged();
                DeleteRxDataEntryTaskItemCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether there are invalid Rx Data Entry task items.
        /// </summary>
        public bool AnyInvalidRxDataEntryTaskItems
        {
            get { return RxDataEntryTaskItems?.Any(ti => !ti.IsValid) == true; }
        }

        #endregion // Rx Data Entry section bindable properties

        #region Payment section bindable properties

        /// <summary>
        /// Gets a value indicating whether online payments are active.
        /// </summary>
        public bool IsOnlinePaymentsActive
        {
            get { return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.OnlinePayments); }
        }

        /// <summary>
        /// Gets a value indicating whether the payment section is editable.
        /// </summary>
        public bool IsPaymentSectionEditable
        {
            get { return _workOrder == null || (_workOrder.Status.IsPaymentSectionEditable() && !_workOrder.ForceValidation); }
        }

        /// <summary>
        /// Gets the observable collection of <see cref="ARPrePayMode"/> view models for use in payment section user interface.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<ARPrePayMode>> PaymentTypeList
        {
            get { return EnumViewModel<ARPrePayMode>.GetItems(WorkOrderDataHelper.GetSupportedPaymentTypes(IsOnlinePaymentsActive, ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes), SelectedWorkOrderResponsible?.PharmacyLinkUserAccountUniqueId)); }
        }

        /// <summary>
        /// Gets or sets the selected payment type.
        /// </summary>
        public ARPrePayMode SelectedPaymentType
        {
            get
            {
                return _selectedPaymentType;
            }

            set
            {
                _selectedPaymentType = value;
                RaisePropertyChanged(() => SelectedPaymentType);
                RaisePropertyChanged(() => IsAutoCharge);
                RaisePropertyChanged(() => IsPaymentCardMandatoryVisible);

                // Only AutoCharge uses a card, so it takes the first card on the list. Every other
                // mode clears the card, which also clears the save-card flag.
                if (_selectedPaymentType == ARPrePayMode.AutoCharge)
                {
                    SelectedPaymentCard = PaymentCardList.FirstOrDefault();
                }
                else
                {
                    SelectedPaymentCard = null;
                }

                SaveCommandCanExecuteRefresh();
            }
        }

        /// <summary>
        /// Gets a value indicating whether to draw the auto-charge payment type caption.
        /// </summary>
        public bool IsAutoCharge
        {
            get { return SelectedPaymentType == ARPrePayMode.AutoCharge; }
        }

        /// <summary>
        /// Gets a value indicating whether the payment card is mandatory.
        /// </summary>
        public bool IsPaymentCardMandatoryVisible
        {
            get { return SelectedPaymentType == ARPrePayMode.AutoCharge; }
        }

        /// <summary>
        /// Gets or sets the list of payment cards.
        /// </summary>
        public ObservableConcurrentCollection<PatientPaymentCardItemViewModel> PaymentCardList
        {
            get
            {
                return _paymentCardList;
            }

            set
            {
                _paymentCardList = value;
                RaisePropertyChanged(() => PaymentCardList);
            }
        }

        /// <summary>
        /// Gets or sets the selected payment card.
        /// </summary>
        public PatientPaymentCardItemViewModel SelectedPaymentCard
        {
            get
            {
                return _selectedPaymentCard;
            }

            set
            {
                _selectedPaymentCard = value;
                RaisePropertyChanged(() => SelectedPaymentCard);
                // A card whose UniqueId is Guid.Empty counts as new, meaning it is not yet stored
                // with the patient. A null card, or a card with no contract, compares null to
                // Guid.Empty and counts as not new.
                IsNewCreditCard = SelectedPaymentCard?.PatientPaymentCard?.UniqueId == Guid.Empty;

                // Saving to the patient file is offered only for new cards, so the flag is reset
                // whenever the selection is an existing card or nothing.
                if (!IsNewCreditCard)
                {
                    IsSaveCreditCardToPatientFile = false;
                }

                SaveCommandCanExecuteRefresh();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected credit card is new or synchronized from a third-party processor.
        /// </summary>
        public bool IsNewCreditCard
        {
            get
            {
                return _isNewCreditCard;
            }

            set
            {
                _isNewCreditCard = value;
                RaisePropertyChanged(() => IsNewCreditCard);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to save the patient payment card to the patient file.
        /// </summary>
        public bool IsSaveCreditCardToPatientFile
        {
            get
            {
                return _isSaveCreditCardToPatientFile;
            }

            set
            {
                _isSaveCreditCardToPatientFile = value;
                RaisePropertyChanged(() => IsSaveCreditCardToPatientFile);
            }
        }

        /// <summary>
        /// Gets or sets the max amount allowed to be pre-charged to the payment card.
        /// </summary>
        public decimal? MaxPaymentAmount
        {
            get
            {
                return _maxPaymentAmount;
            }

            set
            {
                _maxPaymentAmount = value;
                RaisePropertyChanged(() => MaxPaymentAmount);
            }
        }

        #endregion // Payment section bindable properties

        #region Delivery section bindable properties

        /// <summary>
        /// Gets a value indicating whether the delivery section is editable.
        /// </summary>
        public bool IsDeliverySectionEditable
        {
            get { return _workOrder == null || (_workOrder.Status.IsDeliverySectionEditable() && !_workOrder.ForceValidation); }
        }

        /// <summary>
        /// Gets the observable collection of <see cref="DeliveryRouteType"/> view models for use in delivery section user interface.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<DeliveryRouteType>> DeliveryTypeList
        {
            get { return EnumViewModel<DeliveryRouteType>.GetItems(WorkOrderDataHelper.GetSupportedDeliveryTypes(ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes))); }
        }

        /// <summary>
        /// Gets or sets the selected delivery type.
        /// </summary>
        public DeliveryRouteType SelectedDeliveryType
        {
            get
            {
                return _selectedDeliveryType;
            }

            set
            {
                _selectedDeliveryType = value;
                RaisePropertyChanged(() => SelectedDeliveryType);
                RaisePropertyChanged(() => IsDeliveryAddressMandatoryVisible);

                // A due date the user set is never overwritten by a change of delivery type.
                if (!_isLoadingData && !IsDueDateUserDefined)
                {
                    DeliveryDueDate = CalculateDueDate();
                }

                SaveCommandCanExecuteRefresh();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the delivery address is mandatory.
        /// </summary>
        public bool IsDeliveryAddressMandatoryVisible
        {
            get { return SelectedDeliveryType == DeliveryRouteType.StoreDelivery; }
        }

        /// <summary>
        /// Gets or sets the date and time when the work order is due.
        /// </summary>
        public DateTime? DeliveryDueDate
        {
            get
            {
                return _deliveryDueDate;
            }

            set
            {
                _deliveryDueDate = value;
                RaisePropertyChanged(() => DeliveryDueDate);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the due date can be user-defined.
        /// </summary>
        public bool IsDueDateUserDefined
        {
            get
            {
                return _isDueDateUserDefined;
            }

            set
            {
                _isDueDateUserDefined = value;
                RaisePropertyChanged(() => IsDueDateUserDefined);
                RaisePropertyChanged(() => ToggleIsDueDateUserDefinedToolTip);

                // Unlocking recomputes the date at once from the current delivery type. Locking
                // keeps whatever date is shown.
                if (!_isLoadingData && !IsDueDateUserDefined)
                {
                    DeliveryDueDate = CalculateDueDate();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating the tooltip of the toggle command of the due date can be user-defined.
        /// </summary>
        public string ToggleIsDueDateUserDefinedToolTip
        {
            get { return !IsDueDateUserDefined ? WorkOrderEditorControlViewModel_Resources.UnlockDueDateToolTip : WorkOrderEditorControlViewModel_Resources.LockDueDateToolTip; }
        }

        /// <summary>
        /// Gets or sets the list of addresses.
        /// </summary>
        public ObservableConcurrentCollection<AddressDataContract> AddressList
        {
            get
            {
                return _addressList;
            }

            set
            {
                _addressList = value;
                RaisePropertyChanged(() => AddressList);
            }
        }

        /// <summary>
        /// Gets or sets the selected address.
        /// </summary>
        public AddressDataContract SelectedDeliveryAddress
        {
            get
            {
                return _selectedDeliveryAddress;
            }

            set
            {
                _selectedDeliveryAddress = value;
                RaisePropertyChanged(() => SelectedDeliveryAddress);
                // The same rule as for cards: an address with an empty UniqueId is new and may be
                // saved to the patient file. A null selection is not new.
                IsNewDeliveryAddress = SelectedDeliveryAddress != null && SelectedDeliveryAddress.UniqueId == Guid.Empty;

                if (!IsNewDeliveryAddress)
                {
                    IsSaveDeliveryAddressToPatientFile = false;
                }

                SaveCommandCanExecuteRefresh();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the address is new.
        /// </summary>
        public bool IsNewDeliveryAddress
        {
            get
            {
                return _isNewDeliveryAddress;
            }

            set
            {
                _isNewDeliveryAddress = value;
                RaisePropertyChanged(() => IsNewDeliveryAddress);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to save the delivery address to the patient file.
        /// </summary>
        public bool IsSaveDeliveryAddressToPatientFile
        {
            get
            {
                return _isSaveDeliveryAddressToPatientFile;
            }

            set
            {
                _isSaveDeliveryAddressToPatientFile = value;
                RaisePropertyChanged(() => IsSaveDeliveryAddressToPatientFile);
            }
        }

        /// <summary>
        /// Gets or sets the list of phone numbers.
        /// </summary>
        public ObservableConcurrentCollection<DeliveryPhoneNumberViewModel> DeliveryPhoneNumberList
        {
            get
            {
                return _deliveryPhoneNumberList;
            }

            set
            {
                _deliveryPhoneNumberList = value;
                RaisePropertyChanged(() => DeliveryPhoneNumberList);
            }
        }

        /// <summary>
        /// Gets or sets the selected phone.
        /// </summary>
        public DeliveryPhoneNumberViewModel SelectedDeliveryPhoneNumber
        {
            get
            {
                return _selectedDeliveryPhoneNumber;
            }

            set
            {
                _selectedDeliveryPhoneNumber = value;
                RaisePropertyChanged(() => SelectedDeliveryPhoneNumber);
                // New here means the phone view model was resolved with the "new" override set to
                // true when the phone was added by hand.
                IsNewDeliveryPhone = SelectedDeliveryPhoneNumber != null && SelectedDeliveryPhoneNumber.IsNewDeliveryPhone;

                if (!IsNewDeliveryPhone)
                {
                    IsSaveDeliveryPhoneToPatientFile = false;
                }

                SaveCommandCanExecuteRefresh();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the phone number is new.
        /// </summary>
        public bool IsNewDeliveryPhone
        {
            get
            {
                return _isNewDeliveryPhone;
            }

            set
            {
                _isNewDeliveryPhone = value;
                RaisePropertyChanged(() => IsNewDeliveryPhone);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to save the delivery phone to the patient file.
        /// </summary>
        public bool IsSaveDeliveryPhoneToPatientFile
        {
            get
            {
                return _isSaveDeliveryPhoneToPatientFile;
            }

            set
            {
                _isSaveDeliveryPhoneToPatientFile = value;
                RaisePropertyChanged(() => IsSaveDeliveryPhoneToPatientFile);
            }
        }

        /// <summary>
        /// Gets or sets the delivery note.
        /// </summary>
        public string DeliveryNote
        {
            get
            {
                return _deliveryNote;
            }

            set
            {
                _deliveryNote = value;
                RaisePropertyChanged(() => DeliveryNote);
            }
        }

        #endregion // Delivery section bindable properties

        #region Pharmacist consultation section bindable properties

        /// <summary>
        /// Gets a value indicating whether the pharmacist consultation section is visible.
        /// </summary>
        public bool IsPharmacistConsultationSectionVisible
        {
            get { return WorkOrderPatients != null && WorkOrderPatients.Any(); }
        }

        /// <summary>
        /// Gets or sets the work order patients for pharmacist consultation.
        /// </summary>
        public ObservableConcurrentCollection<WorkOrderPatientViewModel> WorkOrderPatients
        {
            get
            {
                return _workOrderPatients;
            }

            set
            {
                _workOrderPatients = value;
                RaisePropertyChanged(() => WorkOrderPatients);
            }
        }

        #endregion // Pharmacist consultation section bindable properties

        #region Notification section bindable properties

        /// <summary>
        /// Gets or sets the view model that holds the notification recipient user interface.
        /// </summary>
        public NotificationRecipientViewModel NotificationRecipientViewModel
        {
            get
            {
                return _notificationRecipientViewModel;
            }

            set
            {
                _notificationRecipientViewModel = value;
                // A handler is added on every assignment and the previous instance is never
                // unsubscribed. Assigning more than once therefore leaves several handlers
                // attached.
                _notificationRecipientViewModel.SaveCommandCanExecuteRefreshEvent += (sender, e) =>
                {
                    SaveCommandCanExecuteRefresh();
                };

                RaisePropertyChanged(() => NotificationRecipientViewModel);
            }
        }

        #endregion // Notification section bindable properties

        #region General section bindable properties

        /// <summary>
        /// Gets or sets a value indicating whether the work order will be blocked on validation.
        /// </summary>
        public bool Blocked
        {
            get
            {
                return _blocked;
            }

            set
            {
                _blocked = value;
                RaisePropertyChanged(() => Blocked);
            }
        }

        /// <summary>
        /// Gets or sets the work order notes.
        /// </summary>
        public ObservableConcurrentCollection<WorkOrderNoteViewModel> WorkOrderNotes
        {
            get
            {
                return _workOrderNotes;
            }

            set
            {
                _workOrderNotes = value;
                RaisePropertyChanged(() => WorkOrderNotes);
            }
        }

        #endregion // Generals section bindable properties

        #region Bindable properties
        /// <summary>
        /// Gets a value indicating whether the work order pharmacist addition service is active.
        /// </summary>
        public bool IsWorkOrderPharmacistAdditionActive
        {
            get { return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.WorkOrderPharmacistAddition); }
        }
        #endregion // Bindable properties

        #region Draw section commands

        #endregion // Draw section commands

        #region Rx Data Entry section commands

        /// <summary>
        /// Gets the command used to add an Rx Data Entry task item.
        /// </summary>
        public DelegateCommand AddRxDataEntryTaskItemCommand { get; }

        /// <summary>
        /// Called when the add Rx Data Entry task item command executes.
        /// </summary>
        private void AddRxDataEntryTaskItemCommandExecute()
        {
            ShowRxDataEntryTaskItemEditor(null);
        }

        /// <summary>
        /// Called to determine whether the add Rx Data Entry task item command can execute.
        /// </summary>
        /// <returns>Value indicating whether the add Rx Data Entry task item command can execute.</returns>
        private bool AddRxDataEntryTaskItemCommandCanExecute()
        {
            return SelectedWorkOrderResponsible != null && !IsCheckingIncompatibleRxDataEntryTaskItems && (_workOrder == null || _workOrder.IsOpen()) && IsWorkOrderPharmacistAdditionActive;
        }

        /// <summary>
        /// Gets the command used to edit an Rx Data Entry task item.
        /// </summary>
        public DelegateCommand<WorkOrderEditorItemBaseViewModel> EditRxDataEntryTaskItemCommand { get; }

        /// <summary>
        /// Called when the edit Rx Data Entry task item command executes.
        /// </summary>
        /// <param name="item">The Rx Data Entry task item view model that will be edited.</param>
        private void EditRxDataEntryTaskItemCommandExecute(WorkOrderEditorItemBaseViewModel item)
        {
            var workOrderEditorRxDataEntryItemViewModel = item as WorkOrderEditorRxDataEntryItemViewModel;
            if (workOrderEditorRxDataEntryItemViewModel != null)
            {
                ShowRxDataEntryTaskItemEditor(workOrderEditorRxDataEntryItemViewModel.RxDataEntryTaskItem);
            }
        }

        /// <summary>
        /// Called to determine whether the edit Rx Data Entry task item command can execute.
        /// </summary>
        /// <param name="item">The Rx Data Entry task item view model that will be edited.</param>
        private bool EditRxDataEntryTaskItemCommandCanExecute(WorkOrderEditorItemBaseViewModel item)
        {
            return item != null && !item.IsReadOnly && !IsCheckingIncompatibleRxDataEntryTaskItems && IsWorkOrderPharmacistAdditionActive;
        }

        /// <summary>
        /// Shows the Rx Data Entry task item editor for adding or editing an Rx Data Entry task item.
        /// </summary>
        /// <param name="rxDataEntryTaskItem">Rx Data Entry task item to edit, or null to add a new item.</param>
        private void ShowRxDataEntryTaskItemEditor(TaskItemDataContract rxDataEntryTaskItem)
        {
            WorkOrderResponsibleType workOrderResponsibleType;
            Guid workOrderResponsibleUniqueId;
            if (!GetWorkOrderResponsibleTypeAndUniqueId(SelectedWorkOrderResponsible, out workOrderResponsibleType, out workOrderResponsibleUniqueId))
            {
                return;
            }

            List<Guid> currentWorkOrderPrescriptionUniqueIds = new List<Guid>();
            if (RxDataEntryTaskItems != null)
            {
                // The item's own prescription is removed from the list, so that editing it is not
                // reported as a duplicate of itself. Remove takes out only one occurrence, so a
                // second item with the same prescription still counts.
                List<Guid> rxDataEntryTaskItemPrescriptionUniqueIds = RxDataEntryTaskItems.Where(ti => ti.PrescriptionIdentifier.HasValue).Select(ti => ti.PrescriptionIdentifier.Value).ToList();
                if (rxDataEntryTaskItem?.PrescriptionIdentifier != null)
                {
                    rxDataEntryTaskItemPrescriptionUniqueIds.Remove(rxDataEntryTaskItem.PrescriptionIdentifier.Value);
                }

                currentWorkOrderPrescriptionUniqueIds.AddRange(rxDataEntryTaskItemPrescriptionUniqueIds);
            }

            RxDataEntryTaskItemEditorAdditionalData rxDataEntryTaskItemEditorAdditionalData = new RxDataEntryTaskItemEditorAdditionalData()
            {
                WorkOrderResponsibleType = workOrderResponsibleType,
                WorkOrderResponsibleUniqueId = workOrderResponsibleUniqueId,
                CurrentWorkOrderPrescriptionUniqueIds = currentWorkOrderPrescriptionUniqueIds.ToList(),
                RxDataEntryTaskItem = rxDataEntryTaskItem
            };

            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<RxDataEntryTaskItemEditorAdditionalData, TaskItemDataContract>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxDataEntryTaskItemEditor,
                AdditionalData = rxDataEntryTaskItemEditorAdditionalData,
                ResponseCallback = response =>
                {
                    if (response.IsCancelled)
                    {
                        return;
                    }

                    if (response.Value == null)
                    {
                        return;
                    }

                    // A null original item means the popup was opened to add. Otherwise the popup
                    // was editing the item passed in.
                    if (rxDataEntryTaskItem == null)
                    {
                        var rxDataEntryTaskItemViewModel = new WorkOrderEditorRxDataEntryItemViewModel(response.Value);
                        AddRxDataEntryTaskItemAndRefreshWorkPatients(rxDataEntryTaskItemViewModel);
                    }
                    else
                    {
                        if (RxDataEntryTaskItems == null)
                        {
                            return;
                        }

                        // The item is matched by reference to the contract that was edited. If the
                        // list was reloaded in the meantime, no match is found and the answer is
                        // dropped.
                        WorkOrderEditorRxDataEntryItemViewModel rxDataEntryTaskItemViewModelToEdit = RxDataEntryTaskItems.OfType<WorkOrderEditorRxDataEntryItemViewModel>().FirstOrDefault(ti => ReferenceEquals(ti.RxDataEntryTaskItem, rxDataEntryTaskItem));
                        if (rxDataEntryTaskItemViewModelToEdit == null)
                        {
                            return;
                        }

                        rxDataEntryTaskItemViewModelToEdit.RxDataEntryTaskItem = response.Value;
                        // An item returned by the editor is treated as valid again, which clears
                        // it from AnyInvalidRxDataEntryTaskItems.
                        rxDataEntryTaskItemViewModelToEdit.IsValid = true;
                        RefreshWorkOrderPatients();
                    }

                    SaveCommandCanExecuteRefresh();
                }
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        /// <summary>
        /// Gets the command used to delete an Rx Data Entry task item.
        /// </summary>
        public DelegateCommand DeleteRxDataEntryTaskItemCommand { get; }

        /// <summary>
        /// Called when the delete Rx Data Entry task item command executes.
        /// </summary>
        private void DeleteRxDataEntryTaskItemCommandExecute()
        {
            if (SelectedRxDataEntryTaskItem == null)
            {
                return;
            }

            RxDataEntryTaskItems.Remove(SelectedRxDataEntryTaskItem);
            RefreshWorkOrderPatients();
            SelectedRxDataEntryTaskItem = null;
            SaveCommandCanExecuteRefresh();
        }

        /// <summary>
        /// Called to determine whether the delete Rx Data Entry task item command can execute.
        /// </summary>
        /// <returns>Value indicating whether the delete Rx Data Entry item command can execute.</returns>
        private bool DeleteRxDataEntryTaskItemCommandCanExecute()
        {
            return SelectedRxDataEntryTaskItem != null && !SelectedRxDataEntryTaskItem.IsReadOnly && !IsCheckingIncompatibleRxDataEntryTaskItems && IsWorkOrderPharmacistAdditionActive;
        }

        #endregion // Rx Data Entry section commands

        #region Payment section commands

        /// <summary>
        /// Gets the command used to add a payment card.
        /// </summary>
        public DelegateCommand AddCreditCardCommand { get; }

        /// <summary>
        /// Called when the add payment card command is executed.
        /// </summary>
        private void AddCreditCardCommandExecute()
        {
            ManagePaymentCardRequestDataContract manageCreditCardRequestSystemEvent = new ManagePaymentCardRequestDataContract()
            {
                ManagePaymentCardAction = ManagePaymentCardAction.CaptureCard,
                StorePaymentCardReference = Guid.NewGuid().ToString("D"),
                PatientLastName = SelectedWorkOrderResponsible?.LastName,
                PatientFirstName = SelectedWorkOrderResponsible?.FirstName
            };

            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<ManagePaymentCardRequestDataContract, PatientPaymentCardDataContract>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AddPatientPaymentCard,
                AdditionalData = manageCreditCardRequestSystemEvent,
                ResponseCallback = response =>
                {
                    if (response.IsCancelled)
                    {
                        return;
                    }

                    if (response.Value == null)
                    {
                        return;
                    }

                    AddPatientPaymentCardCallback(response.Value);
                }
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        /// <summary>
        /// Called to add the patient payment card to the list of available payment cards.
        /// </summary>
        /// <param name="patientPaymentCard">The patient payment card to add.</param>
        private void AddPatientPaymentCardCallback(PatientPaymentCardDataContract patientPaymentCard)
        {
            if (PaymentCardList == null || patientPaymentCard == null)
            {
                return;
            }

            // The card returned by the popup is added and selected. If its UniqueId is empty, it
            // is marked as a new card.
            var paymentCardItemViewModel = new PatientPaymentCardItemViewModel(patientPaymentCard);
            PaymentCardList.Add(paymentCardItemViewModel);
            SelectedPaymentCard = paymentCardItemViewModel;
        }

        #endregion // Payment section commands

        #region Delivery section commands

        /// <summary>
        /// Gets the command used to toggle whether the due date can be user-defined.
        /// </summary>
        public DelegateCommand ToggleIsDueDateUserDefinedCommand { get; }

        /// <summary>
        /// Called when the toggle due date command is executed.
        /// </summary>
        private void ToggleIsDueDateUserDefinedCommandExecute()
        {
            IsDueDateUserDefined = !IsDueDateUserDefined;
        }

        /// <summary>
        /// Gets the command used to add a delivery address.
        /// </summary>
        public DelegateCommand AddDeliveryAddressCommand { get; }

        /// <summary>
        /// Called when the add delivery address command is executed.
        /// </summary>
        private void AddDeliveryAddressCommandExecute()
        {
            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithResponseCallback<AddressDataContract>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AddDeliveryAddress,
                ResponseCallback = response =>
                {
                    if (response.IsCancelled)
                    {
                        return;
                    }

                    if (response.Value == null)
                    {
                        return;
                    }

                    AddDeliveryAddress(response.Value);
                }
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        /// <summary>
        /// Adds the delivery address value to the list of available delivery addresses.
        /// </summary>
        /// <param name="address">The delivery address to add.</param>
        private void AddDeliveryAddress(AddressDataContract address)
        {
            // The list must already exist here; LoadData and the constructor guarantee that.
            AddressList.Add(address);
            SelectedDeliveryAddress = address;
        }

        /// <summary>
        /// Gets the command used to add a delivery phone number.
        /// </summary>
        public DelegateCommand AddDeliveryPhoneNumberCommand { get; }

        /// <summary>
        /// Called when the add delivery phone number command is executed.
        /// </summary>
        private void AddDeliveryPhoneNumberCommandExecute()
        {
            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithResponseCallback<ContactInfoEntryDataContract>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AddDeliveryPhoneNumber,
                ResponseCallback = response =>
                {
                    if (response.IsCancelled)
                    {
                        return;
                    }

                    if (response.Value == null)
                    {
                        return;
                    }

                    AddDeliveryPhoneNumber(response.Value);
                }
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        /// <summary>
        /// Adds the delivery phone value to the list of available delivery phones.
        /// </summary>
        /// <param name="contactInfoEntry">The delivery phone to add.</param>
        private void AddDeliveryPhoneNumber(ContactInfoEntryDataContract contactInfoEntry)
        {
            // The true override marks the phone as newly entered, which allows it to be saved to
            // the patient file. Phones loaded from existing data get false.
            DeliveryPhoneNumberViewModel deliveryPhone = ViewModelFactory.ViewModelContainer.Resolve<DeliveryPhoneNumberViewModel>(new DependencyOverride<ContactInfoEntryDataContract>(contactInfoEntry), new DependencyOverride<bool>(true));
            DeliveryPhoneNumberList.Add(deliveryPhone);
            SelectedDeliveryPhoneNumber = deliveryPhone;
        }

        #endregion // Delivery section commands

        #region Notes section commands

        /// <summary>
        /// Gets the command used to add a work-order note.
        /// </summary>
        public DelegateCommand AddNoteCommand { get; }

        /// <summary>
        /// Called when the add work-order note command is executed.
        /// </summary>
        private void AddNoteCommandExecute()
        {
            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderNoteDataContract, WorkOrderNoteDataContract>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderNoteEditor,
                AdditionalData = null,
                ResponseCallback = response =>
                {
                    if (response.IsCancelled)
                    {
                        return;
                    }

                    if (response.Value == null)
                    {
                        return;
                    }

                    WorkOrderNoteViewModel viewModel = new WorkOrderNoteViewModel(response.Value);
                    WorkOrderNotes.Add(viewModel);
                }
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        /// <summary>
        /// Gets the command used to edit a work-order note.
        /// </summary>
        public DelegateCommand<WorkOrderNoteViewModel> EditNoteCommand { get; }

        /// <summary>
        /// Called when the edit work-order note command executes.
        /// </summary>
        /// <param name="item">The work-order note to edit.</param>
        private void EditNoteCommandExecute(WorkOrderNoteViewModel item)
        {
            if (item?.WorkOrderNote == null)
            {
                return;
            }

            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderNoteDataContract, WorkOrderNoteDataContract>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderNoteEditor,
                AdditionalData = item.WorkOrderNote,
                ResponseCallback = response =>
                {
                    if (response.IsCancelled)
                    {
                        return;
                    }

                    if (response.Value == null)
                    {
                        return;
                    }

                    item.WorkOrderNote = response.Value;
                }
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        /// <summary>
        /// Gets the command used to delete a work-order note.
        /// </summary>
        public DelegateCommand<WorkOrderNoteViewModel> DeleteNoteCommand { get; }

        /// <summary>
        /// Called when the delete work-order note command executes.
        /// </summary>
        /// <param name="item">The work-order note to delete.</param>
        private void DeleteNoteCommandExecute(WorkOrderNoteViewModel item)
        {
            if (item == null)
            {
                return;
            }

            WorkOrderNotes.Remove(item);
        }

        #endregion // Notes section commands

        #region Events
        /// <summary>
        /// Represents an event raised when the save command execution state should be refreshed.
        /// </summary>
        public event EventHandler SaveCommandCanExecuteRefreshEvent;
        #endregion

        #region Public methods

        /// <summary>
        /// Loads the work order editor with specified values.
        /// </summary>
        /// <param name="workOrder">The work order to edit.</param>
        /// <param name="availableWorkOrderResponsibles">Available work order responsibles.</param>
        /// <param name="isRxDataEntrySectionVisible">Value indicating whether to draw the Rx Data Entry task item section.</param>
        public void LoadData(WorkOrderDataContract workOrder, Tuple<PatientDataContract, List<PharmacyLinkUserAccountDataContract>> availableWorkOrderResponsibles, bool isRxDataEntrySectionVisible)
        {
            // While this flag is set, the SelectedDeliveryType and IsDueDateUserDefined setters
            // skip recalculating the due date. The due date is then set once, explicitly, further
            // down.
            _isLoadingData = true;
            _workOrder = workOrder;

            IsRxDataEntrySectionVisible = isRxDataEntrySectionVisible;

            InitializeWorkOrderResponsibleList(availableWorkOrderResponsibles);
            RxDataEntryTaskItems.Clear();
            WorkOrderPatients.Clear();
            WorkOrderNotes.Clear();

            if (workOrder == null)
            {
                // A lone responsible is selected automatically, and that selection also fills
                // payment, address, phone and notification data. Otherwise nothing is selected,
                // and only the payment type gets a default.
                if (WorkOrderResponsibleList.Count == 1)
                {
                    SelectedWorkOrderResponsible = WorkOrderResponsibleList.First();
                }
                else
                {
                    SelectDefaultPaymentType();
                }

                WorkOrderComment = null;
                MaxPaymentAmount = null;
                // A new order starts with the first supported delivery type, if any type is
                // supported.
                var deliveryTypeViewModel = DeliveryTypeList.FirstOrDefault();
                if (deliveryTypeViewModel != null)
                {
                    SelectedDeliveryType = deliveryTypeViewModel.Value;
                }

                IsDueDateUserDefined = false;
                // Set explicitly because the setters above skip the calculation while loading.
                DeliveryDueDate = CalculateDueDate();
                DeliveryNote = null;

                Blocked = false;
            }
            else
            {
                if (workOrder.UserAccountGuid != null)
                {
                    // A user account takes precedence over the patient. If no responsible in the
                    // list matches, the selection becomes null.
                    SelectedWorkOrderResponsible = WorkOrderResponsibleList.FirstOrDefault(r => r.PharmacyLinkUserAccountUniqueId == workOrder.UserAccountGuid);
                }
                else if (workOrder.Patient != null)
                {
                    SelectedWorkOrderResponsible = WorkOrderResponsibleList.FirstOrDefault(r => r.Patient != null && r.Patient.UniqueId == workOrder.Patient.UniqueId);
                }
                else
                {
                    // With no responsible to select, the lists are filled from the work order's
                    // own data alone, since the setter that normally fills them is not called.
                    FillWorkOrderResponsiblePaymentCardList();
                    FillWorkOrderResponsibleAddresses();
                    FillWorkOrderResponsiblePhoneList();

                    // Load notification recipients with default values.
                    NotificationRecipientViewModel.LoadData(_workOrder?.NotificationRecipients, SelectedWorkOrderResponsible?.Patient);
                }

                WorkOrderComment = workOrder.Comment;
                if (workOrder.RxDataEntryTaskItems != null)
                {
                    RxDataEntryTaskItems.AddRange(workOrder.RxDataEntryTaskItems.Select(ti => new WorkOrderEditorRxDataEntryItemViewModel(ti)));
                }

                // Assigned after the responsible, so the stored mode overrides the default the
                // responsible setter picked. This also resets the card to the first on the list
                // when the mode is AutoCharge.
                if (workOrder.PrePayMode != null)
                {
                    SelectedPaymentType = workOrder.PrePayMode.Value;
                }

                MaxPaymentAmount = workOrder.MaxPaymentAmount;
                if (workOrder.DeliveryRouteType != null)
                {
                    SelectedDeliveryType = workOrder.DeliveryRouteType.Value;
                }

                IsDueDateUserDefined = workOrder.IsDueDateUserDefined;
                // A stored due date is kept only when the user fixed it. Otherwise it is
                // recomputed from today's configuration.
                DeliveryDueDate = IsDueDateUserDefined ? workOrder.DueDate : CalculateDueDate();
                DeliveryNote = workOrder.DeliveryComment;

                if (workOrder.WorkOrderPatients != null)
                {
                    WorkOrderPatients.AddRange(workOrder.WorkOrderPatients.Select(p => new WorkOrderPatientViewModel(p)));
                }

                // The order is held whenever the work order carries a blocked timestamp, whatever
                // its value.
                Blocked = workOrder.Blocked != null;

                if (workOrder.Notes != null)
                {
                    WorkOrderNotes.AddRange(workOrder.Notes.Select(n => new WorkOrderNoteViewModel(n)));
                }

                // Brings the consultation patients in line with the loaded items. Patients with no
                // matching item are dropped.
                RefreshWorkOrderPatients();
            }

            RaisePropertyChanged(() => AnyInvalidRxDataEntryTaskItems);
            RaisePropertyChanged(() => IsPaymentSectionEditable);
            RaisePropertyChanged(() => IsDeliverySectionEditable);
            RaisePropertyChanged(() => IsWorkOrderResponsibleListVisible);
            RaisePropertyChanged(() => IsPharmacistConsultationSectionVisible);
            AddRxDataEntryTaskItemCommand.RaiseCanExecuteChanged();
            SaveCommandCanExecuteRefresh();

            // Cleared only at the end, so every setter called during the load sees the loading
            // state.
            _isLoadingData = false;
        }

        /// <summary>
        /// Refreshes the work order destination with values specified in this editor.
        /// </summary>
        /// <param name="workOrderDestination">The work order to refresh with values specified in this editor.</param>
        public void AssignValuesToWorkOrder(WorkOrderDataContract workOrderDestination)
        {
            // A Pharmacy Link account takes precedence and clears the patient fields. If neither
            // is set, the destination's responsible fields stay untouched.
            if (SelectedWorkOrderResponsible?.PharmacyLinkUserAccountUniqueId != null)
            {
                workOrderDestination.UserAccountGuid = SelectedWorkOrderResponsible.PharmacyLinkUserAccountUniqueId;
                workOrderDestination.Patient = null;
                workOrderDestination.FullPatient = null;
            }
            else if (SelectedWorkOrderResponsible?.Patient != null)
            {
                workOrderDestination.UserAccountGuid = null;
                workOrderDestination.Patient = SelectedWorkOrderResponsible.Patient.ToDataContractBase();
                workOrderDestination.FullPatient = SelectedWorkOrderResponsible.Patient;
            }

            workOrderDestination.Comment = WorkOrderComment;

            // Items
            workOrderDestination.RxDataEntryTaskItems = new TaskItemCollectionDataContract();
            if (RxDataEntryTaskItems != null)
            {
                // Only items marked valid are written. Invalid ones are silently left out of the
                // saved order.
                workOrderDestination.RxDataEntryTaskItems.AddRange(RxDataEntryTaskItems.OfType<WorkOrderEditorRxDataEntryItemViewModel>().Where(rxl => rxl.IsValid).Select(i => i.RxDataEntryTaskItem));
            }

            // Payment
            if (IsOnlinePaymentsActive)
            {
                workOrderDestination.PrePayMode = SelectedPaymentType;
            }
            else
            {
                workOrderDestination.PrePayMode = ARPrePayMode.NoCharge;
            }

            // A card is written only for AutoCharge, so a card left over from an earlier selection
            // is never saved with another mode.
            if (SelectedPaymentType == ARPrePayMode.AutoCharge && SelectedPaymentCard != null)
            {
                workOrderDestination.PaymentCard = SelectedPaymentCard.PatientPaymentCard;
            }
            else
            {
                workOrderDestination.PaymentCard = null;
            }

            workOrderDestination.MaxPaymentAmount = MaxPaymentAmount;

            // Delivery
            workOrderDestination.DeliveryRouteType = SelectedDeliveryType;
            workOrderDestination.DueDate = DeliveryDueDate;
            workOrderDestination.IsDueDateUserDefined = IsDueDateUserDefined;

            workOrderDestination.DeliveryAddress = SelectedDeliveryAddress;
            workOrderDestination.DeliveryPhoneNumber = SelectedDeliveryPhoneNumber?.DeliveryPhoneNumber;
            workOrderDestination.DeliveryPhoneExtension = SelectedDeliveryPhoneNumber?.DeliveryPhoneExtension;
            workOrderDestination.DeliveryComment = DeliveryNote;

            workOrderDestination.WorkOrderPatients = WorkOrderPatients.Select(p => p.WorkOrderPatient).ToList();

            // Notification recipients
            workOrderDestination.NotificationRecipients = NotificationRecipientViewModel.GetDataContracts();

            // General
            if (!Blocked)
            {
                workOrderDestination.Blocked = null;
            }
            else if (Blocked)
            {
                if (workOrderDestination.Blocked == null)
                {
                    workOrderDestination.Blocked = DateTime.UtcNow;
                }
            }

            workOrderDestination.Notes = WorkOrderNotes.Select(n => n.WorkOrderNote).ToList();

            // Indicates this work order has been issued a Pre-Authorized Refill.
            workOrderDestination.PreAuthorizedRefill = _workOrder?.PreAuthorizedRefill;
        }

        /// <summary>
        /// Called to determine whether the work order editor is valid.
        /// </summary>
        /// <returns>Value indicating whether the work order editor is valid.</returns>
        public bool IsValid()
        {
            bool isWorkOrderResponsibleValid = SelectedWorkOrderResponsible != null;
            // Only AutoCharge needs something extra, a selected card.
            bool isPaymentInformationValid = SelectedPaymentType != ARPrePayMode.AutoCharge || (SelectedPaymentType == ARPrePayMode.AutoCharge && SelectedPaymentCard != null);
            // Only the Delivery route needs an address and a phone. Pickup and the other routes
            // pass without them.
            bool isDeliveryInformationValid = SelectedDeliveryType != DeliveryRouteType.StoreDelivery || (SelectedDeliveryAddress != null && SelectedDeliveryPhoneNumber != null);

            bool isNotificationRecipientValid = NotificationRecipientViewModel.IsValid();

            // Invalid while a compatibility check is pending, even if every field is filled in.
            return isWorkOrderResponsibleValid && !AnyInvalidRxDataEntryTaskItems && isPaymentInformationValid && isDeliveryInformationValid && isNotificationRecipientValid && !IsCheckingIncompatibleRxDataEntryTaskItems;
        }

        /// <summary>
        /// Gets the patient additional parameters for an update, if any.
        /// </summary>
        /// <param name="haveUpdate">Indicates whether there are any updates.</param>
        /// <returns>The patient additional parameters.</returns>
        public PatientAdditionalParametersDataContract GetPatientAdditionalParametersForUpdate(out bool haveUpdate)
        {
            // The parameters object is returned even when haveUpdate is false. Callers should
            // check the flag before using it.
            haveUpdate = false;
            UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters = new UpdateDirectPatientWorkflowParametersDataContract();
            // Relies on the setters having reset these flags whenever the selection is not new, so
            // the selected card, address and phone here are non-null.
            if (IsSaveCreditCardToPatientFile)
            {
                updateDirectPatientWorkflowParameters.PatientPaymentCardsToAdd = new List<PatientPaymentCardDataContract> { SelectedPaymentCard.PatientPaymentCard };
                haveUpdate = true;
            }

            if (IsSaveDeliveryAddressToPatientFile)
            {
                updateDirectPatientWorkflowParameters.UpdateAddressDelivery = true;
                updateDirectPatientWorkflowParameters.AddressDelivery = SelectedDeliveryAddress;
                haveUpdate = true;
            }

            if (IsSaveDeliveryPhoneToPatientFile)
            {
                updateDirectPatientWorkflowParameters.UpdatePhoneDelivery = true;
                updateDirectPatientWorkflowParameters.PhoneDelivery = SelectedDeliveryPhoneNumber.DeliveryPhoneNumber;
                updateDirectPatientWorkflowParameters.PhoneExtensionDelivery = SelectedDeliveryPhoneNumber.DeliveryPhoneExtension;
                haveUpdate = true;
            }

            // Add notification recipient(s) to the patient file, if needed.
            List<ContactInfoEntryDataContract> contactInfoEntries = NotificationRecipientViewModel.GetSaveToPatientFileContactInfoEntries();
            if (contactInfoEntries != null && contactInfoEntries.Any())
            {
                haveUpdate = true;
                updateDirectPatientWorkflowParameters.ContactInfoEntriesToAdd = contactInfoEntries;
            }

            return new PatientAdditionalParametersDataContract() { UpdateDirectPatientWorkflowParameters = updateDirectPatientWorkflowParameters, UpdateDirectPatientValidatePatient = true };
        }

        /// <summary>
        /// Initializes the work order responsibles.
        /// </summary>
        /// <param name="availableWorkOrderResponsibles">Available work order responsibles.</param>
        private void InitializeWorkOrderResponsibleList(Tuple<PatientDataContract, List<PharmacyLinkUserAccountDataContract>> availableWorkOrderResponsibles)
        {
            WorkOrderResponsibleList.Clear();
            PatientDataContract patient = availableWorkOrderResponsibles?.Item1;
            List<PharmacyLinkUserAccountDataContract> pharmacyLinkUserAccounts = availableWorkOrderResponsibles?.Item2;

            // The patient is offered as a responsible on its own when the extra-accounts service
            // is off or the validation bypass flag is not set. It is then skipped if an account
            // already links to that same patient, so the patient is not listed twice.
            if (patient != null && (!ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.ExtraPharmacyLinkUserAccounts) || !ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkEnablingOptionsSystem>(ConfigurationProperty.PharmacyLinkEnablingOptionsSystem).HasFlag(PharmacyLinkEnablingOptionsSystem.BypassPatientInformationValidation)))
            {
                if (!(pharmacyLinkUserAccounts?.Any(ua => ua.Patient != null && ua.Patient.UniqueId == patient.UniqueId) == true))
                {
                    WorkOrderResponsibleList.Add(new WorkOrderResponsibleViewModel(patient));
                }
            }

            if (pharmacyLinkUserAccounts != null)
            {
                foreach (PharmacyLinkUserAccountDataContract pharmacyLinkUserAccount in pharmacyLinkUserAccounts)
                {
                    WorkOrderResponsibleList.Add(new WorkOrderResponsibleViewModel(pharmacyLinkUserAccount));
                }
            }

            RaisePropertyChanged(() => WorkOrderResponsibleList);
            RaisePropertyChanged(() => IsWorkOrderResponsibleListVisible);
        }

        /// <summary>
        /// Fills the work order responsible payment card list.
        /// </summary>
        private void FillWorkOrderResponsiblePaymentCardList()
        {
            PaymentCardList.Clear();
            // The list is cleared first, so cards from a previous responsible never linger, even
            // when online payments are off.
            if (!IsOnlinePaymentsActive)
            {
                // If ARPrePayMode.AutoCharge is disabled, the business layer will force ARPrePayMode.NoCharge to the new work order.
                return;
            }

            List<PatientPaymentCardDataContract> patientPaymentCardList = new List<PatientPaymentCardDataContract>();
            // The order's stored card goes first, then the patient's cards by priority. Distinct
            // keeps the first occurrence, so the stored card wins over its duplicate and becomes
            // the default selection.
            if (_workOrder?.PaymentCard != null)
            {
                // Re-add the work order payment card if editing.
                patientPaymentCardList.Add(_workOrder.PaymentCard);
            }

            if (SelectedWorkOrderResponsible?.Patient?.PatientPaymentCardCollection != null)
            {
                patientPaymentCardList.AddRange(SelectedWorkOrderResponsible.Patient.PatientPaymentCardCollection.OrderBy(i => i.Priority).ToList());
            }

            foreach (var patientPaymentCard in patientPaymentCardList.Distinct(new PatientPaymentCardComparer()))
            {
                PaymentCardList.Add(new PatientPaymentCardItemViewModel(patientPaymentCard));
            }

            SelectedPaymentCard = PaymentCardList.FirstOrDefault();
        }

        /// <summary>
        /// Fills the work order responsible address list.
        /// </summary>
        private void FillWorkOrderResponsibleAddresses()
        {
            AddressList.Clear();
            // The list is rebuilt on every responsible change, and the first address found becomes
            // the selection. An empty list leaves no address selected.
            AddressList.AddRange(WorkOrderDataHelper.GetWorkOrderResponsibleAddresses(ViewModelFactory.ApplicationContext.ActiveProvince, _workOrder, SelectedWorkOrderResponsible?.Patient));
            SelectedDeliveryAddress = AddressList.FirstOrDefault();
        }

        /// <summary>
        /// Fills the work order responsible phone number list.
        /// </summary>
        private void FillWorkOrderResponsiblePhoneList()
        {
            DeliveryPhoneNumberList.Clear();
            foreach (ContactInfoEntryDataContract contactInfoEntry in WorkOrderDataHelper.GetWorkOrderResponsiblePhones(_workOrder, SelectedWorkOrderResponsible?.Patient))
            {
                DeliveryPhoneNumberViewModel deliveryPhone = ViewModelFactory.ViewModelContainer.Resolve<DeliveryPhoneNumberViewModel>(new DependencyOverride<ContactInfoEntryDataContract>(contactInfoEntry), new DependencyOverride<bool>(false));
                DeliveryPhoneNumberList.Add(deliveryPhone);
            }

            // The first phone becomes the selection, or null if there are no phones.
            SelectedDeliveryPhoneNumber = DeliveryPhoneNumberList.FirstOrDefault();
        }
        #endregion // Public methods

        #region Virtual methods

        /// <summary>
        /// Called when the command execution state should be refreshed.
        /// </summary>
        protected virtual void RaiseCanExecuteChanged()
        {
        }

        #endregion // Virtual methods

        #region Private methods

        /// <summary>
        /// Refreshes the save command execution state and raises the refresh event.
        /// </summary>
        private void SaveCommandCanExecuteRefresh()
        {
            // Raised here because item validity can change without the collection being replaced.
            RaisePropertyChanged(() => AnyInvalidRxDataEntryTaskItems);
            RaiseCanExecuteChanged();
            SaveCommandCanExecuteRefreshEvent?.Invoke(this, null);
        }

        /// <summary>
        /// Determines whether the prescription service is valid to be added to the order.
        /// </summary>
        /// <param name="prescriptionService">The prescription service to examine.</param>
        /// <param name="activeWorkOrderPrescriptionUniqueIds">Work order prescription(s) unique identifiers found in pending work orders.</param>
        /// <returns>Value indicating whether the prescription service is valid to be added to the order.</returns>
        public bool IsValidPrescriptionForOrder(PrescriptionServiceDataContract prescriptionService, List<Guid> activeWorkOrderPrescriptionUniqueIds)
        {
            // Both checks must pass. A prescription already used by a pending order, listed in the
            // ids, is rejected even when it is eligible.
            if (!prescriptionService.IsPrescriptionEligibleForOrder())
            {
                return false;
            }

            if (activeWorkOrderPrescriptionUniqueIds != null && activeWorkOrderPrescriptionUniqueIds.Contains(prescriptionService.PrescriptionSpecific.UniqueId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Called to select the specified work order responsible, if found in source.
        /// </summary>
        /// <param name="userAccountGuid">The Pharmacy Link user account unique identifier to select.</param>
        public void SelectWorkOrderResponsible(Guid userAccountGuid)
        {
            SelectedWorkOrderResponsible = WorkOrderResponsibleList.FirstOrDefault(r => r.PharmacyLinkUserAccountUniqueId == userAccountGuid);
        }

        /// <summary>
        /// Add the rx data entry task item and refresh the pharmacist consultation.
        /// </summary>
        /// <param name="rxDataEntryTaskItemViewModel">RxDataEntryTaskItemViewModel instance</param>
        public void AddRxDataEntryTaskItemAndRefreshWorkPatients(WorkOrderEditorItemBaseViewModel rxDataEntryTaskItemViewModel)
        {
            RxDataEntryTaskItems.Add(rxDataEntryTaskItemViewModel);
            RefreshWorkOrderPatients();
        }

        /// <summary>
        /// Refreshes the work order patients.
        /// </summary>
        private void RefreshWorkOrderPatients()
        {
            // Add patients from Rx Data Entry task items.
            foreach (WorkOrderEditorItemBaseViewModel item in RxDataEntryTaskItems)
            {
                // Each patient appears once, no matter how many items refer to it. Items without a
                // patient add nobody.
                if (item.PatientUniqueId != null && !WorkOrderPatients.Any(p => p.WorkOrderPatient.Patient?.UniqueId == item.PatientUniqueId))
                {
                    var workOrderPatient = new WorkOrderPatientDataContract()
                    {
                        Patient = new DataContractBase(item.PatientUniqueId.Value),
                        PatientLastName = item.PatientLastName,
                        PatientFirstName = item.PatientFirstName
                    };

                    WorkOrderPatients.Add(new WorkOrderPatientViewModel(workOrderPatient));
                }
            }

            // Remove patients of removed Rx Data Entry task items.
            for (int i = WorkOrderPatients.Count - 1; i >= 0; --i)
            {
                // Entries without a patient, and patients with no remaining item, are removed.
                // Walking backwards keeps RemoveAt indexes valid.
                if (WorkOrderPatients[i].WorkOrderPatient?.Patient == null || !RxDataEntryTaskItems.Any(rx => rx.PatientUniqueId == WorkOrderPatients[i].WorkOrderPatient.Patient.UniqueId))
                {
                    WorkOrderPatients.RemoveAt(i);
                }
            }

            RaisePropertyChanged(() => IsPharmacistConsultationSectionVisible);
        }

        /// <summary>
        /// Called to update the value of the work order due date based on the current <see cref="DeliveryRouteType"/> and the application configuration.
        /// </summary>
        /// <returns>The calculated due date.</returns>
        private DateTime? CalculateDueDate()
        {
            PharmacyLinkDueDateConfigurationDataContract pickupDueDateConfiguration = ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkDueDateConfigurationDataContract>(ConfigurationProperty.DeliveryDatePickup);
            PharmacyLinkDueDateConfigurationDataContract deliveryDueDateConfiguration = ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkDueDateConfigurationDataContract>(ConfigurationProperty.DeliveryDateDelivery);
            PharmacyLinkDueDateConfigurationDataContract walkInDueDateConfiguration = ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkDueDateConfigurationDataContract>(ConfigurationProperty.DeliveryDateWalkIn);
            StoreHoursOfOperationDataContract pharmacyLinkDefinitionOfOpeningHours = ViewModelFactory.ApplicationContext.GetConfiguration<StoreHoursOfOperationDataContract>(ConfigurationProperty.PharmacyLinkDefinitionOfOpeningHours);
            int pharmacyLinkDeferItemsDueWithinXMinsOfClosing = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.PharmacyLinkDeferItemsDueWithinXMinsOfClosing);
            return WorkOrderDataHelper.CalculateDueDate(SelectedDeliveryType, pickupDueDateConfiguration, deliveryDueDateConfiguration, walkInDueDateConfiguration, pharmacyLinkDefinitionOfOpeningHours, pharmacyLinkDeferItemsDueWithinXMinsOfClosing);
        }

        /// <summary>
        /// Selects the default payment type.
        /// </summary>
        private void SelectDefaultPaymentType()
        {
            // The stored mode is used if the current responsible still supports it. Otherwise the
            // first supported mode is used. With no supported mode, the current selection is left
            // as it is.
            EnumViewModel<ARPrePayMode> paymentTypeSorceType = PaymentTypeList.FirstOrDefault(pt => pt.Value == _workOrder?.PrePayMode);
            if (paymentTypeSorceType != null)
            {
                SelectedPaymentType = paymentTypeSorceType.Value;
            }
            else
            {
                var paymentTypeFirstItem = PaymentTypeList.FirstOrDefault();
                if (paymentTypeFirstItem != null)
                {
                    SelectedPaymentType = paymentTypeFirstItem.Value;
                }
            }
        }

        /// <summary>
        /// Gets the work order responsible type and unique identifier.
        /// </summary>
        /// <param name="workOrderResponsible">The work order responsible to fetch.</param>
        /// <param name="workOrderResponsibleType">The work order responsible type.</param>
        /// <param name="workOrderResponsibleUniqueId">The work order responsible unique identifier.</param>
        /// <returns>Value indicated whether the operation succeeded.</returns>
        private bool GetWorkOrderResponsibleTypeAndUniqueId(WorkOrderResponsibleViewModel workOrderResponsible, out WorkOrderResponsibleType workOrderResponsibleType, out Guid workOrderResponsibleUniqueId)
        {
            if (workOrderResponsible != null && workOrderResponsible.PharmacyLinkUserAccountUniqueId != null)
            {
                workOrderResponsibleType = WorkOrderResponsibleType.PharmacyLinkUserAccount;
                workOrderResponsibleUniqueId = workOrderResponsible.PharmacyLinkUserAccountUniqueId.Value;
                return true;
            }

            if (workOrderResponsible != null && workOrderResponsible.Patient?.UniqueId != null)
            {
                workOrderResponsibleType = WorkOrderResponsibleType.Patient;
                workOrderResponsibleUniqueId = workOrderResponsible.Patient.UniqueId;
                return true;
            }

            // On failure the out values are Patient and Guid.Empty, and both callers stop without
            // using them.
            workOrderResponsibleType = WorkOrderResponsibleType.Patient;
            workOrderResponsibleUniqueId = Guid.Empty;
            return false;
        }

        /// <summary>
        /// Checks whether the work order contains incompatible Rx Data Entry task items.
        /// </summary>
        /// <param name="oldWorkOrderResponsible">The old work order responsible.</param>
        /// <param name="newWorkOrderResponsible">The new work order responsible.</param>
        private void CheckIncompatibleRxDataEntryTaskItems(WorkOrderResponsibleViewModel oldWorkOrderResponsible, WorkOrderResponsibleViewModel newWorkOrderResponsible)
        {
            // With no items there is nothing to conflict, so the responsible changes without a
            // server call.
            if (RxDataEntryTaskItems == null || !RxDataEntryTaskItems.Any())
            {
                return;
            }

            WorkOrderResponsibleType workOrderResponsibleType;
            Guid workOrderResponsibleUniqueId;
            // A new responsible that has neither an account id nor a patient id is accepted
            // without checking.
            if (!GetWorkOrderResponsibleTypeAndUniqueId(newWorkOrderResponsible, out workOrderResponsibleType, out workOrderResponsibleUniqueId))
            {
                return;
            }

            // While this flag is true, adding, editing and deleting items is blocked and IsValid
            // returns false, until the callback clears it.
            IsCheckingIncompatibleRxDataEntryTaskItems = true;

            var getRxDataEntryTaskItemEditorInformationRequest = new GetRxDataEntryTaskItemEditorInformationRequestDataContract()
            {
                WorkOrderResponsibleType = workOrderResponsibleType,
                WorkOrderResponsibleUniqueId = workOrderResponsibleUniqueId
            };

            PharmacyLinkController.GetRxDataEntryTaskItemEditorInformation(getRxDataEntryTaskItemEditorInformationRequest, (rxDataEntryTaskItemEditorInformation) => GetRxDataEntryTaskItemEditorInformationCallback(rxDataEntryTaskItemEditorInformation, oldWorkOrderResponsible));
        }

        /// <summary>
        /// Called when the <see cref="PharmacyLinkController.GetRxDataEntryTaskItemEditorInformation"/> method has returned a response.
        /// </summary>
        /// <param name="rxDataEntryTaskItemEditorInformation">The Rx Data Entry task item editor related information.</param>
        /// <param name="oldWorkOrderResponsible">The old work order responsible.</param>
        private void GetRxDataEntryTaskItemEditorInformationCallback(RxDataEntryTaskItemEditorInformationDataContract rxDataEntryTaskItemEditorInformation, WorkOrderResponsibleViewModel oldWorkOrderResponsible)
        {
            //
            // Validate Rx Data Entry task item incompatible patients.
            //
            if (rxDataEntryTaskItemEditorInformation?.Patients != null && RxDataEntryTaskItems != null)
            {
                List<Guid> patientUniqueIds = rxDataEntryTaskItemEditorInformation.Patients.Select(i => i.UniqueId).ToList();
                // Items with no patient id never count as incompatible. Only items whose patient
                // is missing from the new responsible's patients do.
                bool foundIncompatiblePatientInRxDataEntryTaskItems = RxDataEntryTaskItems.Any(ti => ti.PatientUniqueId.HasValue && !patientUniqueIds.Contains(ti.PatientUniqueId.Value));
                if (foundIncompatiblePatientInRxDataEntryTaskItems)
                {
                    ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventShowMessage()
                    {
                        Show = true,
                        SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                        AdditionalData = new ShowMessageAdditionalData()
                        {
                            Title = WorkOrderEditorControlViewModel_Resources.IncompatibleRxDataEntryTaskItemsTitle,
                            Content = WorkOrderEditorControlViewModel_Resources.IncompatibleRxDataEntryTaskItemsContent,
                            YesCommandVisible = true,
                            NoCommandVisible = true
                        },
                        ResponseCallback = response =>
                        {
                            // A null response, or one with neither Yes nor No, leaves the new
                            // responsible and its items as they are.
                            if (response?.YesCommandSelected == true)
                            {
                                // Walks backwards so RemoveAt does not shift indexes that have not
                                // been visited yet.
                                for (int i = RxDataEntryTaskItems.Count - 1; i >= 0 ; --i)
                                {
                                    if (RxDataEntryTaskItems[i].PatientUniqueId != null && !patientUniqueIds.Contains(RxDataEntryTaskItems[i].PatientUniqueId.Value))
                                    {
                                        RxDataEntryTaskItems.RemoveAt(i);
                                    }

                                    RefreshWorkOrderPatients();
                                }

                            }
                            else if (response?.NoCommandSelected == true)
                            {
                                // Putting the old responsible back goes through the setter again.
                                // Because both values are non-null and different, the
                                // compatibility check runs once more, against the old responsible.
                                SelectedWorkOrderResponsible = oldWorkOrderResponsible;
                            }
                        }
                    };

                    EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
                }
            }

            // Cleared once the popup is published, not when the user answers. Only the popup
            // itself holds back further edits while the question is open.
            IsCheckingIncompatibleRxDataEntryTaskItems = false;
        }
        #endregion // Private methods
    }
}
