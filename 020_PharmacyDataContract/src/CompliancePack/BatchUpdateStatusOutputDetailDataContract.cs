/*
 * Carries one OutputDetailStatus together with the unique ids of all the output details it is
 * meant for, so a single request covers many details.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class BatchUpdateStatusOutputDetailDataContract : DataContractBase
    {
        [DataMember]
        public Guid[] OutputDetailUniqueIds { get; set; }
        [DataMember]
        public OutputDetailStatus Status { get; set; }
    }
}
