/*
 * Data contract whose only serialized member is the PatientOid string.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.TorsaTro
{
	[DataContract]
	public class TorsaTroDeletePatientPreAuthorizationRequest
	{
		[DataMember]
		public string PatientOid { get; set; }
	}
}
