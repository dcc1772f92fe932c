/*
 * Adds sales settings to the base sales report parameters: an expensive-Rx limit, an exclusion
 * flag and two pricing-policy flags. GetParametersReports appends three of these as named SSRS
 * ParameterValue strings after the base list. Criteria renders the period, the limit and the
 * exclusion as readable text. CopyTo copies all four values into another instance and then hands
 * it to the base type, and the copy constructor relies on it.
 */
using Infrastructure.DataContract.Resources.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class SalesReportParametersDataContract : BaseSalesReportParametersDataContract
    {
        /// <summary>
        /// Each name serves both as the SSRS parameter name and as the Display resource key, so
        /// renaming one changes both.
        /// </summary>
        private const string ExpensiveRxLimitParameterName = "ExpensiveRxLimit";
        private const string ExcludeExpensiveRxName = "ExcludeExpensiveRx";
        private const string IncludePricingPoliciesParameterName = "IncludePricingPolicies";

        public SalesReportParametersDataContract()
        {
        }

        /// <summary>
        /// A null source throws NullReferenceException, because CopyTo is called on it directly.
        /// </summary>
        public SalesReportParametersDataContract(SalesReportParametersDataContract dataContract)
        {
            dataContract.CopyTo(this);
        }

        public override ParameterValue[] GetParametersReports()
        {
            // Base parameters come first, so the order is base, limit, exclusion, pricing
            // policies; IsPricingPolicyVerificationListSummary is not sent.
            var parameters = base.GetParametersReports().ToList();

            // decimal.ToString uses the current culture, so 150.5 may be sent as "150,5" under a
            // culture that uses a comma as the decimal separator.
            parameters.Add(new ParameterValue()
            {
                Name = ExpensiveRxLimitParameterName,
                Value = ExpensiveRxLimit.ToString()
            });

            // bool.ToString yields "True" or "False".
            parameters.Add(new ParameterValue()
            {
                Name = ExcludeExpensiveRxName,
                Value = ExcludeExpensiveRx.ToString()
            });

            parameters.Add(new ParameterValue()
            {
                Name = IncludePricingPoliciesParameterName,
                Value = IncludePricingPolicies.ToString()
            });

            return parameters.ToArray();
        }

        /// <summary>
        /// Expensive Rx Limit
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(SalesReportParametersDataContractRes),
            Name = ExpensiveRxLimitParameterName)]
        public decimal ExpensiveRxLimit { get; set; }

        /// <summary>
        /// Exclude Expensive Rx
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(SalesReportParametersDataContractRes),
            Name = ExcludeExpensiveRxName)]
        public bool ExcludeExpensiveRx { get; set; }

        /// <summary>
        /// Indicates that report is reporting about groups that are included in the Pricing Policy verification
        /// </summary>
        [DataMember]
        public bool IsPricingPolicyVerificationListSummary { get; set; }

        /// <summary>
        /// Include Pricing Policies
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = IncludePricingPoliciesParameterName)]
        public bool IncludePricingPolicies { get; set; }

        public override string Criteria
        {
            get
            {
                // The exclusion label is appended only when the flag is set, prefixed by a comma
                // and a space.
                var excludeExpensiveRx = ExcludeExpensiveRx
                    ? ", " + SalesReportParametersDataContractRes.ExcludeExpensiveRx
                    : string.Empty;

                // Three lines joined by "\n": the period filter, then "<limit label> $ 150.50,
                // <exclusion label>", then CriteriaLine2; the decimal keeps its scale, so 150.50m
                // prints as 150.50.
                return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateLocal, EndDateLocal) +
                    "\n" + SalesReportParametersDataContractRes.ExpensiveRxLimit + " $ " +
                    ExpensiveRxLimit + excludeExpensiveRx + "\n" + CriteriaLine2;
            }
        }

        public void CopyTo(SalesReportParametersDataContract destination)
        {
            destination.ExpensiveRxLimit = ExpensiveRxLimit;
            destination.IsPricingPolicyVerificationListSummary = this.IsPricingPolicyVerificationListSummary;
            destination.ExcludeExpensiveRx = this.ExcludeExpensiveRx;
            destination.IncludePricingPolicies = this.IncludePricingPolicies;
            // Inherited settings are copied by the base type's CopyTo after the four values of
            // this type.
            base.CopyTo(destination);
        }
    }
}
