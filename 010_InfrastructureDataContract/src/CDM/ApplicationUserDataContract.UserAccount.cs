/*
 * Carries one application user account across the service boundary. Login, names, email, domain
 * and role are checked by data-annotation attributes whose messages and labels come from
 * ApplicationUserDataContractRes. Domain, tenant, health professional and role appear both as
 * unique ids and as nested contracts. Credential, smart-card, SMS-reminder, disclaimer and
 * effective-schedule fields sit beside them. FullName, FullNameAndLogin,
 * HealthProfessionalFullName and IsDeactivated are worked out from those fields on each read.
 * CopyFrom overwrites this instance from another one, member by member.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;
using ApplicationUserDataContractRes = Infrastructure.DataContract.Resources.CDM.ApplicationUserDataContractRes;

namespace Infrastructure.DataContract.CDM
{
    public class ApplicationUserDataContract : CdmDataContractBase
    {
        public ApplicationUserDataContract()
        {
            // Parameterless constructor is required for web service.
        }

        /// <summary>
        /// Required and capped at 64 characters; the error texts are looked up by resource name in
        /// ApplicationUserDataContractRes. FullNameAndLogin shows it in parentheses.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "Login_is_required")]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "Login")]
        [DataMember]
        [StringLength(64, ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "Login_MaximumLength")]
        public string Login { get; set; }

        /// <summary>
        /// Required, at most 64 characters; it is the second half of FullName.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "LastName_is_required")]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "LastName")]
        [StringLength(64, ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "LastName_MaximumLength")]
        public string LastName { get; set; }

        /// <summary>
        /// Required, at most 64 characters; it is the first half of FullName.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "FirstName_is_required")]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "FirstName")]
        [StringLength(64, ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "FirstName_MaximumLength")]
        public string FirstName { get; set; }

        /// <summary>
        /// Optional, since there is no [Required], so a null value passes; a value that is set must
        /// pass the email address check and stay within 256 characters.
        /// </summary>
        [DataMember]
        [DataType(DataType.EmailAddress)]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "Email")]
        [EmailAddress(ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "Email_Invalid")]
        [StringLength(256, ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "Email_MaximumLength")]
        public string Email { get; set; }

        /// <summary>
        /// The third-party configurations of the user's tenant, read by the shell to show the pharmacy link networks.
        /// </summary>
        [DataMember]
        public TenantThirdPartyConfigurationDataContract[] TenantThirdPartyConfiguration { get; set; }

        /// <summary>
        /// [Required] fails here only on null, so Guid.Empty still passes; a non-nullable Guid
        /// would never fail it.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "Domain_is_required")]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "Domain")]
        public Guid? DomainUniqueId { get; set; }

        /// <summary>
        /// Nested domain contract held beside DomainUniqueId; nothing in this class keeps the two
        /// in agreement, and the same holds for Tenant and Role against their ids.
        /// </summary>
        [DataMember]
        public DomainDataContract Domain { get; set; }

        /// <summary>
        /// Optional tenant link; unlike DomainUniqueId and RoleUniqueId it carries no [Required].
        /// </summary>
        [DataMember]
        public Guid? TenantUniqueId { get; set; }

        /// <summary>
        /// Has no [DataMember] attribute, unlike most members here; CopyFrom still copies it.
        /// </summary>
        public long? TenantId { get; set; }

        [DataMember]
        public TenantDataContract Tenant { get; set; }

        /// <summary>
        /// When this is null, HealthProfessionalFullName returns an empty string.
        /// </summary>
        [DataMember]
        public HealthProfessionalDataContract HealthProfessional { get; set; }

        /// <summary>
        /// Non-nullable and without [DataMember], so it defaults to Guid.Empty; nothing in this
        /// class sets it from HealthProfessional.
        /// </summary>
        public Guid HealthProfessionalUniqueId { get; set; }

        /// <summary>
        /// Same pattern as DomainUniqueId: only a null role fails [Required].
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "Role_is_required")]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "Role")]
        public Guid? RoleUniqueId { get; set; }

        [DataMember]
        public RoleDataContract Role { get; set; }

        /// <summary>
        /// DataType.Password is only a display hint; no length or required check applies to Pin.
        /// </summary>
        [DataMember]
        [DataType(DataType.Password)]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "Pin")]
        public string Pin { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "DisPin")]
        public string DisPin { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "DisSmartCardUsbPort")]
        public string DisSmartCardUsbPort { get; set; }

        /// <summary>
        /// At most 40 characters; null passes because there is no [Required].
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "CertificateSerialNumber")]
        [StringLength(40, ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "CertificateSerialNumber_MaximumLength")]
        public string CertificateSerialNumber { get; set; }

        /// <summary>
        /// At most 120 characters and optional.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "ProvincialPortalUsername")]
        [StringLength(120, ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "ProvincialPortalUsername_MaximumLength")]
        public string ProvincialPortalUsername { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "AdministratorRights")]
        public bool AdministratorRights { get; set; }

        /// <summary>
        /// Carries no validation attributes; CopyFrom copies the string as it stands, along with
        /// the other credential fields.
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool MustChangePassword { get; set; }

        /// <summary>
        /// Any value, past or future, makes IsDeactivated true; this class never compares it with
        /// the current date.
        /// </summary>
        [DataMember]
        public DateTime? DeactivationDate { get; set; }

        /// <summary>
        /// Accepts ten digits grouped 3-3-4. Each parenthesis around the first group is optional on
        /// its own, and one '-', '.' or space may sit between groups. "(123) 456-7890" matches as
        /// '(', 123, ')', space, 456, '-', 7890. "1234567890" also matches, while "123-456-78901"
        /// fails at the end anchor. A null or empty value passes, because [RegularExpression] skips
        /// those.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = "MobilePhoneNumber")]
        [RegularExpression(@"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessageResourceType = typeof(ApplicationUserDataContractRes), ErrorMessageResourceName = "MobilePhoneNumberNotValid")]
        public string MobilePhoneNumber { get; set; }

        [DataMember]
        public bool NeverSubscribeSMS { get; set; }

        /// <summary>
        /// Reminder time and count are plain stored values; nothing in this class updates them.
        /// </summary>
        [DataMember]
        public DateTime? LastMobilePhoneReminder { get; set; }

        [DataMember]
        public short? MobilePhoneReminderCount { get; set; }

        [DataMember]
        public DateTime? LastPasswordChangedDate { get; set; }

        [DataMember]
        public string TwoFactorAuthSecretKey { get; set; }

        /// <summary>
        /// Plain string; no format or length is enforced here.
        /// </summary>
        [DataMember]
        public string LastPasswords { get; set; }

        /// <summary>
        /// Joins the two parts with one space, and a null part becomes empty: FirstName "First"
        /// with a null LastName gives "First ".
        /// </summary>
        public string FullName => $"{FirstName} {LastName}";

        /// <summary>
        /// Empty when HealthProfessional is null. Otherwise it is the professional's name in
        /// FirstSpaceLast format, then a space, then LoginSuffix.
        /// </summary>
        public string HealthProfessionalFullName => HealthProfessional != null ? $"{HealthProfessional.FullName(FullNameFormat.FirstSpaceLast)} {HealthProfessional.LoginSuffix}" : string.Empty;

        /// <summary>
        /// True for any DeactivationDate value, whatever the date is.
        /// </summary>
        public bool IsDeactivated => DeactivationDate.HasValue;

        [DataMember]
        public string IpAddress { get; set; }

        /// <summary>
        /// Builds on FullName: FirstName "First", LastName "Last" and Login "flast" give "First
        /// Last (flast)".
        /// </summary>
        public string FullNameAndLogin => $"{FullName} ({Login})";

        /// <summary>
        /// CopyFrom shares this array with the source instead of duplicating it.
        /// </summary>
        [DataMember]
        public ApplicationUserAcceptedDisclaimerDataContract[] ApplicationUserAcceptedDisclaimers { get; set; }

        /// <summary>
        /// Date bounds of the effective window; this class does not check that the start precedes
        /// the end, or that either is set.
        /// </summary>
        [DataMember]
        public DateTime? EffectiveStartDate { get; set; }

        [DataMember]
        public DateTime? EffectiveEndDate { get; set; }

        /// <summary>
        /// One flag per weekday follows. Each Display name uses nameof, so the resource key equals
        /// the property name, and renaming a property changes the key it looks up.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = nameof(EffectiveOnSundays))]
        public bool EffectiveOnSundays { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = nameof(EffectiveOnMondays))]
        public bool EffectiveOnMondays { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = nameof(EffectiveOnTuesdays))]
        public bool EffectiveOnTuesdays { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = nameof(EffectiveOnWednesdays))]
        public bool EffectiveOnWednesdays { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = nameof(EffectiveOnThursdays))]
        public bool EffectiveOnThursdays { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = nameof(EffectiveOnFridays))]
        public bool EffectiveOnFridays { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ApplicationUserDataContractRes), Name = nameof(EffectiveOnSaturdays))]
        public bool EffectiveOnSaturdays { get; set; }

        /// <summary>
        /// Time bounds stored as DateTime? values; no check here relates them to each other or to
        /// the date bounds.
        /// </summary>
        [DataMember]
        public DateTime? EffectiveStartTime { get; set; }

        [DataMember]
        public DateTime? EffectiveEndTime { get; set; }

        /// <summary>
        /// Overwrites this instance from the argument, which must not be null, or the first read
        /// throws NullReferenceException. Strings and values are copied. Domain, Tenant,
        /// HealthProfessional, Role and the disclaimer array end up shared by both objects.
        /// TenantThirdPartyConfiguration is not assigned, so this instance keeps its own value. Of
        /// the inherited members, only Id and UniqueId are copied.
        /// </summary>
        public void CopyFrom(ApplicationUserDataContract applicationUserTenant)
        {
            Id = applicationUserTenant.Id;
            UniqueId = applicationUserTenant.UniqueId;
            Login = applicationUserTenant.Login;
            LastName = applicationUserTenant.LastName;
            FirstName = applicationUserTenant.FirstName;
            Email = applicationUserTenant.Email;
            DomainUniqueId = applicationUserTenant.DomainUniqueId;
            Domain = applicationUserTenant.Domain;
            Tenant = applicationUserTenant.Tenant;
            TenantId = applicationUserTenant.TenantId;
            TenantUniqueId = applicationUserTenant.TenantUniqueId;
            HealthProfessional = applicationUserTenant.HealthProfessional;
            HealthProfessionalUniqueId = applicationUserTenant.HealthProfessionalUniqueId;
            Role = applicationUserTenant.Role;
            RoleUniqueId = applicationUserTenant.RoleUniqueId;
            Pin = applicationUserTenant.Pin;
            DisPin = applicationUserTenant.DisPin;
            DisSmartCardUsbPort = applicationUserTenant.DisSmartCardUsbPort;
            CertificateSerialNumber = applicationUserTenant.CertificateSerialNumber;
            ProvincialPortalUsername = applicationUserTenant.ProvincialPortalUsername;
            Password = applicationUserTenant.Password;
            MustChangePassword = applicationUserTenant.MustChangePassword;
            IpAddress = applicationUserTenant.IpAddress;
            DeactivationDate = applicationUserTenant.DeactivationDate;
            MobilePhoneNumber = applicationUserTenant.MobilePhoneNumber;
            NeverSubscribeSMS = applicationUserTenant.NeverSubscribeSMS;
            LastMobilePhoneReminder = applicationUserTenant.LastMobilePhoneReminder;
            MobilePhoneReminderCount = applicationUserTenant.MobilePhoneReminderCount;
            AdministratorRights = applicationUserTenant.AdministratorRights;
            LastPasswords = applicationUserTenant.LastPasswords;
            LastPasswordChangedDate = applicationUserTenant.LastPasswordChangedDate;
            TwoFactorAuthSecretKey = applicationUserTenant.TwoFactorAuthSecretKey;
            ApplicationUserAcceptedDisclaimers = applicationUserTenant.ApplicationUserAcceptedDisclaimers;
            EffectiveStartDate = applicationUserTenant.EffectiveStartDate;
            EffectiveEndDate = applicationUserTenant.EffectiveEndDate;
            EffectiveOnSundays = applicationUserTenant.EffectiveOnSundays;
            EffectiveOnMondays = applicationUserTenant.EffectiveOnMondays;
            EffectiveOnTuesdays = applicationUserTenant.EffectiveOnTuesdays;
            EffectiveOnWednesdays = applicationUserTenant.EffectiveOnWednesdays;
            EffectiveOnThursdays = applicationUserTenant.EffectiveOnThursdays;
            EffectiveOnFridays = applicationUserTenant.EffectiveOnFridays;
            EffectiveOnSaturdays = applicationUserTenant.EffectiveOnSaturdays;
            EffectiveStartTime = applicationUserTenant.EffectiveStartTime;
            EffectiveEndTime = applicationUserTenant.EffectiveEndTime;
        }
    }
}
