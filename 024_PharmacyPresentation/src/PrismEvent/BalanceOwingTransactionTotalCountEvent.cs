/*
 * Prism event that is its own payload, carrying one int count that reads zero when the publisher
 * leaves it unset.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class BalanceOwingTransactionTotalCountEvent : CompositePresentationEvent<BalanceOwingTransactionTotalCountEvent>
    {
        /// <summary>
        /// Represents BalanceOwing Transactions Count
        /// </summary>
        public int TotalCount { get; set; }
    }
}
