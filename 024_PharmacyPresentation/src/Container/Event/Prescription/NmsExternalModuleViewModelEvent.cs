/*
 * Holds two events for the NMS module. GetNmsDuAlertsEvent carries only its source, while
 * IsNmsTransmittedChangedEvent also carries a bool.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class NmsExternalModuleViewModelEvent
    {
		#region Public Constructors

		public NmsExternalModuleViewModelEvent()
        {
        }

		#endregion

		#region Public Class

        /// <summary>
        /// Implements only IEventSource, so it has no Argument at all.
        /// </summary>
        public class GetNmsDuAlertsEvent : IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public GetNmsDuAlertsEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }

        
		public class IsNmsTransmittedChangedEvent : IArgumentValue<bool>, IEventSource
		{
			public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
			public IsNmsTransmittedChangedEvent(IEventSourceIdentifier source,bool arg)
			{
				EventSourceIdentifier = source;
				Argument = arg;
			}
			/// <summary>
			/// Unlike the source identifier, this setter is public, so any holder of the event can
			/// change the flag after construction.
			/// </summary>
			public bool Argument { get; set; }
		}
		#endregion
	}
}
