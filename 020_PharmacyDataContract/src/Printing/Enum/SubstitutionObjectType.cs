/*
 * Kinds of objects used by printing code; Undefined is 0, so an unset value reads as Undefined,
 * and the others run 1 to 10.
 */
namespace Pharmacy.DataContract.Printing.Enum
{
    public enum SubstitutionObjectType
    {
        Undefined = 0,
        ClinicalProblem,
        PrescriptionService,
        PrescriptionCompoundComposition,
        CalendarEntry,
        ClinicalService,
        ErarPrescription,
        CompliancePackList,
        ManagedIssues,
        Agenda,
        PreAuthorizedRefillInfoItem
    }
}
