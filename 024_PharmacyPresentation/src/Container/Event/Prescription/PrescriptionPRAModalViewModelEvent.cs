/*
 * Outcome payloads of the PRA modal: a save that carries a decimal value, and a cancel that
 * carries nothing but its source.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class PrescriptionPRAModalViewModelEvent
    {
        public class SaveEvent : IArgumentValue<decimal>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public decimal Argument { get; protected set; }

            /// <summary>
            /// The decimal is stored exactly, with no rounding or range check, so zero and negative
            /// values pass through unchanged.
            /// </summary>
            public SaveEvent(IEventSourceIdentifier source, decimal argument)
            {
                EventSourceIdentifier = source;
                this.Argument = argument;
            }
        }

        public class CancelEvent : IArgumentValue<object>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public object Argument { get; protected set; }

            /// <summary>
            /// Argument is left null, so the type alone signals the cancel.
            /// </summary>
            public CancelEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }
    }
}
