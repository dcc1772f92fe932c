/*
 * Describes the ChangeUserPasswordService workflow: one running Communication activity and one
 * data request carrying a DisCredentialContextParamDataContract, at priority 2.
 */
using Infrastructure.DataContract.Workflow;
namespace Pharmacy.DataContract.Workflow.Definition.DIS
{
    public class ChangeUserPasswordWorkflowDefinition
        : EmptyWorkflowDefinition
    {
        public const string CommunicationActivityName = "Communication";

        /// <summary>
        /// This is a static read-only property, not a const, so its value is not a compile-time
        /// constant and cannot be used as a switch case label or attribute argument. The
        /// constructor reads it to name the registered request.
        /// </summary>
        public static string ChangeUserPasswordRequest
        {
            get { return "DIS.WorkflowMessage.ChangeUserPassword"; }
        }

        public static string ChangeUserPasswordPasswordChanged
        {
            get { return "PasswordChanged"; }
        }

        public ChangeUserPasswordWorkflowDefinition()
            : base()
        {
            MilestoneCollection.Add(new ActivityDefinition
            {
                Name = CommunicationActivityName,
                SupportedMilestone = MilestoneState.Running
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ChangeUserPasswordRequest,
                Type = typeof(Pharmacy.DataContract.DIS.DisCredentialContextParamDataContract)
            });
        }

        public override string WorkflowName
        {
            get { return "ChangeUserPasswordService";  }
        }

        public override short WorkflowPriority
        {
            get { return 2; }
        }

        public override WorkflowType Type
        {
            get { return WorkflowType.ChangeUserPassword; }
        }
    }
}
