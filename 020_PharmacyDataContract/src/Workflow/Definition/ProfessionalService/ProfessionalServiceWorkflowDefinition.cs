/*
 * Abstract base for the create, update and delete professional-service definitions, extending
 * ClaimViewerBaseWorkflowDefinition with shared string constants: the Communication activity name
 * that those three definitions each register, names for consultation actions and a payload, and a
 * refund-access-denied request name used by the delete workflow.
 */
namespace Pharmacy.DataContract.Workflow.Definition.ProfessionalService
{
    using Claim;

    public abstract class ProfessionalServiceWorkflowDefinition : ClaimViewerBaseWorkflowDefinition
    {
        public const string MasterWorkflowInstanceIdParameter = "MasterWorkflowInstanceIdParam";

        // Activities
        public const string CommunicationActivityName = "Communication";

        // Actions

        public const string RxConsultActionSavedServiceData = "ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionSavedServiceData";

        public const string RxConsultActionEcoDocument = "ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionEcoDocument";

        public const string RxConsultActionPrintedDocument = "ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionPrintedDocument";

        public const string RxConsultActionFaxDocument = "ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionFaxDocument";


        public const string ProfessionalServicePayload = "ProfessionalService.ProfessionalServiceWorkflow.ProfessionalServicePayload";

        // Workflow message
        public const string RefundPaymentAccessDeniedNotificationRequest = "ProfessionalService.ProfessionalServiceWorkflow.RefundPaymentAccessDeniedNotificationRequest";
            
        /// <summary>
        /// Protected and empty, so only derived definitions construct it and this level adds
        /// nothing to the inherited collections.
        /// </summary>
        protected ProfessionalServiceWorkflowDefinition()
        {
        }
    }
}
