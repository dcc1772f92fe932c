/*
 * Sends exceptions and trace messages to a Splunk HTTP Event Collector endpoint. A static
 * configuration, loaded by the first constructor that finds a configuration section, sets whether
 * logging is on, the target URL, the index and the authorization token. Each log call builds a
 * SplunkCollectorDataContract on the calling thread, adds site and operating system details, and
 * then posts it on a background task or inline. The send skips validation errors, splits aggregate
 * exceptions and drops entries SplunkRepeater saw within 30 minutes. It records the last response
 * or exception in public properties instead of throwing.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Splunk;

namespace Infrastructure.Proxy.Logger.Splunk
{
    public class SplunkHttpEventCollector
    {
        #region Constants
        /// <summary>
        /// Scheme name for the Authorization header, which is sent as this scheme followed by a
        /// space and the token.
        /// </summary>
        private const string HeaderTokenName = "Splunk";
        #endregion

        #region Constructor
        public SplunkHttpEventCollector()
        {
            // The configuration is static, so only the first instance that finds a configuration
            // section loads it. Later instances reuse it, and SwitchConfiguration can replace it
            // for all of them.
            if (SplunkConfiguration == null && SplunkConfigurationSection.Instance != null)
            {
                SplunkConfiguration = SplunkConfigurationSection.Instance.GetSplunkConfiguration();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Created once per process and sent as the channel query parameter, so every request from
        /// this process shares one channel id.
        /// </summary>
        private static Guid Channel = Guid.NewGuid();
        private static SplunkConfiguration SplunkConfiguration { get; set; }

        /// <summary>
        /// IsEnabled is true if we have configuration and Url is not null/empty
        /// </summary>
        private bool IsEnabled
        {
            get
            {
                return SplunkConfiguration != null && !string.IsNullOrEmpty(SplunkConfiguration.Url);
            }
        }

        private string Token
        {
            get
            {
                // The token is chosen by an exact, case-sensitive match on the configured index
                // name. Each of the two known index names maps to its own encrypted token, which
                // is decrypted on every read. Any other index gets an empty token.
                if (!string.IsNullOrEmpty(SplunkConfiguration.Index) && SplunkConfiguration.Index.Equals("cyvivex_nonp"))
                {
                    // NONPRODUCTION
                    return StrongPasswordEncrypter.Decrypt("LkJWVabN4Cr60YYTXTn52t1xanjb6BTl4bxvdKy8D7xClAm95v20Jz==");
                }

                if (!string.IsNullOrEmpty(SplunkConfiguration.Index) && SplunkConfiguration.Index.Equals("cyvivex_prod"))
                {
                    // PRODUCTION
                    return StrongPasswordEncrypter.Decrypt("3rUIRwkNDuJRFH69TQvKDYSyD7eo1uro8j75i8tneAgTa64lJIoowC==");
                }

                return string.Empty;
            }
        }

        private string Index
        {
            get
            {
                if (SplunkConfiguration == null)
                {
                    return string.Empty;
                }

                return SplunkConfiguration.Index;
            }
        }

        private Uri SplunkUri
        {
            get
            {
                var splunkUrl = SplunkConfiguration?.Url;
                if (string.IsNullOrEmpty(splunkUrl))
                {
                    return null;
                }

                // Combining with a rooted relative path replaces any path and query in the
                // configured URL, keeping only scheme, host and port. A configured URL ending in
                // /foo still posts to /services/collector.
                return new Uri(new Uri(splunkUrl), $"/services/collector?channel={Channel}");
            }
        }
        #endregion

        #region Log Error
        public void LogError(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            // When logging is disabled, the call returns before any stack trace is captured or any
            // payload is built.
            if (!IsEnabled)
            {
                return;
            }

            LogError(exception, Environment.StackTrace, errorCode, userContext, true);
        }

        public void LogErrorSync(Exception exception, ErrorCode errorCode, IUserContext userContext)
        {
            if (!IsEnabled)
            {
                return;
            }

            LogError(exception, Environment.StackTrace, errorCode, userContext, false);
        }
        #endregion

        #region Trace
        public void LogTrace(string message, ErrorCode errorCode, IUserContext userContext)
        {
            if (!IsEnabled)
            {
                return;
            }

            LogError(new TraceException(message), Environment.StackTrace, errorCode, userContext, true);
        }
        #endregion

        #region Private Methods
        private void LogError(Exception exception, string environmentStackTrace, ErrorCode errorCode, IUserContext userContext, bool async)
        {
            // Both debug properties are cleared at the start of every call, so they only describe
            // the latest attempt. For async sends they are filled in later by the background task.
            LastHttpResponse = null;
            LastException = null;

            var taskParameter = new Common.Thread.TaskParameter();
            string userName;
            string tenantName;
            // Only the user name and tenant name are taken from the context. No workstation id is
            // sent to Splunk.
            SplunkHelper.GetUserContextInformations(taskParameter, userContext, out userName, out tenantName);

            var splunkCollectorDataContract = SplunkHelper.GenerateSplunkCollectorDataContractFromException(userName, tenantName, exception, errorCode, environmentStackTrace);
            splunkCollectorDataContract.Event.Fields.Site = SiteNameProvider.GetSiteName();
            splunkCollectorDataContract.Event.Fields.OperatingSystemInformation = OperatingSystemProvider.GetOperatingSystemInformation();
            splunkCollectorDataContract.Index = Index;

            // Check whether the last version we received was not a very old application version that is using other Splunk channel.
            if (Index != null && Index.Equals("cyvivex_prod", StringComparison.InvariantCultureIgnoreCase) && splunkCollectorDataContract.Event != null && splunkCollectorDataContract.Event.Version != null)
            {
                // On the production index, compared ignoring case, events whose Version starts
                // with "1." or "99." are dropped before any send. For example "1.4.2" is dropped
                // while "2.0" goes through. This check runs on the caller's thread, before the
                // sync/async choice.
                if (splunkCollectorDataContract.Event.Version.StartsWith("1.") || splunkCollectorDataContract.Event.Version.StartsWith("99."))
                {
                    return;
                }
            }

            if (async)
            {
                // No continuation is attached, so the caller cannot wait for this task. Its
                // outcome shows only through LastHttpResponse and LastException.
                TaskManager.StartNewWithNoContext(() => SendToSplunk(exception, errorCode, userContext, splunkCollectorDataContract, true));
            }
            else
            {
                SendToSplunk(exception, errorCode, userContext, splunkCollectorDataContract, false);
            }
        }

        private void SendToSplunk(Exception exception, ErrorCode errorCode, IUserContext userContext, SplunkCollectorDataContract splunkCollectorDataContract, bool async)
        {
            try
            {
                if (exception is ValidationJalsavanException || exception is System.ServiceModel.FaultException<DataContract.Error.ValidationJalsavanError>)
                {
                    // Don't log validation errors because it's not an application error
                    return;
                }
                if (exception is AggregateException)
                {
                    ManageAggregateException(exception, errorCode, userContext, async);
                    return;
                }
                // This is checked after the type filters, so an aggregate exception is still split
                // even when its own payload is null.
                if (splunkCollectorDataContract == null)
                {
                    return;
                }

                // Check if the splunk log is repeated and don't send the log in case it's.
                if (SplunkRepeater.IsRepeat(splunkCollectorDataContract))
                {
                    return;
                }

                using (var httpClient = new HttpClient())
                {
                    // The token is read again for each request, so a switched configuration takes
                    // effect on the next send.
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(HeaderTokenName, Token);

                    using (var content = new StringContent(splunkCollectorDataContract.Serialize(), Encoding.UTF8, "application/json"))
                    using (var postTask = System.Threading.Tasks.Task.Run(() => httpClient.PostAsync(SplunkUri, content)))
                    {
                        // The current thread blocks until the post completes, including on the
                        // async path's background task. A failed request surfaces from Wait as an
                        // AggregateException, which the catch stores in LastException.
                        postTask.Wait();

                        // Get response
                        using (var postResponse = postTask.Result)
                        using (var getPostResponseTask = System.Threading.Tasks.Task.Run(() => postResponse.Content.ReadAsStringAsync()))
                        {
                            getPostResponseTask.Wait();

                            // Deserialize Response
                            var httpResponse = getPostResponseTask.Result;
                            // LastHttpResponse is set only after the body deserializes, so a body
                            // that fails to parse leaves it null and fills LastException instead.
                            SplunkCollectorResponseDataContract.Deserialize(httpResponse);
                            LastHttpResponse = httpResponse;
                        }
                    }
                }
            }
            catch (Exception newException)
            {
                LastException = newException;
            }
        }

        /// <summary>
        /// Each inner exception goes back through a public entry point, which checks IsEnabled
        /// again and builds its own payload and repeat key.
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

        #region Configuration
        /// <summary>
        /// Returns a clone of the previous configuration so the caller can restore it later. The
        /// new configuration applies to every instance because the property is static.
        /// </summary>
        public SplunkConfiguration SwitchConfiguration(SplunkConfiguration splunkConfiguration)
        {
            var currentSplunkConfiguration = SplunkConfiguration.Clone() as SplunkConfiguration;
            SplunkConfiguration = splunkConfiguration;
            return currentSplunkConfiguration;
        }

        /// <summary>
        /// Returns a clone of the shared configuration, or null when none has been loaded.
        /// </summary>
        public SplunkConfiguration GetSplunkConfiguration()
        {
            if (SplunkConfiguration == null)
            {
                return null;
            }

            return SplunkConfiguration.Clone() as SplunkConfiguration;
        }
        #endregion

        #region Debug
        /// <summary>
        /// These hold only the most recent attempt made by this instance, and each log call resets
        /// them.
        /// </summary>
        public string LastHttpResponse { get; set; }
        public Exception LastException { get; set; }
        #endregion
    }
}
