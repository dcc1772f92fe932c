using Infrastructure.DataContract.Attributes;
using StakeholderTypeRes = Infrastructure.DataContract.Resources.Enum.StakeholderType;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Stakeholder Profile.
    /// </summary>
    [EnumResource(typeof(StakeholderTypeRes))]
    public enum StakeholderType
    {
        /// <summary>
        /// Undefined is -1, so the default value 0 means ContentContainerValidation. The members
        /// after PatientAdvice are numbered implicitly as 5, 6 and 7, so inserting a member before
        /// them would shift those numbers.
        /// </summary>
        Undefined = -1,

        /// <summary>
        /// A content container item Validation Stakeholder
        /// </summary>
        ContentContainerValidation = 0,

           /// <summary>
        /// Standard fill station Stakeholder
        /// </summary>
        FillStation = 1,

          /// <summary>
        /// Rx entry Stakeholder
        /// </summary>
        RxEntry = 2,

        /// <summary>
        /// An Rx entry validation stakeholder
        /// </summary>
        RxEntryValidation = 3,

        /// <summary>
        /// Health professional validating the patient advice.
        /// </summary>
        PatientAdvice = 4,

        /// <summary>
        /// Use for DUR
        /// </summary>
        DrugUtilisationReview,

        /// <summary>
        /// Used as source file for Rx Pickup.
        /// </summary>
        RxPickUp,

        /// <summary>
        /// A delegation content container item Validation Stakeholder
        /// </summary>
        DelegationContentContainerValidation,

        /// <summary>
        /// A technician verification Stakeholder
        /// </summary>
        TechnicianVerification,

        /// <summary>
        /// A dispenser Stakeholder
        /// </summary>
        Dispenser,

        /// <summary>
        /// A physician Stakeholder
        /// </summary>
        Physician,

        /// <summary>
        /// A pharmacist Stakeholder
        /// </summary>
        Pharmacist,

        /// <summary>
        /// A final validation Stakeholder
        /// </summary>
        Final,

        Caregiver = 13,
        Technician = 14,
        Nurse = 15,
        Administrator = 16,
        Intern = 17,
        Deliveryman = 18,

        /// <summary>
        /// A content container item Validation Stakeholder when the active user is the responsible one
        /// </summary>
        ResponsiblePharmacist = 19

    }
}
