/*
 * Opens a read-only consultation of a patient group and keeps the group's data and key on the
 * workflow data context. ConsultPatientGroup packs the group into two lists and passes both to
 * StartConsultation, keyed by the group id. The parameters hold the group id and a display label.
 * The single local, named ConsultGroup, holds the whole group wrapped in a
 * WorkingWorkflowDataContract. BuildLocalContext looks up those same names: it stores ConsultGroup
 * as request data and re-keys the context with GroupUniqueId. InitializeCore registers the group
 * list request, completion and workflow event handling before the base setup.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Group;
using Pharmacy.DataContract.Group;

#endregion

namespace Infrastructure.Workflow.Client.Proxy.Group
{
    /// <summary>
    /// IConsultPatientGroupWorkflowProxy Definition
    /// </summary>
    public class ConsultPatientGroupWorkflowProxy : ConsultationWorkflowProxy, IConsultPatientGroupWorkflowProxy
    {
        public ConsultPatientGroupWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
        }

        #region Abstract Methods

        /// <summary>
        /// This method return specified workflow type and view state
        /// </summary>
        /// <param name="workflowType"></param>
        /// <param name="viewState"></param>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.ConsultPatientGroup;
            viewState = ViewState.Read;
        }

        /// <summary>
        /// Build the workflow local context.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context object. </param>
        protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
        {
            if (locals != null)
            {
                // Only the first local named ConsultGroup is used. If there is none, nothing is
                // added.
                var consult = locals.FirstOrDefault(l => l.Name == "ConsultGroup");
                if (consult != null)
                {
                    workflowDataContext.TryAddRequestData("ConsultGroup", consult.Value);
                }
            }

            // Locals are handled before this check, so a null parameter list still lets
            // ConsultGroup be stored.
            if (parameters == null) return;

            var groupInstitutionalParameter = parameters.FirstOrDefault(p => p.Name == "GroupUniqueId");
            if (groupInstitutionalParameter != null)
            {
                // The unboxing cast needs the value to be a boxed Guid, or it throws
                // InvalidCastException. The context's current AdditionnalKeys are passed back as
                // they are.
                workflowDataContext.RefreshKey((Guid)groupInstitutionalParameter.Value, workflowDataContext.AdditionnalKeys);
            }
        }

        #endregion

        public void ConsultPatientGroup(GroupDataContract group)
        {
            // A null group throws here. GroupInfo joins number and name: number 12 and name
            // Central give "12 - Central", and a null part becomes an empty string.
            var parameters = new List<WorkflowParameter>
            {new WorkflowParameter{Name = "GroupUniqueId",Value = group.UniqueId}, 
             new WorkflowParameter{Name = "GroupInfo",Value = string.Concat(group.Number," - ",group.Name)}};

            var locals = new List<WorkflowParameter>
            {new WorkflowParameter
                {
                    Name = "ConsultGroup",
                    Value = new WorkingWorkflowDataContract<GroupDataContract>(group)
                }
            };

            // The names GroupUniqueId and ConsultGroup are the ones BuildLocalContext looks up.
            // The group id is also passed as the last argument.
            StartConsultation(WorkflowType.ConsultPatientGroup, null,
                parameters, locals, null, group.UniqueId);
        }

        public override void InitializeCore()
        {
            AddRequest("Group.PatientGroupList");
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
