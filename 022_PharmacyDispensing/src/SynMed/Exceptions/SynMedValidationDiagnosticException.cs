/*
 * Signals a failed SynMed validation and always reports ErrorCode.SynMedValidationFailed. Because
 * it derives from InvalidOperationException, handlers for that type catch it too.
 */
using System;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Dispensing.SynMed.Exceptions
{
    public class SynMedValidationDiagnosticException : InvalidOperationException, IDiagnosticExceptionInfo
    {
        public SynMedValidationDiagnosticException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ErrorCode ErrorCode
        {
            get { return ErrorCode.SynMedValidationFailed; }
        }
    }
}
