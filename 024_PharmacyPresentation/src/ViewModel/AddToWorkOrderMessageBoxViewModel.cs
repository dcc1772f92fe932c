/*
 * Runs a workflow message box that asks the user to pick a work order for a patient and also
 * offers to create a new one. The constructor reads the patient, the default work order and the
 * pre-authorized refill from a WorkOrderWorkflowMessage, and it subscribes to
 * AddWorkOrderToWorkOrderMessageBoxEvent. When a work order is created, it is applied as the
 * chosen option and the event is published. Each subscribed box whose patient has the same
 * UniqueId then adds the order to its buttons and to matching pending workflow notifications.
 * Every button press goes to the supplied action delegate and then to PostExecutionCallBack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.ViewModel
{
    public class AddToWorkOrderMessageBoxViewModel : UIMessageBoxViewModel
    {
        #region Fields

        private readonly IWorkflowDataContext _workflowDataContext;
        /// <summary>
        /// Receives this view model, the pressed button and its action id. ActionOnButtonPressed
        /// invokes it before PostExecutionCallBack.
        /// </summary>
        private readonly Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> _actions;
        public PatientDataContract Patient;
        
        /// <summary>
        /// Stays null unless the workflow message supplied it or CreateNewWorkOrderCommandExecute
        /// built it from PreAuthorizedRefillForWorkOrderCreation. It is passed to the create dialog
        /// as its defaults.
        /// </summary>
        public WorkOrderDataContract WorkOrderWithDefaultValues;
        public PreAuthorizedRefillDataContract PreAuthorizedRefillForWorkOrderCreation;
        /// <summary>
        /// Selects the "selected work order closed" variants of the title in MessageText.
        /// </summary>
        private bool _isSelectedWorkOrderClosed;

        #endregion

        #region Constructors

        /// <summary>
        /// The base receives empty localized title and text because MessageText is computed here.
        /// If the message is not a WorkOrderWorkflowMessage, Patient and both default-value fields
        /// stay null, and with a null Patient both the event handler and the create command do
        /// nothing.
        /// </summary>
        public AddToWorkOrderMessageBoxViewModel(
            IEnumerable<WorkflowMessageBoxButtonDataContract> buttons,
            WorkflowMessage workflowMessage,
            IWorkflowDataContext workflowDataContext,
            Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> actions)
            : base(workflowMessage.MessageId, buttons, new SoftwareLanguageDictionary(string.Empty, string.Empty),
            new SoftwareLanguageDictionary(string.Empty, string.Empty), workflowMessage, null, null)
        {
            CreateNewWorkOrderButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.AddToWorkOrderMessageBoxViewModel.ResourceManager, nameof(Resources.AddToWorkOrderMessageBoxViewModel.ButtonCreateNewWorkOrder));
            CreateNewWorkOrderAllButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.AddToWorkOrderMessageBoxViewModel.ResourceManager, nameof(Resources.AddToWorkOrderMessageBoxViewModel.ButtonCreateNewWorkOrderAll));

            // Orders created from this box, or from another box for the same patient, come back
            // through this handler and become selectable buttons.
            EventManager.Subscribe<AddWorkOrderToWorkOrderMessageBoxEvent>(OnAddWorkOrderToWorkOrderMessageBoxEvent);

            _workflowDataContext = workflowDataContext;

            _actions = actions;

            var addWorkOrderWorkflowMessage = workflowMessage as WorkOrderWorkflowMessage;
            if (addWorkOrderWorkflowMessage != null)
            {
                Patient = addWorkOrderWorkflowMessage.Patient;
                _isSelectedWorkOrderClosed = addWorkOrderWorkflowMessage.IsSelectedWorkOrderClosed;
                
                WorkOrderWithDefaultValues = addWorkOrderWorkflowMessage.WorkOrderWithDefaultValues;
                PreAuthorizedRefillForWorkOrderCreation = addWorkOrderWorkflowMessage.PreAuthorizedRefillForWorkOrderCreation;
            }

            // The create button is always shown, even when no open work orders exist.
            IsCreateNewWorkOrderButtonVisible = true;

            CreateNewWorkOrderCommand = new DelegateCommand(() => { CreateNewWorkOrderCommandExecute(); });

            // With no existing work orders the list view starts hidden. The event handler clears
            // the flag once an order has been added.
            if (ButtonList.Count == 0)
            {
                _hideButtonListView = true;
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Ignores events for a different patient (compared by UniqueId), events without a patient,
        /// and the case where there is no data context.
        /// </summary>
        private void OnAddWorkOrderToWorkOrderMessageBoxEvent(AddWorkOrderToWorkOrderMessageBoxEvent obj)
        {
            if (Patient == null || obj == null || obj.Patient == null ||
                Patient.UniqueId != obj.Patient.UniqueId || _workflowDataContext == null)
            {
                return;
            }

            //need to find the add to workorder request workflow notification and add the new workorder to it
            foreach (var item in _workflowDataContext.GetSafeNotifications())
            {
                // Only these two request notifications carry the selectable work-order list that
                // has to grow with the new order.
                if (!(item.NotificationName == "Prescription.WorkflowMessage.AddToWorkOrderRequest" ||
                     item.NotificationName == "ProfessionalService.CreateProfessionalService.AddToWorkOrderRequest"))
                {
                    continue;
                }

                var addToWorkOrderRequest = item.NotificationObject as WorkOrderWorkflowMessage;
                // An order already present as a key is skipped, so a repeated event for the same
                // order adds it only once.
                if (addToWorkOrderRequest == null ||
                    addToWorkOrderRequest.MessageTypeListRequest.ContainsKey(obj.WorkOrder.UniqueId))
                {
                    continue;
                }

                addToWorkOrderRequest.MessageTypeListRequest.Add(obj.WorkOrder.UniqueId, new WorkflowMessageListValue
                {
                    Caption = obj.WorkOrder.DisplayTextAsStringDataContract()
                });

                //re-adding the notification so that it is marked as changed
                _workflowDataContext.RemoveNotification(item);
                _workflowDataContext.AddNotification(item);
            }

            //add the workorder to the buttons values so that it can be selected, unless it is already in the list
            if (!ButtonList.Any(i => i.Key == obj.WorkOrder.UniqueId.ToString()))
            {
                // The key is the order's UniqueId as a string, the same key ApplyOptionPressed
                // receives for a freshly created order. This lets the duplicate check above match
                // it.
                ButtonList.Add(new WorkflowMessageBoxButtonDataContract
                {
                    Key = obj.WorkOrder.UniqueId.ToString(),
                    Caption = new SoftwareLanguageDictionary(obj.WorkOrder.DisplayTextAsStringDataContract())
                });
                _hideButtonListView = false;
            }

            // Raised even when no button was added.
            RaisePropertyChanged(() => HideButtonListView);
        }

        #endregion

        #region Properties

        private SoftwareLanguageDictionary _messageText;

        public override string MessageText
        {
            get
            {
                // The text is computed on first read and then cached, so later changes to
                // ButtonList or CloseCommand do not alter it. For example, a box opened with zero
                // buttons keeps the no-open-work-order title after an order arrives through the
                // event.
                if (_messageText == null)
                {
                    // A null CloseCommand picks the plain title family, and a non-null one picks
                    // the CanSelectNoOrder family. Within each family, an empty ButtonList gives
                    // the no-open-work-order title; otherwise _isSelectedWorkOrderClosed chooses
                    // between the closed and the ordinary title.
                    if (CloseCommand == null)
                    {
                        _messageText = ButtonList.Count > 0
                            ? SoftwareLanguageDictionary.GetLocalizedMessage(Resources.AddToWorkOrderMessageBoxViewModel.ResourceManager, _isSelectedWorkOrderClosed ? nameof(Resources.AddToWorkOrderMessageBoxViewModel.SelectedWorkOrderClosedTitle) : nameof(Resources.AddToWorkOrderMessageBoxViewModel.Title))
                            : SoftwareLanguageDictionary.GetLocalizedMessage(Resources.AddToWorkOrderMessageBoxViewModel.ResourceManager, nameof(Resources.AddToWorkOrderMessageBoxViewModel.NoOpenWorkOrderTitle));
                    }
                    else
                    {
                        _messageText = ButtonList.Count > 0
                            ? SoftwareLanguageDictionary.GetLocalizedMessage(Resources.AddToWorkOrderMessageBoxViewModel.ResourceManager, _isSelectedWorkOrderClosed ? nameof(Resources.AddToWorkOrderMessageBoxViewModel.CanSelectNoOrderSelectedWorkOrderClosedTitle) : nameof(Resources.AddToWorkOrderMessageBoxViewModel.CanSelectNoOrderTitle))
                            : SoftwareLanguageDictionary.GetLocalizedMessage(Resources.AddToWorkOrderMessageBoxViewModel.ResourceManager, nameof(Resources.AddToWorkOrderMessageBoxViewModel.CanSelectNoOrderNoOpenWorkOrderTitle));
                    }
                }
                return _messageText.LocalisedString;
            }
        }

        #endregion

        #region Command handlers

        protected void CreateNewWorkOrderCommandExecute()
        {
            if (Patient != null)
            {
                // Defaults are built from the refill only when none were supplied. The refill uses
                // the patient's primary payment card, whether the online payments on-demand
                // service is active, and the configured delivery route types. The result is kept
                // in the field, so a second create reuses it.
                if (WorkOrderWithDefaultValues == null && PreAuthorizedRefillForWorkOrderCreation != null)
                {
                    WorkOrderWithDefaultValues = new WorkOrderDataContract();

                    PreAuthorizedRefillForWorkOrderCreation.FillWorkOrderInformation(WorkOrderWithDefaultValues, Patient,
                        Patient.PrimaryPaymentCard(),
                        ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.OnlinePayments),
                        ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes));
                }

                var additionalData = new WorkOrderCreateAdditionalData
                {
                    Patient = Patient,
                    IsRxDataEntrySectionVisible = false,
                    WorkOrderWithDefaultValues = WorkOrderWithDefaultValues,
                };

                // The callback receives the dialog result. A cancelled or null result leaves the
                // box untouched.
                WorkOrderHelper.ShowCreateWorkOrder(ViewModelFactory, EventManager, additionalData, true, response =>
                {
                    if (response.IsCancelled == false && response.Value != null)
                    {
                        //selecting the newly created order as the chosen option
                        ApplyOptionPressed(new WorkflowMessageBoxButtonDataContract
                        {
                            Key = response.Value.UniqueId.ToString(),
                        });

                        // Publishing after applying the option means this box's own handler also
                        // receives the event. That handler adds the new order to the matching
                        // notifications and to the button list.
                        EventManager.Publish(new AddWorkOrderToWorkOrderMessageBoxEvent
                        {
                            WorkOrder = response.Value,
                            Patient = Patient
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Records the chosen button, clears CommandIsEnabled and re-evaluates the commands, then
        /// dispatches the ApplyOption action through ActionOnButtonPressed.
        /// </summary>
        protected void ApplyOptionPressed(WorkflowMessageBoxButtonDataContract button)
        {
            _selectedItem = button;
            CommandIsEnabled = false;
            RefreshButtonState();
            ActionOnButtonPressed(button, ButtonActionId.ApplyOption);
        }
        #endregion
  
        #region Methods
        /// <summary>
        /// In addition to the base refresh, it re-evaluates ApplyOptionCommand and CloseCommand;
        /// either may be null.
        /// </summary>
        public override void RefreshButtonState()
        {
            base.RefreshButtonState();
            ApplyOptionCommand?.RaiseCanExecuteChanged();
            CloseCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The delegate runs first, then the optional post-execution callback with this instance.
        /// </summary>
        protected override void ActionOnButtonPressed(WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
        {
            _actions(this, button, buttonActionId);
            PostExecutionCallBack?.Invoke(this);
        }
        #endregion
    }
}
