/*
 * Sends each error, synchronous error and trace to two sinks in a fixed order: first the
 * diagnostic log handler, then the Splunk event collector. Every public method first checks a
 * compile-date flag on AssemblyCompileDateHelper and returns without logging anything when that
 * flag is set. Each private helper creates a new handler or collector for every call, so this
 * class holds no state of its own. Any caching lives in the static members of those types.
 * LogError and LogTrace let each sink send on a background task, while LogErrorSync makes both
 * sinks send on the calling thread.
 */
using System;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Splunk = Infrastructure.Proxy.Logger.Splunk;
using DiagnosticManager = Infrastructure.Proxy.Logger.DiagnosticManager;

namespace Infrastructure.Proxy.Logger
{
    public class ApplicationLogger : Infrastructure.DataContract.Interface.IApplicationLogger
    {
        #region LogError
        /// <summary>
        /// Each sink builds its payload on this thread and then starts a background send, so this
        /// method returns before either send has finished.
        /// </summary>
        public void LogError(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            //Avoid generating problems of applications with previous assemblies
            if (AssemblyCompileDateHelper.IsAssemblyOutOfDateForApplicationLogger)
            {
                return;
            }

            LogErrorToDiagnosticManager(exception, errorCode, userContext);
            LogErrorToSplunk(exception, errorCode, userContext);
        }

        /// <summary>
        /// Both sinks send on the caller's thread, so this returns only after both attempts end.
        /// Errors raised while sending are caught inside each sink.
        /// </summary>
        public void LogErrorSync(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            //Avoid generating problems of applications with previous assemblies
            if (AssemblyCompileDateHelper.IsAssemblyOutOfDateForApplicationLogger)
            {
                return;
            }

            LogErrorSyncToDiagnosticManager(exception, errorCode, userContext);
            LogErrorSyncToSplunk(exception, errorCode, userContext);
        }
        #endregion

        #region LogTrace
        /// <summary>
        /// Traces take the same path as errors: each sink wraps the message in a TraceException,
        /// and the diagnostic handler records that type at Debug severity.
        /// </summary>
        public void LogTrace(string message, ErrorCode errorCode, IUserContext userContext)
        {
            //Avoid generating problems of applications with previous assemblies
            if (AssemblyCompileDateHelper.IsAssemblyOutOfDateForApplicationLogger)
            {
                return;
            }

            LogTraceToDiagnosticManager(message, errorCode, userContext);
            LogTraceToSplunk(message, errorCode, userContext);
        }
        #endregion

        #region LogError via DiagnosticManager
        /// <summary>
        /// A new handler is created for each call and its Callback property is never assigned here,
        /// so no completion callback runs on this path.
        /// </summary>
        private void LogErrorToDiagnosticManager(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            var diagnosticLogHandler = new DiagnosticManager.DiagnosticLogHandler();
            diagnosticLogHandler.LogError(exception, errorCode, userContext);
        }

        private void LogTraceToDiagnosticManager(string message, ErrorCode errorCode, IUserContext userContext)
        {
            var diagnosticLogHandler = new DiagnosticManager.DiagnosticLogHandler();
            diagnosticLogHandler.LogTrace(message, errorCode, userContext);
        }

        private void LogErrorSyncToDiagnosticManager(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            var diagnosticLogHandler = new DiagnosticManager.DiagnosticLogHandler();
            diagnosticLogHandler.LogErrorSync(exception, errorCode, userContext);
        }
        #endregion

        #region LogError via Splunk
        /// <summary>
        /// The collector loads the shared static Splunk configuration only the first time one is
        /// found. If none is available, the collector's log methods return at once.
        /// </summary>
        private void LogErrorToSplunk(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            var splunkHttpEventCollector = new Splunk.SplunkHttpEventCollector();
            splunkHttpEventCollector.LogError(exception, errorCode, userContext);
        }

        private void LogTraceToSplunk(string message, ErrorCode errorCode, IUserContext userContext)
        {
            var splunkHttpEventCollector = new Splunk.SplunkHttpEventCollector();
            splunkHttpEventCollector.LogTrace(message, errorCode, userContext);
        }

        private void LogErrorSyncToSplunk(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            var splunkHttpEventCollector = new Splunk.SplunkHttpEventCollector();
            splunkHttpEventCollector.LogErrorSync(exception, errorCode, userContext);
        }
        #endregion
    }
}
