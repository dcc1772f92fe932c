// Stand-in for Prism 4 (Microsoft.Practices.Prism.Commands): CompositeCommand, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// A command that runs all its registered commands; it can execute when every one of them can.
    /// With monitorCommandActivity, only the active (IActiveAware) commands take part.
    /// </summary>
    public class CompositeCommand : ICommand
    {
        #region Fields

        private readonly List<ICommand> _registeredCommands = new List<ICommand>();
        private readonly bool _monitorCommandActivity;

        #endregion

        public CompositeCommand()
        {
        }

        public CompositeCommand(bool monitorCommandActivity)
        {
            _monitorCommandActivity = monitorCommandActivity;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The registered commands, as a copy.
        /// </summary>
        public IList<ICommand> RegisteredCommands
        {
            get
            {
                lock (_registeredCommands)
                {
                    return _registeredCommands.ToList().AsReadOnly();
                }
            }
        }

        public virtual void RegisterCommand(ICommand command)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            if (command == this)
                throw new ArgumentException("Cannot register a CompositeCommand in itself.");

            lock (_registeredCommands)
            {
                if (_registeredCommands.Contains(command))
                    throw new InvalidOperationException("Cannot register the same command twice in the same CompositeCommand.");
                _registeredCommands.Add(command);
            }

            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();

            if (_monitorCommandActivity && command is IActiveAware activeAwareCommand)
                activeAwareCommand.IsActiveChanged += Command_IsActiveChanged;
        }

        public virtual void UnregisterCommand(ICommand command)
        {
            bool removed;
            lock (_registeredCommands)
            {
                removed = _registeredCommands.Remove(command);
            }

            if (!removed)
                return;

            command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();

            if (_monitorCommandActivity && command is IActiveAware activeAwareCommand)
                activeAwareCommand.IsActiveChanged -= Command_IsActiveChanged;
        }

        public virtual bool CanExecute(object parameter)
        {
            bool hasEnabledCommandsThatShouldBeExecuted = false;

            ICommand[] commandList;
            lock (_registeredCommands)
            {
                commandList = _registeredCommands.ToArray();
            }

            foreach (var command in commandList)
            {
                if (ShouldExecute(command))
                {
                    if (!command.CanExecute(parameter))
                        return false;
                    hasEnabledCommandsThatShouldBeExecuted = true;
                }
            }

            return hasEnabledCommandsThatShouldBeExecuted;
        }

        public virtual void Execute(object parameter)
        {
            Queue<ICommand> commands;
            lock (_registeredCommands)
            {
                commands = new Queue<ICommand>(_registeredCommands.Where(ShouldExecute).ToList());
            }

            while (commands.Count > 0)
            {
                commands.Dequeue().Execute(parameter);
            }
        }

        /// <summary>
        /// With activity monitoring on, only active commands execute.
        /// </summary>
        protected virtual bool ShouldExecute(ICommand command)
        {
            if (_monitorCommandActivity && command is IActiveAware activeAwareCommand)
                return activeAwareCommand.IsActive;
            return true;
        }

        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }

        private void Command_IsActiveChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }
    }
}
