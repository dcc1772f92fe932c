/*
 * Holds the filter choices for the postdated dispenses report, validates the date window through
 * data annotation attributes, and turns the choices into report parameters and a readable summary.
 * GetParametersReports sends the two dates as invariant-culture strings along with two criteria
 * lines. Criteria joins the same two lines with a newline for display. CriteriaLine1 carries the
 * period and sort order, and CriteriaLine2 carries every optional filter. Both lines are rebuilt
 * from the current property values on each read, so the properties must be set before either is
 * read. The period, legal status and prescription type phrases come from helpers on the inherited
 * base class.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PostdatedDispensesReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// Start of the reporting window. Besides being required and typed as a date, it passes
        /// through the UTC, range and start-date validators; the last one gets the localized
        /// StartDateGreaterThanEndDate message and a MaxDayRange of 731 days.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDateAttribute(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDateAttribute]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Guid.Empty means no group was picked, and CriteriaLine2 then leaves the group out; only
        /// a non-empty id makes it show GroupName. Neither this id nor the filters below are passed
        /// to the report by GetParametersReports; they appear only inside the criteria text.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "Group")]
        public Guid GroupUniqueId { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "LegalStatuses")]
        public LegalStatusDataContract[] LegalStatuses { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeRegular")]
        public Boolean IncludeRegular { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeCompound")]
        public Boolean IncludeCompound { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeOtc")]
        public Boolean IncludeOtc { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeAdministrativeService")]
        public Boolean IncludeAdministrativeService { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeInCompliancePack")]
        public Boolean IncludeInCompliancePack { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeNotInCompliancePack")]
        public Boolean IncludeNotInCompliancePack { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludePreparedAtPharmacy")]
        public Boolean IncludePreparedAtPharmacy { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludePreparedExternally")]
        public Boolean IncludePreparedExternally { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "GroupBy")]
        public PostdatedDispensesReportBreakdown Breakdown { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "OrderBy")]
        public PostdatedDispensesReportSort Sort { get; set; }

        private const String StartDateParameterName = "StartDate";
        private const String EndDateParameterName = "EndDate";
        private const String CriteriaLine1ParameterName = "CriteriaLine1";
        private const String CriteriaLine2ParameterName = "CriteriaLine2";

        public PostdatedDispensesReportParametersDataContract()
        {
            // DataContractSerializer does not run constructors when it deserializes, so a
            // deserialized instance can still carry null here if the member is absent.
            // CriteriaLine2 therefore checks for null as well as for an empty array.
            LegalStatuses = new LegalStatusDataContract[0];
        }

        public override ParameterValue[] GetParametersReports()
        {
            // Parameter names must match those the report defines. Dates use SsrsDateFormat with
            // the invariant culture, so the text does not change with the thread culture. Only
            // CriteriaLine2 is passed through the inherited Take with a limit of 300;
            // CriteriaLine1 goes unchanged.
            return new List<ParameterValue>() {
                new ParameterValue(){ Name = StartDateParameterName, Value = StartDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)},
                new ParameterValue(){ Name = EndDateParameterName, Value = EndDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)},
                new ParameterValue(){ Name = CriteriaLine1ParameterName, Value = CriteriaLine1},
                new ParameterValue(){ Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300)},
            }.ToArray();
        }

        public override String Criteria
        {
            get
            {
                // Unlike the parameter value, this display text uses CriteriaLine2 without the 300
                // limit.
                return this.CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
        }

        private String CriteriaLine1
        {
            get
            {
                var parts = new List<String>();

                // The result always has exactly two parts, e.g. "<period>; <OrderBy>: <localized
                // Sort text>".
                parts.Add(this.BuildPeriodFromToFilter(this.StartDate, this.EndDate));
                parts.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.OrderBy, EnumHelper.GetLocalizedText(this.Sort)));
                return String.Join("; ", parts);
            }
        }

        private String CriteriaLine2
        {
            get
            {
                var parts = new List<String>();
                // Parts are added in a fixed order and joined by "; ": group, legal statuses,
                // prescription types, the four pack and preparation flags, then breakdown.
                if (this.GroupUniqueId != Guid.Empty)
                {
                    parts.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Group, this.GroupName));
                }
                if (this.LegalStatuses != null && this.LegalStatuses.Any())
                {
                    parts.Add(this.BuildLegalStatusesFilter(this.LegalStatuses));
                }
                // The prescription type phrase is added unconditionally, whatever the four type
                // flags hold.
                parts.Add(this.BuildPrescriptionTypesFilter(this.IncludeRegular, this.IncludeCompound, this.IncludeOtc, this.IncludeAdministrativeService));
                // The pack and preparation flags share one "Filters" phrase. With
                // IncludeInCompliancePack and IncludePreparedExternally set it yields "<Filters>:
                // <IncludeInCompliancePack>, <IncludePreparedExternally>"; with none set the
                // phrase is left out.
                var filters = new List<String>();
                if (this.IncludeInCompliancePack)
                {
                    filters.Add(GlobalSsrsReportParametersDataContractRes.IncludeInCompliancePack);
                }
                if (this.IncludeNotInCompliancePack)
                {
                    filters.Add(GlobalSsrsReportParametersDataContractRes.IncludeNotInCompliancePack);
                }
                if (this.IncludePreparedAtPharmacy)
                {
                    filters.Add(GlobalSsrsReportParametersDataContractRes.IncludePreparedAtPharmacy);
                }
                if (this.IncludePreparedExternally)
                {
                    filters.Add(GlobalSsrsReportParametersDataContractRes.IncludePreparedExternally);
                }
                if (filters.Count > 0)
                {
                    parts.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Filters, String.Join(", ", filters)));
                }
                // Breakdown None adds nothing; any other value appends its localized text after
                // the GroupBy label.
                if (this.Breakdown != PostdatedDispensesReportBreakdown.None)
                {
                    parts.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.GroupBy, EnumHelper.GetLocalizedText(this.Breakdown)));
                }
                return String.Join("; ", parts);
            }
        }
    }
}
