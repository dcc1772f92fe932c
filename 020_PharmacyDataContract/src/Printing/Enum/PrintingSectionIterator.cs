using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Pharmacy.DataContract.Printing.Enum
{
    public enum PrintingSectionIterator
    {
        /// <summary>
        /// Default value for iterator
        /// </summary>
        All,
        /// <summary>
        /// Value that don't have a legal value in a flowsheeting.
        /// </summary>
        None,
        /// <summary>
        /// Implicit values continue from 2 (Prescription) to 16
        /// (PreAuthorizedRefillInfoItemExcluded).
        /// </summary>
        Prescription,
        Compound,
        ClinicalProblem1,
        ClinicalProblem2,
        RxScheduleList,
        ErarPrescription,
        CompliancePackList,
        ManagedIssue,
        RegularPrescription,
        DeferredPrescription,
        OtcPrescription,
        ReferencePrescription,
        AgendaList,
        PreAuthorizedRefillInfoItemIncluded,
        PreAuthorizedRefillInfoItemExcluded
    }
}
