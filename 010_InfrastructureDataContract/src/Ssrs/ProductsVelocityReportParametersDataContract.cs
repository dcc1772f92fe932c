/*
 * Gathers product, classification, supplier, manufacturer, legal status and activity filters for
 * the products velocity report and renders them as one criteria string. BuildCriteria produces
 * that string. GetParametersReports sends it as the single FilterLabel parameter through the
 * inherited Take with 300, while Criteria returns it in full. None of the ids or arrays are passed
 * to the report here; the text relies on names and preformatted summaries set by the caller.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class ProductsVelocityReportParametersDataContract : SsrsReportParametersDataContract
    {
        [DataMember]
        [Display(ResourceType = typeof(ProductsVelocityReportParametersDataContractRes), Name = "IncludeProducts")]
        public Guid[] ProductsUniqueIds { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductsVelocityReportParametersDataContractRes), Name = "Classification")]
        public String[] AhfsClassesValues { get; set; }

        /// <summary>
        /// The supplier and manufacturer display names come from
        /// ProductStatisticalReportParametersDataContractRes, while BuildCriteria labels them from
        /// ProductsVelocityReportParametersDataContractRes.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "Supplier")]
        public Guid SupplierUniqueId { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "Supplier")]
        public String SupplierName { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "Manufacturer")]
        public Guid ManufacturerUniqueId { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "Manufacturer")]
        public String ManufacturerName { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductsVelocityReportParametersDataContractRes), Name = "LegalStatus")]
        public StandardLegalStatus[] LegalStatuses { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductsVelocityReportParametersDataContractRes), Name = "OnlyActiveProducts")]
        public Boolean OnlyActiveProducts { get; set; }

        /// <summary>
        /// These two have no DataMember attribute, so DataContractSerializer leaves them out and a
        /// serialized copy arrives with them null. They must be set on the same instance that
        /// builds the criteria.
        /// </summary>
        public String SelectedProductsInformation { get; set; }
        public String SelectedAhfsInformation { get; set; }


        private const String FilterLabelParameterName = "FilterLabel";

        public override ParameterValue[] GetParametersReports()
        {
            return new ParameterValue[]
            {
                new ParameterValue { Name = FilterLabelParameterName, Value = Take(BuildCriteria, 300) }
            };
        }

        public override String Criteria
        {
            get
            {
                return this.BuildCriteria;
            }
        }

        public String BuildCriteria
        {
            get
            {
                // Parts are joined with "; " in a fixed order: products, classification, supplier,
                // manufacturer, legal statuses, inactive note. Null or empty strings and null or
                // empty status arrays are skipped. For example, only SupplierName "S1" with
                // OnlyActiveProducts false gives "<Supplier>: S1; <InactiveProductsIncluded>". All
                // fields empty with OnlyActiveProducts true gives an empty string.
                var parts = new List<String>();
                if (!String.IsNullOrEmpty(SelectedProductsInformation))
                {
                    parts.Add(String.Format("{0}: {1}", ProductsVelocityReportParametersDataContractRes.IncludeProducts, SelectedProductsInformation));
                }

                if (!String.IsNullOrEmpty(SelectedAhfsInformation))
                {
                    parts.Add(String.Format("{0}: {1}", ProductsVelocityReportParametersDataContractRes.Classification, SelectedAhfsInformation));
                }

                if (!String.IsNullOrEmpty(this.SupplierName))
                {
                    parts.Add(String.Format("{0}: {1}", ProductsVelocityReportParametersDataContractRes.Supplier, this.SupplierName));
                }
                if (!String.IsNullOrEmpty(this.ManufacturerName))
                {
                    parts.Add(String.Format("{0}: {1}", ProductsVelocityReportParametersDataContractRes.Manufacturer, this.ManufacturerName));
                }
                if (this.LegalStatuses != null && LegalStatuses.Length > 0)
                {
                    parts.Add(this.BuildLegalStatusesFilter(this.LegalStatuses));
                }
                // The flag works in reverse for display: true adds nothing, and false adds the
                // InactiveProductsIncluded note.
                if (!this.OnlyActiveProducts)
                {
                    parts.Add(ProductsVelocityReportParametersDataContractRes.InactiveProductsIncluded);
                }
                return String.Join("; ", parts);
            }
        }
    }
}
