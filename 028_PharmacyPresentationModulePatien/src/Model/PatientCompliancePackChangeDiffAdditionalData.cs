using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Pharmacy.Presentation.Module.Patient.Model
{
	/// <summary>
	/// Additionnal data for the diff screen.
	/// </summary>
	public class PatientCompliancePackChangeDiffAdditionalData
	{
		/// <summary>
		/// Identifiant unique du patient.
		/// </summary>
		[DataMember]
		public Guid PatientUniqueId { get; set; }

		/// <summary>
		/// Le dispensation code
		/// </summary>
		[DataMember]
		public Guid? DispensingCode { get; set; }

		/// <summary>
		/// Printing format
		/// </summary>
		[DataMember]
		public CompliancePackPrintingFormat? PrintingFormat { get; set; }

		/// <summary>
		/// Printing preference
		/// </summary>
		[DataMember]
		public DataContractBase PrintingPreference { get; set; }

		/// <summary>
		/// Prescription Id
		/// </summary>
		[DataMember]
		public Guid PrescriptionIdentifier { get; set; }
	}
}
