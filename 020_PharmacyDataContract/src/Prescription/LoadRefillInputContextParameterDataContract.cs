/*
 * Carries what a refill load needs, adding a list of workflow prescription contexts to the common
 * load input parameters.
 */
using System.Collections.Generic;

namespace Pharmacy.DataContract.Prescription
{
    public class LoadRefillInputContextParameterDataContract : Pharmacy.DataContract.Workflow.InputContextParameter.LoadCommonInputContextParameterDataContract
    {
        public List<Pharmacy.DataContract.Workflow.WorkflowPrescriptionContextDataContract>
            PrescriptionContexts { get; set; }
    }
}
