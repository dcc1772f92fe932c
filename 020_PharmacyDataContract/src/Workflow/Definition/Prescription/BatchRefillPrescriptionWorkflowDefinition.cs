/*
 * Defines the batch refill workflow, which takes a list of prescription contexts as its only
 * parameter. Like the pre-authorized refills batch, it maps to BatchAssignUserTask with no detach
 * master type, a visible batch and priority 2 for both the workflow and its batch.
 */
using Infrastructure.DataContract.Workflow;
using System;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    public class BatchRefillPrescriptionWorkflowDefinition : EmptyBatchWorkflowDefinition
    {
        /// <summary>
        /// Parameter name whose registered value type is
        /// List&lt;WorkflowPrescriptionContextDataContract&gt;.
        /// </summary>
        public const string PrescriptionContextParameter = "PrescriptionContexts";

        public override WorkflowType Type { get { return WorkflowType.BatchRefill; } }

        public override WorkflowType BatchWorkflowType { get { return WorkflowType.BatchAssignUserTask; } }

        public override WorkflowType DetachMasterWorkflowType { get { return WorkflowType.Unknown; } }

        public override bool BatchIsVisible { get { return true; } }

        public BatchRefillPrescriptionWorkflowDefinition()
        {
            this.ParameterCollection.Add(new ParameterDefinition { Name = PrescriptionContextParameter, ValueType = typeof(List<WorkflowPrescriptionContextDataContract>) });
        }
        /// <summary>
        /// The workflow name string differs from both the class name and the WorkflowType member,
        /// so anything matching by name must use this exact text.
        /// </summary>
        public override string WorkflowName { get { return "BatchPrescriptionRefillPrescriptionService"; } }
        public override short WorkflowPriority { get { return 2; } }
        public override short BatchWorkflowPriority { get { return 2; } }
    }
}
