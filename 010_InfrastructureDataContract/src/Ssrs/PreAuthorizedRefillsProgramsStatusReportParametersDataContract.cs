/*
 * Collects the report-type and status choices for the pre-authorized refills programs status
 * report and turns them into two criteria lines plus two boolean report parameters.
 * GetParametersReports sends both lines, with the second passed through the inherited Take at 300,
 * and the two report-type flags as strings. The five status flags reach the report only through
 * the criteria text. Criteria joins the full lines with a newline for display.
 */
using Infrastructure.DataContract.Resources.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PreAuthorizedRefillsProgramsStatusReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// None of these flags carries a validation attribute, so any combination is accepted,
        /// including all false.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes), Name = "IsReportTypeDetailed")]
        public Boolean IsReportTypeDetailed { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes), Name = "IsReportTypeSummary")]
        public Boolean IsReportTypeSummary { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes), Name = "IsStatusActive")]
        public Boolean IsStatusActive { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes), Name = "IsStatusDeclined")]
        public Boolean IsStatusDeclined { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes), Name = "IsStatusOnHold")]
        public Boolean IsStatusOnHold { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes), Name = "IsStatusStopped")]
        public Boolean IsStatusStopped { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes), Name = "IsStatusExpiredConsent")]
        public Boolean IsStatusExpiredConsent { get; set; }

        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        public PreAuthorizedRefillsProgramsStatusReportParametersDataContract()
        {
        }

        /// <summary>
        /// The literal names "IsReportTypeDetailed" and "IsReportTypeSummary" are the report's
        /// parameter names. Boolean.ToString gives "True" or "False" whatever the culture.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            return new[]
            {
                new ParameterValue() { Name = CriteriaLine1ParameterName, Value = CriteriaLine1 },
                new ParameterValue() { Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300) },
                new ParameterValue() { Name = "IsReportTypeDetailed", Value = IsReportTypeDetailed.ToString() },
                new ParameterValue() { Name = "IsReportTypeSummary", Value = IsReportTypeSummary.ToString() },
            };
        }

        public override String Criteria
        {
            get
            {
                return this.CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
        }

        private String CriteriaLine1
        {
		    get
		    {
                var result = string.Empty;

                // The label appears only when at least one type is chosen. With both Detailed and
                // Summary set the line is "<ReportType>: <Detailed>, <Summary>". With only Summary
                // set it is "<ReportType>: <Summary>" with no comma, because the comma is written
                // after Detailed and only when Summary follows.
                if (IsReportTypeDetailed || IsReportTypeSummary)
                    result += $"{PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes.ReportType}: ";

                if (IsReportTypeDetailed)
                    result += $"{PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes.IsReportTypeDetailed}{(IsReportTypeSummary ? ", " : string.Empty)}";
                if (IsReportTypeSummary)
                    result += $"{PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes.IsReportTypeSummary}";

                if (!String.IsNullOrEmpty(result))
                    return result;

                // With neither type selected the line becomes a single space rather than an empty
                // string. CriteriaLine2, by contrast, returns empty when no status is set.
                return " ";
		    }
        }

        private String CriteriaLine2
        {
            get
            {
                var result = string.Empty;
                // The "Status" label is written only when at least one status flag is set.
                if (IsStatusActive || IsStatusDeclined || IsStatusOnHold || IsStatusStopped || IsStatusExpiredConsent)
                {
                    result += $"{PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes.Status}: ";
                    var parts = new List<string>();

                    // Statuses are listed as active, on hold, stopped, declined, expired consent,
                    // which differs from the property declaration order. For example, Declined and
                    // OnHold set gives "<Status>: <OnHold>, <Declined>".
                    if (IsStatusActive)
                        parts.Add(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes.IsStatusActive);
                    if (IsStatusOnHold)
                        parts.Add(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes.IsStatusOnHold);
                    if (IsStatusStopped)
                        parts.Add(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes.IsStatusStopped);
                    if (IsStatusDeclined)
                        parts.Add(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes.IsStatusDeclined);
                    if (IsStatusExpiredConsent)
                        parts.Add(PreAuthorizedRefillsProgramsStatusReportParametersDataContractRes.IsStatusExpiredConsent);

                    result += String.Join(", ", parts);
                }
                return result;
            }
        }
    }
}
