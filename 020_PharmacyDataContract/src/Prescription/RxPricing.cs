using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Claim;

namespace Pharmacy.DataContract.Prescription
{
   /// <summary>
   /// Pricing record for one prescription. It is cloneable so a working copy can be changed without
   /// altering the original's scalar values.
   /// </summary>
   [DataContract]
   public class RxPricing : ICloneable
   {
      /// <summary>
      /// Gets or sets the cost without fee mark up.
      /// </summary>
      /// <value>The cost of without fee mark up.</value>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxPricingCostWithoutFeeMarkUp)]
      public decimal InitialUnitCost { get; set; }

      /// <summary>
      /// Printed under its own tag, separate from the initial unit cost above it.
      /// </summary>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxPricingUnitCost)]
      public decimal UnitCost { get; set; }
      /// <summary>
      /// Tagged for printing like the other cost fields; its value is not derived in this class.
      /// </summary>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxPricingRxCost)]
      public decimal RxCost { get; set; }

      /// <summary>
      /// Gets or sets the actual cost.
      /// </summary>
      /// <value>The actual cost.</value>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxPricingTotalCost, "N")]
      public decimal TotalCost { get; set; }

      /// <summary>
      /// The markup, the up-charge and the pharmacist fee are stored and printed separately;
      /// nothing here adds them into the total cost.
      /// </summary>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxProductFeeMarkup)]
      public decimal FeeMarkup { get; set; }

      /// <summary>
      /// The fee code is not tagged for printing, unlike the fee amounts around it.
      /// </summary>
      [DataMember]
      public string FeeCode { get; set; }

      /// <summary>
      /// Gets or sets the fee up charge (dispensing fee)
      /// </summary>
      /// <value>The fee up charge.</value>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxProductFeeUpCharge)]
      public decimal FeeUpCharge { get; set; }

      /// <summary>
      /// Printed on its own tag, apart from the up-charge above it.
      /// </summary>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxProductPharmacistFee)]
      public decimal PharmacistFee { get; set; }

      /// <summary>
      /// Gets or sets the profit.
      /// </summary>
      /// <value>The profit.</value>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxPricingProfit)]
      public decimal Profit { get; set; }

      /// <summary>
      /// Gets or sets the discount.
      /// </summary>
      /// <value>The discount.</value>
      [DataMember]
      public decimal? Discount { get; set; }

      /// <summary>
      /// Gets or sets the price code.
      /// </summary>
      /// <value>The price code.</value>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxProductPriceCode)]
      public string PriceCode { get; set; }

      /// <summary>
      /// Serialized with the price code, but nothing in this class enforces the lock; any setter
      /// can still change the code.
      /// </summary>
      [DataMember]
      public bool IsPriceCodeLocked { get; set; }

      /// <summary>
      /// The description is printed on its own tag and is not kept in step with the price code
      /// here.
      /// </summary>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxProductPriceCodeDescription)]
      public string PriceCodeDescription { get; set; }
      /// <summary>
      /// Gets or sets the prices.
      /// </summary>
      /// <value>The prices.</value>
      [DataMember]
      public PriceDataContract[] Prices { get; set; }

      /// <summary>
      /// The product fee session and code below are plain strings with no length validation.
      /// </summary>
      [DataMember]
      public string ProductFeeSession { get; set; }

      [DataMember]
      public string ProductFeeCode { get; set; }

      /// <summary>
      /// The acquisition code is stored without validation; only the acquisition cost below is
      /// tagged for printing.
      /// </summary>
      [DataMember]
      public string AcquisitionCode { get; set; }

      /// <summary>
      /// Printed under the acquisition cost tag.
      /// </summary>
      [DataMember]
      [PrintingMetaData(PrintingMetaDataItem.RxPricingAcquisitionCost)]
      public decimal AcquisitionCost { get; set; }
      /// <summary>
      /// The compounding charge is not printed and not validated.
      /// </summary>
      [DataMember]
      public decimal CompoundingCharge { get; set; }

      /// <summary>
      /// Gets or sets the compliance pack fee.
      /// </summary>
      /// <value>The compliance pack fee.</value>
      [DataMember]
      public decimal? CompliancePackFee { get; set; }

