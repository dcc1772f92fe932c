using Infrastructure.DataContract.Workflow;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
    /// <summary>
    /// Workflow responsible for deleting a patient
    /// </summary>
    public class DeletePatientWorkflowDefinition : EmptyWorkflowDefinition
    {
        #region Constants

        /// <summary>
        /// Request for confirmation to delete; value is <b>Patient.DeletePatient.WorkflowMessage.ConfirmDeletePatient</b>
        /// </summary>
        public const string ConfirmDeletePatientRequest = "Patient.DeletePatient.WorkflowMessage.ConfirmDeletePatient";
        public const string InformPatientHasPendingClaimTransactionsRequest = "Patient.DeletePatient.WorkflowMessage.InformPatientHasPendingClaimTransactions";

        /// <summary>
        /// Activity name that markes the begining of patient deletion; Value is <b>DeletePatient</b>
        /// </summary>
        public const string DeletePatientActivityName = "DeletePatient";
        /// <summary>
        /// Activity name that markes the communication to the Backend; Value is <b>Communication</b>
        /// </summary>
        public const string CommunicationActivityName = "Communication";

        /// <summary>
        /// Value associated to the name of the parameter that specify the id of the patient to delete; Value is <b>PatientUniqueId</b>
        /// </summary>
        public const string PatientUniqueIdParameter = "PatientUniqueId";

        /// <summary>
        /// Name of the updated patient parameter; value is <b>DeletedPatient</b>
        /// </summary>
        public const string DeletePatientOutParameter = "DeletedPatient";

        #endregion 
        /// <summary>
        /// Kind of workflow(TC, CC, etc...); For Delete Patient workflow value is <b>DeletePatient</b>
        /// </summary>
        public override WorkflowType Type { get { return WorkflowType.DeletePatient; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public DeletePatientWorkflowDefinition()
            : base()
        {
            // DeletePatient marks the start of the deletion and Communication marks the call to
            // the backend; both support Available and Reached.
            MilestoneCollection.Add(new ActivityDefinition() { Name = DeletePatientActivityName, SupportedMilestone = MilestoneState.MilestoneAvailable | MilestoneState.MilestoneReached });
            MilestoneCollection.Add(new ActivityDefinition() { Name = CommunicationActivityName, SupportedMilestone = MilestoneState.MilestoneAvailable | MilestoneState.MilestoneReached });

            RequestCollection.Add(new WorkflowDataRequest() { Name = ConfirmDeletePatientRequest, Type = typeof(WorkflowMessage) });
            // Besides the delete confirmation, the user can be told the patient has pending claim
            // transactions.
            RequestCollection.Add(new WorkflowDataRequest() { Name = InformPatientHasPendingClaimTransactionsRequest, Type = typeof(WorkflowMessage) });

            // These three messages cover deactivation of the patient's TorsaTro access: the
            // request, its confirmation and an other-reason prompt.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "Patient.WorkflowMessage.TorsaTroDesactivationRequest", Type = typeof(WorkflowMessage) });

            RequestCollection.Add(new WorkflowDataRequest() { Name = "Patient.WorkflowMessage.TorsaTroDesactivationConfirmationRequest", Type = typeof(WorkflowMessage) });

            RequestCollection.Add(new WorkflowDataRequest() { Name = "Patient.WorkflowMessage.TorsaTroDesactivationOtherReasonRequest", Type = typeof(WorkflowMessage) });

            // The patient id is declared as a server parameter rather than a client parameter,
            // unlike the other definitions shown.
            ServerParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition() { Name = PatientUniqueIdParameter, ValueType = typeof(Guid) });
        }

        /// <summary>
        /// Name of the workflow; for Delete Patient Worflow V7.2 value is <b>DeletePatientService</b>
        /// </summary>
        public override string WorkflowName
        {
            get { return "DeletePatientService"; }
        }

        public override short WorkflowPriority
        {
            get
            {
                // Priority 2, the same as the other definitions shown.
                return 2;
            }
        }
    }
}
