using Infrastructure.DataContract.Commerce.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This class is used to exchange information about a product for batch update verification.
    /// </summary>
    public class ProductBatchUpdateResultDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Pack UniqueId
        /// </summary>
        [WebApi]
        [DataMember]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Pack Active
        /// </summary>
        [WebApi]
        [DataMember]
        public bool PackActive { get; set; }

        /// <summary>
        /// Product Unique Id
        /// </summary>
        [WebApi]
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Prod Active
        /// </summary>
        [WebApi]
        [DataMember]
        public bool ProdActive { get; set; }


        /// <summary>
        /// Din
        /// </summary>
        [WebApi]
        [DataMember]
        public string Din { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [WebApi]
        [DataMember]
        public string Name { get; set; }

    
        /// <summary>
        /// Pack Description
        /// </summary>
        [WebApi]
        [DataMember]
        public string PackDescription { get; set; }

        /// <summary>
        /// Strength
        /// </summary>
        [WebApi]
        [DataMember]
        public string Strength { get; set; }

        /// <summary>
        /// Form
        /// </summary>
        [WebApi]
        [DataMember]
        public string Form { get; set; }

        /// <summary>
        /// Size
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? PackSize { get; set; }

        /// <summary>
        /// Manufacturer Name
        /// </summary>
        [WebApi]
        [DataMember]
        public string ManufacturerName { get; set; }

        /// <summary>
        /// Generic Name
        /// </summary>
        [WebApi]
        [DataMember]
        public string GenericName { get; set; }

        /// <summary>
        /// Fee Code
        /// </summary>
        [WebApi]
        [DataMember]
        public string FeeCode { get; set; }

        /// <summary>
        /// Markup
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Markup { get; set; }

        /// <summary>
        /// Fee Session
        /// </summary>
        [WebApi]
        [DataMember]
        public string FeeSession { get; set; }

        /// <summary>
        /// Public Insurer Priority
        /// </summary>
        [WebApi]
        [DataMember]
        public int? PublicInsurerPriority { get; set; }

        /// <summary>
        /// Private Insurer Priority
        /// </summary>
        [WebApi]
        [DataMember]
        public int? PrivateInsurerPriority { get; set; }

        /// <summary>
        /// Supplier Name
        /// </summary>
        [WebApi]
        [DataMember]
        public string SupplierName { get; set; }

        /// <summary>
        /// Import Restricted
        /// </summary>
        [WebApi]
        [DataMember]
        public bool ImportRestricted { get; set; }

        /// <summary>
        /// Apply Wholesaler Markup Ceiling
        /// </summary>
        [WebApi]
        [DataMember]
        public bool ApplyWholesalerMarkupCeiling { get; set; }

        /// <summary>
        /// The quantity marker of the 1st break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty1 { get; set; }

        /// <summary>
        /// The quantity price of the 1st break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price1 { get; set; }

        /// <summary>
        /// The quantity marker of the 2nd break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty2 { get; set; }

        /// <summary>
        /// The quantity price of the 2nd break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price2 { get; set; }

        /// <summary>
        /// The quantity marker of the 3rd break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty3 { get; set; }

        /// <summary>
        /// The quantity price of the 3rd break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price3 { get; set; }

        /// <summary>
        /// The quantity marker of the 4th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty4 { get; set; }

        /// <summary>
        /// The quantity price of the 4th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price4 { get; set; }

        /// <summary>
        /// The quantity marker of the 5th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty5 { get; set; }

        /// <summary>
        /// The quantity price of the 5th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price5 { get; set; }

        /// <summary>
        /// The quantity marker of the 6th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty6 { get; set; }

        /// <summary>
        /// The quantity price of the 6th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price6 { get; set; }

        /// <summary>
        /// The quantity marker of the 7th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty7 { get; set; }

        /// <summary>
        /// The quantity price of the 7th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price7 { get; set; }

        /// <summary>
        /// The quantity marker of the 8th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty8 { get; set; }

        /// <summary>
        /// The quantity price of the 8th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price8 { get; set; }

        /// <summary>
        /// The quantity marker of the 9th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty9 { get; set; }

        /// <summary>
        /// The quantity price of the 9th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price9 { get; set; }

        /// <summary>
        /// The quantity marker of the 10th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_qty10 { get; set; }

        /// <summary>
        /// The quantity price of the 10th break.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal? Pbq_price10 { get; set; }
    }
}
