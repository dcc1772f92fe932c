/*
 * Prescription attributes stored as a short with contiguous fixed numbers 0 to 34; Signed is 0, so
 * a default value reads as Signed.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PrescriptionAttribute))]
    public enum PrescriptionAttribute : short
    {
        Signed = 0,
        Verbal = 1,
        OverTheCounter = 2,
        ReferenceRx = 3,
        AdministrativeService = 4,
        Preparation = 5,
        Restricted = 6,
        Restrained = 7,
        Inactive = 8,
        New = 9,
        Valid = 10,
        ValidWait = 11,
        MedicationValidWithoutQuantity = 12,
        MedicationFinalWithoutQuantity = 13,
        DeliveredDrug = 14,
        OutOfDecisionRule = 15,
        ProgramAccessCode = 16,
        ReferenceLabNumber = 17,
        NormalPrescription = 18,
        CancelledPrescription = 19,
        Refill = 20,
        FirstWasteRefill = 21,
        FirstVerifyRefill = 22,
        /// <summary>
        /// Null is an ordinary member with value 23, not a C# null, so an unset field still reads
        /// as Signed.
        /// </summary>
        Null = 23,
        Other = 24,
        NonMedication = 25,
        Expiry = 26,
        PRN = 27,
        Monitored = 28,
        WalkInBillable = 29,
        Queue = 30,
        Continuous = 31,
        TransferIn = 32,
        Renew = 33,
        /// <summary>
        /// TxRxCapsule is the highest at 34; a new attribute would take 35.
        /// </summary>
        TxRxCapsule = 34
    }
}
