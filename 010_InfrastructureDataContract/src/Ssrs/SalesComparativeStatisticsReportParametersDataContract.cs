/*
 * Holds the filters for a report that compares sales in a current period with an earlier period,
 * and builds the SSRS parameters and criteria text from them. Each period has UTC dates that carry
 * the validation attributes, and separate Local copies from which all display text is built.
 * Nothing here converts one to the other, so callers must fill both. The current period's dates
 * share GroupId 1, the earlier period's dates share GroupId 2, and each start allows a 731-day
 * MaxDayRange.
 */
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using DataType = System.ComponentModel.DataAnnotations.DataType;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class SalesComparativeStatisticsReportParametersDataContract : SsrsReportParametersDataContract
    {
        const string CriteriaCurrentParameterName = @"CriteriaCurrent";
        const string CriteriaPreviousParameterName = @"CriteriaPrevious";
        const string CriteriaLabelParameterName = @"CriteriaLabel";
        const string CriteriaPeriodsParameterName = @"CriteriaPeriods";

        /// <summary>
        /// Sends one text block per period, the combined periods line and a filter label. Only the
        /// label goes through Take with 300; Criteria uses BuildCriteriaLine2 as it is.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            var parameters = new List<ParameterValue>
            {
                    new ParameterValue{ Name = CriteriaCurrentParameterName, Value = this.SearchCriteria},
                    new ParameterValue{ Name = CriteriaPreviousParameterName, Value = this.PreviousCriteria},
                    new ParameterValue{ Name = CriteriaLabelParameterName, Value = SsrsReportParametersDataContract.Take(this.BuildCriteriaLine2, 300) },
                    new ParameterValue{ Name = CriteriaPeriodsParameterName, Value = this.Periods}
            };

            return parameters.ToArray();
        }

        /// <summary>
        /// This value is validated, but the display text ignores it and reads
        /// SearchCriteriaStartDateLocal instead.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [Required(
            ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage),
            ErrorMessageResourceName = nameof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage.FieldIsRequired)
        )]
        [DateRange(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidStartDate)
        )]
        [StartDate(
            GroupId = 1,
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.StartDateGreaterThanEndDate),
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            MaxDayRange = 731)]
        [DateGreaterThanToday( ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidFutureDate) )]
        public DateTime SearchCriteriaStartDate { get; set; }

        /// <summary>
        /// Supplies the current period's start to SearchCriteria and Periods. The caller sets it,
        /// and this class enforces no link to the UTC value.
        /// </summary>
        [DataMember]
        public DateTime SearchCriteriaStartDateLocal { get; set; }

        [DataMember]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [Required(
            ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage),
            ErrorMessageResourceName = nameof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage.FieldIsRequired)
        )]
        [DateRange(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidEndDate)
        )]
        [EndDate(GroupId = 1)]
        [DateGreaterThanToday( ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidFutureDate) )]
        public DateTime SearchCriteriaEndDate { get; set; }

        [DataMember]
        public DateTime SearchCriteriaEndDateLocal { get; set; }

        /// <summary>
        /// The earlier period's start is checked with the same attributes as the current one, but
        /// grouped under GroupId 2.
        /// </summary>
        [DataMember]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [Required(
            ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage),
            ErrorMessageResourceName = nameof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage.FieldIsRequired)
        )]
        [DateRange(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidStartDate)
        )]
        [StartDate(GroupId = 2,
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.StartDateGreaterThanEndDate),
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            MaxDayRange = 731)]
        [DateGreaterThanToday( ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidFutureDate) )]
        public DateTime PreviousPeriodToCompareStartDate { get; set; }

        /// <summary>
        /// Supplies the earlier period's start to PreviousCriteria and Periods, together with
        /// PreviousPeriodToCompareEndDateLocal.
        /// </summary>
        [DataMember]
        public DateTime PreviousPeriodToCompareStartDateLocal { get; set; }

        [DataMember]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [Required(
            ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage),
            ErrorMessageResourceName = nameof(Infrastructure.DataContract.Resources.Validator.StandardValidationMessage.FieldIsRequired)
        )]
        [DateRange(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidEndDate)
        )]
        [EndDate(GroupId = 2)]
        [DateGreaterThanToday( ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidFutureDate) )]
        public DateTime PreviousPeriodToCompareEndDate { get; set; }

        [DataMember]
        public DateTime PreviousPeriodToCompareEndDateLocal { get; set; }

        /// <summary>
        /// Not used in any text or parameter built here; only ThirdPartiesNames reaches the
        /// criteria.
        /// </summary>
        [DataMember]
        public Guid[] ThirdPartiesUniqueIds { get; set; }

        [DataMember]
        public string ThirdPartiesNames { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeOtc")]
        public bool IncludeOtc { get; set; }

        public override String Criteria
        {
            // Uses a bare "\n" rather than Environment.NewLine. When neither filter is set, the
            // result ends with that newline.
            get { return this.Periods + "\n" + this.BuildCriteriaLine2; }
        }

        private String SearchCriteria
        {
            get
            {
                // Counts days inclusively: TimeSpan.Days keeps only whole days, and 1 is then
                // added. A start and end 30 days apart at the same time of day give 30 + 1 = 31.
                // If the end's time of day is earlier than the start's, Days drops by one. An end
                // a full day or more before the start gives zero or less.
                var period = (this.SearchCriteriaEndDateLocal.Subtract(this.SearchCriteriaStartDateLocal)).Days + 1;
                // ToString("d") uses the current culture's short date pattern. The text has two
                // lines: "<From> <start> <To> <end>", then "<n> <Days>".
                return string.Format("{0} {1} {2} {3}\n{4} {5}",
                    GlobalSsrsReportParametersDataContractRes.From,
                    this.SearchCriteriaStartDateLocal.ToString("d"),
                    GlobalSsrsReportParametersDataContractRes.To,
                    this.SearchCriteriaEndDateLocal.ToString("d"),
                    period,
                    GlobalSsrsReportParametersDataContractRes.Days);
            }
        }

        private String PreviousCriteria
        {
            get
            {
                // Same inclusive day count as SearchCriteria, taken over the earlier period's
                // Local dates.
                var period = (this.PreviousPeriodToCompareEndDateLocal.Subtract(this.PreviousPeriodToCompareStartDateLocal)).Days + 1;
                // Same two-line layout as SearchCriteria, but the first label comes from the
                // StartDate resource instead of From.
                return string.Format("{0} {1} {2} {3}\n{4} {5}",
                    GlobalSsrsReportParametersDataContractRes.StartDate,
                    this.PreviousPeriodToCompareStartDateLocal.ToString("d"),
                    GlobalSsrsReportParametersDataContractRes.To,
                    this.PreviousPeriodToCompareEndDateLocal.ToString("d"),
                    period,
                    GlobalSsrsReportParametersDataContractRes.Days);
            }
        }

        private String BuildCriteriaLine2
        {
            get
            {
                var criteriaLineParts = new List<String>();

                //Build third party names if necessary
                if (!String.IsNullOrEmpty(this.ThirdPartiesNames))
                {
                    // String.Join with a single string argument binds to the params overload and
                    // returns that string unchanged, so the names show exactly as the caller
                    // formatted them.
                    criteriaLineParts.Add($"{GlobalSsrsReportParametersDataContractRes.ThirdParties}: {String.Join(", ", this.ThirdPartiesNames)}");
                }

                // Adds a fixed filter text. When IncludeOtc is false and no names are set, the
                // line is an empty string.
                if(this.IncludeOtc)
                {
                    criteriaLineParts.Add($"{GlobalSsrsReportParametersDataContractRes.Filters} : {GlobalSsrsReportParametersDataContractRes.IncludeOtc}");
                }

                return String.Join(", ", criteriaLineParts);
            }
        }

        private String Periods
        {
            get
            {
                // The parts are joined with ", " to give "<PeriodFrom> <start> <To> <end>,
                // <PreviousPeriod>: <From> <start> <To> <end>". All dates come from the Local
                // values in the current culture's short date format.
                var criteriaLineParts = new List<String>();

                //Build criteria line
                criteriaLineParts.Add($"{SalesComparativeStatisticsReportParametersDataContractRes.PeriodFrom} {this.SearchCriteriaStartDateLocal.ToString("d")} {GlobalSsrsReportParametersDataContractRes.To} {this.SearchCriteriaEndDateLocal.ToString("d")}");
                criteriaLineParts.Add($"{SalesComparativeStatisticsReportParametersDataContractRes.PreviousPeriod}: {GlobalSsrsReportParametersDataContractRes.From} {this.PreviousPeriodToCompareStartDateLocal.ToString("d")} {GlobalSsrsReportParametersDataContractRes.To} {this.PreviousPeriodToCompareEndDateLocal.ToString("d")}");

                return String.Join(", ", criteriaLineParts);
            }
        }
    }
}
