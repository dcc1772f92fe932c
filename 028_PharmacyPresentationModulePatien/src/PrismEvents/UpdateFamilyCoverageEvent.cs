using Pharmacy.DataContract.Patient;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	/// <summary>
	/// Événement de mise à jour de la couverture d'assurance au niveau du noyau familial. 
	/// </summary>
	public class UpdateFamilyCoverageEvent : CompositePresentationEvent<UpdateFamilyCoverageEvent>
	{
		/// <summary>
		/// Informations sur la requête de mise à jour de la couverture familiale.
		/// </summary>
		public UpdateFamilyCoverageRequestDataContract UpdateFamilyCoverageRequest { get; set; }

		/// <summary>
		/// Action à effectuer après avoir traité l'évènement.
		/// </summary>
		public Action<UpdateFamilyCoverageResponseDataContract> ResponseCallback { get; set; }
	}
}
