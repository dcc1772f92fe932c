/*
 * Reads, validates and inspects security tokens for WCF and ASP.NET callers. Tokens come from an
 * Authorization header, the session cookie or an XML string. XML is parsed and validated by the
 * handlers in the application's federation identity configuration. Claim helpers then pull typed
 * values out of the resulting identities or SAML attributes, and the lifetime helpers work out how
 * long before expiry a token should be renewed.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IdentityModel.Selectors;
using System.IdentityModel.Services;
using System.IdentityModel.Services.Configuration;
using System.IdentityModel.Services.Tokens;
using System.IdentityModel.Tokens;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using Infrastructure.Common.Constant;
using Infrastructure.DataContract.Data;

#endregion

namespace Infrastructure.Common.Context
{
    public static class SecurityTokenReader
    {
        /// <summary>
        /// HttpRequestHeader.Authorization.ToString() yields the enum name "Authorization", which
        /// is used as the header key.
        /// </summary>
        private static readonly string AuthorizationHeader = HttpRequestHeader.Authorization.ToString();
        /// <summary>
        /// Share of a lifetime used as the renewal margin: a two-hour token (7200 s) gives 7200 ×
        /// 5/120 = 300 s.
        /// </summary>
        public const double UserRatio = 5D / 120;
        public const double SystemRatio = 5D / 240; // Because the required description is "five Minutes before the OnlineFrequency" and the OnlineFrequency seems to be 4 hours


        /// <summary>
        /// Goes through the string overload using the token's outer XML.
        /// </summary>
        public static SamlSecurityToken Read(GenericXmlSecurityToken token)
        {
            return Read(token.TokenXml.OuterXml);
        }

        public static string GetAuthorizationHeader()
        {
            // Needs an active ASP.NET request, since it dereferences HttpContext.Current.Request.
            return GetAuthorizationHeader(new HttpRequestWrapper(HttpContext.Current.Request));
        }

        public static string GetAuthorizationHeader(HttpRequestWrapper request)
        {
            // Returns null when the header collection is missing, lacks the key, or the value is
            // only whitespace.
            if (request.Headers == null || !request.Headers.AllKeys.Contains(AuthorizationHeader)) return null;
            var header = request.Headers[AuthorizationHeader];
            if (string.IsNullOrWhiteSpace(header)) return null;
            return header;
        }

        public static string GetAuthorizationHeader(OperationContext context)
        {
            // The property is absent for non-HTTP transports; the null-conditional then yields
            // null, as does a missing header.
            HttpRequestMessageProperty prop = context.IncomingMessageProperties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
            var securityToken = prop?.Headers[AuthorizationHeader];

            if (string.IsNullOrWhiteSpace(securityToken))
            {
                return null;
            }

            return securityToken;
        }

        public static ReadOnlyCollection<ClaimsIdentity> GetClaimsIdentityFromAuthHeader(AuthenticationHeaderValue authenticationHeaderValue, out SecurityToken securityToken, out string token)
        {
            // The header parameter goes through GZipUtility.Decompress before parsing; both the
            // XML and the parsed token are returned through the out parameters alongside the
            // validated identities.
            token = GZipUtility.Decompress(authenticationHeaderValue.Parameter);
            securityToken = Read(token);
            return ValidateToken(securityToken);
        }

        public static ReadOnlyCollection<ClaimsIdentity> ValidateToken(SecurityToken securityToken)
        {
            return FederatedAuthentication.FederationConfiguration.IdentityConfiguration.SecurityTokenHandlers.ValidateToken(securityToken);
        }

        public static SamlSecurityToken Read(string xmlToken)
        {
            SamlSecurityToken retour;

            var handlers = FederatedAuthentication.FederationConfiguration.IdentityConfiguration.SecurityTokenHandlers;
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xmlToken)))
            {
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                {
                    using (XmlTextReader xmlTextReader = new XmlTextReader(sr))
                    {
                        // Prohibiting DTDs makes a token that carries a DOCTYPE fail to read
                        // instead of having its declarations processed.
                        xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                        // The as-cast yields null when the handlers return a token that is not a
                        // SamlSecurityToken.
                        retour = handlers.ReadToken(xmlTextReader) as SamlSecurityToken;
                    }
                }
            }
            return retour;
        }

        public static SessionSecurityToken Read()
        {
            SessionSecurityToken token;

            // Returns null when the session authentication module finds no session cookie.
            if (!FederatedAuthentication.SessionAuthenticationModule.TryReadSessionTokenFromCookie(out token))
                return null;

            return token;
        }

        public static string ParseCookieToken(byte[] cookieToken)
        {
            StringBuilder sb = new StringBuilder();
            // Max quotas lift the reader's size limits on the cookie bytes.
            using (XmlDictionaryReader r = XmlDictionaryReader.CreateTextReader(cookieToken, XmlDictionaryReaderQuotas.Max))
            {
                r.Read();
                while (!r.EOF)
                {
                    // ReadOuterXml consumes a whole element, so each top-level element lands on
                    // its own line with its children inside; non-element nodes are skipped one at
                    // a time.
                    if (r.NodeType == XmlNodeType.Element)
                        sb.AppendLine(r.ReadOuterXml());
                    else
                        r.Read();
                }
            }

            return sb.ToString();
        }

        public static void CreateGenericXmlSecurityToken(SecurityToken proofToken, string token, Lifetime lifetime, SecurityKeyIdentifierClause inClause, SecurityKeyIdentifierClause outClause, out GenericXmlSecurityToken genericXmlSecurityToken)
        {
            if (!string.IsNullOrEmpty(token))
            {
                // A leading byte-order mark (U+FEFF) is stripped so parsing starts at the root
                // element.
                const string startOfXmlString = "\uFEFF";
                if (token.StartsWith(startOfXmlString, StringComparison.Ordinal))
                {
                    token = token.Remove(0, startOfXmlString.Length);
                }
            }
            var parsedToken = XElement.Parse(token);
            // The XElement is turned into an XmlElement because GenericXmlSecurityToken takes the
            // DOM type.
            XmlElement tokenXmlOuterXml = (XmlElement)new XmlDocument().ReadNode(parsedToken.CreateReader());
            var defaultTime = DateTime.UtcNow;
            // A null lifetime, or one missing Created or Expired, falls back to the same "now",
            // giving a token that is created or expires at that instant.
            var createdTime = lifetime?.Created ?? defaultTime;
            var expirationTime = lifetime?.Expired ?? defaultTime;

            genericXmlSecurityToken = new GenericXmlSecurityToken(tokenXmlOuterXml, proofToken, createdTime, expirationTime, inClause, outClause, new List<System.IdentityModel.Policy.IAuthorizationPolicy>().AsReadOnly());
        }

        public static Claim GetClaim(this IReadOnlyCollection<ClaimsIdentity> claimsIdentity, string type)
        {
            // Only the first identity in the collection is searched.
            if (claimsIdentity != null && claimsIdentity.First() != null)
                return claimsIdentity.First().Claims.GetClaim(type);
            return null;
        }

        public static Claim GetClaim(this IEnumerable<Claim> claims, string type)
        {
            // Type matching ignores case; if two claims match, SingleOrDefault throws
            // InvalidOperationException.
            if(claims.Any())
                return claims.SingleOrDefault(claim => string.Equals(claim.Type, type, StringComparison.InvariantCultureIgnoreCase));
            return null;
        }

        /// <summary>
        /// Each parsing GetValue overload returns false, with the out value at its type's default,
        /// when the claim is missing or its value does not parse.
        /// </summary>
        public static bool GetValue(this ReadOnlyCollection<ClaimsIdentity> claimsIdentity, string type, out Guid value)
        {
            value = Guid.Empty;
            var claim = claimsIdentity.GetClaim(type);
            return claim != null && Guid.TryParse(claim.Value, out value);
        }

        public static bool GetValue(this ReadOnlyCollection<ClaimsIdentity> claimsIdentity, string type, out bool value)
        {
            value = false;
            var claim = claimsIdentity.GetClaim(type);
            return claim != null && bool.TryParse(claim.Value, out value);
        }

        public static bool GetValue(this ReadOnlyCollection<ClaimsIdentity> claimsIdentity, string type, out short value)
        {
            value = 0;
            var claim = claimsIdentity.GetClaim(type);
            return claim != null && short.TryParse(claim.Value, out value);
        }

        public static bool GetValue(this ReadOnlyCollection<ClaimsIdentity> claimsIdentity, string type, out int value)
        {
            value = 0;
            var claim = claimsIdentity.GetClaim(type);
            return claim != null && int.TryParse(claim.Value, out value);
        }

        /// <summary>
        /// Unlike the parsing overloads, this returns true for any present claim, even one with an
        /// empty value.
        /// </summary>
        public static bool GetValue(this ReadOnlyCollection<ClaimsIdentity> claimsIdentity, string type, out string value)
        {
            value = string.Empty;
            var claim = claimsIdentity.GetClaim(type);
            if (claim == null)
                return false;
            value = claim.Value;
            return true;
        }

        public static string GetAttributeValue(this SamlSecurityToken samlSecurityToken, Func<SamlAttribute, bool> predicate)
        {
            // Only the assertion's first statement is examined; if it is not an attribute
            // statement the result is an empty string.
            SamlAttributeStatement assertion = samlSecurityToken.Assertion.Statements.First() as SamlAttributeStatement;
            if (assertion == null)
            {
                return string.Empty;
            }
            SamlAttribute attribute = assertion.Attributes.FirstOrDefault(predicate);
            // Returns the first value of the first matching attribute, or an empty string when
            // none matches or it has no values.
            if (attribute != null && attribute.AttributeValues.Count > 0)
            {
                return attribute.AttributeValues[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a Lifetime from ValidFrom and ValidTo and defers to the Lifetime overload; a null
        /// token gives zero.
        /// </summary>
        public static TimeSpan GetTresholdToRenew(this SecurityToken securityToken, double ratioToApply = UserRatio)
        {
            if (securityToken == null)
                return TimeSpan.Zero;
            return new Lifetime(securityToken.ValidFrom, securityToken.ValidTo).GetTresholdToRenew(ratioToApply);
        }

        public static TimeSpan GetTresholdToRenew(this Lifetime lifetime, double ratioToApply = UserRatio)
        {
            var nowTime = DateTime.UtcNow;
            // The margin is the time left until expiry times the ratio: 3600 s left with UserRatio
            // gives 150 s. A missing Expired counts as now, giving zero; a past expiry gives a
            // negative span.
            return TimeSpan.FromSeconds(GetTresholdFromTimeSpanToSeconds(lifetime.Expired.GetValueOrDefault(nowTime) - nowTime, ratioToApply));
        }


        public static TimeSpan GetTokenLifeTime(this SecurityToken securityToken)
        {
            TimeSpan tokenLifeTime = TimeSpan.Zero;

            if (securityToken == null)
                return tokenLifeTime;

            var issueTime   = securityToken.ValidFrom;
            // Total lifetime is ValidTo minus ValidFrom, regardless of the current time.
            tokenLifeTime = securityToken.ValidTo - issueTime;

            return tokenLifeTime;
        }

        /// <summary>
        /// True only while now lies in the final margin before ValidTo, the margin being the full
        /// lifetime times UserRatio. A 7200 s token has a 300 s margin, so renewal is due from 300
        /// s before expiry until expiry. A null token, a time before ValidFrom or a time after
        /// ValidTo gives false with a zero span; otherwise the out span is the full lifetime.
        /// </summary>
        public static bool HasToBeRenewed(this SecurityToken securityToken, out TimeSpan timeSpanToApply)
        {
            var nowTime   = DateTime.UtcNow;
            timeSpanToApply   = TimeSpan.Zero;

            if (securityToken == null)
                return false;

            var issueTime   = securityToken.ValidFrom;
            if (nowTime < issueTime)
                return false;

            var expirationTime   = securityToken.ValidTo;
            timeSpanToApply = securityToken.GetTokenLifeTime();
            // Negated so AddSeconds moves back from the expiry time.
            int tresHold        = -(GetTresholdFromTimeSpanToSeconds(timeSpanToApply, UserRatio));

            if (nowTime <= expirationTime)
            {
                return nowTime > expirationTime.AddSeconds(tresHold);
            }
            // If token expired, no need to calculate the threshold to renew the token
            timeSpanToApply = TimeSpan.Zero;
            return false;
        }

        private static int GetTresholdFromTimeSpanToSeconds(TimeSpan timeSpanToApply, double ratioToApply = UserRatio)
        {
            // The cast truncates toward zero, so 299.9 s becomes 299 s.
            return (int) (timeSpanToApply.TotalSeconds*ratioToApply);
        }
    }
}
