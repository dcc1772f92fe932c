/*
 * Holds a date range, a patient distribution type and active/inactive patient flags for a patient
 * distribution report, and converts them into five named report parameters. Data annotation
 * attributes validate the properties. GetParametersReports formats both dates with the base
 * SsrsDateFormat and InvariantCulture, sends the distribution enum name as GroupingDesc, and
 * passes two readable criteria lines built from localized resources. Criteria joins those same two
 * lines with Environment.NewLine, so the parameter text and the criteria text stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PatientDistributionReportParametersDataContract : SsrsReportParametersDataContract
    {
        #region Parameter names
        // ReSharper disable InconsistentNaming
        // ReSharper disable once MemberCanBePrivate.Global
        private const string StartDateParameterName = "StartDate";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string EndDateParameterName = "EndDate";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string GroupDescParameterName = "GroupingDesc";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string CriteriaLine2ParameterName = "CriteriaLine2";
        // ReSharper restore InconsistentNaming
        #endregion

        #region SsrsReportParametersDataContract members

        public override ParameterValue[] GetParametersReports()
        {
            // The array order follows the parameter names declared above. CriteriaLine1 is sent
            // whole, while CriteriaLine2 goes through the base Take helper with a limit of 300
            // because it grows with the selected options.
            return new[]
            {
                new ParameterValue {Name = StartDateParameterName, Value = StartDate.ToString(SsrsDateFormat, InvariantCulture)},
                new ParameterValue {Name = EndDateParameterName, Value = EndDate.ToString(SsrsDateFormat, InvariantCulture)},
                new ParameterValue {Name = GroupDescParameterName, Value = PatientDistribution.ToString()},
                new ParameterValue {Name = CriteriaLine1ParameterName, Value = CriteriaLine1},
                new ParameterValue {Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300)}
            };
        }

        #endregion

        #region Default Values
        /// <summary>
        /// Turns on IncludeActivePatients at construction, so an instance built with new includes
        /// active patients unless a caller clears the flag. IncludeInactivePatients keeps the bool
        /// default of false.
        /// </summary>
        public PatientDistributionReportParametersDataContract()
        {
            IncludeActivePatients = true;
        }

        #endregion

        #region Parameters properties

        /// <summary>
        /// StartDate carries GroupId 1, which matches the EndDate attribute on EndDate. It also
        /// carries MaxDayRange 731 and the start-after-end message resource. Both dates also pass
        /// the UTC and DateRange checks.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientDistributionReportParametersDataContractRes), Name = PatientDistributionReportParametersDataContractRes.StartDateName)]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(PatientDistributionReportParametersDataContractRes), ErrorMessageResourceName = PatientDistributionReportParametersDataContractRes.InvalidStartDateName)]
        [StartDate(GroupId = 1, ErrorMessageResourceName = PatientDistributionReportParametersDataContractRes.StartDateGreaterThanEndDateName, ErrorMessageResourceType = typeof(PatientDistributionReportParametersDataContractRes), MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PatientDistributionReportParametersDataContractRes), Name = PatientDistributionReportParametersDataContractRes.EndDateName)]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(PatientDistributionReportParametersDataContractRes), ErrorMessageResourceName = PatientDistributionReportParametersDataContractRes.InvalidEndDateName)]
        [EndDate(GroupId = 1)]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// The raw enum name of this value becomes GroupingDesc. Its localized text appears in
        /// CriteriaLine2.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientDistributionReportParametersDataContractRes), Name = PatientDistributionReportParametersDataContractRes.PatientDistributionName)]
        public PatientDistributionType PatientDistribution { get; set; }

        /// <summary>
        /// These two flags only show up in CriteriaLine2, and only for some distribution types. No
        /// parameter of their own sends them to the report.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = GlobalSsrsReportParametersDataContractRes.IncludeActivePatientsName)]
        public bool IncludeActivePatients { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = GlobalSsrsReportParametersDataContractRes.IncludeInactivePatientsName)]
        public bool IncludeInactivePatients { get; set; }

        #endregion

        #region Other properties

        public override string Criteria
        {
            // Environment.NewLine sits between the two lines, so the separator depends on the host
            // platform, not on a fixed "\n".
            get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; }
        }

        private string CriteriaLine1
        {
            // Reuses the shared period builder, so the from/to wording matches the other reports
            // that call it with their own dates.
            get { return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDate, EndDate); }
        }

        private string CriteriaLine2
        {
            get
            {
                // Collects labelled fragments in a fixed order. The distribution label comes
                // first, then the active flag, then the inactive flag.
                var filters = new List<string>();

                // This entry is always added, so CriteriaLine2 is never empty, even when both
                // flags are off.
                filters.Add($"{PatientDistributionReportParametersDataContractRes.PatientDistribution}: {EnumHelper.GetLocalizedText(PatientDistribution)}");

                // For NewPatient and InactivePatient the active/inactive flags are left out of the
                // text even when set. For example, InactivePatient with IncludeActivePatients true
                // yields only the distribution entry.
                if (PatientDistribution != PatientDistributionType.NewPatient && PatientDistribution != PatientDistributionType.InactivePatient)
                {
                    if (IncludeActivePatients)
                        filters.Add($"{GlobalSsrsReportParametersDataContractRes.IncludeActivePatients}");
                    if (IncludeInactivePatients)
                        filters.Add($"{GlobalSsrsReportParametersDataContractRes.IncludeInactivePatients}");
                }

                // With a distribution other than those two and both flags set, the result reads
                // "<label>: <type>; <include active>; <include inactive>".
                return string.Join("; ", filters);
            }
        }

        #endregion
    }
}
