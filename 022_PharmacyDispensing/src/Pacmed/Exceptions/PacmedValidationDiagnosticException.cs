/*
 * Reports a message validation failure as an InvalidOperationException that also exposes the fixed
 * XmlDocumentProcessingError code through IDiagnosticExceptionInfo, keeping the original error as
 * its inner exception.
 */
using System;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Dispensing.Pacmed.Exceptions
{
    public class PacmedValidationDiagnosticException : InvalidOperationException, IDiagnosticExceptionInfo
    {
        public PacmedValidationDiagnosticException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ErrorCode ErrorCode => ErrorCode.XmlDocumentProcessingError;
    }
}
