/*
 * Pairs a sent prescription item with the answer item received for it, plus the ERar state;
 * TorsaTroERarResponseDataContract builds these, leaving ReceivedPrescription null when no answer
 * matches and IsSelected false.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarPrescriptionReplyResponseDataContract : DataContractBase
    {
        [DataMember]
        public TorsaTroERarPrescriptionItemDataContract SentPrescription { get; set; }

        [DataMember]
        public TorsaTroERarPrescriptionItemDataContract ReceivedPrescription { get; set; }

        [DataMember]
        public Boolean IsSelected { get; set; }

        [DataMember]
        public TorsaTroERarState ERarState { get; set; }
    }
}
