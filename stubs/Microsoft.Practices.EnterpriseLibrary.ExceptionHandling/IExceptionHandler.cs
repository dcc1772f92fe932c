// Stand-in for Enterprise Library 5 Exception Handling (Microsoft.Practices.EnterpriseLibrary.ExceptionHandling),
// written from the callers in this project.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    /// <summary>
    /// One step of an exception policy: takes the exception and gives the one to go on with
    /// (itself, a wrapper or a replacement).
    /// </summary>
    public interface IExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }

    /// <summary>What a policy entry does once its handlers have run.</summary>
    public enum PostHandlingAction
    {
        /// <summary>The exception is handled; the caller goes on.</summary>
        None,
        /// <summary>The caller is told to rethrow the original exception.</summary>
        NotifyRethrow,
        /// <summary>The exception the handlers gave is thrown.</summary>
        ThrowNewException
    }

    /// <summary>A policy is unknown or badly configured.</summary>
    [Serializable]
    public class ExceptionHandlingException : Exception
    {
        public ExceptionHandlingException(string message)
            : base(message)
        {
        }

        public ExceptionHandlingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
