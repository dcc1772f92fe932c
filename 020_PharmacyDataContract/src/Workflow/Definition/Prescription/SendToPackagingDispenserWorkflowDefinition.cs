/*
 * Declares the workflow that sends a prescription to a packaging dispenser: one
 * SendToDispenserDataContract parameter, one milestone reported after processing and one tag, at
 * low priority.
 */
using Pharmacy.DataContract.Dispenser;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    public class SendToPackagingDispenserWorkflowDefinition : EmptyWorkflowDefinition
    {
        public const string SendToPacmedActivityName = "SendToPackagingDispenser";

        // Parameters
        public const string DispenserRequestParamDataContractParameter = "DispenserRequestParamDataContract";

        public const string NotValidRxMessage = "NotValidRxMessage";

        public const string NotSynMedRx = "NotSynMedRx";

        public SendToPackagingDispenserWorkflowDefinition()
        {
            // The sole input; callers pass the dispenser request under
            // "DispenserRequestParamDataContract".
            ParameterCollection.Add(new ParameterDefinition
                                        {
                                            Name = DispenserRequestParamDataContractParameter,
                                            ValueType = typeof (SendToDispenserDataContract)
                                        });

            MilestoneCollection.Add(new ActivityDefinition
                                        {
                                            Name = SendToPacmedActivityName,
                                            SupportedMilestone = MilestoneState.AfterProcess
                                        });

            TagCollection.Add(WorkflowTagDefinition.SendToPackagingDispenserRxInvalide);
        }

        public override WorkflowType Type { get { return WorkflowType.SendToPackagingDispenser; } }

        /// <summary>
        /// WorkflowName reuses the milestone constant, so the workflow and its activity share
        /// "SendToPackagingDispenser" and changing that value renames both at once.
        /// </summary>
        public override string WorkflowName { get { return SendToPacmedActivityName; } }

        public override short WorkflowPriority { get { return (short)WorkflowPriorityType.Low; } }
    }
}
