/*
 * Data contract bundling a ReplicatorPatient proxy Patient with a Username, a ResetPassword flag
 * and an integer EnrollmentType.
 */
using Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.TorsaTro
{
	[DataContract]
	public class TorsaTroSyncPatientRequest
	{
		[DataMember]
		public Proxy.ReplicatorPatient.Patient Patient { get; set; }

		[DataMember]
		public string Username { get; set; }

		[DataMember]
		public bool ResetPassword { get; set; }

		[DataMember]
		public int EnrollmentType { get; set; }
	}
}
