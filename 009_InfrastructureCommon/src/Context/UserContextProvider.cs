/*
 * Supplies the caller's identity, culture, time zone, offline status and token. It draws on the
 * WCF operation context it is given, the ASP.NET context, the current thread and the ambient
 * SecurityContext. Identity is sought in that order, and a source with no authenticated identity
 * is skipped. Culture and time zone come from an internationalization SOAP header, read lazily and
 * kept once found; the responsible-person values are plain fields set through the Set methods.
 */
#region

using System;
using System.Globalization;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Security.Claims;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Web;
using Infrastructure.Common.Constant;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Internationalization;
using Unity;

#endregion

namespace Infrastructure.Common.Context
{
    public class UserContextProvider : OperationContextHandler, IUserContextProvider
    {
        private I18nDataContract _i18NInfo;

        /// <summary>
        /// Unity builds the provider through this parameterless constructor, so the operation
        /// context has to be supplied later through SetOperationContext.
        /// </summary>
        [InjectionConstructor]
        public UserContextProvider()
        {
        }

        public UserContextProvider(OperationContext operationContext)
        {
            SetOperationContext(operationContext);
        }

        public Guid ResponsiblePharmacist { get; protected set; }

        public Guid ResponsibleUserUniqueId { get; protected set; }

        public string ResponsibleUserFullName { get; protected set; }

        public string CertificateSerialNumber { get; protected set; }

        public IIdentity Identity
        {
            get { return GetIdentityFromOperationContext() ?? GetIdentityFromHttpContext() ?? GetIdentityFromCurrentThread(); }
        }

        /// <summary>
        /// Récupère l'identité à partir du contexte HTTP 
        /// </summary>
        private static IIdentity GetIdentityFromHttpContext()
        {
            // Only an authenticated user counts, so an anonymous request falls through to the
            // thread's identity.
            if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.User != null && System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
            {
                return System.Web.HttpContext.Current.User.Identity;
            }
            return null;
        }

        #region I18NInformation part

        public bool IsCultureExist
        {
            get
            {
                // Both existence checks report only whether the header was found; neither inspects
                // its locale or time zone.
                LoadI18NInfoFromOperationContext();
                return _i18NInfo != null;
            }
        }

        public CultureInfo Culture
        {
            get
            {
                LoadI18NInfoFromOperationContext();
                // Without the header the invariant culture is used; otherwise the header's Locale
                // goes to GetCultureInfo.
                return _i18NInfo != null ? CultureInfo.GetCultureInfo(_i18NInfo.Locale) : CultureInfo.InvariantCulture;
            }
        }

        public bool IsTimeZoneInfoExist
        {
            get
            {
                LoadI18NInfoFromOperationContext();
                return _i18NInfo != null;
            }
        }

        public TimeZoneInfo TimeZoneInfo
        {
            get
            {
                LoadI18NInfoFromOperationContext();
                // Without the header the machine's local zone is used; the header's TimeZone
                // string must be in the form FromSerializedString reads.
                return _i18NInfo != null ? TimeZoneInfo.FromSerializedString(_i18NInfo.TimeZone) : TimeZoneInfo.Local;
            }
        }

        #endregion

        public OfflineStatusDataContract OfflineStatus
        {
            get { return GetHeaderFromOperationContext<OfflineStatusDataContract>("OfflineStatus", "http://tempuri.org/"); }
        }

        /// <summary>
        /// Returns default(T), null for these contracts, when there is no operation context, no
        /// incoming headers or no header with that name and namespace; FindHeader reports absence
        /// as -1.
        /// </summary>
        private T GetHeaderFromOperationContext<T>(string headerName, string namespaceUri)
        {
            IOperationContext operationContext = OperationContext;
            if (operationContext == null) return default(T);
            MessageHeaders headers = operationContext.IncomingMessageHeaders;
            if (headers != null)
            {
                var index = headers.FindHeader(headerName, namespaceUri);
                if (index > -1)
                {
                    return headers.GetHeader<T>(index);
                }
            }
            return default(T);
        }

        private void LoadI18NInfoFromOperationContext()
        {
            // A found header is kept for the instance's lifetime, even if another operation
            // context is set later; a missing one leaves the field null, so the next access reads
            // the headers again.
            if(_i18NInfo != null)
                return;
            _i18NInfo = GetHeaderFromOperationContext<I18nDataContract>("JALSAVANWcfI18nHeader", "http://www.w3.org/2005/09/ws-i18n");;
        }

        private IIdentity GetIdentityFromOperationContext()
        {
            IOperationContext operationContext = OperationContext;
            if (operationContext == null)
                return null;

            if (operationContext.ServiceSecurityContext == null)
                return null;

            // A claims principal takes precedence over PrimaryIdentity, but only once a
            // ServiceSecurityContext exists; an unauthenticated identity from either source yields
            // null so the next source is tried.
            if (operationContext.ClaimsPrincipal != null)
            {
                if (!operationContext.ClaimsPrincipal.Identity.IsAuthenticated)
                    return null;
                return operationContext.ClaimsPrincipal.Identity;
            }

            if (operationContext.ServiceSecurityContext.PrimaryIdentity == null || !operationContext.ServiceSecurityContext.PrimaryIdentity.IsAuthenticated)
                return null;

            return operationContext.ServiceSecurityContext.PrimaryIdentity;
        }

        /// <summary>
        /// Récupère l'identité à partir du Thread courant
        /// </summary>
        private static IIdentity GetIdentityFromCurrentThread()
        {
            if (System.Threading.Thread.CurrentPrincipal != null)
            {
                return System.Threading.Thread.CurrentPrincipal.Identity;
            }
            // An empty-named GenericIdentity rather than null keeps the Identity chain from ever
            // ending in null.
            return new GenericIdentity(string.Empty);
        }

        private static ClaimsIdentity GetClaimsIdentityFromCurrentThread()
        {
            var identity = GetIdentityFromCurrentThread();
            // WindowsIdentity and GenericIdentity derive from ClaimsIdentity, so they are ruled
            // out explicitly and only other claims identities are returned.
            if (identity is WindowsIdentity || identity is GenericIdentity)
                return null;
            return identity as ClaimsIdentity;
        }

        public void SetOperationContext(OperationContext operationContext)
        {
            base.SetOperationContext(operationContext);
        }

        public GenericXmlSecurityToken Token
        {
            get
            {
                // Read from the ambient SecurityContext.Current rather than from this instance;
                // null if any link in that chain is missing.
                if (SecurityContext.Current != null && SecurityContext.Current.UserContext != null && SecurityContext.Current.UserContext.Token != null)
                    return SecurityContext.Current.UserContext.Token;
                return null;
            }
        }

        public void SetResponsiblePharmacistId(Guid responsiblePharmacist)
        {
            ResponsiblePharmacist = responsiblePharmacist;
        }

        public void SetResponsibleUserId(Guid responsibleUserUniqueId)
        {
            ResponsibleUserUniqueId = responsibleUserUniqueId;
        }

        public void SetResponsibleFullName(string responsibleUserFullName)
        {
            ResponsibleUserFullName = responsibleUserFullName;
        }

        public void SetCertificateSerialNumber(string certificateSerialNumber)
        {
           CertificateSerialNumber = certificateSerialNumber;
        }

    }
}
