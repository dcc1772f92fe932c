/*
 * Carries the output of a pricing calculation: the cost and fee components with their total and
 * profit, the base, default and alternate price types, a per-product breakdown, and a list of
 * token-and-text pricing details. The result object owns its product list and detail collection,
 * which the constructor creates empty. Every member is a data member, so the whole result, nested
 * collections included, is serialized.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Enum = Infrastructure.DataContract.Enum;

#endregion

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class PricingCalculationResultDataContract : DataContractBase
    {
        /// <summary>
        /// The System.Runtime.Serialization serializer does not run this constructor when it
        /// creates an instance, so these collections are non-null only for objects built with new.
        /// </summary>
        public PricingCalculationResultDataContract()
        {
           PricingProducts = new List<PricingProductResultDataContract>();
           PricingDetails = new PricingDetailsDataContract();
           AtlernatePriceTypes = new List<DataContract.Enum.PriceType>();
        }
        [DataMember]
        public decimal SellingCost { get; set; }
        [DataMember]
        public decimal MarkUp { get; set; }
        [DataMember]
        public decimal UpCharge { get; set; }
        [DataMember]
        public decimal PharmacistFee { get; set; }
        [DataMember]
        public decimal Total { get; set; }
        [DataMember]
        public decimal Profit { get; set; }
        [DataMember]
        public DataContract.Enum.PriceType BasePriceType { get; set; }
        [DataMember]
        public List<DataContract.Enum.PriceType> AtlernatePriceTypes { get; set; }
        [DataMember]
        public DataContract.Enum.PriceType DefaultPriceType { get; set; }
        [DataMember]
        public bool IsFeeSessionProduct { get; set; }
        [DataMember]
        public List<PricingProductResultDataContract> PricingProducts { get; set; }
        [DataMember]
        public PricingDetailsDataContract PricingDetails { get; set; }
        [DataMember]
        public decimal CompoundingCharge { get; set; }
        [DataMember]
        public decimal WholesalerMargin { get; set; }
        [DataMember]
        public decimal TotalDrugCost { get; set; }
        /// <summary>
        /// CompliancePackFee and RgamPrice are nullable, unlike the other amounts, so an absent
        /// value stays distinct from 0.
        /// </summary>
        [DataMember]
        public decimal? CompliancePackFee { get; set; }
        [DataMember]
        public string FeeCode { get; set; }
        [DataMember]
        public decimal AdditionalFee { get; set; }
        [DataMember]
        public decimal SpecialServiceFee { get; set; }
        [DataMember]
        public decimal? RgamPrice { get; set; }
        [DataMember]
        public Guid? PrescriptionServiceUniqueId { get; set; }
    }

    /// <summary>
    /// CollectionDataContract makes the serializer treat this List subclass as a plain sequence of
    /// PricingDetailDataContract items.
    /// </summary>
    [CollectionDataContract]
    public class PricingDetailsDataContract : List<PricingDetailDataContract>
    {
    }

    [DataContract]
    public class PricingDetailDataContract : DataContractBase
    {
        [DataMember]
        public PricingDetailToken Token { get; set; }
        [DataMember]
        public string Detail { get; set; }
  
    }
}
