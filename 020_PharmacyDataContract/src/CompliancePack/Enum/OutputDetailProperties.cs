/*
 * Short-backed list of compliance-pack output detail fields, numbered 0 to 14 in order and linked
 * through EnumResource to its resource type. ProductName, 0, is the default, and the next free
 * number is 15.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.CompliancePack;

namespace Pharmacy.DataContract.CompliancePack.Enum
{
    [EnumResource(typeof(Ressource.CompliancePack.OutputDetailProperties))]
    public enum OutputDetailProperties : short
    {
        ProductName = 0,
        MedicationGenericName = 1,
        MedicationStrength = 2,
        MedicationForm = 3,
        Manufacturer = 4,
        ProductIdentifier = 5,
        QtyIssued = 6,
        Schedule = 7,
        SigDecoded = 8,
        PRN = 9,
        PrescriberFirstNameAndLastName = 10,
        PrescriberLicenceNumber = 11,
        QtyRemaining = 12,
        RxNumber = 13,
        TxNumber = 14,
    }
}
