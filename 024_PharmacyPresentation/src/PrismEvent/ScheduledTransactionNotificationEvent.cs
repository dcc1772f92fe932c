using Pharmacy.DataContract.Transaction.Enum;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Only subscribers for the same Category should update their notification count.
    /// </summary>
    public class ScheduledTransactionNotificationEvent : CompositePresentationEvent<ScheduledTransactionNotificationEvent>
    {
      /// <summary>
      /// Represents the Transaction Notification Category that matches a Transaction category.
      /// </summary>
      public TransactionCategory Category { get; set; }

      /// <summary>
      /// Represents the Count of Waiting Action and Pending Waiting Action. 
      /// </summary>
      public int PendingWaitingActionCount { get; set; }
    }
}
