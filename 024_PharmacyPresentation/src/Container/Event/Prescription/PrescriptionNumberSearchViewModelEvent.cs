/*
 * Defines GetPrescriptionNumbersEvent, which wraps a search string in a PairArgument whose second
 * type is a list of PrescriptionNumberDataContract.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using System.Collections.Generic;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
	public class PrescriptionNumberSearchViewModelEvent
	{
		#region Public Constructors

		public PrescriptionNumberSearchViewModelEvent()
		{
		}

		public class GetPrescriptionNumbersEvent : IArgumentValue<PairArgument<string, List<PrescriptionNumberDataContract>>>, IEventSource
		{
			public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
			public PairArgument<string, List<PrescriptionNumberDataContract>> Argument { get; protected set; }
            /// <summary>
            /// Only the search string is given to the PairArgument constructor; the list half is
            /// whatever that one-argument constructor leaves it as.
            /// </summary>
            public GetPrescriptionNumbersEvent(IEventSourceIdentifier source, string searchString)
			{
				EventSourceIdentifier = source;
                Argument = new PairArgument<string, List<PrescriptionNumberDataContract>>(searchString); ;
				
			}
		}

		#endregion
	}
}
