/*
 * Holds a service date range and selected pricing policies for an hourly sales count report, and
 * maps them to four report parameters. The dates are stored as StartDateService and EndDateService
 * but sent under the parameter names StartDate and EndDate, in SsrsDateFormat with
 * InvariantCulture. CriteriaLine1 is the shared from/to period text. CriteriaLine2 names the price
 * codes and falls back to an all-values label when no names are given. Criteria joins the two
 * lines with Environment.NewLine.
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
    public class SalesCountPerHourWithPricingReportParametersDataContract : SsrsReportParametersDataContract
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
            // The parameter names differ from the property names, so renaming the properties does
            // not change what the report receives. CriteriaLine2 is capped by Take at 300 because
            // the list of pricing names can be long.
            return new List<ParameterValue>
            {
                new ParameterValue {Name = StartDateParameterName, Value = StartDateService.ToString(SsrsDateFormat, InvariantCulture)},
                new ParameterValue {Name = EndDateParameterName, Value = EndDateService.ToString(SsrsDateFormat, InvariantCulture)},
                new ParameterValue {Name = CriteriaLine1ParameterName, Value = CriteriaLine1},
                new ParameterValue {Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300)}
            }.ToArray();
        }

        #endregion

        #region Parameters properties

        /// <summary>
        /// EndDateService is declared before StartDateService. Both carry GroupId 1, and the start
        /// date also carries MaxDayRange 731 and its own start-after-end message.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(SalesCountPerHourWithPricingReportParametersDataContractRes), Name = SalesCountPerHourWithPricingReportParametersDataContractRes.EndDateServiceName)]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(SalesCountPerHourWithPricingReportParametersDataContractRes), ErrorMessageResourceName = SalesCountPerHourWithPricingReportParametersDataContractRes.InvalidEndServiceDateName)]
        [EndDate(GroupId = 1)]
        public DateTime EndDateService { get; set; }

        /// <summary>
        /// This property is validated like the end date, with the UTC check and DateRange, each
        /// using its own message resources.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(SalesCountPerHourWithPricingReportParametersDataContractRes), Name = SalesCountPerHourWithPricingReportParametersDataContractRes.StartDateServiceName)]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(SalesCountPerHourWithPricingReportParametersDataContractRes), ErrorMessageResourceName = SalesCountPerHourWithPricingReportParametersDataContractRes.InvalidStartServiceDateName)]
        [StartDate(GroupId = 1, ErrorMessageResourceName = SalesCountPerHourWithPricingReportParametersDataContractRes.ServiceStartDateGreaterThanEndDateName, ErrorMessageResourceType = typeof(SalesCountPerHourWithPricingReportParametersDataContractRes), MaxDayRange = 731)]
        public DateTime StartDateService { get; set; }

        /// <summary>
        /// These ids are serialized with the contract. The criteria text and the parameters built
        /// here do not read them.
        /// </summary>
        [DataMember]
        public Guid[] PricingPoliciesUniqueIds { get; set; }

        /// <summary>
        /// CriteriaLine2 shows this text as given. A null, empty or whitespace value makes it show
        /// the all-values label instead.
        /// </summary>
        [DataMember]
        public string PricingPoliciesNames { get; set; }

        #endregion

        #region Other properties

        public override string Criteria
        {
            // The same two lines also go out as separate parameters, so the Criteria text matches
            // what the report prints.
            get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; }
        }

        /// <summary>
        /// This line is public here, unlike the private criteria lines in similar contracts, so
        /// callers can read it directly.
        /// </summary>
        public string CriteriaLine1
        {
            get
            {
                return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateService, EndDateService);
            }
        }

        public string CriteriaLine2
        {
            get
            {
                // The label and colon are written first, and then exactly one branch appends the
                // value.
                var hourFilter = SalesCountPerHourWithPricingReportParametersDataContractRes.PriceCodeDescription + ": ";

                // IsNullOrWhiteSpace means a string of only spaces also falls back. For example, "
                // " gives "<price code label>: <all values label>".
                if (string.IsNullOrWhiteSpace(PricingPoliciesNames))
                    hourFilter += SalesCountPerHourWithPricingReportParametersDataContractRes.AllValuesSelected;
                else
                    hourFilter += PricingPoliciesNames;

                // The result is never empty, because the label is always present, so the
                // CriteriaLine2 parameter always has text.
                return hourFilter;
            }
        }

        #endregion
    }
}
