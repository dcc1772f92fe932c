using Infrastructure.DataContract.Attributes;
using CdmLabelTypeRes = Infrastructure.DataContract.Resources.CDM.Enum.CdmLabelType;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// The numbering starts at 1, so a default value of 0 matches no label. Each label name is
    /// prefixed with the referenced entity, and new members belong at the end to keep the existing
    /// numbers.
    /// </summary>
    [EnumResource(typeof(CdmLabelTypeRes))]
    public enum CdmLabelType
    {
        /// <summary>
        /// Login
        /// </summary>
        ApplicationUserLogin = 1,
        /// <summary>
        /// FullName
        /// </summary>
        ApplicationUserFullName,
        /// <summary>
        /// Email
        /// </summary>
        ApplicationUserEmail,
        /// <summary>
        /// Pin
        /// </summary>
        ApplicationUserPin,
        /// <summary>
        /// Provincial PortalUsername
        /// </summary>
        ApplicationUserProvincialPortalUsername,
        /// <summary>
        /// Health Professional
        /// </summary>
        ApplicationUserHealthProfessional,
        /// <summary>
        /// Certificate SerialNumber
        /// </summary>
        ApplicationUserCertificateSerialNumber,
        /// <summary>
        /// Role
        /// </summary>
        ApplicationUserRole,
        /// <summary>
        /// User State
        /// </summary>
        ApplicationUserState,
        /// <summary>
        /// Password 
        /// </summary>
        ApplicationUserPassword,
        /// <summary>
        /// Mobile Phone Number
        /// </summary>
        ApplicationUserMobilePhoneNumber,
        /// <summary>
        /// TwoFactorAuthSecretKey
        /// </summary>
        ApplicationUserTwoFactorAuthSecretKey,
        /// <summary>
        /// MustChangePassword
        /// </summary>
        ApplicationUserMustChangePassword,
        /// <summary>
        /// DateTime Effective
        /// </summary>
        ApplicationUserDateTimeEffective
    }
}
