/*
 * Adapts the shared service-call pipeline for the shell. Before each call it can log an error when
 * a configured host is called from the UI thread. Failures are logged, except ownership-steal
 * exceptions, and are then rethrown as ServiceCallException. The user context, offline state and
 * metrics timing are supplied from the service locator and MetricsLogger.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.ServiceModel;
using Infrastructure.Client.Security;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.WPF.PrismEvent;
using CommonServiceLocator;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Log.OperationLogger;

namespace Pharmacy.Presentation.Services
{
    public class ShellServiceCallManager : ClientServiceCallManager
    {
        private readonly IEventManager _eventManager;

        public ShellServiceCallManager(IEventManager eventManager)
        {
            _eventManager = eventManager;
        }

        /// <summary>
        /// Resolved from the service locator on every access rather than held in a field.
        /// </summary>
        protected IApplicationContext ApplicationContext { get { return ServiceLocator.Current.GetInstance<IApplicationContext>(); } }
        protected override bool IsDisUserWorkingOffline { get { return ApplicationContext.DisUserWorkingOffline; } }
        protected override bool EnableMetricsRecording { get { return MetricsLogger.EnableMetricsRecordingToFile; } }

        public override object Execute(IContextChannel channel, MethodInfo method, object[] parameters, OperationContextScope context, EndpointAddress endpoint = null)
        {
            if (endpoint != null)
            {
                // A comma-separated list of host fragments; an unset or blank setting skips the
                // check entirely.
                var hostToValidateInUiThread = ConfigurationManager.AppSettings["ValidateWebServiceCallInUiThread"];
                if (!string.IsNullOrWhiteSpace(hostToValidateInUiThread))
                {
                    var validate = false;
                    foreach (var s in hostToValidateInUiThread.Split(','))
                    {
                        // A case-insensitive substring test against the endpoint's host. Entries
                        // are not trimmed, so a value like "svc, api" tests for " api" with a
                        // leading space.
                        if (endpoint.Uri.Host.IndexOf(s, 0, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            validate = true;
                        }
                    }

                    // CheckAccess is true only on the dispatcher's own thread. The check only
                    // logs, and the call still runs below.
                    if (validate && ApplicationContext.UiDispatcher.CheckAccess())
                    {
                        ServiceLocator.Current.GetInstance<IApplicationLogger>().LogError(new Exception("Running in UI Thread"), ErrorCode.RunningInUIThreadError, ApplicationContext.ActiveUser);
                    }
                }
            }

            return base.Execute(channel, method, parameters, context, endpoint);
        }

        protected override void HandleServiceCallException(TargetInvocationException targetInvocationException, MethodInfo method, IContextChannel channel)
        {
            var logError = true;

            // Ownership-steal exceptions skip logging but are still rethrown below.
            if (WorkflowServerException.IsStealOwnerShipException(targetInvocationException))
                logError = false;

            if (logError)
            {
                ServiceLocator.Current.GetInstance<IApplicationLogger>().LogError(
                    targetInvocationException,
                    ErrorCode.WebServiceCallFailedError,
                    ApplicationContext.ActiveUser);
            }

            // Every exception that reaches this point is rethrown wrapped with the method and
            // channel, whether or not it was logged.
            throw new ServiceCallException(targetInvocationException, method, channel);
        }

        protected override IUserContext GetUserContext()
        {
            return ServiceLocator.Current.GetInstance<IUserContextManager>().Current;
        }

        protected override void LogServiceCallStarting(string serviceName, Guid identifier)
        {
            MetricsLogger.LogServiceCallStarting(serviceName, identifier);
        }

        protected override void LogServiceCallCompleting(long elapsedTime, Guid identifier)
        {
            MetricsLogger.LogServiceCallCompleting(elapsedTime, identifier);
        }
    }
}
