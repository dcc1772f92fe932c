/*
 * Requests a clinical service subtype claim by a professional service subtype and a third party,
 * both non-nullable.
 */
using Infrastructure.DataContract.ProfessionalService.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
	public class ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract
	{
		[DataMember]
		public ProfessionalServiceSubtype ProfessionalServiceSubtype { get; set; }

		[DataMember]
		public Guid ThirdPartyUniqueId { get; set; }
	}
}
