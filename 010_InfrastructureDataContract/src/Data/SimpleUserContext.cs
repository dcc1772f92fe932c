using System;
using System.Globalization;
using System.IdentityModel.Tokens;
using System.Runtime.Serialization;
using System.Security.Claims;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Data
{
    #region SimpleUserContext

    /// <summary>
    /// The <see cref="SimpleUserContext"/>  contains all the informations we need to know about the client that is requesting the service, in details :
    /// <list type="bullet">
    /// <item>Tenant (id, databasename)</item>
    /// <item>User (id,partyid,login,dispensaryid)</item>
    /// <item>Client Request (http headers, machinename,ipaddress)</item>
    /// <item>ClaimsIdentity (windows, certificate, soap header, anonymous)</item>
    /// </list>
    /// </summary>
    public class SimpleUserContext : SerializableSimpleUserContext, IUserContext, ICloneable
    {
        #region Properties

        public CultureInfo Culture { get; set; }

        public TimeZoneInfo TimeZoneInfo { get; set; }

        public ClaimsIdentity ClaimsIdentity { get; set; }

        //this flag gets populated when user context is unpacked from request header.
        //To determine if current request should enable DisSession or not.
        public bool SessionEnabled { get; set; }

        //this flag gets populated when user context is unpacked from request header.
        //To determine if current request is the first DIS usage and therefore, display disclamer or not.
        public bool RequestDisclamer { get; private set; }
        
        /// <summary>
        /// Gets the fully typed context token.
        /// </summary>
        /// <value>The context token.</value>
        public UserContextToken ContextToken { get; private set; }

        public System.IdentityModel.Tokens.GenericXmlSecurityToken Token
        {
            get; private set;
        }

        #endregion

        #region Clone

       
        /// <summary>
        /// Make a deep copy of the user context. 
        /// 
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return CopyFrom(this);
        }

        #endregion

        /// <summary>
        /// The tenant and the user must not be null, and neither may the tenant TimeZone; the
        /// workstation can be null, and its Guid and address then stay empty.
        /// </summary>
        public static SimpleUserContext CopyFrom(TenantDataContract tenantDataContract, ApplicationUserDataContract applicationUserDataContract, WorkStationDataContract workStationDataContract, string cultureName)
        {
			// This overload does not fold French cultures to fr-CA, and a null cultureName makes
			// CreateSpecificCulture throw.
			return new SimpleUserContext
            {
                EstablishmentUniqueId = (tenantDataContract.Establishment != null) ? tenantDataContract.Establishment.UniqueId : Guid.Empty,
                WorkstationUid = workStationDataContract != null ? workStationDataContract.UniqueId : Guid.Empty,
                UserUid = applicationUserDataContract.UniqueId,
                HealthProfessionalUid = applicationUserDataContract.HealthProfessionalUniqueId,
                Province = (tenantDataContract.Establishment != null) ? tenantDataContract.Establishment.Province.GetValueOrDefault(EnumCanadaProvince.None) : EnumCanadaProvince.None,
                TenantUniqueId = tenantDataContract.UniqueId,
                TenantId = (short)tenantDataContract.Id,
                TenantName = tenantDataContract.Name,
                UserName = applicationUserDataContract.Login,
                LastName = applicationUserDataContract.LastName,
                FirstName = applicationUserDataContract.FirstName,
                FullName = applicationUserDataContract.FullName,
                IpAddress = workStationDataContract != null ? workStationDataContract.Address : null,
                CultureName = cultureName,
                Culture = CultureInfo.CreateSpecificCulture(cultureName),
                TimeZoneSerializedString = tenantDataContract.TimeZone.GetTimeZoneInfo().ToSerializedString(),
                TimeZoneInfo = tenantDataContract.TimeZone.GetTimeZoneInfo(),
			    ClaimsIdentity = null,
                CertificateSerialNumber = applicationUserDataContract.CertificateSerialNumber
			};
		}

        /// <summary>
        /// French cultures become fr-CA. A null or empty culture name throws ArgumentNullException,
        /// and a null time zone string leaves TimeZoneInfo null.
        /// </summary>
        public static SimpleUserContext CopyFrom(SerializableSimpleUserContext userContext)
        {
            var cultureName = userContext.CultureName;
            if (!string.IsNullOrEmpty(cultureName) && cultureName.StartsWith("fr", StringComparison.InvariantCultureIgnoreCase))
                cultureName = "fr-CA";

            return new SimpleUserContext
			{
				EstablishmentUniqueId = userContext.EstablishmentUniqueId,
				WorkstationUid = userContext.WorkstationUid,
				UserUid = userContext.UserUid,
				HealthProfessionalUid = userContext.HealthProfessionalUid,
				Province = userContext.Province,
                
				TenantUniqueId = userContext.TenantUniqueId,
				TenantId = userContext.TenantId,
				TenantName = userContext.TenantName,

				UserName = userContext.UserName,
				LastName = userContext.LastName,
				FirstName = userContext.FirstName,
				FullName = userContext.FullName,
				IpAddress = userContext.IpAddress,

				UserComment = userContext.UserComment,
				CultureName = cultureName,
                Culture = CultureInfo.CreateSpecificCulture(cultureName),

                TimeZoneSerializedString = userContext.TimeZoneSerializedString,
                TimeZoneInfo = userContext.TimeZoneSerializedString != null ? TimeZoneInfo.FromSerializedString(userContext.TimeZoneSerializedString) : null,
                IsDisUserWorkingOffline = userContext.IsDisUserWorkingOffline,
                DisEnable = userContext.DisEnable,
                ResponsiblePharmacist = userContext.ResponsiblePharmacist,
                ResponsibleUserUniqueId = userContext.ResponsibleUserUniqueId,
                ResponsibleUserFullName = userContext.ResponsibleUserFullName,
                
                ClaimsIdentity = null,
                CertificateSerialNumber = userContext.CertificateSerialNumber,
                CompressedToken = userContext.CompressedToken
			};
        }
    }

    #endregion
}
