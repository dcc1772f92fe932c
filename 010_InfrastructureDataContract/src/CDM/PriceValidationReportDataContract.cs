using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// The report of price validation.
    /// </summary>
    public class PriceValidationReportDataContract
    {
        /// <summary>
        /// The pack unique id.
        /// </summary>
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// The product name.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// The product identifier.
        /// </summary>
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// The first system value.
        /// </summary>
        public decimal ReferenceValue { get; set; }

        /// <summary>
        /// The second system value.
        /// </summary>
        public decimal ComparingValue { get; set; }

        /// <summary>
        /// The gap.
        /// </summary>
        public decimal Gap { get; set; }

        /// <summary>
        /// The upc.
        /// </summary>
        public string Upc { get; set; }

        /// <summary>
        /// The pack size.
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// The product strength.
        /// </summary>
        public string Strength { get; set; }

        /// <summary>
        /// The product form.
        /// </summary>
        public string Form { get; set; }
    }
}
