/*
 * Defines one event, CloseViewEvent, for the dispenses editor. It carries only its source; its
 * object Argument is not set here, so it reads null.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
	public class PrescriptionDispensesEditorViewModelEvent
	{	
		#region Public Constructors

		public PrescriptionDispensesEditorViewModelEvent()
		{
		}

		#endregion

		#region Public Class

		public class CloseViewEvent : IArgumentValue<object>, IEventSource
		{
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

			public object Argument { get; protected set; }

			public CloseViewEvent(IEventSourceIdentifier source)
			{
				EventSourceIdentifier = source;
			}
		}
		#endregion
	}
}
