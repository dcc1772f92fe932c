/*
 * Defines the batch workflow for pre-authorized refills. It has one input parameter carrying a
 * WorkflowPreAuthorizedRefillsDataContract and one error message request. Its batch settings
 * assign user tasks, have no detach master type, stay visible and use priority 2.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    public class BatchPreAuthorizedRefillsWorkflowDefinition : EmptyBatchWorkflowDefinition
    {
        public const String PreAuthorizedRefillsParameter = "PreAuthorizedRefillsParam";
        public BatchPreAuthorizedRefillsWorkflowDefinition()
        {
            // The subscribe and unsubscribe patient definitions register this same request name
            // and WorkflowMessage type.
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "Patient.WorkflowMessage.TorsaTroErrorRequest", Type = typeof(WorkflowMessage) });
            this.ParameterCollection.Add(new ParameterDefinition { Name = PreAuthorizedRefillsParameter, ValueType = typeof(WorkflowPreAuthorizedRefillsDataContract) });
        }

        public override WorkflowType Type { get { return WorkflowType.BatchPreAuthorizedRefills; } }

        /// <summary>
        /// Output key name. Unlike the input key, the constructor does not register it in any
        /// collection.
        /// </summary>
        public const String BatchPreAuthorizedRefillsRefilledPrescriptionOutput = "RefilledPrescription";

        public override WorkflowType BatchWorkflowType { get { return WorkflowType.BatchAssignUserTask; } }

        public override WorkflowType DetachMasterWorkflowType { get { return WorkflowType.Unknown; } }

        public override bool BatchIsVisible { get { return true; } }

        public override string WorkflowName { get { return "BatchPreAuthorizedRefills"; } }
        public override short WorkflowPriority { get { return 2; } }
        public override short BatchWorkflowPriority { get { return 2; } }
    }
}
