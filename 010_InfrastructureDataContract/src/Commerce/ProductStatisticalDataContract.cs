/*
 * Holds one row of product statistics: product name, identifier, strength and form, quantities,
 * acquisition and selling costs, professional fee, and transaction counts. No member has [WebApi];
 * all are plain [DataMember] properties.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ProductStatisticalDataContract : ProductStatisticalBaseDataContract
    {
        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ProductStrength { get; set; }

        [DataMember]
        public string ProductForm { get; set; }

        [DataMember]
        public decimal AcquisitionCost { get; set; }

        [DataMember]
        public decimal QtyIssued { get; set; }

        /// <summary>
        /// The three counts are long, while the quantities and money values are decimal, so only
        /// the latter can hold fractions.
        /// </summary>
        [DataMember]
        public long TransactionCount { get; set; }

        [DataMember]
        public long NewRxCount { get; set; }

        [DataMember]
        public long RenRxCount { get; set; }

        [DataMember]
        public decimal SellingCost { get; set; }

        [DataMember]
        public decimal ProfessionalFee { get; set; }
    }
}
