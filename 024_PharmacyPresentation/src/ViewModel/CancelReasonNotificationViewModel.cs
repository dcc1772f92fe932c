/*
 * Shows a cancel-reason notification and handles its two outcomes through workflow notification
 * actions. The manage command marks the detail as open, subscribes to the close event, and
 * publishes a request to show the cancel-reason editor for the current workflow type. When the
 * close event arrives, the editor's response is sent as an edit-ok action and the subscription is
 * removed. The cancel command skips the editor and sends an edit-cancel action whose response has
 * Cancel set to true.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Resources;
using System.Globalization;
using System.Windows.Input;

namespace Pharmacy.Presentation.ViewModel
{
    public class CancelReasonNotificationViewModel : NotificationBaseViewModel
    {
        public CancelReasonNotificationViewModel(WorkflowCancelReasonNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {            
        }

        #region NotificationBase

        public override int Rank
        {
            // Severity is fixed at Information, so the rank is constant.
            get { return NotificationBaseViewModel.SeverityToRank(Severity); }
        }

        public CancelReasonSeverity Severity
        {
            get { return CancelReasonSeverity.Information; }
        }

        public string Message
        {
            get
            {
                string requestStatus = RequestStatus;
                string requestMessage = RequestMessage;
                // RequestMessage is always empty, so Message always equals RequestStatus.
                if (!string.IsNullOrEmpty(requestMessage))
                {
                    requestStatus = requestStatus + System.Environment.NewLine + requestMessage;
                }
                return requestStatus;
            }
        }

        public string RequestStatus
        {
            get { return Resources.CancelReasonNotificationViewModel.CancelReason; }
        }

        public string RequestMessage
        {
            get { return ""; }
        }

        #endregion

        #region Commands

        public ICommand CancelReasonManageCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    IsDetailOpen = true;
                    // The subscription is made before the publish so that a close event raised in
                    // response to the show event is received.
                    EventManager.Subscribe<CloseCancelReasonEvent>(OnCloseCancelReasonEvent);
                    EventManager.Publish(
                        new ShowCancelReasonEvent
                        {
                            CancelReasonType = ShowCancelReasonEvent.CancelReasonTypeByWorkflowType(WorkflowType)
                        });
                });
            }
        }

        public void OnCloseCancelReasonEvent(CloseCancelReasonEvent evt)
        {
            // The editor's response is wrapped unchanged in the workflow message sent with the OK
            // action.
            ManageNotification(WorkflowNotificationAction.CancelReasonEditOk,
                new WorkflowMessage<CancelReasonResponseDataContract>
                {
                    Data = evt.CancelReasonResponse
                });
            // Unsubscribing after the notification is managed stops later close events from
            // sending the action again.
            EventManager.Unsubscribe<CloseCancelReasonEvent>(OnCloseCancelReasonEvent);
        }

        public ICommand CancelReasonCancelCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    IsDetailOpen = true;
                    ManageNotification(WorkflowNotificationAction.CancelReasonEditCancel,
                        new WorkflowMessage<CancelReasonResponseDataContract>
                        {
                            Data = new CancelReasonResponseDataContract { Cancel = true }
                        });
                });
            }
        }

        #endregion

        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);

            // The status text comes from resources, so bindings are told to read it and Message
            // again in the new culture.
            RaisePropertyChanged(() => RequestStatus);
            RaisePropertyChanged(() => Message);
        }
    }
}
