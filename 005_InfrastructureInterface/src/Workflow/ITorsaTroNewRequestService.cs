using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using System;
using System.ServiceModel;

namespace Infrastructure.Interface.Workflow
{
    /// <summary>
    /// ConfigurationName, Action and ReplyAction are fixed explicitly. The wire contract therefore
    /// stays the same if the C# names change, and the client configuration must use these exact
    /// values.
    /// </summary>
    [ServiceContract(ConfigurationName = "Infrastructure.Interface.Workflow.ITorsaTroNewRequestService")]
    public interface ITorsaTroNewRequestService : IDynamicWorkflowService
    {
        /// <summary>
        /// The reply element is named "return" and faults arrive as JalsavanError, the same as the
        /// other explicitly attributed start services.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ITorsaTroNewRequestService/StartWorkflow", ReplyAction = "http://tempuri.org/ITorsaTroNewRequestService/StartWorkflowResponse"), FaultContract(typeof(JalsavanError))]
        [return: MessageParameter(Name = "return")]
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartTorsaTroNewRequestContextDataContract mainRequest);
    }
}
