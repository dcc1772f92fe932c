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
        /// True if bookmark should be used instead of the manual reset event 
        /// </param>
        public WorkflowEventManagerData(bool useBookmark)
        {
            UseBookmark = useBookmark;
            // With bookmarks no event is created, so ResetEvent stays null whenever UseBookmark is
            // true; callers must check before waiting on it.
            if (!UseBookmark)
                ResetEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// True if the requesting user must also own the workflow to get events related to it
        /// </summary>
        public bool UserContextSensitive { get; set; }

        /// <summary>
        /// True if bookmark should be used instead of ResetEvent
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
                // Cleared so later readers see null, the same as in bookmark mode, rather than a
                // disposed handle.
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
