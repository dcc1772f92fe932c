/*
 * Serializable pair of a professional Guid and a LicenseType. Both are value types, so each takes
 * its default when unset.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	public class ReadHealthProfessionalLicenseByTypeDataContract
	{
		[DataMember]
		public Guid ProfessionalUniqueId { get; set; }
		[DataMember]
		public LicenseType LicenseType { get; set; }
	}
}
