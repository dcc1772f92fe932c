/*
 * Carries the patient, the lab tests, an optional date range and three display switches for a lab
 * results report. GetParametersReports always sends the three switches and adds StartDate or
 * EndDate only when each has a value, so an open side of the range omits that parameter. Criteria
 * describes the same range through the shared period filter builder.
 */
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Resources.Ssrs;
using System.Linq;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class LabResultsReportParametersDataContract : SsrsReportParametersDataContract
    {
        private const string IncludeResultsParameterName = "IncludeResults";
        private const string IncludeGraphParameterName = "IncludeGraph";
        private const string IncludeNormalValuesParameterName = "IncludeNormalValues";
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";

        /// <summary>
        /// PatientUniqueId and LabTestUniqueIds are serialized but are not put into the parameters
        /// built below.
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public IEnumerable<Guid> LabTestUniqueIds { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public bool IncludeResults { get; set; }

        [DataMember]
        public bool IncludeGraph { get; set; }

        [DataMember]
        public bool IncludeNormalValues { get; set; }

        public override ParameterValue[] GetParametersReports()
        {
            // bool.ToString gives "True" or "False", and that text is the value sent for each
            // switch.
            List<ParameterValue> parameters = new List<ParameterValue>
            {
                new ParameterValue{Name = IncludeResultsParameterName, Value = IncludeResults.ToString()},
                new ParameterValue{Name = IncludeGraphParameterName, Value = IncludeGraph.ToString()},
                new ParameterValue{Name = IncludeNormalValuesParameterName, Value = IncludeNormalValues.ToString()},
            };

            // Each date uses SsrsDateFormat with the invariant culture. A null date adds nothing,
            // so with both dates null only three parameters are returned.
            if (StartDate.HasValue)
                parameters.Add(new ParameterValue { Name = StartDateParameterName, Value = StartDate.Value.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) });

            if (EndDate.HasValue)
                parameters.Add(new ParameterValue { Name = EndDateParameterName, Value = EndDate.Value.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) });

            return parameters.ToArray();
        }

        public override string Criteria
        {
            // Both nullable dates are passed as they are, so the builder receives null for any
            // open side.
            get { return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDate, EndDate); }
        }
    }
}
