/*
 * Defines EmptySearchStringEvent, which carries only its source. The constructor sets Argument to
 * null explicitly, and the private setter keeps it that way.
 */
using Pharmacy.Presentation.ViewModelService.Event;

using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
	public class SpecialConsiderationSearchViewModelEvent
	{
		#region Public Constructors

		public SpecialConsiderationSearchViewModelEvent()
		{
		}

		#endregion

		#region Public Class
		public class EmptySearchStringEvent : IArgumentValue<object>, IEventSource
		{
			/// <summary>
			/// The source has a protected setter while Argument's is private, so a subclass can
			/// change the source but not the argument.
			/// </summary>
			public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
			public object Argument { get; private set; }
			public EmptySearchStringEvent(IEventSourceIdentifier source)
			{
				EventSourceIdentifier = source;
				Argument = null;
			}
		}


		#endregion
	}
}
