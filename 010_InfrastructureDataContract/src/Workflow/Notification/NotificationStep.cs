/*
 * Names the steps a workflow notification can belong to, which IWorkflowDefinition uses as the
 * values of its notification map. No member has an explicit value, so each one's number is its
 * position from 0, and inserting a member renumbers every member after it.
 */
namespace Infrastructure.DataContract.Workflow.Notification
{
    public enum NotificationStep
    {
        Validation,
        Dur,
        Communication,
        Receipt,
        SignOff,
        TransferOut,
        AfterClaim,
        BeforeClaim,
        BeforeDur,
        Billing,
        BusinessCode,
        CommunicationFault,
        CommunicationResult,
        Done,
        ForDelivery,
        ForReceipt,
        Ignored,
        ImportLinkedPharmacy,
        NoFinalDiscountChangeMismatch,
        NoFinalDiscountChangeMismatchGenericAndDci,
        /// <summary>
        /// None is not 0: it sits at position 20, so default(NotificationStep) is Validation.
        /// </summary>
        None,
        Notification1,
        Notification2,
        Notification3,
        Notification4,
        Notification5,
        RequestData,
        SavingPrescription,
        ValidatingDispensaryContext,
        ValidatingPrescribedDrugInput,
        ValidatingPrescriptionInformation,
        WaitingForClinicalOverride,
        AfterDur
    }
}
