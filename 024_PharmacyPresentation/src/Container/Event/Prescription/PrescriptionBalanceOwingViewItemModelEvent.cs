/*
 * Payloads raised by the items of the balance owing view. Two carry only their source and leave
 * Argument null. The third starts with a null unit string, and its public setter lets another
 * party fill that string in.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class PrescriptionBalanceOwingViewItemModelEvent
    {
        #region Events publish from BalanceOwingView new item's items
        // update balance owing summary
        public class UpdateSummaryEvent : IArgumentValue<object>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public object Argument { get; protected set; }

            public UpdateSummaryEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }

        // data is validated, enable save button
        public class DataValidatedEvent : IArgumentValue<object>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public object Argument { get; protected set; }

            /// <summary>
            /// Only the source is set here; Argument stays null, so the type of the event is the
            /// whole message.
            /// </summary>
            public DataValidatedEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }

        // get unit from converter who use item's view model
        public class GetPackUnitEvent : IArgumentValue<string>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            /// <summary>
            /// Unlike the protected source setter, this setter is public. Whatever unit string is
            /// written into this object is visible to every holder of the same object, including
            /// the publisher.
            /// </summary>
            public string Argument { get; set; }

            /// <summary>
            /// Argument starts null and stays null unless something assigns it.
            /// </summary>
            public GetPackUnitEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }
        #endregion
    }

}
