using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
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
    public class ProfitErrorsReportParametersDataContract : SsrsReportParametersDataContract
    {
        public ProfitErrorsReportParametersDataContract()
        {
        }

        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        /// <summary>
        /// Parameter names must match those declared on the report. CultureInfo.InvariantCulture
        /// keeps the date text the same whatever the server culture is, while the criteria lines
        /// are built from localized resources.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            var parameters = new List<ParameterValue>
            {
                new ParameterValue{ Name = StartDateParameterName, Value = this.StartDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)},
                new ParameterValue{ Name = EndDateParameterName, Value = this.EndDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)},
                new ParameterValue{ Name = CriteriaLine1ParameterName, Value = this.CriteriaLine1},
                new ParameterValue{ Name = CriteriaLine2ParameterName, Value = SsrsReportParametersDataContract.Take(CriteriaLine2, 300) }
            };

            return parameters.ToArray();
        }

        [DataMember]
        [Display(ResourceType = typeof(ProfitErrorsReportParametersDataContractRes), Name = "StartDate")]
        [StartDate(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.StartDateGreaterThanEndDate),
            MaxDayRange = 365)]
        [UtcDateValidator]
        public DateTime StartDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProfitErrorsReportParametersDataContractRes), Name = "EndDate")]
        [EndDate]
        [UtcDateValidator]
        public DateTime EndDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProfitErrorsReportParametersDataContractRes), Name = "Tolerance")]
        public Decimal? Tolerance { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProfitErrorsReportParametersDataContractRes), Name = "ProfitErrorsType")]
        public ProfitErrorsType ProfitErrorsType { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "OrderBy")]
        public ProfitErrorsOrderBy ProfitErrorsOrderBy { get; set; }

        public override string Criteria
        {
            get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; }
        }

        private string CriteriaLine1
        {
            get
            {
                return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(
                    this.StartDate,
                    this.EndDate);
            }
        }

        private string CriteriaLine2
        {
            get
            {
                // A null Tolerance prints as empty text, because Nullable<decimal>.ToString
                // returns an empty string when there is no value. A set value uses the current
                // culture, so 1.5 may show as 1,5. Both enums go through EnumHelper to get
                // localized text instead of their member names.
                return $"{ProfitErrorsReportParametersDataContractRes.Tolerance}: {Tolerance.ToString()}, {ProfitErrorsReportParametersDataContractRes.ProfitErrorsType}: {EnumHelper<ProfitErrorsType>.GetLocalizedText(ProfitErrorsType)}, {GlobalSsrsReportParametersDataContractRes.OrderBy}: {EnumHelper<ProfitErrorsOrderBy>.GetLocalizedText(ProfitErrorsOrderBy)}";
            }
        }
    }
}
