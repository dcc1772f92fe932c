/*
 * Consent channel flags; SMSAndEmail is 3, with both bits set.
 */
using System;

namespace Pharmacy.DataContract.Patient
{
    [Flags]
    public enum NotificationConsentType
    {
        None = 0,
        SMS = 1,
        Email = 2,
        SMSAndEmail = SMS | Email
    }
}
