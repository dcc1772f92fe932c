/*
 * Extends the receive path with a workflow command. It replaces the base template so that the
 * command's enum name follows the literal text Workflow. A non-empty request name is added as one
 * more segment through ExtendedPath.
 */
using System.Text;

namespace Infrastructure.Common.Notification
{
    public class ReceiveWorkflowCommand : ReceiveCommand
    {
        protected override string BasicPath => "/{0}/Workflow{1}";

        public ReceiveWorkflowCommand()
        {                
        }

        public ReceiveWorkflowCommand(ReceiveWorkflowCommandType commandType, int tenantId)
            : base(tenantId)
        {
            Command = commandType;
        }

        public ReceiveWorkflowCommandType Command { get; set; }

        protected virtual string ExtendedPath => "/{0}";

        public override string ToString()
        {
            // For tenant 3, a command named Start and request Job, the result is
            // /3/WorkflowStart/Job. Without a request name it stops at /3/WorkflowStart.
            var builder = new StringBuilder(string.Format(BasicPath, TenantId, Command));
            if (string.IsNullOrEmpty(RequestName) == false)
            {
                builder.AppendFormat(ExtendedPath, RequestName);
            }
            return builder.ToString();
        }
    }

}
