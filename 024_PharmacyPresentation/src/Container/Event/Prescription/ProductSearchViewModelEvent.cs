/*
 * Supplies GetServiceDateEvent for the product search view as a subclass of
 * PrescriptionViewModelEvent.GetServiceDateEvent. It forwards its source and
 * GetServiceDateArgument to the base unchanged.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
	public class ProductSearchViewModelEvent
	{
		#region Public Constructors

		public ProductSearchViewModelEvent()
		{
		}

		#endregion

		#region Public Class
        public class GetServiceDateEvent : PrescriptionViewModelEvent.GetServiceDateEvent
        {
            public GetServiceDateEvent(IEventSourceIdentifier source, GetServiceDateArgument arg) :
                base(source, arg)
            { }
        }
		#endregion
	}
}
