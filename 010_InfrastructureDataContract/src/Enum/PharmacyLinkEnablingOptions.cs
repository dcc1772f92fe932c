/*
 * Options a pharmacy enables as bit flags, combined by OR; bit 0 is not used, so the smallest
 * option is 1 << 1 = 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.PharmacyLinkEnablingOptions))]
    public enum PharmacyLinkEnablingOptions
    {
        None = 0,
        AuthorizeAddNewRxToCart = 1 << 1,
        AuthorizeLinkingPatientUsingPairingCode = 1 << 2,
        AuthorizePatientLinkToExistingRecord = 1 << 3,
        AuthorizePatientFileUpdate = 1 << 4,
        AuthorizePatientPortalLinkDeletion = 1 << 5,
        AuthorizeConsultationRequest = 1 << 6,
        AuthorizeLinkingPatientUsingPatientActivationCode = 1 << 7,
        /// <summary>
        /// The highest option is 1 &lt;&lt; 8 = 256; all eight options together sum to 510.
        /// </summary>
        ActivateUnlinkedPatientIndicator = 1 << 8,
    }
}
