/*
 * Declares how prescription-creation workflows are started, singly or in batches, on top of the
 * shared prescription proxy contract for saving, cancelling, DUR checks and price codes. Both
 * single Create overloads return an IWorkflowDataContext and take a creation callback. One of them
 * takes a bundled CreatePrescriptionWorkflowArguments object, and the other lists every option as
 * its own parameter. The BatchCreate overloads return nothing and differ in what drives the batch:
 * a count, a list of prescriptions to copy, or a list of per-prescription option objects.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Argument;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client.Interface.Prescription
{
    /// <summary>
    /// Interface for the create prescription
    /// </summary>
    public interface ICreatePrescriptionWorkflowProxy : IPrescriptionWorkflowProxy
    {
        /// <summary>
        /// Create a workflow instance for CreatePrescriptionWorkflow workflow.
        /// </summary>
        /// <param name="createPrescriptionArguments">CreatePrescription arguments</param>
        IWorkflowDataContext Create(WorkflowMasterIdentifier workflowMasterIdentifier, CreatePrescriptionWorkflowArguments createPrescriptionArguments, Action<IWorkflowDataContext> creationCallback);

        /// <summary>
        /// Create a workflow instance for CreatePrescriptionWorkflow workflow.
        /// </summary>
        /// <param name="isDevice">Is device</param>
        /// <param name="isTransferRequired">Is transfer required</param>
        /// <param name="isDuplication">Is a prescription duplication</param>
        /// <param name="isPrescribe">Is prescribe</param>
        /// <param name="copyPrescriptionData">Prescription to copy</param>
        /// <param name="transferContext">Transfer context data contract</param>
        IWorkflowDataContext Create(WorkflowMasterIdentifier workflowMasterIdentifier, Guid prescriptionCreationIdentifier, 
            bool isDevice,  bool isTransferRequired, bool isDuplication, bool isPrescribe, CopyPrescriptionDataContract copyPrescriptionData, PrescriptionAttribute prescriptionAttribute,
            bool isDeferred, WorkflowTransferPrescriptionContextDataContract transferContext, AdministrativeServiceType administrativeServiceType,
            bool isDisDuplicatedDataFilled, Guid? linkedVaccineIdentifier, WorkflowCreatePrescriptionOptionDataContract createPrescriptionOption, 
            Action<IWorkflowDataContext> creationCallback);

        /// <summary>
        /// Count-driven batch: numberOfRxToCreate gives how many prescriptions are wanted, while
        /// one createPrescriptionOption and one transfer context are passed for the whole batch.
        /// </summary>
        void BatchCreate(WorkflowMasterIdentifier workflowMasterIdentifier, bool isDevice, bool isTransferRequired, bool isDuplication,
            bool isPrescribe, WorkflowCreatePrescriptionOptionDataContract createPrescriptionOption, PrescriptionAttribute prescriptionAttribute, bool isDeferred, int numberOfRxToCreate, 
            WorkflowTransferPrescriptionContextDataContract transferContext, bool isDisDuplicatedDataFilled);

        /// <summary>
        /// List-driven batch: the copy list takes the place of a count, there is no transfer
        /// context, and setFirstActiveWorkflow is an added flag.
        /// </summary>
        void BatchCreate(WorkflowMasterIdentifier workflowMasterIdentifier, bool isDevice, bool isTransferRequired, bool isDuplication,
            bool isPrescribe, List<CopyPrescriptionDataContract> copyPrescriptionDataList, PrescriptionAttribute prescriptionAttribute, bool isDeferred,
            bool isDisDuplicatedDataFilled, bool setFirstActiveWorkflow);

        /// <summary>
        /// Batch driven by per-prescription option objects; unlike the other batch overloads it
        /// takes neither isDeferred nor a transfer context.
        /// </summary>
        void BatchCreate(WorkflowMasterIdentifier workflowMasterIdentifier, bool isDevice, bool isTransferRequired, bool isDuplication,
            bool isPrescribe, List<WorkflowCreatePrescriptionOptionDataContract> createPrescriptionOptions, PrescriptionAttribute prescriptionAttribute, bool isDisDuplicatedDataFilled, bool setFirstActiveWorkflow);
    }
}
