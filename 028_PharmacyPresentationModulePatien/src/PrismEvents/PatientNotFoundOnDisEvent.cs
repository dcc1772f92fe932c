using Pharmacy.DataContract.Patient;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	/// <summary>
	/// Event pour signaler que le patient n'a pas été téléchargé du DIS et qu'il faut afficher une alerte.
	/// </summary>
	public class PatientNotFoundOnDisEvent : CompositePresentationEvent<PatientNotFoundOnDisEvent>
	{
		/// <summary>
		/// Patient recherché.
		/// </summary>
		public PatientDataContract Patient { get; set; }
		/// <summary>
		/// Le patient est le même que celui déjà sélectionné.
		/// </summary>
		public bool SamePatient { get; set; }
		/// <summary>
		/// Fermer seulement.
		/// </summary>
		public bool CloseOnly { get; set; }
	}
}
