/*
 * Holds the filter choices for the prescriptions-with-no-substitution report and turns them into
 * the SSRS parameter array and a readable summary of the criteria. GetParametersReports reads the
 * local dates, both criteria lines and the sort order. CriteriaLine1 and CriteriaLine2 are rebuilt
 * from the current property values each time they are read, with the active filters joined by ";
 * ". Criteria stacks the two lines. The UTC StartDate and EndDate carry the validation attributes,
 * while the Local copies are what gets formatted for the report; nothing here derives one from the
 * other, so callers set both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PrescriptionsWithNoSubstitutionReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// These strings become ParameterValue.Name, so each must match a parameter name declared
        /// in the report definition.
        /// </summary>
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";
        private const string OrderedByValue = "OrderBy";

        public PrescriptionsWithNoSubstitutionReportParametersDataContract()
        {
            // Starts with an empty array so that CriteriaLine2's PrescriptionTypes.Any() has an
            // array to test on a freshly constructed instance; an empty array adds no
            // prescription-type entry.
            PrescriptionTypes = new PrescriptionType[0];
        }

        /// <summary>
        /// Dates are formatted with the inherited SsrsDateFormat under the invariant culture, so
        /// the text does not change with the server's culture. CriteriaLine2 goes through the
        /// inherited Take helper with 300, while CriteriaLine1 is sent as built. OrderBy is sent as
        /// the enum member name from ToString, not the localized label used in the criteria text.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            return new List<ParameterValue>
            {
                new ParameterValue { Name = StartDateParameterName, Value = StartDateLocal.ToString(SsrsDateFormat,CultureInfo.InvariantCulture) },
                new ParameterValue { Name = EndDateParameterName, Value = EndDateLocal.ToString(SsrsDateFormat,CultureInfo.InvariantCulture) },
                new ParameterValue { Name = CriteriaLine1ParameterName, Value = CriteriaLine1 },
                new ParameterValue { Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300) },
                new ParameterValue { Name = OrderedByValue , Value = OrderBy.ToString() },
            }.ToArray();
        }

        /// <summary>
        /// The validation attributes sit on this UTC value rather than on StartDateLocal. The
        /// StartDate attribute receives both the 731-day limit and the start-after-end message.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.StartDateRequired))]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = nameof(GlobalSsrsReportParametersDataContractRes.StartDate))]
        [DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidStartDate))]
        [StartDate(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.StartDateGreaterThanEndDate),
            MaxDayRange = 731)]//Limit Date Range to two years
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Has no validation attributes. It is the value sent as the StartDate report parameter and
        /// shown in the period text of CriteriaLine1.
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.EndDateRequired))]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = nameof(GlobalSsrsReportParametersDataContractRes.EndDate))]
        [DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidEndDate))]
        [EndDate]
        public DateTime EndDate { get; set; }

        [DataMember]
        public DateTime EndDateLocal { get; set; }
        
        /// <summary>
        /// Null and empty arrays both leave out the prescriber entry. When ids are present, the
        /// entry shows the PrescriberFilter text, not the ids.
        /// </summary>
        [DataMember]
        public Guid[] PrescriberUniqueIds { get; set; }

        [DataMember]
        public int? NoSubstituteAttribute { get; set; }

        [DataMember]
        public Guid? NoSubstituteUniqueIdAttribute { get; set; }

        /// <summary>
        /// Of the three attribute fields, only this text is read here. Null or empty leaves out the
        /// "Attribute" entry.
        /// </summary>
        [DataMember]
        public string NoSubstituteAttributeText { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = nameof(GlobalSsrsReportParametersDataContractRes.PrescriptionType))]
        public PrescriptionType[] PrescriptionTypes { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = nameof(GlobalSsrsReportParametersDataContractRes.IncludeDeferredRx))]
        public bool IncludeDeferredRx { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = nameof(GlobalSsrsReportParametersDataContractRes.OrderBy))]
        public PrescriptionWithNoSubstituteOrderBy OrderBy { get; set; }

        /// <summary>
        /// Uses Environment.NewLine between the two lines, so the separator follows the host
        /// platform.
        /// </summary>
        public override string Criteria
        {
            get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; }
        }

        public string OrderedByLabel
        {
            // Combines the localized "order by" heading with the localized text of the enum value.
            // This label is used only in CriteriaLine1.
            get { return string.Format("{0}: {1} ", GlobalSsrsReportParametersDataContractRes.OrderBy, EnumHelper<PrescriptionWithNoSubstituteOrderBy>.GetLocalizedText(OrderBy, null)); }
        }

        public string CriteriaLine1
        {
            get
            {
                var criteriaLines = new List<string>();
                // Period text comes first and the sort label second, giving for example "<period>;
                // <order by heading>: <value> ".
                criteriaLines.Add(SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateLocal, EndDateLocal));
                criteriaLines.Add(OrderedByLabel);
                return String.Join("; ", criteriaLines);
            }
        }

        public string CriteriaLine2
        {
            get
            {
                // Entries are added in a fixed order: deferred flag, attribute, prescription
                // types, prescriber. When none apply, the result is an empty string.
                var criteriaLines = new List<string>();

                if (IncludeDeferredRx)
                {
                    criteriaLines.Add(GlobalSsrsReportParametersDataContractRes.IncludeDeferredRx);
                }

                if (!String.IsNullOrEmpty(NoSubstituteAttributeText))
                {
                    criteriaLines.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Attribute, NoSubstituteAttributeText));
                }

                if (PrescriptionTypes.Any())
                {
                    // Aggregate throws on an empty sequence, so the Any check above is required.
                    // For two types A and B it yields "<heading>: A, B".
                    criteriaLines.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.PrescriptionType, PrescriptionTypes.Select(pt => EnumHelper<PrescriptionType>.GetLocalizedText(pt, null)).ToList().Aggregate((current, next) => current + ", " + next)));
                }

                if (PrescriberUniqueIds != null && PrescriberUniqueIds.Length != 0)
                {
                    var criteria = string.Format("{0} : {1}", GlobalSsrsReportParametersDataContractRes.Prescriber, PrescriberFilter);
                    criteriaLines.Add(criteria);
                }

                return String.Join("; ", criteriaLines);
            }
        }

        /// <summary>
        /// Has no DataMember, so it is not part of the serialized contract. The caller has to set
        /// it before CriteriaLine2 is read for the prescriber text to appear.
        /// </summary>
        public string PrescriberFilter { get; set; }
    }
}
