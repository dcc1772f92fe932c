/*
 * Describes the ConsultationPatientGroupService workflow, a ConsultWorkflowDefinition for a
 * patient group. The constructor registers several items: a running Communication activity, a Guid
 * parameter and a string parameter for the group, and a latency checkpoint on that same activity.
 * It also registers a request carrying a list of GroupPatientDetailsDataContract and adds the
 * GroupInfo tag.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using System;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow.Definition.Group
{
    public class ConsultPatientGroupWorkflowDefinition : ConsultWorkflowDefinition
    {
        #region Constants
        public const string CommunicationActivityName = "Communication";

        /// <summary>
        /// This value is "GroupUniqueId", without the "Param" suffix used by GroupUniqueIdParameter
        /// in the transaction and batch group definitions. Parameters for this workflow must
        /// therefore be named with this class's constant.
        /// </summary>
        public const string GroupUniqueIdParameter = "GroupUniqueId";
        public const string GroupInfoParameter = "GroupInfo";

        public const string ConsultGroupDataContract = "ConsultGroup";

        public const string PatientGroupList = "Group.PatientGroupList"; 
        #endregion

        #region Properties
        public override WorkflowType Type
        {
            get { return WorkflowType.ConsultPatientGroup; }
        }
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public ConsultPatientGroupWorkflowDefinition()
        {
            MilestoneCollection.Add(new ActivityDefinition
                {
                    Name = CommunicationActivityName,
                    SupportedMilestone = MilestoneState.Running
                });

            ParameterCollection.Add(new ParameterDefinition
                {
                    Name = GroupUniqueIdParameter,
                    ValueType = typeof(Guid)
                });

            ParameterCollection.Add(new ParameterDefinition
            {
                Name = GroupInfoParameter,
                ValueType = typeof(String)
            });

            // The checkpoint names the Communication activity with the same constant as the
            // milestone above, so both stay on the same activity if the name changes.
            LatencyCheckpointCollection.Add(new CheckpointDefinition
                {
                    ActivityName = CommunicationActivityName
                });

            // The request type is a generic List<GroupPatientDetailsDataContract>, so the whole
            // patient list travels as one payload.
            this.RequestCollection.Add(new WorkflowDataRequest
            {
                Name = PatientGroupList,
                Type = typeof(List<GroupPatientDetailsDataContract>)
            });

            TagCollection.Add(WorkflowTagDefinition.GroupInfo);
        }

        #region Abstract Class Implementation
        /// <summary>
        /// Gets the name of the workflow.
        /// </summary>
        /// <value>The name of the workflow.</value>
        public override string WorkflowName
        {
            get { return "ConsultationPatientGroupService"; }
        }

        /// <summary>
        /// Gets the workflow priority.
        /// </summary>
        /// <value>The priority in integer from 1 to 10. Priority 1 is the highest.</value>
        public override short WorkflowPriority
        {
            get { return 2; }
        }
        #endregion Abstract Class Implementation
    }
}
