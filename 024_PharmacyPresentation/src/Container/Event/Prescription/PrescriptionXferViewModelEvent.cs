/*
 * Defines the events raised by the prescription transfer view. Four of them report a changed value
 * passed to the constructor: refills as a string, prescribed and transferred quantities as
 * nullable decimals, and the stop date as a nullable DateTime, where null means no value.
 * GetWrittenDateEvent and NewTransferWasCreatedEvent take only a source and expose an Argument
 * with a public setter that any holder of the event can assign.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using System;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
    public class PrescriptionXferViewModelEvent
    {
        #region Public Constructors

        public PrescriptionXferViewModelEvent()
        {
        }

        public class PrescriptionPrescribedRefillsChangedEvent : IArgumentValue<string>, IEventSource
		{
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

			public string Argument { get; protected set; }

            /// <summary>
            /// Refills arrive as a string and are kept exactly as given, with no parsing or range
            /// check.
            /// </summary>
            public PrescriptionPrescribedRefillsChangedEvent(IEventSourceIdentifier source, string refillsPrescribed)
			{
                EventSourceIdentifier = source;
                Argument = refillsPrescribed;
			}
		}

        public class PrescriptionQuantityPrescribedChangedEvent : IArgumentValue<decimal?>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public decimal? Argument { get; protected set; }

            /// <summary>
            /// A null quantity is stored as null rather than being turned into zero.
            /// </summary>
            public PrescriptionQuantityPrescribedChangedEvent(IEventSourceIdentifier source, decimal? qtyPrescribed)
            {
                EventSourceIdentifier = source;
                Argument = qtyPrescribed;
            }
        }

        public class PrescriptionTransferredQtyChangedEvent : IArgumentValue<decimal?>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public decimal? Argument { get; protected set; }

            public PrescriptionTransferredQtyChangedEvent(IEventSourceIdentifier source, decimal? transferredQty)
            {
                EventSourceIdentifier = source;
                Argument = transferredQty;
            }
        }

        public class PrescriptionStopDateChangedEvent : IArgumentValue<DateTime?>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public DateTime? Argument { get; protected set; }

            public PrescriptionStopDateChangedEvent(IEventSourceIdentifier source, DateTime? stopDate)
            {
                EventSourceIdentifier = source;
                Argument = stopDate;
            }
        }

        public class GetWrittenDateEvent : IArgumentValue<DateTime>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public DateTime Argument { get; set; }
            /// <summary>
            /// Argument is not set here, so it reads default(DateTime), which is DateTime.MinValue,
            /// until someone assigns it.
            /// </summary>
            public GetWrittenDateEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;

            }
        }

        public class NewTransferWasCreatedEvent : IArgumentValue<bool>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public bool Argument { get; set; }

            /// <summary>
            /// Argument starts as false and stays false unless it is assigned through its public
            /// setter.
            /// </summary>
            public NewTransferWasCreatedEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }
        #endregion
    }
}
