using System;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Transaction.Argument;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Transaction
{
    /// <summary>
    /// Holds the event messages that transaction view models publish. Each one carries the
    /// identifier of its sender and one argument, and both are set once, by the constructor.
    /// </summary>
    public static class BaseTransactionViewModelEvent
    {
        /// <summary>
        /// TransactionLoadedEvent
        /// </summary>
        public class TransactionLoadedEvent : IArgumentValue<TransactionLoadedArgument>, IEventSource
        {
            /// <summary>
            ///   Gets or sets the event source identifier.
            /// </summary>
            /// <value>The event source identifier.</value>
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            /// <summary>
            /// Gets or sets the argument.
            /// </summary>
            public TransactionLoadedArgument Argument { get; protected set; }

            /// <summary>
            /// TransactionLoadedEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="argument"></param>
            public TransactionLoadedEvent(IEventSourceIdentifier source, TransactionLoadedArgument argument)
            {
                // The source is stored exactly as it is passed, with no null check, so a
                // subscriber that filters by sender has to allow for a null identifier.
                this.EventSourceIdentifier = source;
                // The argument is stored by reference, so any later change the publisher makes to
                // it can be seen by every subscriber.
                this.Argument = argument;
            }
        }

        /// <summary>
        /// ManageTransactionEvent
        /// </summary>
        public class ManageTransactionEvent : IArgumentValue<ManageTransactionArgument>, IEventSource
        {
            /// <summary>
            ///   Gets or sets the event source identifier.
            /// </summary>
            /// <value>The event source identifier.</value>
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            /// <summary>
            /// Gets or sets the argument.
            /// </summary>
            public ManageTransactionArgument Argument { get; protected set; }

            /// <summary>
            /// ManageTransactionEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="argument"></param>
            public ManageTransactionEvent(IEventSourceIdentifier source, ManageTransactionArgument argument)
            {
                // The source is stored as it is passed. The protected setter lets only a derived
                // event change it after construction.
                this.EventSourceIdentifier = source;
                // The argument is kept by reference and is not validated here, so a null value
                // reaches subscribers unchanged.
                this.Argument = argument;
            }
        }

        /// <summary>
        /// RefreshCanExecuteEvent
        /// </summary>
        public class RefreshCanExecuteEvent : IArgumentValue<Boolean>, IEventSource
        {
            /// <summary>
            /// This is the same identifier type as in the sibling events, written out with its full
            /// name even though the namespace is already imported.
            /// </summary>
            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            /// <summary>
            /// The event carries only a flag. Subscribers decide what true and false mean for their
            /// command state.
            /// </summary>
            public Boolean Argument { get; protected set; }

            /// <summary>
            /// Unlike the other events, this one takes a plain value rather than an argument
            /// object.
            /// </summary>
            public RefreshCanExecuteEvent(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, Boolean value)
            {
                this.EventSourceIdentifier = source;
                this.Argument = value;
            }
        }
    }
}
