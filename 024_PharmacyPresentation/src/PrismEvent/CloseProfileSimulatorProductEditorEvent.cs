/*
 * Prism event that is its own payload, carrying a product view model object rather than a data
 * contract.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.PrismEvent
{
    public class CloseProfileSimulatorProductEditorEvent : CompositePresentationEvent<CloseProfileSimulatorProductEditorEvent>
    {
		public ProfileSimulatorProductViewModel ProfileSimulatorProduct { get; set; }
	}
}
