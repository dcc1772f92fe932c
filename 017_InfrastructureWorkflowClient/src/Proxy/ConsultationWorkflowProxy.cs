/*
 * Gives master-entity workflow proxies a protected way to start a consultation workflow. It passes
 * every argument unchanged to CreateWorkflowAsync from WorkflowMasterEntityProxyBase and returns
 * the data context that call yields.
 */
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using System;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client.Proxy 
{
    public abstract class ConsultationWorkflowProxy : WorkflowMasterEntityProxyBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsultationWorkflowProxy"/> class.
        /// </summary>
        protected ConsultationWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        { }

        /// <summary>
        /// All optional arguments default to null, so a caller can pass only the workflow type and
        /// the master identifier. What a null callback, parameter list or instance id means is left
        /// to CreateWorkflowAsync.
        /// </summary>
        protected IWorkflowDataContext StartConsultation(WorkflowType workflowType, WorkflowMasterIdentifier masterWorkflowIdentifier, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null, Action<IWorkflowDataContext> callback = null, Guid? instanceId = null, Action<Exception, IWorkflowDataContext> exceptionCallback = null)
        {
            return CreateWorkflowAsync(workflowType, masterWorkflowIdentifier, parameters, locals, callback, instanceId, exceptionCallback);
        }
    }
}
