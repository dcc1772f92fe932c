/*
 * Supplies the text that print templates read for a prescription service: fees, details of the
 * previous and first fills, a multi-row medication report, product and quantity lines, and
 * balance-owing visibility flags. Each property carries a PrintingMetaData attribute that ties it
 * to a template item. Each one recomputes its value on every read from
 * PrescriptionServiceDataContract, the PrescriptionServiceStatistic list and
 * LastPrescriptionServiceSummaries, and fetches its labels through GetLocalizedValue. When the
 * source data is missing, most properties return an empty string instead of a partial line. The
 * previous-fill properties find the statistic whose service index is one below the current fill,
 * and the medication report columns all sort and truncate the summaries the same way so their
 * lines match.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public partial class PrintablePrescriptionServiceDataContract : PrintableReceiptDataContract, ICloneable
    {
        /// <summary>
        /// Adds the localized pharmacist abbreviation and ": " in front of the initials, and
        /// returns an empty string when there are no initials, so templates print no bare label.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.GetStakeholderInitials)]
        public string GetStakeholderInitials
        {
            get
            {
                return !string.IsNullOrEmpty(StakeholderInitials)
                           ? GetLocalizedValue(PrintingTemplateTag.PharmacistAbreviationText) + ": " + StakeholderInitials
                           : string.Empty;
            }
        }
        /// <summary>
        /// A null Stakeholder is read as empty initials, which leads GetStakeholderInitials to
        /// print nothing.
        /// </summary>
        public string StakeholderInitials => Stakeholder != null ? Stakeholder.Initials : string.Empty;

        /// <summary>
        /// A compliance pack fee with no value prints as empty. Otherwise the amount, formatted
        /// with "F" in the current culture, is inserted into the localized included-fee text.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PreparedForIncludedCompliancePackFee)]
        public string PrescriptionCompliancePackFee
        {
            get
            {
                return !PrescriptionServiceDataContract.PrescriptionServiceSpecific.CompliancePackFee.HasValue
                           ? string.Empty
                           : string.Format(GetLocalizedValue(PrintingTemplateTag.IncludedCompliancePackFeeText), PrescriptionServiceDataContract.PrescriptionServiceSpecific.CompliancePackFee.Value.ToString("F"));
            }
        }

        /// <summary>
        /// Rounds to two decimals before "F" formatting, so the result follows the current
        /// culture's decimal separator.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PharmacistFeeRounded)]
        public string PrescriptionPharmacistFeeRounded => Math.Round(PrescriptionServiceDataContract.PrescriptionServiceSpecific.PharmacistFee, 2).ToString("F");

        /// <summary>
        /// Prints only for a compound prepared for another establishment that has a packaging fee.
        /// Any other combination gives an empty string, so the fee line disappears from the
        /// receipt.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PackagingFeeRounded)]
        public string CompoundPackagingFeeRounded
        {
            get
            {
                return !PrescriptionServiceDataContract.IsCompound() || !PrescriptionServiceDataContract.Common.Compound.IsPreparedForAnotherEstablishment || !PrescriptionServiceDataContract.Common.Compound.PackagingFee.HasValue
                           ? string.Empty
                           : Math.Round(PrescriptionServiceDataContract.Common.Compound.PackagingFee.Value, 2).ToString("F");
            }
        }

        /// <summary>
        /// Uses the same three conditions as the packaging fee, but reads the compound's emergency
        /// transportation amount instead.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.TransportFeeRounded)]
        public string CompoundTransportFeeRounded
        {
            get
            {
                return !PrescriptionServiceDataContract.IsCompound() || !PrescriptionServiceDataContract.Common.Compound.IsPreparedForAnotherEstablishment || !PrescriptionServiceDataContract.Common.Compound.EmergencyTransportation.HasValue
                           ? string.Empty
                           : Math.Round(PrescriptionServiceDataContract.Common.Compound.EmergencyTransportation.Value, 2).ToString("F");
            }
        }

        /// <summary>
        /// Unlike the "F" fee properties above, this and the next three cost values are formatted
        /// with the invariant culture, so the decimal separator is always a period whatever the
        /// machine's culture.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.RxCostRounded)]
        public string PrescriptionRxCostRounded => Math.Round(PrescriptionServiceDataContract.PrescriptionServiceSpecific.RxCost, 2).ToString(CultureInfo.InvariantCulture);

        [PrintingMetaData(PrintingMetaDataItem.FeeMarkupRounded)]
        public string PrescriptionFeeMarkupRounded => Math.Round(PrescriptionServiceDataContract.PrescriptionServiceSpecific.FeeMarkup, 2).ToString(CultureInfo.InvariantCulture);

        [PrintingMetaData(PrintingMetaDataItem.FeeUpChargeRounded)]
        public string PrescriptionFeeUpChargeRounded => Math.Round(PrescriptionServiceDataContract.PrescriptionServiceSpecific.FeeUpCharge, 2).ToString(CultureInfo.InvariantCulture);

        [PrintingMetaData(PrintingMetaDataItem.TotalCostRounded)]
        public string PrescriptionTotalCostRounded => Math.Round(PrescriptionServiceDataContract.PrescriptionServiceSpecific.TotalCost, 2).ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Describes the fill just before the current one. For example, when the current
        /// ServiceIndex is 3, it looks for the statistic with ServiceIndex 2.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.LastFillInfo)]
        public string LastFill
        {
            get
            {
                if (PrescriptionServiceStatistic == null)
                    return string.Empty;
                // The same predecessor lookup is repeated in LastFillQtyDaysAgo, OldPrice and
                // PreviousPaid, so all of them describe the same earlier fill.
                var lastStatistic = PrescriptionServiceStatistic.FirstOrDefault(p => p.ServiceIndex == PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceIndex - 1);

                if (lastStatistic == null)
                    return string.Empty;

                // A missing service date leaves the date blank but still prints the label, the
                // fixed five-space gap and the transaction number.
                return GetLocalizedValue(PrintingTemplateTag.LastFillText) + ": "
                    + (lastStatistic.ServiceDate.HasValue ? ToShortDateString(lastStatistic.ServiceDate.Value, true) : string.Empty)
                    + "     " + GetLocalizedValue(PrintingTemplateTag.PrescriptionTxNumberHashKeyText) + ": " + lastStatistic.TxNumber.Value;
            }
        }

        /// <summary>
        /// Builds "quantity form, N days ago" from the previous fill's issued quantity and the
        /// current medication form.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.LastFillQtyDaysAgo)]
        public string LastFillQtyDaysAgo
        {
            get
            {
                if (PrescriptionServiceStatistic == null)
                    return string.Empty;
                var lastStatistic = PrescriptionServiceStatistic.FirstOrDefault(p => p.ServiceIndex == PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceIndex - 1);

                if (lastStatistic == null)
                    return string.Empty;

                // Both dates are cut to their calendar day before subtracting, so a fill at 23:00
                // and a current service at 09:00 two calendar days later give 2. If either date is
                // missing, NotAvailableText is used instead of a number.
                return Format(lastStatistic.QtyIssued) + " "
                    + PrescriptionServiceDataContract.Common.MedicationForm + ", "
                    + string.Format(GetLocalizedValue(PrintingTemplateTag.PrescriptionLastDispenseDaysAgoText), PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue && lastStatistic.ServiceDate.HasValue ? (PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.Value.Date - lastStatistic.ServiceDate.Value.Date).Days.ToString() : NotAvailableText);
            }
        }

        /// <summary>
        /// When both staff ids are set and are the same person, prints only the pharmacist's two
        /// initials. When they differ, prints technician initials, a slash, then pharmacist
        /// initials, for example "AB/CD". If either id is empty, prints nothing.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionFillByFormattedNames)]
        public string PrescriptionFillByFormattedNames
        {
            get
            {
                return PharmacistUniqueId != Guid.Empty && PharmacyTechnicianUniqueId != Guid.Empty
                    ? PharmacistUniqueId.Equals(PharmacyTechnicianUniqueId)
                    ? $"{PharmacistFirstName.Substring(0, 1)}{PharmacistLastName.Substring(0, 1)}"
                    : $"{PharmacyTechnicianFirstName.Substring(0, 1)}{PharmacyTechnicianLastName.Substring(0, 1)}/{PharmacistFirstName.Substring(0, 1)}{PharmacistLastName.Substring(0, 1)}"
                    : string.Empty;
            }
        }

        /// <summary>
        /// Rounds the previous fill's total cost and adds it after a five-space indent and a dollar
        /// sign. The number uses default ToString formatting, not "F".
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.OldPrice)]
        public string OldPrice
        {
            get
            {
                if (PrescriptionServiceStatistic == null)
                    return string.Empty;

                Pharmacy.DataContract.Prescription.PrescriptionServiceStatistic lastStatistic;
                lastStatistic = PrescriptionServiceStatistic.FirstOrDefault(p => p.ServiceIndex == PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceIndex - 1);

                if (lastStatistic == null)
                    return string.Empty;

                return "     " + GetLocalizedValue(PrintingTemplateTag.OldPriceText) + ": $" + Math.Round(lastStatistic.TotalCost, 2);
            }
        }

        /// <summary>
        /// Amount the patient paid on the previous fill: total cost minus discount minus covered
        /// amount, where missing discount or coverage count as zero. For example, 50.00 − 5.00 −
        /// 30.00 gives "15.00".
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PreviousPaid)]
        public string PreviousPaid
        {
            get
            {
                if (PrescriptionServiceStatistic == null)
                    return string.Empty;

                Pharmacy.DataContract.Prescription.PrescriptionServiceStatistic lastStatistic;
                lastStatistic = PrescriptionServiceStatistic.FirstOrDefault(p => p.ServiceIndex == PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceIndex - 1);

                if (lastStatistic == null)
                    return string.Empty;

                return Math.Round(lastStatistic.TotalCost - lastStatistic.Discount.GetValueOrDefault() - lastStatistic.CoveredAmount.GetValueOrDefault(), 2).ToString("F");
            }
        }

        /// <summary>
        /// On the first fill (ServiceIndex 1) there is no earlier fill to describe, so it returns
        /// empty even if a statistic with index 1 exists.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.FirstFillInfo)]
        public string FirstFill
        {
            get
            {
                if (PrescriptionServiceStatistic == null || PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceIndex == 1)
                    return string.Empty;

                Pharmacy.DataContract.Prescription.PrescriptionServiceStatistic lastStatistic;
                // The variable name is shared with the previous-fill properties, but here it holds
                // the statistic with ServiceIndex 1, the first fill.
                lastStatistic = PrescriptionServiceStatistic.FirstOrDefault(p => p.ServiceIndex == 1);

                if (lastStatistic == null)
                    return string.Empty;

                return GetLocalizedValue(PrintingTemplateTag.FirstFillText) + ": "
                    + (lastStatistic.ServiceDate.HasValue ? ToShortDateString(lastStatistic.ServiceDate.Value, true) : string.Empty)
                    + "     " + GetLocalizedValue(PrintingTemplateTag.PrescriptionTxNumberHashKeyText) + ": " + lastStatistic.TxNumber.Value;
            }
        }

        /// <summary>
        /// The medication report columns (this one and the five after it) each sort the summaries
        /// by ServiceDate, newest first, keep at most MedicationReportRows entries, and end every
        /// entry with NewLine, even when its value is empty. Because LINQ ordering is stable, row n
        /// of each column refers to the same summary. Summaries with no date sort last.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.MedicationReportRxNumbers)]
        public string MedicationReportRxNumbers
        {
            get
            {
                return LastPrescriptionServiceSummaries == null ?
                    string.Empty :
                    LastPrescriptionServiceSummaries.OrderByDescending(s => s.ServiceDate).Take(MedicationReportRows).Aggregate(string.Empty, (current, dc) => current + FormatRxNumber(dc.RxNumber) + NewLine);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.MedicationReportQuantities)]
        public string MedicationReportQuantities
        {
            get
            {
                // Prints one issued-quantity line per report row, using the shared ordering so it
                // lines up with the Rx number column.
                return LastPrescriptionServiceSummaries == null ?
                    string.Empty :
                    LastPrescriptionServiceSummaries.OrderByDescending(s => s.ServiceDate).Take(MedicationReportRows).Aggregate(string.Empty, (current, dc) => current + Format(dc.QtyIssued) + NewLine);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.MedicationReportProducts)]
        public string MedicationReportProducts
        {
            get
            {
                // Short product form: name and form only. MedicationReportProductsLong adds the
                // strength between them.
                return LastPrescriptionServiceSummaries == null ?
                    string.Empty :
                    LastPrescriptionServiceSummaries.OrderByDescending(s => s.ServiceDate).Take(MedicationReportRows).Aggregate(string.Empty, (current, dc) => current + dc.MedicationName + " " + dc.MedicationForm + NewLine);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.MedicationReportProductsLongForm)]
        public string MedicationReportProductsLong
        {
            get
            {
                return LastPrescriptionServiceSummaries == null ?
                    string.Empty :
                    LastPrescriptionServiceSummaries.OrderByDescending(s => s.ServiceDate).Take(MedicationReportRows).Aggregate(string.Empty, (current, dc) => current + dc.MedicationName + " " + dc.MedicationStrength + " " + dc.MedicationForm + NewLine);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.MedicationReportServiceDates)]
        public string MedicationReportServiceDates
        {
            get
            {
                // A summary with no service date still produces an empty line, which keeps this
                // column the same height as the others.
                return LastPrescriptionServiceSummaries == null ?
                    string.Empty :
                    LastPrescriptionServiceSummaries.OrderByDescending(s => s.ServiceDate).Take(MedicationReportRows).Aggregate(string.Empty, (current, dc) => current + (dc.ServiceDate.HasValue ? ToShortDateString(dc.ServiceDate.Value, true) : string.Empty) + NewLine);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.MedicationReportRefills)]
        public string MedicationReportRefills
        {
            get
            {
                // Refill count is printed only when its ValueType is Present. Otherwise the row is
                // blank, but its NewLine is still written.
                return LastPrescriptionServiceSummaries == null ? string.Empty : LastPrescriptionServiceSummaries.OrderByDescending(s => s.ServiceDate).Take(MedicationReportRows).Aggregate(string.Empty, (current, dc) => current + (dc.RemainingRefills.ValueType == RefillValueType.Present ? dc.RemainingRefills.Value.ToString(CultureInfo.InvariantCulture) : string.Empty) + NewLine);
            }
        }

        /// <summary>
        /// Builds "quantity product (strength) form" for non-compound prescriptions. When
        /// balance-owing deliveries exist, the quantity becomes "part/whole".
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.RegularProduct)]
        public string RegularProduct
        {
            get
            {
                if (PrescriptionServiceDataContract.Common.IsCompound)
                    return string.Empty;

                var qty = Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued);

                // The split quantity applies only when balance-owing items exist. Without them,
                // qty stays the full issued quantity.
                if(PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing?.Items != null && PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.Any())
                {
                    // In the next-printing case, the part is what remains after earlier
                    // deliveries. For example, 90 issued with 60 already delivered prints "30/90".
                    if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.NextBalanceOwingPrinting)
                    {
                        if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued != null)
                        {
                            qty = Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued - PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.TotalQtyIssued()) + "/" + qty;
                        }
                        else
                        {
                            // When QtyIssued is null, the whole is unknown and is printed as "?".
                            qty = Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued - PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.TotalQtyIssued()) + "/?";
                        }
                    }
                    else
                    {
                        // Otherwise the part is the quantity of the last item in the Items array.
                        // For example, a last delivery of 20 out of 90 prints "20/90".
                        if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued != null)
                        {
                            qty = Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.Last().QtyIssued) + "/" + qty;
                        }
                        else
                        {
                            qty = Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.Last().QtyIssued) + "/?";
                        }
                    }
                }

                string productName;
                string medicationStrength;
                string medicationForm;
                PrescriptionServiceBalanceOwingItemDataContract item;
                // A balance-owing item that overrides the product supplies the name, strength and
                // form. Otherwise they come from the prescription's common data.
                if(PrescriptionServiceDataContract.TryGetBalanceOwingItemWithOverriddenProduct(out item))
                {
                    productName = item.ProductName;
                    medicationStrength = item.MedicationStrength;
                    medicationForm = item.MedicationForm;                    
                }
                else
                {
                    productName = PrescriptionServiceDataContract.Common.ProductName;
                    medicationStrength = PrescriptionServiceDataContract.Common.MedicationStrength;
                    medicationForm = PrescriptionServiceDataContract.Common.MedicationForm;
                }
                
                // Strength is wrapped in parentheses only when it is present, so an empty strength
                // does not leave "()" in the line.
                return
                    $"{qty} {productName}{(!string.IsNullOrEmpty(medicationStrength) ? " (" + medicationStrength + ")" : string.Empty)} {medicationForm}";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.RegularProductWithoutQty)]
        public string RegularProductWithoutQty
        {
            // Same product text as RegularProduct, but always taken from the common data, with no
            // balance-owing override and no quantity.
            get { return PrescriptionServiceDataContract.Common.IsCompound ? string.Empty : $"{PrescriptionServiceDataContract.Common.ProductName}{(!string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.MedicationStrength) ? " (" + PrescriptionServiceDataContract.Common.MedicationStrength + ")" : string.Empty)} {PrescriptionServiceDataContract.Common.MedicationForm}"; }
        }

        /// <summary>
        /// Prints "quantity product" for the outstanding balance. It needs a balance-owing status
        /// and a known issued quantity, and returns empty otherwise.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyBalanceOwingMedicationName)]
        public string QtyOwedMedicationName
        {
            get {
                if(PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwingStatus != Pharmacy.DataContract.Common.BalanceOwingStatus.NoBalanceOwing && PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued != null)
                {
                    // By default, the quantity is what is still owed: issued minus the
                    // balance-owing total already issued. For example, 90 − 60 gives 30.
                    var qty = PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued - PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwingTotalQtyIssued;
                    // With more than one delivery and no next-printing flag, it instead shows the
                    // quantity of the delivery with the highest DeliveryIndex. This differs from
                    // RegularProduct, which takes the last array element without sorting.
                    if(PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing?.Items != null && PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.Length > 1 && !PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.NextBalanceOwingPrinting)
                    {
                        qty = PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.OrderBy(i => i.DeliveryIndex).Last().QtyIssued;
                    }
                    return $"{Format(qty)} {PrescriptionServiceDataContract.Common.ProductName}";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Shared builder for the owed quantity: returns the given label followed by the number.
        /// Returns an empty string when there is no balance owing, and only the label when
        /// QtyIssued is null.
        /// </summary>
        private string InternalQtyOwed(string text)
        {
            if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwingStatus != Pharmacy.DataContract.Common.BalanceOwingStatus.NoBalanceOwing)
            {
                var ret = text;
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued != null)
                {
                    // When the next balance-owing printing is pending, the owed amount prints as
                    // "0". Otherwise it is issued minus balance-owing total issued.
                    if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing != null && PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.NextBalanceOwingPrinting)
                        ret += "0";
                    else
                        ret += Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued - PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwingTotalQtyIssued);
                }
                return ret;
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Passes the localized owed label with a trailing space, so the output reads like "Owed
        /// 30".
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.RegularProductBalanceOwing)]
        public string QtyOwed => InternalQtyOwed(GetLocalizedValue(PrintingTemplateTag.OwedText) + " ");

        /// <summary>
        /// This flag and the next one are complements: exactly one of them is Visible for any
        /// balance-owing status, which lets a template switch between two layouts.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.IsBalanceOwingVisibility)]
        public string IsBalanceOwingVisibility => PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwingStatus == Pharmacy.DataContract.Common.BalanceOwingStatus.NoBalanceOwing ? Collapsed : Visible;

        [PrintingMetaData(PrintingMetaDataItem.IsNotBalanceOwingVisibility)]
        public string IsNotBalanceOwingVisibility => PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwingStatus == Pharmacy.DataContract.Common.BalanceOwingStatus.NoBalanceOwing ? Visible : Collapsed;

        /// <summary>
        /// Visible only when a balance is owed and _displayDINOnPatientLabelParam is false.
        /// Otherwise it is Collapsed.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.IsBalanceOwingAccordingToParamVisibility)]
        public string IsBalanceOwingAccordingToParamVisibility => (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwingStatus != Pharmacy.DataContract.Common.BalanceOwingStatus.NoBalanceOwing &&
                                                                   !_displayDINOnPatientLabelParam) ? Visible : Collapsed;
    }
}
