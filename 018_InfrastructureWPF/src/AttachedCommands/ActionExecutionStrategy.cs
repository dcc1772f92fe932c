/*
 * Executes by handing the given parameter straight to the Action held on the assigned Behavior, so
 * Behavior must be set before Execute is called.
 */
using System;

namespace Infrastructure.WPF.AttachedCommands
{
    public class ActionExecutionStrategy : IExecutionStrategy
    {
        public CommandBehaviorBinding Behavior { get; set; }

        public void Execute(object parameter)
        {
            Behavior.Action.Invoke(parameter);
        }
    }
}
