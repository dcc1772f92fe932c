/*
 * Exposes a prescription service record as strings for printing templates, each tagged with a
 * PrintingMetaData item so a template can bind to it. Most getters read the wrapped
 * PrescriptionServiceDataContract on every access, so a value reflects the contract as it stands
 * when the template asks for it. Visibility getters return the base's Visible, Collapsed or Hidden
 * strings. Text getters build wording from localized tags via GetLocalizedValue, and dates via
 * ToShortDateString, CultureInfo and TimeZoneInfo. The flags on PrintableHoaCalendarDataContract
 * choose which of drug appearance, decoded sig and indication appear, and pharmacist details come
 * from settable properties the caller fills before printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    ///     Data contract for printable prescription service data
    /// </summary>
    public partial class PrintablePrescriptionServiceDataContract : PrintableReceiptDataContract, ICloneable
    {
        /// <summary>
        ///     Property to prescription balance owning quantity
        ///     visibility if the prescription contains only one
        ///     balance owing remaining
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionBalanceOwingQtyOwedRemainingVisibility)]
        public string IsBalanceOwingQtyOwedRemainingVisibility =>
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing != null &&
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items != null &&
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.Length == 1 &&
            !PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.NextBalanceOwingPrinting
            ? Visible
            : Collapsed;

        /// <summary>
        ///     Property to prescription balance owning quantity
        ///     visibility if the prescription contains more than
        ///     one balance owing remaining
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionBalanceOwingQtyOwedCompleteVisibility)]
        public string IsBalanceOwingQtyOwedCompleteVisibility =>
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing != null &&
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items != null &&
            (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.Length > 1 ||
             PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.NextBalanceOwingPrinting)
                ? Visible
                : Collapsed;

        /// <summary>
        /// Fits product name and strength into one barcode text line and joins them with a single
        /// space. subtractedCharacters narrows the usable width below the 20 characters left after
        /// the 2 reserved. Example with no subtraction: strength "500 mg" (6) gets min(6, 20 -
        /// min(6, 12)) = 6 columns, so the name gets 14 and a 26-character name is cut to its first
        /// 14 characters. A 30-character strength gets min(30, 20 - 12) = 8 columns, so the name
        /// still keeps 12.
        /// </summary>
        public string FormatMedicationName(int subtractedCharacters = 0)
        {
            // Total width of the barcode line, in characters.
            var barcodeNthLine = 22;
            // Caps how much of the strength's length is set aside for the name before the
            // strength's share is worked out. A strength longer than this still leaves the name at
            // least this many columns.
            var minimumStrengthSpaces = 12;

            var charactersReservedForStrength = 0;

            // Width left for name plus strength. With 0 subtracted this is 22 - 2 = 20, with 5
            // subtracted it is 15.
            var subtractedSpacesAndBarcodeNthLine = barcodeNthLine - (subtractedCharacters + 2);

            // A subtraction of more than 20 does not shrink the line to nothing. Instead it falls
            // back to the full 20-character width, so 25 subtracted gives 20, not -5.
            if (subtractedSpacesAndBarcodeNthLine < 0) subtractedSpacesAndBarcodeNthLine = barcodeNthLine - 2;

            // Without a strength nothing is reserved, and the whole width goes to the name. The
            // outer Math.Max keeps the reservation from going negative.
            if (!string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.MedicationStrength))
                charactersReservedForStrength = Math.Max(0, Math.Min(PrescriptionServiceDataContract.Common.MedicationStrength.Length,
                    subtractedSpacesAndBarcodeNthLine - Math.Min(PrescriptionServiceDataContract.Common.MedicationStrength.Length, minimumStrengthSpaces)));

            // The name gets whatever the strength did not take. When exactly 20 is subtracted this
            // is 0, and the name is cut to an empty string.
            var charactersReservedForMedicationName = subtractedSpacesAndBarcodeNthLine - charactersReservedForStrength;

            // ProductName must not be null, since its Length is read. A name that already fits is
            // used as is.
            var medicationName = PrescriptionServiceDataContract.Common.ProductName.Length > charactersReservedForMedicationName
                ? PrescriptionServiceDataContract.Common.ProductName.Substring(0, charactersReservedForMedicationName)
                : PrescriptionServiceDataContract.Common.ProductName;

            // The strength is cut to its reserved width the same way the name is, and becomes
            // empty when absent.
            var medicationStrength = !string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.MedicationStrength)
                ? PrescriptionServiceDataContract.Common.MedicationStrength.Length > charactersReservedForStrength
                    ? PrescriptionServiceDataContract.Common.MedicationStrength.Substring(0, charactersReservedForStrength)
                    : PrescriptionServiceDataContract.Common.MedicationStrength
                : string.Empty;

            // With no strength the result still ends in the separating space, for example
            // "Amoxicillin ".
            return string.Format("{0} {1}", medicationName, medicationStrength);
        }

        /// <summary>
        ///     Property to prescription compound composition
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionCompoundComposition)]
        public string CompoundComposition =>
            PrescriptionServiceDataContract.Common.IsCompound
                ? string.Format("{0} {1}{2} {3}", Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued),
                    PrescriptionServiceDataContract.Common.ProductName, GetLocalizedValue(PrintingTemplateTag.ColonText),
                    GetCompositions(PrescriptionServiceDataContract.Common.Compound, " / "))
                : string.Empty;

        /// <summary>
        ///     Property to prescription compound composition format
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionCompoundCompositionName)]
        public string CompoundCompositionName
        {
            // Builds "<qty> <product>" for non-compound services only. Compounds get an empty
            // string here and are described by CompoundComposition instead.
            get
            {
                // IsCompound is the property on Common here, while CompoundExpirationDate uses the
                // IsCompound() call on the contract.
                if (!PrescriptionServiceDataContract.Common.IsCompound)
                {
                    // Without balance-owing items this plain issued quantity is the whole quantity
                    // text.
                    var formatItemQtyPartOfName = Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued);

                    //balance owing formatting...
                    if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing != null &&
                        PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items != null &&
                        PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.Any())
                    {
                        /*if next balance owing, most applicable as 1"5 of 45ml" bottle*/
                        if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.NextBalanceOwingPrinting)
                            formatItemQtyPartOfName =
                                Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued -
                                       PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.TotalQtyIssued()) +
                                "/" + formatItemQtyPartOfName;
                        /*if complete prescription, most applicable as 40/40 of 45ml bottle*/
                        else
                            formatItemQtyPartOfName =
                                Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.BalanceOwing.Items.Last().QtyIssued) + "/" +
                                formatItemQtyPartOfName;
                    }

                    // Example: QtyIssued 45 with balance-owing items totalling 30 while the next
                    // balance owing is printing gives "15/45 <product>". With the last item's
                    // QtyIssued 40 and no next printing it gives "40/45 <product>".
                    return string.Format("{0} {1}", formatItemQtyPartOfName,
                        PrescriptionServiceDataContract.Common.ProductName);
                }

                // Compound services print their quantity in CompoundComposition, so this text is
                // left empty for them.
                return string.Empty;
            }
        }

        /// <summary>
        ///     Property to prescription not compound visibility
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNotCompoundVisibility)]
        public string PrescriptionNotCompoundVisibility =>
            !PrescriptionServiceDataContract.Common.IsCompound
                ? Visible
                : Collapsed;

        /// <summary>
        /// Returns Hidden rather than Collapsed when there is no previous paid amount, so this is
        /// the one getter here that uses the Hidden value.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionPreviousPaidVisibility)]
        public string PrescriptionPreviousPaidVisibility =>
            !string.IsNullOrWhiteSpace(PreviousPaid) ? Visible : Hidden;

        /// <summary>
        /// Exact opposite of PrescriptionNotCompoundVisibility, so a template shows exactly one of
        /// the two blocks.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionCompoundVisibility)]
        public string PrescriptionCompoundVisibility =>
            !PrescriptionServiceDataContract.Common.IsCompound
                ? Collapsed
                : Visible;

        /// <summary>
        ///     Property to prescription compound type
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionCompoundType)]
        public string CompoundType =>
            PrescriptionServiceDataContract.Common.IsCompound
            && PrescriptionServiceDataContract.Common.Compound.CompoundType != null
            && PrescriptionServiceDataContract.Common.Compound.CompoundType.Name != null
                ? PrescriptionServiceDataContract.Common.Compound.CompoundType.Name.GetCurrentString(CultureInfo)
                : string.Empty;

        /// <summary>
        ///     Property to prescription compound detail
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionCompoundDetail)]
        public string CompoundDetail =>
            PrescriptionServiceDataContract.Common.IsCompound
            && PrescriptionServiceDataContract.Common.Compound.CompoundDetail != null
            && PrescriptionServiceDataContract.Common.Compound.CompoundDetail.Name != null
                ? PrescriptionServiceDataContract.Common.Compound.CompoundDetail.Name.GetCurrentString(CultureInfo)
                : string.Empty;

        /// <summary>
        ///     Property to prescription compound expiration date
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionCompoundExpirationDate)]
        public string CompoundExpirationDate
        {
            // Gives an expiry date only for compound services that are not deferred. Every other
            // case gives an empty string.
            get
            {
                // IsCompound() and IsDeferred() are calls on the contract itself, not the
                // Common.IsCompound flag read elsewhere in this class.
                if (PrescriptionServiceDataContract.IsCompound() && !PrescriptionServiceDataContract.IsDeferred())
                {
                    // ServiceDate is first turned into machine local time and then converted into
                    // the print TimeZoneInfo before the days are added. The day shown is therefore
                    // the calendar day in the print zone.
                    var compoundDuration = PrescriptionServiceDataContract.Common.Compound.ExpirationDuration;

                    // Without a duration there is no date to compute, so the field prints blank
                    // even for a compound service.
                    if (!compoundDuration.HasValue)
                    {
                        // The date is ServiceDate in the print time zone plus the duration in
                        // days. This step relies on ServiceDate having a value. Example: a service
                        // on the 1st with a 30-day duration prints the 31st.
                        return string.Empty;
                    }

                    // expiration date
                    return
                        ToShortDateString(
                            TimeZoneInfo.ConvertTime(PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.Value.ToLocalTime(), TimeZoneInfo)
                                                           .AddDays(PrescriptionServiceDataContract.Common.Compound.ExpirationDuration.Value),
                            true);
                }

                // is not compound
                return string.Empty;
            }
        }

        /// <summary>
        ///     Property to prescription special programs
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionSpecialPrograms)]
        public string PrescriptionSpecialPrograms
        {
            // Lists only considerations of type SpecialPrograms, in the order they appear. The
            // localized program label goes before the first entry only, and later entries follow
            // ", ".
            get
            {
                // Stays empty, and the property returns "", when the list is null or holds no
                // special-program entries.
                string specialConsiderations = string.Empty;
                // A null list is treated as empty.
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations != null)
                {
                    foreach (var consideration in PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations)
                    {
                        // Entries whose SpecialConsideration is null are skipped, as are entries
                        // of other types.
                        if (consideration.SpecialConsideration != null && consideration.SpecialConsideration.Type == SpecialConsiderationType.SpecialPrograms)
                        {
                            // An empty accumulator means this is the first matching entry, so it
                            // gets the label instead of a comma.
                            if (string.IsNullOrEmpty(specialConsiderations))
                            {
                                specialConsiderations += $"{GetLocalizedValue(PrintingTemplateTag.PrescriptionSpecialProgramText)} ";
                            }
                            else
                            {
                                specialConsiderations += ", ";
                            }

                            // Example entry: code SP1 with exception drug code X9 and both dates
                            // gives "SP1 - X9 <from> d1 <to> d2". A second entry adds ", SP2".
                            specialConsiderations += $"{consideration.SpecialConsiderationCode}";

                            // The exception drug code is appended only when present, so entries
                            // without one show the code alone.
                            if (!string.IsNullOrEmpty(consideration.ExceptionDrugCode))
                            {
                                specialConsiderations += " - " + consideration.ExceptionDrugCode;
                            }

                            // Each date part is independent, so an entry can show only a start,
                            // only an end, or neither.
                            if (consideration.StartDate.HasValue)
                            {
                                specialConsiderations += $" {GetLocalizedValue(PrintingTemplateTag.PrescriptionFromText)} {ToShortDateString(consideration.StartDate.Value, true)}";
                            }

                            if (consideration.EndDate.HasValue)
                            {
                                specialConsiderations += $" {GetLocalizedValue(PrintingTemplateTag.PrescriptionToText)} {ToShortDateString(consideration.EndDate.Value, true)}";
                            }
                        }
                    }
                }

                // The result has no trailing separator, because commas are only written before an
                // entry.
                return specialConsiderations;
            }
        }

        /// <summary>
        /// The refill count wording comes wholly from FormattedNumberOfRefills on the prescription
        /// part.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.NumberOfRefills)]
        public string NumberOfRefills =>             
            PrescriptionServiceDataContract.PrescriptionSpecific.FormattedNumberOfRefills();
        

        /// <summary>
        ///     Property to prescription service prescriptoin without drug name
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionWithoutDrugName)]
        public override string PrescriptionWithoutDrugName
        {
            // Picks a generic product wording from the prescription attribute, for places where
            // the drug name is not printed.
            get
            {
                switch (PrescriptionServiceDataContract.PrescriptionSpecific.Attribute)
                {
                    // Normal and cancelled prescriptions share the prescribed-product wording.
                    case PrescriptionAttribute.NormalPrescription:
                    case PrescriptionAttribute.CancelledPrescription:
                        return GetLocalizedValue(PrintingTemplateTag.PrescriptionPrescribedProductText);
                    case PrescriptionAttribute.OverTheCounter:
                        return GetLocalizedValue(PrintingTemplateTag.PrescriptionOtcProductText);
                    case PrescriptionAttribute.AdministrativeService:
                        return GetLocalizedValue(PrintingTemplateTag.PrescriptionAdministrativeServiceText);
                    // Any other attribute value prints nothing.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        ///     Property to prescription total additional fee
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionPharmacistAdditionalFee)]
        public string PrescriptionPharmacistAdditionalFeeRounded =>
            Math.Round((PrescriptionServiceDataContract.PrescriptionServiceSpecific.CompoundingCharge.GetValueOrDefault() +
                        PrescriptionServiceDataContract.PrescriptionServiceSpecific.CompliancePackFee.GetValueOrDefault()), 2)
                .ToString("F");

        /// <summary>
        ///     Property to prescription total fees
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionPharmacistAllFees)]
        public string PrescriptionPharmacistAllFeesRounded =>
            Math.Round((PrescriptionServiceDataContract.PrescriptionServiceSpecific.PharmacistFee +
                        PrescriptionServiceDataContract.PrescriptionServiceSpecific.CompoundingCharge.GetValueOrDefault() +
                        PrescriptionServiceDataContract.PrescriptionServiceSpecific.CompliancePackFee.GetValueOrDefault()), 2)
                .ToString(System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        ///     Property to prescription TX #
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionTxNumber)]
        public string PrescriptionTxNumber => PrescriptionServiceDataContract.PrescriptionServiceSpecific.TxNumber != null
            ? PrescriptionServiceDataContract.PrescriptionServiceSpecific.TxNumber.ToString()
            : string.Empty;

        /// <summary>
        /// Property to prescription distribution type
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.DistributionType)]
        public string DistributionType { get; set; }
        /// <summary>
        ///     Property to barcode of a prescription
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLabelBarcode)]
        public string PrescriptionLabelBarcode =>
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.DispenserTransmissionNumber.HasValue
                ? PrescriptionServiceDataContract.PrescriptionServiceSpecific.DispenserTransmissionNumber.Value.ToString("0000000000")
                : RxNumber;

        /// <summary>
        /// Raw appearance text. The getters below add parentheses or flag checks on top of it.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDrugAppearance)]
        public string PrescriptionDrugAppearance => PrescriptionServiceDataContract.Common.MedicationAppearance;

        /// <summary>
        /// Joins "(appearance)", the decoded sig and the indication, each only when present and its
        /// HOA calendar flag is on. Example with all three: "(white round) Take 1 daily - for
        /// pain".
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDecodedSigDrugAppearance)]
        public string PrescriptionDecodedSigDrugAppearance
        {
            get
            {
                var sigDrug = string.Empty;
                // The appearance goes first and sets the text, so it is the only part without a
                // leading space.
                if (!string.IsNullOrEmpty(PrescriptionDrugAppearance)
                    && PrintableHoaCalendarDataContract.IsDrugAppearance)
                {
                    sigDrug = string.Format("({0})", PrescriptionDrugAppearance);
                }

                // Every later part is written with a leading space, which the final Trim removes
                // when the appearance is absent.
                if (!string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.SigDecoded)
                    && PrintableHoaCalendarDataContract.IsDecodedSig)
                {
                    sigDrug += string.Format(" {0}", PrescriptionServiceDataContract.Common.SigDecoded);
                }

                // The indication is set apart by " -" only when something precedes it. With
                // appearance but no sig this gives "(white round) - for pain".
                if (!string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.IndicationDecoded)
                    && PrintableHoaCalendarDataContract.IsIndication)
                {
                    if (!string.IsNullOrEmpty(sigDrug))
                    {
                        sigDrug += " -";
                    }

                    sigDrug += string.Format(" {0}", PrescriptionServiceDataContract.Common.IndicationDecoded);
                }

                // Trim drops the leading space left when the first part shown is the sig or the
                // indication.
                return sigDrug.Trim();
            }
        }

        /// <summary>
        /// Same joining as PrescriptionDecodedSigDrugAppearance but without the appearance.
        /// Example: "Take 1 daily - for pain", or just "for pain" when the sig is off.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDecodedSigIndicationWhenNeeded)]
        public string PrescriptionDecodedSigIndicationWhenNeeded
        {
            get
            {
                // Both parts start with a space, so the result relies on the Trim at the end.
                var sigDrug = string.Empty;
                
                if (!string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.SigDecoded)
                    && PrintableHoaCalendarDataContract.IsDecodedSig)
                {
                    sigDrug += string.Format(" {0}", PrescriptionServiceDataContract.Common.SigDecoded);
                }

                if (!string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.IndicationDecoded)
                    && PrintableHoaCalendarDataContract.IsIndication)
                {
                    if (!string.IsNullOrEmpty(sigDrug))
                    {
                        sigDrug += " -";
                    }

                    sigDrug += string.Format(" {0}", PrescriptionServiceDataContract.Common.IndicationDecoded);
                }

                return sigDrug.Trim();
            }
        }

        /// <summary>
        /// Appearance alone, without the parentheses used in PrescriptionDecodedSigDrugAppearance,
        /// and empty when the flag is off.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDrugAppearanceWhenNeeded)]
        public string PrescriptionDrugAppearanceWhenNeeded
        {
            get
            {
                var sigDrug = string.Empty;
                if (!string.IsNullOrEmpty(PrescriptionDrugAppearance)
                    && PrintableHoaCalendarDataContract.IsDrugAppearance)
                {
                    sigDrug = string.Format("{0}", PrescriptionDrugAppearance);
                }

                return sigDrug.Trim();
            }
        }

        /// <summary>
        /// Shows the additional-info block only when IncludeAdditionalInfo is true.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionAdditionalInfoVisibility)]
        public string PrescriptionAdditionalInfoVisibility =>
            !IncludeAdditionalInfo
                ? Collapsed
                : Visible;

        /// <summary>
        /// These pharmacist name, license and type values are set by the caller. The formatted
        /// pharmacist getter reads them as they are at print time.
        /// </summary>
        public string PharmacistFirstName { get; set; }

        public string PharmacistLastName { get; set; }

        public string PharmacistLicense { get; set; }

        public string PharmacistProfessionalType { get; set; }

        public string PharmacyTechnicianFirstName { get; set; }

        public string PharmacyTechnicianLastName { get; set; }

        public Guid PharmacistUniqueId { get; set; }

        public Guid PharmacyTechnicianUniqueId { get; set; }


        /// <summary>
        /// Adds license and professional type in parentheses when known. Example: "First Last (LIC
        /// - TYPE)", "First Last (TYPE)", "First Last (LIC)" or just "First Last".
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PharmacistFormattedWithLicenseAndProfessionalType)]
        public string PharmacistFormattedWithLicenseAndProfessionalType
        {
            get
            {
                // This first branch checks the type only for null, while the next branch checks it
                // for empty. A non-null type with a license takes this branch.
                if (PharmacistProfessionalType != null &&
                         !string.IsNullOrEmpty(PharmacistLicense))
                    return
                        $"{PharmacistFirstName} {PharmacistLastName} ({PharmacistLicense} - {PharmacistProfessionalType})";
                if (!string.IsNullOrEmpty(PharmacistProfessionalType))
                    return $"{PharmacistFirstName} {PharmacistLastName} ({PharmacistProfessionalType})";
                if (!string.IsNullOrEmpty(PharmacistLicense))
                    return $"{PharmacistFirstName} {PharmacistLastName} ({PharmacistLicense})";
                // Null name parts become empty text, so a missing first name leaves a leading
                // space.
                return $"{PharmacistFirstName} {PharmacistLastName}";
            }
        }

        /// <summary>
        ///     Property for sub not allowed to print labels, only display text
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.OriginalPrescriptionNoSubstitution)]
        public string OriginalPrescriptionNoSubstitution =>
            PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductSubstitution.HasValue
            && PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductSubstitution.IsNotSubstitute()
                ? GetLocalizedValue(PrintingTemplateTag.OriginalPrescriptionNoSubstitutionText)
                : string.Empty;

        /// <summary>
        /// Collects RAMQ exception codes behind a localized label. Special-program entries
        /// contribute their exception drug code, and StatAddInfo32OutsideProvince entries
        /// contribute their consideration code, all joined by "," in list order.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRamqExceptionCode)]
        public string PrescriptionRamqExceptionCode
        {
            get
            {
                // Without considerations there is nothing to list and no label is printed.
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations == null)
                {
                    return string.Empty;
                }

                var exceptionCodesList = string.Empty;
                // Only entries tied to the RAMQ third-party id count. Special-program entries
                // without an exception drug code are dropped by the filter. Example: E1 and C2
                // give "<label> E1,C2".
                exceptionCodesList = string.Join(",",
                    PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations.Where(
                        sc => sc.ThirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId &&
                              sc.SpecialConsideration != null &&
                              ((sc.SpecialConsideration.Type == SpecialConsiderationType.SpecialPrograms &&
                                !string.IsNullOrEmpty(sc.ExceptionDrugCode)) ||
                               sc.SpecialConsideration.Type == SpecialConsiderationType.StatAddInfo32OutsideProvince))
                        .Select(sc => sc.SpecialConsideration.Type == SpecialConsiderationType.SpecialPrograms
                            ? sc.ExceptionDrugCode
                            : sc.SpecialConsiderationCode));

                // The label appears only when the joined codes hold something other than
                // whitespace.
                if (!string.IsNullOrWhiteSpace(exceptionCodesList))
                    return string.Format("{0} {1}",
                        GetLocalizedValue(PrintingTemplateTag.RamqExceptionCodeText), exceptionCodesList);
                return string.Empty;
            }
        }

        /// <summary>
        /// Prints at most three codes after one label: the first RAMQ special-program exception
        /// drug code, then up to two ODB StatAddInfo29OutsideProvince codes. Example: RAMQ E1 with
        /// ODB C1, C2 and C3 gives "&lt;label&gt; E1,C1,C2".
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRamqOdbAllExceptionCode)]
        public string PrescriptionRamqOdbAllExceptionCode
        {
            get
            {
                // A null considerations list prints nothing, matching
                // PrescriptionRamqExceptionCode.
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations == null)
                {
                    return string.Empty;
                }

                var exceptionCodesList = string.Empty;

                // RAMQ EXCEPTION - Required to be First in line
                string ramqException = null;

                // Only the first matching RAMQ entry is used. Any later RAMQ special-program codes
                // are ignored here, unlike PrescriptionRamqExceptionCode.
                var ramqItem = PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations.FirstOrDefault(
                    i => i.ThirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId &&
                         i.SpecialConsideration != null &&
                         i.SpecialConsideration.Type == SpecialConsiderationType.SpecialPrograms &&
                         !string.IsNullOrEmpty(i.ExceptionDrugCode));

                // Stays null when no RAMQ entry matches, and the join below then filters it out.
                if (ramqItem != null)
                {
                    ramqException = ramqItem.ExceptionDrugCode;
                }

                // ODB EXCEPTION - Required to be Second in line and only 2 at most
                var odbExceptionCodes = string.Join(",", PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialConsiderations.Where(
                        i => i.ThirdPartyUniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId &&
                             i.SpecialConsideration != null &&
                             i.SpecialConsideration.Type == SpecialConsiderationType.StatAddInfo29OutsideProvince).Take(2)
                        .Select(r => r.SpecialConsiderationCode));

                // The label is written when either part exists. The RAMQ code and the ODB list are
                // joined with a comma, as the line below shows.
                if (!string.IsNullOrEmpty(ramqException) || !string.IsNullOrEmpty(odbExceptionCodes))
                    exceptionCodesList = string.Format("{0} {1}",
                        GetLocalizedValue(PrintingTemplateTag.RamqOdbAllExceptionCodeText),
                        string.Join(",", new[] { ramqException, odbExceptionCodes }.Where(c => !string.IsNullOrEmpty(c))));

                // Empty when neither a RAMQ code nor any ODB code was found.
                return exceptionCodesList;
            }
        }

        /// <summary>
        ///     Property to handle ORIGINAL PRESCRIPTION refill until text
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.OriginalPrescriptionRefillUntilDate)]
        public string OriginalPrescriptionRefillUntilDate =>
            string.IsNullOrEmpty(PrescriptionStopDate)
                ? string.Empty
                : string.Format("{0} {1}", GetLocalizedValue(PrintingTemplateTag.OriginalPrescriptionRefillUntilDateText),
                    PrescriptionStopDate);

        /// <summary>
        ///     Property to handle ORIGINAL PRESCRIPTION expiry date text
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.OriginalPrescriptionRxExpiryDate)]
        public string OriginalPrescriptionRxExpiryDate =>
            string.IsNullOrEmpty(PrescriptionRxExpiryDate)
                ? string.Empty
                : string.Format("{0} {1}", GetLocalizedValue(PrintingTemplateTag.OriginalPrescriptionRxExpiryDateText), PrescriptionRxExpiryDate);

        /// <summary>
        ///     Property to prescription service other presciption
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOtherPrescriberVisibility)]
        public string PrescriptionOtherPrescriberVisibility =>
            !IsUsingOtherPrescriber
                ? Collapsed
                : Visible;

        /// <summary>
        ///     Property to prescription service status
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionStatus)]
        public string PrescriptionStatus
        {
            // Shows nothing for an active service. Otherwise it shows the service's localized
            // status in upper case, or the prescription's own status when the prescription is also
            // inactive and this service is its last one.
            get
            {
                // Both status checks compare against Active, so any other RecordStatus value leads
                // to text.
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.Status != RecordStatus.Active)
                {
                    var status = EnumHelper<RecordStatus>.GetLocalizedText(PrescriptionServiceDataContract.PrescriptionServiceSpecific.Status, CultureInfo);

                    // The prescription status replaces the service status only when this is the
                    // prescription's last service, checked by id below.
                    if (PrescriptionServiceDataContract.PrescriptionSpecific.Status != RecordStatus.Active)
                    {
                        if (PrescriptionServiceDataContract.PrescriptionSpecific.LastPrescriptionServiceId ==
                            PrescriptionServiceDataContract.Id)
                        {
                            status = EnumHelper<RecordStatus>.GetLocalizedText(PrescriptionServiceDataContract.PrescriptionSpecific.Status, CultureInfo);
                        }
                    }

                    // A status with no localized text falls through to the empty result rather
                    // than printing blank upper-case text.
                    if (!string.IsNullOrEmpty(status))
                    {
                        // ToUpperInvariant gives the same casing whatever the culture used for
                        // localization.
                        return status.ToUpperInvariant();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Plain accessor over its backing field with no copying or null handling, so callers share
        /// the same list instance.
        /// </summary>
        public List<ThirdPartyDataContract> PrescriptionThirdPartyDataContracts
        {
            get => _prescriptionThirdPartyDataContracts;
            set => _prescriptionThirdPartyDataContracts = value;
        }
        /// <summary>
        /// Same pass-through pattern as PrescriptionThirdPartyDataContracts, for the prescription's
        /// card records.
        /// </summary>
        public List<CardDataContract> PrescriptionCardDataContracts
        {
            get => _prescriptionCardDataContracts;
            set => _prescriptionCardDataContracts = value;
        }
    }
}
