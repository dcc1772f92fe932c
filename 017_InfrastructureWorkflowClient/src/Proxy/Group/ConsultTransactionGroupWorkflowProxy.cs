/*
 * Opens a read-only consultation over a group of scheduled transactions, along with a sub-workflow
 * type and transaction category. ConsultTransactionGroup builds its parameters through
 * ConsultTransactionGroupWorkflowDefinition. It wraps the sub-workflow type and category in one
 * SubWorkflowTypeDataContract and starts the consultation with only a parameter list.
 * BuildLocalContext looks the parameters up by name: the sub-workflow entry becomes request data
 * on the context, and the group id becomes the context's key. InitializeCore registers completion
 * and workflow event handling ahead of the base setup, and OnWorkflowComplete only raises a state
 * refresh.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Group;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Group;

#endregion

namespace Infrastructure.Workflow.Client.Proxy.Group
{
    /// <summary>
    /// Workflow proxy for ConsultTransactionGroupWorkflowProxy workflow
    /// </summary>
    public class ConsultTransactionGroupWorkflowProxy : ConsultationWorkflowProxy, IConsultTransactionGroupWorkflowProxy
    {
        public ConsultTransactionGroupWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
        }

        protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
        {
            // Locals are never read here, so the whole method ends when parameters is null.
            if (parameters == null) return;

            var subWorkflowTypeParameter = parameters.FirstOrDefault(p => p.Name == "SubWorkflowTypeParam");
            if (subWorkflowTypeParameter != null)
            {
                // The explicit cast throws InvalidCastException unless the value is a
                // WorkingWorkflowDataContract<SubWorkflowTypeDataContract>. A missing entry just
                // skips this step.
                workflowDataContext.TryAddRequestData("SubWorkflowTypeParam", (WorkingWorkflowDataContract<SubWorkflowTypeDataContract>)subWorkflowTypeParameter.Value);
            }

            var groupInstitutionalParameter = parameters.FirstOrDefault(p => p.Name == "GroupUniqueIdParam");
            if (groupInstitutionalParameter != null)
            {
                // Unboxing needs the value to be a Guid. The context's current AdditionnalKeys are
                // passed back as they are.
                workflowDataContext.RefreshKey((Guid)groupInstitutionalParameter.Value, workflowDataContext.AdditionnalKeys);
            }
        }

        /// <summary>
        /// This method return specified workflow type and view state
        /// </summary>
        /// <param name="workflowType"></param>
        /// <param name="viewState"></param>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.ConsultTransactionGroup; 
            viewState = ViewState.Read;
        }

        /// <summary>
        /// Initiate ConsultTransactionGroup workflow.
        /// </summary>
        /// <param name="groupUniqueId">Unique id of the group</param>
        /// <param name="transactionList">transaction list</param>
        /// <param name="subWorkflowType">Sub workflow type to use</param>
        /// <param name="transactionCategory">Transaction category</param>
        /// <param name="isPrintByGroup">Is print by group</param>
        public void ConsultTransactionGroup(Guid groupUniqueId, ScheduledTransactionSearchResultDataContract[] transactionList, WorkflowType subWorkflowType, TransactionCategory transactionCategory, bool isPrintByGroup)
        {
            // The sub-workflow type and category are packed into one wrapped contract. It is the
            // same wrapper type that BuildLocalContext casts the SubWorkflowTypeParam value to.
            var parameters = ConsultTransactionGroupWorkflowDefinition.GetParameters(groupUniqueId, transactionList, new WorkingWorkflowDataContract<SubWorkflowTypeDataContract>(new SubWorkflowTypeDataContract { SubWorkflowType = subWorkflowType, TransactionCategory = transactionCategory }), false, isPrintByGroup);

            // Only the type, a null second argument and the parameters are given; the remaining
            // arguments keep their defaults.
            StartConsultation(WorkflowType.ConsultTransactionGroup, null,
                parameters);
        }

        public override void InitializeCore()
        {
            AddCompletedRequest();
            AddWorkflowEventHandler();

            base.InitializeCore();
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
        }
    }
}
