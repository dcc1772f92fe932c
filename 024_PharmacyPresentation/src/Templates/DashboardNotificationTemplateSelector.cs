/*
 * Chooses the data template for one dashboard notification by testing the item's run-time view
 * model type against a fixed list and returning the matching template property. The templates are
 * plain settable properties, so they must be assigned before the selector is asked for a template.
 * Each branch falls back to DefaultTemplate when its own template was left unset. Any item that
 * matches none of the types, including null, also gets DefaultTemplate.
 */
using Pharmacy.Presentation.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Templates
{
    public class DashboardNotificationTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// There is one template per notification kind. Leaving a property null is not an error,
        /// because the matching branch in SelectTemplate then returns DefaultTemplate instead.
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
        /// <summary>
        /// This is the fallback for unset templates and unknown items. If it is also null,
        /// SelectTemplate returns null in those cases.
        /// </summary>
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
        /// Checks run from top to bottom and the first true 'is' test wins. Because 'is' also
        /// matches subclasses, an item whose type derives from more than one listed type gets the
        /// template of the earliest check, so moving a check can change what is shown.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // For example, an ErrorNotificationViewModel item returns ErrorNotificationTemplate,
            // or DefaultTemplate if that property is null.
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
            // FaultViewModel is tested after the error, vigilance, claim and communication types,
            // even though its template property is declared first. Declaration order has no
            // effect; only this order of tests does.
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
            // This is reached for null items, since 'is' is false for null, and for any type not
            // listed above.
            return DefaultTemplate;
        }
    }
}
