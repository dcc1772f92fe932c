/*
 * Permission values for the application numbered 5 in RoleAccessApplication, one right each from 1
 * to 26, labelled through RoleAccessCyvivexRes. They are plain numbers, not bit flags, so rights
 * can't be combined with | into one value.
 */
using Infrastructure.DataContract.Attributes;
using RoleAccessCyvivexRes = Infrastructure.DataContract.Resources.Enum.RoleAccessCyvivex;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Enum that represents the role access level for Application = 5, Cyvivex
    /// </summary>
    [EnumResource(typeof(RoleAccessCyvivexRes))]
    public enum RoleAccessCyvivex
    {
        /// <summary>
        /// Each value is one Cyvivex permission; 0 grants nothing.
        /// </summary>
        None = 0,
        CyvivexLogIn = 1,
        ERar = 2,
        LinkedPharmaciesSearch = 3,
        /// <summary>
        /// Value 4 is unused; the numbering jumps from 3 to 5 here, so values must not be derived
        /// from a position or count.
        /// </summary>
        AutomaticDispenserMenu = 5,
        SendCompliancePackToDispenser = 6,
        CompliancePackEditor = 7,
        PrescriptionLog = 8,
        MatchEhrPharmacy = 9,
        ReadSpecificProductPrescriptions = 10,
        CreateUser = 11,
        ResetPassword = 12,
        SendCustomSms = 13,
        CreationTimeSlotAgenda = 14,
        ManagePatientAllergyUpdatesFromPatient = 15,
        DeleteEhrTransactions = 16,
        RefundCreditCardPayment = 17,
        ProfessionalCommunicationReport = 18,
        ManageNotesRelatedAppointmentMadeOnline = 19,
        StopRx = 20,
        ReactivateStoppedRx = 21,
        ManageUsersPage = 22,
        AccessToUserRolesView = 23,
        AccessToCommunicationTemplateManager = 24,
        Pharmacist = 25,
        /// <summary>
        /// Highest value is 26.
        /// </summary>
        SubscribeToPatientNotifications = 26
    }
}
