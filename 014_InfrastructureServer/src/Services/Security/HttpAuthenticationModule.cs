/*
 * An ASP.NET HTTP module that sets up the caller's identity for each web request in one of two
 * ways. When the request carries a session token cookie, it reads that token, wraps it with the
 * client IP into a SAML user context token, and stores the resulting security context through the
 * configured provider. Otherwise it reads the Authorization header, resolves it through
 * AuthenticationHandler, and sets the request and thread principal. It may then write a session
 * cookie, so that later requests take the cookie path. A separate handler moves the session
 * token's lifetime forward when the token needs renewal.
 */
using System;
using System.IdentityModel.Services;
using System.IdentityModel.Tokens;
using System.Net;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Web;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.Server.Configuration;
using Infrastructure.Server.Extensions;

namespace Infrastructure.Server.Services.Security
{
	/// <summary>
	///     WebSite authentication http module
	/// </summary>
	public class HttpAuthenticationModule : IHttpModule
	{
		#region Fields
		/// <summary>
		/// AuthenticationHandler
		/// </summary>
		private readonly AuthenticationHandler _authenticationHandler;

		/// <summary>
		/// Name of a request cookie whose value, parsed as a boolean, lets a Basic-scheme login
		/// still be persisted into a session cookie.
		/// </summary>
		private const string PersistConnectionCookie = "PersistConnection";
		#endregion

		#region Constructors

		/// <summary>
		///     Constructor
		/// </summary>
		public HttpAuthenticationModule()
		{
			// Each module instance has one handler, set up for the web server side and reading its
			// settings through WebConfigurationReader; it turns header credentials or a user
			// context token into a security context instance.
			_authenticationHandler = new AuthenticationHandler
							{
								Environment = AuthenticationHandler.Source.WebServer,
								ConfigurationReaderType = typeof(WebConfigurationReader)
							};

		}

		#endregion

		#region Methods

		/// <summary>
		///     Initializes a module and prepares it to handle requests.
		/// </summary>
		/// <param name="context">Http Application object.</param>
		public void Init(HttpApplication context)
		{
			// AuthenticateRequest fires for every request this application handles, so
			// ContextOnAuthenticateRequest runs before any handler sees the request.
			context.AuthenticateRequest += ContextOnAuthenticateRequest;

			FederatedAuthentication.SessionAuthenticationModule.SessionSecurityTokenReceived += SessionAuthenticationModuleOnSessionSecurityTokenReceived;
			FederatedAuthentication.WSFederationAuthenticationModule.AuthorizationFailed += WSFederationAuthenticationModule_AuthorizationFailed;
		}

		/// <summary>
		/// Sliding expiration: when the token reader reports that the received token must be
		/// renewed and gives a non-zero inactivity window, the token is replaced by one with the
		/// same principal, context and persistence, valid from now until now plus that window. For
		/// example, a 20-minute window at 10:00 UTC gives a token valid until 10:20.
		/// </summary>
		private void SessionAuthenticationModuleOnSessionSecurityTokenReceived(object sender, SessionSecurityTokenReceivedEventArgs sessionSecurityTokenReceivedEventArgs)
		{
			// Captured once so the new token's start and end use the same base time.
			var validFrom = DateTime.UtcNow;
			TimeSpan inactivityTime;

			if (!SecurityTokenReader.HasToBeRenewed(sessionSecurityTokenReceivedEventArgs.SessionToken, out inactivityTime) || inactivityTime == TimeSpan.Zero)
			{
				return;
			}

			var sessionAuthenticationModule = sender as SessionAuthenticationModule;

			sessionSecurityTokenReceivedEventArgs.SessionToken = sessionAuthenticationModule.CreateSessionSecurityToken(sessionSecurityTokenReceivedEventArgs.SessionToken.ClaimsPrincipal, sessionSecurityTokenReceivedEventArgs.SessionToken.Context, validFrom, validFrom.Add(inactivityTime), sessionSecurityTokenReceivedEventArgs.SessionToken.IsPersistent);
			// Tells the session module to write the renewed token back to the client as the
			// cookie.
			sessionSecurityTokenReceivedEventArgs.ReissueCookie = true;
		}

		private void WSFederationAuthenticationModule_AuthorizationFailed(object sender, AuthorizationFailedEventArgs e)
		{
		}

