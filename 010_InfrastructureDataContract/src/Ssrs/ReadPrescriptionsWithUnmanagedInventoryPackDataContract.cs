using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class ReadPrescriptionsWithUnmanagedInventoryPackDataContract : SsrsReportParametersDataContract
    {
        const string CriteriaLine1ParameterName = @"CriteriaLine1";
        const string CriteriaLine2ParameterName = @"CriteriaLine2";

        public ReadPrescriptionsWithUnmanagedInventoryPackDataContract()
        {
            this.LegalStatuses = new LegalStatusDataContract[] { };
        }

        public override ParameterValue[] GetParametersReports()
        {
            var parameters = new List<ParameterValue>
            {
                    new ParameterValue{ Name = CriteriaLine1ParameterName, Value = this.CriteriaLine1},
                    new ParameterValue{ Name = CriteriaLine2ParameterName, Value = SsrsReportParametersDataContract.Take(CriteriaLine2, 300) }
            };

            return parameters.ToArray();
        }

        /// <summary>
        /// Not read by the criteria or parameters built in this class.
        /// </summary>
        [DataMember]
        public Guid[] UnmanagedInventoryPackUniqueIds { set; get; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [Required(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.StartDateRequired)
        )]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidStartDate)
        )]
        [StartDate(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.StartDateGreaterThanEndDate),
            MaxDayRange = 731)]
        public DateTime StartDate { set; get; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [Required(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.EndDateRequired)
        )]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = nameof(GlobalSsrsReportParametersDataContractRes.InvalidEndDate)
        )]
        [EndDate]
        public DateTime EndDate { set; get; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "LegalStatuses")]
        public LegalStatusDataContract[] LegalStatuses { set; get; }

        public override string Criteria
        {
            get
            {
                return $"{this.CriteriaLine1}{System.Environment.NewLine}{this.CriteriaLine2}";
            }
        }

        protected virtual string CriteriaLine1
        {
            get
            {
                // With only the period part in the list, the join returns that part unchanged;
                // overrides add their parts after it.
                var criteriaLineParts = new List<string>();

                criteriaLineParts.Add(SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(this.StartDate, this.EndDate));

                return string.Join("; ", criteriaLineParts);
            }
        }

        private string CriteriaLine2
        {
            get
            {
                var criteriaLineParts = new List<string>();

                // When LegalStatuses is null or empty, the list stays empty and string.Join
                // returns an empty string, not null. Criteria then ends with a bare newline.
                if (this.LegalStatuses != null && this.LegalStatuses.Any())
                {
                    criteriaLineParts.Add(SsrsReportParametersDataContractExtensions.BuildLegalStatusesFilter(this.LegalStatuses));
                }

                return string.Join("; ", criteriaLineParts);
            }
        }
    }
}
