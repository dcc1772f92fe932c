using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	/// <summary>
	/// Événement pour activer ou desactiver le chemin DIS lorsque la vue de recherche est visible.
	/// </summary>
	public class PatientSearchDisActivation : CompositePresentationEvent<PatientSearchDisActivation>
	{
		/// <summary>
		/// Indique si la vue est visible.
		/// </summary>
		public bool IsVisible { get; set; }
	}
}
