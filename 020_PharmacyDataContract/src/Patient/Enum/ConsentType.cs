/*
 * Consent kinds; Standard, value 0, is the default.
 */
using Infrastructure.Common;
using System;

namespace Pharmacy.DataContract.Patient.Enum
{
    public enum ConsentType
    {
        Standard = 0,
        PillboxJustification = 1,
        ChronicServiceJustification = 2
    }
}
