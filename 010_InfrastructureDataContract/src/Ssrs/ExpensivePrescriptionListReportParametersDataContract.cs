/*
 * Holds the options for the expensive-prescription list report. It turns them into the SSRS
 * parameter array and builds the readable criteria text shown with the report.
 * GetParametersReports sends four things: the local start and end dates, the second criteria line
 * as a filter label, and the report type text. Criteria puts a period line built from the local
 * dates above that same second line. The UTC StartDate and EndDate carry the validation
 * attributes, but the report and the criteria text read StartDateLocal and EndDateLocal, so
 * callers must set both pairs. CopyTo transfers this class's own fields and then hands over to the
 * base for inherited state.
 */
using Infrastructure.DataContract.Enum;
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
    public class ExpensivePrescriptionListReportParametersDataContract : SsrsReportParametersDataContract
    {
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string FilterLabelParameterName = "FilterLabel";
        /// <summary>
        /// This constant is protected rather than private, and ReportTypeText is virtual, so a
        /// derived report can reuse this parameter set and send a different report type value under
        /// the same name.
        /// </summary>
        protected const string ReportTypeParameterName = "ReportType";

        /// <summary>
        /// Copies every property declared in this class onto destination and then calls the base
        /// CopyTo for inherited state. A property added to this class must also be added here, or
        /// the destination keeps its old value for it.
        /// </summary>
        public void CopyTo(ExpensivePrescriptionListReportParametersDataContract destination)
        {
            destination.BasedOnCost = BasedOnCost;
            destination.EndDate = EndDate;
            destination.EndDateLocal = EndDateLocal;
            destination.ExpensiveRxAmount = ExpensiveRxAmount;
            destination.IncludeOtc = IncludeOtc;
            destination.StartDate = StartDate;
            destination.StartDateLocal = StartDateLocal;

            base.CopyTo(destination);
        }

        protected virtual string ReportTypeText
        {
            get
            {
                return "ReportTypeExpensive";
            }
        }

        /// <summary>
        /// Builds four parameters in a fixed order. The dates use the inherited SsrsDateFormat
        /// under the invariant culture, so the text does not depend on the server's locale. The
        /// filter label is BuildCriteriaLine2 passed with a limit of 300 to the inherited Take.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            List<ParameterValue> list = new List<ParameterValue>
            {
                new ParameterValue
                {
                    Name = StartDateParameterName,
                    Value = StartDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)
                },
                new ParameterValue
                {
                    Name = EndDateParameterName,
                    Value = EndDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)
                },
                new ParameterValue
                {
                    Name = FilterLabelParameterName,
                    Value = Take(BuildCriteriaLine2, 300)
                },
                new ParameterValue
                {
                    Name = ReportTypeParameterName,
                    Value = ReportTypeText
                }
            };
            return list.ToArray();
        }

        /// <summary>
        /// Must be UTC and is checked as the start of a range with a 731-day MaxDayRange. The
        /// report parameters and criteria never read it; they use StartDateLocal instead.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ExpensivePrescriptionListReportParametersDataContractRes), Name = "StartDate")]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        [UtcDateValidator]
        public DateTime StartDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ExpensivePrescriptionListReportParametersDataContractRes), Name = "EndDate")]
        [EndDate]
        [UtcDateValidator]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Local counterpart of StartDate with no validation of its own. It feeds both the
        /// StartDate report parameter and the period line of Criteria.
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        [DataMember]
        public DateTime EndDateLocal { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ExpensivePrescriptionListReportParametersDataContractRes), Name = "IncludeOtc")]
        public bool IncludeOtc { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ExpensivePrescriptionListReportParametersDataContractRes), Name = "ExpensiveRxAmount")]
        public decimal ExpensiveRxAmount { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ExpensivePrescriptionListReportParametersDataContractRes), Name = "BasedOnCost")]
        public ExpensivePrescriptionBasedOnCost BasedOnCost { get; set; }

        /// <summary>
        /// The two lines are joined with a bare line feed character rather than
        /// Environment.NewLine.
        /// </summary>
        public override string Criteria
        {
            get
            {
                return StartDateLocal.BuildPeriodFromToFilter(EndDateLocal) + "\n" + BuildCriteriaLine2;
            }
        }

        public string BuildCriteriaLine2
        {
            get
            {
                var line = string.Empty;

                // There is no default branch. A BasedOnCost value other than these three leaves
                // line empty, so the result then begins with the space added below.
                switch (BasedOnCost)
                {
                    case ExpensivePrescriptionBasedOnCost.TotalCost:
                        line = line + ExpensivePrescriptionListReportParametersDataContractRes.BasedOnTotalCost;
                        break;
                    case ExpensivePrescriptionBasedOnCost.TotalCostWithoutFees:
                        line = line + ExpensivePrescriptionListReportParametersDataContractRes.BasedOnTotalCostWithoutFees;
                        break;
                    case ExpensivePrescriptionBasedOnCost.AquisitionCost:
                        line = line + ExpensivePrescriptionListReportParametersDataContractRes.BasedOnAquisitionCost;
                        break;
                }

                // decimal.ToString() without a provider uses the current culture, so 150.5 gives
                // "150.5$. " under en-US but "150,5$. " under fr-CA. With TotalCost selected and
                // OTC excluded, the whole line is BasedOnTotalCost + " 150.5$. " + OtcExcluded.
                line = line + " " + ExpensiveRxAmount.ToString() + "$. ";

                if (IncludeOtc)
                {
                    line = line + ExpensivePrescriptionListReportParametersDataContractRes.OtcIncluded;
                }
                else
                {
                    line = line + ExpensivePrescriptionListReportParametersDataContractRes.OtcExcluded;
                }

                return line;
            }
        }
    }
}
