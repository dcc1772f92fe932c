/*
 * Maps prescription quantity and supply figures in both directions between a flat RxQuantities and
 * a PrescriptionServiceDataContract. The Copy overrides forward to the static CopyTo methods,
 * which mirror each other one assignment at a time. Values are spread across three contract
 * sections. DaysSupply and PackUnit sit in Common. Prescribed, refill, stop-date, transfer and
 * total figures, plus ConversionSource, sit in PrescriptionSpecific. Issued, next-fill,
 * remaining-days, pack-size, inventory, SpecialFlag, minimum refill interval and balance-owing
 * values sit in PrescriptionServiceSpecific. Moving a field to another section means changing both
 * methods.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxQuantitiesConverter : PharmacyConverterBase<RxQuantities, PrescriptionServiceDataContract>
    {
        public override void Copy(CultureInfo culture, RxQuantities source, PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxQuantities destination)
        {
            CopyTo(culture, source, destination);
        }
        /// <summary>
        /// Overwrites each listed destination field with the source value as it stands, so an
        /// RxQuantities with unset properties overwrites those contract fields with its defaults.
        /// All three destination sections must already exist, because none is checked or created
        /// here.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxQuantities source, PrescriptionServiceDataContract destination)
        {
            destination.Common.DaysSupply = source.DaysSupply;
            destination.Common.PackUnit = source.PackUnit;
            // MinimumRefillInterval goes to the service section, while NumberOfRefills a few lines
            // down goes to PrescriptionSpecific. The reverse method reads each value from the same
            // section it is written to here.
            destination.PrescriptionServiceSpecific.MinimumRefillInterval = source.MinimumRefillInterval;
            destination.PrescriptionServiceSpecific.NextDaysSupply = source.NextDaysSupply;
            destination.PrescriptionServiceSpecific.NextQtyIssued = source.NextQtyIssued;
            destination.PrescriptionSpecific.NumberOfRefills = source.NumberOfRefills;
            // Similarly named quantities live in different sections: QtyIssued and QtyTotalIssued
            // are service-specific, while QtyPrescribed and QtyMaxIssuedByService are
            // prescription-specific.
            destination.PrescriptionServiceSpecific.QtyIssued = source.QtyIssued;
            destination.PrescriptionSpecific.QtyMaxIssuedByService = source.QtyMaxIssuedByService;
            destination.PrescriptionSpecific.QtyPrescribed = source.QtyPrescribed;
            destination.PrescriptionServiceSpecific.QtyTotalIssued = source.QtyTotalIssued;
            destination.PrescriptionServiceSpecific.RemainingDays = source.RemainingDays;
            destination.PrescriptionServiceSpecific.RemainingDaysBasedOnNextRefillDate = source.RemainingDaysBasedOnNextRefillDate;
            destination.PrescriptionServiceSpecific.SpecialFlag = source.SpecialFlag;
            destination.PrescriptionSpecific.StopDate = source.StopDate;
            destination.PrescriptionSpecific.TransferredInQty = source.TransferredInQty;
            destination.PrescriptionSpecific.CompleteTransferOutDate = source.CompleteTransferOutDate;
            destination.PrescriptionSpecific.TotalDaysSupply = source.TotalDaysSupply;
            destination.PrescriptionSpecific.TotalQtyPrescribed = source.TotalQtyPrescribed;
            destination.PrescriptionServiceSpecific.PackSizeQuantity = source.PackSizeQuantity;
            destination.PrescriptionServiceSpecific.PackSizeLevel = source.PackSizeLevel;
            destination.PrescriptionServiceSpecific.InventorySource = source.InventorySource;
            destination.PrescriptionSpecific.ConversionSource = source.ConversionSource;
            // The balance-owing status and issued total are plain assignments; only the
            // BalanceOwing object itself goes through Clone.
            destination.PrescriptionServiceSpecific.BalanceOwingStatus = source.BalanceOwingStatus;
            destination.PrescriptionServiceSpecific.BalanceOwingTotalQtyIssued = source.BalanceOwingTotalQtyIssued;
            destination.PrescriptionServiceSpecific.BalanceOwing = PharmacyConverterBaseWithoutEmptyCtor<RxQuantities, PrescriptionServiceDataContract>.Clone(source.BalanceOwing);
        }
        /// <summary>
        /// Reverse direction: pulls each value back from the section the forward method wrote it
        /// to. Source and its three sections must be non-null.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxQuantities destination)
        {
            destination.DaysSupply = source.Common.DaysSupply;
            destination.PackUnit = source.Common.PackUnit;
            destination.MinimumRefillInterval = source.PrescriptionServiceSpecific.MinimumRefillInterval;
            destination.NextDaysSupply = source.PrescriptionServiceSpecific.NextDaysSupply;
            destination.NextQtyIssued = source.PrescriptionServiceSpecific.NextQtyIssued;
            destination.NumberOfRefills = source.PrescriptionSpecific.NumberOfRefills;
            destination.QtyIssued = source.PrescriptionServiceSpecific.QtyIssued;
            destination.QtyMaxIssuedByService = source.PrescriptionSpecific.QtyMaxIssuedByService;
            destination.QtyPrescribed = source.PrescriptionSpecific.QtyPrescribed;
            destination.QtyTotalIssued = source.PrescriptionServiceSpecific.QtyTotalIssued;
            destination.RemainingDays = source.PrescriptionServiceSpecific.RemainingDays;
            destination.RemainingDaysBasedOnNextRefillDate = source.PrescriptionServiceSpecific.RemainingDaysBasedOnNextRefillDate;
            destination.SpecialFlag = source.PrescriptionServiceSpecific.SpecialFlag;
            destination.StopDate = source.PrescriptionSpecific.StopDate;
            destination.TransferredInQty = source.PrescriptionSpecific.TransferredInQty;
            destination.CompleteTransferOutDate = source.PrescriptionSpecific.CompleteTransferOutDate;
            destination.TotalDaysSupply = source.PrescriptionSpecific.TotalDaysSupply;
            destination.TotalQtyPrescribed = source.PrescriptionSpecific.TotalQtyPrescribed;
            destination.PackSizeQuantity = source.PrescriptionServiceSpecific.PackSizeQuantity;
            destination.PackSizeLevel = source.PrescriptionServiceSpecific.PackSizeLevel;
            destination.InventorySource = source.PrescriptionServiceSpecific.InventorySource;
            destination.ConversionSource = source.PrescriptionSpecific.ConversionSource;
            destination.BalanceOwingStatus = source.PrescriptionServiceSpecific.BalanceOwingStatus;
            destination.BalanceOwingTotalQtyIssued = source.PrescriptionServiceSpecific.BalanceOwingTotalQtyIssued;
            // BalanceOwing goes through Clone in this direction too, matching the forward method.
            destination.BalanceOwing = PharmacyConverterBaseWithoutEmptyCtor<RxQuantities, PrescriptionServiceDataContract>.Clone(source.PrescriptionServiceSpecific.BalanceOwing);
        }
    }
}
