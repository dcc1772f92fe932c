/*
 * Prescribes accepted ERar prescriptions under a workflow master identifier, either one at a time
 * or as a list, and inherits the prescription proxy operations.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client.Interface.Prescription
{
    public interface IPrescribeAcceptedERarPrescriptionWorkflowProxy : IPrescriptionWorkflowProxy
    {
        void Create(WorkflowMasterIdentifier workflowMasterIdentifier, PrescribeAcceptedERarPrescriptionDataContract copyPrescriptionData);

        /// <summary>
        /// Batch form: the whole list goes in one call, and neither method returns a data context.
        /// </summary>
        void BatchCreate(WorkflowMasterIdentifier workflowMasterIdentifier, List<PrescribeAcceptedERarPrescriptionDataContract> copyPrescriptionDataList);
    }
}
