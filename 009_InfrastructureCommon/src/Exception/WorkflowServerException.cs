using System;

namespace Infrastructure.Common.Exception
{
    /// <summary>
    /// A failure of a workflow server node, as parts 014, 016 and 024 raise and read it.
    /// </summary>
    public class WorkflowServerException : System.Exception
    {
        /// <summary>
        /// The message with which the workflow controller refuses to hand a workflow owned by one
        /// user to another.
        /// </summary>
        public const string StealOwnerShipMessage = "Cannot steal ownership.";

        public WorkflowServerException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// True when the exception or one of its inner exceptions is that refusal, also once it
        /// has crossed the service boundary as a fault carrying its message.
        /// </summary>
        public static bool IsStealOwnerShipException(System.Exception exception)
        {
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (current.Message != null && current.Message.IndexOf(StealOwnerShipMessage, StringComparison.Ordinal) >= 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
