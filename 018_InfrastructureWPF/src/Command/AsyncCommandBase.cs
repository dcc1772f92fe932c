using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Infrastructure.WPF.Command
{
    /// <summary>
    /// Command that runs its execute delegate on a worker task, so the screen stays responsive.
    /// It cannot run again while a run is under way, and a failure goes to OnExecutionException
    /// instead of being lost on the worker thread.
    /// </summary>
    public abstract class AsyncCommandBase : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;
        private bool _isExecuting;

        protected AsyncCommandBase(Action<object> execute)
            : this(execute, null)
        {
        }

        protected AsyncCommandBase(Action<object> execute, Func<object, bool> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));

            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return !_isExecuting && (_canExecute == null || _canExecute(parameter));
        }

        public async void Execute(object parameter)
        {
            if (!CanExecute(parameter))
                return;

            _isExecuting = true;
            CommandManager.InvalidateRequerySuggested();
            try
            {
                await Task.Run(() => _execute(parameter));
            }
            catch (Exception ex)
            {
                OnExecutionException(ex);
            }
            finally
            {
                _isExecuting = false;
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Called on the calling thread with the exception the execute delegate threw.
        /// </summary>
        protected abstract void OnExecutionException(Exception ex);
    }
}
