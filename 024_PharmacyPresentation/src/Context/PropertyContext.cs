/*
 * Keeps a per-thread stack of contexts that batch property-change notifications for a view model.
 * The constructor pushes a context onto the calling thread's stack, and Add records each property
 * name once while the context is open. Dispose sends the recorded names to the view model
 * according to the event flags, then pops the context. GetSafeContext reuses the innermost open
 * context when there is one, so nested code joins the outer batch.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Context
{
    public class PropertyContext :  IDisposable
    {
        private bool _disposed;
        private readonly PropertyContext _instance;
        readonly PropertyContext _parent;
        readonly List<string> _properties;

        /// <summary>
        /// ThreadStatic gives each thread its own stack top, so nesting on one thread never sees
        /// contexts from another; _parent links each context to the one below it.
        /// </summary>
        [ThreadStatic]
        static PropertyContext _head;
        private readonly IContextViewModel _viewModel;
        private readonly ContextViewModelEvent _viewModelEvent;

        public PropertyContext(IContextViewModel viewModel, ContextViewModelEvent viewModelEvent = ContextViewModelEvent.All)
        {
            _instance = this;

            //protect the context stack from being interleaved
            Thread.BeginThreadAffinity();
            // Remember the previous head so Dispose can restore it when this context is popped.
            _parent = _head;
            _head = this;
            _properties = new List<string>();
            _viewModel = viewModel;
            _viewModelEvent = viewModelEvent;
        }

        public static PropertyContext Current
        {
            get { return _head == null ? null : _head._instance; }
        }

        /// <summary>
        /// Returns true only when it created a new context, which the caller then owns and must
        /// dispose; false hands back the enclosing Current.
        /// </summary>
        public static bool GetSafeContext(IContextViewModel contextViewModel, out PropertyContext propertyContext, ContextViewModelEvent viewModelEvent = ContextViewModelEvent.All)
        {
            if (Current != null)
            {
                propertyContext = Current;
                return false;
            }

            propertyContext = new PropertyContext(contextViewModel, viewModelEvent);
            return true;
        }

        public void Dispose()
        {
            // The flag makes a second Dispose a no-op, so the stack is popped and thread affinity
            // ended only once.
            if (!_disposed)
            {
                _disposed = true;
                
                foreach (string propertyName in _properties)
                {
                    // Each flag is tested on its own, so a value holding only Update skips
                    // HandleDirtyFlag.
                    if ((_viewModelEvent & ContextViewModelEvent.Update) == ContextViewModelEvent.Update)
                    {
                        _viewModel.UpdateProperty(propertyName);
                    }

                    if ((_viewModelEvent & ContextViewModelEvent.DirtyFlagUpdate) == ContextViewModelEvent.DirtyFlagUpdate)
                    {
                        _viewModel.HandleDirtyFlag(propertyName);
                    }
                }

                // The pop comes after the notifications, so this context is still Current while
                // the view model handles them.
                _head = _parent;
                Thread.EndThreadAffinity();
            }
        }

        public void Add(string propertyName)
        {
            // A name added twice to one context throws an ArgumentException instead of being
            // notified twice.
            if (_properties.Contains(propertyName))
            {
                throw new ArgumentException(string.Format("A property can be assigned only once in an execution path.  Please review the assignation logic of {0}", propertyName));
            }
            _properties.Add(propertyName);
        }
    }
}
