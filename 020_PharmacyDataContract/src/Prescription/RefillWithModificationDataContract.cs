/*
 * Carries serialized data for a refill with modifications: the service date, quantity issued and
 * days supply for this fill and the next, a flag for further modifications, a release status and a
 * work date. It holds no logic.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RefillWithModificationDataContract : DataContractBase
    {
        [DataMember]
        public DateTime? ServiceDate { get; set; }
        [DataMember]
        public decimal? QtyIssued { get; set; }
        [DataMember]
        public short? DaysSupply { get; set; }

        [DataMember]
        public decimal? NextQtyIssued { get; set; }
        [DataMember]
        public short? NextDaysSupply { get; set; }
        [DataMember]
        public bool IsRefillWithMoreModifications { get; set; }

        [DataMember]
        public ReleaseStatus? ReleaseStatus { get; set; }
        [DataMember]
        public DateTime? WorkDate { get; set; }
    }
}
