using System;

namespace Infrastructure.DataContract.Workflow.Notification
{
    /// <summary>
    /// Event arguments of an exception raised in a notification pool.
    /// </summary>
    public class WorkflowNotificationExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance with the raised exception.
        /// </summary>
        /// <param name="exception">The raised exception</param>
        public WorkflowNotificationExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        /// <summary>
        /// Gets the raised exception.
        /// </summary>
        public Exception Exception { get; private set; }
    }
}
