/*
 * Holds the options for the payment summary report, converts them into the SSRS parameter array
 * and builds the criteria text displayed with it. No separate local dates exist here. The
 * validated StartDate and EndDate are formatted directly, both for the date parameters and for the
 * period line. The private CriteriaLine1 and CriteriaLine2 properties are recomputed on every read
 * from the current property values. GetParametersReports and Criteria both use them, with the
 * parameter version of the second line limited through Take.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PaymentSummaryReportParametersDataContract : SsrsReportParametersDataContract
    {
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";
        private const string IncludeDailySubtotalsParameterName = "IncludeDailySubtotals";
        private const string SortByClaimTraceNumberParameterName = "SortByClaimTraceNumber";

        /// <summary>
        /// Emits six parameters in a fixed order. The dates use the inherited SsrsDateFormat with
        /// the invariant culture. CriteriaLine2 is passed with a limit of 300 to the inherited
        /// Take. The two flags become "True" or "False" through bool.ToString().
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            List<ParameterValue> list = new List<ParameterValue>();

            list.Add(new ParameterValue
            {
                Name = StartDateParameterName,
                Value = StartDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)
            });
            list.Add(new ParameterValue
            {
                Name = EndDateParameterName,
                Value = EndDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)
            });
            list.Add(new ParameterValue
            {
                Name = CriteriaLine1ParameterName,
                Value = CriteriaLine1
            });
            list.Add(new ParameterValue
            {
                Name = CriteriaLine2ParameterName,
                Value = Take(CriteriaLine2, 300)
            });
            list.Add(new ParameterValue
            {
                Name = IncludeDailySubtotalsParameterName,
                Value = IncludeDailySubtotals.ToString(),
            });
            list.Add(new ParameterValue
            {
                Name = SortByClaimTraceNumberParameterName,
                Value = SortByClaimTraceNumber.ToString(),
            });

            return list.ToArray();
        }

        /// <summary>
        /// Checked for UTC kind and by DateRange. It carries the same GroupId 1 that StartDate
        /// gives its StartDate attribute below.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate(GroupId = 1)]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Besides the UTC and DateRange checks, the StartDate attribute gets GroupId 1, a 731-day
        /// MaxDayRange and the StartDateGreaterThanEndDate message.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(GroupId = 1, ErrorMessageResourceName = "StartDateGreaterThanEndDate", ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "ThirdParties")]
        public Guid[] ThirdPartiesUniqueIds { get; set; }

        /// <summary>
        /// Display text only. CriteriaLine2 adds it as "label: names" whenever it is non-empty.
        /// </summary>
        [DataMember]
        public string ThirdPartiesNames { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PaymentSummaryReportParametersDataContractRes), Name = "DailySubtotals")]
        public bool IncludeDailySubtotals { get; set; }

        /// <summary>
        /// RegularExpressionAttribute treats null or empty as valid. Otherwise it requires the
        /// whole string to match the pattern, so only digit strings pass. NullStringLongRange is
        /// then given the bounds 0 and 2621063217 with the same error message.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PaymentSummaryReportParametersDataContractRes), Name = "TraceNumber")]
        [RegularExpression(@"([0-9]*)", ErrorMessageResourceType = typeof(PaymentSummaryReportParametersDataContractRes), ErrorMessageResourceName = "InvalidTraceNumberRange")]
        [NullStringLongRange(0, 2621063217, ErrorMessageResourceType = typeof(PaymentSummaryReportParametersDataContractRes), ErrorMessageResourceName = "InvalidTraceNumberRange")]
        public string ClaimTraceNumber { get; set; }

        [Display(ResourceType = typeof(PaymentSummaryReportParametersDataContractRes), Name = "SortByClaimTraceNumber")]
        [DataMember]
        public bool SortByClaimTraceNumber { get; set; }

        /// <summary>
        /// Separates the lines with Environment.NewLine. Unlike the report parameter, CriteriaLine2
        /// is not passed through Take here.
        /// </summary>
        public override string Criteria
        {
            get
            {
                return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
        }

        private string CriteriaLine1
        {
            get
            {
                return StartDate.BuildPeriodFromToFilter(EndDate);
            }
        }

        /// <summary>
        /// Collects only the options that are set, in this order: third parties, trace number,
        /// daily subtotals, sort flag. It joins them with "; " and returns an empty string if
        /// nothing is set. For example, names "A, B", trace number "123" and subtotals on give
        /// "&lt;ThirdParties&gt;: A, B; &lt;TraceNumber&gt;: 123; &lt;DailySubtotals&gt;", where
        /// the bracketed parts are the resource texts.
        /// </summary>
        private string CriteriaLine2
        {
            get
            {
                var output = new List<string>();

                if (!string.IsNullOrEmpty(ThirdPartiesNames))
                {
                    output.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.ThirdParties, ThirdPartiesNames));
                }

                if (!string.IsNullOrEmpty(ClaimTraceNumber))
                {
                    output.Add(string.Format("{0}: {1}", PaymentSummaryReportParametersDataContractRes.TraceNumber, ClaimTraceNumber));
                }

                if (IncludeDailySubtotals)
                {
                    output.Add(PaymentSummaryReportParametersDataContractRes.DailySubtotals);
                }

                if (SortByClaimTraceNumber)
                {
                    output.Add(PaymentSummaryReportParametersDataContractRes.SortByClaimTraceNumber);
                }

                return string.Join("; ", output);
            }
        }
    }
}
