/*
 * Prescription refusal request: on top of the prescription request it carries the refusal reason
 * both as an enum and as a codeset entry, plus an event id and a nullable service date.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPrescriptionRefusalRequestDataContract : DisPrescriptionRequestDataContract
    {
        [DataMember]
        public RxRefusalReason RxRefusalReason { get; set; }

        [DataMember]
        public CodesetDataContract CodesetRefusalReason { get; set; }

        [DataMember]
        public string EventId { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }
    }
}
