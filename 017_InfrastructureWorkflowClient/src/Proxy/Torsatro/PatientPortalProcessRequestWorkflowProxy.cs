/*
 * Holds three slave workflow proxies for patient portal and subscription requests.
 * PatientPortalProcessRequestWorkflowProxy extends the refill prescription proxy and starts one
 * PatientPortalProcessRequest workflow per portal request, passing the request and its
 * prescription numbers as parameters. When a data context is created, it sets the context's
 * starting context from the request's modification flag. SubscribePatientWorkflowProxy and
 * UnsubscribePatientWorkflowProxy each send one batch to the client proxy and block the caller
 * until the batch callback reports its outcome. Each proxy registers its message requests before
 * calling base.InitializeCore.
 */
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Infrastructure.Workflow.Client.Interface.Torsatro;
using Infrastructure.Workflow.Client.Proxy.Prescription;

namespace Infrastructure.Workflow.Client.Proxy.Torsatro
{
    public class PatientPortalProcessRequestWorkflowProxy : RefillPrescriptionWorkflowProxy, IPatientPortalProcessRequestWorkflowProxy
    {
        public PatientPortalProcessRequestWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProvider, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProvider, workflowDataContextProviderFactory)
        { }
        public override void InitializeCore()
        {
            AddMessageRequest("Prescription.TorsaTro.WorkflowMessage.NewRequestAction");
            AddMessageRequest("Prescription.TorsaTro.WorkflowMessage.DeclineComment");
            AddCompletedRequest();
            base.InitializeCore();
        }

