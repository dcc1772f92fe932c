/*
 * Wraps one prescription service record as a printable object whose string properties feed label
 * and receipt templates. The main constructor rejects a null record and stores the settings. It
 * then builds a calendar object of one of three kinds, a claim object and one entry per compound
 * ingredient, and works out the amount still owed. Properties marked with PrintingMetaData turn
 * the record into display text: refill counts in several layouts, the stop date, and SIG and
 * indication text in one or two languages. They also give visibility flags and font sizes, and
 * they build on RefillsRemaining, RemainingQty, IsNonRenewable and localized template texts. Flags
 * such as PatientIsAnimal and IsUsingAccessibilityFormat are plain settable properties, so callers
 * must set them before the template reads the dependent properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public partial class PrintablePrescriptionServiceDataContract : PrintableReceiptDataContract, ICloneable
    {
        private const string RxStatusPrefix = "RxStatus_";
        private const string RxDisStatusPrefix = "RxDisStatus_";
        private const string RxAttributePrefix = "RxAttribute_";
        private const string NotAvailableText = "N/A";
        private const string EHRNumberHashKeyText = "EHRNumberHashKeyText";
        /// <summary>
        /// Culture passed to the constructor, kept so Clone can pass it again.
        /// </summary>
        private readonly CultureInfo _cultureInfo;
        /// <summary>
        /// Passed to every child printable object built here and reused by Clone.
        /// </summary>
        public TimeZoneInfo TimeZone;
        /// <summary>
        /// Kept only so Clone can rebuild the calendar with the same definition.
        /// </summary>
        protected readonly HoaCalendarDefinitionDataContract _hoaCalendarDefinition;
        protected readonly GroupDataContract _group;
        /// <summary>
        /// Never null after construction, because the constructor throws first; the setter is
        /// private, so the record cannot be swapped afterwards.
        /// </summary>
        public PrescriptionServiceDataContract PrescriptionServiceDataContract { get; private set; }

        /// <summary>
        /// Filled once in the constructor with the calendar variant chosen by the
        /// hour-of-administration and preparation flags.
        /// </summary>
        public PrintableHoaCalendarDataContract PrintableHoaCalendarDataContract { get; private set; }

        /// <summary>
        /// Starts empty in the constructor and stays empty when the record has no compound or the
        /// compound has no compositions.
        /// </summary>
        public List<PrintableCompoundCompositionDataContract> PrintableCompoundCompositionsDataContract { get; private set; }
        /// <summary>
        /// Stays null until SetPrintableManagedIssues runs, and each call to it replaces the whole
        /// list.
        /// </summary>
        public List<PrintableManagedIssueDataContract> PrintableManagedIssuesDataContract { get; protected set; }

        public PrescriptionServiceSummaryDataContract[] LastPrescriptionServiceSummaries;

        protected readonly bool _displayDINOnPatientLabelParam;

        public HealthProfessionalDataContract Stakeholder;

        public List<PrescriptionServiceStatistic> PrescriptionServiceStatistic;

        public GetLastPrescriptionServiceDataContract LastPrescriptionService;

        private const int MedicationReportRows = 25;

        public List<PrescriptionServiceDurResultDataContract> PrescriptionServiceDurResults;

        private int _previousDaysDisplayed;

        public List<PrintablePrescriptionServiceDataContract> PharmaceuticalAssessmentOtcRelatedRx { get; set; }


        public bool DisplayServiceDate { get; set; }

        public PrintableTransferDataContract PrintableTransferDataContract { get; set; }

        public string UPCBarcodeHeader { get; set; }

        public bool IncludeAdditionalInfo { get; set; }

        public bool IsUsingOtherPrescriber { get; set; }

        public bool ProductHasInventoryDispenser { get; set; }

        public bool PatientIsNotSendToDispenser { get; set; }

        public bool PrintPreparationIngredients { get; set; }

        public bool PatientIsAnimal { get; set; }

        public string ProductFormAbbreviation { get; set; }

        public PharmacyCompliancePackDataContract DefaultPatientCompliancePack { get; set; }

        public short? DisplayIndex { get; set; }

        public bool AlternateRowBackground { get; set; }

        /// <summary>
        /// Product Picture Photo
        /// </summary>
        public string ProductPicture { get; set; }

        public bool IsFirstOfHour { get; set; }

        public bool IsLastOfHour { get; set; }

        public bool IsUsingAccessibilityFormat { get; set; }

        /// <summary>
        /// GroupName properties which are use for the grouping
        /// </summary>
        public string GroupingTitle { get; set; }

        /// <summary>
        /// GroupingSortingOrder properties which are use for the grouping
        /// </summary>
        public int GroupingSortingOrder { get; set; }

        public int SortingOrder { get; set; }

        /// <summary>
        /// Returns QR code information.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceQrCode)]
        public string QrCode { get; set; }

        /// <summary>
        /// These two lists start empty so readers can enumerate them without a null check; Clone
        /// does not copy them.
        /// </summary>
        public List<ThirdPartyDataContract> _prescriptionThirdPartyDataContracts = new List<ThirdPartyDataContract>();

        /// <summary>
        /// Clone does not carry this list over; the copy starts with a new empty list.
        /// </summary>
        public List<CardDataContract> _prescriptionCardDataContracts = new List<CardDataContract>();

        /// <summary>
        /// Builds the copy by running the full constructor again. The record is deep-copied through
        /// its own Clone, and the stored settings are passed back in, so calendar, claim, compound
        /// entries and the amount owed are recomputed. Settable properties, public fields and
        /// managed issues are not copied. WithDrugName and PrintPreparationIngredients go back to
        /// true.
        /// </summary>
        public virtual object Clone()
        {
            return new PrintablePrescriptionServiceDataContract(
                PrescriptionServiceDataContract != null ? (PrescriptionServiceDataContract)PrescriptionServiceDataContract.Clone() : null,
                _hoaCalendarDefinition, _displayDINOnPatientLabelParam, _group, _cultureInfo, TimeZone, PatientHasInsurance, IsHourOfAdministration, ExactTimeSpans, IsPreparation);
        }

        public override SubstitutionObjectType Type
        {
            // Fixed tag telling the substitution engine which kind of object this is.
            get { return SubstitutionObjectType.PrescriptionService; }
        }

        /// <summary>
        /// Stored from the constructor so Clone can pass the same value again.
        /// </summary>
        protected bool PatientHasInsurance { get; set; }

        protected bool IsPreparation { get; set; }

        public IEnumerable<TimeSpan> ExactTimeSpans { get; set; }

        protected bool IsHourOfAdministration { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintablePrescriptionServiceDataContract" /> class.
        /// </summary>
        /// <param name="prescriptionServiceDataContract"> The prescriptionServiceDataContract. </param>
        /// <param name="hoaCalendarDefinition"> The hoaCalendarDefinition. </param>
        /// <param name="displayDINOnPatientLabelParam"> determines whether or not the DIN should be displayed on the patient label. </param>
        /// <param name="group"> The group. </param>
        public PrintablePrescriptionServiceDataContract(
            PrescriptionServiceDataContract prescriptionServiceDataContract,
            HoaCalendarDefinitionDataContract hoaCalendarDefinition,
            bool displayDINOnPatientLabelParam,
            GroupDataContract group,
            CultureInfo cultureInfo,
            TimeZoneInfo timeZone)
            : this(prescriptionServiceDataContract, hoaCalendarDefinition, displayDINOnPatientLabelParam, group, cultureInfo, timeZone, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintablePrescriptionServiceDataContract" /> class.
        /// </summary>
        /// <param name="prescriptionServiceDataContract"> The prescriptionServiceDataContract. </param>
        /// <param name="hoaCalendarDefinition"> The hoaCalendarDefinition. </param>
        /// <param name="displayDINOnPatientLabelParam"> determines whether or not the DIN should be displayed on the patient label. </param>
        /// <param name="group"> The group. </param>
        /// <param name="patientHasInsurance">true if the patient has insurance</param>
        public PrintablePrescriptionServiceDataContract(
            PrescriptionServiceDataContract prescriptionServiceDataContract,
            HoaCalendarDefinitionDataContract hoaCalendarDefinition,
            bool displayDINOnPatientLabelParam,
            GroupDataContract group,
            CultureInfo cultureInfo,
            TimeZoneInfo timeZone,
            bool patientHasInsurance)
            : this(prescriptionServiceDataContract, hoaCalendarDefinition, displayDINOnPatientLabelParam, group, cultureInfo, timeZone, patientHasInsurance, false, null, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintablePrescriptionServiceDataContract" /> class.
        /// </summary>
        /// <param name="prescriptionServiceDataContract"> The prescriptionServiceDataContract. </param>
        /// <param name="hoaCalendarDefinition"> The hoaCalendarDefinition. </param>
        /// <param name="displayDINOnPatientLabelParam"> determines whether or not the DIN should be displayed on the patient label. </param>
        /// <param name="group"> The group. </param>
        /// <param name="patientHasInsurance">true if the patient has insurance</param>
        /// <param name="isHourOfAdministration">true if it is a HOA prescription</param>
        /// <param name="exactTimeSpans">list of exact hours of administration</param>
        /// <param name="isPreparation">true if it is a preparation prescription</param>
        public PrintablePrescriptionServiceDataContract(
            PrescriptionServiceDataContract prescriptionServiceDataContract,
            HoaCalendarDefinitionDataContract hoaCalendarDefinition,
            bool displayDINOnPatientLabelParam,
            GroupDataContract group,
            CultureInfo cultureInfo,
            TimeZoneInfo timeZone,
            bool patientHasInsurance,
            bool isHourOfAdministration,
            IEnumerable<TimeSpan> exactTimeSpans,
            bool isPreparation)
            : base(cultureInfo, timeZone)
        {
            // Checked first, because every later step reads through this record, for example
            // PrescriptionSpecific.HoaCalendar and Common.SigDecoded.
            if (prescriptionServiceDataContract == null)
            {
                throw new ArgumentNullException("prescriptionServiceDataContract");
            }

            // All fields are stored before any child object is built, because GetClaimInformation
            // and GetCompoundInformation read PrescriptionServiceDataContract and TimeZone.
            PrescriptionServiceDataContract = prescriptionServiceDataContract;
            _hoaCalendarDefinition = hoaCalendarDefinition;
            _group = group;
            _cultureInfo = cultureInfo;
            TimeZone = timeZone;
            PatientHasInsurance = patientHasInsurance;
            ExactTimeSpans = exactTimeSpans;
            IsHourOfAdministration = isHourOfAdministration;
            IsPreparation = isPreparation;
            _displayDINOnPatientLabelParam = displayDINOnPatientLabelParam;

            // Calendar choice: hour-of-administration without preparation gives the exact-time
            // calendar, and hour-of-administration with preparation gives the preparation variant.
            // Otherwise the plain calendar is used, which takes neither exactTimeSpans nor the
            // preparation flag.
            if (isHourOfAdministration)
            {
                if (!isPreparation)
                {
                    PrintableHoaCalendarDataContract = new PrintableHourOfAdministrationCalendarDataContract(
                    prescriptionServiceDataContract.PrescriptionSpecific.HoaCalendar,
                    hoaCalendarDefinition,
                    group,
                    prescriptionServiceDataContract.Common.SigDecoded,
                    exactTimeSpans,
                    _cultureInfo,
                    TimeZone);
                }
                else
                {
                    PrintableHoaCalendarDataContract = new PrintableHourOfAdministrationPreparationCalendarDataContract(
                    prescriptionServiceDataContract.PrescriptionSpecific.HoaCalendar,
                    hoaCalendarDefinition,
                    group,
                    prescriptionServiceDataContract.Common.SigDecoded,
                    exactTimeSpans,
                    _cultureInfo,
                    TimeZone);
                }
            }
            else
            {
                PrintableHoaCalendarDataContract = new PrintableHoaCalendarDataContract(
                    prescriptionServiceDataContract.PrescriptionSpecific.HoaCalendar,
                    hoaCalendarDefinition,
                    group,
                    prescriptionServiceDataContract.Common.SigDecoded,
                    cultureInfo,
                    TimeZone);
            }

            // Built from the service-specific claim data and the insurance flag passed in; the two
            // shorter constructors pass false for that flag.
            PrintableClaimDataContract = new PrintableClaimDataContract(
                prescriptionServiceDataContract.PrescriptionServiceSpecific,
                patientHasInsurance,
                cultureInfo,
                TimeZone);

            // Runs after the record is stored so TotalToBePaid and ToBePaid are set before any
            // template reads them.
            GetClaimInformation();

            // The list must exist before GetCompoundInformation, which only adds to it.
            PrintableCompoundCompositionsDataContract = new List<PrintableCompoundCompositionDataContract>();
            GetCompoundInformation(cultureInfo);

            // Defaults set last; callers may switch them off after construction, but Clone sets
            // them back to true.
            WithDrugName = true;
            PrintPreparationIngredients = true;

        }

        /// <summary>
        /// Taxable base of the item. Administrative or non-taxable services give 0. A prescription
        /// that is not over the counter, for a patient not marked as an animal, gives RxCost minus
        /// FeeMarkup; for example 50.00 and 8.00 give 42.00. Every other case gives TotalToBePaid.
        /// </summary>
        public override decimal TaxableRxAmount
        {
            get
            {
                if (PrescriptionServiceDataContract.IsAdministrativeService() ||
                    !PrescriptionServiceDataContract.PrescriptionServiceSpecific.IsTaxableRx())
                {
                    return 0.00m;
                }

                // PatientIsAnimal is false until a caller sets it, so it must be set before this
                // value is read.
                if (!PrescriptionServiceDataContract.IsOverTheCounter() &&
                    !PatientIsAnimal)
                {
                    return PrescriptionServiceDataContract.PrescriptionServiceSpecific.RxCost -
                           PrescriptionServiceDataContract.PrescriptionServiceSpecific.FeeMarkup;
                }

                return TotalToBePaid;
            }
        }

        /// <summary>
        /// Public so it can be run again after the claim transactions change; it overwrites both
        /// TotalToBePaid and ToBePaid.
        /// </summary>
        public void GetClaimInformation()
        {
            // Only the last cash transaction in the list counts; earlier cash payments are not
            // summed.
            BaseClaimTransactionDataContract lastCashTransaction =
                ListClaimTransaction(true).LastOrDefault(c => c.IsCashTransaction());

            // Null Discount and PreviouslyPaid count as 0. For example, TotalCost 40, Discount 5
            // and PreviouslyPaid 10 give 25 when a cash transaction exists, and 35 when none does.
            TotalToBePaid = lastCashTransaction == null
                ? PrescriptionServiceDataContract.PrescriptionServiceSpecific.TotalCost -
                  PrescriptionServiceDataContract.PrescriptionServiceSpecific.Discount.GetValueOrDefault()
                : PrescriptionServiceDataContract.PrescriptionServiceSpecific.TotalCost -
                  lastCashTransaction.PreviouslyPaid.GetValueOrDefault() -
                  PrescriptionServiceDataContract.PrescriptionServiceSpecific.Discount.GetValueOrDefault();

            // The "F" format uses the current thread culture with two decimals, so 25 prints as
            // "25.00" or "25,00" depending on that culture.
            ToBePaid = TotalToBePaid.ToString("F");
        }

        /// <summary>
        /// Adds one printable entry per composition, in the compound's own order, each with the
        /// given culture and the stored TimeZone.
        /// </summary>
        private void GetCompoundInformation(CultureInfo cultureInfo)
        {
            if (PrescriptionServiceDataContract.Common.Compound != null && PrescriptionServiceDataContract.Common.Compound.Composition.Any())
            {
                foreach (var composition in PrescriptionServiceDataContract.Common.Compound.Composition)
                {
                    PrintableCompoundCompositionsDataContract.Add(new PrintableCompoundCompositionDataContract(composition, cultureInfo, TimeZone));
                }
            }
        }

        /// <summary>
        /// The collection must not be null, since foreach runs over it directly. Entries use the
        /// CultureInfo property rather than the _cultureInfo field.
        /// </summary>
        public void SetPrintableManagedIssues(IEnumerable<DisIssueManagementDataContract> issueManagementCollection)
        {
            PrintableManagedIssuesDataContract = new List<PrintableManagedIssueDataContract>();
            foreach (var issueManagement in issueManagementCollection)
            {
                PrintableManagedIssuesDataContract.Add(new PrintableManagedIssueDataContract(issueManagement, CultureInfo, TimeZone));
            }
        }

        /// <summary>
        /// Check if the Rx is initial therapy.
        /// </summary>
        /// <returns>Boolean. </returns>
        private bool IsInitialTherapy()
        {
            // True when either of the two initial-therapy flags is set in SpecialFlag.
            return ((PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialFlag).HasFlag(SpecialFlag.InitialTherapy1)
                                    || (PrescriptionServiceDataContract.PrescriptionServiceSpecific.SpecialFlag).HasFlag(SpecialFlag.InitialTherapy2));
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceRefillRemainingO)]
        public string RefillsRemainingO
        {
            get
            {
                // For initial therapy, the prescribed refill count is shown in place of the
                // remaining count, and 0 is used when none is recorded.
                if (IsInitialTherapy())
                {
                    if (!PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.HasValue)
                    {
                        return "0";
                    }

                    return PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.Value.ToString(CultureInfo.InvariantCulture);
                }

                // Outside initial therapy, a null RefillsRemaining yields an empty string rather
                // than "0".
                return RefillsRemaining.HasValue ? RefillsRemaining.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceRefillRemainingA)]
        public string RefillsRemainingA
        {
            get
            {
                // Checks go in a fixed order: non-renewable, then initial therapy, then narcotic
                // or controlled, then the plain remaining count.
                if (IsNonRenewable)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionNonRenewableAbbrevText);
                }

                if (IsInitialTherapy())
                {
                    if (!PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.HasValue)
                    {
                        return "0";
                    }

                    return PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.Value.ToString(CultureInfo.InvariantCulture);
                }

                // Narcotic and controlled prescriptions show the remaining quantity after the "Q"
                // label and a colon, instead of a refill count.
                if (PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.Narcotic ||
                   PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.Controlled)
                {
                    return GetLocalizedValue(PrintingTemplateTag.Q) + GetLocalizedValue(PrintingTemplateTag.ColonText) + Format(RemainingQty);
                }

                // Calling ToString on a null nullable gives an empty string, so an unknown count
                // prints as nothing.
                return RefillsRemaining.ToString();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceEndDate)]
        public string EndDate
        {
            get
            {
                // Non-renewable prescriptions print no end date, even when a StopDate is stored.
                if (IsNonRenewable || !PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.HasValue)
                {
                    return String.Empty;
                }
                return GetLocalizedValue(PrintingTemplateTag.PrescriptionStopText) + GetLocalizedValue(PrintingTemplateTag.ColonText) +
                       ToShortDateString(PrescriptionServiceDataContract.PrescriptionSpecific.StopDate.Value, true);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRefillRemainingB)]
        public string RefillsRemainingB
        {
            get
            {
                // Follows the same order as RefillsRemainingA but with the full-length texts. It
                // also switches to the quantity form when the remaining quantity is below the last
                // issued quantity.
                if (IsNonRenewable)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionNonRenewableText);
                }

                if (IsInitialTherapy())
                {
                    if (!PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.HasValue)
                    {
                        return "0";
                    }

                    return PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.Value.ToString(CultureInfo.InvariantCulture);
                }

                if (PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.Narcotic ||
                   PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.Controlled ||
                   HaveNotEnoughRemainingQty)
                {
                    // For example, RemainingQty 20 with QtyIssued 30 prints the quantity label, a
                    // colon and 20.
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionQtyText) + GetLocalizedValue(PrintingTemplateTag.ColonText) + Format(RemainingQty);
                }

                return RefillsRemaining.ToString();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceRefillRemainingBVisibility)]
        public string RefillsRemainingBVisibility
        {
            get
            {
                // Collapsed when the prescription is non-renewable, narcotic, controlled or short
                // on quantity. The initial-therapy branch of RefillsRemainingB has no effect on
                // this flag, so an initial-therapy narcotic stays collapsed.
                return IsNonRenewable ||
                       PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.Narcotic ||
                       PrescriptionServiceDataContract.PrescriptionSpecific.RxLegalStatus == RxLegalStatus.Controlled || HaveNotEnoughRemainingQty
                           ? Collapsed
                           : Visible;
            }
        }

        private bool HaveNotEnoughRemainingQty
        {
            get
            {
                // False when either quantity is unknown. For example, 20 remaining against 30
                // issued gives true, and 30 against 30 gives false.
                return RemainingQty.HasValue &&
                       PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued.HasValue &&
                       RemainingQty < PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrintableSigDecoded)]
        public string PrintableSigDecoded
        {
            get
            {
                // Only the angle-bracket characters are dropped and the text between them is kept,
                // so "Take 1 <with food>" becomes "Take 1 with food".
                string PrintableSig = PrescriptionServiceDataContract.Common.SigDecoded;
                if (string.IsNullOrEmpty(PrintableSig))
                    return string.Empty;

                //Remove < and > as they are used for optional part of the SIG
                PrintableSig = PrintableSig.Replace("<", "").Replace(">", "");

                return PrintableSig;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrintableSigDecodedNonLatin)]
        public string PrintableSigDecodedNonLatin
        {
            get
            {
                // Same stripping as PrintableSigDecoded, applied to the non-Latin SIG.
                string PrintableSig = PrescriptionServiceDataContract.Common.SigDecodedNonLatin;
                if (string.IsNullOrEmpty(PrintableSig))
                    return string.Empty;

                //Remove < and > as they are used for optional part of the SIG
                PrintableSig = PrintableSig.Replace("<", "").Replace(">", "");

                return PrintableSig;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrintableSigAndIndicationDecoded)]
        public string PrintableSigAndIndicationDecoded
        {
            get
            {
                // Both parts already have their angle brackets stripped by their own properties.
                string PrintableSig = PrintableSigDecoded;
                string PrintableIndication = PrintableIndicationDecoded;

                // The indication is appended only when a SIG exists; with an empty SIG the result
                // is empty even if an indication is present.
                if (!string.IsNullOrEmpty(PrintableSig) && !string.IsNullOrEmpty(PrintableIndication))
                {
                    PrintableSig = PrintableSig + "  " + PrintableIndication;
                }

                if (!string.IsNullOrEmpty(PrintableSig))
                {
                    // Applied after joining, so any " / " in the indication also becomes a line
                    // break. For example, "Take 1 / with food" plus "for pain" gives "Take 1", a
                    // new line, then "with food  for pain".
                    PrintableSig = PrintableSig.Replace(" / ", NewLine);
                }

                return PrintableSig;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrintableSigAndIndicationDecodedFirstLanguage)]
        public string PrintableSigAndIndicationDecodedFirstLanguage
        {
            get
            {
                // Tests the raw non-Latin SIG, so a value holding only angle brackets takes this
                // branch but yields an empty string once stripped.
                if (!string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.SigDecodedNonLatin))
                {
                    string PrintableSig = PrintableSigDecodedNonLatin;
                    string PrintableIndication = PrintableIndicationDecoded;

                    if (!string.IsNullOrEmpty(PrintableSig) && !string.IsNullOrEmpty(PrintableIndication))
                    {
                        PrintableSig = PrintableSig + "  " + PrintableIndication;
                    }

                    if (!string.IsNullOrEmpty(PrintableSig))
                    {
                        PrintableSig = PrintableSig.Replace(" / ", NewLine);
                    }

                    return PrintableSig;
                }

                // Without a non-Latin SIG, the first language is the Latin SIG combined with its
                // indication.
                return PrintableSigAndIndicationDecoded;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrintableSigAndIndicationDecodedSecondLanguage)]
        public string PrintableSigAndIndicationDecodedSecondLanguage
        {
            get
            {
                // Gives the Latin text only when a non-Latin text exists, so templates showing
                // both slots do not print the same text twice.
                if (!string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.SigDecodedNonLatin))
                {
                    return PrintableSigAndIndicationDecoded;
                }

                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrintableSigAndIndicationDecodedBothLanguages)]
        public string PrintableSigAndIndicationDecodedBothLanguages
        {
            get
            {
                // The separating NewLine is left out when the first-language part is empty, so no
                // blank line appears at the top.
                if (!string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.SigDecodedNonLatin))
                {
                    return PrintableSigAndIndicationDecodedFirstLanguage +
                        (string.IsNullOrEmpty(PrintableSigAndIndicationDecodedFirstLanguage) ? "" : NewLine) +
                        PrintableSigAndIndicationDecodedSecondLanguage;
                }

                return PrintableSigAndIndicationDecoded;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionSigAndIndicationDecodedFontSize)]
        public string PrescriptionSigAndIndicationDecodedFontSize
        {
            get
            {
                //Large: 17
                //Normal: 12
                return IsUsingAccessibilityFormat ? 17.ToString() : 12.ToString();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionSigAndIndicationDecodedMinFontSize)]
        public string PrescriptionSigAndIndicationDecodedMinFontSize
        {
            get
            {
                //Large: 13
                //Normal: 7
                return IsUsingAccessibilityFormat ? 13.ToString() : 7.ToString();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrintableIndicationDecoded)]
        public string PrintableIndicationDecoded
        {
            get
            {
                // Same stripping as the SIG, so "<for pain>" prints as "for pain".
                var PrintableIndication = PrescriptionServiceDataContract.Common.IndicationDecoded;
                if (string.IsNullOrEmpty(PrintableIndication))
                    return string.Empty;
                //Remove < and > as they are used for optional part of the SIG
                PrintableIndication = PrintableIndication.Replace("<", "").Replace(">", "");

                return PrintableIndication;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrintableIndicationDecodedVisibility)]
        public string PrintableIsIndicationDecodedVisible
        {
            get
            {
                // Tests the raw indication, so a value holding only angle brackets counts as
                // visible even though its printed text is empty.
                return string.IsNullOrEmpty(PrescriptionServiceDataContract.Common.IndicationDecoded) ? Collapsed : Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrintableSigAndOptionalIndicationDecoded)]
        public string PrintableSigAndOptionalIndicationDecoded
        {
            get
            {
                // DisplayIndicationAfterSIG decides whether the indication is appended to the SIG
                // or left out.
                return DisplayIndicationAfterSIG ? PrintableSigAndIndicationDecoded : PrintableSigDecoded;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRefillRemainingE)]
        public string RefillRemainingE
        {
            get
            {
                if (IsNonRenewable)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionNonRenewableAbbrevText);
                }

                // The result is "total/remaining": 5 refills with 3 left gives "5/3". Outside
                // initial therapy, a null remaining count leaves "5/".
                var numberOfRefills = NumberOfRefills;
                var refills = RefillsRemainingO;

                return numberOfRefills + "/" + refills;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRefillRemainingC)]
        public string RefillRemainingC
        {
            get
            {
                if (IsNonRenewable)
                {
                    return GetLocalizedValue(PrintingTemplateTag.PrescriptionNonRenewableAbbrevText);
                }

                // The localized format receives three arguments: a refill count, a formatted
                // quantity and MedicationForm.
                var DialogizeType = PrescriptionServiceDataContract.Common.MedicationForm;
                decimal quantityPrescribed = PrescriptionServiceDataContract.PrescriptionSpecific.QtyPrescribed;

                // Initial therapy uses the prescribed refill count (0 when none is recorded) with
                // the prescribed quantity.
                if (IsInitialTherapy())
                {
                    return string.Format(GetLocalizedValue(PrintingMetaDataItem.PrescriptionRefillRemainingC),
                        PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills.GetValueOrDefault(),
                        Format(quantityPrescribed),
                        DialogizeType);
                }

                var refillsRemaining = RefillsRemaining;
                var unfilledService = !PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue;
                var qtyIssued = PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued;
                // A transfer-out with no other service uses RefillsRemaining and the QtyPrescribed
                // member, not the PrescriptionSpecific value read above.
                if (PrescriptionServiceDataContract.IsTransferOutAndNoOtherService())
                {
                    return string.Format(GetLocalizedValue(PrintingMetaDataItem.PrescriptionRefillRemainingC),
                        refillsRemaining,
                        Format(QtyPrescribed),
                        DialogizeType);
                }

                // Returns null when RefillsRemaining is null. An unfilled service, with no
                // ServiceDate, shows the prescribed quantity. Otherwise the smaller of
                // RemainingQty and QtyIssued is shown: 20 against 30 gives 20. A null RemainingQty
                // makes the comparison false, so QtyIssued is used.
                return refillsRemaining == null
                    ? null
                    : String.Format(
                        GetLocalizedValue(PrintingMetaDataItem.PrescriptionRefillRemainingC), refillsRemaining,
                        unfilledService
                            ? Format(quantityPrescribed)
                            : Format(RemainingQty < qtyIssued ? RemainingQty : qtyIssued),
                        DialogizeType);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionRefillRemainingD)]
        public string RefillRemainingD
        {
            get
            {
                // Only non-deferred transfer-outs get a count here, and it is recomputed by
                // PrescriptionHelper.GetRefillsRemaining from the record's quantities and refill
                // data rather than read from RefillsRemaining.
                if (!(IsPrescriptionDeferred) && PrescriptionServiceDataContract.IsTransferOut())
                {
                    var DialogizeType = PrescriptionServiceDataContract.Common.MedicationForm;
                    int? refillsRemaining = Infrastructure.Common.Helpers.PrescriptionHelper.GetRefillsRemaining(
                        !PrescriptionServiceDataContract.PrescriptionServiceSpecific.ServiceDate.HasValue,
                        PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyIssued,
                        PrescriptionServiceDataContract.PrescriptionSpecific.QtyPrescribed,
                        PrescriptionServiceDataContract.PrescriptionSpecific.NumberOfRefills,
                        PrescriptionServiceDataContract.PrescriptionServiceSpecific.QtyTotalIssued,
                        PrescriptionServiceDataContract.PrescriptionSpecific.TransferredInQty,
                        false,
                        null,
                        null,
                        null,
                        PrescriptionServiceDataContract.PrescriptionSpecific.ConversionSource,
                        false,
                        null);
                    // A null or zero result falls through to the non-renewable abbreviation, as do
                    // deferred prescriptions and services that are not transfers out.
                    if (refillsRemaining.HasValue && refillsRemaining.Value > 0)
                    {
                        return string.Format(GetLocalizedValue(PrintingMetaDataItem.PrescriptionRefillRemainingC),
                            refillsRemaining,
                            Format(QtyPrescribed),
                            DialogizeType);
                    }
                }
                return GetLocalizedValue(PrintingTemplateTag.PrescriptionNonRenewableAbbrevText);
            }
        }
    }
}
