/*
 * Holds an optional creation-date window for the auto-refill program report and describes it as
 * one criteria line. GetParametersReports sends only that criteria line, not the dates. Both it
 * and Criteria read the private CriteriaLine1 property, which picks its wording from which of the
 * two dates are set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    public class AutoRefillProgramReportParametersDataContract: SsrsReportParametersDataContract
    {
        private const string CriteriaLine1ParameterName = "CriteriaLine1";

        /// <summary>
        /// Its StartDate validator is given MaxDayRange 731 and GroupId 1, the same group id as the
        /// EndDate validator on AutoRefillCreationEndDate.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(AutoRefillProgramReportParametersDataContractRes), Name = "AutoRefillCreationStartDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(GroupId = 1, ErrorMessageResourceName = "StartDateGreaterThanEndDate", ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), MaxDayRange = 731)]
        public DateTime? AutoRefillCreationStartDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(AutoRefillProgramReportParametersDataContractRes), Name = "AutoRefillCreationEndDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate(GroupId = 1)]
        public DateTime? AutoRefillCreationEndDate { get; set; }

        public override ParameterValue[] GetParametersReports()
        {
            // The report gets just the criteria text, which is an empty string when no date is
            // chosen.
            return new[]
                       {
                           new ParameterValue
                               {
                                   Name = CriteriaLine1ParameterName,
                                   Value = CriteriaLine1
                               }
                       };
        }

        public override string Criteria
        {
            get
            {
                return CriteriaLine1;
            }
        }

        /// <summary>
        /// Builds the text from the four null combinations. Both null gives an empty string, start
        /// only gives "&lt;AutoRefillCreationDate&gt; &lt;From&gt; start", end only gives
        /// "&lt;AutoRefillCreationDate&gt; &lt;Until&gt; end", and both give
        /// "&lt;AutoRefillCreationDate&gt; &lt;Between&gt; start &lt;And&gt; end".
        /// </summary>
        private string CriteriaLine1
        {
            get
            {
                if (AutoRefillCreationStartDate == null && AutoRefillCreationEndDate == null)
                {
                    return string.Empty;
                }

                // Dates are formatted with SsrsDateFormat under the invariant culture, so the text
                // does not vary with the server's regional settings. A missing date stays null and
                // is used only in branches where it is set.
                var startDate = AutoRefillCreationStartDate == null ? null : AutoRefillCreationStartDate.Value.ToString(SsrsDateFormat, CultureInfo.InvariantCulture);
                var endDate = AutoRefillCreationEndDate == null ? null : AutoRefillCreationEndDate.Value.ToString(SsrsDateFormat, CultureInfo.InvariantCulture);

                if (AutoRefillCreationStartDate != null && AutoRefillCreationEndDate == null)
                {
                    return String.Format("{0} {1} {2}", AutoRefillProgramReportParametersDataContractRes.AutoRefillCreationDate, AutoRefillProgramReportParametersDataContractRes.From, startDate);
                }

                if (AutoRefillCreationStartDate == null && AutoRefillCreationEndDate != null)
                {
                    return String.Format("{0} {1} {2}", AutoRefillProgramReportParametersDataContractRes.AutoRefillCreationDate, AutoRefillProgramReportParametersDataContractRes.Until, endDate);
                }

                return String.Format("{0} {1} {2} {3} {4}", AutoRefillProgramReportParametersDataContractRes.AutoRefillCreationDate, AutoRefillProgramReportParametersDataContractRes.Between, startDate, AutoRefillProgramReportParametersDataContractRes.And, endDate);
            }
        }
    }
}
