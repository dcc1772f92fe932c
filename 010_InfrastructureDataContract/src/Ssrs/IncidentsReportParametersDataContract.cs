using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Class IncidentsReportParametersDataContract.
    /// </summary>
    [DataContract]
    public class IncidentsReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// The criteria line1 parameter name.
        /// </summary>
        private const string CriteriaLine1ParameterName = "CriteriaLine1";

        /// <summary>
        /// The criteria line2 parameter name.
        /// </summary>
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        /// <summary>
        /// Initializes a new instance of the <see cref="IncidentsReportParametersDataContract" /> class.
        /// </summary>
        public IncidentsReportParametersDataContract()
        {
            // These collections start empty so that CriteriaLine2 can call Any on the type and
            // severity arrays without a null check. A client that sends null explicitly would
            // still make those calls throw.
            this.IncidentTypeFilters = new IncidentType[0];
            this.IncidentSeverityFilters = new IncidentSeverity[0];
            // The name lists start empty, but the id arrays stay null. The caused-by and
            // reported-by entries are keyed on the id arrays, so names alone never show.
            this.CausedByUserNames = new List<string>();
            this.ReportedByUserNames = new List<string>();
        }

        /// <summary>
        /// Gets the parameters reports.
        /// </summary>
        /// <returns>ParameterValue[].</returns>
        public override ParameterValue[] GetParametersReports()
        {
            // The period and the filters are sent as two separate parameters. Only line two is cut
            // to 300 characters, because line one has bounded length as a date range.
            return
                new List<ParameterValue>
                {
                    new ParameterValue { Name = CriteriaLine1ParameterName, Value = this.CriteriaLine1 },
                    new ParameterValue { Name = CriteriaLine2ParameterName, Value = Take(this.CriteriaLine2, 300) },
                }.ToArray();
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>The start date.</value>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Gets or sets the start date local.
        /// </summary>
        /// <value>The start date local.</value>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>The end date.</value>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets the end date local.
        /// </summary>
        /// <value>The end date local.</value>
        [DataMember]
        public DateTime EndDateLocal { get; set; }

        /// <summary>
        /// Gets or sets the incident type filters.
        /// </summary>
        /// <value>The incident type filters.</value>
        [DataMember]
        public IncidentType[] IncidentTypeFilters { get; set; }

        /// <summary>
        /// Gets or sets the incident severity filters.
        /// </summary>
        /// <value>The incident severity filters.</value>
        [DataMember]
        public IncidentSeverity[] IncidentSeverityFilters { get; set; }

        /// <summary>
        /// Gets or sets the caused by user unique ids.
        /// </summary>
        /// <value>The caused by user unique ids.</value>
        [DataMember]
        public Guid[] CausedByUserUniqueIds { get; set; }

        /// <summary>
        /// Gets or sets the name of the caused by user.
        /// </summary>
        /// <value>The name of the caused by user.</value>
        [DataMember]
        public List<string> CausedByUserNames { get; set; }

        /// <summary>
        /// Gets or sets the reported by user unique ids.
        /// </summary>
        /// <value>The reported by user unique ids.</value>
        [DataMember]
        public Guid[] ReportedByUserUniqueIds { get; set; }

        /// <summary>
        /// Gets or sets the name of the reported by user.
        /// </summary>
        /// <value>The name of the reported by user.</value>
        [DataMember]
        public List<string> ReportedByUserNames { get; set; }

        /// <summary>
        /// Gets the criteria.
        /// </summary>
        /// <value>The criteria.</value>
        public override string Criteria
        {
            get
            {
                // The on-screen criteria are the same two lines as the report parameters, with
                // line two not truncated here.
                return this.CriteriaLine1 + System.Environment.NewLine + this.CriteriaLine2;
            }
        }

        /// <summary>
        /// Gets the criteria line1.
        /// </summary>
        /// <value>The criteria line1.</value>
        public string CriteriaLine1
        {
            get
            {
                return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(this.StartDate, this.EndDate);
            }
        }

        /// <summary>
        /// Gets the criteria line2.
        /// </summary>
        /// <value>The criteria line2.</value>
        public string CriteriaLine2
        {
            get
            {
                var criteria = new List<string>();

                // Incident type filters
                if (this.IncidentTypeFilters.Any())
                {
                    // Aggregate without a seed throws on an empty sequence, and the Any guard
                    // above prevents that. Passing null to GetLocalizedText uses the helper's
                    // default culture handling.
                    criteria.Add(string.Format(
                        "{0}: {1}",
                        IncidentsReportParametersDataContractRes.IncidentType,
                        this.IncidentTypeFilters.Select(pt => EnumHelper<IncidentType>.GetLocalizedText(pt, null)).ToList().Aggregate((current, next) => current + ", " + next)));
                }

                // Incident severity filters
                if (this.IncidentSeverityFilters.Any())
                {
                    criteria.Add(string.Format(
                        "{0}: {1}",
                        IncidentsReportParametersDataContractRes.Severity,
                        this.IncidentSeverityFilters.Select(pt => EnumHelper<IncidentSeverity>.GetLocalizedText(pt, null)).ToList().Aggregate((current, next) => current + ", " + next)));
                }

                // Caused by users
                if (this.CausedByUserUniqueIds != null && 
                    this.CausedByUserUniqueIds.Any())
                {
                    // The entry is keyed on the id array but built from CausedByUserNames. If ids
                    // are present while the name list is empty, the name text is empty. Names are joined
                    // with ", " in list order.
                    criteria.Add(string.Format(
                        "{0}: {1}",
                        IncidentsReportParametersDataContractRes.CausedBy,
                        string.Join(", ", this.CausedByUserNames)));
                }

                // Reported by users
                if (this.ReportedByUserUniqueIds != null && 
                    this.ReportedByUserUniqueIds.Any())
                {
                    // The same rule applies as for caused-by: ids trigger the entry, names supply
                    // the text, and a null name list with ids present fails here.
                    criteria.Add(string.Format(
                        "{0}: {1}",
                        IncidentsReportParametersDataContractRes.ReportedBy,
                        string.Join(", ", this.ReportedByUserNames)));
                }

                // An empty criteria list yields an empty string, which is sent as the second line
                // unchanged.
                return string.Join("; ", criteria);
            }
        }
    }
}
