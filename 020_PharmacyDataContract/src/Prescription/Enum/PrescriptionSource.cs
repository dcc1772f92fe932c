/*
 * Bit flags for prescription origins that can combine. For example, Local | Transfer is 1 + 128 =
 * 129.
 */
using System;

namespace Pharmacy.DataContract.Prescription.Enum
{
    [Flags]
    public enum PrescriptionSource
    {
        Unknown = 0,
        Local = 1,
        DisMedicationDomain = 1 << 1,
        DisElectronicPrescription = 1 << 2,
        Erar = 1 << 3,
        ProfessionalServicePrescription = 1 << 4,
        Vaccination = 1 << 5,
        EmergencyDrugAdministration = 1 << 6,
        Transfer = 1 << 7
    }
}
