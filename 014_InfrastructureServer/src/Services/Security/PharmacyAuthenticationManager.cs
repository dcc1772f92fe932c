/*
 * A WCF service authentication manager that authenticates each incoming message from its
 * Authorization header. Credentials are resolved by an AuthenticationHandler set up for the
 * application server, and a missing header or a failed lookup becomes a fault. On success the
 * principal and the security context are stored in the message properties, where
 * PharmacyAuthorizationPolicy picks them up.
 */
using System;
using System.Collections.ObjectModel;
using System.Security.Claims;
using System.Net;
using System.IdentityModel.Policy;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Infrastructure.Common;
using Infrastructure.Common.Configuration;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Resources;
using Infrastructure.DataContract.Enum;
using Infrastructure.Server.Common;

namespace Infrastructure.Server.Services.Security
{
	public class PharmacyAuthenticationManager : ServiceAuthenticationManager
	{
		#region Fields

		/// <summary>
		/// AuthenticationHandler
		/// </summary>
		private readonly AuthenticationHandler _authenticationHandler;

		#endregion

		#region Constructors

		public PharmacyAuthenticationManager()
		{
			// Same handler setup as the web module, but with the application server source and
			// ApplicationConfigurationReader.
			_authenticationHandler = new AuthenticationHandler
			{
				Environment = AuthenticationHandler.Source.AppServer,
				ConfigurationReaderType = typeof(ApplicationConfigurationReader)
			};
		}

		#endregion

		#region Methods

		/// <summary>
		/// Get ClientIPAddress
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		protected string GetIpAddressFromMessage(Message message)
		{

			// Each missing piece, from the message down to its remote endpoint property, yields
			// null rather than an exception. A loopback address becomes the host's local address,
			// and an unparsable one is returned raw.
			if (message == null)
			{
				return null;
			}

			var messageProperties = message.Properties;

			if (messageProperties == null)
			{
				return null;
			}

			object remoteEndpointMessageProperty;

			if (!messageProperties.TryGetValue(RemoteEndpointMessageProperty.Name, out remoteEndpointMessageProperty))
			{
				return null;
			}

			var remoteAddress = remoteEndpointMessageProperty as RemoteEndpointMessageProperty;

			if (remoteAddress == null)
			{
				return null;
			}

			string ip;

			IPAddress ipAddress;

			if (IPAddress.TryParse(remoteAddress.Address, out ipAddress))
			{
				ip = IPAddress.IsLoopback(ipAddress) ? IpAddressHostResolver.GetLocalIpAddress().ToString() : ipAddress.ToString();
			}
			else
			{
				ip = remoteAddress.Address;
			}

			return ip;
		}

		/// <summary>
		/// Authenticate
		/// </summary>
		/// <param name="authPolicy"></param>
		/// <param name="listenUri"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public override ReadOnlyCollection<IAuthorizationPolicy> Authenticate(ReadOnlyCollection<IAuthorizationPolicy> authPolicy, Uri listenUri, ref Message message)
		{
			var authorization = SecurityTokenReader.GetAuthorizationHeader(OperationContext.Current);

			// Only a null header raises a fault here; an empty one is passed on to the handler.
			if (authorization == null)
			{
				throw FaultManager.GenerateFault(eErrorCodes.AccountNotFound, Global.AccountNotFound);
			}

			string scheme;

			ISecurityContextInstance instance;

			var inputParameters = new AuthenticationHandler.CredentialInputParameters(listenUri.AbsoluteUri, GetIpAddressFromMessage(message), authorization);

			if (!_authenticationHandler.GetCredentials(inputParameters, out scheme, out instance))
			{
				throw FaultManager.GenerateFault(eErrorCodes.NoAccessFailure, Global.AccessDenied);
			}

			var principal = new ClaimsPrincipal(instance.UserContext.ClaimsIdentity);

			// PharmacyAuthorizationPolicy.Evaluate reads exactly these two keys, so renaming
			// either one breaks the hand-off.
			message.Properties["Principal"] = principal;
			message.Properties[typeof(SecurityContextInstance).Name] = instance;

			// No policies are returned; the principal reaches authorization through the message
			// properties instead.
			return new ReadOnlyCollection<IAuthorizationPolicy>(new IAuthorizationPolicy[0]);
		}

		#endregion
	}
}
