/*
 * Maps pricing and fee fields between the flat RxPricing shape and the PrescriptionServiceSpecific
 * part of PrescriptionServiceDataContract. The instance Copy overrides forward to the two static
 * CopyTo methods, which list the same fields in the same order, so a field added to one must be
 * added to the other. Most values are assigned as they are; the two collections go through
 * CloneArray, Profit changes numeric type between decimal and double, and a null CompoundingCharge
 * becomes zero on the way out to RxPricing.
 */
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// Converter to convert <see cref="RxPricing"/> to or from <see cref="PrescriptionServiceDataContract"/>
    /// </summary>
    public class RxPricingConverter : PharmacyConverterBase<RxPricing, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies object from a <see cref="RxPricing"/> to a <see cref="PrescriptionServiceDataContract"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, RxPricing source, PrescriptionServiceDataContract destination)
        {
            // Forwards to the static CopyTo so that instance and static callers share one mapping.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies object from a <see cref="PrescriptionServiceDataContract"/> to a <see cref="RxPricing"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxPricing destination)
        {
            // Same forwarding in the reverse direction, chosen by the static types of the
            // arguments.
            CopyTo(culture, source, destination);
        }
        /// <summary>
        /// Copies a <see cref="RxPricing"/> instance to a <see cref="PrescriptionServiceDataContract"/> instance
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, RxPricing source, PrescriptionServiceDataContract destination)
        {
            // PrescriptionServiceSpecific is read on every line without a check, so destination
            // must already have it set; this method only overwrites its fields.
            destination.PrescriptionServiceSpecific.AcquisitionCode = source.AcquisitionCode;
            destination.PrescriptionServiceSpecific.AcquisitionCost = source.AcquisitionCost;
            // ClaimTransactions and Prices go through the base CloneArray helper rather than being
            // assigned directly like the scalar fields.
            destination.PrescriptionServiceSpecific.ClaimTransactions = CloneArray(source.ClaimTransactions);
            // Assigned directly here, while the reverse method applies GetValueOrDefault; see
            // there for the null case.
            destination.PrescriptionServiceSpecific.CompoundingCharge = source.CompoundingCharge;
            destination.PrescriptionServiceSpecific.FeeCode = source.FeeCode;
            destination.PrescriptionServiceSpecific.FeeMarkup = source.FeeMarkup;
            destination.PrescriptionServiceSpecific.FeeUpCharge = source.FeeUpCharge;
            destination.PrescriptionServiceSpecific.Discount = source.Discount;
            destination.PrescriptionServiceSpecific.InitialUnitCost = source.InitialUnitCost;
            destination.PrescriptionServiceSpecific.IsPriceCodeLocked = source.IsPriceCodeLocked;
            destination.PrescriptionServiceSpecific.PharmacistFee = source.PharmacistFee;
            destination.PrescriptionServiceSpecific.PriceCode = source.PriceCode;
            destination.PrescriptionServiceSpecific.PriceCodeDescription = source.PriceCodeDescription;
            destination.PrescriptionServiceSpecific.Prices = CloneArray(source.Prices);
            destination.PrescriptionServiceSpecific.ProductFeeCode = source.ProductFeeCode;
            destination.PrescriptionServiceSpecific.ProductFeeSession = source.ProductFeeSession;
            // Profit is held as a decimal on RxPricing and as a double on the contract, so this
            // cast can round values with more significant digits than a double holds; for example
            // 0.12345678901234567891m does not come back unchanged after a round trip.
            destination.PrescriptionServiceSpecific.Profit = (double)source.Profit;
            destination.PrescriptionServiceSpecific.RxCost = source.RxCost;
            destination.PrescriptionServiceSpecific.SupplierUniqueId = source.SupplierUniqueId;
            // SupplierName on RxPricing maps to ProductSupplierName on the contract, while
            // PrescriptionSupplierName keeps its name on both sides; the two supplier names are
            // distinct fields.
            destination.PrescriptionServiceSpecific.ProductSupplierName = source.SupplierName;
            destination.PrescriptionServiceSpecific.PrescriptionSupplierName = source.PrescriptionSupplierName;
            destination.PrescriptionServiceSpecific.TaxableAttribute = source.TaxableAttribute;
            destination.PrescriptionServiceSpecific.TotalCost = source.TotalCost;
            destination.PrescriptionServiceSpecific.UnitCost = source.UnitCost;
            // The fee and margin fields from here to the end are plain assignments with matching
            // names on both sides.
            destination.PrescriptionServiceSpecific.CompliancePackFee = source.CompliancePackFee;
            destination.PrescriptionServiceSpecific.IsSyncWithInsurer = source.IsSyncWithInsurer;
            destination.PrescriptionServiceSpecific.AdditionalFee = source.AdditionalFee;
            destination.PrescriptionServiceSpecific.SpecialServiceFee = source.SpecialServiceFee;
            destination.PrescriptionServiceSpecific.RgamPrice = source.RgamPrice;
            destination.PrescriptionServiceSpecific.WholesalerMargin = source.WholesalerMargin;
            destination.PrescriptionServiceSpecific.TotalDrugCost = source.TotalDrugCost;
        }

        /// <summary>
        /// Copies a <see cref="PrescriptionServiceDataContract"/> instance to a <see cref="RxPricing"/> instance 
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxPricing destination)
        {
            // Source must have PrescriptionServiceSpecific set, since it is read on every line
            // without a check.
            destination.AcquisitionCode = source.PrescriptionServiceSpecific.AcquisitionCode;
            destination.AcquisitionCost = source.PrescriptionServiceSpecific.AcquisitionCost;
            destination.ClaimTransactions = CloneArray(source.PrescriptionServiceSpecific.ClaimTransactions);
            // GetValueOrDefault turns a null contract charge into 0, so a contract with no
            // compounding charge comes back as 0, not null, after a round trip through RxPricing.
            destination.CompoundingCharge = source.PrescriptionServiceSpecific.CompoundingCharge.GetValueOrDefault();
            destination.FeeCode = source.PrescriptionServiceSpecific.FeeCode;
            destination.FeeMarkup = source.PrescriptionServiceSpecific.FeeMarkup;
            destination.FeeUpCharge = source.PrescriptionServiceSpecific.FeeUpCharge;
            destination.Discount = source.PrescriptionServiceSpecific.Discount;
            destination.InitialUnitCost = source.PrescriptionServiceSpecific.InitialUnitCost;
            destination.IsPriceCodeLocked = source.PrescriptionServiceSpecific.IsPriceCodeLocked;
            destination.PharmacistFee = source.PrescriptionServiceSpecific.PharmacistFee;
            destination.PriceCode = source.PrescriptionServiceSpecific.PriceCode;
            destination.PriceCodeDescription = source.PrescriptionServiceSpecific.PriceCodeDescription;
            // Prices and ClaimTransactions use CloneArray here too, matching the forward method.
            destination.Prices = CloneArray(source.PrescriptionServiceSpecific.Prices);
            destination.ProductFeeCode = source.PrescriptionServiceSpecific.ProductFeeCode;
            destination.ProductFeeSession = source.PrescriptionServiceSpecific.ProductFeeSession;
            // An explicit double-to-decimal cast throws OverflowException for NaN, infinity or a
            // magnitude beyond decimal's range, so a contract Profit of double.MaxValue cannot be
            // read back.
            destination.Profit = (decimal)source.PrescriptionServiceSpecific.Profit;
            destination.RxCost = source.PrescriptionServiceSpecific.RxCost;
            destination.SupplierUniqueId = source.PrescriptionServiceSpecific.SupplierUniqueId;
            // Reverse of the supplier-name mapping: ProductSupplierName fills SupplierName.
            destination.SupplierName = source.PrescriptionServiceSpecific.ProductSupplierName;
            destination.PrescriptionSupplierName = source.PrescriptionServiceSpecific.PrescriptionSupplierName;
            destination.TaxableAttribute = source.PrescriptionServiceSpecific.TaxableAttribute;
            destination.TotalCost = source.PrescriptionServiceSpecific.TotalCost;
            destination.UnitCost = source.PrescriptionServiceSpecific.UnitCost;
            // The remaining fields mirror the forward method one to one; keep both lists in the
            // same order when adding fields.
            destination.CompliancePackFee = source.PrescriptionServiceSpecific.CompliancePackFee;
            destination.IsSyncWithInsurer = source.PrescriptionServiceSpecific.IsSyncWithInsurer;
            destination.AdditionalFee = source.PrescriptionServiceSpecific.AdditionalFee;
            destination.SpecialServiceFee = source.PrescriptionServiceSpecific.SpecialServiceFee;
            destination.RgamPrice = source.PrescriptionServiceSpecific.RgamPrice;
            destination.WholesalerMargin = source.PrescriptionServiceSpecific.WholesalerMargin;
            destination.TotalDrugCost = source.PrescriptionServiceSpecific.TotalDrugCost;
        }
    }
}
