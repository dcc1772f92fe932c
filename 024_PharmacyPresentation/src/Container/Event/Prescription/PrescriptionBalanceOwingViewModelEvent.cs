/*
 * Payloads raised by the balance owing view's view model: closing the view with a result argument,
 * cancelling with no payload, and a request carrying an argument used to get an image. Every
 * setter is protected, so each payload stays fixed once built unless a subclass changes it.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class PrescriptionBalanceOwingViewModelEvent
    {
        #region Events publish from BalanceOwingView's ViewModel
        // close balance owing view event
        public class CloseViewEvent : IArgumentValue<BalanceOwingCloseViewArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public BalanceOwingCloseViewArgument Argument { get; protected set; }

            /// <summary>
            /// The close argument is stored as given, with no null check.
            /// </summary>
            public CloseViewEvent(IEventSourceIdentifier source, BalanceOwingCloseViewArgument arg)
            {
                EventSourceIdentifier = source;
                this.Argument = arg;
            }
        }

        // cancel balance owing view event
        public class CancelEvent : IArgumentValue<object>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public object Argument { get; protected set; }

            /// <summary>
            /// Cancel carries no data; Argument is left null, so only the event type and the source
            /// reach handlers.
            /// </summary>
            public CancelEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }

        // Inject method to get image
        public class GetImageEvent : IArgumentValue<BalanceOwingGetImageArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public BalanceOwingGetImageArgument Argument { get; protected set; }

            /// <summary>
            /// The argument object is passed straight through. What it holds for fetching the image
            /// is defined by BalanceOwingGetImageArgument, not here.
            /// </summary>
            public GetImageEvent(IEventSourceIdentifier source, BalanceOwingGetImageArgument getImageArgument)
            {
                EventSourceIdentifier = source;
                this.Argument = getImageArgument;
            }
        }
        #endregion
    }
}
