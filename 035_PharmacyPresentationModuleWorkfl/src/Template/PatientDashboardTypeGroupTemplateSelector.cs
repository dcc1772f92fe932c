/*
 * Chooses one WPF template for a whole group of patient dashboard notifications, based on the type
 * of the group's first element. SelectTemplate accepts either a ReadOnlyCollection<object> or a
 * CollectionViewGroup, whose Items supply the elements; any other input goes straight to
 * DefaultTemplate. The first element is tested against each notification view model type in a
 * fixed order, and the first match returns its own template property. As long as DefaultTemplate
 * is set, the result is never null: an unset specific template, an empty group and an unknown
 * element type all fall back to it.
 */
using System.Linq;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.Workflow;
using System.Windows.Controls;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Workflow.Template {
    public class PatientDashboardTypeGroupTemplateSelector : DataTemplateSelector {
        public DataTemplate FaultNotificationTemplate {
            get; set;
        }

        public DataTemplate ErrorNotificationTemplate {
            get; set;
        }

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

        /// <summary>
        /// This is the fallback for every case SelectTemplate cannot match: input that is neither
        /// collection type, an empty group, a first element of an unlisted type, or a matched type
        /// whose own template property is null.
        /// </summary>
        public DataTemplate DefaultTemplate {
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

        public DataTemplate RxEntryValidationSignOffMissingNotificationTemplate {
            get; set;
        }

        public DataTemplate TorsaTroDocumentNotificationTemplate {
            get; set;
        }

        public DataTemplate PharmacyLinkDocumentNotificationTemplate {
            get; set;
        }

        public override DataTemplate SelectTemplate(object collection, DependencyObject container) {
            // A ReadOnlyCollection<object> is used as it is. A CollectionViewGroup is unwrapped
            // through its Items, which has that same type, so both paths end with items set. The
            // container argument is never read.
            var items =  collection as ReadOnlyCollection<object>;
            if (items == null) {
                var cv = collection as CollectionViewGroup;
                if (cv == null) {
                    return DefaultTemplate;
                }
                else {
                    items = cv.Items;
                }
            }
            // Only the first element decides the template for the whole group, and later elements
            // of other types do not change it. For an empty group first is null, no is check
            // matches, and the final else returns DefaultTemplate.
            var first = items.FirstOrDefault();
            // The checks run top to bottom, and is also matches derived types. If one listed view
            // model type derived from another, the earlier branch would win, so reordering can
            // change which template a group gets.
            if (first is ErrorNotificationViewModel) {
                // The ?? keeps a missing specific template from producing null. For example, if
                // ErrorNotificationTemplate is unset, a group led by an ErrorNotificationViewModel
                // still renders with DefaultTemplate.
                return ErrorNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is AlertDURVigilanceViewModel) {
                // Here the property and view model names differ: the vigilance template is chosen
                // by AlertDURVigilanceViewModel. The same holds for FaultViewModel and
                // RxEntryValidationSignOffMissingViewModel below.
                return VigilanceNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is ClaimNotificationViewModel) {
                return ClaimNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is CommunicationNotificationViewModel) {
                return CommunicationNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is FaultViewModel) {
                return FaultNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is ValidationNotificationViewModel) {
                return ValidationNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is DisNotificationViewModel) {
                return DisNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is DisSyncNotificationViewModel) {
                return DisSyncNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is RequestDataNotificationViewModel) {
                return RequestDataNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is ReceiptNotificationViewModel) {
                return ReceiptNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is BillingNotificationViewModel) {
                return BillingNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is CancelReasonNotificationViewModel) {
                return CancelReasonNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is ERarNotificationViewModel) {
                return ERarNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is DisBroadcastNotificationViewModel) {
                return DisBroadcastNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is RequestAACPriceNotificationViewModel) {
                return RequestAACPriceNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is RxEntryValidationSignOffMissingViewModel) {
                return RxEntryValidationSignOffMissingNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is TorsaTroDocumentNotificationViewModel) {
                return TorsaTroDocumentNotificationTemplate ?? DefaultTemplate;
            }
            else if (first is PharmacyLinkDocumentNotificationViewModel) {
                return PharmacyLinkDocumentNotificationTemplate ?? DefaultTemplate;
            }
            else {
                return DefaultTemplate;
            }
        }
    }
}
