/*
 * Holds a reference date and three inclusion flags for a meds-check patient list report, and maps
 * them to two report parameters. BuildCriteria turns each set flag into its short localized label
 * and joins the labels with " / ". GetParametersReports sends that text, passed through Take at
 * 300, as Filter, and sends the date label with the short date as DateFrom. Criteria puts the same
 * date text on one line and the flag labels on the next, separated by "\n" rather than
 * Environment.NewLine.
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
    public class PatientMedsCheckListReportParametersDataContract : SsrsReportParametersDataContract
    {
        #region Parameter names
        // ReSharper disable InconsistentNaming
        // ReSharper disable once MemberCanBePrivate.Global
        private const string FilterParameterName = "Filter";
        // ReSharper disable once MemberCanBePrivate.Global
        private const string DateFromParameterName = "DateFrom";
        // ReSharper restore InconsistentNaming
        #endregion

        #region SsrsReportParametersDataContract members

        public override ParameterValue[] GetParametersReports()
        {
            // Date.ToShortDateString formats with the current culture, not the invariant
            // SsrsDateFormat used for dates in the other report contracts. The DateFrom text
            // therefore follows the server's culture settings.
            return new List<ParameterValue>
            {
                new ParameterValue {Name = FilterParameterName, Value = Take(BuildCriteria, 300)},
                new ParameterValue {Name = DateFromParameterName, Value = Resources.Ssrs.PatientMedsCheckListReportParametersDataContractRes.DateFrom + " : " + Date.ToShortDateString()}
            }.ToArray();
        }

        #endregion

        #region Parameters properties

        /// <summary>
        /// This date has only the Date display type and the UTC check. No range or start/end
        /// attribute constrains it.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientMedsCheckListReportParametersDataContractRes), Name = PatientMedsCheckListReportParametersDataContractRes.DateFromName)]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        public DateTime Date { get; set; }

        /// <summary>
        /// Display names below are literal strings; each flag has its own key (the LTC and
        /// diabetes flags use their short labels).
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientMedsCheckListReportParametersDataContractRes), Name = "IncludeNoMedsCheckLastYear")]
        public bool IncludeNoMedsCheckLastYear { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PatientMedsCheckListReportParametersDataContractRes), Name = "IncludePatientLtcShort")]
        public bool IncludePatientLtc { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PatientMedsCheckListReportParametersDataContractRes), Name = "IncludePatientWithDiabetesShort")]
        public bool IncludePatientWithDiabetes { get; set; }

        #endregion

        #region Other properties

        public override string Criteria
        {
            // The date text here is built the same way as the DateFrom parameter. When no flag is
            // set, BuildCriteria is empty and Criteria ends with the newline.
            get { return Resources.Ssrs.PatientMedsCheckListReportParametersDataContractRes.DateFrom + " : " + Date.ToShortDateString() + "\n" + BuildCriteria; }
        }

        public string BuildCriteria
        {
            get
            {
                // Labels are added in declaration order: no meds check last year, then long-term
                // care, then diabetes.
                var filters = new List<string>();
                // Each flag is tested on its own, so any combination of the three, including none,
                // is allowed.
                if (IncludeNoMedsCheckLastYear)
                {
                    filters.Add(PatientMedsCheckListReportParametersDataContractRes.IncludeNoMedsCheckLastYearShort);
                }
                if (IncludePatientLtc)
                {
                    filters.Add(PatientMedsCheckListReportParametersDataContractRes.IncludePatientLtcShort);
                }
                if (IncludePatientWithDiabetes)
                {
                    filters.Add(PatientMedsCheckListReportParametersDataContractRes.IncludePatientWithDiabetesShort);
                }
                // With all three flags set the result is three short labels separated by " / ".
                // With none set it is an empty string, which makes the Filter parameter empty too.
                return string.Join(" / ", filters);
            }
        }

        #endregion
    }
}