		/// <summary>
		///     Authenticates the incoming request.
		/// </summary>
		/// <param name="sender">
		///     HttpApplication object
		/// </param>
		/// <param name="eventArgs">
		///     EventArgs object
		/// </param>
		private void ContextOnAuthenticateRequest(object sender, EventArgs eventArgs)
		{
			// The sender is the HttpApplication this handler was attached to in Init.
			var context = (HttpApplication)sender;
			
            var requestWrapper = new HttpRequestWrapper(context.Request);

			var sessionAuthenticationModule = FederatedAuthentication.SessionAuthenticationModule;
			var wsFederationAuthenticationModule = FederatedAuthentication.WSFederationAuthenticationModule;

			ISecurityContextInstance securityContextInstance;

			var containsSessionToken = sessionAuthenticationModule.ContainsSessionTokenCookie(requestWrapper.Cookies);

			// Clear principal
			context.Context.User = null;
			// Clear principal for current thread
			Thread.CurrentPrincipal = null;

			// The principal was cleared just above, so each early return below leaves the request
			// anonymous as far as this module is concerned. A sign-in response without a session
			// cookie is left to the WS-Federation module; only the cookie case is handled here.
			if (wsFederationAuthenticationModule.CanReadSignInResponse(requestWrapper) || containsSessionToken)
			{
				if (!containsSessionToken)
				{
					return;
				}

				// An existing security context item means the context is already set for this
				// request, so it is not rebuilt.
				if (SecurityContextProviderSection.Instance.GetProviderInstance().GetSecurityContextItem() != null)
				{
					return;
				}

				SessionSecurityToken sessionSecurityToken;

				if (!sessionAuthenticationModule.TryReadSessionTokenFromCookie(out sessionSecurityToken))
				{
					return;
				}

				// The raw cookie value and the parsed session token are combined into a SAML-typed
				// user context token that carries the client IP.
				var userContextToken = new UserContextToken(new UserContextTokenParameters(sessionAuthenticationModule.CookieHandler.Read(), sessionSecurityToken, TokenType.SAML)
				{
					IpAddress = GetIpAddressFromHttpRequest(requestWrapper)
				});

				// A token with no lifetime, or one that is no longer valid, produces no security
				// context; this branch never assigns the request principal itself.
				if (userContextToken.Lifetime == null || !userContextToken.Lifetime.IsValid())
				{
					return;
				}

				securityContextInstance = _authenticationHandler.CreateSecurityContextInstance(userContextToken);

				SecurityContextProviderSection.Instance.GetProviderInstance().SetSecurityContextItem(securityContextInstance);

				return;
			}

			// When the WS-Federation configuration requires HTTPS, header credentials on a plain
			// HTTP request are ignored and the request stays anonymous.
			if (FederatedAuthentication.FederationConfiguration.WsFederationConfiguration.RequireHttps && !requestWrapper.IsSecureConnection)
			{
				return;
			}

			var authorizationHeader = SecurityTokenReader.GetAuthorizationHeader(requestWrapper);

			// No header, or a header of only whitespace, means an anonymous request.
			if (string.IsNullOrWhiteSpace(authorizationHeader))
			{
				return;
			}

			// The handler receives the request's public URL, the client IP and the raw header; it
			// reports the scheme used and the resulting security context.
			var inputParameters = new AuthenticationHandler.CredentialInputParameters(requestWrapper.GetPublicUrl().AbsoluteUri, GetIpAddressFromHttpRequest(requestWrapper), authorizationHeader);

			string scheme;

			if (!_authenticationHandler.GetCredentials(inputParameters, out scheme, out securityContextInstance))
			{
				return;
			}

			// The same principal goes to the HTTP context and to the current thread, so code
			// reading either one sees the identity.
			var principal = new ClaimsPrincipal(securityContextInstance.UserContext.ClaimsIdentity);
			

			// Set http context user to the specified principal
			context.Context.User = principal;
			// Set current thread user to the specified principal
			Thread.CurrentPrincipal = principal;

			SecurityContextProviderSection.Instance.GetProviderInstance().SetSecurityContextItem(securityContextInstance);

			var persistConnectioIfExl = requestWrapper.Cookies.Get(PersistConnectionCookie);

			var persist = false;

			if (persistConnectioIfExl != null)
			{
				// TryParse leaves persist false for any value other than true or false, for
				// example a cookie value of yes.
				bool.TryParse(persistConnectioIfExl.Value, out persist);
			}
			
			// Any scheme other than Basic is always persisted into a full, non-reference session
			// cookie; Basic is persisted only when the PersistConnection cookie holds true. The
			// comparison ignores case, so basic counts as Basic.
			if (!scheme.Equals("Basic", StringComparison.InvariantCultureIgnoreCase) || persist)
			{
				IdentityPersistance.Persist(principal, byReference: false);
			}			
		}

		/// <summary>
		///     Get the IP Address from the Http request.
		/// </summary>
		/// <param name="request">
		///     Http Request
		/// </param>
		/// <returns>
		///     Cliend IP Address
		/// </returns>
		protected string GetIpAddressFromHttpRequest(HttpRequestWrapper request)
		{
			IPAddress ip;

			if (!string.IsNullOrEmpty(request.UserHostAddress) && IPAddress.TryParse(request.UserHostAddress, out ip))
			{
				if (IPAddress.IsLoopback(ip))
				{
					return IpAddressHostResolver.GetLocalIpAddress().ToString();
				}

				return ip.ToString();
			}

			return request.UserHostAddress;
		}

		/// <summary>
		///     Dispose method
		/// </summary>
		public void Dispose()
		{
		}
		#endregion
	}
}
