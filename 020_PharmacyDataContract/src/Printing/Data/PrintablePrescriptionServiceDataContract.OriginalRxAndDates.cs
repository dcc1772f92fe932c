/*
 * Computes the text, numbers and visibility values that a prescription label template reads, each
 * mapped to a template item through its PrintingMetaData attribute. Every getter reads the wrapped
 * PrescriptionServiceDataContract when it is called and caches nothing, so values reflect the
 * contract's state at print time. Several properties build on others: the formatted original Rx
 * number wraps the raw one, the line-break token follows the no-substitution text, and the
 * visibility strings follow their text properties. The "Original" properties choose between the
 * original and the current medication data, depending on whether an original prescribed quantity
 * is present.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public partial class PrintablePrescriptionServiceDataContract : PrintableReceiptDataContract, ICloneable
    {
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelKirbyLesterBarcode)]
        public string PrescriptionLabelKirbyLesterBarcode { get; set; }

        /// <summary>
        /// Set by the caller; on its own it does not show the Km3a barcode, because
        /// PrescriptionLabelKm3aBarcodeEnabled also requires that no EyeCon or Kirby Lester barcode
        /// is requested.
        /// </summary>
        public bool MustPrintKm3aBarcode { get; set; }


        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelKm3aBarcodeEnabled)]
        public string PrescriptionLabelKm3aBarcodeEnabled
        {
            get
            {
                // Km3a has the lowest precedence: requesting it together with EyeCon or Kirby
                // Lester yields Collapsed, so at most one of these barcodes is enabled by this
                // rule. Visible and Collapsed are the base class's string values, not the WPF
                // enum.
                return MustPrintKm3aBarcode && !MustPrintEyeConBarcode && !MustPrintKirbyLesterBarcode
                    ? Visible
                    : Collapsed;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelKm3aBarcode)]
        public string PrescriptionLabelKm3aBarcode { get; set; }

        public override bool IsAccount
        {
            // The null-conditional short-circuits the whole chain when the service contract is
            // null, so the comparison becomes null != null and the result is false. Otherwise both
            // an Account and the LaSuite flag are required.
            get { return PrescriptionServiceDataContract?.PrescriptionServiceSpecific.Account != null && IsLaSuiteActivated; }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalRxNumber)]
        public string PrescriptionOriginalRxNumber
        {
            get
            {
                // An original Rx number is printed only for Discontinued or Abrogated
                // prescriptions that carry a positive number; any other status, a missing
                // contract, or a null, zero or negative number yields null.
                if (PrescriptionServiceDataContract == null ||
                    (PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus != RxLegalStatus.Discontinued &&
                     PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus != RxLegalStatus.Abrogated) ||
                    PrescriptionServiceDataContract.PrescriptionSpecific.OriginalRxNumber == null ||
                    PrescriptionServiceDataContract.PrescriptionSpecific.OriginalRxNumber.Value <= 0)
                {
                    return null;
                }

                // The custom numeric format zero-pads to eight digits and inserts a dash before
                // the last three: 12345678 becomes "12345-678" and 42 becomes "00000-042".
                return $"{PrescriptionServiceDataContract.PrescriptionSpecific.OriginalRxNumber.Value:00000-000}";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionFormattedOriginalRxNumber)]
        public string PrescriptionFormattedOriginalRxNumber
        {
            get
            {
                // Reuses the getter above, so the status and positivity rules stay in one place.
                var actualValue = PrescriptionOriginalRxNumber;

                // For example, 12345678 gives " / 12345-678 " followed by the localized
                // abbreviation; a null result from the raw property gives null, not an empty
                // string.
                return string.IsNullOrEmpty(actualValue)
                    ? null
                    : $" / {actualValue} {GetLocalizedValue(PrintingTemplateTag.OriginalAbreviationText)}";
            }
        }

        /// <summary>
        /// Returns the localized new-Rx text when a service date exists and an empty string
        /// otherwise; the absence of a service date is what the deferred properties below treat as
        /// deferred.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNewOrDeferredRx)]
        public string NewOrDeferredRx =>
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue
                ? GetLocalizedValue(PrintingTemplateTag.PrescriptionNewRxText)
                : String.Empty;

        /// <summary>
        /// Three outcomes: with no service date the deferred text is returned; with a service date
        /// the stopped text is returned when IsStopped() is true, and an empty string otherwise.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDeferredOrStoppedRx)]
        public string PrescriptionDeferredOrStoppedRx =>
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue
                ? PrescriptionServiceDataContract.IsStopped()
                    ? GetLocalizedValue(PrintingTemplateTag.PrescriptionStoppedRxText)
                    : String.Empty
                : GetLocalizedValue(PrintingTemplateTag.PrescriptionDeferredRxText);

        /// <summary>
        /// This and the next two properties return text only when there is no service date and
        /// differ only in wrapping: parentheses here, a " / " prefix below, and a different
        /// localized tag in the third.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDeferred)]
        public string PrescriptionDeferred =>
            !PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue
                ? "(" + GetLocalizedValue(PrintingTemplateTag.PrescriptionDeferredRxText) + ")"
                : string.Empty;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRxFormattedDeferred)]
        public string PrescriptionRxFormattedDeferred =>
            !PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue
                ? " / " + GetLocalizedValue(PrintingTemplateTag.PrescriptionDeferredRxText)
                : string.Empty;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionFormattedDeferred)]
        public string PrescriptionFormattedDeferred =>
            !PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue
                ? " / " + GetLocalizedValue(PrintingTemplateTag.PrescriptionDeferredText)
                : string.Empty;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNoSubstitution)]
        public string NoSubstitution
        {
            get
            {
                // Any of these six product selections forces the no-substitution text; any other
                // value falls through to the service-level substitution check.
                switch (PrescriptionServiceDataContract.PrescriptionSpecific.ProductSelection)
                {
                    case ProductSelection.DoNotSubstitute:
                    case ProductSelection.SubstituteProhibitedByLaw:
                    case ProductSelection.SubstituteProhibitedByPrescriberReason10A:
                    case ProductSelection.SubstituteProhibitedByPrescriberReason10B:
                    case ProductSelection.SubstituteProhibitedByPrescriberReason11:
                    case ProductSelection.SubstituteProhibitedByPrescriberReason12:
                        return GetLocalizedValue(PrintingTemplateTag.PrescriptionNoSubstitutionText);
                }

                // The text is also returned when ProductSubstitution is set and either equals
                // PatientRefusedSubstitution or IsNotSubstitute() reports true; a null
                // substitution skips both tests.
                if (
                PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductSubstitution != null &&
                ((PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductSubstitution == ProductSubstitution.PatientRefusedSubstitution &&
                  PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductSubstitution != null) || PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductSubstitution.IsNotSubstitute())
                )
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionNoSubstitutionText);

                return String.Empty;
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLineBreakNoSubstitution)]
        public string LineBreakNoSubstitution
        {
            get
            {
                // Emits the literal $LineBreak$ token only when NoSubstitution has visible text,
                // so the break and the text appear or disappear together.
                var value = String.Empty;

                if (!String.IsNullOrWhiteSpace(NoSubstitution))
                    value = "$LineBreak$";

                return value;
            }
        }

        /// <summary>
        /// The label is produced only when a stop date exists, matching
        /// PrescriptionRefillUntilTextVisibility and PrescriptionStopDate.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRefillUntil)]
        public string RefillUntil =>
            PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.HasValue
                ? GetLocalizedValue(PrintingTemplateTag.PrescriptionRefillUntilText)
                : String.Empty;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionTotalDaysSupply)]
        public float? TotalDaysSupply
        {
            get
            {
                // Adds one for the initial fill on top of the refills; lifted nullable arithmetic
                // keeps null when the refill count is missing.
                var numberOfPrescribes = PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills + 1;
                var daysPerfill = PrescriptionServiceDataContract.Common.DaysSupply;

                // Example: 3 refills and 30 days per fill give 4 × 30 = 120; a missing value on
                // either side gives null.
                if (numberOfPrescribes.HasValue && daysPerfill.HasValue)
                    return numberOfPrescribes * daysPerfill;

                return null;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionMinimumRefillInterval)]
        public string PrescriptionMinimumRefillInterval
        {
            get
            {
                // GetValueOrDefault turns null into 0, so null, zero and negative intervals all
                // yield null rather than text.
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.MinimumRefillInterval.GetValueOrDefault() <= 0)
                    return null;

                return PrescriptionServiceDataContract.PrescriptionServiceSpecific.MinimumRefillInterval.ToString();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionMinimumRefillIntervalTextVisibility)]
        public Visibility MinimumRefillIntervalTextVisibility
        {
            get
            {
                // Uses the same positivity rule as PrescriptionMinimumRefillInterval, but returns
                // Hidden instead of Collapsed, so the label's layout space is kept when no
                // interval prints.
                if (!PrescriptionServiceDataContract.PrescriptionServiceSpecific.MinimumRefillInterval.HasValue ||
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.MinimumRefillInterval.Value <= 0)
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// A prescription counts as imported solely because OriginalQtyPrescribed has a value;
        /// every Original* property below branches on this.
        /// </summary>
        private bool IsImportedRx => PrescriptionServiceDataContract.PrescriptionSpecific.OriginalQtyPrescribed.HasValue;

        /// <summary>
        /// Imported prescriptions read names, strength and form from OriginalCommon; all others
        /// read the current Common data.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalMedicationBrandName)]
        public string PrescriptionOriginalMedicationBrandName => IsImportedRx ? PrescriptionServiceDataContract.OriginalCommon.ProductName : PrescriptionServiceDataContract.Common.ProductName;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalMedicationStrength)]
        public string PrescriptionOriginalMedicationStrength => IsImportedRx ? PrescriptionServiceDataContract.OriginalCommon.MedicationStrength : PrescriptionServiceDataContract.Common.MedicationStrength;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalMedicationForm)]
        public string PrescriptionOriginalMedicationForm => IsImportedRx ? PrescriptionServiceDataContract.OriginalCommon.MedicationForm : PrescriptionServiceDataContract.Common.MedicationForm;

        /// <summary>
        /// For imported prescriptions, a zero or negative original quantity becomes null (a lifted
        /// comparison with null is false as well); non-imported ones return QtyPrescribed
        /// unfiltered.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalQtyPrescribed, "0.##")]
        public decimal? PrescriptionOriginalQtyPrescribed => IsImportedRx ? PrescriptionServiceDataContract.PrescriptionSpecific.OriginalQtyPrescribed > 0 ? PrescriptionServiceDataContract.PrescriptionSpecific.OriginalQtyPrescribed : null : PrescriptionServiceDataContract.PrescriptionSpecific.QtyPrescribed;

        /// <summary>
        /// Same rule for the total quantity; non-imported prescriptions fall back to
        /// QtyTotalPrescribed from the rest of the class.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalTotalQtyPrescribed, "0.##")]
        public decimal? PrescriptionOriginalTotalQtyPrescribed => IsImportedRx ? PrescriptionServiceDataContract.PrescriptionSpecific.OriginalTotalQtyPrescribed > 0 ? PrescriptionServiceDataContract.PrescriptionSpecific.OriginalTotalQtyPrescribed : null : QtyTotalPrescribed;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalNumberOfRefills)]
        public string PrescriptionOriginalNumberOfRefills
        {
            get
            {
                if (IsImportedRx)
                {
                    if (PrescriptionServiceDataContract.PrescriptionSpecific.OriginalNumberOfRefills.HasValue)
                    {
                        // The stored original refill count is reduced by one for display when
                        // positive: a stored 4 prints "3", and a stored 0 prints "0" instead of
                        // going negative.
                        var value = PrescriptionServiceDataContract.PrescriptionSpecific.OriginalNumberOfRefills.Value;

                        if (value > 0)
                            value--;

                        // Uses the invariant culture, so the digits do not depend on the machine's
                        // regional settings.
                        return value.ToString(CultureInfo.InvariantCulture);
                    }

                    // An imported prescription without an original refill count prints this fixed
                    // marker instead of a number.
                    return "NI";
                }

                return NumberOfRefills;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalMinimumRefillInterval)]
        public string PrescriptionOriginalMinimumRefillInterval
        {
            get
            {
                if (IsImportedRx)
                {
                    // Applies the same "must be positive, else null" rule as
                    // PrescriptionMinimumRefillInterval to the original interval field.
                    return PrescriptionServiceDataContract.PrescriptionSpecific.OriginalMinimumRefillInterval.GetValueOrDefault() > 0
                        ? PrescriptionServiceDataContract.PrescriptionSpecific.OriginalMinimumRefillInterval.ToString()
                        : null;
                }

                return PrescriptionMinimumRefillInterval;
            }
        }

        /// <summary>
        /// For imported prescriptions, a null, zero or negative original days supply becomes null;
        /// non-imported ones pass the current DaysSupply through unfiltered.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalDaysSupply)]
        public float? PrescriptionOriginalDaysSupply =>
            IsImportedRx
                ? PrescriptionServiceDataContract.OriginalCommon.DaysSupply > 0
                    ? PrescriptionServiceDataContract.OriginalCommon.DaysSupply
                    : null
                : PrescriptionServiceDataContract.Common.DaysSupply;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalTotalDaysSupply)]
        public float? PrescriptionOriginalTotalDaysSupply
        {
            get
            {
                if (IsImportedRx)
                {
                    // Unlike TotalDaysSupply, no one is added here, while
                    // PrescriptionOriginalNumberOfRefills subtracts one from the same stored
                    // value; a stored 4 with 30 days gives 120 days and displays "3" refills.
                    var numberOfPrescribes = PrescriptionServiceDataContract.PrescriptionSpecific.OriginalNumberOfRefills;
                    var daysPerfill = PrescriptionServiceDataContract.OriginalCommon.DaysSupply;

                    if (numberOfPrescribes.HasValue && daysPerfill.HasValue)
                        return numberOfPrescribes * daysPerfill;

                    return null;
                }

                return TotalDaysSupply;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalSigDecoded)]
        public string PrescriptionOriginalSigDecoded
        {
            get
            {
                if (IsImportedRx)
                {
                    var value = PrescriptionServiceDataContract.OriginalCommon.SigDecoded;

                    // A null or empty original sig yields an empty string, not null.
                    if (string.IsNullOrEmpty(value))
                        return string.Empty;

                    // Strips every angle bracket character, so "<Take> 1" becomes "Take 1"; the
                    // text between them is kept.
                    value = value.Replace("<", "").Replace(">", "");

                    return value;
                }

                return PrintableSigDecoded;
            }
        }

        /// <summary>
        /// Set by the caller; SnapCap and SnapCapVisibility are derived from it.
        /// </summary>
        public bool PrescriptionUsesSnapCap { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionSnapCap)]
        public string SnapCap =>
            PrescriptionUsesSnapCap
                ? GetLocalizedValue(PrintingTemplateTag.PrescriptionSnapCapText)
                : String.Empty;

        /// <summary>
        /// Collapsed also results when the flag is set but the localized snap-cap text is blank,
        /// because the test is on the text rather than the flag.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionSnapCapVisibility)]
        public string SnapCapVisibility => String.IsNullOrWhiteSpace(SnapCap)
            ? Collapsed
            : Visible;

        /// <summary>
        /// Requires both a service date and the DisplayServiceDate setting; the result joins the
        /// localized label, the localized colon and the short date, and it is null otherwise.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceDate2)]
        public string PrescriptionServiceDate2 =>
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue && DisplayServiceDate
            ? $"{GetLocalizedValue(PrintingTemplateTag.PrescriptionServiceText)}{GetLocalizedValue(PrintingTemplateTag.ColonText)}{ToShortDateString(PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.Value, true)}"
            : null;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOriginalCreationDate)]
        public string PrescriptionOriginalCreationDate => ToShortDateString(PrescriptionServiceDataContract.OriginalCommon.CreationDate, true);

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionWrittenDate)]
        public string PrescriptionWrittenDate => ToShortDateString(PrescriptionServiceDataContract.PrescriptionSpecific.WrittenDate, true);

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionStopDate)]
        public string PrescriptionStopDate => PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.HasValue
            ? ToShortDateString(PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.Value, true)
            : string.Empty;

        /// <summary>
        /// Mirrors RefillUntil, using Hidden so the reserved space stays in the layout.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRefillUntilTextVisibility)]
        public Visibility PrescriptionRefillUntilTextVisibility =>
            PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.HasValue
            ? Visibility.Visible
            : Visibility.Hidden;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRxExpiryDate)]
        public string PrescriptionRxExpiryDate => PrescriptionServiceDataContract.PrescriptionSpecific.RxExpiryDate.HasValue
            ? ToShortDateString(PrescriptionServiceDataContract.PrescriptionSpecific.RxExpiryDate.Value, true)
            : String.Empty;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRxExpirationTextVisibility)]
        public Visibility PrescriptionRxExpirationTextVisibility =>
            PrescriptionServiceDataContract.PrescriptionSpecific.RxExpiryDate.HasValue
            ? Visibility.Visible
            : Visibility.Hidden;

        /// <summary>
        /// Shown only for a positive maximum quantity; null, zero or negative hide the label.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionMaxDispenseQtyTextVisibility)]
        public Visibility MaxDispenseQtyTextVisibility =>
            PrescriptionServiceDataContract.PrescriptionSpecific.QtyMaxIssuedByService.HasValue && PrescriptionServiceDataContract.PrescriptionSpecific.QtyMaxIssuedByService.Value > 0
                ? Visibility.Visible
                : Visibility.Hidden;


        /// <summary>
        /// The stop date takes precedence over the expiry date; with neither, only the expiry label
        /// and a colon are printed. These branches use a literal ": " rather than the localized
        /// ColonText.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionTextRefillUntilOrRxExpiryDateValue)]
        public string PrescriptionTextRefillUntilOrRxExpiryDateValue
        {
            get
            {
                if (PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.HasValue)
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionRefillUntilText) + ": " + ToShortDateString(PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.Value, true);

                if (PrescriptionServiceDataContract.PrescriptionSpecific.RxExpiryDate.HasValue)
                    return GetLocalizedValue(PrintingTemplateTag.ExpText) + ": " + ToShortDateString(PrescriptionServiceDataContract.PrescriptionSpecific.RxExpiryDate.Value, true);

                return GetLocalizedValue(PrintingTemplateTag.ExpText) + ":";
            }
        }

        /// <summary>
        /// Returns the raw date with the same stop-date-first precedence; it carries no printing
        /// attribute.
        /// </summary>
        public DateTime? RefillUntilOrRxExpiryDate
        {
            get
            {
                if (PrescriptionServiceDataContract.PrescriptionSpecific.StopDate != null)
                    return PrescriptionServiceDataContract.PrescriptionSpecific.StopDate;
                if (PrescriptionServiceDataContract.PrescriptionSpecific.RxExpiryDate != null)
                    return PrescriptionServiceDataContract.PrescriptionSpecific.RxExpiryDate;

                return null;
            }
        }

        /// <summary>
        /// A reference prescription gives null and an undated service gives an empty string; both
        /// make ServiceDateVisibility Collapsed.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceDate)]
        public string PrescriptionServiceDate =>
            IsPrescriptionReference
            ? null
            : PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue
                ? ToShortDateString(PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.Value, true)
                : String.Empty;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceDateVisibility)]
        public string ServiceDateVisibility => String.IsNullOrWhiteSpace(PrescriptionServiceDate)
            ? Collapsed
            : Visible;

        /// <summary>
        /// Visible only when the DisplayLastDispenseDate setting is on and a most-recent date
        /// string is available.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceMostRecentDateVisibility)]
        public string PrescriptionServiceMostRecentDateVisibility => !DisplayLastDispenseDate || String.IsNullOrWhiteSpace(PrescriptionServiceMostRecentDate)
            ? Collapsed
            : Visible;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceMostRecentDate)]
        public string PrescriptionServiceMostRecentDate
        {
            get
            {
                // Reads the date from LastPrescriptionService, not from the current contract; a
                // reference prescription or a missing previous service gives an empty string.
                if (IsPrescriptionReference || LastPrescriptionService == null || LastPrescriptionService.Service == null)
                    return string.Empty;

                return LastPrescriptionService.Service.PrescriptionServiceSpecific.ServiceDate.HasValue
                ? ToShortDateString(LastPrescriptionService.Service.PrescriptionServiceSpecific.ServiceDate.Value, true)
                : String.Empty;
            }
        }

        /// <summary>
        /// Only the first ingestion is read; a null or empty list gives null, while a first
        /// ingestion without a date gives an empty string.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionIngestionDate)]
        public string PrescriptionIngestionDate =>
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.PrescriptionServiceIngestions != null && PrescriptionServiceDataContract.PrescriptionServiceSpecific.PrescriptionServiceIngestions.Any()
            ? PrescriptionServiceDataContract.PrescriptionServiceSpecific.PrescriptionServiceIngestions[0].IngestionDate.HasValue
                ? ToShortDateString(PrescriptionServiceDataContract.PrescriptionServiceSpecific.PrescriptionServiceIngestions[0].IngestionDate.Value, true)
                : string.Empty
            : null;

        /// <summary>
        /// Same rules as PrescriptionServiceDate, but it includes the time through
        /// ToDateTimeString.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceDateTime)]
        public string PrescriptionServiceDateTime =>
            IsPrescriptionReference
            ? null
            : PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue
                ? ToDateTimeString(PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.Value, true)
                : string.Empty;

        /// <summary>
        /// Returns false when no service contract is attached.
        /// </summary>
        public bool IsPrescriptionReference => PrescriptionServiceDataContract != null &&
                                               PrescriptionServiceDataContract.PrescriptionSpecific.Attribute == PrescriptionAttribute.ReferenceRx;

        /// <summary>
        /// Deferred means no service date; like IsPrescriptionReference, it is false when no
        /// contract is attached.
        /// </summary>
        private bool IsPrescriptionDeferred => PrescriptionServiceDataContract != null && !PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue;

        public bool IsPrescriptionOTC => PrescriptionServiceDataContract != null && PrescriptionServiceDataContract.PrescriptionSpecific.Attribute == PrescriptionAttribute.OverTheCounter;

        private bool IsPrescriptionStopped => PrescriptionServiceDataContract.IsStopped();
    }
}
