/*
 * Declares a workflow proxy that moves a list of prescription services in one batch, with a
 * patient Guid passed as patientToMove.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IMovePrescriptionWorkflowProxy : IWorkflowEntityProxyBase
    {
        void BatchMove(WorkflowMasterIdentifier workflowMasterIdentifier,
            bool setActiveService, Guid patientToMove, List<PrescriptionServiceDataContract> services);
    }
}
