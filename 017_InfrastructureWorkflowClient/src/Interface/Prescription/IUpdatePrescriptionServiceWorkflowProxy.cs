/*
 * Updates existing prescription services, either as a general service update or as a ModifyRx
 * change, and does so singly or in batches. The single-item methods identify a prescription by its
 * identifier, its service and prescription unique ids, and its Rx and Tx numbers, and they return
 * an IWorkflowDataContext. The batch methods return nothing. Every method takes a
 * WorkflowUpdatePrescriptionOptionDataContract.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client.Interface.Prescription
{
    public interface IUpdatePrescriptionServiceWorkflowProxy : IPrescriptionWorkflowProxy
    {
        /// <summary>
        /// Broadest entry point: skipClaimVerification, isResendClaim, forceUpdate,
        /// applyAuthorization and useOldRamqNumber are caller flags, alongside optional payloads
        /// such as a service to auto-update and a status change.
        /// </summary>
        IWorkflowDataContext UpdateService(WorkflowMasterIdentifier workflowMasterIdentifier,
            Guid prescriptionIdentifier, Guid prescriptionServiceSpecificUniqueId, Guid prescriptionSpecificUniqueId,
            long prescriptionRxNumber, long prescriptionTxNumber, bool skipClaimVerification,
            WorkflowTransferPrescriptionContextDataContract transferContext, PrescriptionServiceDataContract prescriptionServiceToAutoUpdate, bool isResendClaim, bool forceUpdate,
            ModifyRxDataContract modifyRxDataContract, bool applyAuthorization, 
            PrescriptionStatusChangeDataContract prescriptionStatusChangeDataContract, bool useOldRamqNumber,
            WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption);

        /// <summary>
        /// Narrower form that carries a ModifyRxDataContract, a transfer context and a resend flag,
        /// but none of the other update flags.
        /// </summary>
        IWorkflowDataContext ModifyRx(WorkflowMasterIdentifier workflowMasterIdentifier,
                    Guid prescriptionIdentifier, Guid prescriptionServiceSpecificUniqueId, Guid prescriptionSpecificUniqueId,
                    long prescriptionRxNumber, long prescriptionTxNumber,
                    ModifyRxDataContract modifyRxDataContract, WorkflowTransferPrescriptionContextDataContract transferContext, bool isResendClaim, WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption);

        /// <summary>
        /// One ModifyRxDataContract is given for the whole list of ModifyRx contexts.
        /// </summary>
        void BatchModifyRx(WorkflowMasterIdentifier workflowMasterIdentifier, ModifyRxDataContract modifyRxDataContract, List<WorkflowModifyRxContextDataContract> modifyRxContextDataContract, bool isResendClaim, WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption);

        /// <summary>
        /// Batch update driven by a list of transfer context data contracts.
        /// </summary>
        void BatchUpdateService(WorkflowMasterIdentifier workflowMasterIdentifier, List<WorkflowTransferPrescriptionContextDataContract> workflowTransferPrescriptionContexts, WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption);

        /// <summary>
        /// Inner lists of WorkflowParameter take the place of transfer context objects, and this
        /// overload adds isResendClaim.
        /// </summary>
        void BatchUpdateService(WorkflowMasterIdentifier workflowMasterIdentifier, List<List<WorkflowParameter>> workflowTransferPrescriptionContexts, bool isResendClaim, WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption);
    }
}
