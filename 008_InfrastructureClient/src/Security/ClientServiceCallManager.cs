/*
 * Invokes a WCF channel method by reflection, adding i18n and offline-status headers to the
 * outgoing message and optionally timing the call. Communication failures (terminated channel,
 * endpoint not found, server too busy, timeout) are retried, up to three attempts in all, but only
 * for methods whose name contains Read, Get or Search. Known fault contracts are rethrown
 * unwrapped with their original stack. Other failures go to HandleServiceCallException, which by
 * default rethrows the TargetInvocationException. Subclasses can hook in metrics, long-operation
 * events, the offline flag and the user context.
 */
namespace Infrastructure.Client.Security
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using Common;
    using Common.Log;
    using Common.Service;
    using DataContract;
    using DataContract.Common;
    using DataContract.Error;
    using DataContract.Internationalization;
    using Unity;

    public class ClientServiceCallManager : ServiceCallManagerBase
    {
        /// <summary>
        /// When a subclass returns true, each call gets a new Guid that is passed to both the start
        /// and completion logging hooks.
        /// </summary>
        protected virtual bool EnableMetricsRecording { get; private set; }

        /// <summary>
        /// One static writer shared by all instances. The value Write returns for a Begin entry is
        /// passed back when writing the matching End entry.
        /// </summary>
        private static readonly PerformanceLogWriter PerformanceLog = new PerformanceLogWriter("Shell");

        protected virtual void RaiseLongOperationEvent(bool running)
        {
        }

        /// <summary>
        /// By default rethrows the TargetInvocationException itself, not its inner exception, with
        /// its original stack. An override that returns normally lets Execute go on, and Execute
        /// returns null if no attempt succeeded.
        /// </summary>
        protected virtual void HandleServiceCallException(TargetInvocationException targetInvocationException, MethodInfo method, IContextChannel channel)
        {
            ExceptionDispatchInfo.Capture(targetInvocationException)
                .Throw();
        }

        protected virtual void LogServiceCallStarting(string serviceName, Guid identifier)
        {
        }

        protected virtual void LogServiceCallCompleting(long elapsedTime, Guid identifier)
        {
        }

        public override object Execute(IContextChannel channel, MethodInfo method, object[] parameters, OperationContextScope context, EndpointAddress endpoint = null)
        {
            object executionResult = null;
            bool isRetry;
            // At most three attempts, i = 0, 1 and 2.
            for (var i = 0; i < 3; i++)
            {
                isRetry = false;
                OperationContextScope scope = null;
                try
                {
                    // A scope is created for each attempt only when the caller passed none, and it
                    // is disposed in finally. With a caller scope, the headers go into that
                    // existing context.
                    scope = context == null ? new OperationContextScope(channel) : null;
                    // Headers are added on the first attempt, and again on a retry that runs in a
                    // fresh scope.
                    if (i == 0 || scope != null)
                    {
                        // Removing any existing copy before adding keeps a single header of each
                        // kind when the operation context already carries one.
                        this.RemoveDuplicateHeadersIfAny("JALSAVANWcfI18nHeader", "http://www.w3.org/2005/09/ws-i18n");
                        OperationContext.Current.OutgoingMessageHeaders.Add(this.GetI18NInfo());

                        this.RemoveDuplicateHeadersIfAny("OfflineStatus", "http://tempuri.org/");
                        OperationContext.Current.OutgoingMessageHeaders.Add(this.GetOfflineStatus());
                    }

                    // Start the stop watch
                    var stopwatch = new Stopwatch();
                    var beginStringLogMessage = 0L;
                    var identifier = Guid.Empty;
                    // The stopwatch runs if either performance logging or metrics is on; the Begin
                    // and End log lines are written only under the performance setting.
                    if (Infrastructure.Common.Properties.Settings.Default.EnablePerformanceLog || this.EnableMetricsRecording)
                    {
                        stopwatch.Start();
                        if (this.EnableMetricsRecording)
                        {
                            identifier = Guid.NewGuid();
                            this.LogServiceCallStarting(string.Format("{0}.{1}", method.ReflectedType.FullName, method.Name), identifier);
                        }
                        if (Infrastructure.Common.Properties.Settings.Default.EnablePerformanceLog)
                        {
                            beginStringLogMessage = PerformanceLog.Write(string.Format("Begin\t{0}", method.Name), 0L);
                        }
                    }

                    // Reflection wraps any exception from the channel in a
                    // TargetInvocationException, which the catch below unpacks.
                    executionResult = method.Invoke(channel, parameters);
                    if (Infrastructure.Common.Properties.Settings.Default.EnablePerformanceLog || this.EnableMetricsRecording)
                    {
                        stopwatch.Stop();
                        this.LogServiceCallCompleting(stopwatch.ElapsedMilliseconds, identifier);
                        if (Infrastructure.Common.Properties.Settings.Default.EnablePerformanceLog)
                        {
                            PerformanceLog.Write(
                                string.Format("End\t{0}\t{1}", method.Name, stopwatch.ElapsedMilliseconds), beginStringLogMessage);
                        }
                    }
                }
                catch (TargetInvocationException invocationException)
                {
                    if (invocationException.InnerException is ChannelTerminatedException
                        || invocationException.InnerException is EndpointNotFoundException
                        || invocationException.InnerException is ServerTooBusyException ||
                        invocationException.InnerException is TimeoutException)
                    {
                        // The method name decides whether the call is retried; for example,
                        // ReadDevices is retried. The pause grows with each attempt: 1 s, then 2
                        // s, then 3 s.
                        if (method.Name.Contains("Read") || method.Name.Contains("Get") || method.Name.Contains("Search"))
                        {
                            isRetry = true;
                            Thread.Sleep(1000 * (i + 1));
                        }
                        else
                        {
                            this.HandleServiceCallException(invocationException, method, channel);
                        }
                    }
                    else if (invocationException.InnerException is FaultException<ValidationJalsavanError>
                             || invocationException.InnerException is FaultException<PricingJalsavanError>
                             || invocationException.InnerException is FaultException<TorsaTroJalsavanError>
                             || invocationException.InnerException is FaultException<MessagingJalsavanError>
                             || invocationException.InnerException is FaultException<UssJalsavanError>
                             || invocationException.InnerException is FaultException<JalsavanError>)
                    {
                        // These fault contracts carry server errors meant for the caller, so the
                        // inner FaultException is rethrown as is, with its stack kept and no
                        // retry.
                        ExceptionDispatchInfo.Capture(invocationException.InnerException)
                            .Throw();
                    }
                    else
                    {
                        this.HandleServiceCallException(invocationException, method, channel);
                    }

                    // After the third failed attempt, even a retryable failure ends here, after
                    // its 3-second pause; with the default handler this throws.
                    if (i == 2)
                    {
                        this.HandleServiceCallException(invocationException, method, channel);
                    }
                }
                finally
                {
                    if (scope != null)
                    {
                        scope.Dispose();
                    }

                    // Raised with false after every attempt, whether it succeeded or failed.
                    this.RaiseLongOperationEvent(false);
                }

                if (!isRetry)
                {
                    break;
                }
            }

            return executionResult;
        }
        
        private void RemoveDuplicateHeadersIfAny(string headerName, string namespaceUri)
        {
            // Removes only the first header found with this name and namespace.
            var i18NHeaderIndex = OperationContext.Current.OutgoingMessageHeaders.FindHeader(headerName, namespaceUri);
            if (i18NHeaderIndex >= 0)
            {
                OperationContext.Current.OutgoingMessageHeaders.RemoveAt(i18NHeaderIndex);
            }
        }

        /// <summary>
        /// Gets the client culture and time zone to be embedded in a soap 
        /// header object.
        /// </summary>
        /// <returns>
        /// The <see cref="MessageHeader"/> containing the WS-I18N info.
        /// </returns>
        private MessageHeader GetI18NInfo()
        {
            // The locale is the thread's UI culture name, for example "fr-FR". The time zone is
            // serialized with ToSerializedString, so the receiver can rebuild the full zone.
            var i18NDataContract = new I18nDataContract
            {
                Locale = System.Threading.Thread.CurrentThread.CurrentUICulture.Name,
                TimeZone = TimeZoneInfo.Local.ToSerializedString()
            };

            return this.CreateMessageHeader(i18NDataContract, "JALSAVANWcfI18nHeader", "http://www.w3.org/2005/09/ws-i18n");
        }

        /// <summary>
        /// gets the current authenticated user from the user context manager
        /// </summary>
        /// <returns>
        /// The <see cref="IUserContext"/>.
        /// </returns>
        protected virtual IUserContext GetUserContext()
        {
            return GlobalContainer.Unity.Resolve<IUserContextManager>().Current;
        }

        /// <summary>
        /// Defaults to online; subclasses override this to send true in the OfflineStatus header.
        /// </summary>
        protected virtual bool IsDisUserWorkingOffline
        {
            get { return false; }
        }

        private MessageHeader GetOfflineStatus()
        {
            var offlineStatusDataContract = new OfflineStatusDataContract()
            {
                IsDisUserWorkingOffline = this.IsDisUserWorkingOffline
            };

            return this.CreateMessageHeader(offlineStatusDataContract, "OfflineStatus", "http://tempuri.org/");
        }

        /// <summary>
        /// Wraps the data contract in a typed MessageHeader and returns its untyped form under the
        /// given name and namespace, which is the form the outgoing header collection takes.
        /// </summary>
        private MessageHeader CreateMessageHeader<T>(T header, string headerName, string namespaceUri)
        {
            var soapHeader = new MessageHeader<T>(header);

            return soapHeader.GetUntypedHeader(headerName, namespaceUri);
        }
    }
}
