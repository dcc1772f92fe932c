using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// LogError and LogTrace are described as asynchronous. Use LogErrorSync when the write must
    /// finish before the call returns.
    /// </summary>
    public interface IApplicationLogger
    {
        /// <summary>
        /// Logs the exception asynchronously
        /// </summary>
        /// <param name="ex">The exception to be logged</param>
        /// <param name="errorCode">The error code</param>
        /// <param name="userContext">The current request context (none if null)</param>
        void LogError(Exception ex, ErrorCode errorCode, IUserContext userContext = null);
        /// <summary>
        /// Logs a trace message asynchronously
        /// </summary>
        /// <param name="message">The message to be logged to the trace log</param>
        /// <param name="errorCode">The error code</param>
        /// <param name="userContext">The current request context (none if null)</param>
        void LogTrace(string message, ErrorCode errorCode, IUserContext userContext = null);
        /// <summary>
        /// Logs the exception synchronously
        /// </summary>
        /// <param name="exception">The exception to be logged</param>
        /// <param name="errorCode">The error code</param>
        /// <param name="userContext">The current request context</param>
        void LogErrorSync(Exception exception, ErrorCode errorCode, IUserContext userContext);
    }
}
