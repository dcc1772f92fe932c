/*
 * Turns one prescription line of a pre-authorized refill into print-ready strings, each tagged
 * with a PrintingMetaData item. Most values come from the nested PrescriptionService, and a
 * property whose path there is missing yields null. Dates go through the base ToShortDateString
 * with true, and the Rx number goes through To8DigitsString. Product joins name, strength and form
 * with single spaces, so a null strength leaves a double space. Alerts joins the Current text of
 * each alert whose Description is non-null with " - ". If every description is null it returns an
 * empty string, which AlertsVisibility still maps to Collapsed.
 */
using System;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintablePreAuthorizedRefillInfoItemDataContract : PrintableDataContract
    {
        /// <summary>
        /// Never null after construction; QtyFilled, NextQuantity and NextDaysSupply read it with
        /// no null check at all.
        /// </summary>
        public PreAuthorizedRefillInfoItemDataContract PreAuthorizedRefillInfoItemDataContract { get; private set; }

        public PrintablePreAuthorizedRefillInfoItemDataContract(PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItemDataContract,
            CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            // Guards the properties that read the item directly; a null item fails here, naming
            // the parameter, instead of inside a getter during printing.
            if (preAuthorizedRefillInfoItemDataContract == null)
            {
                throw new ArgumentNullException(nameof(preAuthorizedRefillInfoItemDataContract));
            }

            PreAuthorizedRefillInfoItemDataContract = preAuthorizedRefillInfoItemDataContract;
        }

        /// <summary>
        /// Overrides the base Type so this object reports the PreAuthorizedRefillInfoItem
        /// substitution object type.
        /// </summary>
        public override Enum.SubstitutionObjectType Type => Enum.SubstitutionObjectType.PreAuthorizedRefillInfoItem;

        #region Printing MetaData

        /// <summary>
        /// Service date
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemServiceDate)]
        public string ServiceDate => PreAuthorizedRefillInfoItemDataContract.PrescriptionService?.PrescriptionServiceSpecific?.ServiceDate == null
            ? null
            : ToShortDateString(PreAuthorizedRefillInfoItemDataContract.PrescriptionService.PrescriptionServiceSpecific.ServiceDate.Value, true);

        /// <summary>
        /// RX Number
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemRxNumber)]
        public string RxNumber => PreAuthorizedRefillInfoItemDataContract.PrescriptionService == null
            ? null
            : PreAuthorizedRefillInfoItemDataContract.PrescriptionService.RxNumber().To8DigitsString();

        /// <summary>
        /// Product including Strength and DosageForm
        /// Example:
        /// APO-RANITIDINE 300MG Tablet
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemProduct)]
        public string Product => PreAuthorizedRefillInfoItemDataContract.PrescriptionService?.Common == null
            ? null
            : $"{PreAuthorizedRefillInfoItemDataContract.PrescriptionService.Common.ProductName} {PreAuthorizedRefillInfoItemDataContract.PrescriptionService.Common.MedicationStrength} {PreAuthorizedRefillInfoItemDataContract.PrescriptionService.Common.MedicationForm}";

        /// <summary>
        /// QtyFilled
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemDispensedQty)]
        public string QtyFilled => PreAuthorizedRefillInfoItemDataContract.QtyFilled.ToMaximumOfTwoDigits();

        /// <summary>
        /// Days Supply
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemDaysSupply)]
        public string DaysSupply => PreAuthorizedRefillInfoItemDataContract.PrescriptionService?.Common?.DaysSupply == null
            ? null
            : PreAuthorizedRefillInfoItemDataContract.PrescriptionService.Common.DaysSupply.Value.ToString();

        /// <summary>
        /// Refill Remaining
        /// This is either Refill Remaining or Expiry date
        /// If the number of refills is set, then refill remaining is shown; otherwise, show Expiry date (Stop date) if Stop date is available. Otherwise, report NI
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemRemainingRefills)]
        public string RemainingRefills
        {
            get
            {
                // Without PrescriptionSpecific neither branch has data to use, so the result is
                // null, not "NI".
                if (PreAuthorizedRefillInfoItemDataContract.PrescriptionService?.PrescriptionSpecific == null)
                {
                    return null;
                }

                // Tests HasValue rather than a positive count: a refill count of 0 still takes
                // this branch and prints RefillsRemaining() instead of the stop date.
                if (PreAuthorizedRefillInfoItemDataContract.PrescriptionService.PrescriptionSpecific.NumberOfRefills.HasValue)
                {
                    // Prints the RefillsRemaining() result, not NumberOfRefills itself.
                    return PreAuthorizedRefillInfoItemDataContract.PrescriptionService.RefillsRemaining().ToString();
                }

                // With no refill count, a StopDate prints as a short date; with neither
                // NumberOfRefills nor StopDate set, the literal "NI" is printed.
                return PreAuthorizedRefillInfoItemDataContract.PrescriptionService.PrescriptionSpecific.StopDate.HasValue
                    ? ToShortDateString(PreAuthorizedRefillInfoItemDataContract.PrescriptionService.PrescriptionSpecific.StopDate.Value, true)
                    : "NI";
            }
        }

        /// <summary>
        /// NextQuantity
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemNextQuantity)]
        public string NextQuantity => PreAuthorizedRefillInfoItemDataContract.NextQuantity.ToString();

        /// <summary>
        /// NextDaysSupply
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemNextDaysSupply)]
        public string NextDaysSupply => PreAuthorizedRefillInfoItemDataContract.NextDaysSupply.ToString();

        /// <summary>
        /// Sig
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemSig)]
        public string Sig => PreAuthorizedRefillInfoItemDataContract.PrescriptionService?.Common == null
            ? null
            : PreAuthorizedRefillInfoItemDataContract.PrescriptionService.Common.SigDecoded;

        /// <summary>
        /// Alerts
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemAlerts)]
        public string Alerts => PreAuthorizedRefillInfoItemDataContract.Alerts == null || !PreAuthorizedRefillInfoItemDataContract.Alerts.Any()
            ? null
            : string.Join(" - ", PreAuthorizedRefillInfoItemDataContract.Alerts.Where(a => a.Description != null).Select(a => a.Description.Current));

        /// <summary>
        /// Alerts Visibility
        /// If Alerts text is null or empty then hide, else show
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillInfoItemAlertsVisibility)]
        public string AlertsVisibility => !string.IsNullOrWhiteSpace(Alerts) ? Visible : Collapsed;
        #endregion
    }
}
