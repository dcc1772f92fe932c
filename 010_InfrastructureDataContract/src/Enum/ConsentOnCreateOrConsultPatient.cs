using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Each consent screen has its own bit, so a value of 5 means the third-party screen (1)
    /// together with the privacy screen (4).
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.ConsentOnCreateOrConsultPatient))]
    public enum ConsentOnCreateOrConsultPatient
    {
        /// <summary>
        /// None is 0 and means no consent screen is shown.
        /// </summary>
        None = 0,

        /// <summary>
        /// Interface de gestion de consentement « Divulgation à un tiers »
        /// </summary>
        DisclosureConsentToThirdParty = 1,

        /// <summary>
        /// Interface de gestion de consentement « Divulgation à un pairent »
        /// </summary>
        DisclosureConsentToRelative = 2,

        /// <summary>
        /// Interface de gestion de consentement « Confidentialité »
        /// </summary>
        ConsentToPrivacy = 4,

        /// <summary>
        /// Interface de gestion de consentement « Communication à distance »
        /// </summary>
        ConsentToRemoteService = 8
    }
}
