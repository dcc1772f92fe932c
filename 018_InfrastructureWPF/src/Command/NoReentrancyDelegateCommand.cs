using System;
using Microsoft.Practices.Prism.Commands;

namespace Infrastructure.WPF.Command
{
    /// <summary>
    /// DelegateCommand that ignores a new execution while one is still running (a double click,
    /// or the command raised again from inside its own execution).
    /// </summary>
    public class NoReentrancyDelegateCommand : DelegateCommandBase
    {
        public NoReentrancyDelegateCommand(Action executeMethod)
            : this(executeMethod, () => true)
        {
        }

        public NoReentrancyDelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : this(new ExecutionGuard(), executeMethod, canExecuteMethod)
        {
        }

        private NoReentrancyDelegateCommand(ExecutionGuard guard, Action executeMethod, Func<bool> canExecuteMethod)
            : base(o => guard.Run(executeMethod), o => !guard.IsRunning && canExecuteMethod())
        {
        }

        /// <summary>
        /// Holds the running flag, so the delegates given to the base constructor can share it.
        /// </summary>
        private class ExecutionGuard
        {
            public bool IsRunning { get; private set; }

            public void Run(Action executeMethod)
            {
                if (IsRunning)
                    return;

                IsRunning = true;
                try
                {
                    executeMethod();
                }
                finally
                {
                    IsRunning = false;
                }
            }
        }
    }
}
