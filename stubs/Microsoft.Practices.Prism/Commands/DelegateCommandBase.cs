// Stand-in for Prism 4 (Microsoft.Practices.Prism.Commands): the base of the delegate commands, written from the callers.
using System;
using System.Threading;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// An ICommand whose Execute and CanExecute call delegates.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand, IActiveAware
    {
        #region Fields

        private readonly Action<object> _executeMethod;
        private readonly Func<object, bool> _canExecuteMethod;
        private readonly SynchronizationContext _synchronizationContext;
        private bool _isActive;

        #endregion

        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            if (executeMethod == null || canExecuteMethod == null)
                throw new ArgumentNullException(nameof(executeMethod), "Neither the execute nor the can-execute delegate can be null.");

            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
            _synchronizationContext = SynchronizationContext.Current;
        }

        #region ICommand

        public event EventHandler CanExecuteChanged;

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(parameter);
        }

        void ICommand.Execute(object parameter)
        {
            Execute(parameter);
        }

        protected bool CanExecute(object parameter)
        {
            return _canExecuteMethod(parameter);
        }

        protected void Execute(object parameter)
        {
            _executeMethod(parameter);
        }

        #endregion

        /// <summary>
        /// Raises CanExecuteChanged, on the thread that created the command when it had a synchronization context.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        protected virtual void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler == null)
                return;

            if (_synchronizationContext != null && _synchronizationContext != SynchronizationContext.Current)
                _synchronizationContext.Post(state => handler(this, EventArgs.Empty), null);
            else
                handler(this, EventArgs.Empty);
        }

        #region IActiveAware

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive == value)
                    return;
                _isActive = value;
                OnIsActiveChanged();
            }
        }

        public virtual event EventHandler IsActiveChanged;

        protected virtual void OnIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
