/*
 * Turns exceptions into user-facing error text, reading the wording from French and English
 * resource tables. GetUserMessage checks the exception's runtime type and passes it to the
 * messaging or TorsaTro method, or joins validation messages itself. The messaging and TorsaTro
 * methods also return both language versions through out parameters, using the private lookup
 * helpers. The returned string is read through the resources' default lookup, so it follows the
 * current UI culture, while the out values are fetched for the fixed French and English cultures.
 */
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System;
using System.Linq;
using System.ServiceModel;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Helper for the exception messages displayed in the client.
    /// </summary>
    public static class ExceptionCustomMessageHelper
    {
        /// <summary>
        /// Out parameters come French first, then English, the reverse of the public methods. A
        /// string that is missing or empty is returned as is, without formatting.
        /// </summary>
        private static void GetTorsaTroLocalizedMessage(string resourceName, out string messageFr, out string messageEn, params object[] args)
        {
            var frenchMessage = Resources.TorsaTroErrorHelper.ResourceManager.GetString(resourceName, StringDataContract.FrenchCultureInfo);
            // Formatting is skipped when a lookup fails, so a null or empty resource is passed
            // through rather than formatted.
            if (!string.IsNullOrEmpty(frenchMessage) && args != null)
            {
                frenchMessage = string.Format(frenchMessage, args);
            }

            var englishMessage = Resources.TorsaTroErrorHelper.ResourceManager.GetString(resourceName, StringDataContract.EnglishCultureInfo);
            if (!string.IsNullOrEmpty(englishMessage) && args != null)
            {
                englishMessage = string.Format(englishMessage, args);
            }

            messageEn = englishMessage;
            messageFr = frenchMessage;
        }

        /// <summary>
        /// Unlike the other lookups, this reads a separate error-code resource table and applies no
        /// formatting arguments.
        /// </summary>
        private static void GetTorsaTroErrorCodeLocalizedMessage(string resourceName, out string messageFr, out string messageEn)
        {
            messageFr = Resources.TorsaTroError.ResourceManager.GetString(resourceName, StringDataContract.FrenchCultureInfo);
            messageEn = Resources.TorsaTroError.ResourceManager.GetString(resourceName, StringDataContract.EnglishCultureInfo);
        }

        /// <summary>
        /// Works like the TorsaTro lookup, but reads the messaging resource table.
        /// </summary>
        private static void GetMessagingLocalizedMessage(string resourceName, out string messageFr, out string messageEn, params object[] args)
        {
            var frenchMessage = Resources.MessagingErrorHelper.ResourceManager.GetString(resourceName, StringDataContract.FrenchCultureInfo);
            if (!string.IsNullOrEmpty(frenchMessage) && args != null)
            {
                frenchMessage = string.Format(frenchMessage, args);
            }

            var englishMessage = Resources.MessagingErrorHelper.ResourceManager.GetString(resourceName, StringDataContract.EnglishCultureInfo);
            if (!string.IsNullOrEmpty(englishMessage) && args != null)
            {
                englishMessage = string.Format(englishMessage, args);
            }

            messageEn = englishMessage;
            messageFr = frenchMessage;
        }

        /// <summary>
        /// The caller receives the same message in the current culture as the return value and in
        /// both languages through the out parameters. A null error yields null for all three.
        /// </summary>
        public static string GetTorsaTroUserMessage(TorsaTroJalsavanException error, out string messageEn, out string messageFr)
        {
            if (error == null)
            {
                messageFr = null;
                messageEn = null;

                return null;
            }

            if (error.Type == TorsaTroExceptionType.ServerException)
            {
                // A nonzero internal code selects a resource by name, for example code 17 gives
                // "Error_17". It is used only if both the French and the English texts are
                // non-blank. Otherwise the out values it set are overwritten by a later branch.
                if (error.InternalErrorCode != 0)
                {
                    var resourceName = "Error_" + error.InternalErrorCode;
                    GetTorsaTroErrorCodeLocalizedMessage(resourceName, out messageFr, out messageEn);

                    if (!string.IsNullOrWhiteSpace(messageFr) && !string.IsNullOrWhiteSpace(messageEn))
                    {
                        return Resources.TorsaTroError.ResourceManager.GetString(resourceName);
                    }
                }

                // Server errors whose ErrorCode is 64 or 1024, or that have no internal
                // description, skip this branch and end with the generic message below.
                if (error.ErrorCode != 64
                    && error.ErrorCode != 1024
                    && !string.IsNullOrEmpty(error.InternalDescription))
                {
                    GetTorsaTroLocalizedMessage("TorsaTroInvalidArgument", out messageFr, out messageEn, error.InternalDescription);

                    // The internal description fills the resource's format placeholder, both here
                    // and in the two localized copies above.
                    return string.Format(Resources.TorsaTroErrorHelper.TorsaTroInvalidArgument, error.InternalDescription);
                }
            }
            else if (error.Type == TorsaTroExceptionType.Timeout)
            {
                GetTorsaTroLocalizedMessage("TorsaTroTimeOut", out messageFr, out messageEn);

                return string.Format(Resources.TorsaTroErrorHelper.TorsaTroTimeOut);
            }

            // Reached for types other than server and timeout errors, and for server errors that
            // no branch above handled.
            GetTorsaTroLocalizedMessage("TorsaTroOtherError", out messageFr, out messageEn);
            return string.Format(Resources.TorsaTroErrorHelper.TorsaTroOtherError);
        }

        /// <summary>
        /// Each known error type maps to one messaging resource, and the same resource name feeds
        /// both the out values and the return value.
        /// </summary>
        public static string GetMessagingUserMessage(MessagingJalsavanException error, out string messageEn, out string messageFr)
        {
            if (error == null)
            {
                messageFr = null;
                messageEn = null;

                return null;
            }

            switch (error.Type)
            {
                case MessagingJalsavanExceptionErrorType.UserNotConfigured:
                    GetMessagingLocalizedMessage("MessagingNotConfiguredProperlyError", out messageFr, out messageEn);

                    return string.Format(Resources.MessagingErrorHelper.MessagingNotConfiguredProperlyError);

                case MessagingJalsavanExceptionErrorType.CyvivexCredentialNotConfigured:
                    GetMessagingLocalizedMessage("MessagingCyvivexCredendialNotConfiguredProperly", out messageFr, out messageEn);

                    return string.Format(Resources.MessagingErrorHelper.MessagingCyvivexCredendialNotConfiguredProperly);

                case MessagingJalsavanExceptionErrorType.AuthenticationException:
                    GetMessagingLocalizedMessage("MessagingAuthenticationException", out messageFr, out messageEn);

                    return string.Format(Resources.MessagingErrorHelper.MessagingAuthenticationException);

                case MessagingJalsavanExceptionErrorType.SocketException:
                    GetMessagingLocalizedMessage("MessagingSocketException", out messageFr, out messageEn);

                    return string.Format(Resources.MessagingErrorHelper.MessagingSocketException);

                case MessagingJalsavanExceptionErrorType.Timeout:
                    GetMessagingLocalizedMessage("MessagingTimeOut", out messageFr, out messageEn);

                    return string.Format(Resources.MessagingErrorHelper.MessagingTimeOut);

                case MessagingJalsavanExceptionErrorType.ReceiverMustHaveCertificate:
                    GetMessagingLocalizedMessage("MessagingReceiverMustHaveCertificate", out messageFr, out messageEn);

                    return string.Format(Resources.MessagingErrorHelper.MessagingReceiverMustHaveCertificate);

                // No resource is used here. The exception's own ExceptionMessage, or Message if
                // that is null, is returned in all three places, so both language outputs hold the
                // same text.
                case MessagingJalsavanExceptionErrorType.Other:
                    {
                        messageEn = error.ExceptionMessage ?? error.Message;
                        messageFr = error.ExceptionMessage ?? error.Message;

                        return error.ExceptionMessage ?? error.Message;

                    }

                case MessagingJalsavanExceptionErrorType.UserNotConnected:
                    GetMessagingLocalizedMessage("MessagingUserNotConnected", out messageFr, out messageEn);

                    return string.Format(Resources.MessagingErrorHelper.MessagingUserNotConnected);
                // Any error type not listed above, including values added to the enum later, falls
                // back to the generic messaging error.
                default:
                    GetMessagingLocalizedMessage("MessagingOtherError", out messageFr, out messageEn);

                    return string.Format(Resources.MessagingErrorHelper.MessagingOtherError);
            }
        }

        /// <summary>
        /// The first cast that matches decides the result, and the bilingual out values from the
        /// specific methods are discarded. A null error passes every check and returns null.
        /// </summary>
        public static string GetUserMessage(Exception error)
        {
            string messageEn;
            string messageFr;
            var messagingException = error as MessagingJalsavanException;
            if (messagingException != null)
            {
                return GetMessagingUserMessage(messagingException, out messageEn, out messageFr);
            }

            var torsaTroException = error as TorsaTroJalsavanException;
            if (torsaTroException != null)
            {
                return GetTorsaTroUserMessage(torsaTroException, out messageEn, out messageFr);
            }

            var validationJalsavanException = error as ValidationJalsavanException;
            if (validationJalsavanException != null)
            {
                var completedValidationResult = string.Empty;
                foreach (var innerValidationResult in validationJalsavanException.ValidationErrors)
                {
                    // A newline is added only once the text built so far is non-blank, so blank
                    // messages at the start add no leading line break. For example, "", "A", "B"
                    // gives "A" newline "B".
                    if (!string.IsNullOrWhiteSpace(completedValidationResult))
                    {
                        completedValidationResult += Environment.NewLine;
                    }

                    completedValidationResult += innerValidationResult.Message;
                }

                return completedValidationResult;
            }

            var validationErrors = error as FaultException<ValidationJalsavanError>;
            // The fault is used only when it carries at least one localized message. Otherwise the
            // code falls through to the generic error below.
            if (validationErrors != null && validationErrors.Detail != null && validationErrors.Detail.LocalizedValidationMessages != null && validationErrors.Detail.LocalizedValidationMessages.Any())
            {
                var completedValidationResult = string.Empty;
                foreach (LocalizedValidationResult innerValidationResult in validationErrors.Detail.LocalizedValidationMessages)
                {
                    if (!string.IsNullOrWhiteSpace(completedValidationResult))
                    {
                        completedValidationResult += Environment.NewLine;
                    }

                    completedValidationResult += innerValidationResult.LocalizedValidationMessage;
                }

                return completedValidationResult;
            }

            // Any other non-null exception gets the global generic message, and its own text is
            // never shown.
            if (error != null)
            {
                return Resources.Global.OtherError;
            }

            return null;
        }
    }
}
