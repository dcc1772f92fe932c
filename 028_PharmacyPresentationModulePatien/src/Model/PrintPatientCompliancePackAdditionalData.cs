using Pharmacy.DataContract.CompliancePack;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Patient.Model
{
	/// <summary>
	/// Additionnal data to print patient compliance pack.
	/// </summary>
	public class PrintPatientCompliancePackAdditionalData
	{
		/// <summary>
		/// Patient compliance pack to print.
		/// </summary>
		public PatientCompliancePackDataContract PatientCompliancePack { get; set; }

		/// <summary>
		/// Identifier to compose the prescription.
		/// </summary>
		public List<Guid> PrescriptionIdentifiers { get; set; }
	}
}
