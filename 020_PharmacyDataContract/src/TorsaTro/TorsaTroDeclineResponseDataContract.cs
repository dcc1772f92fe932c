/*
 * Response to a decline that echoes RequestId, the prescription service guid and the comment. It
 * derives from TorsaTroBaseRequestDataContract and has no RequestType.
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
	public class TorsaTroDeclineResponseDataContract : TorsaTroBaseRequestDataContract
    {			
		[DataMember]
		public long RequestId { get; set; }
					
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public string DeclineComment { get; set; }
    }
}
