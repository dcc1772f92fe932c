/*
 * Connects to the session hub with a system credential token and republishes one tenant's session
 * broadcasts as events. ConnectSession routes the base exception callback to OnSessionException.
 * Once registration succeeds, it subscribes through TaskManager to the tenant's session
 * refresh-list and session update channels. Each payload is deserialized and raised through its
 * MultiThreadEvent. TenantId and SystemCredentialToken must be set before connecting, since the
 * subscription channels and the authorization header read them.
 */
using System;
using System.Configuration;
using System.Net.Http.Headers;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Common;
using Infrastructure.Common.Event;
using Infrastructure.Common.Notification;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Session;
using Newtonsoft.Json;

namespace Infrastructure.Client.Notification.SignalR
{
    public class SignalRSessionNotificationClient : SignalRNotificationClient, ISessionNotificationClient
    {
        #region Attribute
        private readonly MultiThreadEvent<SessionUpdateDataContract> _onSessionUpdate;
        private readonly MultiThreadEvent<SessionRefreshListDataContract> _onSessionRefreshList;
        private readonly MultiThreadEvent<NotificationError> _onSessionException;
        #endregion Attribute

        /// <summary>
        /// Passes no credential provider, because GetAuthorizationHeader is overridden to use
        /// SystemCredentialToken instead.
        /// </summary>
        public SignalRSessionNotificationClient() : base(null)
        {
            _onSessionException = new MultiThreadEvent<NotificationError>();
            _onSessionUpdate = new MultiThreadEvent<SessionUpdateDataContract>();
            _onSessionRefreshList = new MultiThreadEvent<SessionRefreshListDataContract>();
        }

        #region Propriété
		public int TenantId { get; set; }

		public CredentialToken SystemCredentialToken { get; set; }

        public IMultiThreadEvent<NotificationError> OnSessionException => _onSessionException;

        public IMultiThreadEvent<SessionUpdateDataContract> OnSessionUpdate => _onSessionUpdate;

        public IMultiThreadEvent<SessionRefreshListDataContract> OnSessionRefreshList => _onSessionRefreshList;
        #endregion Propriété

        #region Public
        public void ConnectSession()
        {
            var signalRArguments = new ConnectionArguments(
                delegate (string message, NotificationError notificationError)
                {
                    // Base errors arrive here through the stored exception callback; the message
                    // text is dropped and only the NotificationError is forwarded.
                    ManageException(notificationError);
                },
                delegate (Guid clientId)
                {
                    // Subscription starts only after registration succeeds, and runs through
                    // TaskManager rather than inside the callback.
                    TaskManager.StartNewWithNoContext(Subscribe);
                });
            Connect(signalRArguments);
        }
        #endregion Public

        #region Private
        private void Subscribe()
        {
            // The channel name comes from a ReceiveCommand for the current TenantId with the
            // request name set. TypeNameHandling.None keeps type metadata in payloads from being
            // acted on.
            var subscribeArgs = new SubscribeArguments(new ReceiveCommand(TenantId) { RequestName = SessionReceiveCommand.SessionRefreshList.ToString() }.ToString(), delegate (string channel, string payload)
            {
                RaiseOnSessionRefreshList(JsonConvert.DeserializeObject<SessionRefreshListDataContract>(payload, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.None
                }));
            });

            Subscribe(subscribeArgs);
            var updateSubscribeArgs = new SubscribeArguments(new ReceiveCommand(TenantId) { RequestName = SessionReceiveCommand.SessionUpdate.ToString() }.ToString(), delegate (string channel, string payload)
            {
                RaiseOnSessionUpdate(JsonConvert.DeserializeObject<SessionUpdateDataContract>(payload, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.None
                }));
            });

            Subscribe(updateSubscribeArgs);
        }

        protected override string GetAuthorizationHeader()
		{
			// Requires SystemCredentialToken to be set; its compressed bytes are Base64-encoded
			// into a Bearer value.
			return new AuthenticationHeaderValue("Bearer", Convert.ToBase64String(SystemCredentialToken.CompressedToken)).ToString();
		}

		protected override string GetNotificationUrl()
		{
			// Unlike the base, the setting is used as is, with no "/signalr" suffix appended.
			return ConfigurationManager.AppSettings["SessionNotificationServer"];
		}

		protected override string GetHubName()
		{
			return "SessionHub";
		}

		private void RaiseOnSessionRefreshList(SessionRefreshListDataContract sessionRefreshListDataContract)
		{
			_onSessionRefreshList.RaiseEvent(this, sessionRefreshListDataContract);
		}

		private void RaiseOnSessionUpdate(SessionUpdateDataContract sessionUpdateDataContract)
		{
			_onSessionUpdate.RaiseEvent(this, sessionUpdateDataContract);
		}

		/// <summary>
		/// Wraps the original exception as the inner exception of a new one, changing the received
		/// error object before raising it.
		/// </summary>
		private void ManageException(NotificationError error)
		{
			error.Exception = new Exception("Session Notification client exception", error.Exception);
			_onSessionException.RaiseEvent(this, error);
		}
		#endregion Private
	}
}
