/*
 * Derives the quantity, number, status and visibility values that a printed prescription label
 * shows, all from the wrapped PrescriptionServiceDataContract. Each getter reads that contract
 * again on every access, so a value always reflects its current state and nothing is cached.
 * Several properties pass nearly the same arguments to PrescriptionHelper.GetRemainingQty and
 * differ only in whether the complete-transfer-out date is passed. The MustPrint* and
 * HasOpioidsWarningCode flags are plain settable properties, so callers must set them before
 * reading the Enabled and visibility strings that depend on them. PrintingMetaData attributes bind
 * properties to label items, some with the "0.##" format.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public partial class PrintablePrescriptionServiceDataContract : PrintableReceiptDataContract, ICloneable
    {
        /// <summary>
        /// Refills left. Computed entirely by PrescriptionHelper.GetRefillsRemaining, and converted
        /// from int? to float? afterwards.
        /// </summary>
        public float? RefillsRemaining
        {
            get
            {
                // GetTransferActive may return null, so the transfer date is passed through ?. and
                // becomes null when there is no active transfer.
                var transferOut = PrescriptionServiceDataContract.GetTransferActive();
                // The first argument is true when the service has no ServiceDate, which tells the
                // helper that this service has not been served yet.
                int? refillRemaining = PrescriptionHelper.GetRefillsRemaining(
                    !PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue,
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued,
                    PrescriptionServiceDataContract.PrescriptionSpecific.QtyPrescribed,
                    PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills,
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyTotalIssued,
                    PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty,
                    PrescriptionServiceDataContract.IsTransferOutAndNoOtherService(),
                    PrescriptionServiceDataContract.PrescriptionSpecific.CompleteTransferOutDate,
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate,
                    transferOut?.TransferDate,
                    PrescriptionServiceDataContract.PrescriptionSpecific.ConversionSource);
                // The count is widened to float (3 becomes 3f), and a null result stays null
                // rather than becoming 0.
                return refillRemaining.HasValue ? Convert.ToSingle(refillRemaining.Value) : (float?)null;
            }
        }

        /// <summary>
        /// Remaining quantity of the prescription based on the QtyIssued property
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelRemainingQty, "0.##")]
        public decimal? RemainingQty
        {
            // The checks run in order, and the first one that applies decides the result.
            get
            {
                // DIS prescriptions use their stored RemainingQty when it is set. Otherwise they
                // fall through, and because QtyTotalIssued is null for DIS they always take the
                // next branch.
                if (IsDisPrescription() && PrescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific.RemainingQty.HasValue)
                {
                    return PrescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific.RemainingQty.Value;
                }
                // Nothing issued yet: the usable transferred-in quantity wins, with -1 treated the
                // same as absent. Otherwise the whole prescribed total is returned. Example:
                // QtyPrescribed 30 and 2 refills give QtyTotalPrescribed 90, so 90 is returned.
                if (!QtyTotalIssued.HasValue)
                {
                    return (PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty.HasValue && PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty.Value != -1)
                        ? PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty.Value
                        : QtyTotalPrescribed;
                }

                // With neither a prescribed total nor any transferred-in value there is no base to
                // subtract from.
                if (!(QtyTotalPrescribed.HasValue || PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty.HasValue))
                {
                    return null;
                }

                // Without a usable transferred-in quantity the base is the prescribed total.
                // Example: 90 prescribed and 30 issued give 60. If the total is null here, the
                // result is null too.
                if (!PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty.HasValue ||
                    PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty.Value == -1)
                {
                    return QtyTotalPrescribed - QtyTotalIssued;
                }

                // A transferred-in quantity replaces the prescribed total as the base. Example: 50
                // transferred in and 20 issued give 30.
                var transferredInQuantity = PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty.Value;
                return transferredInQuantity - QtyTotalIssued ?? (decimal?)null;
            }
        }

        /// <summary>
        /// Gets total quantity issued for all sold prescriptions, or null in case of DIS prescription.
        /// </summary>
        public virtual decimal? QtyTotalIssued => IsDisPrescription() ? (decimal?)null : PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyTotalIssued;

        /// <summary>
        /// A prescription counts as DIS purely because DisPrescriptionSpecific is non-null. This
        /// test nulls QtyTotalIssued and QtyPrescribed and switches the status text.
        /// </summary>
        private bool IsDisPrescription() => PrescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific != null;

        /// <summary>
        /// Gets quantity of prescription sold multiplied by [prescription repetitions + 1 (for original)].
        /// If the number of refills doesn't exist then returns null; if the quantity prescribed doesn't exist then returns 0.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelTotalQtyPrescribed, "0.##")]
        public decimal? QtyTotalPrescribed => (PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills == null) ? (decimal?)null :
                                                        QtyPrescribed == null ? new decimal(0) :
                                                        QtyPrescribed * (PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.Value + 1);

        /// <summary>
        /// Gets DataEntrySupervisingStakeholderInitials.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelDataEntrySupervisingStakeholderInitials)]
        public string DataEntrySupervisingStakeholderInitials => (PrescriptionServiceDataContract.PrescriptionServiceSpecific.Stakeholders ?? new PrescriptionServiceSignatureDataContract[0]).Where(s => s.Type == StakeholderType.Final).Select(s => s.SupervisorFullName ?? s.UserFullName).Select(supervisingUser => supervisingUser.Split(' ').Where(name => !string.IsNullOrEmpty(name)).Aggregate(string.Empty, (current, name) => current + name[0])).FirstOrDefault() ?? string.Empty;

        /// <summary>
        /// Gets the quantity of item sold per prescription.
        /// </summary>
        private decimal? QtyPrescribed => IsDisPrescription() ? (decimal?)null : PrescriptionServiceDataContract.PrescriptionSpecific.QtyPrescribed;

        /// <summary>
        /// Gets whether the current prescription is not renewable.
        /// </summary>
        public bool IsNonRenewable
        {
            // Non-renewable when the stop date has passed, or when the remaining quantity is zero
            // or less. A null remaining quantity alone never makes it non-renewable.
            get
            {
                // This uses the raw QtyPrescribed, not the DIS-nulled QtyPrescribed property. The
                // transfer date is passed only when IsTransferOut is true.
                var remainingQty = PrescriptionHelper.GetRemainingQty(
                    PrescriptionServiceDataContract.PrescriptionSpecific.QtyPrescribed,
                    PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills,
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyTotalIssued,
                    PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty,
                    PrescriptionServiceDataContract.PrescriptionSpecific.CompleteTransferOutDate,
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate,
                    !PrescriptionServiceDataContract.IsTransferOut() ? (DateTime?)null : PrescriptionServiceDataContract.PrescriptionSpecific.Transfer.TransferDate);
                // Only the date parts are compared, in UTC, so a stop date equal to today still
                // counts as renewable.
                return PrescriptionServiceDataContract.PrescriptionSpecific.StopDate != null && PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.Value.Date < DateTime.UtcNow.Date
                    ? true
                    : remainingQty != null && remainingQty <= 0;
            }
        }

        /// <summary>
        /// Takes the same arguments as IsNonRenewable, including CompleteTransferOutDate, and is
        /// printed with "0.##".
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelQtyRemaining, "0.##")]
        public decimal? QtyRemaining => PrescriptionHelper.GetRemainingQty(
            PrescriptionServiceDataContract.PrescriptionSpecific.QtyPrescribed,
            PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills,
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyTotalIssued,
            PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty,
            PrescriptionServiceDataContract.PrescriptionSpecific.CompleteTransferOutDate,
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate,
            !PrescriptionServiceDataContract.IsTransferOut() ? (DateTime?)null : PrescriptionServiceDataContract.PrescriptionSpecific.Transfer.TransferDate);

        /// <summary>
        /// Unlike QtyRemaining, this passes null for the complete-transfer-out date. It returns
        /// text, so 12.50 prints as "12.5" and a null quantity prints as an empty string.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelQtyRemainingB)]
        public string QtyRemainingB
        {
            get
            {
                var qtyRemaining = PrescriptionHelper.GetRemainingQty(
                    PrescriptionServiceDataContract.PrescriptionSpecific.QtyPrescribed,
                    PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills,
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyTotalIssued,
                    PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty,
                    null, // "CompleteTransferOutDate" field
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate,
                    !PrescriptionServiceDataContract.IsTransferOut() ? (DateTime?)null : PrescriptionServiceDataContract.PrescriptionSpecific.Transfer.TransferDate);
                return qtyRemaining.HasValue ? qtyRemaining.Value.ToString("0.##") : string.Empty;
            }
        }

        /// <summary>
        /// Text for the remaining quantity after a transfer out. The checks below run in order, and
        /// each one returns early.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelPrintPrescriptionState)]
        public string PrescriptionQtyRemainingAfterTransfer
        {
            get
            {
                // Empty unless the prescription is transferred out with a known transferred
                // quantity. This also guarantees Transfer is dereferenced below only in that case.
                if (!PrescriptionServiceDataContract.IsTransferOut() || !PrescriptionServiceDataContract.PrescriptionSpecific.Transfer.TransferredQty.HasValue)
                {
                    return string.Empty;
                }

                // A transferred quantity of -1 prints the fixed text "NI" instead of a number.
                if (PrescriptionServiceDataContract.PrescriptionSpecific.Transfer.TransferredQty == -1)
                {
                    return "NI";
                }

                // A completed transfer out always leaves "0", whatever the quantities are.
                if (PrescriptionServiceDataContract.PrescriptionSpecific.CompleteTransferOutDate.HasValue)
                {
                    return "0";
                }

                // IsTransferOut is already known to be true at this point, so the transfer date is
                // always the value passed last.
                var qtyRemaining = PrescriptionHelper.GetRemainingQty(
                    PrescriptionServiceDataContract.PrescriptionSpecific.QtyPrescribed,
                    PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills,
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyTotalIssued,
                    PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty,
                    null, // "CompleteTransferOutDate" field
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate,
                    !PrescriptionServiceDataContract.IsTransferOut() ? (DateTime?)null : PrescriptionServiceDataContract.PrescriptionSpecific.Transfer.TransferDate);

                // When no remaining quantity can be computed, the stop-date text is printed
                // instead.
                if (!qtyRemaining.HasValue)
                {
                    return PrescriptionStopDate;
                }

                // The transferred amount is subtracted from what remains. Example: 60 remaining
                // and 20 transferred print "40".
                return (qtyRemaining.Value - PrescriptionServiceDataContract.PrescriptionSpecific.Transfer.TransferredQty.Value).ToString("0.##");
            }
        }

        /// <summary>
        /// An absent Rx number prints as empty, unlike FormattedRxNumber, which prints zeros.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelRxNumber)]
        public string RxNumber => PrescriptionServiceDataContract.PrescriptionSpecific.RxNumber != null ?
            PrescriptionServiceDataContract.PrescriptionSpecific.RxNumber.ToString() :
            string.Empty;

        /// <summary>
        /// Zero-padded "#####-###" form of the same Rx number, produced by FormatRxNumber.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelFormattedRxNumber)]
        public string FormattedRxNumber => FormatRxNumber(PrescriptionServiceDataContract.PrescriptionSpecific.RxNumber);

        /// <summary>
        /// Splits Value by 1000 into a left part padded to 5 digits and the last three digits
        /// padded to 3. With an integer Value of 1234567 the result is "01234-567". PadLeft never
        /// truncates, so a left part of more than 5 digits is printed in full.
        /// </summary>
        private static string FormatRxNumber(RxNumber rxNumber)
        {
            // A missing number still yields a well-formed all-zero label value.
            if (rxNumber == null)
                return "00000-000";

            var leftPart = rxNumber.Value / 1000;
            var rightPart = rxNumber.Value % 1000;

            return $"{leftPart.ToString(CultureInfo.InvariantCulture).PadLeft(5, '0')}-{rightPart.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0')}";
        }

        /// <summary>
        /// Builds a 12-digit barcode value from a 3-character header, the Tx number padded to 8
        /// digits, and a computed check digit.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelBarcodeTxNumber)]
        public string BarcodeTxNumber
        {
            get
            {
                // No Tx number means no barcode text at all.
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.TxNumber == null)
                {
                    return string.Empty;
                }

                string txNumeric = PrescriptionServiceDataContract.PrescriptionServiceSpecific.TxNumber.Value.ToString(CultureInfo.InvariantCulture).PadLeft(8, '0');
                // The header defaults to "000" and is replaced only by a non-empty
                // UPCBarcodeHeader. A header of any other length, or a Tx number longer than 8
                // digits, makes the input not 11 characters long, and the result is null.
                string codeHeader = "000";

                if (string.IsNullOrEmpty(this.UPCBarcodeHeader) == false)
                {
                    codeHeader = UPCBarcodeHeader;
                }

                // Example: Tx 12345 and the default header give "00000012345", whose check digit
                // is 7, so "000000123457" is returned.
                return GTIN12CheckDigit(codeHeader + txNumeric);
            }
        }

        /// <summary>
        /// Calculates GTIN code from a given string
        /// </summary>
        private static string GTIN12CheckDigit(string inputString)
        {
            // Anything but exactly 11 characters yields null instead of a barcode.
            if (inputString.Length != 11)
            {
                // Error because the length is invalid.
                return null;
            }

            //Initializes a variable to sum the digits in loop
            int sumDigit = 0;

            // Digits at even 0-based indexes (positions 1, 3, 5 and so on) are weighted 3, and the
            // others 1. For "00000012345" that gives 3×(0+0+0+1+3+5) + (0+0+0+2+4) = 33, and a
            // check digit of (10−3)%10 = 7.
            for (int i = 0; i < 11; i++)
            {
                //reset the weight for each iteration
                int weight = 1;

                //digits at even indexes are weighted 3
                if (i % 2 == 0)
                {
                    weight = 3;
                }

                sumDigit = sumDigit + (int)char.GetNumericValue(inputString[i]) * weight;
            }

            //calculates the modulus 10 from the sum
            var checkDigit = (10 - (sumDigit % 10)) % 10;

            // The check digit is appended, giving 12 characters. A sum that is a multiple of 10
            // gives 0, not 10, because of the outer % 10.
            return inputString + checkDigit.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The status enum is turned into text by GetLocalizedValue, using RxStatusPrefix.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelRxStatus)]
        public string RxStatus => GetLocalizedValue(PrescriptionServiceDataContract.PrescriptionSpecific.RxStatus, RxStatusPrefix);

        /// <summary>
        /// Prefixes " / " so the status can be appended to other label text. RxStatus.None prints
        /// nothing (null).
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelRxStatusFormatted)]
        public string RxStatusFormatted => PrescriptionServiceDataContract.PrescriptionSpecific.RxStatus == Pharmacy.DataContract.Prescription.Enum.RxStatus.None ? null : $" / {RxStatus}";

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelRxFormattedStatus)]
        public string RxFormattedStatus
        {
            get
            {
                // DIS prescriptions show RxDisStatus instead of RxStatus.
                string value = IsDisPrescription() ? RxDisStatus : RxStatus;
                // Null rather than a bare " / " when there is no status text.
                return !string.IsNullOrEmpty(value) ? $" / {value}" : null;
            }
        }

        /// <summary>
        /// Localized the same way as RxStatus, but with the attribute enum and RxAttributePrefix.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelRxAttribute)]
        public string RxAttribute => GetLocalizedValue(PrescriptionServiceDataContract.PrescriptionSpecific.Attribute, RxAttributePrefix);

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelState)]
        public string State
        {
            get
            {
                // An unserved prescription always gets the parenthesised not-served text, whatever
                // its attribute.
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate != null)
                {   // Service Date is not null
                    // Among served prescriptions, only over-the-counter ones get any state text.
                    // All others get an empty string.
                    if (PrescriptionServiceDataContract.PrescriptionSpecific.Attribute == PrescriptionAttribute.OverTheCounter)
                    {   // Is Over the Counter
                        // The short OTC text is used when the display parameter is set or the
                        // balance owing has at least one item. Otherwise the longer OTC medication
                        // text is used.
                        if ((this._displayDINOnPatientLabelParam == true)       // From legacy, gets the attributes that should be printed on the patient label if this value is true.
                            || (  // Within legacy OTC.Generic.DINorOTCproductnonLIMS
                                (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing != null) && (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items != null) && (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.Any())
                                )
                            )
                        {
                            return this.GetLocalizedValue(PrintingTemplateTag.OTCText);
                        }
                        else
                        {
                            return this.GetLocalizedValue(PrintingTemplateTag.OverTheCounterMedicationText);
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return $"({this.GetLocalizedValue(PrintingTemplateTag.PrescriptionNotServedText)})";
                }
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelRxAttributeAbbreviation)]
        public string RxAttributeAbbreviation
        {
            get
            {
                // Maps the prescription attribute to a localized abbreviation. The two "first"
                // attributes also depend on whether the service was served and which service it
                // is.
                switch (PrescriptionServiceDataContract.PrescriptionSpecific.Attribute)
                {
                    case PrescriptionAttribute.OverTheCounter:
                        return this.GetLocalizedValue(PrintingTemplateTag.PrescriptionAttributeOTAbbrevText);
                    case PrescriptionAttribute.Refill:
                        return this.GetLocalizedValue(PrintingTemplateTag.PrescriptionAttributeREAbbrevText);
                    case PrescriptionAttribute.FirstWasteRefill:
                        // Served with ServiceIndex 1 prints the NW abbreviation, and any other
                        // index prints RW. When unserved, FW is printed.
                        if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate != null)
                        {
                            return PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceIndex == 1
                                ? this.GetLocalizedValue(PrintingTemplateTag.PrescriptionAttributeNWAbbrevText)
                                : this.GetLocalizedValue(PrintingTemplateTag.PrescriptionAttributeRWAbbrevText);
                        }
                        else
                        {
                            return this.GetLocalizedValue(PrintingTemplateTag.PrescriptionAttributeFWAbbrevText);
                        }

                    case PrescriptionAttribute.FirstVerifyRefill:
                        // Same scheme as above: served with index 1 prints NV, any other index
                        // prints RV, and unserved prints FV.
                        if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate != null)
                        {
                            return PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceIndex == 1
                                ? this.GetLocalizedValue(PrintingTemplateTag.PrescriptionAttributeNVAbbrevText)
                                : this.GetLocalizedValue(PrintingTemplateTag.PrescriptionAttributeRVAbbrevText);
                        }
                        else
                        {
                            return this.GetLocalizedValue(PrintingTemplateTag.PrescriptionAttributeFVAbbrevText);
                        }

                    // The Null attribute and any value not listed here get no abbreviation.
                    case PrescriptionAttribute.Null:
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Set by the caller. Here it only decides whether warning slot 1 yields to the electronic
        /// MAR barcode.
        /// </summary>
        public bool HasOpioidsWarningCode { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeText1)]
        public string PrescriptionWarningCodeText1 { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeText2)]
        public string PrescriptionWarningCodeText2 { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeText3)]
        public string PrescriptionWarningCodeText3 { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeText4)]
        public string PrescriptionWarningCodeText4 { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeText5)]
        public string PrescriptionWarningCodeText5 { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeIcon1)]
        public string PrescriptionWarningCodeIcon1 { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeIcon2)]
        public string PrescriptionWarningCodeIcon2 { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeIcon3)]
        public string PrescriptionWarningCodeIcon3 { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeIcon4)]
        public string PrescriptionWarningCodeIcon4 { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeIcon5)]
        public string PrescriptionWarningCodeIcon5 { get; set; }

        /// <summary>
        /// Each WarningCodeEnabled slot pairs with an ElectronicEmarBarcodeEnabled slot below. Slot
        /// 1 is hidden only when the electronic MAR barcode prints and there is no opioid warning,
        /// and it is the exact inverse of ElectronicEmarBarcodeEnabled1.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeEnabled1)]
        public string PrescriptionWarningCodeEnabled1 => MustPrintElectronicEmarBarcode && !HasOpioidsWarningCode ? Collapsed : Visible;

        /// <summary>
        /// Slot 2 is the exact inverse of PrescriptionLabelElectronicEmarBarcodeEnabled2.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeEnabled2)]
        public string PrescriptionWarningCodeEnabled2 => MustPrintElectronicEmarBarcode ? Collapsed : Visible;

        /// <summary>
        /// Slot 3 gives way to any of the four barcodes. It is not the exact inverse of
        /// ElectronicEmarBarcodeEnabled3: with only EyeCon set, for example, both are collapsed.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelWarningCodeEnabled3)]
        public string PrescriptionWarningCodeEnabled3 => MustPrintElectronicEmarBarcode || MustPrintEyeConBarcode || MustPrintKirbyLesterBarcode || MustPrintKm3aBarcode ? Collapsed : Visible;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelToBePaid)]
        public string ToBePaid { get; set; }

        /// <summary>
        /// "F" without a precision uses the current culture's separator and default number of
        /// decimal digits.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionTaxableRxAmount)]
        public string PrescriptionTaxableRxAmount => TaxableRxAmount.ToString("F");

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelElectronicEmarBarCode)]
        public string PrescriptionLabelElectronicEmarBarCode { get; set; }

        /// <summary>
        /// Set by the caller. It drives every warning-slot and electronic MAR visibility value in
        /// this part.
        /// </summary>
        public bool MustPrintElectronicEmarBarcode { get; set; }

        /// <summary>
        /// Always the opposite of PrescriptionLabelAreWarningCodesEnabled, so warning codes and
        /// electronic MAR barcodes never show together.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelAreElectronicEmarBarcodesEnabled)]
        public string PrescriptionLabelAreElectronicEmarBarcodesEnabled => MustPrintElectronicEmarBarcode ? Visible : Collapsed;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelAreWarningCodesEnabled)]
        public string PrescriptionLabelAreWarningCodesEnabled => MustPrintElectronicEmarBarcode ? Collapsed : Visible;

        [PrintingMetaData(PrintingMetaDataItem.ElectronicMarProviderName)]
        public string ElectronicMarProviderName { get; set; }

        /// <summary>
        /// Shown only when the electronic MAR barcode prints and no opioid warning needs slot 1.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelElectronicEmarBarcodeEnabled1)]
        public string PrescriptionLabelElectronicEmarBarcodeEnabled1 => MustPrintElectronicEmarBarcode && !HasOpioidsWarningCode ? Visible : Collapsed;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelElectronicEmarBarcodeEnabled2)]
        public string PrescriptionLabelElectronicEmarBarcodeEnabled2 => MustPrintElectronicEmarBarcode ? Visible : Collapsed;

        /// <summary>
        /// The electronic MAR barcode gets slot 3 only if none of the EyeCon, Kirby Lester or Km3a
        /// barcodes claims it.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelElectronicEmarBarcodeEnabled3)]
        public string PrescriptionLabelElectronicEmarBarcodeEnabled3 => MustPrintElectronicEmarBarcode && !MustPrintEyeConBarcode && !MustPrintKirbyLesterBarcode && !MustPrintKm3aBarcode ? Visible : Collapsed;

        /// <summary>
        /// Set by the caller. Printing the EyeCon barcode also suppresses the Kirby Lester barcode
        /// and the electronic MAR barcode in slot 3.
        /// </summary>
        public bool MustPrintEyeConBarcode { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelEyeConBarcodeEnabled)]
        public string PrescriptionLabelEyeConBarcodeEnabled => MustPrintEyeConBarcode ? Visible : Collapsed;

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelEyeConBarcode)]
        public string PrescriptionLabelEyeConBarcode { get; set; }

        /// <summary>
        /// Set by the caller. The Kirby Lester barcode shows only when EyeCon is not printing.
        /// </summary>
        public bool MustPrintKirbyLesterBarcode { get; set; }

        /// <summary>
        /// EyeCon takes precedence: with both flags set, only the EyeCon barcode is visible.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelKirbyLesterBarcodeEnabled)]
        public string PrescriptionLabelKirbyLesterBarcodeEnabled => MustPrintKirbyLesterBarcode && !MustPrintEyeConBarcode ? Visible : Collapsed;
    }
}
