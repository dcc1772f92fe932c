using System;
using System.Windows.Input;

namespace Infrastructure.WPF.AttachedCommands
{

    public class SimpleCommand : ICommand
    {
        /// <summary>
        /// The predicate to determine if the command can execute
        /// </summary>
        public Predicate<object> CanExecuteDelegate { get; set; }

        /// <summary>
        /// The delegate to execute when Execute is called on the command
        /// </summary>
        public Action<object> ExecuteDelegate { get; set; }

        /// <summary>
        /// A command with no CanExecuteDelegate is always enabled.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return CanExecuteDelegate == null || CanExecuteDelegate(parameter);
        }

        /// <summary>
        /// WPF requeries CanExecute through CommandManager, which holds these handlers weakly, so
        /// subscribers must keep their own reference.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }
        
        /// <summary>
        /// Does nothing when ExecuteDelegate is unset.
        /// </summary>
        public void Execute(object parameter)
        {
            if (ExecuteDelegate != null)
                ExecuteDelegate(parameter);
        }
    }
}
