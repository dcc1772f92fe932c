/*
 * Builds the user's identity and tenant context by reading claims out of a security token at
 * construction. ParseToken reads each attribute by name. Most ids are parsed leniently and become
 * Guid.Empty or zero when missing. The user id, and on the client side the establishment and
 * workstation ids, are required and raise FaultExceptions. If the token yields nothing or has no
 * statements, every property keeps its default.
 */
using System;
using System.Globalization;
using System.IdentityModel.Tokens;
using System.Security.Claims;
using System.ServiceModel;
using Infrastructure.Common.Context;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Unity;
using Pharmacy.DataContract.Common;

namespace Infrastructure.Client.Security
{
	public class UserContext : IUserContext

	{
		public Guid EstablishmentUniqueId { get; set; }

		public Guid WorkstationUid { get; set; }

		public string IpAddress { get; private set; }

		public string UserComment { get; private set; }

		public TimeZoneInfo TimeZoneInfo { get; set; }

		public bool IsDisUserWorkingOffline { get; private set; }

		public bool DisEnable { get; private set; }

		public ClaimsIdentity ClaimsIdentity { get; private set; }

		public string Role { get; private set; }

		public bool RequestDisclamer { get; protected set; }

		public UserContextToken ContextToken { get; private set; }

		public Guid UserUid { get; protected set; }

		public string UserName { get; private set; }

		public string FirstName { get; protected set; }

		public string LastName { get; protected set; }

		/// <summary>
		/// For FirstName "A" and LastName "B" this gives "A B"; a missing part still leaves the
		/// space.
		/// </summary>
		public string FullName
		{
			get { return string.Format("{0} {1}", FirstName, LastName); }
		}

		public string TenantName { get; protected set; }

		public short TenantId { get; protected set; }

		public Guid TenantUniqueId { get; set; }

		public Guid HealthProfessionalUid { get; set; }

		public Guid ResponsiblePharmacist { get; set; }

		public Guid ResponsibleUserUniqueId { get; set; }

		public string ResponsibleUserFullName { get; set; }

		public EnumCanadaProvince Province { get; set; }

		public GenericXmlSecurityToken Token { get; protected set; }

		/// <summary>
		/// Static, so it is shared by every instance rather than held per context.
		/// </summary>
		public static UserDataContract CurrentUserData { get; set; }

		public CultureInfo Culture { get; set; }
		
		public string CertificateSerialNumber { get; set; }
		
		public string CompressedToken { get; private set; }

		/// <summary>
		/// The constructor Unity uses. It parses as a client, so establishment and workstation ids
		/// are enforced.
		/// </summary>
		[InjectionConstructor]
		public UserContext(GenericXmlSecurityToken token) : this(token, false)
		{
		}

		public UserContext(GenericXmlSecurityToken token, bool serverSide)
		{
			Token = token;
			ParseToken(serverSide);
		}

		/// <summary>
		/// A copy read from the same token (IUserContext is cloneable).
		/// </summary>
		public object Clone()
		{
			// MemberwiseClone is shallow: the clone shares the same token, claims identity and
			// culture objects.
			return MemberwiseClone();
		}

		protected void ParseToken(bool serverSide)
		{
			var securityToken = SecurityTokenReader.Read(Token);

			if (securityToken != null && securityToken.Assertion.Statements.Count > 0)
			{
				Guid parsedGuid;

				var pr = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "EstablishmentUniqueId");
				// TryParse leaves Guid.Empty on failure, so reusing parsedGuid never carries over
				// a previous attribute's value.
				Guid.TryParse(pr, out parsedGuid);

				EstablishmentUniqueId = parsedGuid;

				var wk = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "WorkstationUid");
				Guid.TryParse(wk, out parsedGuid);
				WorkstationUid = parsedGuid;

				var hs = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "HealthProfessionalUid");
				Guid.TryParse(hs, out parsedGuid);
				HealthProfessionalUid = parsedGuid;

				bool parsedBool;
				var dsc = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "RequestDisclaimer");
				bool.TryParse(dsc, out parsedBool);
				// False unless the attribute parses as a bool, such as "True" or "false".
				RequestDisclamer = parsedBool;

				var uid = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "sid");
				Guid.TryParse(uid, out parsedGuid);
				UserUid = parsedGuid;

				int parsedInt;
				var prv = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "Province");
				// A missing or non-numeric Province becomes 0 cast to the enum.
				int.TryParse(prv, out parsedInt);
				Province = (EnumCanadaProvince) parsedInt;

				StandardTenantType tenantType;
				var ttp = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "TenantType");
				// On failure, tenantType is left at the enum's default value.
				Enum.TryParse(ttp, out tenantType);

				// Client-side contexts for anything but a head office must name both an
				// establishment and a workstation. Server-side contexts skip this check.
				if (!serverSide && tenantType != StandardTenantType.HeadOffice && (EstablishmentUniqueId == Guid.Empty  || WorkstationUid == Guid.Empty))
				{
					throw new FaultException(new FaultReason("Invalid configuration Pharmacy/WorkStation"),
						new FaultCode(eErrorCodes.InvalidPharmacyConfiguration_214.ToString()));
				}
				// Checked on both sides, so a context without a user id is always rejected.
				if (UserUid == Guid.Empty)
				{
					throw new FaultException(new FaultReason("Invalid configuration User"), new FaultCode(eErrorCodes.InvalidAssertion_101.ToString()));
				}

				UserName = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "name");

				FirstName = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "givenname");

				LastName = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "surname");

				TenantName = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "TenantName");

				// Unlike the ids above, these use strict parsing. A missing or malformed TenantId
				// or TenantUniqueId throws instead of defaulting, and a TenantId above 32767
				// overflows Int16 and throws.
				TenantId = Int16.Parse(SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "TenantId"));

				TenantUniqueId = Guid.Parse(SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "TenantUniqueId"));

				var cultureInfo = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == Infrastructure.DataContract.Claims.ClaimType.UserCultureInfo.ToString(CultureInfo.InvariantCulture));

				// A missing culture defaults to en-CA before conversion.
				if (string.IsNullOrEmpty(cultureInfo))
				{
					cultureInfo = "en-CA";
				}
				Culture = LanguageHelper.ConvertToCultureInfo(cultureInfo);

				var rsp = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "Responsible");
				// A missing Responsible attribute leaves ResponsiblePharmacist as Guid.Empty.
				Guid.TryParse(rsp, out parsedGuid);
				ResponsiblePharmacist = parsedGuid;

				CertificateSerialNumber = SecurityTokenReader.GetAttributeValue(securityToken, attribute => attribute.Name == "CertificateSerialNumber");
			}
		}
	}
}
