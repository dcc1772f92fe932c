/*
 * Describes the PatientSearchDisService workflow. The DIS.PatientSearch activity runs with two
 * data requests available: one publishes search parameters and one carries a PatientDataContract.
 * The search criteria arrive as a parameter.
 */
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow.Definition.DIS
{
    public class PatientSearchWorkflowDefinition
        : EmptyWorkflowDefinition
    {
        #region Constants

        public const string PatientSearchActivityName = "DIS.PatientSearch";

        /// <summary>
        /// This parameter's value type, WorkflowPatientSearchDataContract, is also the payload type
        /// of the first registered request, so the same contract serves as both parameter and
        /// request payload.
        /// </summary>
        public const string PatientSearchParameter = "PatientSearchParam";

        public const string PatientDataContractRequest = "PatientDataContractRequest";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public PatientSearchWorkflowDefinition()
        {
            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = PatientSearchActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Running
            });

            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = WorkflowRequestDefinition.PublishPatientSearchDisParametersRequest ,
                Type = typeof(WorkflowPatientSearchDataContract)
            });

            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = PatientDataContractRequest,
                Type = typeof(PatientDataContract)
            });

            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = PatientSearchParameter,
                ValueType = typeof(WorkflowPatientSearchDataContract)
            });
        }

        #region Properties

        public override string WorkflowName
        {
            get { return "PatientSearchDisService"; }
        }

        public override short WorkflowPriority
        {
            get { return 2; }
        }

        public override Infrastructure.DataContract.Workflow.WorkflowType Type
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.PatientSearchDis ; }
        }

        #endregion
    }
}
