/*
 * Serializable set of claim fields for a manual override: DIN, remaining refills, quantity, days
 * supply, product cost, group and certificate. Every numeric field is nullable, so each one can be
 * left without a value.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ManualOverrideClaimFieldDataContract : DataContractBase
    {
        [DataMember]
        public int? Din { get; set; }

        [DataMember]
        public int? RemainingRefills { get; set; }

        [DataMember]
        public decimal? Quantity { get; set; }

        [DataMember]
        public int? DaysSupply { get; set; }

        [DataMember]
        public decimal? ProductCost { get; set; }

        [DataMember]
        public String Group { get; set; }

        [DataMember]
        public String Certificate { get; set; }
    }

}
