/*
 * Gathers what a refill needs: the services to refill, modification data, workflow items as
 * contexts, a callback that receives a workflow item, and an action that receives a workflow
 * context.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class StartRefillParam
    {
        public List<RefillPrescriptionServiceDataContract> Services { get; set; }
        public RefillWithModificationDataContract RefillWithMoreModifications { get; set; }
        public List<WorkflowItem> Contexts { get; set; }
        public Action<WorkflowItem> RefillCallback { get; set; }
        public Action<WorkflowContext> ExecuteActivity{ get; set; }
    }
}
