using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Publishes the total number of unread messages (faxes).
    /// </summary>
    public class UnreadMessagesTotalCountEvent : CompositePresentationEvent<UnreadMessagesTotalCountEvent>
    {
        public int TotalCount { get; set; }
    }
}
