namespace Pharmacy.Presentation.Module.Transaction.Enum
{
	/// <summary>
	/// Action correspondante au choix de l'utilisateur suite à la question : "Voulez-vous ajouter un régime d'assurance ?"
	/// </summary>
	public enum UpdatePatientFileAddInsurancePlanAction
	{
		// Ne pas ajouter un régime d'assurance.
		No = 2,

		// Ajouter un régime d'assurance.
		Yes = 1
	}
}
