/*
 * Chooses a template for a whole group of dashboard notifications by looking only at the group's
 * first item, using the same type-to-template mapping as DashboardNotificationTemplateSelector.
 * The argument may be a ReadOnlyCollection<object> or a CollectionViewGroup, whose Items are used;
 * anything else gets DefaultTemplate at once. The first element's type is then tested in a fixed
 * order, and each branch falls back to DefaultTemplate when its template is unset. The rest of the
 * group is never inspected, so a group that mixes kinds is drawn with the template of whichever
 * item comes first.
 */
using Pharmacy.Presentation.ViewModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Pharmacy.Presentation.Templates
{
    public class GroupDashboardNotificationGroupTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// This is the same set of template slots as the single-item selector. Each slot is chosen
        /// by the type of the group's first item, and a null slot means DefaultTemplate is used.
        /// </summary>
        public DataTemplate FaultNotificationTemplate { get; set; }
        public DataTemplate ErrorNotificationTemplate { get; set; }
        public DataTemplate VigilanceNotificationTemplate { get; set; }
        public DataTemplate ClaimNotificationTemplate { get; set; }
        public DataTemplate CommunicationNotificationTemplate { get; set; }
        public DataTemplate ValidationNotificationTemplate { get; set; }
        public DataTemplate DisNotificationTemplate { get; set; }
        public DataTemplate DisSyncNotificationTemplate { get; set; }
        public DataTemplate RequestDataNotificationTemplate { get; set; }
        public DataTemplate ReceiptNotificationTemplate { get; set; }
        public DataTemplate BillingNotificationTemplate { get; set; }
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate CancelReasonNotificationTemplate { get; set; }
        public DataTemplate ERarNotificationTemplate { get; set; }
        public DataTemplate DisBroadcastNotificationTemplate { get; set; }
        public DataTemplate RequestAACPriceNotificationTemplate { get; set; }
        public DataTemplate RxEntryValidationSignOffMissingNotificationTemplate { get; set; }
        public DataTemplate ContentContainerValidationSignOffMissingNotificationTemplate { get; set; }
        public DataTemplate TorsaTroDocumentNotificationTemplate { get; set; }
        public DataTemplate PharmacyLinkDocumentNotificationTemplate { get; set; }

        /// <summary>
        /// The argument is treated as a group, not as a single notification. The container argument
        /// is not used.
        /// </summary>
        public override DataTemplate SelectTemplate(object collection, DependencyObject container)
        {
            // A plain as-cast yields null for any other type, including null input, which sends
            // control into the CollectionViewGroup test below.
            var collectionAsReadOnlyCollectionOfObject = collection as ReadOnlyCollection<object>;
            if(collectionAsReadOnlyCollectionOfObject == null)
            {
                if (collection is CollectionViewGroup)
                {
                    // CollectionViewGroup.Items is a ReadOnlyObservableCollection<object>, which
                    // derives from ReadOnlyCollection<object>, so both input forms end up in the
                    // same variable.
                    collectionAsReadOnlyCollectionOfObject = (collection as CollectionViewGroup).Items;
                }
                else
                {
                    // Null and any type other than the two group forms stop here, before any
                    // first-item lookup.
                    return DefaultTemplate;
                }
            }

            // FirstOrDefault returns null for an empty group, and null fails every 'is' test
            // below, so an empty group falls through to DefaultTemplate.
            var item = collectionAsReadOnlyCollectionOfObject.FirstOrDefault();
            // From here on, the chain matches the single-item selector check for check. Adding a
            // notification type to one selector but not the other makes its grouped and ungrouped
            // rendering differ.
            if (item is ErrorNotificationViewModel)
            {
                return ErrorNotificationTemplate ?? DefaultTemplate;
            }
            if (item is AlertDURVigilanceViewModel)
            {
                return VigilanceNotificationTemplate ?? DefaultTemplate;
            }
            if (item is ClaimNotificationViewModel)
            {
                return ClaimNotificationTemplate ?? DefaultTemplate;
            }
            if (item is CommunicationNotificationViewModel)
            {
                return CommunicationNotificationTemplate ?? DefaultTemplate;
            }
            if (item is FaultViewModel)
            {
                return FaultNotificationTemplate ?? DefaultTemplate;
            }
            if (item is ValidationNotificationViewModel)
            {
                return ValidationNotificationTemplate ?? DefaultTemplate;
            }
            if (item is DisNotificationViewModel)
            {
                return DisNotificationTemplate ?? DefaultTemplate;
            }
            if (item is DisSyncNotificationViewModel)
            {
                return DisSyncNotificationTemplate ?? DefaultTemplate;
            }
            if (item is RequestDataNotificationViewModel)
            {
                return RequestDataNotificationTemplate ?? DefaultTemplate;
            }
            if (item is ReceiptNotificationViewModel)
            {
                return ReceiptNotificationTemplate ?? DefaultTemplate;
            }
            if (item is BillingNotificationViewModel)
            {
                return BillingNotificationTemplate ?? DefaultTemplate;
            }
            if (item is CancelReasonNotificationViewModel)
            {
                return CancelReasonNotificationTemplate ?? DefaultTemplate;
            }
            if (item is ERarNotificationViewModel)
            {
                return ERarNotificationTemplate ?? DefaultTemplate;
            }
            if (item is DisBroadcastNotificationViewModel)
            {
                return DisBroadcastNotificationTemplate ?? DefaultTemplate;
            }
            if (item is RequestAACPriceNotificationViewModel)
            {
                return RequestAACPriceNotificationTemplate ?? DefaultTemplate;
            }
            if (item is RxEntryValidationSignOffMissingViewModel)
            {
                return RxEntryValidationSignOffMissingNotificationTemplate ?? DefaultTemplate;
            }
            if (item is ContentContainerValidationSignOffMissingViewModel)
            {
                return ContentContainerValidationSignOffMissingNotificationTemplate ?? DefaultTemplate;
            }
            if (item is TorsaTroDocumentNotificationViewModel)
            {
                return TorsaTroDocumentNotificationTemplate ?? DefaultTemplate;
            }
            if (item is PharmacyLinkDocumentNotificationViewModel)
            {
                return PharmacyLinkDocumentNotificationTemplate ?? DefaultTemplate;
            }
            // This is reached when the first item matches none of the listed view model types.
            return DefaultTemplate;
        }
    }
}
