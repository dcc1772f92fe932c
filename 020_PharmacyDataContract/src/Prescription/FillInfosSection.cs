/*
 * Bit flags choosing which sections of fill information to include; members combine with |, one
 * bit each.
 */
using System;

namespace Pharmacy.DataContract.Prescription
{
    [Flags]
    public enum FillInfosSection
    {
        None = 0,
        Compound = 1,
        Note = 2,
        ClaimTransaction = 4,
        SpecialConsideration = 8,
        ClaimStatus = 16,
        ClaimResult = 32,
        DispensingOption = 64,
        Stakeholder = 128,
        PrescriptionIndication = 256,
        CanDeleteService = 512,
        CanDeleteOriginal = 1024,
        IncludedInDurAnalysis = 2048,
        HoaCalendar = 4096,
        TorsaTroERarPrescription = 8192,
        PrescriptionScannedImages = 16384,
        PharmacyCompliancePack = 32768,
        ApplicableCoverage = 65536,
        PrescriptionServiceIngestion = 131072,
        BalanceOwing = 262144,
        PrescriptionExtension = 524288,
        FirstServiceDate = 0x100000,
        Invoice = 0x200000,
        AutoRefill = 0x400000,
        TaskItemFollowUp = 0x800000,
        Clinical = 0x1000000,
        BillableProducts = 0x2000000,
        TransfertInformations = 0x4000000,
        Context = 0x8000000,
        ContextDetail = 0x10000000,
        /// <summary>
        /// 13107199 is 0xC7FFFF. It covers Compound through BalanceOwing plus AutoRefill and
        /// TaskItemFollowUp. PrescriptionExtension, FirstServiceDate, Invoice, and Clinical onward
        /// are outside it.
        /// </summary>
        All = 13107199,
        /// <summary>
        /// Subtraction works because both claim bits are set in All: 13107199 - 4 - 32 = 13107163.
        /// </summary>
        AllExceptClaims = All - ClaimTransaction - ClaimResult,
        /// <summary>
        /// Holds the same value as All.
        /// </summary>
        AllExceptClaimResult = All,
    }
}
