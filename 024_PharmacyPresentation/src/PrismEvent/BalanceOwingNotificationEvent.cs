using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Differs from BalanceOwingTransactionTotalCountEvent, which holds the total count of
    /// transactions.
    /// </summary>
    public class BalanceOwingNotificationEvent : CompositePresentationEvent<BalanceOwingNotificationEvent>
    {
        /// <summary>
        /// Represents Balance Owing Transaction Notification Count that matches a Transaction category.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
