/*
 * Describes which prescription service to select, by Rx or Tx number or by prescription and
 * service Guids. Flags control first-service selection, forced selection and what happens when
 * nothing matches, and the workflow data context is included.
 */
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PrescriptionServiceSelectionWithRxOrTxNumberArgument
    {
        public bool SelectFirstService { get; set; }

        public RxNumber RxNumber { get; set; }

        public TxNumber TxNumber { get; set; }

        public Guid PrescriptionServiceUniqueId { get; set; }

        public bool ForceSelection { get; set; }

        public bool NoSelectionIfNotFound { get; set; }

        public Guid PrescriptionUniqueId { get; set; }

        public IWorkflowDataContext WorkflowDataContext { get; set; }
    }
}
