using System;
using System.Linq;
using System.ServiceModel;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.TorsaTro.Proxy;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;

namespace Infrastructure.Common.Helpers
{
    /// <summary>
    /// Exception Helper
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// Manage exception
        /// </summary>
        /// <param name="ex">The exception</param>
        /// <param name="errorCode">Diagnostic error code for exception</param>
        /// <param name="userContext">Information for diagnostic and custom information about errors</param>
        public static void ManageException(System.Exception ex, ErrorCode errorCode, IUserContext userContext)
        {
            // The logger is resolved from the global container on every call, so it must be
            // registered before the first exception is handled.
            var logger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
            logger.LogError(ex, errorCode, userContext);
        }

        public static void ManageExceptionSync(System.Exception ex, ErrorCode errorCode, IUserContext userContext)
        {
            var logger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
            logger.LogErrorSync(ex, errorCode, userContext);
        }

        /// <summary>
        /// Manage traces
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="errorCode">Diagnostic error code for exception</param>
        /// <param name="userContext">Information for diagnostic and custom information about errors</param>
        public static void ManageTraceLog(string message, ErrorCode errorCode, IUserContext userContext)
        {
            var logger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
            logger.LogTrace(message, errorCode, userContext);
        }

        /// <summary>
        /// Flatten eventualy AggregateException
        /// </summary>
        /// <param name="ex">exception to flatten if AggregateException</param>
        /// <returns></returns>
        public static System.Exception Flatten(System.Exception ex)
        {
            if (ex is AggregateException aggregateException)
            {
                // Flatten unwraps nested aggregates, but only the first inner exception is
                // returned and the others are dropped.
                return aggregateException.Flatten().InnerException;
            }
            return ex;
        }

        /// <summary>
        /// Converts exception to usable type
        /// </summary>
        /// <param name="exception">The exception to convert. Can't be null.</param>
        /// <param name="errorMessage">The exception converted to string.</param>
        /// <param name="type">Type of exception</param>
        public static void ConvertException(System.Exception exception, out string errorMessage, out MessageType type)
        {
            // A null exception is reported as Success with no message.
            if (exception == null)
            {
                errorMessage = null;
                type = MessageType.Success;
                return;
            }

            if (exception is FaultException<ValidationJalsavanError> validationException)
            {
                // Validation errors take precedence over localized messages. If both are empty,
                // the user sees the generic unhandled message as an alert.
                if (validationException.Detail.ValidationsErrors != null && validationException.Detail.ValidationsErrors.Any())
                {
                    errorMessage = string.Join(Environment.NewLine, validationException.Detail.ValidationsErrors.Select(i => i.Message).ToArray());
                    type = MessageType.Warning;
                }
                else if (validationException.Detail.LocalizedValidationMessages != null && validationException.Detail.LocalizedValidationMessages.Any())
                {
                    errorMessage = string.Join(Environment.NewLine, validationException.Detail.LocalizedValidationMessages.Select(i => i.LocalizedValidationMessage).ToArray());
                    type = MessageType.Warning;
                }
                else
                {
                    errorMessage = Resources.Global.UnhandledException;
                    type = MessageType.Alert;
                }
                return;
            }

            errorMessage = Resources.Global.UnhandledException;
            type = MessageType.Alert;
        }

        /// <summary>
        /// Converts TorsaTroJalsavanError to TorsaTroJalsavanException
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public static TorsaTroJalsavanException ConvertException(TorsaTroJalsavanError error)
        {
            // The inner exception and the last argument are passed as null, so no cause or extra
            // data survives the conversion.
            return new TorsaTroJalsavanException(error.Message, error.Module, error.ErrorCode, null, error.InternalDescription,
                error.Type, error.InternalErrorCode, null);
        }

        /// <summary>
        /// Converts TorsaTroJalsavanException to TorsaTroJalsavanError
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public static TorsaTroJalsavanError ConvertException(TorsaTroJalsavanException error)
        {
            return new TorsaTroJalsavanError
            {
                Message = error.Message,
                Module = error.Module,
                ErrorCode = error.ErrorCode,
                InternalDescription = error.InternalDescription,
                Type = error.Type,
                InternalErrorCode = error.InternalErrorCode
            };
        }

        /// <summary>
        /// Converts the exception.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public static MessagingJalsavanException ConvertException(MessagingJalsavanError error)
        {
            return new MessagingJalsavanException(error.Message, error.ExceptionMessage, error.ExceptionStackStrace, error.Type);
        }

        /// <summary>
        /// Converts the exception.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public static MessagingJalsavanError ConvertException(MessagingJalsavanException error)
        {
            return new MessagingJalsavanError
            {
                Message = error.Message,
                ExceptionMessage = error.ExceptionMessage,
                ExceptionStackStrace = error.ExceptionStackStrace,
                Type = error.Type
            };
        }

        /// <summary>
        /// Converts ValidationJalsavanError to ValidationJalsavanException
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public static ValidationJalsavanException ConvertException(ValidationJalsavanError error)
        {
            var exception = new ValidationJalsavanException();
            // All validation errors are copied into a fresh exception. Other fields of the error
            // are not carried over.
            exception.AddValidationError(error.ValidationsErrors);

            return exception;
        }
    }
}
