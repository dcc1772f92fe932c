/*
 * Declares a GetNmsDuAlertsEvent that carries only its source. It shares its name with the class
 * in NmsExternalModuleViewModelEvent but, being nested in a different outer class, is a separate
 * type.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class PrescriptionExternalModulesViewModelEvent
    {
		#region Public Constructors

		public PrescriptionExternalModulesViewModelEvent()
        {
        }

		#endregion

		#region Public Class

        public class GetNmsDuAlertsEvent : IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public GetNmsDuAlertsEvent(IEventSourceIdentifier source)
            {
                EventSourceIdentifier = source;
            }
        }

		#endregion
	}
}
