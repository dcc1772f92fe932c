/*
 * Decline command for a request identified by RequestId and RequestType. It names the prescription
 * service by guid and carries a free-text decline comment.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroDeclineDataContract : DataContractBase
	{
        [DataMember]
        public long RequestId { get; set; }

		[DataMember]
		public TorsaTroRequestType RequestType { get; set; }

        /// <summary>
        /// Unlike the accept contract, no replacement service travels here; only the guid of the
        /// existing service.
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public string DeclineComment { get; set; }
    }
}
