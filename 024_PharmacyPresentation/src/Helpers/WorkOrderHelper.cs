/*
 * Opens work order creation and builds the message box shown for add-to-work-order workflow
 * notifications. ShowCreateWorkOrder creates a prefilled work order directly through service
 * proxies when automatic creation is configured and requested; otherwise it publishes an event
 * asking the shell to open the creation popup. AddToWorkOrderMessageBoxViewModel keeps one message
 * box view model per notification id in a shared concurrent cache, so a repeated notification gets
 * the same instance until the view model's post-execution callback removes it. The button handler
 * writes the user's response back into the workflow data context, or passes it to the view model's
 * own notification handler when one is set.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.WPF.PrismEvent;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using ResolverOverride = Unity.Resolution.ResolverOverride;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Interface;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Helpers
{
    public static class WorkOrderHelper
    {

        /// <summary>
        /// Show create work order popup
        /// </summary>
        public static void ShowCreateWorkOrder(IViewModelFactoryService viewModelFactory, IEventManager eventManager,
                                      WorkOrderCreateAdditionalData additionalData, bool checkForAutomaticCreation, Action<SmartPopupResponse<WorkOrderDataContract>> responseCallback)
        {
            // Automatic creation applies only when the caller asks for the check and
            // AutomaticallyCreateOrder is configured true; otherwise the popup path below runs.
            if (checkForAutomaticCreation &&
                viewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.AutomaticallyCreateOrder))
            {
                var arServiceProxy = viewModelFactory.ViewModelContainer.Resolve<Infrastructure.Proxy.IPrescriptionServiceSimpleClient>();
                var request = new GetCreateWorkOrderInformationRequestDataContract
                {
                    PatientUniqueId = additionalData.Patient.UniqueId
                };

                // A null prefilled work order, or a null callback, means nothing is created here,
                // and the popup is published instead.
                var workOrder = arServiceProxy.GetCreateWorkOrderInformation(request).PrefilledWorkOrder;

                if (workOrder != null && responseCallback != null)
                {

                    var patientServiceProxy = viewModelFactory.ViewModelContainer.Resolve<Infrastructure.Proxy.IPatientServiceSimpleClient>();
                    var createWorkOrderRequest = new CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract
                    {
                        WorkOrder = workOrder
                    };

                    // The work order returned by the create call replaces the prefilled one, and
                    // the callback receives it directly without any popup.
                    workOrder = patientServiceProxy.CreateWorkOrderWithRxDataEntryTaskItems(createWorkOrderRequest);
                    responseCallback(new SmartPopupResponse<WorkOrderDataContract>(workOrder));

                    return;
                }
            }


            // The popup request carries additionalData and responseCallback unchanged for the
            // shell to use.
            eventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderCreateAdditionalData, WorkOrderDataContract>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderCreate,
                AdditionalData = additionalData,
                ResponseCallback = responseCallback
            });
        }

        /// <summary>
        /// Keyed by workflow notification id and shared by all callers for the life of the process;
        /// entries are removed by each view model's PostExecutionCallBack.
        /// </summary>
        private static ConcurrentDictionary<Guid, ViewModel.UIMessageBoxViewModel> _addToWorkOrderMessageBox
              = new ConcurrentDictionary<Guid, ViewModel.UIMessageBoxViewModel>();

        public static UIMessageBoxViewModel AddToWorkOrderMessageBoxViewModel(
            IViewModelFactoryService viewModelFactory,
            IWorkflowDataContext currentContext,
            IWorkflowDataContext workflowDataContext,
            string requestName,
            WorkflowNotification workflowNotification)
        {
            // A notification that is already shown returns its existing view model, so the same
            // notification does not build a second message box.
            if (_addToWorkOrderMessageBox.ContainsKey(workflowNotification.NotificationId))
            {
                return _addToWorkOrderMessageBox[workflowNotification.NotificationId];
            }

            var workflowMessage =
                workflowDataContext.GetNotificationObjectOrRequestData(requestName,
                    workflowNotification) as WorkOrderWorkflowMessage;

            // Builds one button per entry in the message's request list, captioned from its value
            // and keyed by the entry key as text; if the data is not a WorkOrderWorkflowMessage,
            // buttons stays null.
            var buttons = workflowMessage?.MessageTypeListRequest.Select(request => new WorkflowMessageBoxButtonDataContract
            {
                Key = request.Key.ToString(),
                Caption = new SoftwareLanguageDictionary(request.Value.Caption)
            }).ToList();


            Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, MessageBoxViewModelBase.ButtonActionId> buttonClickCommand = (
                sender, button, buttonActionId) =>
            {
               var workflowMessageResponse = sender.GetResponseWorkflowMessage(workflowMessage, button, buttonActionId, string.Empty);
               // Without a ManageNotification handler, the response is stored as request data. If
               // the notification's context is the active one, the data is set through the active
               // workflow context; otherwise it is set on the notification's own context.
               if (sender.ManageNotification == null)
               {
                   workflowDataContext.TryAddRequestData(requestName, workflowMessageResponse);

                   if (currentContext != null && currentContext.Key == workflowDataContext.Key)
                   {
                       viewModelFactory.ApplicationContext.ActiveWorkflowContext.SetData(requestName, workflowMessageResponse);
                   }
                   else
                   {
                       workflowDataContext.SetData(requestName);
                   }
               }
               else
               {
                   sender.ManageNotification(workflowMessageResponse);
               }
            };

            var vm = viewModelFactory.ViewModelContainer.Resolve<AddToWorkOrderMessageBoxViewModel>(new ResolverOverride[]
            {
                new DependencyOverride<IEnumerable<WorkflowMessageBoxButtonDataContract>>(buttons),
                new DependencyOverride<IWorkflowDataContext>(workflowDataContext),
                new DependencyOverride<WorkflowMessage>(workflowMessage),
                new DependencyOverride<Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, MessageBoxViewModelBase.ButtonActionId>>(buttonClickCommand)
            });
            
            // TryAdd keeps any entry another caller stored in the meantime, while this call still
            // returns its own new view model.
            _addToWorkOrderMessageBox.TryAdd(workflowNotification.NotificationId, vm);

            // Apply maps to Yes and every other action to No. The chosen button key is parsed with
            // new Guid, so keys must be Guid text; with no button, the list response and input
            // text are null.
            vm.GetResponseWorkflowMessage = (workflowMsg, button, buttonActionId, inputMessageText) =>
            {
                return new WorkflowMessage()
                {
                    MessageTypeResponse = buttonActionId == MessageBoxViewModelBase.ButtonActionId.Apply ? WorkflowMessageTypeResponse.Yes : WorkflowMessageTypeResponse.No,
                    MessageTypeListResponse = button == null ? null : new List<Guid>()
                        {
                            new Guid(button.Key)
                        },
                    InputMessageText = button?.Key
                };
            };

            // Removing the entry after execution lets a later notification with the same id build
            // a fresh message box.
            vm.PostExecutionCallBack += (model) =>
            {
                if (_addToWorkOrderMessageBox.ContainsKey(workflowNotification.NotificationId))
                {
                    UIMessageBoxViewModel messageBoxVm;
                    _addToWorkOrderMessageBox.TryRemove(workflowNotification.NotificationId, out messageBoxVm);
                }
            };

            return vm;
        }
    }
}
