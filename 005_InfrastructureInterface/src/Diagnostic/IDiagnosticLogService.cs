/*
 * Declares one service operation that sends an error log entry one way, so callers never wait for
 * a reply.
 */
using Infrastructure.DataContract.Diagnostic;
using System.ServiceModel;

namespace Infrastructure.Interface.Diagnostic
{
    [ServiceContract(ConfigurationName = "Infrastructure.Interface.Diagnostic.IDiagnosticLogService")]
    public interface IDiagnosticLogService
    {
        [OperationContract(IsOneWay = true, Action ="http://tempuri.org/IDiagnosticLogService/LogError")]
        void LogError(ErrorLogDataContract errorLog);
    }
}
