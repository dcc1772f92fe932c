/*
 * Executes the command held by the assigned Behavior, but only when that command's CanExecute
 * returns true, and throws InvalidOperationException if Behavior was never set.
 */
using System;

namespace Infrastructure.WPF.AttachedCommands
{
    public class CommandExecutionStrategy : IExecutionStrategy
    {
        public CommandBehaviorBinding Behavior { get; set; }

        public void Execute(object parameter)
        {
            if (Behavior == null)
            {
                throw new InvalidOperationException("Behavior property cannot be null when executing a strategy");
            }

            // The parameter passed to Execute is not used; both CanExecute and Execute receive the
            // Behavior's stored CommandParameter instead.
            if (Behavior.Command.CanExecute(Behavior.CommandParameter))
            {
                Behavior.Command.Execute(Behavior.CommandParameter);
            }
        }
    }
}
