/*
 * Defines a [Flags] set of context bits. Each member is a single power of two, so contexts combine
 * with bitwise OR and are tested with HasFlag.
 */
using System;

namespace Infrastructure.DataContract.Common
{
    [Flags]
    public enum ButtonCommandContext
    {
        None = 0,
        Patient = 1,
        Rx = 2,
        ClinicalServices = 4,
        Agenda = 8,
        Messages = 16,
        PendingTransaction = 32,
        PatientSearch = 64,
        AutomaticDispensersTransactions = 128,
        PatientMessages = 256,
        LabTests = 512,
        CarePlanNote = 1024,
        Vaccination = 2048,
        WorkOrders = 4096,
        CompliancePack = 8192,
        /// <summary>
        /// 16383 is 2^14 − 1, the OR of the fourteen bits from Patient (1) through CompliancePack
        /// (8192). ForegroundWorkflow (16384) and the later bits lie outside that mask, so All does
        /// not include them.
        /// </summary>
        All = 16383,
        ForegroundWorkflow = 16384,
        ViewDefault = 32768,
        PrescriptionSubmission = 65536,
        PatientConsent = 131072,
        PatientPreferences = 262144,
        PatientForm = 524288
    };
}
