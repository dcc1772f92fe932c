using System;
using System.Globalization;
using System.IdentityModel.Tokens;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using System.Text;
using System.Threading;
using Infrastructure.DataContract.Claims;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Constant;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Unity;

namespace Infrastructure.DataContract.Data
{
    /// <summary>
    /// Only the token field is excluded from serialization; the claims identity, culture and time
    /// zone are serialized with the rest.
    /// </summary>
    [Serializable]
    public class UserContext : IUserContext, IUserContextBase, ICloneable
    {
        public const string UnknowUserName = "Unknown";
        public const string DefaultIp = "0.0.0.0";

        [NonSerialized]
        private GenericXmlSecurityToken _token;

        private string _userName;
        private CultureInfo _culture;

        public ClaimsIdentity ClaimsIdentity { get; private set; }

        /// <summary>
        /// Unity uses this constructor; values given directly by the provider can be replaced later
        /// from claims.
        /// </summary>
        [InjectionConstructor]
        public UserContext(IUserContextProvider provider)
        {
            var identity = provider.Identity;

            if (identity is ClaimsIdentity claimsIdentity)
            {
                // Clones the identity so later changes to the provider's identity do not reach
                // this context.
                ClaimsIdentity = claimsIdentity.Clone();
            }

            ResponsiblePharmacist = provider.ResponsiblePharmacist;
            ResponsibleUserUniqueId = provider.ResponsibleUserUniqueId;
            ResponsibleUserFullName = provider.ResponsibleUserFullName;
            CertificateSerialNumber = provider.CertificateSerialNumber;

            // A failure while reading the token or building its wrapper is swallowed, leaving
            // Token and ContextToken as far as they were set.
            try
            {
                Token = provider.Token;
                if (Token != null)
                {
                    ContextToken = new UserContextToken(new UserContextTokenParameters(Token));
                }
            }
            catch
            {
                //ignore exception
            }

            // Throws if the provider's identity is null.
            UserName = GetUsername(identity);

            IpAddress = GetEndPointIpAddress(provider.IpAddress);

            // Culture is set before the time zone; the setter also changes the current thread's UI
            // culture.
            Culture = provider.IsCultureExist ? provider.Culture : GetUserCultureInfo();
            TimeZoneInfo = provider.IsTimeZoneInfoExist ? provider.TimeZoneInfo : GetUserTimeZoneInfo();

            SetOfflineStatus(provider.OfflineStatus);
            // Cast to short; a claim value above 32767 wraps. Missing or non-numeric claims give
            // 0.
            TenantId = (short)GetIntTypeClaimValue(ClaimType.TenantId);
            TenantUniqueId = GetGuidTypeClaimValue(ClaimType.TenantUniqueId);
            TenantName = GetStringTypeClaimValue(ClaimType.TenantName);
            Province = (EnumCanadaProvince)GetIntTypeClaimValue(ClaimType.Province);
            EstablishmentUniqueId = GetGuidTypeClaimValue(ClaimType.EstablishmentUniqueId);

            WorkstationUid = GetGuidTypeClaimValue(ClaimType.WorkstationUid);
            var responsiblePharmacist = GetGuidTypeClaimValue(ClaimType.ResponsiblePharmacist);
            // A missing or invalid claim keeps the value the provider already gave.
            if (!responsiblePharmacist.Equals(Guid.Empty))
            {
                ResponsiblePharmacist = responsiblePharmacist;
            }

            var responsibleUserUniqueId = GetGuidTypeClaimValue(ClaimType.ResponsibleUserUniqueId);
            if (!responsibleUserUniqueId.Equals(Guid.Empty))
            {
                ResponsibleUserUniqueId = responsibleUserUniqueId;
            }

            // Unlike the ids above, this always overwrites the provider's value, with null when
            // the claim is absent.
            ResponsibleUserFullName = GetStringTypeClaimValue(ClaimType.ResponsibleUserFullName);

            var cert = GetStringTypeClaimValue(ClaimType.CertificateSerialNumber);
            if (!string.IsNullOrEmpty(cert))
            {
                CertificateSerialNumber = cert;
            }
        }

        public Guid EstablishmentUniqueId { get; set; }

