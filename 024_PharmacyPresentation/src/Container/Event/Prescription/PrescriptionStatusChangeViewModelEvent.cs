/*
 * Defines CloseDiscontinuationEvent, which carries its source and a CloseDiscontinuationArgument.
 * Both are set once in the constructor and can be changed afterwards only by a subclass through
 * the protected setters.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
	public class PrescriptionStatusChangeViewModelEvent
	{
		#region Public Constructors

		public PrescriptionStatusChangeViewModelEvent()
		{
		}

		#endregion

		#region Public Class

		public class CloseDiscontinuationEvent : IArgumentValue<CloseDiscontinuationArgument>, IEventSource
		{
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

			public CloseDiscontinuationArgument Argument { get; protected set; }

			/// <summary>
			/// No null check is made on either parameter.
			/// </summary>
			public CloseDiscontinuationEvent(IEventSourceIdentifier source,CloseDiscontinuationArgument arg)
			{
				EventSourceIdentifier = source;
				Argument = arg;
			}
		}
		#endregion
	}
}
