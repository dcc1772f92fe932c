/*
 * An execution strategy that passes the command parameter to the bound behavior's Action.
 */
using System;
using Infrastructure.WPF.AttachedCommands;

namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors.CommandBehavior
{
    public  class ActionExecutionStrategy : IExecutionStrategy
    {
        public CommandBehaviorBinding Behavior { get; set; }
        public void Execute(object parameter)
        {
            // Behavior must be set before Execute is called.
            Behavior.Action.Invoke(parameter);
        }
    }
}
