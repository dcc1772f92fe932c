/*
 * Adds a sort order to the unmanaged-pack prescription report filters and appends its localized
 * text to the first criteria line. The base declares CriteriaLine1 virtual, so both Criteria and
 * the report parameter pick up the result, for example "<period>; <OrderBy label>: <sort text>".
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract : ReadPrescriptionsWithUnmanagedInventoryPackDataContract
    {
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "OrderBy")]
        public PrescriptionsWithUnmanagedInventoryPackDetailedSort Sort { get; set; }

        protected override string CriteriaLine1
        {
            get
            {
                var criteriaLineParts = new List<string>();

                criteriaLineParts.Add(base.CriteriaLine1);
                criteriaLineParts.Add($"{GlobalSsrsReportParametersDataContractRes.OrderBy}: {EnumHelper.GetLocalizedText(Sort)}");
                return string.Join("; ", criteriaLineParts);
            }
        }
    }
}
