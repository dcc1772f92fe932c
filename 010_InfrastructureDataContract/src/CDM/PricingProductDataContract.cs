/*
 * Describes one product priced within a calculation: pack and product ids, its price list and
 * quantity-break prices as arrays, the quantity, a markup and an optional supplier.
 */
using System;

namespace Infrastructure.DataContract.CDM
{
    public class PricingProductDataContract
    {
        public Guid PackUniqueId { get; set; }
        public Guid ProductUniqueId { get; set; } 
        public PriceDataContract[] Prices { get; set; }
        public PriceByQuantityDataContract[] PriceByQuantity { get; set; }
        public decimal Quantity { get; set; }
        public decimal MarkUp { get; set; }
        public Guid? SupplierUniqueId { get; set; }
        public string ProductIdentifier { get; set; }
    }
}
