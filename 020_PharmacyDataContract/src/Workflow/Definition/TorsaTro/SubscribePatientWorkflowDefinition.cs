/*
 * Defines the patient subscription workflow with only a server-side patient id and one error
 * message request; it adds nothing to ParameterCollection.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.TorsaTro;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.TorsaTro
{
    public class SubscribePatientWorkflowDefinition : EmptyWorkflowDefinition
    {
        public const string PatientUniqueIdParameter = "PatientUniqueId";


        public SubscribePatientWorkflowDefinition()
        {
            // The unsubscribe and pre-authorized refills definitions register this same request
            // name and WorkflowMessage type.
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "Patient.WorkflowMessage.TorsaTroErrorRequest", Type = typeof(WorkflowMessage) });
            this.ServerParameterCollection.Add(new ParameterDefinition { Name = PatientUniqueIdParameter, ValueType = typeof(Guid) });
        }

        public override WorkflowType Type { get { return WorkflowType.TorsaTroSubscribePatient; } }


        public override string WorkflowName { get { return "TorsaTroSubscribePatient"; } }
        public override short WorkflowPriority { get { return 2; } }
    }
}
