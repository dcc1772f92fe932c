/*
 * Numbers two prescription abort reasons from 1, so the default value 0 names no member.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public enum AbortRxReason : int
    {
        NewPrescriptionInFile = 1,
        MedicationStoppedByPharmacist = 2
    }
}
