namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Token used to build the breakdown price
    /// </summary>
    public enum PricingDetailToken
    {
        /// <summary>
        /// Trace
        /// </summary>
        Trace,

        /// <summary>
        /// Cost base
        /// </summary>
        CostBase,

        /// <summary>
        /// Unit cost
        /// </summary>
        UnitCost,
        
        /// <summary>
        /// Base price
        /// </summary>
        BasePrice,

        /// <summary>
        /// Markup
        /// </summary>
        Markup,

        /// <summary>
        /// Markup/MarkupType
        /// </summary>
        MarkupType,
        
        /// <summary>
        /// Up charge
        /// </summary>
        UpCharge,

        /// <summary>
        /// Up charge/UpChargeType
        /// </summary>
        UpChargeType,

        /// <summary>
        /// Price Code
        /// </summary>
        PriceCode,

        /// <summary>
        /// The duration
        /// </summary>
        Duration,

        /// <summary>
        /// The unit or product quantity
        /// </summary>
        Quantity,

        /// <summary>
        /// Pharmacist Fee
        /// </summary>
        PharmacistFee,

        /// <summary>
        /// Pharmacist Fee Code
        /// </summary>
        PharmacistFeeCode,

        /// <summary>
        /// Pharmacy Remuneration Authority
        /// </summary>
        Pra,

        /// <summary>
        /// Base price and Markup results
        /// </summary>
        BasePriceAndMarkup,

        /// <summary>
        /// These members have no separate meaning in this file. Their names describe combined
        /// subtotals of the tokens above. New tokens are added at the end because the numbers are
        /// implicit, and inserting one would shift every later value.
        /// </summary>
        BasePriceAndMarkupAndUpCharge,
        SellingCostAndPharmacistFee,
        SellingCostPharmacistAndCompliancePackFee,
        Profit,
        CompoundingFee,
        SellingCostAndPharmacistFeeAndCompoundingFee,
        SellingCostAndAdditionalFee,
        SpecialServiceFee
    }
}
