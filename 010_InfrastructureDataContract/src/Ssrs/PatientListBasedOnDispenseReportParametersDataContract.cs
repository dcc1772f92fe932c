/*
 * Holds the filters and display options for a patient list report built from dispenses, and turns
 * them into report parameters and a readable summary of the chosen criteria. Data annotations on
 * the properties validate input, and the Start/End date attributes are paired by a shared GroupId.
 * GetParametersReports sends display flags as "True"/"False" strings along with two criteria
 * lines. The Criteria override joins those same two lines with a newline. CriteriaLine1 holds the
 * service date range and sort order, while CriteriaLine2 lists the optional filters that are set,
 * plus a closing third-party card display entry that is always present.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Validation comes entirely from attributes on the properties; the only logic here builds the
    /// report parameter array and the criteria text from the current property values.
    /// </summary>
    [DataContract]
    public class PatientListBasedOnDispenseReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// These names must match the parameter names the report expects, because
        /// GetParametersReports passes them as ParameterValue.Name. ShowRxDetailSection is the one
        /// parameter whose name is written inline instead of through a constant.
        /// </summary>
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";
        private const string ShowServicesParameterName = "ShowServices";
        private const string ShowTotalsParameterName = "ShowTotals";
        private const string ShowSigParameterName = "ShowSig";
        private const string ShowAuthorizationCodesParameterName = "ShowAuthorizationCodes";
        private const string ShowMedicationLotParameterName = "ShowMedicationLot";
        private const string PageBreakBetweenPatientParameterName = "PageBreakBetweenPatient";

        /// <summary>
        /// A new instance gets an empty gender filter and has active patients included. The empty
        /// array matters because CriteriaLine2 calls GenderFilters.Any() without a null check.
        /// </summary>
        public PatientListBasedOnDispenseReportParametersDataContract()
        {
            // Default values
            GenderFilters = new PersonGender[] { };
            // With this default, the "include active clients" line appears in CriteriaLine2 unless
            // the caller clears this flag and sets IncludeInactivePatients.
            IncludeActivePatients = true;
        }

        /// <summary>
        /// Returns exactly nine parameters: seven flags turned into "True"/"False" by
        /// bool.ToString(), and the two criteria lines. Only CriteriaLine2 goes through the
        /// inherited Take helper with a limit of 300; CriteriaLine1 is sent as built. Filter values
        /// such as dates, names, ids and cost ranges are not part of this array.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            // Every property read here is evaluated each time the method runs. The criteria
            // getters rebuild their text from the current values, so changing a property before
            // this call changes the output.
            return new ParameterValue[]
                       {
                           new ParameterValue { Name = "ShowRxDetailSection", Value = ShowRxDetailSection.ToString() }, 
                           new ParameterValue { Name = CriteriaLine1ParameterName, Value = CriteriaLine1 }, 
                           new ParameterValue { Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300) }, 
                           new ParameterValue { Name = ShowServicesParameterName, Value = ShowServices.ToString() }, 
                           new ParameterValue { Name = ShowTotalsParameterName, Value = ShowTotals.ToString() }, 
                           new ParameterValue { Name = ShowSigParameterName, Value = ShowSig.ToString() }, 
                           new ParameterValue { Name = ShowAuthorizationCodesParameterName, Value = ShowAuthorizationCodes.ToString() }, 
                           new ParameterValue { Name = PageBreakBetweenPatientParameterName, Value = PageBreakBetweenPatient.ToString() }, 
                           new ParameterValue { Name = ShowMedicationLotParameterName, Value = ShowMedicationLot.ToString() }
                       };
        }

        /// <summary>
        /// This is the end of the service date range. The EndDate attribute with GroupId 1 pairs it
        /// with StartDateService, which carries the ordering error message and the day-range limit
        /// for the pair.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "EndDateService")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        [DateRange(ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndServiceDate")]
        [EndDate(GroupId = 1)]
        public DateTime EndDateService { get; set; }

        /// <summary>
        /// This is the start of the required service date range. The StartDate attribute with
        /// GroupId 1 checks it against EndDateService and applies MaxDayRange 731. Both dates are
        /// always printed in ServiceDateLabel.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "StartDateService")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        [DateRange(ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartServiceDate")]
        [StartDate(GroupId = 1, ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "ServiceStartDateGreaterThanEndDate", MaxDayRange = 731)]
        public DateTime StartDateService { get; set; }

        /// <summary>
        /// Clients' birthdate date range.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "StartDateBirth")]
        [DataType(DataType.Date)]
        [DateBeforeToday(ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartBirthDate")]
        [UtcDateValidator]
        [StartDate(GroupId = 2, ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "BirthStartDateGreaterThanEndDate")]
        public DateTime? StartDateBirth { get; set; }

        /// <summary>
        /// This is the end of the optional birth date range, paired with StartDateBirth through
        /// GroupId 2. CriteriaLine2 shows the birth date range only when both ends have a value.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "EndDateBirth")]
        [DataType(DataType.Date)]
        [DateBeforeToday(ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndBirthDate")]
        [UtcDateValidator]
        [EndDate(GroupId = 2)]
        public DateTime? EndDateBirth { get; set; }

        /// <summary>
        /// Selected Products UniqueIds.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "Product")]
        public Guid[] ProductUniqueIds { get; set; }

        /// <summary>
        /// ExactMatch or GenericAndProduct display.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "ProductSearchBehavior")]
        public ProductSearchBehavior ProductSearchBehavior { get; set; }

        /// <summary>
        /// Selected Product List
        /// </summary>
        [DataMember]
        public string[] ProductNames { get; set; }

        /// <summary>
        /// Clients' LastName.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name="LastName")]
        [StringLength(50, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public string LastName { get; set; }

        /// <summary>
        /// Check or uncheck the box "Include active clients"
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name="IncludeActivePatients")]
        public bool IncludeActivePatients { get; set; }

        /// <summary>
        /// Check or uncheck the box "Include inactive client"
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeInactivePatients")]
        public bool IncludeInactivePatients { get; set; }

        /// <summary>
        /// Check or uncheck the box "Show Patient Support Program"
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "DisplayPatientSupportProgramNumber")]
        public bool DisplayPatientSupportProgramNumber { get; set; }

        /// <summary>
        /// This is the start of the optional inactivity range, paired with EndInactivePatientsRange
        /// through GroupId 3. CriteriaLine2 uses it only when IncludeInactivePatients is true and
        /// both ends are set.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [DateBeforeToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidInactivePatientsDate")]
        [UtcDateValidator]
        [StartDate(GroupId = 3, ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InactivePatientDateGreaterThanEndDate")]
        public DateTime? StartInactivePatientsRange { get; set; }

        /// <summary>
        /// This is the end of the inactivity range for GroupId 3. It shares the invalid-date
        /// message with the start property. CriteriaLine2 prints only its Date part.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [DateBeforeToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidInactivePatientsDate")]
        [UtcDateValidator]
        [EndDate(GroupId = 3)]
        public DateTime? EndInactivePatientsRange { get; set; }

        /// <summary>
        /// PatientListBasedOnDispense OrderBy parameter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "OrderBy")]
        public PatientListBasedOnDispenseOrderBy OrderBy { get; set; }

        /// <summary>
        /// List of client gender.
        /// </summary>
        [DataMember]
        public PersonGender[] GenderFilters { get; set; }

        /// <summary>
        /// This is the start of the birth month filter. CriteriaLine2 shows the month range only
        /// when both StartMonthBirth and EndMonthBirth have values.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "StartMonthBirth")]
        public EnumMonth? StartMonthBirth { get; set; }

        /// <summary>
        /// This is the end of the birth month filter. It is printed through EnumHelper's localized
        /// text, not as the raw enum value.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "EndMonthBirth")]
        public EnumMonth? EndMonthBirth { get; set; }

        /// <summary>
        /// Clients' civic number.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name="CivicNumber")]
        public int? CivicNumber { get; set; }

        /// <summary>
        /// Clients' street.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name="Street")]
        [StringLength(250, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public string Street { get; set; }

        /// <summary>
        /// Clients' city.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name="City")]
        [StringLength(50, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public string City { get; set; }

        /// <summary>
        /// Clients' Postal Code.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name="PostalCode")]
        [PostalCodeValidator]
        [StringLength(6, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public string PostalCode { get; set; }

        /// <summary>
        /// Selected Group UniqueId.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name="Group")]
        public Guid GroupUniqueId { get; set; }

        /// <summary>
        /// Selected Group Name.
        /// </summary>
        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// Selected Prescriber UniqueId.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name="Prescriber")]
        public Guid PrescriberUniqueId { get; set; }

        /// <summary>
        /// Selected Prescriber Name.
        /// </summary>
        [DataMember]
        public string PrescriberName { get; set; }

        /// <summary>
        /// Selected ThirdParties UniqueIds.
        /// </summary>
        [DataMember]
        public Guid[] ThirdPartiesUniqueIds { get; set; }

        /// <summary>
        /// Selected Cards UniqueIds.
        /// </summary>
        [DataMember]
        public Guid[] CardsUniqueIds { get; set; }

        /// <summary>
        /// Selected ThirdParties Name List.
        /// </summary>
        [DataMember]
        public string ThirdPartiesNames { get; set; }

        /// <summary>
        /// Selected Card Name List.
        /// </summary>
        [DataMember]
        public string CardsNames { get; set; }

        /// <summary>
        /// Tells if only active third party cards were selected or all.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "ThirdPartyCardDisplay")]
        public ThirdPartyCardDisplay ThirdPartyCardDisplay { get; set; }

        /// <summary>
        /// Show prescription detail or not.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name="ShowRxDetailSection")]
        public bool ShowRxDetailSection { get; set; }

        /// <summary>
        /// To filter prescription with this compound name.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name="CompoundName")]
        public string CompoundName { get; set; }

        /// <summary>
        /// To filter prescription started with total price.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "TotalPrice")]
        [Range(0, 999999999.99, ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "TotalPriceValidation")]
        public decimal? TotalPriceStart { get; set; }

        /// <summary>
        /// To filter prescription ended with total price.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "TotalPrice")]
        [Range(0, 999999999.99, ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "TotalPriceValidation")]
        public decimal? TotalPriceEnd { get; set; }

        /// <summary>
        /// Show service or not.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name="ShowServices")]
        public bool ShowServices { get; set; }

        /// <summary>
        /// Show totals or not.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "ShowTotals")]
        public bool ShowTotals { get; set; }

        /// <summary>
        /// To filter prescription started with acquisition cost.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "AcquisitionCost")]
        [Range(0, 999999999.99, ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "AcquisitionCostValidation")]
        public decimal? AcquisitionCostStart { get; set; }

        /// <summary>
        /// To filter prescription ended with acquisition cost.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "AcquisitionCost")]
        [Range(0, 999999999.99, ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "AcquisitionCostValidation")]
        public decimal? AcquisitionCostEnd { get; set; }

        /// <summary>
        /// To filter prescription started with fee.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "Fee")]
        [Range(0, 999999999.99, ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "FeeValidation")]
        public decimal? FeeStart { get; set; }

        /// <summary>
        /// To filter prescription ended with fee.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "Fee")]
        [Range(0, 999999999.99, ErrorMessageResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), ErrorMessageResourceName = "FeeValidation")]
        public decimal? FeeEnd { get; set; }

        /// <summary>
        /// The display resource is named ShowClaimTransactions. The flag only adds that label to
        /// CriteriaLine2 and is not sent as its own report parameter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "ShowClaimTransactions")]
        public bool IncludeClaimTransactions { get; set; }

        /// <summary>
        /// Show sig or not.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "ShowSig")]
        public bool ShowSig { get; set; }

        /// <summary>
        /// To show medication lot number on ssrs report from settings.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "ShowMedicationLot")]
        public bool ShowMedicationLot { get; set; }

        /// <summary>
        /// To show card expiration
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "ShowCardExpiration")]
        public bool ShowCardExpiration { get; set; }

        /// <summary>
        /// To show card client id
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "ShowCardClientId")]
        public bool ShowCardClientId { get; set; }

        /// <summary>
        /// This flag is sent as the ShowAuthorizationCodes parameter. It also adds its label to
        /// CriteriaLine2 when set.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "ShowAuthorizationCodes")]
        public bool ShowAuthorizationCodes { get; set; }

        /// <summary>
        /// This flag is sent as the PageBreakBetweenPatient parameter. It also adds a label to
        /// CriteriaLine2 when set.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientListBasedOnDispenseReportParametersDataContractRes), Name = "PageBreakBetweenPatient")]
        public bool PageBreakBetweenPatient { get; set; }

        /// <summary>
        /// Gives the full criteria text as two lines. Unlike the parameter version, CriteriaLine2
        /// is not passed through Take here.
        /// </summary>
        public override string Criteria
        {
            get
            {
                return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
        }

        /// <summary>
        /// Builds the first criteria line from two entries that are always present, joined by "; ".
        /// For example, it reads "ServiceDate: &lt;start&gt; To &lt;end&gt;; OrderBy: &lt;localized
        /// order&gt;", with labels taken from resources.
        /// </summary>
        private string CriteriaLine1
        {
            get
            {
                var rtn = new List<string>();

                rtn.Add(ServiceDateLabel);

                // OrderBy is printed through EnumHelper's localized text, so the visible wording
                // follows the resource culture and not the enum member name.
                rtn.Add(String.Format("{0}: {1}", PatientListBasedOnDispenseReportParametersDataContractRes.OrderBy, EnumHelper<PatientListBasedOnDispenseOrderBy>.GetLocalizedText(OrderBy)));

                return String.Join("; ", rtn);
            }
        }

        /// <summary>
        /// Builds the second criteria line from entries added in a fixed order: identity, product,
        /// third-party and card filters, client status, prices and costs, display flags, and
        /// finally the third-party card display. Each entry is a resource label, usually followed
        /// by ": " and a value. The entries are joined with "; ".
        /// </summary>
        private string CriteriaLine2
        {
            get
            {
                var rtn = new List<string>();

                // identity
                if (!String.IsNullOrEmpty(LastName))
                    rtn.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.LastName, LastName));
                // Empty or null strings are skipped, so a cleared text box adds nothing to the
                // criteria.
                if (!String.IsNullOrEmpty(City))
                    rtn.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.City, City));
                // CivicNumber is nullable, so zero is still printed; only a missing value is
                // skipped.
                if (CivicNumber.HasValue)
                    rtn.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.CivicNumber, CivicNumber));
                if (!String.IsNullOrEmpty(Street))
                    rtn.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Street, Street));
                if (!String.IsNullOrEmpty(PostalCode))
                    rtn.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.PostalCode, PostalCode));
                // The selection is tested on the id, but the name is printed. GroupName is
                // expected to be filled whenever GroupUniqueId is not Guid.Empty; otherwise the
                // entry shows only "Group: ".
                if (GroupUniqueId != Guid.Empty)
                    rtn.Add(String.Format("{0}: {1}", PatientListBasedOnDispenseReportParametersDataContractRes.Group, GroupName));
                // Same pattern as the group: PrescriberUniqueId decides, and PrescriberName
                // supplies the text.
                if (PrescriberUniqueId != Guid.Empty)
                    rtn.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Prescriber, PrescriberName));
                // A half-filled birth date range is left out of the text. Both dates use
                // SsrsDateFormat with the invariant culture, so the date layout does not depend on
                // the server culture.
                if (StartDateBirth.HasValue && EndDateBirth.HasValue)
                    rtn.Add(String.Format("{0}: {1} {2} {3}", GlobalSsrsReportParametersDataContractRes.BirthDate, StartDateBirth.Value.ToString(SsrsDateFormat, CultureInfo.InvariantCulture), GlobalSsrsReportParametersDataContractRes.To, EndDateBirth.Value.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)));
                // Months appear only as a complete pair. Each month is printed with its localized
                // name.
                if (StartMonthBirth.HasValue && EndMonthBirth.HasValue)
                    rtn.Add(String.Format("{0}: {1} {2} {3}", GlobalSsrsReportParametersDataContractRes.BirthMonth, EnumHelper<EnumMonth>.GetLocalizedText(StartMonthBirth.Value), GlobalSsrsReportParametersDataContractRes.To, EnumHelper<EnumMonth>.GetLocalizedText(EndMonthBirth.Value)));
                // Aggregate joins the localized genders with ", ", so two filters read "<first>,
                // <second>". Aggregate would throw on an empty sequence, which the Any() check
                // ahead of it prevents.
                if (GenderFilters.Any())
                    rtn.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Gender, GenderFilters.Select(gf => EnumHelper<PersonGender>.GetLocalizedText(gf)).ToList().Aggregate((current, next) => current + ", " + next)));

                // product section
                if (ProductUniqueIds != null && ProductUniqueIds.Any())
                {
                    // Stays empty if ProductSearchBehavior matches none of the three cases below.
                    // In that case the entry prints only the product label followed by ": ".
                    string productString = string.Empty;
                    // Names are joined by the localized "or", and the localized including-generics
                    // text is appended in parentheses. Two products read "A <or> B
                    // (<IncludingGenerics>)".
                    if (ProductSearchBehavior == ProductSearchBehavior.SearchIncludingGenerics)
                    {
                        // The test is on ProductUniqueIds, but the text comes from ProductNames.
                        // ProductNames must be non-null here, because string.Join throws
                        // ArgumentNullException for a null array.
                        productString = string.Join(" " + 
                            PatientListBasedOnDispenseReportParametersDataContractRes.Or + " ", ProductNames) +" ("+ 
                            PatientListBasedOnDispenseReportParametersDataContractRes.IncludingGenerics + ")";
                    }
                    else if (ProductSearchBehavior == ProductSearchBehavior.ExactMatchForAtLeastOneProduct)
                    {
                        // At least one product must match exactly, so the names are joined with
                        // the localized "and/or" word.
                        productString = string.Join(" " + 
                            PatientListBasedOnDispenseReportParametersDataContractRes.AndOr + " ", ProductNames);
                    }
                    else if (ProductSearchBehavior == ProductSearchBehavior.ExactMatchForEveryProduct)
                    {
                        // Every product must match exactly, so the names are joined with the
                        // localized "and".
                        productString = string.Join(" " +
                            PatientListBasedOnDispenseReportParametersDataContractRes.And + " ", ProductNames);
                    }
                    // The product entry is added whenever ids were selected, whichever branch set
                    // the text.
                    rtn.Add(String.Format("{0}: {1}", PatientListBasedOnDispenseReportParametersDataContractRes.Product,
                        productString));
                }
                // As with products, the id array decides whether the entry appears, and the
                // pre-joined ThirdPartiesNames string is printed as is.
                if (ThirdPartiesUniqueIds != null && ThirdPartiesUniqueIds.Any())
                    rtn.Add(String.Format("{0}: {1}", PatientListBasedOnDispenseReportParametersDataContractRes.ThirdParty, ThirdPartiesNames));
                // The card ids decide whether the entry appears, and CardsNames supplies the text.
                if (CardsUniqueIds != null && CardsUniqueIds.Any())
                    rtn.Add(String.Format("{0}: {1}", PatientListBasedOnDispenseReportParametersDataContractRes.Card, CardsNames));

                // Adds the active-client label when active patients are included, and also when
                // neither box is checked. Only "inactive only" (active false, inactive true)
                // leaves it out.
                if (IncludeActivePatients || !IncludeInactivePatients)
                    rtn.Add(GlobalSsrsReportParametersDataContractRes.IncludeActiveClient);

                // These display flags add only their label, with no value. Unchecked flags leave
                // nothing in the text.
                if (ShowCardExpiration)
                    rtn.Add(PatientListBasedOnDispenseReportParametersDataContractRes.ShowCardExpiration);

                if (ShowCardClientId)
                    rtn.Add(PatientListBasedOnDispenseReportParametersDataContractRes.ShowCardClientId);

                // PageBreakBetweenPatient shows here and is also sent as a report parameter.
                if (PageBreakBetweenPatient)
                    rtn.Add(PatientListBasedOnDispenseReportParametersDataContractRes.PageBreakBetweenPatient);

                // The inactive entry is written in one of two forms: a dated range or the generic
                // include-inactive label.
                if (IncludeInactivePatients)
                {
                    // Both ends must be set to print the range. This entry joins the dates with
                    // the localized "And" instead of "To", and drops the time of day by using
                    // .Date.
                    if (StartInactivePatientsRange.HasValue && EndInactivePatientsRange.HasValue)
                        rtn.Add(String.Format("{0} {1} {2} {3}", GlobalSsrsReportParametersDataContractRes.IncludeInactiveRange, StartInactivePatientsRange.Value.Date.ToString(SsrsDateFormat, CultureInfo.InvariantCulture), GlobalSsrsReportParametersDataContractRes.And, EndInactivePatientsRange.Value.Date.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)));
                    else
                        rtn.Add(GlobalSsrsReportParametersDataContractRes.IncludeInactiveClient);
                }

                // The compound name is printed exactly as entered.
                if (!String.IsNullOrEmpty(CompoundName))
                    rtn.Add(String.Format("{0}: {1}", PatientListBasedOnDispenseReportParametersDataContractRes.CompoundName, CompoundName));

                // The entry appears if either bound is set, and a missing bound becomes an empty
                // string. TotalPriceStart = 5 with no end reads "<TotalPrice>: 5.00 <To> ". "F2"
                // has no culture argument, so the decimal separator follows the current culture.
                if(TotalPriceStart != null || TotalPriceEnd != null)
                    rtn.Add(String.Format("{0}: {1} {2} {3}",
                        PatientListBasedOnDispenseReportParametersDataContractRes.TotalPrice,
                        TotalPriceStart == null ? string.Empty: TotalPriceStart.Value.ToString("F2"),
                        GlobalSsrsReportParametersDataContractRes.To,
                        TotalPriceEnd == null ? string.Empty : TotalPriceEnd.Value.ToString("F2")));

                // Same open-ended range format as total price: either bound is enough, and each
                // present bound is shown with two decimals.
                if (AcquisitionCostStart!=null || AcquisitionCostEnd!=null)
                    rtn.Add(String.Format("{0}: {1} {2} {3}",
                        PatientListBasedOnDispenseReportParametersDataContractRes.AcquisitionCost,
                        AcquisitionCostStart == null ? string.Empty : AcquisitionCostStart.Value.ToString("F2"),
                        GlobalSsrsReportParametersDataContractRes.To,
                        AcquisitionCostEnd == null ? string.Empty : AcquisitionCostEnd.Value.ToString("F2")));

                // Fee follows the same rule as the other amount ranges: either bound triggers the
                // entry, and a missing side is left blank.
                if (FeeStart != null || FeeEnd != null)
                    rtn.Add(String.Format("{0}: {1} {2} {3}",
                        PatientListBasedOnDispenseReportParametersDataContractRes.Fee,
                        FeeStart == null ? string.Empty : FeeStart.Value.ToString("F2"),
                        GlobalSsrsReportParametersDataContractRes.To,
                        FeeEnd == null ? string.Empty : FeeEnd.Value.ToString("F2")));

                // The remaining flags each add their label only when true, in this order. This
                // order is the order the labels appear in the criteria text.
                if (ShowServices)
                    rtn.Add(PatientListBasedOnDispenseReportParametersDataContractRes.ShowServices);

                if (ShowTotals)
                    rtn.Add(PatientListBasedOnDispenseReportParametersDataContractRes.ShowTotals);

                // IncludeClaimTransactions affects only this text; it has no matching entry in
                // GetParametersReports.
                if (IncludeClaimTransactions)
                    rtn.Add(PatientListBasedOnDispenseReportParametersDataContractRes.ShowClaimTransactions);

                if (ShowSig)
                    rtn.Add(PatientListBasedOnDispenseReportParametersDataContractRes.ShowSig);

                if (ShowAuthorizationCodes)
                    rtn.Add(PatientListBasedOnDispenseReportParametersDataContractRes.ShowAuthorizationCodes);

                if (ShowMedicationLot)
                    rtn.Add(PatientListBasedOnDispenseReportParametersDataContractRes.ShowMedicationLot);

                // This entry is added unconditionally, so CriteriaLine2 always has at least one
                // item even when no filter is set.
                rtn.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.ThirdPartyCardDisplay, EnumHelper<ThirdPartyCardDisplay>.GetLocalizedText(ThirdPartyCardDisplay)));

                // The entries are joined with "; ". The whole line can grow long, and
                // GetParametersReports passes it through Take with a limit of 300.
                return String.Join("; ", rtn);
            }
        }

        /// <summary>
        /// Formats the required service range as "&lt;ServiceDate&gt;: &lt;start&gt; &lt;To&gt;
        /// &lt;end&gt;". SsrsDateFormat is used with the invariant culture so the dates do not
        /// follow the thread culture. Being public, it can be read on its own as well as through
        /// CriteriaLine1.
        /// </summary>
        public string ServiceDateLabel
        {
            get
            {
                return String.Format("{0}: {1} {2} {3}", PatientListBasedOnDispenseReportParametersDataContractRes.ServiceDate, StartDateService.ToString(SsrsDateFormat, CultureInfo.InvariantCulture), GlobalSsrsReportParametersDataContractRes.To, EndDateService.ToString(SsrsDateFormat, CultureInfo.InvariantCulture));
            }
        }
    }
}
