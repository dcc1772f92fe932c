/*
 * Turns an exception or trace message into an ErrorLogDataContract and sends it to the diagnostic
 * log service, either on a background task or on the calling thread. Each public entry point
 * captures Environment.StackTrace where it is called and passes it to one private LogError. That
 * method gathers user details, builds the contract on the calling thread and then dispatches
 * SendToDiagnosticManager. The send skips validation failures, splits an AggregateException into
 * one log per inner exception, drops entries that DiagnosticManagerRepeater saw within 30 minutes,
 * and resolves a service proxy from the Unity container. Any error raised during the send is
 * swallowed.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Diagnostic;
using Infrastructure.DataContract.Enum;
using Infrastructure.Interface.Diagnostic;
using Unity;

namespace Infrastructure.Proxy.Logger.DiagnosticManager
{
    public class DiagnosticLogHandler
    {
        #region Callback
        /// <summary>
        /// Runs when a background send finishes. Only the asynchronous path invokes it, and it
        /// stays null unless a caller assigns it.
        /// </summary>
        public Action Callback { get; set; }
        #endregion

        #region Trace
        /// <summary>
        /// Wrapping the message in a TraceException makes GetErrorLogDataContract set Debug
        /// severity instead of Error. The send runs asynchronously.
        /// </summary>
        public void LogTrace(string message, ErrorCode errorCode, IUserContext userContext)
        {
            LogError(new TraceException(message), Environment.StackTrace, errorCode, userContext, true);
        }
        #endregion

        #region LogError
        public void LogError(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            LogError(exception, Environment.StackTrace, errorCode, userContext, true);
        }

        /// <summary>
        /// Behaves like LogError, but the send runs on the calling thread and Callback is never
        /// invoked.
        /// </summary>
        public void LogErrorSync(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            LogError(exception, Environment.StackTrace, errorCode, userContext, false);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The explicit userContext wins. Only when it is null does the method fall back to the
        /// task parameter's context, and with neither context all three outputs stay null. A
        /// WorkstationUid equal to Guid.Empty is replaced by TenantUniqueId, while a null
        /// WorkstationUid stays null.
        /// </summary>
        private void GetUserContextInformations(Common.Thread.TaskParameter taskParameter, IUserContext userContext, out string userName, out string tenantName, out Guid? workstationUniqueId)
        {
            userName = null;
            tenantName = null;
            workstationUniqueId = null;

            if (userContext != null)
            {
                userName = userContext.UserName;
                tenantName = userContext.TenantName;
                workstationUniqueId = userContext.WorkstationUid;

                // When workstation uid cannot been provided let's try tenant uid
                if (workstationUniqueId.HasValue && workstationUniqueId.Value == Guid.Empty)
                {
                    workstationUniqueId = userContext.TenantUniqueId;
                }
            }
            else if (taskParameter != null && taskParameter.UserContext != null)
            {
                userName = taskParameter.UserContext.UserName;
                tenantName = taskParameter.UserContext.TenantName;
                workstationUniqueId = taskParameter.UserContext.WorkstationUid;

                // When workstation uid cannot been provided let's try tenant uid
                if (workstationUniqueId.HasValue && workstationUniqueId.Value == Guid.Empty)
                {
                    workstationUniqueId = taskParameter.UserContext.TenantUniqueId;
                }
            }
        }

        /// <summary>
        /// The contract is built before the sync/async choice, so the user details, IP address,
        /// site name and OS lookups run on the caller's thread even in async mode.
        /// </summary>
        private void LogError(Exception exception, string environmentStackTrace, ErrorCode errorCode, IUserContext userContext, bool async)
        {
            // Settings
            var taskParameter = new Common.Thread.TaskParameter();
            string userName;
            string tenantName;
            Guid? workstationUniqueId;
            workstationUniqueId = null;

            GetUserContextInformations(taskParameter, userContext, out userName, out tenantName, out workstationUniqueId);
            var errorLogDataContract = GetErrorLogDataContract(userName, tenantName, workstationUniqueId, exception, environmentStackTrace, errorCode);

            if (async)
            {
                // The lambda captures the contract that was already built. The continuation reads
                // Callback when the task completes, not when the task is started.
                TaskManager.StartNewWithNoContext(() => SendToDiagnosticManager(exception, errorCode, userContext, errorLogDataContract, true), null, TaskCreationOptions.None, null, null, task =>
                {
                    if (Callback != null)
                    {
                        Callback();
                    }
                });
            }
            else
            {
                SendToDiagnosticManager(exception, errorCode, userContext, errorLogDataContract, false);
            }
        }

        private void SendToDiagnosticManager(Exception exception, ErrorCode errorCode, IUserContext userContext, ErrorLogDataContract errorLogDataContract, bool async)
        {
            try
            {
                // Exception - Don't log validation errors because it's not an application error
                if (exception is ValidationJalsavanException || exception is FaultException<DataContract.Error.ValidationJalsavanError>)
                {
                    return;
                }

                // Exception - Detect aggregate exception
                if (exception is AggregateException)
                {
                    // Each inner exception goes back through a public entry point, so it gets its
                    // own stack trace, contract and repeat check. The aggregate exception itself
                    // is never sent.
                    ManageAggregateException(exception, errorCode, userContext, async);
                    return;
                }

                // Check if the log is repeated and don't send the log in case it's.
                if (DiagnosticManagerRepeater.IsRepeat(errorLogDataContract))
                {
                    return;
                }

                // If the container cannot resolve the service, the catch writes the error message
                // to the console and creates a DiagnosticLogServiceClient directly.
                IDiagnosticLogService proxy = null;

                try
                {
                    proxy = GlobalContainer.Unity.Resolve<IDiagnosticLogService>();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    proxy = new DiagnosticLogServiceClient();
                }
                finally
                {
                    // Because this sits in finally, the send happens after either branch. An
                    // exception thrown here reaches the outer catch and is dropped.
                    proxy?.LogError(errorLogDataContract);
                }
            }

            // Discard exception on purpose
            catch
            {
            }
        }

        /// <summary>
        /// In async mode each inner exception starts its own background send from within the
        /// current task. In sync mode each one is sent inline, one after another.
        /// </summary>
        private void ManageAggregateException(Exception exception, ErrorCode errorCode, IUserContext userContext, bool async)
        {
            var aggregateException = exception as AggregateException;
            if (aggregateException != null)
            {
                foreach (var innerEx in aggregateException.InnerExceptions)
                {
                    if (async)
                    {
                        LogError(innerEx, errorCode, userContext);
                    }
                    else
                    {
                        LogErrorSync(innerEx, errorCode, userContext);
                    }
                }
            }
        }
        #endregion

        #region Static Methods
        private static ErrorLogDataContract GetErrorLogDataContract(string userName, string tenantName, Guid? workstationUniqueId, Exception exception, string environmentStackTrace, ErrorCode errorCode)
        {
            // The ref argument lets the helper replace errorCode based on the exception. The value
            // after this call is the one stored in ErrorCode below.
            DiagnosticHelper.GetErrorCodeFromException(exception, ref errorCode);
            var errorLogDataContract = DiagnosticHelper.GenerateErrorLogFromException(userName, tenantName, workstationUniqueId, exception, errorCode, environmentStackTrace);
            // TaskException... TraceException gives Debug severity, and every other exception type
            // gives Error.
            errorLogDataContract.Severity = exception is TraceException ? ErrorSeverity.Debug : ErrorSeverity.Error;
            errorLogDataContract.IpAddress = IpAddressHostResolver.GetLocalIpAddress().ToString();
            // An empty user name is stored as null rather than as an empty string.
            errorLogDataContract.UserName = !string.IsNullOrEmpty(userName) ? userName : null;
            errorLogDataContract.ErrorCode = (int)errorCode;
            errorLogDataContract.SiteName = SiteNameProvider.GetSiteName();
            errorLogDataContract.OperatingSystemInformation = OperatingSystemProvider.GetOperatingSystemInformation();

            return errorLogDataContract;
        }
        #endregion
    }
}
