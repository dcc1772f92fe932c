/*
 * Presents a receipt notification in the workflow UI. The constructor copies the patient id,
 * prescription service id and amount from the data contract. The amount feeds a localized message.
 * Two commands open the detail and pass a print or cancel action to the inherited
 * ManageNotification.
 */
using Pharmacy.DataContract;
using Pharmacy.DataContract.Workflow;
using System;
using System.Globalization;
using System.Windows.Input;
using Infrastructure.DataContract.Security;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.Presentation.ViewModel
{
    public class ReceiptNotificationViewModel : NotificationBaseViewModel
    {
        private decimal _receiptAmount;

        public ReceiptNotificationViewModel(WorkflowReceiptNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            // The base constructor has already received the notification by this point, so this
            // check guards only the reads below.
            if (notification == null)
                throw new ArgumentNullException("notification");

            PatientUniqueId = notification.PatientUniqueId;
            PrescriptionServiceUniqueId = notification.PrescriptionServiceUniqueId;
            // Assigned through the property so that listeners to ReceiptMessage are notified.
            ReceiptAmount = notification.ReceiptAmount;
        }

        public override int Rank
        {
            get { return 26; }
        }

        public decimal ReceiptAmount
        {
            get
            {
                return _receiptAmount;
            }
            set
            {
                this._receiptAmount = value;
                // ReceiptMessage is computed from the amount, so its change is raised here; no
                // change is raised for ReceiptAmount itself.
                RaisePropertyChanged(() => this.ReceiptMessage);
            }
        }

        public string ReceiptStatus
        {
            get { return Resources.ReceiptNotificationViewModel.Status; }
        }

        public string ReceiptMessage
        {
            // Rounding is to even by default and "F" follows the current culture, so 12.345
            // becomes "12.34" with a "$" suffix.
            get { return string.Concat(Resources.ReceiptNotificationViewModel.Message, decimal.Round(this.ReceiptAmount, 2).ToString("F"), "$"); }
        }

        public Guid PrescriptionServiceUniqueId
        {
            get;
            set;
        }

        public ICommand PrintReceiptCommand
        {
            get
            {
                // Each read of the property builds a new command instance.
                return new DelegateCommand<object>(o =>
                {
                    IsDetailOpen = true;
                    this.ManageNotification(WorkflowNotificationAction.PrintReceipt, null, null);
                });
            }
        }

        public ICommand CancelReceiptCommand
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    IsDetailOpen = true;
                    this.ManageNotification(WorkflowNotificationAction.CancelReceipt, null, null);
                });
            }
        }

        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            // Both values are read from resources, so they are raised again to make bindings pick
            // up the new language.
            RaisePropertyChanged(() => this.ReceiptStatus);
            RaisePropertyChanged(() => this.ReceiptMessage);
        }

        protected override string GetNotificationGroupingKey()
        {
            // Grouping is by localized text, so the key changes with the language.
            return ReceiptStatus;
        }

    }
}
