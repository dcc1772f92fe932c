/*
 * Holds the balance owing list report's date period, status flags and optional product or
 * ingredient filter, and maps them to report server parameters plus a two-line criteria
 * description. The validated StartDate and EndDate carry the required, range and ordering rules.
 * StartDateLocal and EndDateLocal have no validation attributes, yet they are what the parameters
 * and the period text read. IncludeRxs is the only flag passed as a parameter; the completed,
 * in-progress and deferred flags only shape the criteria text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class BalanceOwingListReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// Parameter names sent to the report server; they have to match the parameter names the
        /// report declares.
        /// </summary>
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string IncludeRxsParameterName = "IncludeRxs";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        /// <summary>
        /// The UTC StartDate and EndDate are not sent. The report receives the local dates,
        /// formatted with SsrsDateFormat under the invariant culture, so the output does not depend
        /// on the server culture.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            return new[]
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
                                   Name = IncludeRxsParameterName,
                                   Value = IncludeRxs.ToString()
                               },
                           new ParameterValue
                               {
                                   Name = CriteriaLine1ParameterName,
                                   Value = CriteriaLine1
                               },
                           new ParameterValue
                               {
                                   Name = CriteriaLine2ParameterName,
                                   Value = Take(CriteriaLine2, 300)
                               }
                       };
        }

        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Local counterpart used for the report parameter and the period criteria line; it has no
        /// validation attributes of its own.
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        [DataMember]
        public DateTime EndDateLocal { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(BalanceOwingListReportParametersDataContractRes), Name = "IncludeCompleted")]
        public bool IncludeCompleted { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(BalanceOwingListReportParametersDataContractRes), Name = "IncludeInProgress")]
        public bool IncludeInProgress { get; set; }

        /// <summary>
        /// Labelled from the shared global resource, unlike the flags around it, and only adds a
        /// criteria entry; it is not sent as a report parameter here.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeDeferredRx")]
        public bool IncludeRxDeferred { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(BalanceOwingListReportParametersDataContractRes), Name = "IncludeRxs")]
        public bool IncludeRxs { get; set; }

        /// <summary>
        /// The product and ingredient ids are not sent in GetParametersReports; only their names
        /// appear, in the criteria text.
        /// </summary>
        [DataMember]
        public Guid? ProductUniqueId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public Guid? IngredientUniqueId { get; set; }

        [DataMember]
        public string IngredientName { get; set; }

        /// <summary>
        /// Joins the period line and the filter line with Environment.NewLine. The result always
        /// spans two lines, because the second line always holds at least the status entry.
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
                return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateLocal, EndDateLocal);
            }
        }

        /// <summary>
        /// Semicolon-separated list of filter descriptions in a fixed order: product, ingredient,
        /// status, deferred.
        /// </summary>
        private string CriteriaLine2
        {
            get
            {
                var criterias = new List<string>();

                // Blank or whitespace-only names are skipped, so a set id with no name leaves no
                // product or ingredient entry.
                if (!string.IsNullOrWhiteSpace(ProductName))
                {
                    criterias.Add(string.Format("{0}: {1}", BalanceOwingListReportParametersDataContractRes.Product, ProductName));
                }
                if (!string.IsNullOrWhiteSpace(IngredientName))
                {
                    criterias.Add(string.Format("{0}: {1}", BalanceOwingListReportParametersDataContractRes.IngredientName, IngredientName));
                }


                // The status entry is always added; with neither flag set it is the bare Status
                // label. The label is concatenated with no separator, so any spacing or colon has
                // to come from the resource text.
                var status = BalanceOwingListReportParametersDataContractRes.Status;
                if (IncludeCompleted && IncludeInProgress)
                {
                    status += BalanceOwingListReportParametersDataContractRes.Completed + " & " + BalanceOwingListReportParametersDataContractRes.Uncompleted;
                }
                else if (IncludeCompleted)
                {
                    status += BalanceOwingListReportParametersDataContractRes.Completed;
                }
                else if (IncludeInProgress)
                {
                    status += BalanceOwingListReportParametersDataContractRes.Uncompleted;
                }
                criterias.Add(status);

                if (IncludeRxDeferred)
                {
                    criterias.Add(BalanceOwingListReportParametersDataContractRes.IncludeDeferredCriteria);
                }

                // Example: ProductName "X", IncludeCompleted only and IncludeRxDeferred set gives
                // "<Product>: X; <Status><Completed>; <IncludeDeferredCriteria>".
                return string.Join("; ", criterias);
            }
        }
    }
}
