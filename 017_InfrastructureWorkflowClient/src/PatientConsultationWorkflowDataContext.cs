/*
 * Consultation data context that gives the request named ConsultPatientRetrieveStash special
 * handling. At construction it adds a receive request for that name; when its data arrives, the
 * callback stores the default value through TryAddRequestData and raises
 * OnPatientRequestDataHandler. The SetData, Stash and StashAll overrides skip that name, so it is
 * never written or stashed through them, and ProcessActiveRequestData raises the same event only
 * for that key. RegisterWorkflowDataContext hands the two private creators to
 * WorkflowDataContextFactory.
 */
using Infrastructure.Common.Notification;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using ReceiveWorkflowCommand = Infrastructure.Workflow.Client.Command.ReceiveWorkflowCommand;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;
using System;
using System.Linq;

using IWorkflowDataContext = Infrastructure.Workflow.Client.Interface.IWorkflowDataContext;

namespace Infrastructure.Workflow.Client
{
    public sealed class PatientConsultationWorkflowDataContext : ConsultationWorkflowDataContext
    {
        private void InitializePatientConsultationWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory)
        {
            // The factory must implement IConsultationWorkflowDataContextProxyProvider; otherwise
            // the cast throws InvalidCastException while the object is being constructed.
            var factory = (IConsultationWorkflowDataContextProxyProvider)workflowDataContextFactory;

            var workflowRequest = new WorkflowRequest<WorkflowRequestDataContract>(new ReceiveWorkflowCommand { Command = ReceiveWorkflowCommandType.RequestData, RequestName = "ConsultPatientRetrieveStash", TenantId = factory.UserContextManager.Current.TenantId }, (request, context, isNotification) =>
            {
                TryAddRequestData("ConsultPatientRetrieveStash", request.DefaultValue);
                // The sender is the context passed into the callback, not necessarily this
                // instance, and the event carries no notification.
                OnPatientRequestDataHandler.RaiseEvent(context, new InitializeRequestDataEventArgs("ConsultPatientRetrieveStash", request, context));
            });

            WorkflowRequestCollection.AddRequest(workflowRequest);
        }

        private PatientConsultationWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory, WorkflowItem workflowItem) : base(workflowDataContextFactory, workflowItem)
        {
            InitializePatientConsultationWorkflowDataContext(workflowDataContextFactory);
        }

        private PatientConsultationWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory, WorkflowType workflowType, WorkflowInstanceDataContract workflowInstance) : base(workflowDataContextFactory, workflowType, workflowInstance)
        {
            InitializePatientConsultationWorkflowDataContext(workflowDataContextFactory);
        }
        /// <summary>
        /// Calls for ConsultPatientRetrieveStash are dropped without error; every other name goes
        /// to the base implementation, and the two overrides below follow the same rule.
        /// </summary>
        public override void SetData(string requestName)
        {
            if (requestName != "ConsultPatientRetrieveStash")
                base.SetData(requestName);
        }

        public override void SetData(string requestName, object value)
        {
            if (requestName != "ConsultPatientRetrieveStash")
                base.SetData(requestName, value);
        }

        public override void Stash(string requestName)
        {
            if (requestName != "ConsultPatientRetrieveStash")
                base.Stash(requestName);
        }

        /// <summary>
        /// Builds the collection from every stored request except ConsultPatientRetrieveStash,
        /// pairing each key with its payload, then sends one StashAll command whose reply is handed
        /// to Stash. With stored keys A, B and ConsultPatientRetrieveStash, only A and B are sent.
        /// </summary>
        public override void StashAll()
        {
            var dataCollection = new WorkflowDataCollectionDataContract
            {
                Items = RequestDataCollection.Where(item => item.Key != "ConsultPatientRetrieveStash").Select(c => new WorkflowDataDataContract { RequestName = c.Key, Data = c.Value.Payload }).ToArray()
            };

            Send<WorkflowDataCollectionDataContract, WorkflowInstanceDataContract<StashVersion>>(
                new SendWorkflowCommand(SendWorkflowCommandType.StashAll),
                dataCollection,
                Stash);
        }

        /// <summary>
        /// Other keys are ignored here; for the stash key the data and version are wrapped in a new
        /// request contract tied to WorkflowItem and raised with this context as sender.
        /// </summary>
        protected override void ProcessActiveRequestData(string key, object requestData, StashVersion version)
        {
            if (key == "ConsultPatientRetrieveStash")
                OnPatientRequestDataHandler.RaiseEvent(this, new InitializeRequestDataEventArgs(key, new WorkflowRequestDataContract(WorkflowItem) { DefaultValue = requestData, Version = version }, this));
        }        

        internal static void RegisterWorkflowDataContext()
        {
            WorkflowDataContextFactory.Register<PatientConsultationWorkflowDataContext>(CreateWorkflowDataContextFromItem, CreateWorkflowDataContextFromType);
        }

        private static IWorkflowDataContext CreateWorkflowDataContextFromType(IWorkflowProxyBase workflowDataContextFactory, WorkflowType workflowType, WorkflowInstanceDataContract workflowInstance)
        {
            return new PatientConsultationWorkflowDataContext(workflowDataContextFactory, workflowType, workflowInstance);
        }

        private static IWorkflowDataContext CreateWorkflowDataContextFromItem(IWorkflowProxyBase workflowDataContextFactory, WorkflowItem workflowItem)
        {
            return new PatientConsultationWorkflowDataContext(workflowDataContextFactory, workflowItem);
        }
    }
}
