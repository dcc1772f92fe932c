/*
 * Holds a service date range, selected health professionals and pharmacists, service types, a
 * source flag and a grouping choice for a professional services report, and maps them to four
 * report parameters. The validation attributes sit on StartDate and EndDate. The parameters and
 * criteria text, however, are built from StartDateLocal and EndDateLocal, which are separate data
 * members the caller must fill. The Grouped parameter is the text "True" or "False", depending on
 * whether GroupingType differs from NoGrouping. BuildCriteriaLine2 gathers the active filters into
 * one line separated by "; ". That line is sent as FilterLabel, capped by Take at 300, and it also
 * forms the second line of Criteria.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class ProfessionalServicesReportParametersDataContract : SsrsReportParametersDataContract
    {
        #region Parameter names
        // ReSharper disable InconsistentNaming
        // ReSharper disable once MemberCanBePrivate.Global
        private const string StartDateParameterName = "StartDate";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string EndDateParameterName = "EndDate";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string FilterLabelParameterName = "FilterLabel";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string GroupedParameterName = "Grouped";
        // ReSharper restore InconsistentNaming
        #endregion

        #region SsrsReportParametersDataContract members

        public override ParameterValue[] GetParametersReports()
        {
            // ReSharper disable ExpressionIsAlwaysNull
            return new[]
            {
                new ParameterValue {Name = StartDateParameterName, Value = StartDateLocal.ToString(SsrsDateFormat, InvariantCulture)},
                new ParameterValue {Name = EndDateParameterName, Value = EndDateLocal.ToString(SsrsDateFormat, InvariantCulture)},
                new ParameterValue {Name = FilterLabelParameterName, Value = Take(BuildCriteriaLine2, 300)},
                new ParameterValue {Name = GroupedParameterName, Value = (GroupingType != Enum.ProfessionalServicesReportGroupingType.NoGrouping).ToString()}
            };
            // ReSharper restore ExpressionIsAlwaysNull
        }

        #endregion

        #region Parameters properties

        /// <summary>
        /// Both dates carry Required, DateRange, the GroupId 1 start/end pairing and
        /// DateGreaterThanToday with the future-date message. The start date also carries
        /// MaxDayRange 731.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = GlobalSsrsReportParametersDataContractRes.InvalidStartDateName)]
        [StartDate(GroupId = 1, ErrorMessageResourceName = GlobalSsrsReportParametersDataContractRes.ServiceStartDateGreaterThanEndDateName, ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), MaxDayRange = 731)]
        [DateGreaterThanToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = GlobalSsrsReportParametersDataContractRes.ServiceDateInFutureName)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// This property has no validation attributes. GetParametersReports and Criteria read it
        /// instead of StartDate, so if nobody sets it, the DateTime default is what gets formatted
        /// and sent.
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        /// <summary>
        /// This is the validated end date, paired with StartDate through GroupId 1. The report
        /// itself receives EndDateLocal.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = GlobalSsrsReportParametersDataContractRes.InvalidEndDateName)]
        [EndDate(GroupId = 1)]
        [DateGreaterThanToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = GlobalSsrsReportParametersDataContractRes.ServiceDateInFutureName)]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// This is the counterpart of StartDateLocal. It is formatted into the EndDate parameter
        /// and the period line of Criteria.
        /// </summary>
        [DataMember]
        public DateTime EndDateLocal { get; set; }

        /// <summary>
        /// These ids decide whether the professionals entry appears in the criteria text. The names
        /// shown come from HealthProfessionalsNames, which is set separately.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProfessionalServicesReportParametersDataContractRes), Name = ProfessionalServicesReportParametersDataContractRes.HealthProfessionalsName)]
        public Guid[] HealthProfessionalsUniqueIds { get; set; }

        /// <summary>
        /// This string is inserted into the criteria text as given. A null value appears as nothing
        /// after the label.
        /// </summary>
        [DataMember]
        public string HealthProfessionalsNames { get; set; }

        /// <summary>
        /// These ids gate the pharmacists entry the same way, and the label text comes from
        /// PharmacistsNames.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProfessionalServicesReportParametersDataContractRes), Name = ProfessionalServicesReportParametersDataContractRes.PharmacistsName)]
        public Guid[] PharmacistsUniqueIds { get; set; }

        [DataMember]
        public string PharmacistsNames { get; set; }

        /// <summary>
        /// Any non-empty array adds one entry built by the shared
        /// BuildProfessionalServiceTypeFilter helper.
        /// </summary>
        [DataMember]
        public Enum.ProfessionalServicesReportServiceType[] ServiceTypes { get; set; }

        /// <summary>
        /// When true, this adds the source label under a "Filters:" entry in BuildCriteriaLine2.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProfessionalServicesReportParametersDataContractRes), Name = ProfessionalServicesReportParametersDataContractRes.AdministrativeServiceSourceOnlyName)]
        public bool AdministrativeServiceSourceOnly { get; set; }

        /// <summary>
        /// NoGrouping turns Grouped to "False" and leaves out the grouped-by text. Any other value
        /// sends "True" and names the grouping in the criteria.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = GlobalSsrsReportParametersDataContractRes.GroupByName)]
        public Enum.ProfessionalServicesReportGroupingType GroupingType { get; set; }

        #endregion

        #region Other properties

        public override string Criteria
        {
            get
            {
                // The two lines are separated by "\n" rather than Environment.NewLine. The period
                // line uses the Local dates, not the validated ones.
                return
                    $"{SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateLocal, EndDateLocal)}"
                    + $"\n{BuildCriteriaLine2}";
            }
        }

        public string BuildCriteriaLine2
        {
            get
            {
                // The order of entries is fixed: professionals, pharmacists, service types, the
                // Filters entry, then grouping.
                var filters = new System.Collections.Generic.List<string>();
                // Null and empty arrays are both skipped. A non-empty selection adds its label
                // followed by the names string.
                if (HealthProfessionalsUniqueIds != null && HealthProfessionalsUniqueIds.Any())
                    filters.Add($"{ProfessionalServicesReportParametersDataContractRes.HealthProfessionals}: {HealthProfessionalsNames}");
                if (PharmacistsUniqueIds != null && PharmacistsUniqueIds.Any())
                    filters.Add($"{ProfessionalServicesReportParametersDataContractRes.Pharmacists}: {PharmacistsNames}");
                if (ServiceTypes != null && ServiceTypes.Any())
                    filters.Add(SsrsReportParametersDataContractExtensions.BuildProfessionalServiceTypeFilter(ServiceTypes));

                // This separate list collects the flag-style options, so they appear under a
                // single "Filters:" entry joined by ", ".
                var ssrsFilters = new System.Collections.Generic.List<string>();
                if (AdministrativeServiceSourceOnly)
                    ssrsFilters.Add(ProfessionalServicesReportParametersDataContractRes.AdministrativeServiceSourceOnly);
                // The Filters entry is added only when at least one flag is set. With
                // AdministrativeServiceSourceOnly alone it reads "<Filters>: <source label>".
                if (ssrsFilters.Count > 0)
                    filters.Add($"{GlobalSsrsReportParametersDataContractRes.Filters}: {string.Join(", ", ssrsFilters)}");

                // This uses the same NoGrouping test as the Grouped parameter, so the text and the
                // flag agree.
                if (GroupingType != Enum.ProfessionalServicesReportGroupingType.NoGrouping)
                    filters.Add($"{GlobalSsrsReportParametersDataContractRes.GroupedBy}: {EnumHelper.GetLocalizedText(GroupingType)}");

                // With pharmacists selected and a grouping chosen, the result is "<Pharmacists>:
                // <names>; <Grouped by>: <grouping>". With nothing selected and NoGrouping it is
                // an empty string.
                return string.Join("; ", filters);
            }
        }

        #endregion
    }
}
