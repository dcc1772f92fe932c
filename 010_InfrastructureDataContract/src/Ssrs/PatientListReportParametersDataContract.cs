/*
 * Holds the patient list report's filter choices as a serializable data contract. Validation
 * attributes guard the text and date fields, and localized display names label them. The same
 * properties feed two localized summaries: CriteriaLine1 states the sort order, and CriteriaLine2
 * lists each filter in effect as "label: value" pieces joined by "; ". GetParametersReports sends
 * both lines to the report execution service as named ParameterValue entries, while the Criteria
 * override joins them into a single text. Both lines are rebuilt from the current property values
 * on every read, so changes made before the parameters are requested are always reflected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Resources.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Report filter contract whose only report parameters are the two criteria summary lines built
    /// from its properties.
    /// </summary>
    [DataContract]
    public class PatientListReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// Parameter name under which the sort-order summary is sent by GetParametersReports.
        /// </summary>
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        /// <summary>
        /// Parameter name under which the filter summary is sent by GetParametersReports.
        /// </summary>
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        #region Constructor

        /// <summary>
        /// Sets defaults a fresh instance needs before any filter is chosen.
        /// </summary>
        public PatientListReportParametersDataContract()
        {
            // An empty array rather than null, because CriteriaLine2 calls Any on GenderFilters
            // without a null check.
            GenderFilters = new PersonGender[0];
            // Active patients are included by default; with IncludeInactivePatients still false,
            // CriteriaLine2 shows the active-clients clause.
            IncludeActivePatients = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the parameter array handed to the report server, computing both criteria lines at
        /// call time.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            // Exactly two entries, each named by a constant. CriteriaLine1 is sent as built, while
            // CriteriaLine2 first passes through the inherited Take helper with the argument 300.
            return new[]
            {
                // CriteriaLine1
                new ParameterValue
                {
                    // The name must stay in step with CriteriaLine1ParameterName so the report
                    // receives the value under the expected parameter.
                    Name = CriteriaLine1ParameterName,
                    Value = CriteriaLine1
                },
                // CriteriaLine2
                new ParameterValue
                {
                    Name = CriteriaLine2ParameterName,
                    Value = Take(CriteriaLine2, 300)
                }
            };
        }



        #endregion

        #region Properties

        // General
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "LastName")]
        [StringLength(50,
            ErrorMessageResourceType = typeof(StandardValidationMessage),
            ErrorMessageResourceName = "FieldIsTooLong")]
        public string LastName { get; set; }

        /// <summary>
        /// When neither this nor IncludeInactivePatients is set, CriteriaLine2 still reports active
        /// clients.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "IncludeActivePatients")]
        public bool IncludeActivePatients { get; set; }

        /// <summary>
        /// Switches CriteriaLine2 to the inactive clause, which shows a date range only when both
        /// range bounds are set.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "IncludeInactivePatients")]
        public bool IncludeInactivePatients { get; set; }

        /// <summary>
        /// Adds a fixed localized phrase to CriteriaLine2 when true.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "IncludePatientsWithAccountReceivableOnly")]
        public bool IncludePatientsWithAccountReceivableOnly { get; set; }

        /// <summary>
        /// Shares GroupId 3 with EndInactivePatientsRange; the start-after-end message for that
        /// pair is carried here.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [DateBeforeToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = "InvalidStartDate")]
        [UtcDateValidator]
        [StartDate(GroupId = 3, ErrorMessageResourceName = "InactivePatientDateGreaterThanEndDate", ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes))]
        public DateTime? StartInactivePatientsRange { get; set; }

        /// <summary>
        /// End of the inactive range. It must also pass the before-today and UTC checks, and it is
        /// paired with the start through GroupId 3.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [DateBeforeToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = "InvalidEndDate")]
        [UtcDateValidator]
        [EndDate(GroupId = 3)]
        public DateTime? EndInactivePatientsRange { get; set; }

        /// <summary>
        /// Shares GroupId 2 with EndDateBirth, and this attribute carries the start-after-end
        /// message for the birth-date pair.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [DateBeforeToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = "InvalidStartDate")]
        [UtcDateValidator]
        [StartDate(GroupId = 2, ErrorMessageResourceName = "StartDateGreaterThanEndDate", ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes))]
        public DateTime? StartDateBirth { get; set; }

        /// <summary>
        /// End of the birth-date range, paired with StartDateBirth through GroupId 2.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [DateBeforeToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = "InvalidEndDate")]
        [UtcDateValidator]
        [EndDate(GroupId = 2)]
        public DateTime? EndDateBirth { get; set; }

        /// <summary>
        /// Month bound with no validation attribute; it shows in CriteriaLine2 only when
        /// EndMonthBirth is also set.
        /// </summary>
        [DataMember]
        public EnumMonth? StartMonthBirth { get; set; }

        /// <summary>
        /// Closing month bound; it is ignored in the summary if StartMonthBirth is null.
        /// </summary>
        [DataMember]
        public EnumMonth? EndMonthBirth { get; set; }

        /// <summary>
        /// Empty means no gender clause is added to CriteriaLine2.
        /// </summary>
        [DataMember]
        public PersonGender[] GenderFilters { get; set; }

        /// <summary>
        /// Shown in CriteriaLine2 whenever it has a value, including zero.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "CivicNumber")]
        public int? CivicNumber { get; set; }

        /// <summary>
        /// Capped at 250 characters by validation; left out of the summary when null or empty.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "Street")]
        [StringLength(250,
            ErrorMessageResourceType = typeof(StandardValidationMessage),
            ErrorMessageResourceName = "FieldIsTooLong")]
        public string Street { get; set; }

        /// <summary>
        /// Capped at 50 characters; left out of the summary when null or empty.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "City")]
        [StringLength(50,
            ErrorMessageResourceType = typeof(StandardValidationMessage),
            ErrorMessageResourceName = "FieldIsTooLong")]
        public string City { get; set; }

        /// <summary>
        /// Checked both by PostalCodeValidator and by a 6-character length cap.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "PostalCode")]
        [PostalCodeValidator]
        [StringLength(6,
            ErrorMessageResourceType = typeof(StandardValidationMessage),
            ErrorMessageResourceName = "FieldIsTooLong")]
        public string PostalCode { get; set; }

        /// <summary>
        /// Together with EmailNotificationsFilter, this builds a single "Notifications:" clause
        /// rather than two separate ones.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "SmsNotificationsFilter")]
        public bool SmsNotificationsFilter { get; set; }

        /// <summary>
        /// Listed after the SMS entry within the same notifications clause.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "EmailNotificationsFilter")]
        public bool EmailNotificationsFilter { get; set; }

        /// <summary>
        /// Reported only when it differs from PatientPortalUnlinkedFilter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
                       Name = "PatientPortalLinkedFilter")]
        public bool PatientPortalLinkedFilter { get; set; }

        /// <summary>
        /// Setting this together with the linked flag cancels the portal clause entirely.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
                       Name = "PatientPortalUnlinkedFilter")]
        public bool PatientPortalUnlinkedFilter { get; set; }

        /// <summary>
        /// Guid.Empty means no group was chosen, so no group clause is added.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "Group")]
        public Guid GroupUniqueId { get; set; }

        /// <summary>
        /// Display text paired with GroupUniqueId; the summary prints this name, never the id.
        /// </summary>
        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// Ids that only decide whether the third-party clause appears; the clause text comes from
        /// ThirdPartiesNames.
        /// </summary>
        [DataMember]
        public Guid[] ThirdPartiesUniqueIds { get; set; }

        /// <summary>
        /// Ids that only decide whether the cards clause appears; the clause text comes from
        /// CardsNames.
        /// </summary>
        [DataMember]
        public Guid[] CardsUniqueIds { get; set; }

        /// <summary>
        /// Preformatted text printed as-is in the third-party clause; it is not built from the ids
        /// here.
        /// </summary>
        [DataMember]
        public string ThirdPartiesNames { get; set; }

        /// <summary>
        /// Preformatted text printed as-is in the cards clause.
        /// </summary>
        [DataMember]
        public string CardsNames { get; set; }

        /// <summary>
        /// The only filter that CriteriaLine2 always reports, whatever its value.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "ThirdPartyCardDisplay")]
        public ThirdPartyCardDisplay ThirdPartyCardDisplay { get; set; }

        /// <summary>
        /// Adds a fixed localized phrase to the summary when true.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "AtLeastOneServiceDuringTheYear")]
        public bool AtLeastOneService { get; set; }

        /// <summary>
        /// Adds a fixed localized phrase to the summary when true.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "PatientWithoutRx")]
        public bool PatientWithoutRx { get; set; }

        /// <summary>
        /// Uses DateRange rather than DateBeforeToday, and has no start/end pairing.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = "InvalidRevisionDate")]
        [UtcDateValidator]
        public DateTime? RevisionDate { get; set; }

        /// <summary>
        /// When true, adds its own localized phrase to the summary.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "ExcludePatientFilesNeverVerified")]
        public bool ExcludePatientFilesNeverVerified { get; set; }

        /// <summary>
        /// Independent of ExcludePatientFilesNeverVerified; both phrases appear if both flags are
        /// set.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "ExcludePatientFilesAlreadyVerified")]
        public bool ExcludePatientFilesAlreadyVerified { get; set; }

        /// <summary>
        /// Drives CriteriaLine1, which holds nothing but this sort order.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "OrderBy")]
        public PatientListOrderBy OrderBy { get; set; }

        /// <summary>
        /// Read-only and derived, so it changes as soon as any filter property changes.
        /// </summary>
        public override string Criteria
        {
            // The two lines are joined with System.Environment.NewLine for the Criteria text.
            // GetParametersReports sends them as two separate report parameters instead.
            get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; }
        }

        /// <summary>
        /// Single-clause summary of the chosen sort order.
        /// </summary>
        private string CriteriaLine1
        {
            get
            {
                List<string> conditions = new List<string>();
                // EnumHelper supplies the localized name of the OrderBy value, which follows the
                // localized OrderBy label.
                conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.OrderBy, EnumHelper<PatientListOrderBy>.GetLocalizedText(OrderBy, null)));
                // With one clause the join adds no separator; the list form lets more clauses be
                // appended the same way.
                return String.Join("; ", conditions);
            }
        }

        /// <summary>
        /// Walks the filters in a fixed order and adds one localized clause per filter in effect.
        /// The order of the checks is the order of the clauses in the report header.
        /// </summary>
        private string CriteriaLine2
        {
            get
            {
                List<string> conditions = new List<string>();
                
                if (!String.IsNullOrEmpty(LastName))
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.LastName, LastName));

                // True unless only inactive patients were requested. With both flags false it
                // still reports active clients; with only IncludeInactivePatients true it adds
                // nothing here.
                if (IncludeActivePatients || !IncludeInactivePatients)
                    conditions.Add(GlobalSsrsReportParametersDataContractRes.IncludeActiveClient);

                if (IncludeInactivePatients)
                {
                    // Both bounds are needed for the range wording; with either missing the
                    // generic inactive-clients phrase is used. Only the Date part of each value is
                    // formatted, using SsrsDateFormat and the invariant culture.
                    if (StartInactivePatientsRange != null && EndInactivePatientsRange != null)
                        conditions.Add(String.Format("{0} {1} {2} {3}", GlobalSsrsReportParametersDataContractRes.IncludeInactiveRange, StartInactivePatientsRange.Value.Date.ToString(
                                    SsrsDateFormat, System.Globalization.CultureInfo.InvariantCulture), GlobalSsrsReportParametersDataContractRes.And,
                                EndInactivePatientsRange.Value.Date.ToString(SsrsDateFormat, System.Globalization.CultureInfo.InvariantCulture)));
                    else
                        conditions.Add(GlobalSsrsReportParametersDataContractRes.IncludeInactiveClient);
                }

                // Added only when both birth bounds are set; a single bound yields no birth-date
                // clause.
                if (StartDateBirth != null && EndDateBirth != null)
                    conditions.Add(String.Format("{0}: {1} {2} {3}", GlobalSsrsReportParametersDataContractRes.BirthDate, StartDateBirth.Value.ToString(
                                    SsrsDateFormat, System.Globalization.CultureInfo.InvariantCulture), GlobalSsrsReportParametersDataContractRes.To,
                                EndDateBirth.Value.ToString(SsrsDateFormat, System.Globalization.CultureInfo.InvariantCulture)));

                // Month names come from EnumHelper localization; the clause needs both months set.
                if (StartMonthBirth != null && EndMonthBirth != null)
                    conditions.Add(String.Format("{0}: {1} {2} {3}", GlobalSsrsReportParametersDataContractRes.BirthMonth, EnumHelper<EnumMonth>.GetLocalizedText(StartMonthBirth.Value, null), GlobalSsrsReportParametersDataContractRes.To,
                                                EnumHelper<EnumMonth>.GetLocalizedText(EndMonthBirth.Value, null)));

                // Any guards the Aggregate call, which has no seed and so needs at least one
                // element. For example, two genders give "Gender: first, second".
                if (GenderFilters.Any())
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Gender, GenderFilters.Select(gf => EnumHelper<PersonGender>.GetLocalizedText(gf, null)).ToList().Aggregate((current, next) => current + ", " + next)));

                // Tested against null rather than zero, so a civic number of 0 is still listed.
                if (CivicNumber != null)
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.CivicNumber, CivicNumber));
                if (!String.IsNullOrEmpty(Street))
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Street, Street));
                if (!String.IsNullOrEmpty(City))
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.City, City));
                if (!String.IsNullOrEmpty(PostalCode))
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.PostalCode, PostalCode));

                // Builds one combined clause. For example, with both flags set it reads
                // "Notifications: SMS text, email text", with SMS first.
                if (SmsNotificationsFilter || EmailNotificationsFilter)
                {
                    List<string> notifications = new List<String>();
                    if (SmsNotificationsFilter)
                        notifications.Add(GlobalSsrsReportParametersDataContractRes.SmsNotificationsFilter);
                    if (EmailNotificationsFilter)
                        notifications.Add(GlobalSsrsReportParametersDataContractRes.EmailNotificationsFilter);
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Notifications, String.Join(", ", notifications)));
                }

                // Exactly one portal flag must be set. When both are set or both are clear the
                // filters cancel out and no portal clause is written, so at most one of the two
                // inner branches runs.
                if (PatientPortalLinkedFilter != PatientPortalUnlinkedFilter)
                { 
                    if(PatientPortalLinkedFilter)
                        conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.PatientPortal, GlobalSsrsReportParametersDataContractRes.PatientPortalLinkedFilter));
                    if (PatientPortalUnlinkedFilter)
                        conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.PatientPortal, GlobalSsrsReportParametersDataContractRes.PatientPortalUnlinkedFilter));
                }

                // Guid.Empty stands for no group; otherwise the clause shows GroupName, not the
                // id.
                if (GroupUniqueId != Guid.Empty)
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Group, GroupName));

                // Null and empty id arrays are both treated as no third-party filter.
                if (ThirdPartiesUniqueIds != null && ThirdPartiesUniqueIds.Any())
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.ThirdParties, ThirdPartiesNames));
                // Same rule for cards: a null or empty id array means no clause, and otherwise
                // CardsNames is printed.
                if (CardsUniqueIds != null && CardsUniqueIds.Any())
                    conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Cards, CardsNames));

                if (AtLeastOneService)
                    conditions.Add(GlobalSsrsReportParametersDataContractRes.AtLeastOneServiceDuringTheYear);

                if (PatientWithoutRx)
                    conditions.Add(GlobalSsrsReportParametersDataContractRes.PatientWithoutRx);

                if (IncludePatientsWithAccountReceivableOnly)
                    conditions.Add(GlobalSsrsReportParametersDataContractRes.IncludePatientsWithAccountReceivableOnly);

                // RevisionDate is formatted with SsrsDateFormat and the invariant culture, and its
                // label is followed by a space instead of a colon.
                if (RevisionDate != null)
                    conditions.Add(String.Format("{0} {1}", GlobalSsrsReportParametersDataContractRes.Revision, RevisionDate.Value.ToString(SsrsDateFormat, System.Globalization.CultureInfo.InvariantCulture)));

                if (ExcludePatientFilesNeverVerified)
                    conditions.Add(GlobalSsrsReportParametersDataContractRes.ExcludePatientFilesNeverVerified);

                if (ExcludePatientFilesAlreadyVerified)
                    conditions.Add(GlobalSsrsReportParametersDataContractRes.ExcludePatientFilesAlreadyVerified);

                // Added unconditionally, so the joined result always has at least one clause and
                // is never empty.
                conditions.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.ThirdPartyCardDisplay, EnumHelper<ThirdPartyCardDisplay>.GetLocalizedText(ThirdPartyCardDisplay, null)));

                // Clauses are joined with "; " into one line; GetParametersReports then passes
                // this line through Take with 300.
                return String.Join("; ", conditions);
            }
        }

        #endregion
    }
}
