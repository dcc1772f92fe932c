/*
 * Drives the popup that decides what to do with a received fax message. The user picks a patient,
 * can link the fax to that patient and to prescriptions, can mark it deferred, and can attach it
 * to an open work order. The popup opens on a show event of its own popup type, and LoadData keeps
 * the message and the response callback. Choosing a patient resets the prescription rows and the
 * work order selection. For a pharmacy-linked patient it also requests open work orders through
 * the messaging controller, and IsLoading blocks OK until the callback returns. OK sends a
 * MessageStartCreateRxDataContract to the callback, then closes and resets the popup; closing any
 * other way sends a cancelled response.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Enum;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class MessagesApplyActionOnFaxViewModel : SearchPatientViewModel, IMessagesApplyActionOnFaxViewModel, IOpenWorkOrderSelectViewModelParent
    {
        #region Fields

        /// <summary>
        /// Message received with the opening event; it is returned unchanged in the response.
        /// </summary>
        private MessageAbstract _message;
        /// <summary>
        /// Set by LoadData and nulled in ClosePopup, so after ExecuteOk or RaiseClosingEvent has
        /// invoked it, nothing more is sent until the next opening.
        /// </summary>
        private Action<SmartPopupResponse<MessageStartCreateRxDataContract>> _responseCallback;
        /// <summary>
        /// Full profile from LoadPatient, or null when no patient is chosen; IsPatientLinked, the
        /// deferred restriction and the work order request all read it.
        /// </summary>
        private PatientDataContract _patient;
        /// <summary>
        /// Task item returned by the work-order item popup; it is cleared whenever the patient or
        /// the selected work order changes.
        /// </summary>
        private TaskItemDataContract _selectedTaskItem;

        private readonly Lazy<IMessagingController> _messagingController;
        /// <summary>
        /// The work order selector is built with this instance as its "parent", which lets it
        /// report selection changes through OnSelectedOpenWorkOrderChanged.
        /// </summary>
        private readonly Lazy<IOpenWorkOrderSelectViewModel> _openWorkOrderSelectViewModel;

        private bool _linkToPatient;

        private bool _linkToRx;

        private ObservableCollection<LinkRxItemViewModel> _linkRxItems;

        private bool _isLoading;

        private MessagesFaxContent _selectedMessagesFaxContent;

        private bool _isDeferred;

        private bool _processNow;

        private bool _includeInWorkOrder;

        #endregion

        #region Constructor

        public MessagesApplyActionOnFaxViewModel(
            Func<IPatientSearchAutoCompleteBoxViewModel> searchViewModel,
            Func<IMessagingController> messagingController)
            : base(searchViewModel)
        {
            _messagingController = new Lazy<IMessagingController>(messagingController);
            _openWorkOrderSelectViewModel = GetViewModelFactory<IOpenWorkOrderSelectViewModel>(true, new ParameterOverride("parent", this));

            LinkRxItems = new ObservableCollection<LinkRxItemViewModel>();

            // Only show events for this popup type load data; the "as" cast gives null for any
            // other event class, and LoadData ignores null.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.MessagesApplyActionOnFax)
                {
                    LoadData(e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<MessageAbstract, MessageStartCreateRxDataContract>);
                }
            });
        }

        #endregion

        #region IProcessingModalSmartPopupViewModel Members

        public override string Title
        {
            get
            {
                return string.Empty;
            }
        }

        public override string OkButtonContent
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        protected override void ResetViewModel()
        {
            base.ResetViewModel();

            _message = null;
            _responseCallback = null;

            _patient = null;
            _selectedTaskItem = null;

            IncludeInWorkOrder = false;

            LinkToPatient = false;
            LinkToRx = false;
            SelectedMessagesFaxContent = MessagesFaxContent.NewRx;

            OpenWorkOrderSelectViewModel.ClearData();

            LinkRxItems.Clear();
            RaisePropertyChanged(() => LinkRxItems);

            if (IsRestrictedToDeferredPrescription())
            {
                IsDeferred = true;
            }
            else
            {
                IsDeferred = false;
            }

            ProcessNow = false;
            RaisePropertyChanged(() => IsPatientLinked);

            IsLoading = false;
        }

        /// <summary>
        /// OK also needs the base checks and no work-order fetch in progress. When linking to the
        /// patient with LinkToRx on, at least one row must hold a prescription. Without a patient
        /// link, IncludeInWorkOrder requires a selected work order. Example: LinkToPatient and
        /// LinkToRx on with all rows empty gives false.
        /// </summary>
        protected override bool CanExecuteOk
        {
            get
            {
                var canOK = base.CanExecuteOk && !IsLoading;

                if (canOK)
                {
                    if (LinkToPatient)
                    {
                        canOK = !LinkToRx || (LinkToRx && LinkRxItems.Any(i => !i.IsEmpty()));
                    }
                    else
                    {
                        canOK = !IncludeInWorkOrder || (IncludeInWorkOrder && OpenWorkOrderSelectViewModel.SelectedOpenWorkOrderDataContract != null);
                    }
                }

                return canOK;
            }
        }

        /// <summary>
        /// Prescriptions are sent only when both links are on and rows exist. ProcessNow is false
        /// only when IncludeInWorkOrder is on, the patient is pharmacy-linked and the ProcessNow
        /// box is off; every other combination sends true.
        /// </summary>
        protected override void ExecuteOk()
        {
            var response = new MessageStartCreateRxDataContract()
            {
                Message = _message,
                PatientUniqueId = PatientSearchResult.UniqueId,
                PatientName = PatientSearchResult.FullName(),
                LinkToPatient = LinkToPatient,
                LinkRxItems = LinkToPatient && LinkToRx && LinkRxItems?.Count > 0 ? LinkRxItems.Where(rx => rx != null).Select(rx => rx.SelectedPrescription).ToList() : null,
                MessagesFaxContent = SelectedMessagesFaxContent,
                IsDeferred = IsDeferred,
                IncludeInWorkOrder = IncludeInWorkOrder,
                ProcessNow = !IncludeInWorkOrder || ProcessNow || !IsPatientLinked
            };

            // Attaches the selected work order together with the chosen task item, which stays
            // null if the item popup was cancelled or returned no valid item.
            if (OpenWorkOrderSelectViewModel.SelectedOpenWorkOrderDataContract != null)
            {
                response.WorkOrder = OpenWorkOrderSelectViewModel.SelectedOpenWorkOrderDataContract;
                response.TaskItem = _selectedTaskItem;
            }

            // A deferred-only patient overrides whatever IsDeferred the user left.
            if (IsRestrictedToDeferredPrescription())
            {
                response.IsDeferred = true;
            }

            _responseCallback?.Invoke(response);

            // ClosePopup runs first so the pending work-order request is cancelled and the
            // callback dropped before ResetViewModel clears the state for the next opening.
            ClosePopup();

            ResetViewModel();
        }

        /// <summary>
        /// Dismissing the popup answers with a cancelled response instead of data.
        /// </summary>
        protected override void RaiseClosingEvent()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<MessageStartCreateRxDataContract>());

            ClosePopup();
        }

        /// <summary>
        /// With no patient there is no restriction. Otherwise the patient profile decides, given
        /// whether the option that only authorizes deferred prescriptions is active.
        /// </summary>
        private bool IsRestrictedToDeferredPrescription()
        {
            if (_patient == null)
            {
                return false;
            }

            return _patient.IsRestrictedToDeferredPrescription(ViewModelFactory.ApplicationContext.HasPatientPortalOptionActive(Infrastructure.DataContract.Enum.PharmacyLinkEnablingOptionsSystem.AuthorizeOnlyCreationOfDeferredPrescription));
        }

        /// <summary>
        /// Cancels any outstanding open-work-order request and hides this popup by publishing a
        /// Show = false event of the same type.
        /// </summary>
        private void ClosePopup()
        {
            MessagingController.CancelGetOpenWorkOrders();

            var smartPopupArgs = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.MessagesApplyActionOnFax
            };

            EventManager.Publish(smartPopupArgs);

            _responseCallback = null;
        }

        /// <summary>
        /// Reloads the full profile for the chosen search result; LoadPatient then assigns
        /// PatientSearchResult again.
        /// </summary>
        protected override void ValidatePatient()
        {
            LoadPatient(PatientSearchResult.UniqueId);
        }

        protected override PatientSearchResultDataContract PatientSearchResult
        {
            get
            {
                return base.PatientSearchResult;
            }

            // A non-null value keeps _patient as is, which is why LoadPatient fills _patient
            // before assigning here: IsPatientLinked and the work-order request then read the new
            // profile.
            set
            {
                base.PatientSearchResult = value;

                if (value == null)
                {
                    _patient = null;
                }

                OpenWorkOrderSelectViewModel.ClearData();

                LinkRxItems.Clear();

                if (value != null)
                {
                    // Seeds one blank prescription row scoped to this patient;
                    // LinkRxItemsRaisePropertyChanged appends later rows.
                    var rxNumberSearchViewModel = GetViewModelFactory<IRxNumberSearchAutoCompleteViewModel>().Value;
                    rxNumberSearchViewModel.PatientUniqueId = PatientSearchResult.UniqueId;
                    LinkRxItems.Add(new LinkRxItemViewModel(rxNumberSearchViewModel, LinkRxItemsRaisePropertyChanged));
                    RaisePropertyChanged(() => LinkRxItems);
                }

                _selectedTaskItem = null;

                // Open work orders are fetched only for pharmacy-linked patients, and the user
                // account ids exclude expired links.
                if (value != null && IsPatientLinked)
                {
                    var getOpenWorkOrdersRequestDataContract = new GetOpenWorkOrdersRequestDataContract
                    {
                        UserAccountGuids = _patient?.PharmacyLinkProfiles.GetUserAccountGuids(removeExpiredLink: true),
                        PatientUniqueId = PatientSearchResult.UniqueId
                    };

                    // OK stays disabled until GetOpenWorkOrdersCallback clears this flag.
                    IsLoading = true;

                    MessagingController.GetOpenWorkOrders(getOpenWorkOrdersRequestDataContract, GetOpenWorkOrdersCallback);
                }

                RaisePropertyChanged(() => IsPatientLinked);
            }
        }

        private void LoadData(ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<MessageAbstract, MessageStartCreateRxDataContract> showShellRibbonMenuSmartPopupEventWithDataAndResponseCallback)
        {
            if (showShellRibbonMenuSmartPopupEventWithDataAndResponseCallback == null)
            {
                return;
            }

            _message = showShellRibbonMenuSmartPopupEventWithDataAndResponseCallback.AdditionalData;
            _responseCallback = showShellRibbonMenuSmartPopupEventWithDataAndResponseCallback.ResponseCallback;

            // An empty id means the message has no patient, so the user must pick one through the
            // search.
            if (_message != null && _message.PatientUniqueId != Guid.Empty)
            {
                LoadPatient(_message.PatientUniqueId);
            }
        }

        private void LoadPatient(Guid patientUniqueId)
        {
            // Only the demographic and pharmacy-link sections are requested, which is what the
            // search result conversion and the link checks here use.
            _patient = MessagingController.GetFullProfile(new PatientGetFullProfileRequest()
            {
                UniqueId = patientUniqueId,
                SectionToLoad =
                    LoadProfileSection.Demographic |
                    LoadProfileSection.PatientPharmacyLinks
            });

            PatientSearchResult = _patient.ToPatientSearchResultDataContract();

            // Overwrites any earlier choice: true for a deferred-only patient, false otherwise.
            IsDeferred = IsRestrictedToDeferredPrescription();

            RaisePropertyChanged(() => IsDeferredCheckBoxEnabled);
        }

        private void GetOpenWorkOrdersCallback(List<WorkOrderDataContract> workOrders)
        {
            // Hands the patient and the fetched work orders to the selector, then re-enables OK.
            OpenWorkOrderSelectViewModel.LoadData(_patient, workOrders, null, true);

            IsLoading = false;
        }

        public bool LinkToPatient
        {
            get
            {
                return _linkToPatient;
            }

            set
            {
                _linkToPatient = value;

                // if linked to patient is true then set is deferred to false.
                if (_linkToPatient)
                {
                    // Linking to the patient turns off deferral and work-order inclusion and
                    // clears the work order selection, so the two paths in CanExecuteOk never mix.
                    IsDeferred = false;
                    IncludeInWorkOrder = false;
                    OpenWorkOrderSelectViewModel.ClearSelection();
                }

                RaisePropertyChanged(() => LinkToPatient);
                RaisePropertyChanged(() => WarningIndicatorText);
                RaisePropertyChanged(() => IsDeferredCheckBoxEnabled);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        public bool LinkToRx
        {
            get
            {
                return _linkToRx;
            }

            set
            {
                _linkToRx = value;

                RaisePropertyChanged(() => LinkToRx);
                RaisePropertyChanged(() => WarningIndicatorText);

                OkCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableCollection<LinkRxItemViewModel> LinkRxItems
        {
            get
            {
                return _linkRxItems;
            }

            set
            {
                _linkRxItems = value;

                RaisePropertyChanged(() => LinkRxItems);
            }
        }

        /// <summary>
        /// Passed to every row as its change callback. When the last row gets a value, a new blank
        /// row is appended, so a blank row stays at the end. Example: one row with a prescription
        /// chosen gives a second, empty row.
        /// </summary>
        private void LinkRxItemsRaisePropertyChanged()
        {
            if (LinkRxItems.Count > 0 && !LinkRxItems.Last().IsEmpty() && PatientSearchResult != null)
            {
                var rxNumberSearchViewModel = GetViewModelFactory<IRxNumberSearchAutoCompleteViewModel>().Value;
                rxNumberSearchViewModel.PatientUniqueId = PatientSearchResult.UniqueId;
                LinkRxItems.Add(new LinkRxItemViewModel(rxNumberSearchViewModel, LinkRxItemsRaisePropertyChanged));
            }

            RaisePropertyChanged(() => WarningIndicatorText);
            OkCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Removes at most one row per call: the first row without a prescription, unless it is the
        /// trailing blank row. Returns true when a row was removed, so a caller can repeat until
        /// false.
        /// </summary>
        public bool RemoveEmptyLinkRxItems()
        {
            if (LinkRxItems == null || LinkRxItems.Count == 0)
            {
                return false;
            }

            LinkRxItemViewModel itemToRemove = LinkRxItems.FirstOrDefault(rx => rx.SelectedPrescription == null);
            if (itemToRemove != null && itemToRemove != LinkRxItems.LastOrDefault())
            {
                LinkRxItems.Remove(itemToRemove);
                return true;
            }

            return false;
        }

        public string WarningIndicatorText
        {
            get
            {
                // Same condition that blocks OK in CanExecuteOk: both links on and every row
                // empty.
                return LinkToPatient && LinkToRx && LinkRxItems.All(i => i.IsEmpty()) ?
                    Resources.MessagesApplyActionOnFaxViewModel.MustSelectAtLeastOneRx :
                    null;
            }
        }

        public bool IsDeferredCheckBoxEnabled
        {
            get
            {
                // Disabled while linking to the patient, which forces IsDeferred off, or for a
                // deferred-only patient, where deferral is forced on.
                return !LinkToPatient && !IsRestrictedToDeferredPrescription();
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }

            set
            {
                _isLoading = value;

                RaisePropertyChanged(() => IsLoading);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsPatientLinked
        {
            get
            {
                // Reads the field once into a local, so the null check and the link check use the
                // same profile.
                var patient = _patient;

                if (patient == null)
                {
                    return false;
                }

                return patient.IsPharmacyLink();
            }
        }

        public bool IsWorkOrderPharmacistAdditionActive
        {
            get
            {
                // Queried from the application context on every read; nothing is cached.
                return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.WorkOrderPharmacistAddition);
            }
        }

        public MessagesFaxContent SelectedMessagesFaxContent
        {
            get
            {
                return _selectedMessagesFaxContent;
            }

            set
            {
                var previousMessagesFaxContent = _selectedMessagesFaxContent;

                _selectedMessagesFaxContent = value;

                // Choosing Other forces LinkToPatient on and LinkToRx off. Leaving Other turns
                // both off, and switching between two non-Other values leaves them unchanged.
                // Example: NewRx to Other links the patient, which also clears deferral and the
                // work order.
                if (_selectedMessagesFaxContent == MessagesFaxContent.Other)
                {
                    LinkToPatient = true;
                    LinkToRx = false;
                }
                else if (previousMessagesFaxContent == MessagesFaxContent.Other)
                {
                    LinkToPatient = false;
                    LinkToRx = false;
                }

                RaisePropertyChanged(() => SelectedMessagesFaxContent);
                RaisePropertyChanged(() => IsMessagesFaxContentOther);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsMessagesFaxContentOther
        {
            get
            {
                return _selectedMessagesFaxContent == MessagesFaxContent.Other;
            }
        }

        public bool IsDeferred
        {
            get
            {
                return _isDeferred;
            }

            set
            {
                _isDeferred = value;

                RaisePropertyChanged(() => IsDeferred);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Read by ExecuteOk only when the fax goes into a work order for a pharmacy-linked
        /// patient; in every other case true is sent.
        /// </summary>
        public bool ProcessNow
        {
            get
            {
                return _processNow;
            }

            set
            {
                _processNow = value;

                RaisePropertyChanged(() => ProcessNow);
            }
        }

        public bool IncludeInWorkOrder
        {
            get
            {
                return _includeInWorkOrder;
            }

            set
            {
                _includeInWorkOrder = value;

                // Clearing the selection keeps ExecuteOk from attaching a work order the user has
                // opted out of.
                if (!_includeInWorkOrder)
                {
                    OpenWorkOrderSelectViewModel.ClearSelection();
                }

                RaisePropertyChanged(() => IncludeInWorkOrder);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        public IMessagingController MessagingController
        {
            get
            {
                return _messagingController.Value;
            }
        }

        public IOpenWorkOrderSelectViewModel OpenWorkOrderSelectViewModel
        {
            get
            {
                return _openWorkOrderSelectViewModel.Value;
            }
        }

        /// <summary>
        /// Called by the work order selector. An existing work order with non-Other content opens
        /// the item popup with a proposed task item. A new work order, a null one or Other content
        /// only clears the task item and refreshes OK.
        /// </summary>
        public void OnSelectedOpenWorkOrderChanged(WorkOrderDataContract workOrder, bool isNewWorkOrder)
        {
            _selectedTaskItem = null;

            if (workOrder != null && !isNewWorkOrder)
            {
                if (SelectedMessagesFaxContent == MessagesFaxContent.Other)
                {
                    return;
                }

                var newTaskItem = new TaskItemDataContract()
                {
                    Type = SelectedMessagesFaxContent == MessagesFaxContent.NewRx ? Pharmacy.DataContract.TaskItem.TaskItemType.FaxInboxNew : Pharmacy.DataContract.TaskItem.TaskItemType.FaxInboxTransfer,
                };

                // Deferred items are put on file, not filled now.
                newTaskItem.FillPayload(IsDeferred, fillNow: !IsDeferred);

                var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderSelectItemAdditionalData, TaskItemDataContract>();
                showShellRibbonMenuSmartPopupEvent.Show = true;
                showShellRibbonMenuSmartPopupEvent.SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderSelectItem;
                showShellRibbonMenuSmartPopupEvent.AdditionalData = new WorkOrderSelectItemAdditionalData()
                {
                    WorkOrder = workOrder,
                    NewTaskItem = newTaskItem
                };
                showShellRibbonMenuSmartPopupEvent.ResponseCallback = response =>
                {
                    // Only a non-cancelled response whose item has a non-empty id is kept.
                    // Cancelling clears the work order selection; any other response keeps the
                    // work order with no task item.
                    if (!response.IsCancelled && response.Value != null && response.Value.UniqueId != Guid.Empty)
                    {
                        _selectedTaskItem = response.Value;
                    }
                    else if (response.IsCancelled)
                    {
                        OpenWorkOrderSelectViewModel.ClearSelection();
                    }
                };

                // Published as the base event type so subscribers to
                // ShowShellRibbonMenuSmartPopupEvent receive it.
                EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEvent);
            }

            OkCommand.RaiseCanExecuteChanged();
        }
    }
}
