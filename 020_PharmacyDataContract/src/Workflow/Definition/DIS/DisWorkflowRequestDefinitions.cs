/*
 * Holds DIS workflow request names as public string constants; the class only declares them and
 * registers nothing itself.
 */
namespace Pharmacy.DataContract.Workflow.Definition.DIS
{
    /// <summary>
    /// Contract Constants 
    /// </summary>
    public class DisWorkflowRequestDefinitions
    {

        /// <summary>
        /// The three print request names use the short "Dis." prefix. The names from
        /// DisDerivedFromRequest onward follow a longer
        /// Prescription.&lt;operation&gt;.WorkflowMessage.&lt;name&gt; pattern, and the pickup
        /// question name spells out a namespace-like path instead.
        /// </summary>
        public const string PrintDispenseInformationRequest = "Dis.PrintDispenseInformation";

        public const string PrintPaperPrescriptionRequest = "Dis.PrintPaperPrescription";

        public const string PrintReferenceReportRequest = "Dis.PrintReferenceReport";

        public const string DisPrescriptionPickupQuestionRequest = "Pharmacy.Workflow.DIS.Activities.CreatePrescription.PrescriptionPickup";

        /// <summary>
        /// DisDerivedFromRequest is the only CreatePrescription name. Of the rest, three are
        /// ConsultPrescription names and five are UpdatePrescription names, told apart by the
        /// second segment of the string.
        /// </summary>
        public const string DisDerivedFromRequest = "Prescription.CreatePrescription.WorkflowMessage.DisDerivedFromRequest";

        public const string DisConfirmModificationOfConvertedRxRequest = "Prescription.UpdatePrescription.WorkflowMessage.DisConfirmModificationOfConvertedRxRequest";

        public const string CloseConsultPrescriptionRequest = "Prescription.ConsultPrescription.WorkflowMessage.CloseConsultPrescription";

        public const string PrescriptionHistoryRequest = "Prescription.ConsultPrescription.WorkflowMessage.PrescriptionHistory";

        public const string NoConsentConsultPrescriptionRequest = "Prescription.ConsultPrescription.WorkflowMessage.NoConsentConsultPrescription";

        public const string DispenseReversalReasonRequest = "Prescription.UpdatePrescription.WorkflowMessage.DispenseReversalReason";

        public const string ReleaseReasonRequest = "Prescription.UpdatePrescription.WorkflowMessage.ReleaseReason";

        public const string RevokeReasonRequest = "Prescription.UpdatePrescription.WorkflowMessage.RevokeReason";

        public const string StopReasonRequest = "Prescription.UpdatePrescription.WorkflowMessage.StopReason";

    }
}
