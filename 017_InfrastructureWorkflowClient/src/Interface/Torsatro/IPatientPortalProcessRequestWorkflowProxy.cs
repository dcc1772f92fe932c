/*
 * Adds portal renewal to the refill proxy: a sequence of patient portal requests is applied
 * against a consultation patient file.
 */
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Workflow;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client.Interface.Torsatro
{
    public interface IPatientPortalProcessRequestWorkflowProxy : IRefillPrescriptionWorkflowProxy
    {
        void RenewRequest(IWorkflowDataContext consultationPatientFile, IEnumerable<WorkflowPatientPortalProcessRequestDataContract> renewRequestCollection);
    }
}
