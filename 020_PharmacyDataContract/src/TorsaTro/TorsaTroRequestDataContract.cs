/*
 * Pairs a request id with a prescription service typed only as DataContractBase, so the receiver
 * must cast it to the concrete type it expects.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Prescription;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroRequestDataContract : DataContractBase
    {
        [DataMember]
        public long RequestId { get; set; }

        [DataMember]
        public DataContractBase PrescriptionService { get; set; }
    }
}
