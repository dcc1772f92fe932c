using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents a pack retrieved from the product info / pack / price selector 
    /// </summary>
    [DataContract]
    public class PackSearchResultDataContract : DataContractBase
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// The quantity calculated from the pack
        /// </summary>
        [DataMember]
        public decimal QuantityPack { get; set; }
        /// <summary>
        /// The quantity unit used in the pack like Each, Ml, comprimes
        /// </summary>
        [DataMember]
        public PackUnitDataContract QuantityPackUnit { get; set; }

        /// <summary>
        /// The acquisition cost for the pack
        /// </summary>
        [DataMember]
        public decimal AcquisitionCost { get; set; }

        /// <summary>
        /// Display-only value rounded to 4 decimals, with banker's rounding; it is not a
        /// DataMember, so it is recomputed on the receiving side.
        /// </summary>
        public decimal AcquisitionCostRounded
        {
            get { return Math.Round(AcquisitionCost, 4); }
        }

        /// <summary>
        /// The unit cost for the pack
        /// </summary>
        [DataMember]
        public decimal UnitCost { get; set; }
        /// <summary>
        /// Same 4-decimal rounding as AcquisitionCostRounded, also recomputed on each side.
        /// </summary>
        public decimal UnitCostRounded
        {
            get { return Math.Round(UnitCost, 4); }
        }

        /// <summary>
        /// Some prices found for this product based on the parameters when step by 1 was needed
        /// </summary>
        [DataMember]
        public PriceDataContract[] Price { get; set; }

        /// <summary>
        /// When the quantity is bigger than 1, we can found the price for each step
        /// </summary>
        [DataMember]
        public PriceByQuantityDataContract[] PriceByQuantity { get; set; }

        /// <summary>
        /// True when the search result was empty. It's very helpful for consignment calls where we don't want to get error because the client don't put any consignment code, so we return a search result empty
        /// </summary>
        [DataMember]
        public bool EmptyResult { get; set; }

        /// <summary>
        /// The supplier linked to this pack
        /// </summary>
        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        public string QuantityPackFormated
        {
            get
            {
                // "F" uses the current culture's default precision and decimal separator, for
                // example 12.00 in en-US and 12,00 in fr-CA.
                return QuantityPack.ToString("F");
            }
        }

        [DataMember]
        public List<Guid> ThirdParties { get; set; }

        /// <summary>
        /// Neither coverage field is a DataMember, so both are lost over WCF and must be filled
        /// locally.
        /// </summary>
        public string CoverageImageUri { get; set; }

        public string CoverageImageToolTip { get; set; }

        [DataMember]
        public bool IsMaxAllowedPrice { get; set; }

        [DataMember]
        public decimal? PackSizeQuantity { get; set; }

        [DataMember]
        public PackSizeLevel? PackSizeLevel { get; set; }

        [DataMember]
        public InventorySource InventorySource { get; set; }

        [DataMember]
        public string FeeCode { get; set; }

        [DataMember]
        public string FeeSession { get; set; }
        [DataMember]
        public decimal? Markup { get; set; }

        /// <summary>
        /// These string forms are not serialized; only the ...Value counterparts cross the wire,
        /// and the strings must be rebuilt from them.
        /// </summary>
        public string QtyOnHand { get; set; }
        public string InvMinQty { get; set; }
        public string InvMaxQty { get; set; }

        [DataMember]
        public bool InventoryManaged { get; set; }
        [DataMember]
        public decimal? QtyOnHandValue { get; set; }

        [DataMember]
        public decimal? InvMinQtyValue { get; set; }

        [DataMember]
        public decimal? InvMaxQtyValue { get; set; }

        /// <summary>
        /// Non-nullable, so a missing figure arrives as 0, unlike the nullable pack-level values.
        /// </summary>
        [DataMember]
        public decimal QtyOnHandByPrescriptionUnitValue { get; set; }

        [DataMember]
        public decimal InvMinQtyByPrescriptionUnitValue { get; set; }

        [DataMember]
        public decimal InvMaxQtyByPrescriptionUnitValue { get; set; }

        /// <summary>
        /// Display strings that are not serialized, matching the ...ByPrescriptionUnitValue fields.
        /// </summary>
        public string QtyOnHandByPrescriptionUnit { get; set; }
        public string InvMinQtyByPrescriptionUnit { get; set; }
        public string InvMaxQtyByPrescriptionUnit { get; set; }

        [DataMember]
        public string FullDescription { get; set; }

        [DataMember]
        public bool PackActive { get; set; }

        [DataMember]
        public bool IsRedirectPack { get; set; }

        [DataMember]
        public Guid? RedirectionPackUniqueId { get; set; }
    }
}
