#region using

using System.Text;
using Infrastructure.Workflow.Client.Enum;

#endregion

namespace Infrastructure.Workflow.Client.Command
{
    /// <summary>
    /// Use to create command that will be use by the Notification Service.
    /// </summary>
    /// <remarks>Please refer to Notification Framework documentation on Command.</remarks>
    public sealed class SendWorkflowCommand
    {
        /// <summary>
        /// The placeholder takes either a custom command name or the enum's name.
        /// </summary>
        private const string BasicPath = "/Workflow/{0}";

        /// <summary>
        /// Uses the standard command type; ToString falls back to it only when no custom command
        /// was given.
        /// </summary>
        public SendWorkflowCommand(SendWorkflowCommandType commandType)
        {
            Command = commandType;
        }

        /// <summary>
        /// A null or empty command is ignored by ToString, which then uses the default Command
        /// value.
        /// </summary>
        public SendWorkflowCommand(string command)
        {
            PrivateCommand = command;
        }

        /// <summary>
        /// Gets or sets the private command
        /// </summary>
        private string PrivateCommand { get; set; }

        /// <summary>
        /// Command to use by this publisher
        /// </summary>
        public SendWorkflowCommandType Command { get; set; }

        /// <summary>
        /// used to return the createed command.
        /// </summary>
        /// <returns>Command as string.</returns>
        public override string ToString()
        {
            var command = new StringBuilder();
            if (!string.IsNullOrEmpty(PrivateCommand))
            {
                // A custom command wins over Command, e.g. "Start" gives "/Workflow/Start".
                command.AppendFormat(BasicPath, PrivateCommand);
            }
            else
            {
                command.AppendFormat(BasicPath, Command);
            }

            return command.ToString();
        }
    }

}
