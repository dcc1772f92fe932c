/*
 * Defines the typed event messages that TorsaTro view models raise. Each nested class implements
 * IEventSource and IArgumentValue<T>, and pairs the identifier of the raising source with a
 * payload. The constructor is the only place in this file where either value is assigned. Events
 * that take an argument receive it in the constructor. The two events without one leave Argument
 * at its type default. InputCommentViewModel, for example, passes itself as the source when it
 * raises CancelERarEvent.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.TorsaTro.Container.Event.Argument;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.TorsaTro.Container.Event
{
    public class TorsaTroViewModelEvent
    {
        /// <summary>
        /// Carries the ERAR detail response together with a flag telling whether the detail view is
        /// open.
        /// </summary>
        public class ShowERarDetailEvent : IArgumentValue<ShowERarDetailArgument>, IEventSource
        {
            #region Properties

            /// <summary>
            /// The protected setters mean that only the constructor or a subclass can change the
            /// source or the argument after the event is created. The same holds for every event
            /// class in this file.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public ShowERarDetailArgument Argument { get; protected set; }
            #endregion

            #region Constructors

            public ShowERarDetailEvent(IEventSourceIdentifier source, ShowERarDetailArgument argument)
            {
                EventSourceIdentifier = source;
                Argument = argument;
            }
            #endregion
        }
        /// <summary>
        /// Raised by InputCommentViewModel.SendResponse with the dialog's flag and trimmed comment,
        /// just before the dialog clears its text.
        /// </summary>
        public class CancelERarEvent : IArgumentValue<CancelERarArgument>, IEventSource
        {
            #region Properties

            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public CancelERarArgument Argument { get; protected set; }
            #endregion

            #region Constructors

            public CancelERarEvent(IEventSourceIdentifier source, CancelERarArgument argument)
            {
                EventSourceIdentifier = source;
                Argument = argument;
            }
            #endregion
        }
        /// <summary>
        /// Takes only a source, and Argument is not assigned here, so it keeps the int default of 0
        /// unless a subclass sets it.
        /// </summary>
        public class IsSelectedERarEvent : IArgumentValue<int>, IEventSource
        {
            #region Properties

            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public int Argument { get; protected set; }
            #endregion

            #region Constructors

            public IsSelectedERarEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
            #endregion
        }
        /// <summary>
        /// Like IsSelectedERarEvent, it takes no payload in its constructor, so Argument stays null
        /// unless a subclass sets it.
        /// </summary>
        public class RefreshERarEvent : IArgumentValue<object>, IEventSource
        {
            #region Properties

            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public object Argument { get; protected set; }
            #endregion

            #region Constructors

            public RefreshERarEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
            #endregion
        }
        /// <summary>
        /// Carries a TorsaTroResponseBase, the type that ErarDetailController returns from SendErar
        /// and CloseErar, including failures converted from service faults.
        /// </summary>
        public class RefreshResponseEvent : IArgumentValue<TorsaTroResponseBase>, IEventSource
        {
            #region Properties

            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public TorsaTroResponseBase Argument { get; protected set; }
            #endregion

            #region Constructors

            public RefreshResponseEvent(IEventSourceIdentifier source, TorsaTroResponseBase argument)
            {
                EventSourceIdentifier = source;
                Argument = argument;
            }
            #endregion
        }
        /// <summary>
        /// Carries the parameters for printing an electronic refill authorization.
        /// </summary>
        public class PrintERarDetailEvent : IArgumentValue<DataContract.Printing.PrintingRefillElectronicAuthorizationParamDataContract>, IEventSource
        {
            #region Properties

            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public DataContract.Printing.PrintingRefillElectronicAuthorizationParamDataContract Argument { get; protected set; }
            #endregion

            #region Constructors

            public PrintERarDetailEvent(IEventSourceIdentifier source, DataContract.Printing.PrintingRefillElectronicAuthorizationParamDataContract argument)
            {
                EventSourceIdentifier = source;
                Argument = argument;
            }
            #endregion
        }
    }
}
