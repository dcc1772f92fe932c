/*
 * Contract for exception details that expose an ErrorCode.
 */
using System;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Exception
{
    public interface IDiagnosticExceptionInfo
    {
        ErrorCode ErrorCode { get; }
    }
}
