/*
 * Parameter contract for the full prescription list report, adding an NMS flag, legal statuses,
 * product, ingredient and prescriber selections, a deferred-Rx flag and a prescriber-address flag.
 * GetParametersReports extends the base parameters with the two flags, and FilterList appends
 * readable text for each selection that is set. CopyTo copies these fields and then the base ones.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Resources.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PrescriptionListReportParametersDataContract : BasePrescriptionListReportParametersDataContract
    {
        /// <summary>
        /// Report parameter names for the two flags appended after the base parameters.
        /// </summary>
        const string IsNmsName = "IsNMS";
        const string IncludePrescriberAddressParameterName = "IncludePrescriberAddress";

        /// <summary>
        /// Starting with empty arrays means FilterList and serialization see empty rather than
        /// null, whereas the base class leaves PrescriptionTypes null.
        /// </summary>
        public PrescriptionListReportParametersDataContract()
        {
            LegalStatuses = new LegalStatusDataContract[] { };
            PrescriptionTypes = new Enum.PrescriptionType[] { };
        }

        public override ParameterValue[] GetParametersReports()
        {
            // The base parameters come first, followed by the two flags as bool.ToString text,
            // "True" or "False".
            var parameters = base.GetParametersReports().ToList();
            parameters.Add(new ParameterValue { Name = IsNmsName, Value = IsNms.ToString() });
            parameters.Add(new ParameterValue { Name = IncludePrescriberAddressParameterName, Value = IncludePrescriberAddress.ToString() });
            return parameters.ToArray();
        }

        [DataMember]
        public bool IsNms { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "LegalStatuses")]
        public LegalStatusDataContract[] LegalStatuses { get; set; }

        /// <summary>
        /// Guid.Empty means no product is selected and FilterList leaves it out. ProductName is
        /// only displayed and is never checked against this id.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionListReportParametersDataContractRes), Name = "Product")]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Guid.Empty means no ingredient is selected; otherwise IngredientName is shown in the
        /// criteria.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionListReportParametersDataContractRes), Name = "IngredientName")]
        public Guid IngredientUniqueId { get; set; }

        [DataMember]
        public string IngredientName { get; set; }

        /// <summary>
        /// Guid.Empty means no prescriber is selected; otherwise PrescriberName is shown in the
        /// criteria.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "Prescriber")]
        public Guid PrescriberUniqueId { get; set; }

        [DataMember]
        public string PrescriberName { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeDeferredRx")]
        public bool IncludeDeferredRx { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(PrescriptionListReportParametersDataContractRes), Name = "IncludePrescriberAddress")]
        public bool IncludePrescriberAddress { get; set; }

        /// <summary>
        /// This is an overload, not an override. Arrays such as LegalStatuses are shared by
        /// reference with the destination.
        /// </summary>
        public void CopyTo(PrescriptionListReportParametersDataContract destination)
        {
            destination.IsNms = IsNms;
            destination.LegalStatuses = LegalStatuses;
            destination.ProductUniqueId = ProductUniqueId;
            destination.ProductName = ProductName;
            destination.IngredientUniqueId = IngredientUniqueId;
            destination.IngredientName = IngredientName;
            destination.PrescriberUniqueId = PrescriberUniqueId;
            destination.PrescriberName = PrescriberName;
            destination.IncludeDeferredRx = IncludeDeferredRx;
            destination.IncludePrescriberAddress = IncludePrescriberAddress;
            // The cast picks the base overload; without it, overload resolution would choose this
            // method again and recurse without end.
            CopyTo((BasePrescriptionListReportParametersDataContract)destination);
        }

        public override List<string> FilterList
        {
            get
            {
                // Starts from the base list, which may already hold the prescription-type text,
                // then appends in fixed order: legal statuses, product, ingredient, prescriber,
                // deferred Rx. For example, one legal status plus a chosen product gives
                // "<statuses>; <Product label>: <name>" in criteria line two.
                var filterList = base.FilterList;
                if (LegalStatuses != null && LegalStatuses.Any())
                {
                    filterList.Add(SsrsReportParametersDataContractExtensions.BuildLegalStatusesFilter(LegalStatuses));
                }
                if (ProductUniqueId != Guid.Empty)
                {
                    filterList.Add($"{PrescriptionListReportParametersDataContractRes.Product}: {ProductName}");
                }
                if (IngredientUniqueId != Guid.Empty)
                {
                    filterList.Add($"{PrescriptionListReportParametersDataContractRes.IngredientName}: {IngredientName}");
                }
                if (PrescriberUniqueId != Guid.Empty)
                {
                    filterList.Add($"{GlobalSsrsReportParametersDataContractRes.Prescriber}: {PrescriberName}");
                }
                if (IncludeDeferredRx)
                {
                    // Only the label is added, because the flag itself is the filter.
                    filterList.Add($"{GlobalSsrsReportParametersDataContractRes.IncludeDeferredRx}");
                }
                return filterList;
            }
        }
    }
}
