/*
 * Exception for an ownership conflict on a workflow, with ErrorCode always WorkflowOwner. Its
 * message starts with the caller's text, then adds lines naming the workflow, its active user and
 * its owner. An optional master workflow adds its own lines, including its active user and
 * observers. The message ends with the user who tried to gain access.
 */
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Interfaces;
using System;
using System.Text;

namespace Infrastructure.Workflow.Exceptions
{
    public class WorkflowOwnerException : Exception, IDiagnosticExceptionInfo
    {
        public WorkflowOwnerException(IWorkflow workflow, string userName, string message, IMasterWorkflow masterWorkflow = null)
            : base(GetMessage(workflow, userName, message, masterWorkflow))
        { }

        public ErrorCode ErrorCode { get { return ErrorCode.WorkflowOwner; } }

        /// <summary>
        /// Each detail is preceded by AppendLine because AppendFormat ends no line; after the
        /// message's own line break, the extra AppendLine opening the workflow block leaves a blank
        /// line. With a null workflow the result is only the message and the final user line, and
        /// master details are skipped even when a master is given.
        /// </summary>
        private static string GetMessage(IWorkflow workflow, string userName, string message, IMasterWorkflow masterWorkflow)
        {
            var builder = new StringBuilder();
            builder.AppendLine(message);
            if (workflow != null)
            {
                builder.AppendLine();
                builder.AppendFormat("Workflow type: {0}", workflow.WorkflowType);
                builder.AppendLine();
                builder.AppendFormat("Workflow instance id: {0}", workflow.InstanceId);
                // The active user and owner lines appear only when those values are set, so the
                // number of lines varies from one message to the next.
                if (workflow.ActiveUserContext != null)
                {
                    builder.AppendLine();
                    builder.AppendFormat("Workflow active user context: {0}", workflow.ActiveUserContext.UserName);
                }
                if (workflow.Owner != null)
                {
                    builder.AppendLine();
                    builder.AppendFormat("Workflow owner: {0}", workflow.Owner.Username);
                }
                if (masterWorkflow != null)
                {
                    // The cast yields null when the master does not implement IObservableWorkflow,
                    // and then no observer lines are written; otherwise one line is written per
                    // observer.
                    var observableMasterWorkflow = masterWorkflow as IObservableWorkflow;
                    builder.AppendLine();
                    builder.AppendFormat("Master workflow type: {0}", masterWorkflow.WorkflowType);
                    builder.AppendLine();
                    builder.AppendFormat("Master workflow instance id: {0}", masterWorkflow.InstanceId);
                    if (masterWorkflow.ActiveUserContext != null)
                    {
                        builder.AppendLine();
                        builder.AppendFormat("Master workflow active user context: {0}", masterWorkflow.ActiveUserContext.UserName);
                    }
                    if (observableMasterWorkflow != null)
                    {
                        foreach (var observer in observableMasterWorkflow.GetObservers())
                        {
                            builder.AppendLine();
                            builder.AppendFormat("Master workflow observer: {0}", observer.Username);
                        }
                    }
                }
            }
            builder.AppendLine();
            builder.AppendFormat("User trying to access or take ownership: {0}", userName);
            return builder.ToString();
        }
    }
}
