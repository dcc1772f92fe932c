/*
 * Chooses the template for an individual workflow notification by its runtime view model type. The
 * branches test the same types in the same order as the dialog selector and map each to the
 * property of matching purpose. Each match returns its property directly, with no default to fall
 * back on. An unset property, a null item or an unlisted type all yield null.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Workflow.Template {
    public class WorkflowNotificationTemplateSelector : DataTemplateSelector {

        /// <summary>
        /// There is no default template property here. Any of these left unset makes SelectTemplate
        /// return null for the view model type it serves.
        /// </summary>
        public DataTemplate FaultNotificationTemplate {
            get; set;
        }

        public DataTemplate ErrorNotificationTemplate {
            get; set;
        }

        /// <summary>
        /// This template is chosen for AlertDURVigilanceViewModel items.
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
        /// This template is chosen for RxEntryValidationSignOffMissingViewModel items.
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

        /// <summary>
        /// The choice depends only on the runtime type of item. The container argument is never
        /// read.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            // The first is check that succeeds wins, and is also matches subclasses. If a listed
            // view model derived from another listed one, whichever branch comes first would
            // decide its template.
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
                // FaultViewModel, whose name lacks Notification, is the type that maps to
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
            // A null item, or one of any type not tested above, gets no template from this
            // selector.
            return null;
        }
    }
}
