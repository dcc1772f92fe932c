/*
 * Input to a pricing calculation: it extends the pricing-info read model with service data, issued
 * quantity, the products to price, and discount and fee amounts. No member has serialization or
 * validation attributes. PricingProducts is not initialized, so it is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.CDM
{
    public class PricingCalculationDataContract : PricingInfoReadDataContract
    {
        public Guid? PrescriptionServiceUniqueId { get; set; }
        public DateTime? ServiceDate { get; set; }
        public decimal Duration { get; set; }
        public int ServiceIndex { get; set; }
        public decimal? CompliancePackFee { get; set; }
        public decimal? QtyIssued { get; set; }
        public List<PricingProductDataContract> PricingProducts { get; set; }
        public decimal? Discount { get; set; }
        public decimal AdditionalFee { get; set; }
        public decimal SpecialServiceFee { get; set; }
        public decimal? ExternalPreperationAdditionalFee { get; set; }
        public bool IsDoNotSubstituteProduct { get; set; }
        public bool IsRamq { get; set; }
    }
}
