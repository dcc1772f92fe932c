/*
 * Defines the patient unsubscription workflow. It mirrors the subscribe definition, with the same
 * error request and server-side patient id. It adds one caller parameter for the unsubscribe data.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.TorsaTro;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.TorsaTro
{
    public class UnsubscribePatientWorkflowDefinition : EmptyWorkflowDefinition
    {
        /// <summary>
        /// Goes into ServerParameterCollection, while UnsubscribeParameter goes into
        /// ParameterCollection.
        /// </summary>
        public const string PatientUniqueIdParameter = "PatientUniqueId";
        /// <summary>
        /// Carries a TorsaTroNewRequestUnsubscribeDataContract.
        /// </summary>
        public const string UnsubscribeParameter = "UnsubscribeParam";

        public override WorkflowType Type { get { return WorkflowType.TorsaTroUnsubscribePatient; } }

        public UnsubscribePatientWorkflowDefinition()
        {
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "Patient.WorkflowMessage.TorsaTroErrorRequest", Type = typeof(WorkflowMessage) });
            this.ServerParameterCollection.Add(new ParameterDefinition { Name = PatientUniqueIdParameter, ValueType = typeof(Guid) });
            // The value type registered here is the contract named in UnsubscribeParameter's
            // summary, so the two must change together.
            this.ParameterCollection.Add(new ParameterDefinition { Name = UnsubscribeParameter, ValueType = typeof(TorsaTroNewRequestUnsubscribeDataContract) });
        }


        public override string WorkflowName { get { return "TorsaTroUnsubscribePatient"; } }
        public override short WorkflowPriority { get { return 2; } }
    }
}
