using System;
using System.Globalization;
using System.IdentityModel.Tokens;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Security.Principal;
using System.ServiceModel;
using System.Text;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.Server.Web.Security;

namespace Infrastructure.Server.Services.Security
{
    /// <summary>
    /// Checks the credentials of a request's authorization header and builds the security context
    /// of the user they name.
    /// </summary>
    public class AuthenticationHandler
    {
        #region Nested types

        /// <summary>
        /// The server the request came to.
        /// </summary>
        public enum Source
        {
            WebServer,
            AppServer
        }

        /// <summary>
        /// What a request gives to check its credentials.
        /// </summary>
        public class CredentialInputParameters
        {
            public CredentialInputParameters(string url, string ipAddress, string authorizationHeader)
            {
                Url = url;
                IpAddress = ipAddress;
                AuthorizationHeader = authorizationHeader;
            }

            public string Url { get; private set; }

            public string IpAddress { get; private set; }

            public string AuthorizationHeader { get; private set; }
        }

        #endregion

        private const string BasicScheme = "Basic";

        #region Properties

        public Source Environment { get; set; }

        /// <summary>
        /// The <see cref="IConfigurationReader"/> that gives the token service endpoints.
        /// </summary>
        public Type ConfigurationReaderType { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Basic credentials (user name and password) are exchanged with the token service for a
        /// token; any other scheme carries the compressed token itself. False, with no security
        /// context, when the header cannot be read or the token is refused.
        /// </summary>
        public bool GetCredentials(CredentialInputParameters inputParameters, out string scheme, out ISecurityContextInstance securityContextInstance)
        {
            scheme = null;
            securityContextInstance = null;

            AuthenticationHeaderValue header;
            if (inputParameters == null || !AuthenticationHeaderValue.TryParse(inputParameters.AuthorizationHeader, out header) || string.IsNullOrEmpty(header.Parameter))
            {
                return false;
            }

            scheme = header.Scheme;

            try
            {
                SecurityToken securityToken;
                string token;
                ClaimsIdentity identity;
                TokenType tokenType;

                if (scheme.Equals(BasicScheme, StringComparison.OrdinalIgnoreCase))
                {
                    var userCredential = ReadBasicCredential(header.Parameter);
                    if (userCredential == null)
                    {
                        return false;
                    }

                    securityToken = new HttpTokenHandler(CreateConfigurationReader()).Issue(userCredential, out token);
                    if (securityToken == null)
                    {
                        return false;
                    }

                    identity = SecurityTokenReader.ValidateToken(securityToken).FirstOrDefault();
                    tokenType = TokenType.Basic;
                }
                else
                {
                    identity = SecurityTokenReader.GetClaimsIdentityFromAuthHeader(header, out securityToken, out token).FirstOrDefault();
                    tokenType = TokenType.Bearer;
                }

                if (identity == null)
                {
                    return false;
                }

                var userContextToken = new UserContextToken(new UserContextTokenParameters(token, new Lifetime(securityToken), tokenType)
                {
                    IpAddress = inputParameters.IpAddress
                });
                if (userContextToken.Lifetime == null || !userContextToken.Lifetime.IsValid())
                {
                    return false;
                }

                securityContextInstance = CreateSecurityContextInstance(identity, userContextToken.IpAddress);
                return true;
            }
            catch (Exception ex) when (ex is SecurityTokenException || ex is FormatException || ex is InvalidDataException)
            {
                securityContextInstance = null;
                return false;
            }
        }

        /// <summary>
        /// The security context of the user that a token names: a session token gives its
        /// principal's identity, any other token is read and checked by the configured handlers.
        /// </summary>
        public ISecurityContextInstance CreateSecurityContextInstance(UserContextToken userContextToken)
        {
            var identity = userContextToken.SessionSecurityToken != null
                ? userContextToken.SessionSecurityToken.ClaimsPrincipal.Identities.FirstOrDefault()
                : SecurityTokenReader.ValidateToken(SecurityTokenReader.Read(userContextToken.BareToken)).FirstOrDefault();

            if (identity == null)
            {
                throw new SecurityTokenValidationException("The token names no identity.");
            }

            return CreateSecurityContextInstance(identity, userContextToken.IpAddress);
        }

        private static ISecurityContextInstance CreateSecurityContextInstance(ClaimsIdentity identity, string ipAddress)
        {
            IUserContext userContext = new UserContext(new TokenUserContextProvider(identity, ipAddress));
            return userContext.CreateSecurityContextInstance();
        }

        /// <summary>
        /// "user:password" in Base64 (UTF-8); null when there is no separator.
        /// </summary>
        private static UserCredential ReadBasicCredential(string parameter)
        {
            var credential = Encoding.UTF8.GetString(Convert.FromBase64String(parameter));
            var separator = credential.IndexOf(':');
            if (separator < 0)
            {
                return null;
            }

            return new UserCredential
            {
                Username = credential.Substring(0, separator),
                Password = credential.Substring(separator + 1)
            };
        }

        private IConfigurationReader CreateConfigurationReader()
        {
            return (IConfigurationReader)Activator.CreateInstance(ConfigurationReaderType);
        }

        #endregion

        /// <summary>
        /// Gives a user context the identity of a checked token and the caller's address; culture
        /// and time zone then come from the identity's claims.
        /// </summary>
        private sealed class TokenUserContextProvider : IUserContextProvider
        {
            public TokenUserContextProvider(ClaimsIdentity identity, string ipAddress)
            {
                Identity = identity;
                IpAddress = ipAddress;
            }

            public IIdentity Identity { get; private set; }
            public string IpAddress { get; private set; }
            public bool IsCultureExist => false;
            public bool IsTimeZoneInfoExist => false;
            public CultureInfo Culture => null;
            public TimeZoneInfo TimeZoneInfo => null;
            public Guid ResponsiblePharmacist { get; private set; }
            public Guid ResponsibleUserUniqueId { get; private set; }
            public string ResponsibleUserFullName => null;
            public OfflineStatusDataContract OfflineStatus => null;
            public string CertificateSerialNumber => null;
            public GenericXmlSecurityToken Token => null;

            /// <summary>
            /// The identity comes from the token, not from an operation context.
            /// </summary>
            public void SetOperationContext(OperationContext operationContext)
            {
            }

            public void SetResponsiblePharmacistId(Guid responsiblePharmacist)
            {
                ResponsiblePharmacist = responsiblePharmacist;
            }

            public void SetResponsibleUserId(Guid responsibleUser)
            {
                ResponsibleUserUniqueId = responsibleUser;
            }
        }
    }
}
