// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events): ThreadOption, written from the callers.
namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// The thread on which a subscriber is called.
    /// </summary>
    public enum ThreadOption
    {
        /// <summary>The thread that publishes the event.</summary>
        PublisherThread,

        /// <summary>The UI thread (the synchronization context of the event aggregator's creator).</summary>
        UIThread,

        /// <summary>A thread-pool thread.</summary>
        BackgroundThread
    }
}
