/*
 * Exposes the prescription refill start operation as a WCF service contract with a fixed
 * configuration name and explicit action URIs. It takes a start context and the prescription
 * context and returns a workflow response.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using System;
using System.ServiceModel;

namespace Infrastructure.Interface.Workflow
{
    /// <summary>
    /// WCF uses ConfigurationName to find this contract's endpoint in configuration, so renaming it
    /// breaks that lookup.
    /// </summary>
    [ServiceContract(ConfigurationName = "Infrastructure.Interface.Workflow.IPrescriptionRefillPrescriptionService")]
    public interface IPrescriptionRefillPrescriptionService : IDynamicWorkflowService
    {
        /// <summary>
        /// The reply element is named "return" and faults are typed as JalsavanError. Changing
        /// either breaks existing clients.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IPrescriptionRefillPrescriptionService/StartWorkflow", ReplyAction = "http://tempuri.org/IPrescriptionRefillPrescriptionService/StartWorkflowResponse"), FaultContract(typeof(JalsavanError))]
        [return: MessageParameter(Name = "return")]
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowPrescriptionContextDataContract mainRequest);
    }
}
