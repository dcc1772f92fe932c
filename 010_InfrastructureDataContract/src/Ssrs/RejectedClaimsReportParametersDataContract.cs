/*
 * Holds a date range and an include-accepted flag for a rejected-claims report and produces four
 * report parameters. Both dates go out in SsrsDateFormat with InvariantCulture. CriteriaLine1 is
 * the shared from/to period text, and CriteriaLine2 is either the localized include-accepted label
 * or an empty string. Criteria joins the two lines with Environment.NewLine, so it shows the same
 * text the report receives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class RejectedClaimsReportParametersDataContract : SsrsReportParametersDataContract
    {
        #region Parameter names
        // ReSharper disable InconsistentNaming
        // ReSharper disable once MemberCanBePrivate.Global
        private const string StartDateParameterName = "StartDate";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string EndDateParameterName = "EndDate";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string CriteriaLine2ParameterName = "CriteriaLine2";
        // ReSharper restore InconsistentNaming
        #endregion

        #region SsrsReportParametersDataContract members

        public override ParameterValue[] GetParametersReports()
        {
            // CriteriaLine2 is at most one resource string here, but it still goes through Take
            // with 300 like the criteria lines of the other reports.
            return new List<ParameterValue>
            {
                new ParameterValue {Name = StartDateParameterName, Value = StartDate.ToString(SsrsDateFormat, InvariantCulture)},
                new ParameterValue {Name = EndDateParameterName, Value = EndDate.ToString(SsrsDateFormat, InvariantCulture)},
                new ParameterValue {Name = CriteriaLine1ParameterName, Value = CriteriaLine1},
                new ParameterValue {Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300)}
            }.ToArray();
        }

        #endregion

        #region Parameters properties

        /// <summary>
        /// Unlike the start dates in the other contracts here, this start/end pair sets no GroupId
        /// and has no DateRange or DataType attribute. It keeps MaxDayRange 731 and the UTC check.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(RejectedClaimsReportParametersDataContractRes), Name = RejectedClaimsReportParametersDataContractRes.StartDateName)]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = GlobalSsrsReportParametersDataContractRes.StartDateGreaterThanEndDateName, MaxDayRange = 731)]
        [UtcDateValidator]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// This is the end half of the start/end check declared on StartDate, again with no
        /// GroupId.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(RejectedClaimsReportParametersDataContractRes), Name = RejectedClaimsReportParametersDataContractRes.EndDateName)]
        [EndDate]
        [UtcDateValidator]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// This flag's only effect in this code is on CriteriaLine2. No parameter of its own
        /// carries it.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(RejectedClaimsReportParametersDataContractRes), Name = "IncludeAccepted")]
        public bool IncludeAccepted { get; set; }

        #endregion

        #region Other properties

        public override string Criteria
        {
            // When IncludeAccepted is false, the second line is empty, so Criteria ends with a
            // newline.
            get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; }
        }

        private string CriteriaLine1
        {
            get { return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDate, EndDate); }
        }

        private string CriteriaLine2
        {
            // This returns an empty string, not null, when the flag is off, so the CriteriaLine2
            // parameter is still sent, with an empty value.
            get { return IncludeAccepted ? RejectedClaimsReportParametersDataContractRes.IncludeAccepted : string.Empty; }
        }

        #endregion
    }
}
