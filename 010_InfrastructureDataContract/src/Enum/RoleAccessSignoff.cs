/*
 * Sign-off permission values numbered 1 to 21 without gaps, with None at zero, labelled through
 * RoleAccessSignoffRes; they are single values, not bit flags.
 */
using Infrastructure.DataContract.Attributes;
using RoleAccessSignoffRes = Infrastructure.DataContract.Resources.Enum.RoleAccessSignoff;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RoleAccessSignoffRes))]
    public enum RoleAccessSignoff
    {
        None = 0,
        RxEntry = 1,
        RxEntryValidation = 2,
        DrugUtilizationReviewLevel1 = 3,
        FillStation = 4,
        ContentContainerValidation = 5,
        DelegationContentContainerValidation = 6,
        PatientCounselling = 7,
        RxPickUp = 8,
        CarePlanNote = 9,
        DrugUtilizationReviewLevel2 = 10,
        DrugUtilizationReviewLevel3 = 11,
        PatientCompliancePack = 12,
        CanSignoffMedicalProcedureWorkflow = 13,
        SignOffIfPrescribingProvider = 14,
        CanSignoffNonMedicalProcedureWorkflow = 15,
        /// <summary>
        /// Can sign off a balance owing.
        /// </summary>
        BalanceOwing = 16,
        /// <summary>
        /// Values 17 to 19 name staff roles rather than workflow steps, yet they sit in the same
        /// number sequence.
        /// </summary>
        Pharmacist = 17,
        PharmacyTechnician = 18,
        SupportStaff = 19,
        FilledDispenser = 20,
        Dispenser = 21
    }
}
