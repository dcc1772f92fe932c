/*
 * Builds the display strings and Collapsed/Visible flags for one prescription service on printed
 * output. Each property tagged with a PrintingMetaData item reads from
 * PrescriptionServiceDataContract and its Common, PrescriptionSpecific and
 * PrescriptionServiceSpecific parts. Fixed wording comes from GetLocalizedValue through
 * PrintingTemplateTag keys, and the getters recompute on every read rather than caching. Several
 * product-line properties share the same helpers: IsRefillFromDeferred, RxAttributeStatusString,
 * GetDispRepAut and GetCompositions. Apart from RxDisStatus, the getters assume these nested parts
 * are set.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Printing.Enum;
using System;
using System.Linq;
using System.Text;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// Printable prescription service
    /// </summary>
    public partial class PrintablePrescriptionServiceDataContract : PrintableReceiptDataContract, ICloneable
    {
        #region Properties

        #region PrintableReceiptDataContract Override Properties

        /// <summary>
        /// Gets the prescription rx attribute.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRxAttributeFormatted)]
        public String PrescriptionRxAttributeFormatted
        {
            get
            {
                // Reference, OTC and deferred abbreviations are appended with no separator between
                // them. Only the stopped abbreviation is preceded by "/", and only when something
                // was already written. For example, reference plus stopped gives
                // "(<ref>/<stopped>)", while reference plus OTC gives "(<ref><otc>)".
                var stringBuilder = new StringBuilder();
                if (IsPrescriptionReference)
                {
                    stringBuilder.AppendFormat("{0}", GetLocalizedValue(PrintingTemplateTag.PrescriptionReferenceAbvText));
                }
                if (IsPrescriptionOTC)
                {
                    stringBuilder.AppendFormat("{0}", GetLocalizedValue(PrintingTemplateTag.PrescriptionOtcAbvText));
                }
                if (IsPrescriptionDeferred)
                {
                    stringBuilder.AppendFormat("{0}", GetLocalizedValue(PrintingTemplateTag.PrescriptionDeferredAbvText));
                }
                if (IsPrescriptionStopped)
                {
                    stringBuilder.AppendFormat(stringBuilder.Length > 0 ? "/{0}" : "{0}", GetLocalizedValue(PrintingTemplateTag.PrescriptionStoppedAbvText));
                }
                // With no flag set the result is null rather than an empty string. A template
                // therefore gets nothing, not an empty pair of parentheses.
                return stringBuilder.Length < 1 ? null : string.Format("({0})", stringBuilder);
            }
        }

        /// <summary>
        /// PrescriptionExpirationDate
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionExpirationDate)]
        public String PrescriptionExpirationDate
        {
            get
            {
                // There are three outcomes. A real product expiration date is formatted as a short
                // date. The DateTime.MaxValue date is a marker that yields the "see date on
                // packaging" text. A missing product date falls back to CompoundExpirationDate.
                if ((PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductExpirationDate.HasValue))
                {
                    // Only the calendar date is compared, so any time of day on the last
                    // representable day still counts as the packaging marker. Dates in years 9991
                    // to 9999 other than that last day are still formatted here.
                    // ExpirationDateVisibility then hides them because
                    // IsPrescriptionExpiryInformationVisible is true for them.
                    if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductExpirationDate.Value.Date != DateTime.MaxValue.Date)
                    {
                        return ToShortDateString(PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductExpirationDate.Value, true);
                    }

                    return GetLocalizedValue(PrintingTemplateTag.SeeDateOnPackagingText);
                }

                return CompoundExpirationDate;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionExpirationDateVisibility)]
        public String ExpirationDateVisibility
        {
            get
            {
                // The date line is collapsed either when the far-future expiry-delay form applies
                // or when the resolved date text is blank. This keeps the date line and
                // PrescriptionExpiryInformation from both showing for the same service.
                if (IsPrescriptionExpiryInformationVisible() || string.IsNullOrWhiteSpace(PrescriptionExpirationDate)) return Collapsed;
                return Visible;
            }
        }

        /// <summary>
        /// Prescription expiration informaiton string
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionExpirationDateOn)]
        public String PrescriptionExpirationDateOn
        {
            get
            {
                string prescriptionExpiryDate = PrescriptionExpirationDate;
                // The "throw away" label is added whenever the resolved text is not exactly the
                // empty string. The label is therefore paired with a formatted date, the packaging
                // text, or CompoundExpirationDate.
                if (prescriptionExpiryDate != "")
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionThrowAwayText) + ": " + prescriptionExpiryDate;
                }
                return String.Empty;
            }
        }

        public Nullable<EnumExpiryUnit> ProductExpiryUnit { get; set; }

        public Nullable<Int16> ProductExpiry { get; set; }

        /// <summary>
        /// Check if an expiry delay will be display
        /// </summary>
        /// <returns></returns>
        public Boolean IsPrescriptionExpiryInformationVisible()
        {
            // True only for a product expiration date in years 9991 to 9999 that is not the
            // DateTime.MaxValue date itself. Such a date is read as a delay counted back from the
            // maximum date rather than as a calendar date. Both PrescriptionExpiryInformation and
            // the two visibility properties depend on this test.
            return PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductExpirationDate.HasValue
            && PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductExpirationDate.Value.Date < DateTime.MaxValue.Date
            && PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductExpirationDate.Value.Year > 9990;
        }

        /// <summary>
        /// Prescription expiration informaiton string
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionExpiryInformation)]
        public String PrescriptionExpiryInformation
        {
            get
            {
                // The delay is the whole number of days from the expiration date up to
                // DateTime.MaxValue.Date, and it fills the localized format's {0}. For example, an
                // expiration date of 9999-12-21 gives 10 days. The format text must accept one
                // argument at index 0, or string.Format throws.
                return IsPrescriptionExpiryInformationVisible() ?
                    string.Format(GetLocalizedValue(PrintingTemplateTag.PrescriptionExpiryInformationText), ((DateTime.MaxValue.Date - PrescriptionServiceDataContract.PrescriptionServiceSpecific.ProductExpirationDate.Value.Date).Days)) :
                    String.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionExpiryInformationVisibility)]
        public String PrescriptionExpiryInformationVisibility
        {
            get
            {
                // This is the exact complement of the check used to collapse
                // ExpirationDateVisibility in the delay case.
                if (!IsPrescriptionExpiryInformationVisible()) return Collapsed;
                return Visible;
            }
        }

        /// <summary>
        /// Prescription refill until information string
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRefillUntilExpiryDate)]
        public String PrescriptionRefillUntilExpiryDate
        {
            get
            {
                // Returns an empty string when there is no PrescriptionRxExpiryDate. Otherwise it
                // returns the localized "refill until" label, a colon and that date text
                // unchanged.
                return string.IsNullOrEmpty(PrescriptionRxExpiryDate) ?
                    String.Empty :
                    GetLocalizedValue(PrintingTemplateTag.PrescriptionRefillUntilText) + ": " + PrescriptionRxExpiryDate;
            }
        }

        /// <summary>
        /// Prescription Rx Dis Number.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRxDisNumber)]
        public String PrescriptionRxDisNumber
        {
            get
            {
                // A null or empty RxDisNumber prints NotAvailableText instead of a blank.
                return string.IsNullOrEmpty(PrescriptionServiceDataContract.PrescriptionSpecific.RxDisNumber) ? NotAvailableText : PrescriptionServiceDataContract.PrescriptionSpecific.RxDisNumber;
            }
        }

        /// <summary>
        /// Prescription Rx Dis Number.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionFormattedRxDisNumber)]
        public String PrescriptionFormattedRxDisNumber
        {
            get
            {
                // The prefix is looked up even when it will not be used. For an empty RxDisNumber
                // the result is an empty string, not NotAvailableText as in
                // PrescriptionRxDisNumber.
                String ehrPrefix = GetLocalizedValue(EHRNumberHashKeyText);

                // Otherwise the result is the localized prefix, a single space, then the number.
                return string.IsNullOrEmpty(PrescriptionServiceDataContract.PrescriptionSpecific.RxDisNumber) ? String.Empty : ehrPrefix + " " + PrescriptionServiceDataContract.PrescriptionSpecific.RxDisNumber;
            }
        }

        /// <summary>
        /// RxDisStatus
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.RxDisStatus)]
        public String RxDisStatus
        {
            get
            {
                // This getter tolerates a missing PrescriptionSpecific or DisPrescriptionSpecific
                // by falling back to RxStatus. Only when both parts are present does it localize
                // the DisStatusCode.
                if(PrescriptionServiceDataContract.PrescriptionSpecific == null)
                {
                    return RxStatus;
                }
                if(PrescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific == null)
                {
                    return RxStatus;
                }

                // The status code is localized as a DisPrescriptionActionStatus enum value, and
                // RxDisStatusPrefix is passed as the key prefix.
                return GetLocalizedValue<DisPrescriptionActionStatus>(PrescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific.DisStatusCode, prefix: RxDisStatusPrefix);
            }
        }

        #endregion

        #region Render Keys properties

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNar)]
        public String PrescriptionNar
        {
            get
            {
                // Only NarcoticControlled produces text, and that text is looked up with a
                // PrintingMetaDataItem key rather than a PrintingTemplateTag. Every other legal
                // status gives an empty string.
                return PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.NarcoticControlled
                    ? GetLocalizedValue(PrintingMetaDataItem.PrescriptionStr)
                    : string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionLegalStatusctr)]
        public String PrescriptionLegalStatusctr
        {
            get
            {
                // Controlled and SuperControlled both print the literal "CTR", which is not
                // localized. NarcoticControlled does not qualify here; PrescriptionNar handles it.
                return PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.Controlled ||
                       PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.SuperControlled
                    ? "CTR"
                    : string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNd)]
        public String PrescriptionNd
        {
            get
            {
                // The localized ND text appears when the prescription is not included in the
                // compliance pack, and is empty when it is included.
                return !PrescriptionServiceDataContract.PrescriptionSpecific.IncludeInCompliancePack ? GetLocalizedValue(PrintingTemplateTag.ND) : string.Empty;
            }
        }

        /// <summary>
        /// Gets the prescription rx include in compliance pack.
        /// </summary>
        /// <value>
        /// The prescription rx add compliance pack.
        /// </value>
        public Boolean IsPrescriptionIncludeInCompliancePack
        {
            get
            {
                return PrescriptionServiceDataContract.PrescriptionSpecific.IncludeInCompliancePack;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionPrn)]
        public String PrescriptionPrn
        {
            get
            {
                // Prints the literal "PRN", not localized, when Common.IsPrn is true.
                return !PrescriptionServiceDataContract.Common.IsPrn ? string.Empty : "PRN";
            }
        }

        public Boolean IsPrescriptionPrn
        {
            get
            {
                return PrescriptionServiceDataContract.Common.IsPrn;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionOtc)]
        public String PrescriptionOtc
        {
            get
            {
                // The OTC and REF keys below use the same IsPrescriptionOTC and
                // IsPrescriptionReference flags as PrescriptionRxAttributeFormatted, but print the
                // full localized texts instead of the abbreviations.
                return !IsPrescriptionOTC ? string.Empty : GetLocalizedValue(PrintingTemplateTag.OTCText);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRef)]
        public String PrescriptionRef
        {
            get
            {
                return !IsPrescriptionReference ? string.Empty : GetLocalizedValue(PrintingTemplateTag.REFText);
            }
        }


        /// <summary>
        /// PrescriptionNarcoticVisibility
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNarcoticVisibility)]
        public String PrescriptionNarcoticVisibility
        {
            get
            {
                // This and PrescriptionNonNarcoticVisibility are exact complements, so a template
                // can place two alternative blocks and exactly one of them shows.
                if (PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus != RxLegalStatus.NarcoticControlled)
                {
                    return Collapsed;
                }
                return Visible;
            }
        }

        /// <summary>
        /// PrescriptionNMSStatusVisibility
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNMSStatusVisibility)]
        public String PrescriptionNMSStatusVisibility
        {
            get
            {
                // Collapsed for a null, empty or whitespace TxDisNumber. Within
                // PrescriptionNMSStatus, that leaves only the accepted status visible when this
                // flag is bound.
                if (String.IsNullOrWhiteSpace(PrescriptionServiceDataContract.PrescriptionServiceSpecific.TxDisNumber))
                {
                    return Collapsed;
                }
                else
                {
                    return Visible;
                }
            }
        }

        /// <summary>
        /// PrescriptionNMSStatus
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNMSStatus)]
        public String PrescriptionNMSStatus
        {
            get
            {
                // The three states are chosen as follows. A null TxDisNumber gives the not-claimed
                // text. An empty or whitespace TxDisNumber gives the refused text. Any other value
                // gives the accepted text.
                if (String.IsNullOrWhiteSpace(PrescriptionServiceDataContract.PrescriptionServiceSpecific.TxDisNumber))
                {
                    // This inner null test is what separates "not claimed" from "refused". Both
                    // cases have already passed the IsNullOrWhiteSpace check.
                    if(PrescriptionServiceDataContract.PrescriptionServiceSpecific.TxDisNumber == null)
                    {
                        return GetLocalizedValue(PrintingTemplateTag.NmsStatusNotClaimed);
                    }
                    else
                    {
                        return GetLocalizedValue(PrintingTemplateTag.NmsStatusRefused);
                    }
                }
                else
                {
                    return GetLocalizedValue(PrintingTemplateTag.NmsStatusAccepted);
                }
            }
        }

        /// <summary>
        /// PrescriptionNonNarcoticVisibility
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNonNarcoticVisibility)]
        public String PrescriptionNonNarcoticVisibility
        {
            get
            {
                if (PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.NarcoticControlled)
                {
                    return Collapsed;
                }
                return Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionIngestionVisibility)]
        public String PrescriptionIngestionVisibility
        {
            get
            {
                // A null collection and an empty collection are both collapsed. The null test must
                // come first, because Any() on a null sequence throws.
                if (PrescriptionServiceDataContract.PrescriptionServiceSpecific.PrescriptionServiceIngestions == null ||
                    !PrescriptionServiceDataContract.PrescriptionServiceSpecific.PrescriptionServiceIngestions.Any())
                {
                    return Collapsed;
                }
                return Visible;
            }
        }

        /// <summary>
        /// Prescription refill and Until
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNbRefillAndUntil)]
        public String PrescriptionNbRefillAndUntil
        {
            get
            {
                // Empty only when there is neither a stop date nor a positive refill count. Zero
                // refills with no stop date prints nothing.
                if (!PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.HasValue && (!PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.HasValue || PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.Value == 0))
                {
                    return string.Empty;
                }
                else
                {
                    // Missing parts still leave the separator in place. For example, 3 refills
                    // with no stop date gives "3 / ", and a stop date with no refill count gives
                    // "0 / <date>".
                    return string.Format("{0} / {1}",
                        PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.GetValueOrDefault(),
                        PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.HasValue ? ToShortDateString(PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.Value,true) : string.Empty);
                }


            }
        }

        /// <summary>
        /// Prescription Refill
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionNbRefill)]
        public String PrescriptionNbRefill
        {
            get
            {
                // Unlike PrescriptionNbRefillAndUntil, a stored count of 0 prints "0" here, and
                // only a missing count gives an empty string.
                return PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.HasValue ? PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.Value.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Prescription Until
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionUntil)]
        public String PrescriptionUntil
        {
            get
            {
                // The true argument is passed to ToShortDateString here as well, consistent with
                // the other date outputs in this class.
                return PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.HasValue ?
                     ToShortDateString(PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.Value,true) : string.Empty;
            }
        }
        #endregion

        #region PrintingTemplateDataContract Properties

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductManufacturer)]
        public String PrescriptionProductManufacturer { get; set; }
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductManufacturerCode)]
        public String PrescriptionProductManufacturerCode { get; set; }
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductManufacturerCodeFormattedString)]
        public String PrescriptionProductManufacturerCodeFormattedString
        {
            get
            {
                // Returns null, not an empty string, when there is no manufacturer code. Otherwise
                // the code is wrapped in parentheses, for example "ABC" becomes "(ABC)".
                return !string.IsNullOrEmpty(this.PrescriptionProductManufacturerCode) ? "(" + this.PrescriptionProductManufacturerCode + ")" : null;
            }
        }

        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <returns>Product Identifier</returns>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductIdentifier)]
        public String PrescriptionProductIdentifier
        {
            get
            {
                PrescriptionServiceBalanceOwingItemDataContract overriddenProduct;
                // When a balance-owing item carries an overridden product, that product's
                // identifier replaces the one in Common. The other product lines in this class
                // still print Common.ProductIdentifier.
                return this.PrescriptionServiceDataContract.TryGetBalanceOwingItemWithOverriddenProduct(out overriddenProduct) ?
                           overriddenProduct.ProductIdentifier :
                           this.PrescriptionServiceDataContract.Common.ProductIdentifier;
            }
        }

        /// <summary>
        /// Gets the product identifier visibility.
        /// </summary>
        /// <returns>Product Identifier</returns>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductIdentifierVisibility)]
        public String PrescriptionProductIdentifierVisibility
        {
            get
            {
                // Visibility follows the possibly overridden identifier from
                // PrescriptionProductIdentifier.
                if (String.IsNullOrWhiteSpace(PrescriptionProductIdentifier)) return Collapsed;
                return Visible;
            }
        }

        /// <summary>
        /// Gets the product identifier visibility.
        /// </summary>
        /// <returns>Product Identifier</returns>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductIdentifierAccordingToParamVisibility)]
        public String PrescriptionProductIdentifierAccordingToParamVisibility
        {
            get
            {
                // This variant checks Common.ProductIdentifier directly, ignoring any override. It
                // also requires _displayDINOnPatientLabelParam to be true before showing.
                if (String.IsNullOrWhiteSpace(PrescriptionServiceDataContract.Common.ProductIdentifier) || !_displayDINOnPatientLabelParam) return Collapsed;
                return Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ProductOrCompound)]
        public String ProductOrCompound
        {
            get
            {
                // A non-compound product prints on two lines: "{qty} {name} {strength} {form}", a
                // newline, then "({generic}) {manufacturer}". A compound instead prints its
                // compositions on one line, joined by ", ".
                return !PrescriptionServiceDataContract.Common.IsCompound
                           ? string.Format("{0} {1} {2} {3}{4}({5}) {6}",
                                           (Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued)),
                                           PrescriptionServiceDataContract.Common.ProductName,
                                           PrescriptionServiceDataContract.Common.MedicationStrength,
                                           PrescriptionServiceDataContract.Common.MedicationForm,
                                           NewLine,
                                           PrescriptionServiceDataContract.Common.MedicationGenericName,
                                           PrescriptionProductManufacturer)
                           : GetCompositions(PrescriptionServiceDataContract.Common.Compound, ", ");
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ProductOrCompound1)]
        public String ProductOrCompound1
        {
            get
            {
                // A non-compound product gives three lines: the localized identifier label with
                // Common.ProductIdentifier, the quantity/name/strength/form line, and the
                // generic-name/manufacturer line. A compound gives its name followed by five
                // spaces, a newline, the compositions, and a trailing newline.
                return !PrescriptionServiceDataContract.Common.IsCompound
                           ? string.Format("{0}{1}{2}{3}{4}", GetLocalizedValue(PrintingTemplateTag.PrescriptionProductIdentifierText) + ": " + PrescriptionServiceDataContract.Common.ProductIdentifier,
                                          NewLine,
                                          (Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued)) + " " + PrescriptionServiceDataContract.Common.ProductName + " " + PrescriptionServiceDataContract.Common.MedicationStrength + " " + PrescriptionServiceDataContract.Common.MedicationForm,
                                          NewLine,
                                          "(" + PrescriptionServiceDataContract.Common.MedicationGenericName + ") " + PrescriptionProductManufacturer
                                          )
                           : string.Format("{0}{1}{2}{3}", PrescriptionServiceDataContract.Common.ProductName + "     ", NewLine,
                                          GetCompositions(PrescriptionServiceDataContract.Common.Compound, ", "), NewLine
                                  );
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ProductOrCompound2)]
        public String ProductOrCompound2
        {
            get
            {
                // This has the same layout as ProductOrCompound1, with two additions. The first
                // line also carries the dispensed/remaining/total summary from GetDispRepAut, and
                // a last line holds RxAttributeStatusString. The compound form likewise appends
                // GetDispRepAut to the name and ends with the status text.
                return !PrescriptionServiceDataContract.Common.IsCompound
                           ? string.Format("{0}{1}{2}{3}{4}{5}{6}", GetLocalizedValue(PrintingTemplateTag.PrescriptionProductIdentifierText) + ": " + PrescriptionServiceDataContract.Common.ProductIdentifier + "     " + GetDispRepAut(),
                                          NewLine,
                                          (Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued)) + " " + PrescriptionServiceDataContract.Common.ProductName + " " + PrescriptionServiceDataContract.Common.MedicationStrength + " " + PrescriptionServiceDataContract.Common.MedicationForm,
                                          NewLine,
                                          "(" + PrescriptionServiceDataContract.Common.MedicationGenericName + ") " + PrescriptionProductManufacturer,
                                          NewLine,
                                          RxAttributeStatusString
                                          )
                           : string.Format("{0}{1}{2}{3}{4}", PrescriptionServiceDataContract.Common.ProductName + "     " + GetDispRepAut(), NewLine,
                                          GetCompositions(PrescriptionServiceDataContract.Common.Compound, ", "), NewLine, RxAttributeStatusString
                                   );
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ProductOrCompoundName)]
        public String ProductOrCompoundName
        {
            get
            {
                // The non-compound form matches ProductOrCompound1. The compound form prints only
                // the name, five spaces and a newline, with no compositions.
                return !PrescriptionServiceDataContract.Common.IsCompound
                           ? string.Format("{0}{1}{2}{3}{4}", GetLocalizedValue(PrintingTemplateTag.PrescriptionProductIdentifierText) + ": " + PrescriptionServiceDataContract.Common.ProductIdentifier,
                                          NewLine,
                                          (Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued)) + " " + PrescriptionServiceDataContract.Common.ProductName + " " + PrescriptionServiceDataContract.Common.MedicationStrength + " " + PrescriptionServiceDataContract.Common.MedicationForm,
                                          NewLine,
                                          "(" + PrescriptionServiceDataContract.Common.MedicationGenericName + ") " + PrescriptionProductManufacturer
                                          )
                           : string.Format("{0}{1}", PrescriptionServiceDataContract.Common.ProductName + "     ", NewLine);
            }
        }

        private Boolean IsRefillFromDeferred
        {
            get
            {
                // Only service index exactly 1 qualifies. RxAttributeStatusString treats indexes
                // above 1 as refills.
                var isServiceRefill = PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceIndex == 1;
                // The test is true only when OriginalTxNumber is set and differs from the current
                // TxNumber. TxNumber must have a value whenever OriginalTxNumber is set, because
                // .Value is read. For example, ServiceIndex 1 with OriginalTxNumber 100 and
                // TxNumber 105 returns true, while TxNumber 100 returns false.
                var isDeferredRefill = PrescriptionServiceDataContract.PrescriptionSpecific.OriginalTxNumber != null && (PrescriptionServiceDataContract.PrescriptionServiceSpecific.TxNumber.Value != PrescriptionServiceDataContract.PrescriptionSpecific.OriginalTxNumber.Value);
                return isServiceRefill && isDeferredRefill;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ProductOrCompoundWithoutCompoundComposition)]
        public String ProductOrCompoundWithoutCompoundComposition
        {
            get
            {
                // RxAttributeStatusString already yields the refill-from-deferred text in most
                // cases. Checking IsRefillFromDeferred first also puts that text ahead of the
                // administrative-service wording, which RxAttributeStatusString would otherwise
                // choose.
                var refillFromDeferred = IsRefillFromDeferred ? GetLocalizedValue(PrintingTemplateTag.PrescriptionRefillFromDefferedText) : RxAttributeStatusString;

                return !PrescriptionServiceDataContract.Common.IsCompound
                           ? string.Format("{0}{1}{2}{3}{4}{5}{6}", GetLocalizedValue(PrintingTemplateTag.PrescriptionProductIdentifierText) + ": " + PrescriptionServiceDataContract.Common.ProductIdentifier + "     " + GetDispRepAut(),
                                          NewLine,
                                          Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued) + " " + PrescriptionServiceDataContract.Common.ProductName + " " + PrescriptionServiceDataContract.Common.MedicationStrength + " " + PrescriptionServiceDataContract.Common.MedicationForm,
                                          NewLine,
                                          "(" + PrescriptionServiceDataContract.Common.MedicationGenericName + ") " + PrescriptionProductManufacturer,
                                          NewLine,
                                          refillFromDeferred
                           )
                           : string.Format("{0}{1}{2}", PrescriptionServiceDataContract.Common.ProductName + "     " + GetDispRepAut(), NewLine, refillFromDeferred);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductIdentifierTextAndId)]
        public String PrescriptionProductIdentifierTextAndId
        {
            get{
                // Compounds get an empty string because they have no single product identifier
                // line.
                return !PrescriptionServiceDataContract.Common.IsCompound ? GetLocalizedValue(PrintingTemplateTag.PrescriptionProductIdentifierText) + ": " + PrescriptionServiceDataContract.Common.ProductIdentifier : "";
            }
        }

        /// <summary>
        /// Quantity and product name, with the refill from deferred text when it applies
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductOrCompoundCompositionName)]
        public String PrescriptionProductOrCompoundCompositionName
        {
            get
            {
                // The refill-from-deferred text is the only status shown here. Other attribute
                // texts are not used.
                var refillFromDeferred = IsRefillFromDeferred ? GetLocalizedValue(PrintingTemplateTag.PrescriptionRefillFromDefferedText) : "";
                if (refillFromDeferred != "")
                {
                    // When present, the text moves to its own line, after a newline and a space.
                    refillFromDeferred = String.Format("{0} {1}", NewLine, refillFromDeferred);
                }
                // The format always has a space before slot {7} (or {2} for compounds). When the
                // refill text is empty, the result therefore ends with a trailing space.
                return !PrescriptionServiceDataContract.Common.IsCompound
                           ? string.Format("{0} {1} {2} {3}{4}({5}) {6} {7}", (Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued)),
                                           PrescriptionServiceDataContract.Common.ProductName,
                                           PrescriptionServiceDataContract.Common.MedicationStrength,
                                           PrescriptionServiceDataContract.Common.MedicationForm,
                                           NewLine,
                                           PrescriptionServiceDataContract.Common.MedicationGenericName,
                                           PrescriptionProductManufacturer,
                                           refillFromDeferred
                            )
                           : string.Format("{0} {1} {2}", Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued), PrescriptionServiceDataContract.Common.ProductName, refillFromDeferred);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.RxAttributeStatusString)]
        public String RxAttributeStatusString
        {
            get
            {
                // The checks below run in a fixed priority order, and the first match wins.
                // Reordering them changes the printed status, because one service can satisfy
                // several of them at once.
                var attribute = PrescriptionServiceDataContract.PrescriptionSpecific.Attribute;
                // A service without a ServiceDate counts as deferred.
                var deferred = PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate == null;
                // Indexes above 1 count as refills. Index 1 is left either to IsRefillFromDeferred
                // or to the "new" text.
                var isRefill = PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceIndex > 1;

                // The administrative-service attribute overrides every other state, including
                // deferred and refill.
                if (attribute == PrescriptionAttribute.AdministrativeService)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionsAdministrativeText);
                }
                else if (IsRefillFromDeferred)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionRefillFromDefferedText);
                }
                else if (deferred)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionDeferredText);
                }
                else if (attribute == PrescriptionAttribute.ReferenceRx)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionReferenceText);
                }
                else if (attribute == PrescriptionAttribute.OverTheCounter)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionOTCText);
                }
                else if (isRefill)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionRefillText);
                }

                // Reached when none of the earlier states apply. This covers a dated service at
                // index 1 or below with no reference or OTC attribute.
                return GetLocalizedValue(PrintingTemplateTag.PrescriptionNewText);
            }
        }

        #endregion

        #endregion

        #region Implementations

        #region Private Methods

        /// <summary>
        /// Builds a single line from three labelled figures separated by five spaces. The figures
        /// are the dispensed quantity, the remaining refills with the remaining quantity in
        /// parentheses, and the total prescribed quantity.
        /// </summary>
        private String GetDispRepAut()
        {
            // Each quantity goes through Format, while RefillsRemainingO is concatenated as is.
            // The resulting shape is "<disp>: q     <rem>: r (q2)     <aut>: t".
            return GetLocalizedValue(PrintingTemplateTag.PrescriptionDispensedQtyAbvText) + ": " + (Format(PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued)) + "     " +
                   GetLocalizedValue(PrintingTemplateTag.PrescriptionRemainingRefillsAbvText) + ": " + RefillsRemainingO + " (" + Format(RemainingQty) + ")     " +
                   GetLocalizedValue(PrintingTemplateTag.AutText) + ": " + Format(QtyTotalPrescribed);
        }

        private String GetCompositions(PrescriptionCompoundDataContract compound, String separator)
        {
            // A missing compound or a missing composition list yields an empty string rather than
            // an exception.
            if (compound == null || compound.Composition == null) return String.Empty;

            String compositions = String.Empty;

            int compositionIndex = 0;
            foreach (var composition in compound.Composition)
            {
                // The separator is added after every composition except the last, judged by its
                // index against Count. For example, two compositions give "a, b" with no trailing
                // separator.
                compositions = compositions + GetComposition(composition) + (compositionIndex < compound.Composition.Count - 1 ? separator : String.Empty);
                compositionIndex++;
            }
            return compositions;
        }

        private String GetComposition(PrescriptionCompoundCompositionDataContract composition)
        {
            // Each composition prints as "{QtyPrepared} {ProductName} {MedicationStrength}", with
            // the quantity passed through Format.
            return String.Format("{0} {1} {2}", Format(composition.QtyPrepared), composition.ProductName, composition.MedicationStrength);
        }
        #endregion
        #endregion
    }
}
