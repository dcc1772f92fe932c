/*
 * Reads a clinical service subtype by service id or unique identifier, optionally at a given date,
 * with a LoadClaims flag.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	public class ReadClinicalServiceSubTypeDataContract
	{
		[DataMember]
		public string ClinicalServiceId { get; set; }

		[DataMember]
		public Guid? ClinicalServiceSubTypeUniqueId { get; set; }

		[DataMember]
		public DateTime? ClinicalServiceDate { get; set; }

		[DataMember]
		public bool LoadClaims { get; set; }
	}
}
