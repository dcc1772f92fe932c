using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Enum;

namespace Pharmacy.Presentation.Module.Patient.Model
{
	/// <summary>
	/// Additionnal data for the screen.
	/// </summary>
	public class PatientPharmacyLinkNewCodeAdditionalData
	{
		/// <summary>
		/// La méthode pour trouver le code d'appareillage de la pharmacie consultée.
		/// </summary>
		public PharmacyLinkPairingCodeMethod PairingCodeMethod { get; set; }

		/// <summary>
		/// Courriel sur lequel sera envoyé le code d'appareillage de la pharmacie consultée.
		/// </summary>
		public string PairingCodeEmail { get; set; }
	}
}
