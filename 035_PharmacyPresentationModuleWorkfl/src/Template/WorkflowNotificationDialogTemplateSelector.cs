/*
 * Chooses the template for a single workflow notification shown in a dialog. The item is tested
 * against each notification view model type in a fixed order, and a match returns the one template
 * property tied to that type. There is no fallback property, so an unset template gives null for
 * its type. A null item, or an item of a type not listed, also gets null, and WPF then receives no
 * template from this selector. The container argument plays no part in the choice.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Workflow.Template {
    public class WorkflowNotificationDialogTemplateSelector : DataTemplateSelector {

        /// <summary>
        /// SelectTemplate returns each template property below exactly as it was set. Leaving one
        /// unset therefore means notifications of its matching view model type get a null template.
        /// </summary>
        public DataTemplate FaultNotificationTemplate {
            get; set;
        }

        public DataTemplate ErrorNotificationTemplate {
            get; set;
        }

        /// <summary>
        /// This template is selected for AlertDURVigilanceViewModel items, not for a type named
        /// after the property.
        /// </summary>
        public DataTemplate VigilanceNotificationTemplate {
            get; set;
        }

        public DataTemplate ClaimNotificationTemplate {
            get; set;
        }

        public DataTemplate CommunicationNotificationTemplate {
            get; set;
        }

        public DataTemplate ValidationNotificationTemplate {
            get; set;
        }

        public DataTemplate DisNotificationTemplate {
            get; set;
        }

        public DataTemplate DisSyncNotificationTemplate {
            get; set;
        }

        public DataTemplate RequestDataNotificationTemplate {
            get; set;
        }

        public DataTemplate ReceiptNotificationTemplate {
            get; set;
        }

        public DataTemplate BillingNotificationTemplate {
            get; set;
        }

        public DataTemplate CancelReasonNotificationTemplate {
            get; set;
        }

        public DataTemplate ERarNotificationTemplate {
            get; set;
        }

        public DataTemplate DisBroadcastNotificationTemplate {
            get; set;
        }

        public DataTemplate RequestAACPriceNotificationTemplate {
            get; set;
        }

        /// <summary>
        /// This template is selected for RxEntryValidationSignOffMissingViewModel items.
        /// </summary>
        public DataTemplate RxEntryValidationSignOffMissingNotificationTemplate {
            get; set;
        }

        public DataTemplate TorsaTroDocumentNotificationTemplate {
            get; set;
        }

        public DataTemplate PharmacyLinkDocumentNotificationTemplate {
            get; set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            // Order matters because is also matches derived types. The first listed type that item
            // is, or derives from, decides the template, so moving a branch can change the result
            // for subclassed view models.
            if (item is ErrorNotificationViewModel) {
                return ErrorNotificationTemplate;
            }
            else if (item is AlertDURVigilanceViewModel) {
                return VigilanceNotificationTemplate;
            }
            else if (item is ClaimNotificationViewModel) {
                return ClaimNotificationTemplate;
            }
            else if (item is CommunicationNotificationViewModel) {
                return CommunicationNotificationTemplate;
            }
            else if (item is FaultViewModel) {
                // FaultViewModel, whose name lacks Notification, maps to
                // FaultNotificationTemplate.
                return FaultNotificationTemplate;
            }
            else if (item is ValidationNotificationViewModel) {
                return ValidationNotificationTemplate;
            }
            else if (item is DisNotificationViewModel) {
                return DisNotificationTemplate;
            }
            else if (item is DisSyncNotificationViewModel) {
                return DisSyncNotificationTemplate;
            }
            else if (item is RequestDataNotificationViewModel) {
                return RequestDataNotificationTemplate;
            }
            else if (item is ReceiptNotificationViewModel) {
                return ReceiptNotificationTemplate;
            }
            else if (item is BillingNotificationViewModel) {
                return BillingNotificationTemplate;
            }
            else if (item is CancelReasonNotificationViewModel) {
                return CancelReasonNotificationTemplate;
            }
            else if (item is ERarNotificationViewModel) {
                return ERarNotificationTemplate;
            }
            else if (item is DisBroadcastNotificationViewModel) {
                return DisBroadcastNotificationTemplate;
            }
            else if (item is RequestAACPriceNotificationViewModel) {
                return RequestAACPriceNotificationTemplate;
            }
            else if (item is RxEntryValidationSignOffMissingViewModel) {
                return RxEntryValidationSignOffMissingNotificationTemplate;
            }
            else if (item is TorsaTroDocumentNotificationViewModel) {
                return TorsaTroDocumentNotificationTemplate;
            }
            else if (item is PharmacyLinkDocumentNotificationViewModel) {
                return PharmacyLinkDocumentNotificationTemplate;
            }
            // This line is reached for a null item and for any type not listed above. Unlike the
            // dashboard group selector, no default template is substituted here.
            return null;
        }
    }
}
