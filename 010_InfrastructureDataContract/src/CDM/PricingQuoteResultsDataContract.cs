/*
 * Extends PricingQuoteDataContract with result fields: product id, UPC, unit costs, total cost,
 * profit, dispensing fee, supplier, fee code and fee session, labelled from
 * PriceQuoteDataContractRes. Each is a plain settable member, so whoever builds the result fills
 * them, and no figure is recomputed here.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Interface;
using PriceQuoteDataContractRes = Infrastructure.DataContract.Resources.CDM.PriceQuoteDataContractRes;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class PricingQuoteResultsDataContract : PricingQuoteDataContract
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PriceQuoteDataContractRes), Name = "Upc")]
        public string Upc { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PriceQuoteDataContractRes), Name = "UnitAac")]
        public decimal UnitAac { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PriceQuoteDataContractRes), Name = "UnitCostCharged")]
        public decimal UnitCostCharged { get; set; }

        /// <summary>
        /// Not derived from UnitCostCharged or any quantity in this class; whatever value is set is
        /// what gets serialized.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PriceQuoteDataContractRes), Name = "TotalCost")]
        public decimal TotalCost {  get; set; }

        /// <summary>
        /// Also a stored decimal, not computed here from TotalCost and the fees.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PriceQuoteDataContractRes), Name = "Profit")]
        public decimal Profit { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PriceQuoteDataContractRes), Name = "DispensingFee")]
        public decimal DispensingFee { get; set; }

        /// <summary>
        /// Nested supplier contract, serialized as a whole.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PriceQuoteDataContractRes), Name = "Supplier")]
        public SupplierDataContract Supplier { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PriceQuoteDataContractRes), Name = "FeeCode")]
        public string FeeCode { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PriceQuoteDataContractRes), Name = "FeeSession")]
        public string FeeSession {  get; set; }
    }
}