      /// <summary>
      /// Gets or sets the taxable attribute.
      /// </summary>
      /// <value>The taxable attribute.</value>
      [DataMember]
      public EnumTaxable TaxableAttribute { get; set; }

      /// <summary>
      /// Gets or sets the claim transactions.
      /// </summary>
      /// <value>The claim transactions.</value>
      [DataMember]
      public BaseClaimTransactionDataContract[] ClaimTransactions { get; set; }

      /// <summary>
      /// Gets or sets the supplier unique id.
      /// </summary>
      /// <value>The supplier unique id.</value>
      [DataMember]
      public Guid? SupplierUniqueId { get; set; }

      /// <summary>
      /// Gets or sets the name of the supplier.
      /// </summary>
      /// <value>The name of the supplier.</value>
      [DataMember]
      public string SupplierName { get; set; }

      /// <summary>
      /// Gets or sets the name of the rx supplier.
      /// </summary>
      /// <value>The name of the rx supplier.</value>
      [DataMember]
      public string PrescriptionSupplierName { get; set; }


      /// <summary>
      /// Gets or sets a value indicating whether this instance is synchronized with the insurer.
      /// </summary>
      /// <value><c>true</c> if this instance is synchronized with the insurer; otherwise, <c>false</c>.</value>
      [DataMember]
      public bool IsSyncWithInsurer { get; set; }

      /// <summary>
      /// Gets or sets the additional fee.
      /// </summary>
      /// <value>The additional fee.</value>
      [DataMember]
      public decimal AdditionalFee { get; set; }

      /// <summary>
      /// Gets or sets the special service fee.
      /// </summary>
      /// <value>The special service fee.</value>
      [DataMember]
      public decimal SpecialServiceFee { get; set; }

      /// <summary>
      /// Gets or sets the rgam price.
      /// </summary>
      /// <value>The rgam price.</value>
      [DataMember]
      public decimal? RgamPrice { get; set; }

      /// <summary>
      /// Gets or sets the wholesaler margin.
      /// </summary>
      /// <value>The wholesaler margin.</value>
      [DataMember]
      public decimal WholesalerMargin { get; set; }

      /// <summary>
      /// Nullable, so a missing total drug cost stays distinct from a zero amount.
      /// </summary>
      [DataMember]
      public decimal? TotalDrugCost { get; set; }

      /// <summary>
      /// Builds a member-by-member copy. Value-typed and string members are independent afterwards,
      /// but the arrays are shared.
      /// </summary>
      public object Clone()
      {

         // The Prices and ClaimTransactions arrays are assigned by reference, so editing an
         // element through the clone also changes the original. A member added to this class must
         // also be added to this list, or clones will lose it.
         return new RxPricing
         {
            InitialUnitCost = InitialUnitCost,
            UnitCost = UnitCost,
            RxCost = RxCost,
            TotalCost = TotalCost,
            FeeCode = FeeCode,
            FeeMarkup = FeeMarkup,
            FeeUpCharge = FeeUpCharge,
            PharmacistFee = PharmacistFee,
            Profit = Profit,
            PriceCode = PriceCode,
            IsPriceCodeLocked = IsPriceCodeLocked,
            PriceCodeDescription = PriceCodeDescription,
            Prices = Prices,
            ProductFeeSession = ProductFeeSession,
            ProductFeeCode = ProductFeeCode,
            AcquisitionCode = AcquisitionCode,
            AcquisitionCost = AcquisitionCost,
            CompoundingCharge = CompoundingCharge,

            TaxableAttribute = TaxableAttribute,
            ClaimTransactions = ClaimTransactions,
            SupplierUniqueId = SupplierUniqueId,
            SupplierName = SupplierName,
            PrescriptionSupplierName = PrescriptionSupplierName,

            Discount = Discount,
            CompliancePackFee = CompliancePackFee,
            IsSyncWithInsurer = IsSyncWithInsurer,
            AdditionalFee = AdditionalFee,
            SpecialServiceFee = SpecialServiceFee,
            RgamPrice = RgamPrice,
            WholesalerMargin = WholesalerMargin,
            TotalDrugCost = TotalDrugCost
         };
      }
   }
}
