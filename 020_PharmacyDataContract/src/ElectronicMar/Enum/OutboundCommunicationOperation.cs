/*
 * Outbound operations numbered 0 to 10. Add, update and delete cover patients at 1 to 3 and
 * prescriptions at 4 to 6, and further kinds follow. None is the default.
 */
using System;

namespace Pharmacy.DataContract.ElectronicMar.Enum
{
    public enum OutboundCommunicationOperation
    {
        None = 0,
        AddPatient = 1,
        UpdatePatient = 2,
        DeletePatient = 3,
        AddPrescription = 4,
        UpdatePrescription = 5,
        DeletePrescription = 6,
        CompliancePack = 7,
        OutOfBlister = 8,
        DeleteService = 9,
        CpoIntake = 10
    }
}