        /// <summary>
        /// Checks against the specific cultures installed on this machine, so a name valid on one
        /// machine can be rejected on another.
        /// </summary>
        private bool ValidateCultureName(string name)
        {
            // validate dynamically dependant on machine configuration
            return CultureInfo
                .GetCultures(CultureTypes.SpecificCultures)
                .Any(c => c.Name == name);
        }

        private CultureInfo GetUserCultureInfo()
        {
            // if culture user claim exists, return culture info based on name stored in claim
            // otherwise, return the default value of en-CA 
            if (ClaimsIdentity != null)
            {
                var cultureClaim = ClaimsIdentity.Claims.FirstOrDefault(c => c.Type == ClaimType.UserCultureInfo);
                // Unknown or neutral culture names fall back to en-CA instead of throwing in the
                // CultureInfo constructor.
                if (cultureClaim != null && !string.IsNullOrEmpty(cultureClaim.Value) && ValidateCultureName(cultureClaim.Value))
                {
                    return new CultureInfo(cultureClaim.Value);
                }
            }

            return new CultureInfo(CultureConstant.EnglishCultureName);
        }

        private TimeZoneInfo GetUserTimeZoneInfo()
        {
            if (ClaimsIdentity != null)
            {
                Claim timezoneClaim = ClaimsIdentity.Claims.FirstOrDefault(c => c.Type == ClaimType.Timezone);
                // if timezone claim exists, return timezone info based on timezone stored in claim
                // otherwise, return null and UI will check for a machine setting
                if (timezoneClaim != null)
                {
                    // Only a numeric claim is mapped through the hardcoded index table; any other
                    // value gives null.
                    var isTimeZoneNumeric = int.TryParse(timezoneClaim.Value, out var timeZone);
                    if(isTimeZoneNumeric)
                    {
                        return HardcodedCollections.GetTimeZoneInfoFromIndex(timeZone);
                    }
                }
            }

            return null;
        }

        protected UserContext()
        {
            // DO NOT CHANGE
            // This method is used by SOAP, mandatory
        }

        /// <summary>
        /// Used by Clone; culture, time zone and IP address are copied rather than shared. Throws
        /// on a null culture, identity or IP address.
        /// </summary>
        protected UserContext(ClaimsIdentity claimsIdentity, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo, string ipAddress, bool isDisUserOffline, GenericXmlSecurityToken token)
            : this()
        {
            UserName = GetUsername(claimsIdentity);
            Culture = cultureInfo.Clone() as CultureInfo;
            // A serialize and deserialize round trip gives an independent TimeZoneInfo instance.
            TimeZoneInfo = timeZoneInfo != null ? TimeZoneInfo.FromSerializedString(timeZoneInfo.ToSerializedString()) : null;
            IpAddress = string.Copy(ipAddress);
            IsDisUserWorkingOffline = isDisUserOffline;
            // The identity must be set before the claim reads below, since they all go through it.
            ClaimsIdentity = claimsIdentity.Clone();
            TenantId = (short)GetIntTypeClaimValue(ClaimType.TenantId);
            TenantUniqueId = GetGuidTypeClaimValue(ClaimType.TenantUniqueId);
            TenantName = GetStringTypeClaimValue(ClaimType.TenantName);
            Province = (EnumCanadaProvince)GetIntTypeClaimValue(ClaimType.Province);
            EstablishmentUniqueId = GetGuidTypeClaimValue(ClaimType.EstablishmentUniqueId);

            WorkstationUid = GetGuidTypeClaimValue(ClaimType.WorkstationUid);
            CertificateSerialNumber = GetStringTypeClaimValue(ClaimType.CertificateSerialNumber);
            Token = token;
            ContextToken = token != null ? new UserContextToken(new UserContextTokenParameters(token)) : null;
        }
        
        public Guid WorkstationUid { get; set; }

    

        /// <summary>
        /// Gets the unique id of the user, taken from the sid claim.
        /// </summary>
        /// <value>The user uid.</value>
        public Guid UserUid => GetGuidTypeClaimValue("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/sid");

        public string LastName => GetStringTypeClaimValue("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/surname");

        public string FirstName => GetStringTypeClaimValue("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/givenname");

        /// <summary>
        /// Missing names give empty parts, for example "Anne " when there is no surname.
        /// </summary>
        public string FullName => string.Format("{0} {1}", FirstName, LastName);

        public Guid HealthProfessionalUid => GetGuidTypeClaimValue(ClaimType.PharmacistUid);

