using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using System;
using System.ServiceModel;

namespace Infrastructure.Interface.Workflow
{
    /// <summary>
    /// Explicit ConfigurationName, Action and ReplyAction keep the wire contract stable. Clients
    /// must use these exact values.
    /// </summary>
    [ServiceContract(ConfigurationName = "Infrastructure.Interface.Workflow.ITransactionPatientService")]
    public interface ITransactionPatientService : IDynamicWorkflowService
    {
        /// <summary>
        /// The reply element is named "return" and faults are typed as JalsavanError. The main
        /// request is an untyped DataContractBase.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ITransactionPatientService/StartWorkflow", ReplyAction = "http://tempuri.org/ITransactionPatientService/StartWorkflowResponse"), FaultContract(typeof(JalsavanError))]
        [return: MessageParameter(Name = "return")]
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, DataContractBase mainRequest);
    }
}
