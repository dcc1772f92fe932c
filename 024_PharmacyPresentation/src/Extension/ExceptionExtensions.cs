/*
 * Turns an exception into an error code, records the matching error message on the logon manager
 * as the last error, and returns the code. When a service fault can be extracted, the message
 * comes from the shared per-language error strings. Otherwise the code is Unknown and the raw
 * exception message is used.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Security;
using Infrastructure.Common;
using Infrastructure.Common.Enums;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation.Extension
{
    public static class ExceptionExtensions
    {
        public static eErrorCodes HandleException(this Exception exception, IApplicationLogger applicationLogger,
            ILogonManager logonManager)
        {
            var serviceFault = Utility.GetServiceFault(exception);
            var errorCode = serviceFault != null ? Utility.GetMessageStatusCode(serviceFault.Code.Name) : eErrorCodes.Unknown;

            StringDataContract errorMessageAllLanguages = null;
            if (errorCode == eErrorCodes.Unknown)
            {
                errorMessageAllLanguages = new StringDataContract(exception.Message);
            }
            else
            {
                errorMessageAllLanguages = Utility.GetErrorAllLanguagesString(errorCode);
            }
            var errorType = Utility.GetErrorType(errorCode);

            // Only this code combined with a MessageSecurityException is also written to the
            // application log, with the original exception kept as the inner exception.
            if ((int)errorCode == 226 && exception is MessageSecurityException)
            {
                applicationLogger.LogError(new Exception(errorMessageAllLanguages.Current, exception), ErrorCode.WF_LostProject,
                    logonManager?.UserContextManager?.Current);
            }

            logonManager.SetLastMessageError(errorType, errorMessageAllLanguages, errorCode);
            return errorCode;
        }
    }
}
