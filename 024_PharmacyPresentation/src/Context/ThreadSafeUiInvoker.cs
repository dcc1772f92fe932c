using System;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// Runs actions on the dispatcher of the thread that created the invoker.
    /// </summary>
    public class ThreadSafeUiInvoker : IUiInvoker
    {
        private readonly Dispatcher _dispatcher;

        public ThreadSafeUiInvoker()
        {
            // The dispatcher is captured at construction, so the invoker must be created on the UI
            // thread for later calls to reach that thread.
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        public void InvokeAction(Action action)
        {
            // Invoke is synchronous, so the caller blocks until the action has run on the
            // dispatcher thread, and exceptions from the action surface in the caller.
            _dispatcher.Invoke(action);
        }
    }
}
