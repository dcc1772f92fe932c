/*
 * One product's line in a pricing result: pack and product ids, unit and total selling cost,
 * wholesaler margin, and the price type used, which is nullable.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    public class PricingProductResultDataContract
    {
        public Guid PackUniqueId { get; set; }

        public Guid ProductUniqueId { get; set; }
        
        public decimal SellingUnitCost { get; set; }

        public PriceType? CalculationPriceType { get; set; }

        public decimal SellingCost { get; set; }

        public decimal WholesalerMargin { get; set; }
    }
}
