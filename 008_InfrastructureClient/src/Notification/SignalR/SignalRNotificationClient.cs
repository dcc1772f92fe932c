/*
 * Adapts the SignalR client base to the notification client interface, turning argument objects
 * into base calls and bool results into result callbacks. Connect stores the exception, register
 * and token-expired callbacks in fields used by the base and by ManageException. Disconnect and
 * ForceReconnect clear those fields, and ForceReconnect puts them back. Errors are logged and
 * forwarded to the stored exception callback. The hub URL, hub name and bearer header come from
 * overridable methods that subclasses replace.
 */
using System;
using System.Configuration;
using System.Net.Http.Headers;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Common;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.Error;
using Infrastructure.SignalRClient;

namespace Infrastructure.Client.Notification.SignalR
{
	public class SignalRNotificationClient : SignalRClientBase, INotificationClient
	{
		/// <summary>
		/// Set by Connect and cleared by Disconnect; when null, ManageException only logs.
		/// </summary>
		protected Action<string, NotificationError> _notificationExceptionCallback;

		private readonly IServiceCredentialProvider _serviceCredentialProvider;

		public SignalRNotificationClient(IServiceCredentialProvider serviceCredentialProvider)
		{
			_serviceCredentialProvider = serviceCredentialProvider;
			MakelogAction = InternalMakelog;
		}

		/// <summary>
		/// Exceptions from the base Connect are not thrown to the caller. They go through
		/// ManageException, which reaches the callback just stored.
		/// </summary>
		public virtual void Connect(ConnectionArguments connectArguments)
		{
			try
			{
				_notificationExceptionCallback = connectArguments.ExceptionCallbak;
				_connectionSuccessfullCallBack = connectArguments.RegisterCallback;
				_tokenExiredCallback = connectArguments.TokenExiredCallback;

				base.Connect();
			}
			catch (Exception e)
			{
				ManageException("SignalR Connect Error", e);
			}
		}

		/// <summary>
		/// The exception, register and token-expired callbacks are kept across the forced
		/// reconnect, so they still fire when the parameterless base Connect is used.
		/// </summary>
		protected void ForceReconnect()
		{
			var exceptionCallback = _notificationExceptionCallback;
			var registerCallback = _connectionSuccessfullCallBack;
			var tokenExpiredCallback = _tokenExiredCallback;
			InternalDisconnect();
			UnsubscribeEvents();
			_notificationExceptionCallback = exceptionCallback;
			_connectionSuccessfullCallBack = registerCallback;
			_tokenExiredCallback = tokenExpiredCallback;
			Connect();
		}
		
		/// <summary>
		/// After disconnecting, no exception, register or token-expired callback fires until
		/// Connect supplies new ones.
		/// </summary>
		public override void Disconnect()
		{
			base.Disconnect();
			UnsubscribeEvents();
		}

		private void UnsubscribeEvents()
		{
			_tokenExiredCallback = null;
			_notificationExceptionCallback = null;
			_connectionSuccessfullCallBack = null;
		}

		public virtual bool Subscribe(SubscribeArguments subscribeArguments)
		{
			return Subscribe(subscribeArguments.Channels, subscribeArguments.RunSubscribeCallback);
		}

		/// <summary>
		/// A false result and a thrown exception both end in RunResultCallback(false, 0); success
		/// passes (true, 0).
		/// </summary>
		public virtual void SubscribeAsync(SubscribeArguments subscribeArguments)
		{
			try
			{
				if (Subscribe(subscribeArguments))
				{
					subscribeArguments.RunResultCallback(true, 0);
				}
				else
				{
					subscribeArguments.RunResultCallback(false, 0);
				}
			}
			catch (Exception e)
			{
				ManageException($"signalr subscribe failure: {e.Message}", e);
				subscribeArguments.RunResultCallback(false, 0);
			}
		}

		public bool Unsubscribe(UnsubscribeArguments unsubscribeArguments)
		{
			return Unsubscribe(unsubscribeArguments.Channels);
		}

		/// <summary>
		/// Reports true whenever Unsubscribe returns without throwing, whatever bool it returns.
		/// </summary>
		public virtual void UnsubscribeAsync(UnsubscribeArguments unsubscribeArguments)
		{
			try
			{
				Unsubscribe(unsubscribeArguments);
				unsubscribeArguments.RunResultCallback(true, 0);
			}
			catch (Exception e)
			{
				ManageException($"SignalR unsubscribe failure: {e.Message}", e);
				unsubscribeArguments.RunResultCallback(false, 0);
			}
		}

		public virtual void Publish(PublishArguments publishArguments)
		{
			Publish(publishArguments.Channel, publishArguments.Json, publishArguments.FailureCallback, publishArguments.SuccessCallback);
		}

		/// <summary>
		/// Returns null when there is no credential provider or it yields no token. Otherwise the
		/// compressed token bytes are Base64-encoded into a "Bearer ..." header value.
		/// </summary>
		protected override string GetAuthorizationHeader()
		{
			if (_serviceCredentialProvider == null)
			{
				return null;
			}

			var credentialToken = _serviceCredentialProvider.GetCredentialToken();
			if (credentialToken == null)
			{
				return null;
			}
			return new AuthenticationHeaderValue("Bearer", Convert.ToBase64String(credentialToken.CompressedToken)).ToString();
		}

		protected override void ManageException(string message, Exception e)
		{
			CyvivexClientMakelog("ManageException - Message : " +  message + " - Exception : " + e.Message);
			_notificationExceptionCallback?.Invoke(message, new NotificationError { Exception = e, Message = message, StackTrace = Environment.StackTrace });
		}

		protected override string GetNotificationUrl()
		{
			// Appends "/signalr" to the NotificationServer app setting; a missing setting yields
			// just "/signalr".
			return ConfigurationManager.AppSettings["NotificationServer"] + "/signalr";
		}

		protected override string GetHubName()
		{
			return "CyvivexHub";
		}

		/// <summary>
		/// Attaches the callback only if a hub connection already exists; called earlier, it
		/// silently does nothing.
		/// </summary>
		public virtual void BindOnConnectSuccess(BindConnectArguments connectArguments)
		{
			if (_hubConnection != null)
			{
				OnConnectSuccess += () => connectArguments.ConnectCallback();
			}
		}

		/// <summary>
		/// Prefixes the message and never lets a logging failure escape, so it can be used inside
		/// catch blocks.
		/// </summary>
		protected void CyvivexClientMakelog(string message)
		{
			try
			{
				InternalMakelog("SignalRNotificationClientBase : " + message);
			}
			catch
			{
				// ignored
			}
		}

		private void InternalMakelog(string message)
		{
			try
			{
				MessageLogger.Send(new SignalRLog { Message = message });
			}
			catch
			{
				// ignored
			}
		}

		#region INotificationClient
		
		Guid INotificationClient.ClientId => ClientId;

		bool INotificationClient.IsConnected => IsConnected;

		#endregion INotificationClient
	}
}
