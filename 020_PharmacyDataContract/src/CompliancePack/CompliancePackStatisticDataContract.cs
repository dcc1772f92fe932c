/*
 * Carries output statistics as an array of pairs, each pairing an OutputStatus with an integer
 * value.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class CompliancePackStatisticDataContract: DataContractBase
    {
        [DataMember]
        public Tuple<OutputStatus, int>[] Statistic { get; set; }
    }
}
