/*
 * Prescription workflow proxy contract whose Update call names the prescription by its unique id
 * together with its Rx and Tx numbers, and returns nothing.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
   public interface IUpdatePrescriptionWorkflowProxy : IPrescriptionWorkflowProxy
   {
      void Update(WorkflowMasterIdentifier workflowMasterIdentifier, Guid prescriptionIdentifier, long prescriptionRxNumber, long prescriptionTxNumber);
   }
}
