#region Using directives

using System.Collections.Generic;
using Infrastructure.Workflow.Client.Interface;

#endregion

namespace Infrastructure.Workflow.Client.Interface.Workflow
{
    /// <summary>
    /// Template of the parameter to get active requests
    /// </summary>
    public class WorkflowActiveRequestParams
    {
        /// <summary>
        /// The list is kept as given, so later changes by the caller show through Requests.
        /// </summary>
        public WorkflowActiveRequestParams(IWorkflowDataContext workflowDataContext, List<string> requests)
        {
            WorkflowDataContext = workflowDataContext;
            Requests = requests;
        }

        /// <summary>
        /// Gets WorkflowDataContext
        /// </summary>
        public IWorkflowDataContext WorkflowDataContext { get; private set; }

        /// <summary>
        /// Gets Requests
        /// </summary>
        public List<string> Requests { get; private set; }
    }
}
