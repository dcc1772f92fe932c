/*
 * Declares the batch workflow for deleting prescription services. It takes one list-typed input
 * parameter and has a fixed name and priority. Its batch settings pair it with a delete user-task
 * type, no detach master type and a visible batch.
 */
using Infrastructure.DataContract.Workflow;
using System;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    public class BatchDeletePrescriptionServiceWorkflowDefinition : EmptyBatchWorkflowDefinition
    {
        /// <summary>
        /// Key under which the services to delete are passed. The constructor registers it with a
        /// List&lt;DeletePrescriptionServiceDataContract&gt; value type, so any value supplied
        /// under this name is expected to be that list.
        /// </summary>
        public const string DeletePrescriptionServiceParameter = "DeletePrescriptionServices";

        public BatchDeletePrescriptionServiceWorkflowDefinition()
        {
            this.ParameterCollection.Add(new ParameterDefinition { Name = DeletePrescriptionServiceParameter, ValueType = typeof(List<DeletePrescriptionServiceDataContract>) });
        }

        public override string WorkflowName { get { return "BatchDeletePrescriptionService"; } }
        public override short WorkflowPriority { get { return 2; } }
        public override WorkflowType Type { get { return WorkflowType.BatchDeleteService; } }

        /// <summary>
        /// The refill batch definitions here use BatchAssignUserTask, while this batch maps to
        /// BatchDeleteUserTask.
        /// </summary>
        public override WorkflowType BatchWorkflowType { get { return WorkflowType.BatchDeleteUserTask; } }
        public override WorkflowType DetachMasterWorkflowType { get { return WorkflowType.Unknown; } }
        public override short BatchWorkflowPriority { get { return 2; } }
        public override bool BatchIsVisible { get { return true; } }
    }
}
