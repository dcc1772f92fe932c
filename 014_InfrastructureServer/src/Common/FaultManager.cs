using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.Server.Facades;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Infrastructure.Server.Common
{
    /// <summary>
    /// Turns server errors into the WCF faults that the service contracts declare, so that the
    /// client receives the error's detail.
    /// </summary>
    public static class FaultManager
    {
        #region Validation

        /// <summary>
        /// A validation fault carrying the results and their messages in the caller's UI culture,
        /// localized by the facades' validation helper.
        /// </summary>
        public static FaultException<ValidationJalsavanError> GenerateFault(ValidationResults validationResults)
        {
            var results = validationResults ?? new ValidationResults();
            var error = new ValidationJalsavanError
            {
                ValidationsErrors = results,
                LocalizedValidationMessages = GetLocalizedValidationMessages(results)
            };

            return new FaultException<ValidationJalsavanError>(error, new FaultReason(GetReason(error)));
        }

        public static FaultException<ValidationJalsavanError> GenerateFault(ValidationJalsavanException exception)
        {
            return GenerateFault(exception.ValidationErrors);
        }

        private static List<LocalizedValidationResult> GetLocalizedValidationMessages(ValidationResults results)
        {
            if (!results.Any())
            {
                return new List<LocalizedValidationResult>();
            }

            return CommonFacade.ValidationHelper.GetLocalizedValidationMessages(results, Thread.CurrentThread.CurrentUICulture);
        }

        private static string GetReason(ValidationJalsavanError error)
        {
            var messages = error.LocalizedValidationMessages.Select(m => m.LocalizedValidationMessage)
                .Where(m => !string.IsNullOrEmpty(m))
                .ToArray();
            return messages.Length > 0 ? string.Join(Environment.NewLine, messages) : eErrorCodes.InvalidArgument.ToString();
        }

        #endregion

        #region Application errors

        public static FaultException<PricingJalsavanError> GenerateFault(PricingJalsavanException exception)
        {
            return new FaultException<PricingJalsavanError>(new PricingJalsavanError(), new FaultReason(exception.Message));
        }

        public static FaultException<TorsaTroJalsavanError> GenerateFault(TorsaTroJalsavanException exception)
        {
            return new FaultException<TorsaTroJalsavanError>(ExceptionHelper.ConvertException(exception), new FaultReason(exception.Message));
        }

        public static FaultException<MessagingJalsavanError> GenerateFault(MessagingJalsavanException exception)
        {
            var error = new MessagingJalsavanError
            {
                Message = exception.Message,
                ExceptionMessage = exception.ExceptionMessage,
                ExceptionStackStrace = exception.ExceptionStackStrace,
                Type = exception.Type
            };
            return new FaultException<MessagingJalsavanError>(error, new FaultReason(exception.Message));
        }

        #endregion

        #region Error codes

        public static FaultException<JalsavanError> GenerateFault(eErrorCodes errorCode, string description)
        {
            return GenerateFault(errorCode, description, null, null);
        }

        /// <summary>
        /// A fault of the given code; the internal description (a stack trace) and the exception
        /// stay on the server side of the error.
        /// </summary>
        public static FaultException<JalsavanError> GenerateFault(eErrorCodes errorCode, string description, string internalDescription, Exception exception)
        {
            var error = new JalsavanError
            {
                Type = errorCode,
                Description = description,
                InternalDescription = internalDescription,
                PersonalizedException = exception
            };
            var reason = string.IsNullOrEmpty(description) ? errorCode.ToString() : description;
            return new FaultException<JalsavanError>(error, new FaultReason(new FaultReasonText(reason, CultureInfo.CurrentUICulture)));
        }

        #endregion
    }
}
