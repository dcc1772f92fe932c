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
    /// ConfigurationName, Action and ReplyAction are spelled out. The endpoint configuration and
    /// the clients must use exactly these values.
    /// </summary>
    [ServiceContract(ConfigurationName = "Infrastructure.Interface.Workflow.ITransactionPrescriptionService")]
    public interface ITransactionPrescriptionService : IDynamicWorkflowService
    {
        /// <summary>
        /// The reply element is named "return" and faults are typed as JalsavanError. Because the
        /// request is a DataContractBase, its concrete type is known only at run time.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ITransactionPrescriptionService/StartWorkflow", ReplyAction = "http://tempuri.org/ITransactionPrescriptionService/StartWorkflowResponse"), FaultContract(typeof(JalsavanError))]
        [return: MessageParameter(Name = "return")]
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, DataContractBase mainRequest);
    }
}
