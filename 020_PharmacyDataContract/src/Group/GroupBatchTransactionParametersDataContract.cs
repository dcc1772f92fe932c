/*
 * Holds the dispense date, optional quantity and days supply, and deferred prescription flag for a
 * group batch transaction. These are the refill request's first four members, without its printing
 * and notification options.
 */
using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class GroupBatchTransactionParametersDataContract : DataContractBase
    {
        [DataMember]
        public DateTime DispenseDate { get; set; }

        [DataMember]
        public decimal? DispensedQty { get; set; }

        [DataMember]
        public short? DaysSupply { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }
    }
}
