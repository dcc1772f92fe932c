/*
 * Flags in which no bit set means NoMoreService; the other two combine.
 */
using System;

namespace Pharmacy.DataContract.Prescription.Enum
{
    [Flags]
    public enum PrescriptionServiceHistory
    {
        NoMoreService = 0,
        HaveHistory = 1,
        LastServiceDeleted = 2
    }
}
