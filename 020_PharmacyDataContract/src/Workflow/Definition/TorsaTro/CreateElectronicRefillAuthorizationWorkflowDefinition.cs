/*
 * Defines the workflow that creates electronic refill authorizations. Callers pass a
 * TorsaTroCreateElectronicRefillAuthorizationDataContract, and the patient id is a server
 * parameter. Three requests are registered: a not-all-sent message, an error message and a
 * printing queue request.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.TorsaTro
{
    public class CreateElectronicRefillAuthorizationWorkflowDefinition : EmptyWorkflowDefinition
    {
        public const string PatientUniqueIdParameter = "PatientUniqueId";
        public const string CreateRefillParamDataContractParameter = "CreateRefillParam";
        /// <summary>
        /// Response key. Unlike CreateRefillParam, the constructor does not register it.
        /// </summary>
        public const string CreateRefillResponseDataContractParameter = "CreateRefillResponse";

        public const string InformNotAllSent = "TorsaTro.CreateElectronicRefillAuthorization.WorkflowMessage.InformNotAllSent";

        public override WorkflowType Type
        {
            get { return WorkflowType.TorsaTroCreateElectronicRefillAuthorization; }
        }

        public CreateElectronicRefillAuthorizationWorkflowDefinition()
        {
            this.RequestCollection.Add(new WorkflowDataRequest { Name = InformNotAllSent, Type = typeof(WorkflowMessage) });
            // PrescribeAcceptedERarPrescriptionWorkflowDefinition registers this same error
            // request name and type.
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "Prescription.WorkflowMessage.TorsaTroERarErrorRequest", Type = typeof(WorkflowMessage) });
            // Same name and type as PrintingWorkflowDefinition.PrintingQueueDataContractRequest,
            // written out as a literal, so the two strings must be changed together.
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "Printing.Printing.PrintingQueueDataContract", Type = typeof(PrintingQueueDataContract) });

            this.ParameterCollection.Add(new ParameterDefinition { Name = CreateRefillParamDataContractParameter, ValueType = typeof(TorsaTroCreateElectronicRefillAuthorizationDataContract) });

            this.ServerParameterCollection.Add(new ParameterDefinition { Name = PatientUniqueIdParameter, ValueType = typeof(Guid) });
        }

        public override string WorkflowName { get { return "TorsaTroCreateElectronicRefillAuthorization"; } }
        public override short WorkflowPriority { get { return 2; } }
    }
}
