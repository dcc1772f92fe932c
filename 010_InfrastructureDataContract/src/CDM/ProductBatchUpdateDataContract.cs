using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This data contract represents the parameter needed to perform the batch update.
    /// </summary>
    public class ProductBatchUpdateDataContract : DataContractBase
    {
        /// <summary>
        /// Search Filters
        /// </summary>
        public BatchUpdateSearchDataContract SearchFilters { get; set; }

        /// <summary>
        /// Fee Code
        /// </summary>
        public string FeeCode { get; set; }

        /// <summary>
        /// Del Fee Code
        /// </summary>
        public bool DelFeeCode { get; set; }

        /// <summary>
        /// Markup
        /// </summary>
        public decimal? Markup { get; set; }

        /// <summary>
        /// Del Markup
        /// </summary>
        public bool DelMarkup { get; set; }

        /// <summary>
        /// Fee Session
        /// </summary>
        public string FeeSession { get; set; }

        /// <summary>
        /// Del Fee Session
        /// </summary>
        public bool DelFeeSession { get; set; }

        /// <summary>
        /// Public Insurer Priority
        /// </summary>
        public short? PublicInsurerPriority { get; set; }

        /// <summary>
        /// Del Public Insurer Priority        
        /// </summary>
        public bool DelPublicInsurerPriority { get; set; }

        /// <summary>
        /// Private Insurer Priority
        /// </summary>
        public short? PrivateInsurerPriority { get; set; }

        /// <summary>
        /// Del Private Insurer Priority
        /// </summary>
        public bool DelPrivateInsurerPriority { get; set; }

        /// <summary>
        /// Supplier
        /// </summary>
        public Guid? SupplierUniqueId { get; set; }

        /// <summary>
        /// DelSupplier
        /// </summary>
        public bool DelSupplier { get; set; }

        /// <summary>
        /// Import Restricted
        /// </summary>
        public string ImportRestricted { get; set; }

        /// <summary>
        /// Apply Wholesaler Markup Ceiling
        /// </summary>
        public string ApplyWholesalerMarkupCeiling { get; set; }

        /// <summary>
        /// Price By Quantity.
        /// </summary>
        public List<KeyValuePair<decimal, decimal>> PriceByQty { get; }

        /// <summary>
        /// The "Delete Price By Quantity" flag.
        /// </summary>
        public bool DelPriceByQty { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProductBatchUpdateDataContract()
        {
            // The list is created here because the property has no setter, so callers can only add
            // to it. It starts empty, never null. Each pair is a quantity break: the key is the
            // quantity and the value is the price.
            this.PriceByQty = new List<KeyValuePair<decimal, decimal>>();
        }
    }
}
