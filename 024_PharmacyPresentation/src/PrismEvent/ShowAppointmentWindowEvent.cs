using Pharmacy.DataContract.Common;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
	/// <summary>
	/// The parameter contract decides how the appointment window opens for each caller.
	/// </summary>
	public class ShowAppointmentWindowEvent : CompositePresentationEvent<ShowAppointmentWindowEvent>
	{
		/// <summary>
		/// Displays the Appointment Widow from MainMenu or from the Blue Patient Header Panel.
		/// </summary>		
		public ShowAppointmentWindowParamDataContract ShowAppointmentWindowParam { get; set; }
	}
}
