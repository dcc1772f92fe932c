/*
 * Declares the prescription synchronization workflow at low priority, with one input: a
 * DisSynchronizePrescriptionDataContract. It registers no requests, milestones or tags.
 */
using Pharmacy.DataContract.DIS;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    public class SynchronizePrescriptionWorkflowDefinition : EmptyWorkflowDefinition
    {
        public const string DisSynchronizePrescriptionDataContractParameter = "DisSynchronizePrescriptionDataContract";

        public SynchronizePrescriptionWorkflowDefinition()
        {
            // The constant's value equals its own identifier, so the parameter name reads the same
            // as the data contract type it carries.
            ParameterCollection.Add(new ParameterDefinition
                                        {
                                            Name = DisSynchronizePrescriptionDataContractParameter,
                                            ValueType = typeof(DisSynchronizePrescriptionDataContract)
                                        });
        }

        public override string WorkflowName { get { return "SynchronizePrescription"; } }

        public override short WorkflowPriority { get { return (short)WorkflowPriorityType.Low; } }

        public override WorkflowType Type { get { return WorkflowType.SynchronizePrescription; } }
    }
}