        /// <summary>
        /// Replaces the inherited workflow identity, so this proxy manages
        /// PatientPortalProcessRequest workflows in update view state.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.PatientPortalProcessRequest;
            viewState = ViewState.Update;
        }

        public void RenewRequest(IWorkflowDataContext consultationPatientFile, IEnumerable<WorkflowPatientPortalProcessRequestDataContract> renewRequestCollection)
        {
            // A null or empty collection starts no workflow.
            if (renewRequestCollection == null || !renewRequestCollection.Any())
            {
                return;
            }
            // Select is lazy, so the lists are rebuilt each time parameterList is enumerated: once
            // by the loop below and again by ForEach. Changes made in the loop therefore carry
            // through only because they alter the shared request objects. Each request needs a
            // non-null PrescriptionService, PrescriptionSpecific and PrescriptionServiceSpecific;
            // Rx and Tx numbers are sent as strings.
            var parameterList = renewRequestCollection.Select(request => new List<WorkflowParameter>
            {
                new WorkflowParameter { Name = "NewRequest", Value = request },
                new WorkflowParameter { Name = "PrescriptionIdentifier", Value = request.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier },
                new WorkflowParameter { Name = "PrescriptionRxNumber", Value = request.PrescriptionService.PrescriptionSpecific.RxNumber.ToString() },
                new WorkflowParameter { Name = "PrescriptionTxNumber", Value = request.PrescriptionService.PrescriptionServiceSpecific.TxNumber.ToString() }
            });

            foreach (var parameters in parameterList)
            {
                // The as cast yields null when the NewRequest value is not a portal request
                // contract, and the null checks below handle that case.
                var request = parameters.FirstOrDefault(param => param.Name == "NewRequest")?.Value as WorkflowPatientPortalProcessRequestDataContract;
                // The creation identifier is filled only when it is unset and the prescription has
                // a real identifier. For example, Empty with PrescriptionIdentifier X becomes X,
                // while an already set value is kept.
                if (request?.PrescriptionService != null && request.PrescriptionService.CreationIdentifier == Guid.Empty
                    && request.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier != Guid.Empty)
                {
                    request.PrescriptionService.CreationIdentifier = request.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier;
                }
            }
            // Starts one workflow per request, each under the consultation's master identifier and
            // with its own parameter list. consultationPatientFile must not be null.
            parameterList.ForEach(p => CreateWorkflow(WorkflowType.PatientPortalProcessRequest, consultationPatientFile.MasterIdentifier, p));
        }
        protected override void WorkflowDataContextCreated(IWorkflowDataContext workflowDataContext, IEnumerable<WorkflowParameter> parameters = null, IEnumerable<WorkflowParameter> locals = null)
        {
            if (parameters != null)
            {
                // If several parameters are named NewRequest, only the first one is used.
                var request = parameters.Where(p => p.Name == "NewRequest")
                                        .Select(p => p.Value as WorkflowPatientPortalProcessRequestDataContract)
                                        .FirstOrDefault();
                if (request?.Modification != null)
                {
                    // IsRefillWithMoreModifications true gives RefillWithModif, and false sets
                    // StartingContext to null. A request with no Modification leaves the existing
                    // value unchanged.
                    workflowDataContext.StartingContext = (request.Modification.IsRefillWithMoreModifications) ? StartingContext.RefillWithModif : (StartingContext?)null;
                }
            }
            base.WorkflowDataContextCreated(workflowDataContext, parameters, locals);
        }
    }
    public class SubscribePatientWorkflowProxy : WorkflowSlaveEntityProxyBase, ISubscribePatientWorkflowProxy
    {
        public SubscribePatientWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        { }

        public override void InitializeCore()
        {
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroErrorRequest");
            AddCompletedRequest();
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.TorsaTroSubscribePatient;
            viewState = ViewState.Add;
        }
        /// <summary>
        /// Returns false without contacting the client proxy when the collection is null or empty.
        /// </summary>
        public bool Subscribe(IWorkflowDataContext consultationPatientFile, WorkflowTorsaTroSubscribeDataContract[] subscribeCollection)
        {
            if (subscribeCollection == null || !subscribeCollection.Any())
            {
                return false;
            }
            // Builds one batch entry per subscribe request, each keyed by a fresh Guid and given
            // an empty parameter list. For example, three requests give three entries with no
            // parameters.
            var batchParameters = subscribeCollection.Select(subscribeRequest => new KeyValuePair<Guid, IEnumerable<WorkflowParameter>>(Guid.NewGuid(), new List<WorkflowParameter>())).ToArray();

            bool batchCreated = false;
            bool result = false;
            // The callback stores the outcome before setting batchCreated, so the result has been
            // written by the time the spin below sees the flag.
            ClientProxy.CreateBatch(WorkflowType.TorsaTroSubscribePatient, consultationPatientFile.MasterIdentifier, false, batchParameters, (success) =>
            {
                result = success;
                batchCreated = true;
            });
            // Blocks the calling thread with no timeout until the callback has run, then returns
            // the success value it reported.
            SpinWait.SpinUntil(() => batchCreated);
            return result;
        }
        /// <summary>
        /// Raises a state refresh, then a completion event carrying a request with a null
        /// DefaultValue and true.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = null }, workflowDataContext, true));
        }
    }
    public class UnsubscribePatientWorkflowProxy : WorkflowSlaveEntityProxyBase, IUnsubscribePatientWorkflowProxy
    {
        public UnsubscribePatientWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        { }

        public override void InitializeCore()
        {
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroErrorRequest");
            AddCompletedRequest();
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.TorsaTroUnsubscribePatient;
            viewState = ViewState.Add;
        }
        /// <summary>
        /// Uses the same blocking batch pattern as Subscribe and returns false for null or empty
        /// input. Here each entry carries the unsubscribe request's Request value as
        /// UnsubscribeParam.
        /// </summary>
        public bool Unsubscribe(IWorkflowDataContext consultationPatientFile, WorkflowTorsaTroUnsubscribeDataContract[] unsubscribeRequestCollection)
        {
            if (unsubscribeRequestCollection == null || !unsubscribeRequestCollection.Any())
            {
                return false;
            }
            var batchParameters = unsubscribeRequestCollection.Select(unsubscribeRequest => new KeyValuePair<Guid, IEnumerable<WorkflowParameter>>(Guid.NewGuid(), new List<WorkflowParameter>
            {
                { new WorkflowParameter{Name = "UnsubscribeParam", Value = unsubscribeRequest.Request} }
            })).ToArray();

            bool batchCreated = false;
            bool result = false;
            // The result reflects only what the batch callback reports; a callback that never runs
            // leaves this method spinning.
            ClientProxy.CreateBatch(WorkflowType.TorsaTroUnsubscribePatient, consultationPatientFile.MasterIdentifier, false, batchParameters, (success) =>
            {
                result = success;
                batchCreated = true;
            });
            SpinWait.SpinUntil(() => batchCreated);
            return result;
        }

        /// <summary>
        /// Raises a state refresh, then a completion event carrying a request with a null
        /// DefaultValue and true.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = null }, workflowDataContext, true));
        }
    }
}
