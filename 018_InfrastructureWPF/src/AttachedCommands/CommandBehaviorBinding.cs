using System;
using System.Windows.Input;

namespace Infrastructure.WPF.AttachedCommands
{
    /// <summary>
    /// What an execution strategy runs: a command with its parameter, or an action.
    /// </summary>
    public class CommandBehaviorBinding
    {
        /// <summary>
        /// Run by CommandExecutionStrategy with CommandParameter.
        /// </summary>
        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        /// <summary>
        /// Run by ActionExecutionStrategy with the event's own parameter.
        /// </summary>
        public Action<object> Action { get; set; }
    }
}
