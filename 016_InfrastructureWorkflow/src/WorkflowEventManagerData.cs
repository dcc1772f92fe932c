using System.Threading;

namespace Infrastructure.Workflow
{
    /// <summary>
    /// Data structure for internal use by WorkflowEventManager
    /// </summary>
    public class WorkflowEventManagerData : System.IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="useBookmark">
        /// True if the answer should also resume the bookmark
        /// </param>
        public WorkflowEventManagerData(bool useBookmark)
        {
            UseBookmark = useBookmark;
            // The event is created with bookmarks too, since a non-bookmark caller can join a
            // pending bookmark request and wait on it.
            ResetEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// True if the requesting user must also own the workflow to get events related to it
        /// </summary>
        public bool UserContextSensitive { get; set; }

        /// <summary>
        /// True if the answer also resumes the bookmark; ResetEvent is set either way
        /// </summary>
        public bool UseBookmark { get; private set; }

        /// <summary>
        /// Event Data if any exists
        /// </summary>
        public object EventData { get; set; }

        /// <summary>
        /// Event Reset used in conjunction with the Wait Event
        /// </summary>
        public ManualResetEvent ResetEvent { get; private set; }

        /// <summary>
        /// Dispose the ResetEvent (if any) that is inside this object
        /// </summary>
        /// <param name="disposing">
        /// True if dispose is called manually
        /// </param>
        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the event is released at most once.
            if (_disposed) {
                return;
            }

            // On the finalizer path the event is left alone, since managed objects may already
            // have been finalized by then.
            if (disposing && ResetEvent != null)
            {
                // Dispose when standard Dispose called
                ResetEvent.Dispose();
                // Cleared so later readers see null rather than a disposed handle.
                ResetEvent = null;
            }

            _disposed = true;
        }

        /// <summary>
        /// Public Dispose - Inheriting from the IDisposable
        /// Dispose the ResetEvent (if any) that is inside this object
        /// </summary>
        public void Dispose()
        {
            // Suppress garbage collector from calling finalizer
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~WorkflowEventManagerData()
        {
            Dispose(false);
        }

    }
}
