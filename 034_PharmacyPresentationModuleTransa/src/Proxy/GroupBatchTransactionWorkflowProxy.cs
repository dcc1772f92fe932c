/*
 * Client-side proxy for group batch transaction workflows. ExecuteGroupBatchTransaction starts one
 * with two named parameters: the list of scheduled transactions and the group's unique id.
 * BuildLocalContext rekeys the workflow data context with a Guid taken from a parameter literally
 * named "GroupUniqueIdParam". InitializeCore ties the "Claim.Claim.AskWaiveAndDiscountRequest"
 * request to a handler that raises request-data and refresh-state events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;

using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Proxy;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Transaction;
using Infrastructure.Client.Security;

namespace Pharmacy.Presentation.Module.Transaction.Proxy
{
    public class GroupBatchTransactionWorkflowProxy : GroupBatchWorkflowProxyBase, IGroupBatchTransactionWorkflowProxy
    {
        public GroupBatchTransactionWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory) { }

        /// <summary>
        /// Build the local context of the Workflow
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context</param>
        /// <param name="parameters">The parameters map</param>
        /// <param name="locals">The local parameters</param>
        protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
        {
            // With no parameters there is no group id to key on, so the context keeps its current
            // key.
            if (parameters == null) return;
            // If several parameters share this name, the first one wins; if none matches, nothing
            // is rekeyed.
            WorkflowParameter groupUniqueIdParameter = parameters.FirstOrDefault(p => p.Name == "GroupUniqueIdParam");
            if (groupUniqueIdParameter != null)
            {
                // The value is unboxed as a Guid, so a value of any other type throws
                // InvalidCastException; the context's own additional keys are passed along with
                // the new main key.
                workflowDataContext.RefreshKey((Guid)groupUniqueIdParameter.Value, workflowDataContext.AdditionnalKeys);
            }
        }

        #region IGroupBatchWorkflowProxyBase

        public override void InitializeCore()
        {
            // The request name string here must match the one used in the event args of the
            // handler.
            AddRequest("Claim.Claim.AskWaiveAndDiscountRequest", AskWaiveAndDiscountClaimRequest);
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            // The base reads these out values to learn which workflow type this proxy manages and
            // in which view state.
            workflowType = WorkflowType.GroupBatchTransaction;
            viewState = ViewState.Processing;
        }

        #endregion IGroupBatchWorkflowProxyBase

        #region IGroupBatchTransactionWorkflowProxy

        public void ExecuteGroupBatchTransaction(WorkflowMasterIdentifier workflowMasterIdentifier, ScheduledTransactionSearchResultDataContract[] transactionList, Guid groupUniqueId)
        {
            // Both parameter names come from the workflow definition's constants.
            CreateWorkflow(WorkflowType.GroupBatchTransaction,
                workflowMasterIdentifier, new List<WorkflowParameter>
                    {
                        new WorkflowParameter
                            {
                                Name = Pharmacy.DataContract.Workflow.Definition.Group.GroupBatchTransactionWorkflowDefinition.TransactionListParameter,
                                Value = transactionList
                            },
                        new WorkflowParameter
                            {
                                Name = Pharmacy.DataContract.Workflow.Definition.Group.GroupBatchTransactionWorkflowDefinition.GroupUniqueIdParameter,
                                Value = groupUniqueId
                            }
                    });
        }

        #endregion

        /// <summary>
        /// Ask waive and discount of Batch GroupTransaction
        /// </summary>
        private void AskWaiveAndDiscountClaimRequest(WorkflowRequestDataContract requestClaimTransactions, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            // The request name, request data, context and notification are wrapped so that
            // subscribers can fill in the request data.
            RaiseOnInitializeRequestData(new Infrastructure.Workflow.Client.InitializeRequestDataEventArgs("Claim.Claim.AskWaiveAndDiscountRequest", requestClaimTransactions, workflowDataContext, workflowNotification));
            // The state refresh is raised after the request-data event, so listeners see the
            // context as it is once that event has been handled.
            RaiseOnRefreshState(workflowDataContext);
        }
    }
}
