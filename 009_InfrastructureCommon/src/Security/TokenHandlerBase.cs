/*
 * Requests, validates, renews and cancels security tokens against a WS-Trust security token
 * service on behalf of derived handlers. Each operation fills missing endpoint data on the
 * TokenParameters object from the configured Issuers and builds a fresh WSTrustChannelFactory. It
 * then sends one RequestSecurityToken over a channel through ServiceCallManager.ExecuteWithRetry
 * and closes the channel, then the factory. Issue authenticates with a user name and password,
 * while Validate, Renew and Cancel authenticate the channel with a token that was issued earlier.
 * When SSL offloading is configured, issuance addresses are moved from http to https and
 * issued-token calls use an SslOffloadBinding.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Protocols.WSTrust;
using System.IdentityModel.Tokens;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Security;
using Infrastructure.Common.Configuration;
using Infrastructure.Common.CustomBinding;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Claims;
using Microsoft.Practices.ObjectBuilder2;
using System.Security.Cryptography.X509Certificates;

namespace Infrastructure.Common.Security
{
    /// <summary>
    /// Holds the issuer configuration read once at construction. Subclasses call the protected
    /// operations and choose the TokenParameters subtype, which decides whether a lifetime is
    /// requested.
    /// </summary>
    public abstract class TokenHandlerBase
    {
        /// <summary>
        /// Mutable request bag for one STS call. When EndPointConfiguration or OriginalAddress is
        /// null, the operations fill it in place, so a reused instance keeps the values set by its
        /// first call.
        /// </summary>
        protected class TokenParameters
        {
            public Guid? ContextIdentifier { get; private set; }

            public UserCredential UserCredential { get; private set; }

            public TokenParameters(SecurityToken originalToken = null, UserCredential userCredential = null, Guid? contextIdentifier = null)
            {
                OriginalToken = originalToken;
                UserCredential = userCredential;
                ContextIdentifier = contextIdentifier;
            }

            /// <summary>
            /// Chains to the first constructor with a null context and then assigns the context, so
            /// the result is the same as passing it straight through. Setting EndPointConfiguration
            /// here stops the operations from falling back to the issuer defaults.
            /// </summary>
            public TokenParameters(IEndpointConfiguration endpointConfiguration, Guid? contextIdentifier, SecurityToken originalToken = null, UserCredential userCredential = null)
                : this(originalToken, userCredential, null)
            {
                EndPointConfiguration = endpointConfiguration;
                ContextIdentifier = contextIdentifier;
            }

            public IEndpointConfiguration EndPointConfiguration { get; set; }
            public SecurityToken OriginalToken { get; private set; }
            public EndpointAddress OriginalAddress { get; set; }
            /// <summary>
            /// Extra context items copied into the request's AdditionalContext on issue and
            /// renewal. Validation and cancellation ignore them.
            /// </summary>
            public IEnumerable<ContextItem> AdditionnalContextItems { get; set; }
            /// <summary>
            /// Token that authenticates the channel in Validate. The token being checked there is
            /// OriginalToken.
            /// </summary>
            public SecurityToken SystemToken { get; set; }
        }
        /// <summary>
        /// Marker subtype: passing it instead of TokenParameters makes GenerateLifeTime request an
        /// explicit lifetime of MaximumTimeSpan.
        /// </summary>
        protected class SystemTokenParameters : TokenParameters
        {
            public SystemTokenParameters(SecurityToken originalToken = null, UserCredential userCredential = null, Guid? contextIdentifier = null) : base(originalToken, userCredential, contextIdentifier)
            {
            }

            public SystemTokenParameters(IEndpointConfiguration endpointConfiguration, Guid? contextIdentifier, UserCredential userCredential = null)
                : base(endpointConfiguration, contextIdentifier, null, userCredential)
            { }
        }
        /// <summary>
        /// Two days. It is used only as the requested lifetime for system tokens.
        /// </summary>
        protected static readonly TimeSpan MaximumTimeSpan = TimeSpan.Parse("2.00:00:00");
        protected bool IsSslOffloadBinding;
        /// <summary>
        /// Static, so the version computed on first access, from the assembly that defines the
        /// runtime type, is shared by every instance and every derived type.
        /// </summary>
        private static string _currentAssemblyVersion;

        protected string CurrentAssemblyVersion
        {
            get { return _currentAssemblyVersion ?? (_currentAssemblyVersion = Assembly.GetAssembly(GetType()).GetAssemblyVersion()); }
        }
        protected const int KeySizeInBits = 256;
        /// <summary>
        /// Configured endpoints keyed by channel type. Indexing a missing key throws, so any
        /// operation that defaults OriginalAddress needs the UsernameSecurityService entry, and the
        /// default issued-token configuration needs IssuedTokenSecurityService.
        /// </summary>
        protected Dictionary<SecurityChannelType, IEndpointConfiguration> Issuers;

        #region ctor
        protected TokenHandlerBase(IConfigurationReader configurationReader)
        {
            var reader = configurationReader;
            Issuers = reader.Issuers;
            IsSslOffloadBinding = reader.IsSslOffloadBinding;
        }
        #endregion

        /// <summary>
        /// Requires a non-null userCredential. For a password change, old, new and confirmation are
        /// joined by tabs in the password field: Password "a", NewPassword "b" and confirmation "b"
        /// give "a\tb\tb". If either new field is empty, only the plain password is sent.
        /// </summary>
        private static void AssignCredential(WSTrustChannelFactory factory, UserCredential userCredential)
        {
            if (factory.Credentials != null)
            {
                factory.Credentials.UserName.UserName = userCredential.Username;
                factory.Credentials.UserName.Password = userCredential.Password;
                if (!string.IsNullOrEmpty(userCredential.NewPassword) &&
                    !string.IsNullOrEmpty(userCredential.NewPasswordConfirmation))
                {
                    factory.Credentials.UserName.Password = String.Format("{0}\t{1}\t{2}", userCredential.Password,
                                                                           userCredential.NewPassword,
                                                                           userCredential.NewPasswordConfirmation);
                }
            }
        }

        #region Issuance
        protected GenericXmlSecurityToken Issue(TokenParameters tokenParameters)
        {
            string token;
            return Issue(tokenParameters, out token);
        }
        /// <summary>
        /// Defaults go to the user-name issuer, because issuance authenticates with a user name and
        /// password. The raw token XML is returned through token.
        /// </summary>
        protected GenericXmlSecurityToken Issue(TokenParameters tokenParameters, out string token)
        {
            if (tokenParameters.EndPointConfiguration == null)
                tokenParameters.EndPointConfiguration = GetUserNameEndPointConfiguration();
            if (tokenParameters.OriginalAddress == null)
                tokenParameters.OriginalAddress = Issuers[SecurityChannelType.UsernameSecurityService].EndpointAddress;
            if (IsSslOffloadBinding && tokenParameters.OriginalAddress.Uri.Scheme == "http")
                tokenParameters.OriginalAddress = new EndpointAddress(tokenParameters.OriginalAddress.Uri.ToString().Replace("http:", "https:"));

            var factory = CreateChannelFactoryWithCredential(tokenParameters);
            var result = IssueSecurityTokenUsingFactory(factory, tokenParameters);
            // Closed before the null check, so a missing token still releases the factory.
            factory.Close();
            if (result == null)
            {
                throw new CommunicationException("No token has been received from security token service");
            }
            token = result.TokenXml.OuterXml;
            return result;
        }

        /// <summary>
        /// Returns null for plain TokenParameters, which leaves the lifetime to the STS. For system
        /// tokens requested at 10:00 UTC, the window ends at 10:00 UTC two days later.
        /// </summary>
        private static Lifetime GenerateLifeTime(TokenParameters tokenParameters)
        {
            var currentDateTime = DateTime.UtcNow;
            if (tokenParameters is SystemTokenParameters)
            {
                return new Lifetime(currentDateTime, currentDateTime.Add(MaximumTimeSpan));
            }
            return null;
        }
        /// <summary>
        /// Builds an issue request for a symmetric 256-bit key scoped to OriginalAddress. The
        /// context is the Guid in "N" format (32 hex digits, no hyphens), or null. UserCredential
        /// must be non-null here.
        /// </summary>
        private static GenericXmlSecurityToken IssueSecurityTokenUsingFactory(WSTrustChannelFactory factory, TokenParameters tokenParameters)
        {
            var channel = factory.CreateChannel();
            var rst = new RequestSecurityToken
            {
                AppliesTo = new EndpointReference(tokenParameters.OriginalAddress.Uri.AbsoluteUri),

                RequestType = RequestTypes.Issue,
                KeyType = KeyTypes.Symmetric,
                KeySizeInBits = KeySizeInBits,

                Lifetime = GenerateLifeTime(tokenParameters),
                Context = tokenParameters.ContextIdentifier.HasValue ? tokenParameters.ContextIdentifier.Value.ToString("N") : null,
                AdditionalContext = new AdditionalContext()
            };
            // The private identifier travels as a context item under the FastUserPid claim type.
            if (!string.IsNullOrEmpty(tokenParameters.UserCredential.PrivateIdentifier))
            {
                rst.AdditionalContext.Items.Add(new ContextItem(new Uri(ClaimType.FastUserPid), tokenParameters.UserCredential.PrivateIdentifier));
            }

            // With an original token the request becomes a delegation, in which the new token acts
            // as the original token's subject.
            if (tokenParameters.OriginalToken != null)
            {
                rst.ActAs = new SecurityTokenElement(tokenParameters.OriginalToken);
            }

            if (tokenParameters.AdditionnalContextItems != null && tokenParameters.AdditionnalContextItems.Any())
            {
                tokenParameters.AdditionnalContextItems.ForEach(item => rst.AdditionalContext.Items.Add(item));
            }

            // The as cast yields null for any other token type, and Issue turns that null into a
            // CommunicationException.
            var token = ServiceCallManager.ExecuteWithRetry(() => channel.Issue(rst)) as GenericXmlSecurityToken;

            ((ICommunicationObject)channel).Close();
            return token;
        }

        /// <summary>
        /// Authenticates the factory with the caller's user name and password, then applies the
        /// shared service certificate and the issued-token settings.
        /// </summary>
        private WSTrustChannelFactory CreateChannelFactoryWithCredential(TokenParameters tokenParameters)
        {
            var channelFactory = new WSTrustChannelFactory(tokenParameters.EndPointConfiguration.Binding, tokenParameters.EndPointConfiguration.EndpointAddress);
            AssignCredential(channelFactory, tokenParameters.UserCredential);
            ConfigureCredentials(channelFactory);
            return channelFactory;
        }

        /// <summary>
        /// Client entropy makes the client contribute key material to the symmetric proof key. The
        /// factory's credentials cache the tokens they are issued.
        /// </summary>
        private static void ConfigureCredentials(WSTrustChannelFactory channelFactory)
        {
            AssignCertificate(channelFactory);

            if (channelFactory.Credentials != null)
            {
                channelFactory.Credentials.IssuedToken.DefaultKeyEntropyMode = SecurityKeyEntropyMode.ClientEntropy;
                channelFactory.Credentials.IssuedToken.CacheIssuedTokens = true;
            }
        }

        /// <summary>
        /// Loads the STS certificate embedded in this assembly's resources and sets it as the
        /// factory's default service certificate. If the resource is missing, an empty
        /// X509Certificate2 is assigned instead.
        /// </summary>
        protected static void AssignCertificate(ChannelFactory factory)
        {
            if (factory.Credentials != null)
            {
                var cert = new X509Certificate2();
                using (
                    Stream certStream =
                        Assembly.GetExecutingAssembly()
                                .GetManifestResourceStream("Infrastructure.Common.Resources.PharmacySecurityService.cer")
                    )
                {
                    if (certStream != null)
                    {
                        var buff = new byte[certStream.Length];
                        // The stream length bounds the loop, so the whole resource is copied byte
                        // by byte into buff.
                        for (int i = 0; i < certStream.Length; i++)
                        {
                            buff[i] = (byte)certStream.ReadByte();
                        }
                        cert = new X509Certificate2(buff);
                    }
                }
                factory.Credentials.ServiceCertificate.DefaultCertificate = cert;
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Fills defaults from the issued-token configuration and the user-name issuer address,
        /// then returns whether the STS reported the token valid. renewedToken is whatever token
        /// the response carries, and it is set even when the token is invalid.
        /// </summary>
        protected bool Validate(TokenParameters tokenParameters, out GenericXmlSecurityToken renewedToken)
        {
            if (tokenParameters.EndPointConfiguration == null)
                tokenParameters.EndPointConfiguration = GetIssuedTokenEndPointConfiguration();
            if (tokenParameters.OriginalAddress == null)
                tokenParameters.OriginalAddress = Issuers[SecurityChannelType.UsernameSecurityService].EndpointAddress;
            bool isValid;
            var factory = CreateChannelFactoryWithIssuedToken(tokenParameters.EndPointConfiguration);
            renewedToken = ValidateSecurityTokenUsingFactory(factory, tokenParameters, out isValid);
            factory.Close();
            return isValid;
        }

        private static GenericXmlSecurityToken ValidateSecurityTokenUsingFactory(WSTrustChannelFactory factory, TokenParameters tokenParameter, out bool result)
        {
            result = false;
            // The channel is authenticated with SystemToken, while OriginalToken is only the
            // validation target.
            var channel = (WSTrustChannel)factory.CreateChannelWithIssuedToken(tokenParameter.SystemToken);
            var rst = new RequestSecurityToken
            {
                AppliesTo = new EndpointReference(tokenParameter.OriginalAddress.Uri.AbsoluteUri),
                RequestType = RequestTypes.Validate,
                KeyType = KeyTypes.Symmetric,
                KeySizeInBits = KeySizeInBits,
                Context = tokenParameter.ContextIdentifier.HasValue ? tokenParameter.ContextIdentifier.Value.ToString("N") : null,
                ValidateTarget = new SecurityTokenElement(tokenParameter.OriginalToken),
            };
            if (tokenParameter.UserCredential != null && !string.IsNullOrEmpty(tokenParameter.UserCredential.PrivateIdentifier))
            {
                rst.AdditionalContext = new AdditionalContext(
                    new[] { new ContextItem(new Uri(ClaimType.FastUserPid), tokenParameter.UserCredential.PrivateIdentifier) }
                    );
            }
            var rstr =
                ServiceCallManager.ExecuteWithRetry(() =>
                channel.Validate(rst));
            // Only the WS-Trust 1.3 valid status code counts as success. A missing status or any
            // other code leaves result false.
            if (rstr.Status != null && rstr.Status.Code == "http://docs.oasis-open.org/ws-sx/ws-trust/200512/status/valid")
            {
                result = true;
            }
            // Extraction runs whatever the status, so an invalid token may still yield a token or
            // null.
            var token = ServiceCallManager.ExecuteWithRetry(() => channel.GetTokenFromResponse(rst, rstr)) as GenericXmlSecurityToken;
            ((ICommunicationObject)channel).Close();
            return token;
        }

        #endregion

        #region Renewal
        /// <summary>
        /// Renews OriginalToken, which also authenticates the channel. A null result raises
        /// CommunicationException after the factory is closed.
        /// </summary>
        protected GenericXmlSecurityToken Renew(TokenParameters parameterRenewal)
        {

            if (parameterRenewal.EndPointConfiguration == null)
                parameterRenewal.EndPointConfiguration = GetIssuedTokenEndPointConfiguration();
            if (parameterRenewal.OriginalAddress == null)
                parameterRenewal.OriginalAddress = Issuers[SecurityChannelType.UsernameSecurityService].EndpointAddress;
            var factory = CreateChannelFactoryWithIssuedToken(parameterRenewal.EndPointConfiguration);
            var token = RenewSecurityTokenUsingFactory(factory, parameterRenewal);
            factory.Close();
            if (token == null)
            {
                throw new CommunicationException("No token renewal has been received from security token service");
            }
            return token;
        }
        /// <summary>
        /// Unlike issuance, the additional context items are passed whole to AdditionalContext. The
        /// private identifier is appended afterwards, and the context is created if none was
        /// supplied.
        /// </summary>
        private static GenericXmlSecurityToken RenewSecurityTokenUsingFactory(WSTrustChannelFactory factory, TokenParameters parameterRenewal)
        {
            var channel = (WSTrustChannel)factory.CreateChannelWithIssuedToken(parameterRenewal.OriginalToken);
            var rst = new RequestSecurityToken
            {
                AppliesTo = new EndpointReference(parameterRenewal.OriginalAddress.Uri.AbsoluteUri),
                RequestType = RequestTypes.Renew,
                KeyType = KeyTypes.Symmetric,
                KeySizeInBits = KeySizeInBits,
                Context = parameterRenewal.ContextIdentifier.HasValue ? parameterRenewal.ContextIdentifier.Value.ToString("N") : null,
                Lifetime = GenerateLifeTime(parameterRenewal),
                AdditionalContext = parameterRenewal.AdditionnalContextItems != null ? new AdditionalContext(parameterRenewal.AdditionnalContextItems) : null,
            };
            if (parameterRenewal.UserCredential != null && !string.IsNullOrEmpty(parameterRenewal.UserCredential.PrivateIdentifier))
            {
                if (rst.AdditionalContext == null)
                    rst.AdditionalContext = new AdditionalContext();
                rst.AdditionalContext.Items.Add(new ContextItem(new Uri(ClaimType.FastUserPid), parameterRenewal.UserCredential.PrivateIdentifier));
            }
            var rstr = ServiceCallManager.ExecuteWithRetry(() =>
                channel.Renew(rst) //Note, where the AppliesTo is for the issued token's new endpoint
                );
            var result = ServiceCallManager.ExecuteWithRetry(() =>
                channel.GetTokenFromResponse(rst, rstr)
                ) as GenericXmlSecurityToken;
            ((ICommunicationObject)channel).Close();
            return result;
        }
        #endregion

        #region Issued token service section

        /// <summary>
        /// Shared by validate, renew and cancel. Each call supplies the channel credential through
        /// CreateChannelWithIssuedToken, so no user name is set here.
        /// </summary>
        protected WSTrustChannelFactory CreateChannelFactoryWithIssuedToken(IEndpointConfiguration endpoint)
        {
            var channelFactory = new WSTrustChannelFactory(endpoint.Binding, endpoint.EndpointAddress);

            // Turns off interactive credential selection so the factory does not prompt for
            // credentials.
            channelFactory.Credentials.SupportInteractive = false;

            ConfigureCredentials(channelFactory);
            return channelFactory;
        }
        #endregion

        #region Cancellation
        /// <summary>
        /// Sends a cancel request for OriginalToken and authenticates with that same token. Nothing
        /// is returned, and no response status is checked.
        /// </summary>
        protected void Cancel(TokenParameters parameterCancel)
        {
            if (parameterCancel.EndPointConfiguration == null)
                parameterCancel.EndPointConfiguration = GetIssuedTokenEndPointConfiguration();
            if (parameterCancel.OriginalAddress == null)
                parameterCancel.OriginalAddress = Issuers[SecurityChannelType.UsernameSecurityService].EndpointAddress;
            WSTrustChannelFactory factory = CreateChannelFactoryWithIssuedToken(parameterCancel.EndPointConfiguration);

            CancelSecurityTokenUsingFactory(factory, parameterCancel);
            factory.Close();
        }
        /// <summary>
        /// The cancel request carries only the audience and the context, with no key type or size.
        /// </summary>
        private static void CancelSecurityTokenUsingFactory(WSTrustChannelFactory factory, TokenParameters parameterCancel)
        {
            var channel = (WSTrustChannel)factory.CreateChannelWithIssuedToken(parameterCancel.OriginalToken);
            var rst = new RequestSecurityToken
            {
                AppliesTo = new EndpointReference(parameterCancel.OriginalAddress.Uri.AbsoluteUri),
                RequestType = RequestTypes.Cancel,
                Context = parameterCancel.ContextIdentifier.HasValue ? parameterCancel.ContextIdentifier.Value.ToString("N") : null,
            };
            ServiceCallManager.ExecuteWithRetry(() => channel.Cancel(rst)
                );
            ((ICommunicationObject)channel).Close();
        }
        #endregion

        #region Rules
        /// <summary>
        /// With SSL offloading, builds an issued-token SslOffloadBinding whose security mode
        /// follows the address scheme: https gives Transport, anything else gives None. Without
        /// offloading, the configured issued-token entry is returned and the endpoint argument has
        /// no effect.
        /// </summary>
        protected IEndpointConfiguration GetIssuedTokenEndPointConfiguration(EndpointAddress endpoint = null)
        {
            if (endpoint == null)
                endpoint = Issuers[SecurityChannelType.IssuedTokenSecurityService].EndpointAddress;

            if (IsSslOffloadBinding)
            {
                var mode = endpoint.Uri.Scheme == "https" ? SecurityMode.Transport : SecurityMode.None;
                return new EndpointConfiguration(new SslOffloadBinding { BindingType = BindingType.IssuedToken, SecurityMode = mode },
                                                 endpoint);
            }
            return Issuers[SecurityChannelType.IssuedTokenSecurityService];
        }
        /// <summary>
        /// Used as the issuance default when no endpoint configuration is supplied.
        /// </summary>
        protected IEndpointConfiguration GetUserNameEndPointConfiguration()
        {
            return Issuers[SecurityChannelType.UsernameSecurityService];
        }

        /// <summary>
        /// Returns no expected identity when offloading. Otherwise it returns the identity on the
        /// user-name issuer's address.
        /// </summary>
        protected EndpointIdentity GetIdentity()
        {
            if (IsSslOffloadBinding)
            {
                return null;
            }
            return Issuers[SecurityChannelType.UsernameSecurityService].EndpointAddress.Identity;
        }
        #endregion
    }
}
