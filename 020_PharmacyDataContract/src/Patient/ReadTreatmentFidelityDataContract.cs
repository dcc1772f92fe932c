/*
 * Criteria for a treatment fidelity query. It holds a window for the expected next service date,
 * product ids, Ahfs classes and patient group ids, six include flags and a grouping choice. It
 * does not derive from DataContractBase, so it has no Id or UniqueId.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class ReadTreatmentFidelityDataContract
	{
		/// <summary>
		/// Both window bounds are non-nullable, so an unset bound is DateTime.MinValue and not
		/// null.
		/// </summary>
		[DataMember]
		public DateTime ExpectedNextStartServiceDate{ get; set; }
		[DataMember]
		public DateTime ExpectedNextEndServiceDate { get; set; }
		[DataMember]
		public Guid[] ProductsUniqueIds { get; set; }
		[DataMember]
		public string[] AhfsClasses { get; set; }

		[DataMember]
		public Guid[] PatientGroupsIds { get; set; }

		[DataMember]
		public bool IncludeStopped { get; set; }
		[DataMember]
		public bool IncludePrn { get; set; }
		[DataMember]
		public bool IncludeOtc { get; set; }
		
		[DataMember]
		public bool IncludeNotRenewable { get; set; }
		[DataMember]
		public bool IncludeInCompliancePack { get; set; }
		[DataMember]
		public bool IncludeNotInCompliancePack{ get; set; }

		/// <summary>
		/// Chooses how results are grouped; it defaults to the enum's zero value when not set.
		/// </summary>
		[DataMember]
		public TreatmentFidelityGroupBy GroupBy { get; set; }
	}
}
