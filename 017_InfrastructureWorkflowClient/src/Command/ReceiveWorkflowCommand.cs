/*
 * Builds a text form of a workflow command from the base class's BasicPath and ExtendedPath
 * formats, appending the context's instance id and the request name when present.
 */
using System.Text;
using Infrastructure.Common.Notification;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client.Command
{
	public sealed class ReceiveWorkflowCommand : Common.Notification.ReceiveWorkflowCommand
	{
		public ReceiveWorkflowCommand()
		{
		}

		public ReceiveWorkflowCommand(ReceiveWorkflowCommandType commandType, int tenantId)
			: base(commandType, tenantId)
		{
		}

		public string ToString(IWorkflowDataContext context)
		{
			StringBuilder b = new StringBuilder(string.Format(BasicPath, TenantId, Command));
			if (context != null)
			{
				b.AppendFormat(ExtendedPath, context.InstanceId);
			}
			// Runs after the instance-id step, so when both are present the request name comes
			// last.
			if (!string.IsNullOrEmpty(RequestName))
			{
				b.AppendFormat(ExtendedPath, RequestName);
			}

			return b.ToString();
		}
	}
}
