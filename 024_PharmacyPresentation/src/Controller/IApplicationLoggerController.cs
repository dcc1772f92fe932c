using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Session;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Logs errors and traces of the application
    /// </summary>
    public interface IApplicationLoggerController
    {     
        /// <summary>
        /// Logs the error.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="errorCode">The error code.</param>
        void LogError(Exception exception, ErrorCode errorCode, IUserContext userContext);

        /// <summary>
        /// Logs a trace.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="errorCode">The error code.</param>
        void LogTrace(string message, ErrorCode errorCode, IUserContext userContext);
    }
}
