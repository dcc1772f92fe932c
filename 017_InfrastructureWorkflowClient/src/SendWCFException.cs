/*
 * Wraps an exception thrown while sending a workflow command, with a message naming the command,
 * the workflow type and the instance id.
 */
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Interface;
using System;

namespace Infrastructure.Workflow.Client
{
    public class SendWCFException : Exception
    {
        /// <summary>
        /// A null command or context gives empty text in those slots instead of throwing; the
        /// caught exception becomes InnerException.
        /// </summary>
        public SendWCFException(SendWorkflowCommand command, IWorkflowDataContext workflowDataContext, Exception exception) : base(string.Format("command : {0}, workflow type : {1} {2}", command == null ? string.Empty : command.ToString(), workflowDataContext == null ? string.Empty : workflowDataContext.WorkflowType.ToString(), workflowDataContext == null ? string.Empty : workflowDataContext.InstanceId.ToString()), exception)
        {
        }
    }
}
