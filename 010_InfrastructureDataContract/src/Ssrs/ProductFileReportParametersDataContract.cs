/*
 * Holds the filters for the product file report and produces the two SSRS parameters that carry
 * the criteria text. CriteriaLine1 is only the localized sort label. CriteriaLine2 walks the
 * filters in a fixed order and adds one localized entry for each active filter, then joins them
 * with "; ". The report receives only these two text lines, so filters that do not appear in
 * CriteriaLine2 are not sent through GetParametersReports. Criteria places the two lines on
 * separate lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class ProductFileReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// These must match the parameter names in the report definition, because they become
        /// ParameterValue.Name.
        /// </summary>
        private const string CriteriaLine2ParameterName = "CriteriaLine2";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";

        /// <summary>
        /// Sends CriteriaLine2 before CriteriaLine1. CriteriaLine2 goes through the inherited Take
        /// helper with 300, and CriteriaLine1 is sent whole.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            return new List<ParameterValue>
            {
                new ParameterValue {Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300)},
                new ParameterValue {Name = CriteriaLine1ParameterName, Value = CriteriaLine1}
            }.ToArray();
        }

        /// <summary>
        /// The criteria text uses SupplierName and never this id. A supplier entry appears only
        /// when the name is not blank.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.Supplier))]
        public Guid SupplierUniqueId { get; set; }

        [DataMember]
        public string SupplierName { get; set; }

        /// <summary>
        /// Is read only when SupplierName is not blank. It then adds the localized exclude label in
        /// parentheses after the supplier entry.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.ExcludeSupplier))]
        public bool ExcludeSupplier { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.Manufacturer))]
        public Guid ManufacturerUniqueId { get; set; }

        [DataMember]
        public string ManufacturerName { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.ExcludeManufacturer))]
        public bool ExcludeManufacturer { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.Ingredient))]
        public Guid IngredientUniqueId { get; set; }

        [DataMember]
        public string IngredientName { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.Classification))]
        public Guid ClassificationUniqueId { get; set; }

        [DataMember]
        public string ClassificationName { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.OnlyProductWithDrugFormulary))]
        public bool OnlyProductWithDrugFormulary { get; set; }

        /// <summary>
        /// Null and empty arrays are both skipped. Otherwise the text comes from the shared
        /// BuildLegalStatusesFilter extension.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.LegalStatus))]
        public StandardLegalStatus[] LegalStatuses { get; set; }
        
        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.OnlyProductsNeedAcquisitionCost))]
        public bool OnlyProductsNeedAcquisitionCost { get; set; }
        
        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.OnlyProductsInInventory))]
        public bool OnlyProductsInInventory { get; set; }

        /// <summary>
        /// The logic is inverted in CriteriaLine2: false adds the "inactive products included"
        /// entry. Because a new instance defaults to false, it shows that entry until this is set
        /// to true.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.OnlyActiveProducts))]
        public bool OnlyActiveProducts { get; set; }
        
        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.FeeCodes))]
        public string[] FeeCodes { get; set; }
        
        /// <summary>
        /// Null means no markup filter. When set, it is paired with MarkupComparison to form the
        /// markup entry.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.Markup))]
        public decimal? Markup { get; set; }
        
        /// <summary>
        /// Only Inferior produces "&lt;". Every other value of the enum produces "&gt;".
        /// </summary>
        [DataMember]
        public ProductFileMarkupCondition MarkupComparison { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.OnlyProductsWithPersonnalPrice))]
        public bool OnlyProductsWithPersonnalPrice { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.OnlyProductsWithPersonalizedExternalSourcePrice))]
        public PriceType? OnlyProductsWithPersonalizedExternalSourcePrice { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductFileReportParametersDataContractRes), Name = nameof(ProductFileReportParametersDataContractRes.OrderBy))]
        public ProductFileOrderBy OrderBy { get; set; }

        /// <summary>
        /// Uses Environment.NewLine, so the separator follows the host platform.
        /// </summary>
        public override string Criteria
        {
            get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; }
        }

        public string CriteriaLine1
        {
            get
            {
                return OrderedByLabel;
            }
        }

        public string CriteriaLine2
        {
            get
            {
                // Order of checks: supplier, manufacturer, ingredient, classification, legal
                // statuses, then the flags, fee codes, markup and price types. The result is an
                // empty string only when OnlyActiveProducts is true and no other filter is active.
                var criteriaLines = new List<string>();

                if (!String.IsNullOrWhiteSpace(SupplierName))
                {
                    var criteria = String.Format("{0}: {1}", ProductFileReportParametersDataContractRes.Supplier, SupplierName);
                    // Example: supplier "X" with ExcludeSupplier gives "<Supplier>: X
                    // (<ExcludeSupplier>)". Without the flag it gives just "<Supplier>: X".
                    criteriaLines.Add(ExcludeSupplier ? String.Format("{0} ({1})", criteria, ProductFileReportParametersDataContractRes.ExcludeSupplier) : criteria);
                }

                if (!String.IsNullOrWhiteSpace(ManufacturerName))
                {
                    var criteria = String.Format("{0}: {1}", ProductFileReportParametersDataContractRes.Manufacturer, ManufacturerName);
                    criteriaLines.Add(ExcludeManufacturer ? String.Format("{0} ({1})", criteria, ProductFileReportParametersDataContractRes.ExcludeManufacturer) : criteria);
                }

                if (!String.IsNullOrWhiteSpace(IngredientName))
                {
                    criteriaLines.Add(String.Format("{0}: {1}", ProductFileReportParametersDataContractRes.Ingredient, IngredientName));
                }

                if (!String.IsNullOrWhiteSpace(ClassificationName))
                {
                    criteriaLines.Add(String.Format("{0}: {1}", ProductFileReportParametersDataContractRes.Classification, ClassificationName));
                }

                if (LegalStatuses != null && LegalStatuses.Any())
                {
                    criteriaLines.Add(SsrsReportParametersDataContractExtensions.BuildLegalStatusesFilter(LegalStatuses));    
                }

                if (OnlyProductsNeedAcquisitionCost)
                {
                    criteriaLines.Add(ProductFileReportParametersDataContractRes.OnlyProductsNeedAcquisitionCost);                    
                }

                if (OnlyProductWithDrugFormulary)
                {
                    criteriaLines.Add(ProductFileReportParametersDataContractRes.OnlyProductWithDrugFormulary);
                }
                
                if (OnlyProductsInInventory)
                {
                    criteriaLines.Add(ProductFileReportParametersDataContractRes.OnlyProductsInInventory);
                }

                if (!OnlyActiveProducts)
                {
                    criteriaLines.Add(ProductFileReportParametersDataContractRes.InactiveProductsIncluded);
                }

                if (FeeCodes != null && FeeCodes.Any())
                {
                    // Fee codes are joined with "/", so ["A","B"] becomes "<FeeCodes>: A/B".
                    var criteria = String.Join("/", FeeCodes);
                    criteriaLines.Add(String.Format("{0}: {1}", ProductFileReportParametersDataContractRes.FeeCodes, criteria));
                }

                if (Markup.HasValue)
                {
                    // "F2" forces two decimals and uses the current culture's decimal separator.
                    // For example, 12.5 with a comparison other than Inferior becomes ">12.50%".
                    criteriaLines.Add(String.Format("{0}: {1}", ProductFileReportParametersDataContractRes.Markup, (MarkupComparison == ProductFileMarkupCondition.Inferior ? "<" : ">") + Markup.Value.ToString("F2") + "%"));
                }

                if (OnlyProductsWithPersonnalPrice)
                {
                    criteriaLines.Add(ProductFileReportParametersDataContractRes.OnlyProductsWithPersonnalPrice);
                }

                if (OnlyProductsWithPersonalizedExternalSourcePrice != null)
                {
                    // The selected price type's localized text is placed in parentheses after the
                    // filter label.
                    criteriaLines.Add(ProductFileReportParametersDataContractRes.OnlyProductsWithPersonalizedExternalSourcePrice + " (" + EnumHelper<PriceType>.GetLocalizedText(OnlyProductsWithPersonalizedExternalSourcePrice.Value, null) + ")");
                }

                return string.Join("; ", criteriaLines);
            }
        }

        public string OrderedByLabel
        {
            // Localized heading plus the localized enum text, joined by ": ". CriteriaLine1
            // returns exactly this string.
            get { return ProductFileReportParametersDataContractRes.OrderBy + ": " + EnumHelper<ProductFileOrderBy>.GetLocalizedText(OrderBy, null); }
        }

    }
}
