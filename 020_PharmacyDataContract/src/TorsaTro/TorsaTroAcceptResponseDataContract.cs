/*
 * Response to an accept: it echoes RequestId and the old prescription service guid and returns the
 * resulting prescription service. Unlike the accept request, it derives from
 * TorsaTroBaseRequestDataContract and has no RequestType.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
	[DataContract]
	public class TorsaTroAcceptResponseDataContract : TorsaTroBaseRequestDataContract
    {		
		[DataMember]
		public long RequestId { get; set; }

		[DataMember]
		public Guid OldPrescriptionServiceUniqueId { get; set; }        

		[DataMember]
		public PrescriptionServiceDataContract Prescription { get; set; }
    }
}
