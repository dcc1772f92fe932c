/*
 * One prescription within a new request: product name and strength, Rx number and date,
 * expiration, request state, narcotic flag and free-text comments, identified by
 * PrescriptionIdentifier.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroNewRequestPrescriptionDataContract : DataContractBase
    {
        [DataMember]
        public string Comments { get; set; }
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string ProductStrength { get; set; }
        [DataMember]
        public Prescription.RxNumber RxNumber { get; set; }
        [DataMember]
        public DateTime RxDate { get; set; }
        /// <summary>
        /// Nullable, unlike RxDate, so a prescription with no expiration date can be represented as
        /// null.
        /// </summary>
        [DataMember]
        public DateTime? ExpirationDate { get; set; }
        [DataMember]
        public TorsaTroRequestPrescriptionState State { get; set; }
        [DataMember]
        public bool IsNarcotic { get; set; }
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }
    }
}
