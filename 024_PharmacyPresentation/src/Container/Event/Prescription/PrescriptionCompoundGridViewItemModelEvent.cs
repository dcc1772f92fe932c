/*
 * Defines the events a compound grid item raises. SetCustomPriceCodeEvent, UpdateSummaryEvent and
 * ProductNameEnteredEvent carry only their source. Their object Argument is not assigned here and
 * stays null unless a subclass sets it through the protected setter. AddingNewProductEvent and
 * DataValidatedEvent instead take a typed argument object in the constructor and store it with the
 * source. The outer class has only an empty constructor and no state, and serves as a container
 * for the nested types.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
	public class PrescriptionCompoundGridViewItemModelEvent
	{	
		#region Public Constructors

		public PrescriptionCompoundGridViewItemModelEvent()
		{
		}

		#endregion

		#region Public Class
		public class SetCustomPriceCodeEvent : IArgumentValue<object>, IEventSource
		{
			public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

			public object Argument { get; protected set; }

			public SetCustomPriceCodeEvent(IEventSourceIdentifier source)
			{
				EventSourceIdentifier = source;
			}
		}

        public class UpdateSummaryEvent : IArgumentValue<object>, IEventSource
		{
			public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

			public object Argument { get; protected set; }

			public UpdateSummaryEvent(IEventSourceIdentifier source)
			{
				EventSourceIdentifier = source;
			}
		}

		public class ProductNameEnteredEvent : IArgumentValue<object>, IEventSource
		{
			public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

			public object Argument { get; protected set; }

			public ProductNameEnteredEvent(IEventSourceIdentifier source)
			{
				EventSourceIdentifier = source;
			}
		}

        /// <summary>
        /// The argument object is stored by reference as passed. No null check is made, so a null
        /// argument is kept as null.
        /// </summary>
        public class AddingNewProductEvent : IArgumentValue<PrescriptionCompoundAddingNewProductArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public PrescriptionCompoundAddingNewProductArgument Argument { get; protected set; }

            public AddingNewProductEvent(IEventSourceIdentifier source, PrescriptionCompoundAddingNewProductArgument prescriptionCompoundAddingNewProductArgument)
            {
                EventSourceIdentifier = source;
                Argument = prescriptionCompoundAddingNewProductArgument;
            }
        }

        public class DataValidatedEvent : IArgumentValue<PrescriptionCompundDataValidatedArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public PrescriptionCompundDataValidatedArgument Argument { get; protected set; }

            /// <summary>
            /// Like AddingNewProductEvent, the argument object is kept by reference, so changes
            /// made to it after the event is built are visible through Argument.
            /// </summary>
            public DataValidatedEvent(IEventSourceIdentifier source, PrescriptionCompundDataValidatedArgument prescriptionCompundDataValidatedArgument)
            {
                EventSourceIdentifier = source;
                Argument = prescriptionCompundDataValidatedArgument;
            }
        }
  
		#endregion
	}
}
