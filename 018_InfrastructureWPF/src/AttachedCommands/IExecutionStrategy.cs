/*
 * Contract for running a bound behavior: assign Behavior, then call Execute with a parameter.
 */
namespace Infrastructure.WPF.AttachedCommands
{
    public interface IExecutionStrategy
    {
        CommandBehaviorBinding Behavior { get; set; }

        void Execute(object parameter);
    }
}
