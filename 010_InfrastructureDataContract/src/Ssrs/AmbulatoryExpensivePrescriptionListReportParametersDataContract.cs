/*
 * Carries the parameters for the ambulatory expensive prescription list report and turns them into
 * report server parameters and a readable criteria summary. The UTC start and end dates are
 * validated, while the local dates, cost basis, amount and over-the-counter flag only feed the
 * summary text. GetParametersReports sends two values, the period line and the cost line. Criteria
 * joins the same two lines for display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class AmbulatoryExpensivePrescriptionListReportParametersDataContract : SsrsReportParametersDataContract
    {
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        /// <summary>
        /// Only the two criteria lines go to the report server. The dates, amount and flags reach
        /// it only as text inside those lines.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            // The second line is passed through Take with a limit of 300. The first line goes
            // through unchanged.
            return new List<ParameterValue> {
                new ParameterValue
                {
                    Name = CriteriaLine1ParameterName,
                    Value = CriteriaLine1,
                },
                new ParameterValue
                {
                    Name = CriteriaLine2ParameterName,
                    Value = Take(CriteriaLine2, 300),
                }
            }.ToArray();
        }

        /// <summary>
        /// MaxDayRange evaluates to 365 * 2 + 1 = 731. The end date is also checked through the
        /// EndDate attribute below.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [DataType(DataType.Date)]
        [UtcDateValidatorAttribute]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 365 * 2 + 1)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// This property has no validation attributes. CriteriaLine1 builds the period text from it
        /// and EndDateLocal, not from the UTC values.
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [DataType(DataType.Date)]
        [UtcDateValidatorAttribute]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate]
        public DateTime EndDate { get; set; }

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
        /// The result is CriteriaLine1, then Environment.NewLine, then CriteriaLine2.
        /// </summary>
        public override string Criteria
        {
            get
            {
                return string.Format("{0}{1}{2}", CriteriaLine1, System.Environment.NewLine, CriteriaLine2);
            }
        }

        public string CriteriaLine1
        {
            get
            {
                // The local dates are used here, so the printed period can differ from the
                // validated UTC StartDate and EndDate.
                return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateLocal, EndDateLocal);
            }
        }

        public string CriteriaLine2
        {
            get
            {
                // If BasedOnCost matches none of the three cases, no prefix is added and the text
                // starts with the space added below.
                var basedOnCostFilter = string.Empty;

                // By total cost with fees
                if (BasedOnCost == ExpensivePrescriptionBasedOnCost.TotalCost)
                {
                    basedOnCostFilter += ExpensivePrescriptionListReportParametersDataContractRes.BasedOnTotalCost;
                }
                // By total cost without fees
                else if (BasedOnCost == ExpensivePrescriptionBasedOnCost.TotalCostWithoutFees)
                {
                    basedOnCostFilter += ExpensivePrescriptionListReportParametersDataContractRes.BasedOnTotalCostWithoutFees;
                }
                // By aquisition cost
                else if (BasedOnCost == ExpensivePrescriptionBasedOnCost.AquisitionCost)
                {
                    basedOnCostFilter += ExpensivePrescriptionListReportParametersDataContractRes.BasedOnAquisitionCost;
                }

                // decimal.ToString uses the current culture. An amount of 150.5 gives " 150.5$. ",
                // or " 150,5$. " under a culture with a comma separator.
                basedOnCostFilter += " " + ExpensiveRxAmount.ToString() + "$. ";

                // One of the two over-the-counter texts is always appended last.
                if (IncludeOtc)
                    basedOnCostFilter += ExpensivePrescriptionListReportParametersDataContractRes.OtcIncluded;
                else
                    basedOnCostFilter += ExpensivePrescriptionListReportParametersDataContractRes.OtcExcluded;

                return basedOnCostFilter;
            }
        }
    }
}
