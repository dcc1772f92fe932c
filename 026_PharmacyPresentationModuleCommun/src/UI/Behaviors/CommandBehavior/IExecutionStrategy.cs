using Infrastructure.WPF.AttachedCommands;
namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors.CommandBehavior
{
    /// <summary>
    /// Defines a strategy for executing a command behavior.
    /// </summary>
    public interface IExecutionStrategy
    {
        /// <summary>
        /// Gets or sets the command behavior to execute.
        /// </summary>
        CommandBehaviorBinding Behavior { get; set; }

        /// <summary>
        /// Executes the command behavior.
        /// </summary>
        void Execute(object parameter);
    }
}
