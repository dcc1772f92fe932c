/*
 * Prism event that is its own payload, carrying a copy-notes request and a callback that takes the
 * response contract, null unless set.
 */
using Pharmacy.DataContract.Prescription;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
	public class ShowSelectionNoteEvent : CompositePresentationEvent<ShowSelectionNoteEvent>
	{
		public AskToCopyNotesRequestDataContract AskToCopyNotesRequest { get; set; }
		public Action<AskToCopyNotesResponseDataContract> ResponseCallback { get; set; }
	}
}
