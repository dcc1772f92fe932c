using Infrastructure.DataContract.Attributes;
using CdmEventTypeRes = Infrastructure.DataContract.Resources.CDM.Enum.CdmEventType;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Cdm event type
    /// </summary>
    [EnumResource(typeof(CdmEventTypeRes))]
    public enum CdmEventType
    {
        /// <summary>
        /// Create
        /// </summary>
        Create = 1,
        /// <summary>
        /// Update
        /// </summary>
        Update,
        /// <summary>
        /// Delete
        /// </summary>
        Delete,
        /// <summary>
        /// Reset Password 
        /// </summary>
        ResetPassword,
        /// <summary>
        /// Reset de TwoFactorAuthSecretKey 
        /// </summary>
        ResetTwoFactorAuth
    }
}
