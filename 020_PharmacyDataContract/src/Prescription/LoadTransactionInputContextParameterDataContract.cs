/*
 * Extends the common load input-context parameters with a list of workflow prescription contexts.
 * It has no DataContract attributes of its own.
 */
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.InputContextParameter;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Prescription
{
    public class LoadTransactionInputContextParameterDataContract : LoadCommonInputContextParameterDataContract
    {
        public List<WorkflowPrescriptionContextDataContract> PrescriptionContexts { get; set; }
    }
}
