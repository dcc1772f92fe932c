/*
 * Prism event that pairs a patient's unique identifier with a HasUnsignedChanges flag for the
 * compliance pack tab warning.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
	public class RefreshPatientCompliancePackTabWarningIndicatorEvent : CompositePresentationEvent<RefreshPatientCompliancePackTabWarningIndicatorEvent>
	{
		/// <summary>
		/// Identifiant unique du patient.
		/// </summary>
		public Guid PatientUniqueId { get; set; }
		/// <summary>
		/// Defaults to false when left unset.
		/// </summary>
		public bool HasUnsignedChanges { get; set; }
	}
}
