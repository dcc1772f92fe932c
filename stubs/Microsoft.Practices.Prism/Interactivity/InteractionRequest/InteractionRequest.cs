// Stand-in for Prism 4 (Microsoft.Practices.Prism.Interactivity.InteractionRequest): interaction requests, written from the callers.
using System;

namespace Microsoft.Practices.Prism.Interactivity.InteractionRequest
{
    /// <summary>
    /// A notification shown to the user: a title and a content.
    /// </summary>
    public class Notification
    {
        public string Title { get; set; }

        public object Content { get; set; }
    }

    /// <summary>
    /// A notification that the user confirms or not.
    /// </summary>
    public class Confirmation : Notification
    {
        public bool Confirmed { get; set; }
    }

    /// <summary>
    /// The arguments of a raised interaction: its context and the callback to run when it is over.
    /// </summary>
    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(Notification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        public Notification Context { get; private set; }

        public Action Callback { get; private set; }
    }

    /// <summary>
    /// A request for an interaction with the user, raised by a view model and handled by its view.
    /// </summary>
    public interface IInteractionRequest
    {
        event EventHandler<InteractionRequestedEventArgs> Raised;
    }

    /// <summary>
    /// Raises an interaction with a context of type T; the callback gets the context back when the view is done.
    /// </summary>
    public class InteractionRequest<T> : IInteractionRequest where T : Notification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context, Action<T> callback)
        {
            Raised?.Invoke(this, new InteractionRequestedEventArgs(context, () => callback(context)));
        }
    }
}
