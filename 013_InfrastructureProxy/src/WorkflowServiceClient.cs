/*
 * Forwards each workflow service operation to a typed service channel and hands the result back to
 * the caller. Each public operation passes two things to a helper inherited from
 * CredentialChannel: the matching channel method as a delegate, and the caller's request
 * unchanged. Two-way calls use Execute and return its Response, while the single one-way call uses
 * ExecuteOneWay. The class holds no state of its own; the channel and the endpoint both come from
 * the base class.
 */
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Diagnostic;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Request-response operations return Response wrappers typed by the matching channel contract,
    /// so a mismatch between these signatures and IWorkflowServiceClientChannel would fail to
    /// compile rather than at run time.
    /// </summary>
    internal class WorkflowServiceClient : CredentialChannel<IWorkflowServiceClientChannel>, IEndPointAddress, IWorkflowService, IRequestResponseService
    {
        /// <summary>
        /// Both arguments go to the base constructor untouched; the call manager is supplied as a
        /// factory, so this class never creates or holds one directly.
        /// </summary>
        public WorkflowServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential) :
            base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// The address is read from and written to the base Endpoint object, so there is no
        /// separate copy here that could drift from it.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get { return Endpoint.Address; }
            set { Endpoint.Address = value; }
        }

        /// <summary>
        /// Writing Channel.Cancel reads the Channel property and binds that instance into the
        /// delegate before Execute is entered, so every forwarding method captures the channel at
        /// call time.
        /// </summary>
        public Response<JsonDataContract> Cancel(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.Cancel, request);
        }
        public Response<JsonDataContract> Create(Request<WorkflowJsonDataContract> request)
        {
            return Execute(Channel.Create, request);
        }
        public Response<EmptyDataContract> CreateBatch(Request<WorkflowJsonDataContract> request)
        {
            return Execute(Channel.CreateBatch, request);
        }
        /// <summary>
        /// The only operation with no reply: it returns void and goes through ExecuteOneWay, so
        /// callers receive no Response object to inspect.
        /// </summary>
        public void DispatchNotification(Request<WorkflowDispatchNotificationDataContract> request)
        {
            ExecuteOneWay(Channel.DispatchNotification, request);
        }
        public Response<EmptyDataContract> Exit(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.Exit, request);
        }
        public Response<List<string>> GetActiveRequests(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.GetActiveRequests, request);
        }
        /// <summary>
        /// The request payload is a bare Guid rather than a workflow data contract, and the reply
        /// is a typed WorkflowItem instead of JSON.
        /// </summary>
        public Response<WorkflowItem> GetActiveWorkflowForUser(Request<Guid> request)
        {
            return Execute(Channel.GetActiveWorkflowForUser, request);
        }
        public Response<JsonDataContract> GetList(Request<Boolean> request)
        {
            return Execute(Channel.GetList, request);
        }
        public Response<JsonDataContract> GetNotifications(Request<WorkflowInstanceDataContract<WorkflowGetNotifications>> request)
        {
            return Execute(Channel.GetNotifications, request);
        }
        public Response<JsonDataContract> IsAnyWorkflowRunningForKeys(Request<List<Guid>> request)
        {
            return Execute(Channel.IsAnyWorkflowRunningForKeys, request);
        }
        public Response<EmptyDataContract> KickUser(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.KickUser, request);
        }
        public Response<EmptyDataContract> Kill(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.Kill, request);
        }
        public Response<EmptyDataContract> ManageBatchNotifications(Request<WorkflowJsonDataContract> request)
        {
            return Execute(Channel.ManageBatchNotifications, request);
        }
        public Response<EmptyDataContract> ManageNotification(Request<WorkflowJsonDataContract> request)
        {
            return Execute(Channel.ManageNotification, request);
        }
        /// <summary>
        /// The four Release variants share one request type and differ only in which channel
        /// operation they forward to.
        /// </summary>
        public Response<EmptyDataContract> ReleaseObserver(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.ReleaseObserver, request);
        }
        public Response<EmptyDataContract> ReleaseObserverAndOwner(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.ReleaseObserverAndOwner, request);
        }
        public Response<EmptyDataContract> ReleaseObserverUser(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.ReleaseObserverUser, request);
        }
        public Response<EmptyDataContract> ReleaseOwner(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.ReleaseOwner, request);
        }
        public Response<JsonDataContract> RetrieveAllContext(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.RetrieveAllContext, request);
        }
        /// <summary>
        /// The request is generic over its payload, here a StashVersion, and the other stash
        /// retrievals use a string or a Guid-to-string dictionary instead.
        /// </summary>
        public Response<JsonDataContract> RetrieveAllStash(Request<WorkflowInstanceDataContract<StashVersion>> request)
        {
            return Execute(Channel.RetrieveAllStash, request);
        }
        public Response<JsonDataContract> RetrieveStash(Request<WorkflowInstanceDataContract<String>> request)
        {
            return Execute(Channel.RetrieveStash, request);
        }
        public Response<JsonDataContract> RetrieveStashes(Request<WorkflowInstanceDataContract<Dictionary<Guid,String>>> request)
        {
            return Execute(Channel.RetrieveStashes, request);
        }
        public Response<JsonDataContract> SetActiveWorkflow(Request<SetActiveWorkflowDataContract> request)
        {
            return Execute(Channel.SetActiveWorkflow, request);
        }
        public Response<EmptyDataContract> SetData(Request<WorkflowJsonDataContract> request)
        {
            return Execute(Channel.SetData, request);
        }
        public Response<EmptyDataContract> SetObserver(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.SetObserver, request);
        }
        public Response<EmptyDataContract> SetOwner(Request<WorkflowInstanceDataContract> request)
        {
            return Execute(Channel.SetOwner, request);
        }
        /// <summary>
        /// Stash and StashAll return the stash version wrapped in a workflow instance contract, the
        /// same shape that RetrieveAllStash accepts as input.
        /// </summary>
        public Response<WorkflowInstanceDataContract<StashVersion>> Stash(Request<WorkflowJsonDataContract> request)
        {
            return Execute(Channel.Stash, request);
        }
        public Response<WorkflowInstanceDataContract<StashVersion>> StashAll(Request<WorkflowJsonDataContract> request)
        {
            return Execute(Channel.StashAll, request);
        }
        /// <summary>
        /// Uses the diagnostic trace contracts instead of the workflow ones but is forwarded the
        /// same way.
        /// </summary>
        public Response<TraceResponseDataContract> Trace(Request<TraceRequestDataContract> request)
        {
            return Execute(Channel.Trace, request);
        }
    }
}