        /// <summary>
        /// Throws when ClaimsIdentity is null, because it reads the identity's role claim type.
        /// </summary>
        public string Role => GetStringTypeClaimValue(ClaimsIdentity.RoleClaimType);

        /// <summary>
        /// Gets or sets if the session is enabled
        /// </summary>
        /// <returns>true if the session is enabled, false otherwise</returns>
        public bool SessionEnabled { get; set; }

        /// <summary>
        /// Gets or sets if the disclaimer was requested
        /// </summary>
        /// <returns></returns>
        public bool RequestDisclamer { get; private set; }

        public UserContextToken ContextToken { get; private set; }

        public GenericXmlSecurityToken Token
        {
            get { return _token; }
            private set { _token = value; }
        }

        /// <summary>
        /// Store the Unique ID of the Tenant that is associated with a transaction
        /// This is used when searching within DIS web services
        /// </summary>
        public Guid TenantUniqueId { get; set; }

        /// <summary>
        /// Store the Province of the Tenant that is associated with a transaction
        /// This is used when searching within DIS web services
        /// </summary>
        public EnumCanadaProvince Province { get; set; }

        /// <summary>
        /// Store the Tenant ID of the Tenant that is associated with a transaction
        /// This is used when searching within DIS web services
        /// At this time it is NOT used for database access.
        /// </summary>
        public short TenantId { get; private set; }

        /// <summary>
        /// Store the Tenant name of the Tenant that is associated with a transaction
        /// </summary>
        public string TenantName { get; private set; }

        /// <summary>
        /// Missing or unparseable claims read as false.
        /// </summary>
        public bool DisEnable => GetBoolTypeClaimValue(ClaimType.DisEnable);

        public string CertificateSerialNumber { get; set; }

