/*
 * Reuses the refill prescription definition for patient portal requests. The base constructor runs
 * first and fills the collections. This constructor then swaps the prescription context parameter
 * for a NewRequest parameter and adds two message requests on top of the inherited ones.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Workflow.Definition.Prescription;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.TorsaTro
{
    public class PatientPortalProcessRequestWorkflowDefinition : RefillPrescriptionWorkflowDefinition
    {
        public const string NewRequestParameter = "NewRequest";
        public const string NewRequestActionRequest = "Prescription.TorsaTro.WorkflowMessage.NewRequestAction";

        public override WorkflowType Type
        {
            get { return WorkflowType.PatientPortalProcessRequest; }
        }

        public PatientPortalProcessRequestWorkflowDefinition()
        {
            // Removes every entry named PrescriptionContextParameter that the base constructor
            // added, before the new parameter goes in. If no entry has that name, the call removes
            // nothing. It works only because the base constructor has already run.
            this.ParameterCollection.RemoveAll(i => i.Name == PrescriptionContextParameter);
            this.ParameterCollection.Add(new ParameterDefinition
            {
                Name = NewRequestParameter,
                ValueType = typeof(WorkflowPatientPortalProcessRequestDataContract)
            });

            // Added alongside whatever requests the base constructor registered.
            this.RequestCollection.Add(new WorkflowDataRequest { Name = NewRequestActionRequest, Type = typeof(WorkflowMessage) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "Prescription.TorsaTro.WorkflowMessage.DeclineComment", Type = typeof(WorkflowMessage) });
        }

        public override string WorkflowName { get { return "PatientPortalProcessRequestService"; } }
        public override short WorkflowPriority { get { return 2; } }
    }
}
