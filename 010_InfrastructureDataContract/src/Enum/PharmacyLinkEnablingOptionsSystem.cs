/*
 * System-level options as bit flags combined by OR; bits 3, 5, 10, 11, 14, 15 and 17 are not used,
 * and None is 0.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.PharmacyLinkEnablingOptionsSystem))]
    public enum PharmacyLinkEnablingOptionsSystem
    {
        None = 0,
        PortalDocumentManagementReports = 1 << 0,
        SendDataToSalesforceDotCom = 1 << 1,
        AuthorizeDelivery = 1 << 2,
        /// <summary>
        /// AuthorizeDelivery | AuthorizePickup = 4 | 16 = 20; bit 3 between them is free.
        /// </summary>
        AuthorizePickup = 1 << 4,
        AuthorizePatientPortalLinkNewCode = 1 << 6,
        AuthorizeGuestAppointment = 1 << 7,
        ActivateRegistrationByDeferredCode = 1 << 8,
        AuthorizeOnlyCreationOfDeferredPrescription = 1 << 9,
        SendDataToSalesforceMarketingCloud = 1 << 12,
        ActivatePatientIdentityVerification = 1 << 13,
        AuthorizeTransferPrescriptions = 1 << 16,
        AuthorizeOrderCreationForLinkedPatientOnly = 1 << 18,
        /// <summary>
        /// The highest bit is 19, value 524288.
        /// </summary>
        BypassPatientInformationValidation = 1 << 19
    }
}