        /// <summary>
        /// Store the Compressed Token string.
        /// </summary>
        public string CompressedToken
        {
            get
            {
                if (_token == null)
                    return string.Empty;
                // Example: the token XML is written as UTF-8, deflated, then Base64 encoded.
                string token = _token.TokenXml.OuterXml;
                using (var ms = new MemoryStream())
                {
                    // The writer and deflate stream must be disposed before ToArray, or the
                    // compressed data would be cut short.
                    using (DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress))
                    using (StreamWriter sw = new StreamWriter(ds, Encoding.UTF8))
                    {
                        sw.Write(token);
                    }

                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        private Claim FindClaim(string claimType)
        {
            if (ClaimsIdentity != null)
            {
                // Claim types match case-insensitively here, unlike the exact match used for the
                // culture and time zone claims.
                return ClaimsIdentity.Claims.FirstOrDefault(claimLookup => claimLookup.Type.Equals(claimType, StringComparison.InvariantCultureIgnoreCase));
            }

            return null;
        }

        /// <summary>
        /// Searches for the value of the claim of type claimType. If the claim isn't present, 
        /// or the claim value is an empty string, the value returned is 0.
        /// </summary>
        /// <param name="claimType">Type of the claim to get value for.</param>
        /// <returns>Integer value of the claim.  0 if the claim doesn't exist.</returns>
        private int GetIntTypeClaimValue(string claimType)
        {
            var claim = FindClaim(claimType);

            if (claim != null && !string.IsNullOrEmpty(claim.Value))
            {
                int value;
                // A value that does not parse leaves value at 0, so the result is 0.
                int.TryParse(claim.Value, out value);

                return value;
            }

            return 0;
        }

        /// <summary>
        /// Searches for the value of the claim of type claimType. If the claim isn't present, 
        /// or the claim value is an empty string, the value returned is false.
        /// </summary>
        /// <param name="claimType">Type of the claim to get value for.</param>
        /// <returns>Bool value of the claim.  false if the claim doesn't exist.</returns>
        private bool GetBoolTypeClaimValue(string claimType)
        {
            var claim = FindClaim(claimType);

            if (claim != null && !string.IsNullOrEmpty(claim.Value))
            {
                bool value;
                // A value that does not parse leaves value false, so the result is false.
                bool.TryParse(claim.Value, out value);

                return value;
            }

            return false;
        }

        /// <summary>
        /// Searches for the value of the claim of type claimType. If the claim isn't present, 
        /// or the claim value is an empty string, the value returned is Guid.Empty.
        /// </summary>
        /// <param name="claimType">Type of the claim to get value for.</param>
        /// <returns>Guid value of the claim.  Guid.Empty if the claim doesn't exist.</returns>
        private Guid GetGuidTypeClaimValue(string claimType)
        {
            var claim = FindClaim(claimType);

            if (claim != null && !string.IsNullOrEmpty(claim.Value))
            {
                Guid value;
                if (Guid.TryParse(claim.Value, out value))
                {
                    return value;
                }
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Searches for the value of the claim of type claimType. If the claim isn't present, 
        /// or the claim value is an empty string, the value returned is null.
        /// </summary>
        /// <param name="claimType">Type of the claim to get value for.</param>
        /// <returns>String value of the claim.  null if the claim doesn't exist.</returns>
        private string GetStringTypeClaimValue(string claimType)
        {
            Claim claim = FindClaim(claimType);

            return claim?.Value;
        }

        public string UserName
        {
            get
            {
                if (!string.IsNullOrEmpty(_userName))
                {
                    return _userName;
                }

                // Never returns null or empty; an empty name reads back as "Unknown".
                return UnknowUserName;
            }
            set => _userName = value;
        }

        /// <summary>
        /// Store the IP Address of the computer behind the current transaction
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// A place for users to store a string comment.
        /// </summary>
        public string UserComment { get; set; }

        /// <summary>
        /// Gets or sets the Culture info for the UI of the user application.
        /// </summary>
        public CultureInfo Culture
        {
            get => _culture;
            set
            {
                // Comparison is by reference, so only the InvariantCulture instance itself
                // triggers the fallback.
                if (value != null && value != CultureInfo.InvariantCulture)
                {
                    _culture = value;
                    // Set the UI culture based on the current culture
                    Thread.CurrentThread.CurrentUICulture = _culture;
                }
                else
                {
                    // If the culture value is null, then set the current culture to the current UI culture.
                    _culture = Thread.CurrentThread.CurrentUICulture;
                    // The fallback sets the thread's formatting culture from its UI culture,
                    // whereas the branch above sets only the UI culture.
                    Thread.CurrentThread.CurrentCulture = _culture;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Time zone info, the client application. 
        /// </summary>
        public TimeZoneInfo TimeZoneInfo { get; set; }


        /// <summary>
        /// Gets an endpoint ip address. If nothing is available, 0.0.0.0 will be returned.
        /// </summary>
        /// <param name="endPointIpAddress">End point IP address</param>
        /// <returns>The ip address string.</returns>
        private static string GetEndPointIpAddress(string endPointIpAddress)
        {
            return string.IsNullOrEmpty(endPointIpAddress) ? DefaultIp : endPointIpAddress;
        }

        /// <summary>
        /// Gets the username. If nothing is available, "Unknown" will be returned.
        /// </summary>
        /// <param name="identity"></param>
        /// <returns>The user name.</returns>
        private static string GetUsername(IIdentity identity)
        {
            // Throws if identity is null.
            return string.IsNullOrEmpty(identity.Name) ? UnknowUserName : identity.Name;
        }

        /// <summary>
        /// Gets a value indicating whether the DIS is currently working offline.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the DIS user is offline; otherwise, <c>false</c>.
        /// </value>
        public bool IsDisUserWorkingOffline { get; private set; }

        /// <summary>
        /// Sets the offline status of this user context.
        /// </summary>
        /// <param name="offlineStatus">The data contract containing offline status.</param>
        private void SetOfflineStatus(OfflineStatusDataContract offlineStatus)
        {
            if (offlineStatus == null)
            {
                return;
            }

            IsDisUserWorkingOffline = offlineStatus.IsDisUserWorkingOffline;
        }


        /// <summary>
        /// Creates a clone of the User context for background threads
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Responsible user fields, session flags and the comment are not copied; the clone
            // reads ids from claims again and does not keep a provider's override values.
            return new UserContext(ClaimsIdentity, Culture, TimeZoneInfo, IpAddress, IsDisUserWorkingOffline, Token);
        }

        public Guid ResponsiblePharmacist { get; set; }

        /// <summary>
        /// Gets or sets the user identifier of responsible user
        /// </summary>
        public Guid ResponsibleUserUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the full name of responsible user
        /// </summary>
        public string ResponsibleUserFullName { get; set; }

    }
}
