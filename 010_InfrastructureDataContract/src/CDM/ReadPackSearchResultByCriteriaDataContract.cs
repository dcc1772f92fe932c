/*
 * Extends the pack search criteria with a stock-display flag, a default cost-base price type and a
 * service date.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Enum;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadPackSearchResultByCriteriaDataContract : ReadPackByCriteriaDataContract
    {
        [DataMember]
        public bool DisplayStocks { get; set; }

        [DataMember]
        public PriceType DefaultCostBase { get; set; }

        /// <summary>
        /// DateTime is a value type, so an omitted date deserializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ServiceDate { get; set; }
    }
}
