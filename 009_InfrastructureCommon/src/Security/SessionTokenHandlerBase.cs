/*
 * Manages a system-level session with a security token service: it obtains a token for a
 * workstation using configured system credentials, renews it, and uses it to request further
 * tokens. Assigning SystemToken reads the token's attributes into the workstation, tenant,
 * fast-user-access mode and renewal threshold properties. StartSession has to run first, because
 * RenewSession and ValidateSecurityToken both pass the current SystemToken. A session service
 * endpoint is derived from the username issuer's endpoint and cached on first use. Subclasses
 * implement the session, user, SMS and configuration operations declared abstract here.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Configuration;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Selectors;
using System.IdentityModel.Services.Configuration;
using System.IdentityModel.Tokens;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Security;
using Infrastructure.Common.Configuration;
using Infrastructure.Common.Constant;
using Infrastructure.Common.Context;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Properties;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Claims;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Session;
using Microsoft.Practices.ObjectBuilder2;

namespace Infrastructure.Common.Security
{
    /// <summary>
    /// Holds the system token and the values read from it; subclasses supply the service calls
    /// declared abstract below.
    /// </summary>
    public abstract class SessionTokenHandlerBase : TokenHandlerBase
    {
        /// <summary>
        /// Cache behind SessionBinding; null until that property is first read.
        /// </summary>
        private IEndpointConfiguration _sessionBinding;

        public abstract IList<SessionDataContract> GetList(Guid applicationId, int? tenantId = null);

        public abstract void UpdateState(Guid applicationId, Guid userUid, SessionState state, TimeSpan? logoutDelay);

        public abstract IList<UserCyvivexAccessDataContract> GetUserCyvivexAccess(Int16 feature);

        public abstract ApplicationUserDataContract GetApplicationUserByLogin(string login);

        public abstract DataContractBase CreateSmsTask(SmsRequestDataContract request);

        public abstract ApplicationUserResetPasswordResultDataContract ResetPassword(DataContractBase dataContract);

        public abstract bool IsPharmacyLinkB2BNetworkActive();

        public abstract ConfigurationDataContract ReadConfiguration(ReadConfigurationDataContract request);

        /// <summary>
        /// Built by CreateSessionBinding on the first read and the same instance is returned on
        /// every later read.
        /// </summary>
        protected IEndpointConfiguration SessionBinding
        {
            get
            {
                if (_sessionBinding != null) return _sessionBinding;
                return _sessionBinding ?? (_sessionBinding = CreateSessionBinding());
            }
        }
        /// <summary>
        /// Only forwards the reader to the base; SystemToken starts null, so IsOpen is false until
        /// a token is issued.
        /// </summary>
        protected SessionTokenHandlerBase(IConfigurationReader configurationReader) : base(configurationReader) { }

        private GenericXmlSecurityToken _systemToken;

        /// <summary>
        /// The setter stores the token, then parses its attributes. Each claim must be present and
        /// parseable, otherwise the Parse call throws. Because the field is assigned first, such a
        /// failure leaves the new token stored while the later properties keep their previous
        /// values.
        /// </summary>
        protected GenericXmlSecurityToken SystemToken
        {
            get { return _systemToken; }
            set
            {
                _systemToken = value;

                var samlToken = SecurityTokenReader.Read(_systemToken);
                // Attributes are matched by their short claim name. Enum.Parse accepts either a
                // member name or a numeric string.
                FastUserAccessMode = (FastUserAccess) Enum.Parse(typeof (FastUserAccess), SecurityTokenReader.GetAttributeValue(samlToken, attribute => (attribute.Name == FastUserAccessClaimName)));
                WorkstationId = Guid.Parse(SecurityTokenReader.GetAttributeValue(samlToken, attribute => (attribute.Name == WorkstationIdClaimName)));
                SystemRenewalTreshold = SecurityTokenReader.GetTresholdToRenew(_systemToken);
                TenantId = Int32.Parse(SecurityTokenReader.GetAttributeValue(samlToken, attribute => (attribute.Name == TenantIdClaimName)));
            }
        }

        /// <summary>
        /// Written only by the SystemToken setter, so it always reflects the last assigned token.
        /// </summary>
        public TimeSpan SystemRenewalTreshold { get; private set; }

        /// <summary>
        /// Protected setter, so subclasses may change the mode after the token has set it.
        /// </summary>
        public FastUserAccess FastUserAccessMode { get; protected set; }

        public Guid WorkstationId { get; private set; }

        public int TenantId { get; private set; }

        /// <summary>
        /// True as soon as any token has been assigned; the token's expiry is not checked.
        /// </summary>
        public bool IsOpen
        {
            get { return SystemToken != null; }
        }

        /// <summary>
        /// The session endpoint reuses the username issuer's address: everything from the first
        /// "/Service.svc" onward is replaced with "/Session.svc", and the issuer's identity is
        /// kept. If "/Service.svc" is absent, IndexOf returns -1 and Substring throws.
        /// </summary>
        private IEndpointConfiguration CreateSessionBinding()
        {
            var ssoBinding = Issuers[SecurityChannelType.UsernameSecurityService];

            var absoluteUri = ssoBinding.EndpointAddress.Uri.AbsoluteUri;

            var endPointAddress = new EndpointAddress(new Uri(string.Format("{0}/Session.svc", absoluteUri.Substring(0, absoluteUri.IndexOf("/Service.svc", StringComparison.Ordinal)))), ssoBinding.EndpointAddress.Identity);

            // With SSL offload the issued-token configuration is returned directly, and the
            // WSHttpBinding cast below is never reached.
            if (IsSslOffloadBinding)
            {
                return GetIssuedTokenEndPointConfiguration(endPointAddress);
            }

            // The cast throws InvalidCastException if the issuer binding is not a WSHttpBinding.
            var httpBinding = (WSHttpBinding) ssoBinding.Binding;
            // Message maps to Message; any other mode maps to TransportWithMessageCredential.
            var federationSecurityMode = httpBinding.Security.Mode == SecurityMode.Message ? WSFederationHttpSecurityMode.Message : WSFederationHttpSecurityMode.TransportWithMessageCredential;
            // Tokens for this binding are obtained from the username issuer using that issuer's
            // own binding and address. It uses a symmetric key, with no security context session
            // and no service-credential negotiation. The maximum received size is Int32.MaxValue.
            var wsFederationHttpBinding = new WS2007FederationHttpBinding(federationSecurityMode)
                                              {
                                                  TransactionFlow = false,
                                                  BypassProxyOnLocal = true,
                                                  MaxReceivedMessageSize = 2147483647L,
                                                  MaxBufferPoolSize = 32767L,
                                                  Security = new WSFederationHttpSecurity
                                                                 {
                                                                     Mode = federationSecurityMode,
                                                                     Message = new FederatedMessageSecurityOverHttp
                                                                                   {
                                                                                       AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Basic256,
                                                                                       EstablishSecurityContext = false,
                                                                                       IssuedKeyType = SecurityKeyType.SymmetricKey,
                                                                                       IssuerBinding = ssoBinding.Binding,
                                                                                       IssuerAddress = ssoBinding.EndpointAddress,
                                                                                       NegotiateServiceCredential = false
                                                                                   }
                                                                 }
                                              };

            return new EndpointConfiguration(wsFederationHttpBinding, endPointAddress);
        }

        /// <summary>
        /// Short claim names are the last path segment of each claim-type URI, computed once per
        /// type and compared with attribute names in the SystemToken setter.
        /// </summary>
        private static readonly string FastUserAccessClaimName = new Uri(ClaimType.FastUserAccess).Segments.Last();

        private static readonly string WorkstationIdClaimName = new Uri(ClaimType.WorkstationUid).Segments.Last();

        private static readonly string TenantIdClaimName = new Uri(ClaimType.TenantId).Segments.Last();

        /// <summary>
        /// The username is the configured system user, a pipe, and the workstation id as 32 hex
        /// digits without hyphens (format "N"). Assigning the issued token to SystemToken triggers
        /// attribute parsing.
        /// </summary>
        public void StartSession(Guid applicationId, Guid workstationId)
        {
            var userCredential = new UserCredential()
            {
                Username = string.Format("{0}|{1}", Settings.Default.SystemUser, workstationId.ToString("N")),
                Password = StrongPasswordEncrypter.Decrypt(Settings.Default.SystemPwd)
            };

            var tokenParameters = new SystemTokenParameters(
                Issuers[SecurityChannelType.UsernameSecurityService], applicationId, userCredential)
            {
                OriginalAddress = new EndpointAddress(new Uri("http://tokenservice.example/STS"), GetIdentity()),
                EndPointConfiguration = GetUserNameEndPointConfiguration(),
                AdditionnalContextItems = applicationId == ApplicationType.Cyvivex ? new[] { new ContextItem(new Uri(ClaimType.SoftwareVersion), CurrentAssemblyVersion) } : null
            };


            SystemToken = Issue(tokenParameters);
        }

        /// <summary>
        /// The current SystemToken is the renewal input, so StartSession must have run first. The
        /// renewed token replaces it and its attributes are read again.
        /// </summary>
        public void RenewSession(Guid applicationId)
        {
            var tokenParameters = new SystemTokenParameters(SystemToken, null, applicationId)
            {
                OriginalAddress = new EndpointAddress(new Uri("http://tokenservice.example/STS"), GetIdentity()),
                EndPointConfiguration = GetIssuedTokenEndPointConfiguration(null),
                AdditionnalContextItems = applicationId == ApplicationType.Cyvivex ? new[] { new ContextItem(new Uri(ClaimType.SoftwareVersion), CurrentAssemblyVersion) } : null                
            };

            SystemToken = Renew(tokenParameters);
        }

        /// <summary>
        /// Requests a new token over a WS-Trust channel authenticated with the current SystemToken.
        /// result is true only when the response converts to a GenericXmlSecurityToken. Otherwise
        /// the method returns null with result false.
        /// </summary>
        protected GenericXmlSecurityToken ValidateSecurityToken(TokenParameters tokenParameters, out bool result)
        {
            // Preset so that a response not convertible to the expected token type reports false.
            result = false;

            var channelFactory = CreateChannelFactoryWithIssuedToken(tokenParameters.EndPointConfiguration);
            var channel = (WSTrustChannel)channelFactory.CreateChannelWithIssuedToken(SystemToken);

            var rst = new RequestSecurityToken
            {
                AppliesTo = new EndpointReference(tokenParameters.OriginalAddress.Uri.AbsoluteUri),
                KeyType = KeyTypes.Symmetric,
                KeySizeInBits = KeySizeInBits,
                Context = tokenParameters.ContextIdentifier.HasValue ? tokenParameters.ContextIdentifier.Value.ToString("N") : null,
                RequestType = RequestTypes.Issue
            };

            var context = new AdditionalContext();

            // Send the User uid to the Secure Token Service using a dedicated claim
            if (tokenParameters.UserCredential.UserUid.HasValue)
                context.Items.Add(new ContextItem(new Uri("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/sid"), tokenParameters.UserCredential.UserUid.GetValueOrDefault().ToString("N")));

            // Send the User private uid to the Secure Token Service using a dedicated claim
            if (!string.IsNullOrEmpty(tokenParameters.UserCredential.PrivateIdentifier))
                context.Items.Add(new ContextItem(new Uri(ClaimType.FastUserPid), tokenParameters.UserCredential.PrivateIdentifier));

            // Send the User password to the Secure Token Service using a dedicated claim
            if (!string.IsNullOrEmpty(tokenParameters.UserCredential.Password))
                context.Items.Add(new ContextItem(new Uri("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/hash"), tokenParameters.UserCredential.Password));

            // Caller-supplied items are added after the credential claims.
            if (tokenParameters.AdditionnalContextItems != null && tokenParameters.AdditionnalContextItems.Any())
                tokenParameters.AdditionnalContextItems.ForEach(item => context.Items.Add(item));

            // AdditionalContext is attached only when at least one item exists, so an empty
            // context element is never sent.
            if (context.Items.Any())
                rst.AdditionalContext = context;

            RequestSecurityTokenResponse rstr = null;

            try
            {
                // Issue and GetTokenFromResponse are each retried separately. rstr is filled by
                // the first call before the second reads it.
                ServiceCallManager.ExecuteWithRetry(() => channel.Issue(rst, out rstr));

                var samlToken = ServiceCallManager.ExecuteWithRetry(() => channel.GetTokenFromResponse(rst, rstr)) as GenericXmlSecurityToken;
                if (samlToken != null)
                    result = true;

                // Close proxy and channel factory
                channel.Close();
                // The channel and factory are closed on the success path; an exception thrown
                // above aborts them.
                channelFactory.Close();

                return samlToken;
            }
            catch
            {
                // Any failure aborts both channel and factory, then rethrows the original
                // exception unchanged.
                channel.Abort();
                channelFactory.Abort();
                throw;
            }
        }
    }
}
