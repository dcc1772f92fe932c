using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    /// <summary>
    /// Publish this event when we want to say that ComposeMessageViewModel is Activated
    /// </summary>
    public class ComposeMessageViewModelActivatedEvent : CompositePresentationEvent<ComposeMessageViewModelActivatedEvent>
    {
        /// <summary>
        /// The event type is its own payload, and the aggregator hands out one instance per type,
        /// so this flag is shared state that persists until set again; set it before each publish.
        /// </summary>
        public bool IsActivateForFaxCompose { get; set; }
    }

    /// <summary>
    /// Publish this event when we want to say that ComposeMessageViewModel is Closed
    /// </summary>
    public class ComposeMessageViewModelClosedEvent : CompositePresentationEvent<ComposeMessageViewModelClosedEvent>
    {
        /// <summary>
        /// The same shared-instance rule applies here: a value set for one close stays for later
        /// closes unless reset.
        /// </summary>
        public bool ValidateQueuedMailMessages { get; set; }
    }

    /// <summary>
    /// These three carry no data; subscribers learn only that the action happened.
    /// </summary>
    public class ComposeMessageViewModelMessageSavedEvent : CompositePresentationEvent<ComposeMessageViewModelMessageSavedEvent>
    {
    }

    public class ComposeMessageViewModelMessageUpdatedEvent : CompositePresentationEvent<ComposeMessageViewModelMessageUpdatedEvent>
    {
    }

    public class ComposeMessageViewModelMessageSentEvent : CompositePresentationEvent<ComposeMessageViewModelMessageSentEvent>
    {
    }
}
