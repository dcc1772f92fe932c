using Pharmacy.Presentation.Module.Patient.Enum;

namespace Pharmacy.Presentation.Module.Patient.Model
{
	/// <summary>
	/// Réponse de la requête de création du nouveau code d'appareillage.
	/// </summary>
	public class PatientPharmacyLinkNewCodeResponse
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
