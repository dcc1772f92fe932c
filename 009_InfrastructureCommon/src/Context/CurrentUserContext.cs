/*
 * Builds a per-user context from an incoming security token or claims principal, and exposes the
 * identity, tenant, locale and responsibility values it carries. The public constructor picks a
 * path. A principal alone goes straight to ParseIdentity. A Bearer or Cookie token is read as SAML
 * by SecurityTokenReader; it is then either mapped attribute by attribute in
 * ParseSamlSecurityToken when validation is skipped, or validated into claims identities and
 * mapped by ParseIdentity. The token is kept in ContextToken only after parsing succeeds, and
 * Token and CompressedToken derive from it lazily, caching their results in non-serialized fields.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Security.Claims;
using System.ServiceModel;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Claims;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Context
{
    /// <summary>
    /// The three cache fields below are marked NonSerialized, so a deserialized copy starts with
    /// them null. Token and CompressedToken rebuild theirs from ContextToken when read, while
    /// ClaimsIdentity stays null.
    /// </summary>
    [Serializable]
    public class CurrentUserContext : IUserContext, ICloneable
    {
        #region Private

        #region Field

        /// <summary>
        /// Set only by ParseIdentity, to the first identity it received; the SAML path that skips
        /// validation leaves it null.
        /// </summary>
        [NonSerialized]
        private ClaimsIdentity _claimsIdentity;

        [NonSerialized]
        private GenericXmlSecurityToken _token;

        /// <summary>
        /// Cache for CompressedToken outside cookie mode; once set, even to the empty string when
        /// Token was null, it is returned on every later read.
        /// </summary>
        [NonSerialized]
        private string _compressedToken;

        #endregion Field

        #region Property

        public ClaimsIdentity ClaimsIdentity => _claimsIdentity;

        /// <summary>
        /// The security token is a collection of claims, which the connected user established, or the establishment UNQ_ID token
        /// </summary>
        public GenericXmlSecurityToken Token => _token ?? (_token = CreateGenericXmlSecurityToken());

        public string CompressedToken
        {
            get
            {
                // When user context generates from third part, we can directly pass the incoming token instead of generating it manually.
                if (ContextToken != null && ContextToken.TokenMode == TokenType.Cookie)
                {
                    // Cookie mode compresses the raw cookie string on every read and never touches
                    // the _compressedToken cache.
                    return GZipUtility.Compress(ContextToken.Token);
                }

                // Other modes compress the outer XML of Token once and cache it; when Token is
                // null the empty string is cached instead.
                return _compressedToken ?? (_compressedToken = (Token != null) ? GZipUtility.Compress(Token.TokenXml.OuterXml) : string.Empty);
            }
        }

        /// <summary>
        /// Creates the token.
        /// </summary>
        /// <returns>A new token</returns>
        private GenericXmlSecurityToken CreateGenericXmlSecurityToken()
        {

            // With no stored ContextToken (principal-only construction or a rejected token) there
            // is nothing to rebuild from; because a null result is not cached, Token's ?? calls
            // this method again on every read.
            if (ContextToken == null)
            {
                return null;
            }

            // Cookie mode stores the whole cookie, so the bare SAML token is extracted from it
            // first; Bearer mode already carries it in BareToken.
            string bareToken = ContextToken.TokenMode == TokenType.Cookie ? SecurityTokenReader.ParseCookieToken(ContextToken.Token) : ContextToken.BareToken;

            // Rebuilds a token from the proof token, the bare token, the Lifetime taken from the
            // SAML validity window and the two references; the result comes back through the out
            // parameter.
            SecurityTokenReader.CreateGenericXmlSecurityToken(ContextToken.ProofToken,
                                                              bareToken,
                                                              Lifetime,
                                                              ContextToken.InternalReference,
                                                              ContextToken.ExternalReference,
                                                              out GenericXmlSecurityToken token);

            return token;
        }

        #endregion Property
        #endregion

        #region Property

        public Guid EstablishmentUniqueId { get; set; }

        public Guid WorkstationUid { get; set; }

        public Guid UserUid { get; private set; }

        public Guid HealthProfessionalUid { get; private set; }

        public Guid ResponsiblePharmacist { get; set; }

        public Guid ResponsibleUserUniqueId { get; set; }

        public string ResponsibleUserFullName { get; set; }

        /// <summary>
        /// In the SAML path this is parsed by Enum.TryParse, which accepts a member name or numeric
        /// text; in the claims path it is cast from an integer claim. It is
        /// default(EnumCanadaProvince) when absent.
        /// </summary>
        public EnumCanadaProvince Province { get; set; }

        public Guid TenantUniqueId { get; set; }

        /// <summary>
        /// Narrowed to short: the SAML path parses an int and casts it, while the claims path reads
        /// a short claim directly; 0 when absent or unparsable.
        /// </summary>
        public short TenantId { get; private set; }

        public string TenantName { get; private set; }

        public string UserName { get; private set; }

        public string LastName { get; private set; }

        public string FirstName { get; private set; }

        /// <summary>
        /// Always joins with one space, so an empty or null LastName leaves a trailing space, and
        /// two empty parts give a single space.
        /// </summary>
        public string FullName => $"{FirstName} {LastName}";

        public CultureInfo Culture { get; set; }

        public string IpAddress { get; private set; }

        public string UserComment { get; private set; }

        public TimeZoneInfo TimeZoneInfo { get; set; }

        public bool IsDisUserWorkingOffline { get; private set; }

        public bool DisEnable { get; private set; }

        public string CertificateSerialNumber { get; private set; }

        public string Role { get; private set; }

        /// <summary>
        /// Assigned at the end of the constructor only when the token parsed successfully, so it is
        /// null for principal-only contexts and for rejected tokens; Token and CompressedToken both
        /// depend on it.
        /// </summary>
        public UserContextToken ContextToken { get; private set; }

        public Uri AppliesTo { get; private set; }

        /// <summary>
        /// Set only by the SAML path, from the token's ValidFrom and ValidTo; it stays null on the
        /// claims path and feeds token reconstruction in CreateGenericXmlSecurityToken.
        /// </summary>
        public Lifetime Lifetime { get; private set; }

        #endregion Property

        #region Cloner

        /// <summary>
        /// Produces a new context by running the public constructor again on a clone of
        /// ContextToken. Every field is therefore parsed again from the token, and validated again
        /// unless SkipValidation is set, rather than copied from this instance; no principal is
        /// passed.
        /// </summary>
        public object Clone()
        {
            return new CurrentUserContext(ContextToken.Clone() as UserContextToken);
        }

        #endregion Cloner

        #region Constructor

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private CurrentUserContext()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentUserContext"/> class.
        /// </summary>
        /// <param name="userContextToken">The user context token.</param>
        /// <param name="principal"></param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public CurrentUserContext(UserContextToken userContextToken, ClaimsPrincipal principal = null)
            : this()
        {
            #region Validate Input

            bool isContextValid = false;

            // A principal without a token is mapped directly from its identities; ContextToken and
            // IpAddress stay unset on this path.
            if (userContextToken == null && principal != null)
            {
                ParseIdentity(new ReadOnlyCollection<ClaimsIdentity>(new System.Collections.Generic.List<ClaimsIdentity>(principal.Identities)));

                return;
            }

            if (userContextToken == null)
            {
                throw new InvalidEnumArgumentException("userContextToken must be provided to parse user context properly.");
            }

            // Bearer tokens carry the SAML text in BareToken and cookie tokens in
            // SessionSecurityToken; any other TokenMode leaves isContextValid false.
            switch (userContextToken.TokenMode)
            {
                case TokenType.Bearer:

                    isContextValid = ParseContext(userContextToken.BareToken, userContextToken.SkipValidation);

                    break;

                case TokenType.Cookie:

                    isContextValid = ParseContext(userContextToken.SessionSecurityToken, userContextToken.SkipValidation);

                    break;

            }

            // A rejected token returns here without ContextToken or IpAddress, leaving in place
            // any properties the parser had already assigned.
            if (!isContextValid)
            {
                return;
            }

            #region Extended/shortened Properties

            IpAddress = userContextToken.IpAddress;
            ContextToken = userContextToken;

            #endregion shortened Properties

            #endregion
        }

        #endregion Constructor

        #region Private Method

        /// <summary>
        /// Reads the current user's Security token.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="skipValidation">if set to <c>true</c> [skip validation].</param>
        /// <returns>True if the token passes validation; otherwise False.</returns>
        protected bool ParseContext(string token, bool skipValidation)
        {
            // A token that cannot be read, or whose SAML assertion has no statements, is rejected
            // before any validation or property mapping.
            SamlSecurityToken securityToken = SecurityTokenReader.Read(token);

            if (securityToken == null || !securityToken.Assertion.Statements.Any())
            {
                return false;
            }

            return ParseContext(securityToken, skipValidation);
        }

        protected bool ParseContext(SecurityToken securityToken, bool skipValidation)
        {
            // In some scenarios ( after login ), we do not need to validate the token again and we just
            // want to reconstruct the IUserContext. Then we can bypass the token validation.
            if (skipValidation)
            {
                return ParseSamlSecurityToken(securityToken);
            }

            // Validation must yield at least one identity, and the first must be authenticated;
            // only that first identity is checked, though ParseIdentity receives the whole
            // collection.
            ReadOnlyCollection<ClaimsIdentity> claimsIdentity = SecurityTokenReader.ValidateToken(securityToken);

            if (claimsIdentity == null || !claimsIdentity.Any() || !claimsIdentity.First().IsAuthenticated)
            {
                return false;
            }

            return ParseIdentity(claimsIdentity);
        }

        private bool ParseSamlSecurityToken(SecurityToken securityToken)
        {
            // Only SAML tokens can be mapped on this path; any other SecurityToken type fails the
            // context.
            if (!(securityToken is SamlSecurityToken samlSecurityToken))
            {
                return false;
            }

            // Each property is reset to its default before the lookup, so an absent or unparsable
            // attribute leaves the default rather than a stale value. Attributes are matched
            // case-insensitively by the last path segment of the claim type URI: a claim type
            // ending in /claims/sid matches an attribute named sid.
            EstablishmentUniqueId = Guid.Empty;
            if (Guid.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.EstablishmentUniqueId).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out Guid establishmentUniqueId))
            {
                EstablishmentUniqueId = establishmentUniqueId;
            }

            WorkstationUid = Guid.Empty;
            if (Guid.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.WorkstationUid).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out Guid workstationUid))
            {
                WorkstationUid = workstationUid;
            }

            HealthProfessionalUid = Guid.Empty;
            if (Guid.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.PharmacistUid).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out Guid healthProfessionalUid))
            {
                HealthProfessionalUid = healthProfessionalUid;
            }

            UserUid = Guid.Empty;
            if (Guid.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(@"http://schemas.xmlsoap.org/ws/2005/05/identity/claims/sid").Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out Guid userUid))
            {
                UserUid = userUid;
            }

            Province = default(EnumCanadaProvince);
            if (Enum.TryParse<EnumCanadaProvince>(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.Province).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out EnumCanadaProvince province))
            {
                Province = province;
            }

            // The name attributes are taken exactly as GetAttributeValue returns them; unlike
            // ParseIdentity, no empty-string default is applied here.
            UserName = SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(@"http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name").Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase));

            FirstName = SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(@"http://schemas.xmlsoap.org/ws/2005/05/identity/claims/givenname").Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase));

            LastName = SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(@"http://schemas.xmlsoap.org/ws/2005/05/identity/claims/surname").Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase));

            TenantName = SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.TenantName).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase));

            // The value is parsed as an int and then cast to short.
            TenantId = 0;
            if (int.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.TenantId).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out int tenantId))
            {
                TenantId = (short)tenantId;
            }

            TenantUniqueId = Guid.Empty;
            if (Guid.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.TenantUniqueId).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out Guid tenantUniqueId))
            {
                TenantUniqueId = tenantUniqueId;
            }

            string cultureName = SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.UserCultureInfo).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase));
            // A missing or empty culture falls back to en-CA before conversion.
            if (string.IsNullOrEmpty(cultureName))
            {
                cultureName = "en-CA";
            }
            Culture = LanguageHelper.ConvertToCultureInfo(cultureName);

            TimeZoneInfo = TimeZoneInfo.Local;
            // The timezone attribute is looked up twice: once to rule out an empty value, then to
            // parse it as an integer index. A non-integer value leaves the server's local zone in
            // place.
            if (!string.IsNullOrEmpty(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.Timezone).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase))) &&
                int.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.Timezone).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out int timezoneIndex))
            {
                TimeZoneInfo = HardcodedCollections.GetTimeZoneInfoFromIndex(timezoneIndex);
            }

            ResponsiblePharmacist = Guid.Empty;
            if (Guid.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.ResponsiblePharmacist).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out Guid responsiblePharmacist))
            {
                ResponsiblePharmacist = responsiblePharmacist;
            }

            ResponsibleUserUniqueId = Guid.Empty;
            if (Guid.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.ResponsibleUserUniqueId).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out Guid responsibleUserUniqueId))
            {
                ResponsibleUserUniqueId = responsibleUserUniqueId;
            }

            ResponsibleUserFullName = SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.ResponsibleUserFullName).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase));

            // Only text that bool.TryParse accepts (true or false in any case) sets this; anything
            // else leaves false.
            DisEnable = false;
            if (bool.TryParse(SecurityTokenReader.GetAttributeValue(samlSecurityToken, c =>
                                string.Equals(c.Name, new UriBuilder(ClaimType.DisEnable).Uri.Segments.Last(), StringComparison.InvariantCultureIgnoreCase)), out bool disEnable))
            {
                DisEnable = disEnable;
            }

            // Once the token is SAML this method always returns true; ValidFrom and ValidTo become
            // the Lifetime used when Token is rebuilt.
            Lifetime = new Lifetime(samlSecurityToken.ValidFrom, samlSecurityToken.ValidTo);

            return true;
        }

        /// <summary>
        /// Reads each claim through SecurityTokenReader.GetValue, whose out parameter type selects
        /// the conversion (Guid, int, short or string). Each property is reset first, so absent
        /// claims leave defaults, with empty strings for text values.
        /// </summary>
        private bool ParseIdentity(ReadOnlyCollection<ClaimsIdentity> claimsIdentity)
        {
            EstablishmentUniqueId = Guid.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.EstablishmentUniqueId, out Guid guid))
            {
                EstablishmentUniqueId = guid;
            }

            WorkstationUid = Guid.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.WorkstationUid, out guid))
            {
                WorkstationUid = guid;
            }

            HealthProfessionalUid = Guid.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.PharmacistUid, out guid))
            {
                HealthProfessionalUid = guid;
            }

            UserUid = Guid.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimTypes.Sid, out guid))
            {
                UserUid = guid;
            }

            Province = default(EnumCanadaProvince);
            // The province claim is read as an integer and cast, so a number with no matching enum
            // member is kept as is.
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.Province, out int provinceInt))
            {
                Province = (EnumCanadaProvince)provinceInt;
            }

            UserName = string.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimTypes.Name, out string strValue))
            {
                UserName = strValue;
            }

            FirstName = string.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimTypes.GivenName, out strValue))
            {
                FirstName = strValue;
            }

            LastName = string.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimTypes.Surname, out strValue))
            {
                LastName = strValue;
            }

            TenantName = string.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.TenantName, out strValue))
            {
                TenantName = strValue;
            }

            TenantId = 0;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.TenantId, out short shortValue))
            {
                TenantId = shortValue;
            }

            TenantUniqueId = Guid.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.TenantUniqueId, out guid))
            {
                TenantUniqueId = guid;
            }

            // en-CA again when no culture claim is found.
            if (!SecurityTokenReader.GetValue(claimsIdentity, ClaimType.UserCultureInfo, out strValue))
            {
                strValue = "en-CA";
            }
            Culture = LanguageHelper.ConvertToCultureInfo(strValue);

            ResponsiblePharmacist = Guid.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.ResponsiblePharmacist, out guid))
            {
                ResponsiblePharmacist = guid;
            }

            ResponsibleUserUniqueId = Guid.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.ResponsibleUserUniqueId, out guid))
            {
                ResponsibleUserUniqueId = guid;
            }

            ResponsibleUserFullName = string.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.ResponsibleUserFullName, out strValue))
            {
                ResponsibleUserFullName = strValue;
            }

            DisEnable = false;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.DisEnable, out strValue))
            {
                DisEnable = Boolean.Parse(strValue);
            }

            // Filled only on this path; the SAML path never sets CertificateSerialNumber.
            CertificateSerialNumber = string.Empty;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.CertificateSerialNumber, out strValue))
            {
                CertificateSerialNumber = strValue;
            }

            TimeZoneInfo = TimeZoneInfo.Local;
            if (SecurityTokenReader.GetValue(claimsIdentity, ClaimType.Timezone, out int timezoneIndex))
            {
                TimeZoneInfo = HardcodedCollections.GetTimeZoneInfoFromIndex(timezoneIndex);
            }

            // The first identity becomes ClaimsIdentity and decides the result: true when it is
            // not null.
            _claimsIdentity = claimsIdentity.First();
            return _claimsIdentity != null;
        }

        #endregion Method
    }
}
