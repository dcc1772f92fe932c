using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using System;
using System.ServiceModel;

namespace Infrastructure.Interface.Workflow
{
    /// <summary>
    /// ConfigurationName must match the client endpoint configuration. The explicit Action and
    /// ReplyAction values pin the wire names, so renaming the method or the interface does not
    /// change them.
    /// </summary>
    [ServiceContract(ConfigurationName = "Infrastructure.Interface.Workflow.IConsultationPatientService")]
    public interface IConsultationPatientService : IDynamicWorkflowService
    {
        /// <summary>
        /// The "return" MessageParameter fixes the reply element name, which the other side
        /// expects. Faults are typed as JalsavanError, not ValidationJalsavanError.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IConsultationPatientService/StartWorkflow", ReplyAction = "http://tempuri.org/IConsultationPatientService/StartWorkflowResponse"), FaultContract(typeof(JalsavanError))]
        [return: MessageParameter(Name = "return")]
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowPatientConsultationDataContract mainRequest);
    }
}
