/*
 * One third party's sales figures for a current and a previous period. Each period has new, refill
 * and total Rx counts and total sales, followed by the compare values.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class SalesComparativeStatisticsDataContract
    {
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public string ThirdParty { get; set; }

        [DataMember]
        public int CurrentNew { get; set; }

        [DataMember]
        public int CurrentRefill { get; set; }

        [DataMember]
        public int CurrentTotalRx { get; set; }

        [DataMember]
        public decimal CurrentTotalSales { get; set; }

        [DataMember]
        public int PreviousNew { get; set; }

        [DataMember]
        public int PreviousRefill { get; set; }

        [DataMember]
        public int PreviousTotalRx { get; set; }

        [DataMember]
        public decimal PreviousTotalSales { get; set; }

        /// <summary>
        /// The Compare fields are filled by whoever builds the object, because this type computes
        /// nothing. CompareTotalRx is an int, while ComparePrc and CompareTotalSalesPrc are
        /// decimals.
        /// </summary>
        [DataMember]
        public int CompareTotalRx { get; set; }

        [DataMember]
        public decimal ComparePrc { get; set; }

        [DataMember]
        public decimal CompareTotalSales { get; set; }

        [DataMember]
        public decimal CompareTotalSalesPrc { get; set; }
    }
}
