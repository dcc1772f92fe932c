/*
 * One transaction flagged as a profit error. It sets the commerce-side acquisition cost, total and
 * calculated profit beside the service-side acquisition cost. It also carries the Rx and Tx
 * numbers, operation, product, quantity, price code and type, and compound level.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ProfitErrorsDataContract
    {
        [DataMember]
        public long RxNumber { get; set; }

        [DataMember]
        public long TxNumber { get; set; }

        [DataMember]
        public DateTime TransactionDate { get; set; }

        [DataMember]
        public string Operation { get; set; }

        [DataMember]
        public Guid? PackUniqueId { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public decimal CommerceAcquisitionCost { get; set; }

        [DataMember]
        public decimal CommerceTotal { get; set; }

        [DataMember]
        public decimal CommerceProfitCalculated { get; set; }

        [DataMember]
        public string PriceCode { get; set; }

        [DataMember]
        public short PriceType { get; set; }

        [DataMember]
        public decimal ServiceAcquisitionCost { get; set; }

        /// <summary>
        /// Nullable, so a row with no new service cost stays distinct from one whose new cost is 0.
        /// </summary>
        [DataMember]
        public decimal? NewServiceAcquisitionCost { get; set; }

        [DataMember]
        public byte CompoundLevel { get; set; }
    }
}
