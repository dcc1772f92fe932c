/*
 * Shows a workflow notification asking for the AAC price of a product pack, and lets the user open
 * the request window and settle the notification. The base notification is cast to the AAC
 * contract, which supplies the pack and Rx data used in every text. RequestAACPriceCommand
 * subscribes to the close event before it publishes the show event, so the reply is caught.
 * OnCloseRequestAACPrice then turns the accepted flag into Closed or Cancel and unsubscribes.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.ViewModel
{
    public class RequestAACPriceNotificationViewModel : NotificationBaseViewModel
    {
        #region Constructor

        public RequestAACPriceNotificationViewModel(WorkflowRequestAACPriceNotificationDataContract notification,
            IModuleWorkflowProxy moduleWorkflowProxy,
            IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {

        }

        #endregion Constructor

        #region Properties

        public override int Rank
        {
            get
            {
                return 1;
            }
        }

        public override string GroupName
        {
            get
            {
                // The group key is the notification type followed by the pack id in "N" format (32
                // hex digits, no hyphens). Notifications of the same type for the same pack
                // therefore fall into one group.
                return Type + AACPriceNotification.ProductPack.UniqueId.ToString("N");
            }
        }

        public string Detail
        {
            get
            {
                // The arguments fill the resource's Message format in this order: Rx number, pack
                // name, strength, form. The placeholders in each language's resource must follow
                // that order.
                return string.Format(Pharmacy.Presentation.ViewModel.Resources.RequestAACPriceNotificationViewModel.Message,
                    AACPriceNotification.RxNumber,
                    AACPriceNotification.ProductPack.Name,
                    AACPriceNotification.ProductPack.Strength,
                    AACPriceNotification.ProductPack.Form);
            }
        }

        public string ContextualDetail
        {
            get
            {
                // A non-compound item in the AutomaticCommit or PrimaryCheckUp workflow gets no
                // contextual detail (null). Compounds and every other workflow get the full Detail
                // text.
                if (!this.AACPriceNotification.IsCompound)
                {
                    if (this.Notification.WorkflowType == WorkflowType.AutomaticCommit ||
                    this.Notification.WorkflowType == WorkflowType.PrimaryCheckUp)
                    {
                        return null;
                    }
                }

                return Detail;
            }
        }

        public string Message
        {
            get
            {
                // The group header format takes five arguments: name, strength, form, quantity and
                // quantity pack unit.
                return string.Format(Pharmacy.Presentation.ViewModel.Resources.RequestAACPriceNotificationViewModel.GroupHeader,
                    AACPriceNotification.ProductPack.Name,
                    AACPriceNotification.ProductPack.Strength,
                    AACPriceNotification.ProductPack.Form,
                    AACPriceNotification.ProductPack.Quantity,
                    AACPriceNotification.ProductPack.QuantityPackUnit);
            }
        }

        public string RxNumber
        {
            get
            {
                // Concatenating with an empty string gives a string form of RxNumber that is never
                // null.
                return AACPriceNotification.RxNumber + "";
            }
        }

        public WorkflowRequestAACPriceNotificationDataContract AACPriceNotification
        {
            get
            {
                // The constructor hands the AAC contract to the base class, and the stored
                // notification is cast back to that type here.
                return (WorkflowRequestAACPriceNotificationDataContract)this.Notification;
            }
        }

        #endregion Properties

        #region Handlers

        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            // Message is built from a culture-specific resource format, so it is raised again to
            // show the new language.
            RaisePropertyChanged(() => Message);
        }

        #endregion Handlers

        #region Commands

        public ICommand RequestAACPriceCommand
        {
            get
            {
                // Each read of this property builds a new command.
                return new DelegateCommand<object>((o) =>
                {
                    // The subscription has to exist before the show event is published, so that
                    // the close event raised by the request window reaches this instance.
                    EventManager.Subscribe<CloseRequestAACPriceEvent>(OnCloseRequestAACPrice);
                    EventManager.Publish(new ShowRequestAACPriceEvent { ProductPack = AACPriceNotification.ProductPack });
                });
            }
        }

        public void OnCloseRequestAACPrice(CloseRequestAACPriceEvent e)
        {
            // Accepted becomes Closed and anything else becomes Cancel. No extra data is passed
            // with the action.
            this.ManageNotification(e.Accepted ? WorkflowNotificationAction.Closed : WorkflowNotificationAction.Cancel, null);
            // Unsubscribing after one reply stops this notification from reacting to close events
            // of later requests.
            EventManager.Unsubscribe<CloseRequestAACPriceEvent>(OnCloseRequestAACPrice);
        }

        #endregion Commands
    }
}
