// Stand-in for Prism 5 PubSubEvents (Microsoft.Practices.Prism.PubSubEvents): PubSubEvent, written from the callers.
using Microsoft.Practices.Prism.Events;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    /// <summary>
    /// The Prism 5 name of an event with a payload; it behaves as the Prism 4 event it derives from.
    /// </summary>
    public class PubSubEvent<TPayload> : CompositePresentationEvent<TPayload>
    {
    }
}
