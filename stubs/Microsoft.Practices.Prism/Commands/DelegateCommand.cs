// Stand-in for Prism 4 (Microsoft.Practices.Prism.Commands): DelegateCommand and DelegateCommand<T>, written from the callers.
using System;
using System.Reflection;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// A command without parameter over an execute delegate and an optional can-execute delegate.
    /// </summary>
    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod)
            : this(executeMethod, () => true)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(o => executeMethod(), o => canExecuteMethod())
        {
            if (executeMethod == null || canExecuteMethod == null)
                throw new ArgumentNullException(nameof(executeMethod), "Neither the execute nor the can-execute delegate can be null.");
        }

        public void Execute()
        {
            Execute(null);
        }

        public bool CanExecute()
        {
            return CanExecute(null);
        }
    }

    /// <summary>
    /// A command with a parameter of type T (a reference type or a nullable).
    /// </summary>
    public class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, o => true)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(o => executeMethod((T)o), o => canExecuteMethod((T)o))
        {
            if (executeMethod == null || canExecuteMethod == null)
                throw new ArgumentNullException(nameof(executeMethod), "Neither the execute nor the can-execute delegate can be null.");

            // A value type parameter could not receive the null that a command binding passes.
            var genericTypeInfo = typeof(T);
            if (genericTypeInfo.IsValueType && (!genericTypeInfo.IsGenericType || typeof(Nullable<>) != genericTypeInfo.GetGenericTypeDefinition()))
                throw new InvalidCastException("T for DelegateCommand<T> is not an object nor Nullable.");
        }

        public bool CanExecute(T parameter)
        {
            return base.CanExecute(parameter);
        }

        public void Execute(T parameter)
        {
            base.Execute(parameter);
        }
    }
}
