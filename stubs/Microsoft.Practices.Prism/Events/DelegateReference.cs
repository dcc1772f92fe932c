// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events): strong or weak references to delegates, written from the callers.
using System;
using System.Reflection;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// A reference to a delegate.
    /// </summary>
    public interface IDelegateReference
    {
        /// <summary>
        /// The delegate, or null when it was weakly held and its target has been collected.
        /// </summary>
        Delegate Target { get; }
    }

    /// <summary>
    /// Holds a delegate strongly, or only weakly so that the subscriber can be garbage collected.
    /// </summary>
    public class DelegateReference : IDelegateReference
    {
        #region Fields

        private readonly Delegate _delegate;
        private readonly WeakReference _weakReference;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        #endregion

        public DelegateReference(Delegate @delegate, bool keepReferenceAlive)
        {
            if (@delegate == null)
                throw new ArgumentNullException(nameof(@delegate));

            if (keepReferenceAlive)
            {
                _delegate = @delegate;
            }
            else
            {
                _weakReference = new WeakReference(@delegate.Target);
                _method = @delegate.Method;
                _delegateType = @delegate.GetType();
            }
        }

        public Delegate Target
        {
            get { return _delegate ?? TryGetDelegate(); }
        }

        private Delegate TryGetDelegate()
        {
            if (_method.IsStatic)
                return Delegate.CreateDelegate(_delegateType, null, _method);

            var target = _weakReference.Target;
            return target != null ? Delegate.CreateDelegate(_delegateType, target, _method) : null;
        }
    }
}
