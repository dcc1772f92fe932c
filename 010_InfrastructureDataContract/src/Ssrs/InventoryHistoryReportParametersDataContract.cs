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
    public class InventoryHistoryReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// These names must match the parameter names declared in the report definition.
        /// </summary>
        private const string CriteriaLine2ParameterName = "CriteriaLine2";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";

        public override ParameterValue[] GetParametersReports()
        {
            return new ParameterValue[]
            {
                new ParameterValue { Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300) },
                new ParameterValue { Name = CriteriaLine1ParameterName, Value = CriteriaLine1 },
            };
        }

        /// <summary>
        /// The validator gets a MaxDayRange of 731 and a resource message for a start date after
        /// the end date, and EndDate carries its own EndDate attribute.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryHistoryReportParametersDataContractRes),Name="StartDate")]
        [Infrastructure.DataContract.Validator.StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// This is not a DataMember, so the serializer skips it. It is set after transfer, and
        /// CriteriaLine2 prints it instead of StartDate.
        /// </summary>
        public DateTime StartDateLocal { get; set; }


        [DataMember]
        [Display(ResourceType = typeof(InventoryHistoryReportParametersDataContractRes), Name="EndDate")]
        [Infrastructure.DataContract.Validator.EndDate]
        public DateTime EndDate { get; set; }

        public DateTime EndDateLocal { get; set; }


        [DataMember]
        [Display(ResourceType = typeof(InventoryHistoryReportParametersDataContractRes), Name="Products")]
        public Guid[] Products { get; set; }

        /// <summary>
        /// This is the display text for the selected Products. CriteriaLine2 adds a Products entry
        /// only when this text is non-empty, whatever the Products array holds.
        /// </summary>
        public string ProductNames { get; set; }


        [DataMember]
        [Display(ResourceType = typeof(InventoryHistoryReportParametersDataContractRes), Name = "Ingredients")]
        public Guid[] Ingredients { get; set; }

        public string IngredientNames { get; set; }


        [DataMember]
        [Display(ResourceType = typeof(InventoryHistoryReportParametersDataContractRes), Name = "Manufacturers")]
        public Guid[] Manufacturers { get; set; }

        public string ManufacturerNames { get; set; }


        [DataMember]
        [Display(ResourceType = typeof(InventoryHistoryReportParametersDataContractRes), Name = "Suppliers")]
        public Guid[] Suppliers { get; set; }

        public string SupplierNames { get; set; }

        /// <summary>
        /// A null or empty array adds no criteria entry. Otherwise the extension builds the text
        /// from the enum values themselves, so no names string is needed.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryHistoryReportParametersDataContractRes),Name="LegalStatuses")]
        public StandardLegalStatus[] LegalStatuses { get; set; }


        /// <summary>
        /// Null means no operation filter. When it is set, its FormatedName is printed under the
        /// InventoryOperation label.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryHistoryReportParametersDataContractRes), Name = "InventoryOperation")]
        public CdmInventoryOperationSupportedDataContract InventoryOperation { get; set; }


        [DataMember]
        [Display(ResourceType = typeof(InventoryHistoryReportParametersDataContractRes), Name = "OrderBy")]
        public InventoryHistoryReportOrderBy OrderBy { get; set; }


        public override string Criteria
        {
            get
            {
                // The two lines are split by the environment newline. Unlike the report parameter,
                // CriteriaLine2 is not passed through Take here.
                return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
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
                List<string> filters = new List<string>();

                // The dates are always the first entry and use SsrsDateFormat with the invariant
                // culture, so the output does not change with thread culture. A local date that
                // was never set prints as DateTime.MinValue.
                filters.Add(string.Format("{0}: {1}; {2}: {3}", InventoryHistoryReportParametersDataContractRes.StartDate, StartDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture), InventoryHistoryReportParametersDataContractRes.EndDate, EndDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)));

                if (InventoryOperation != null)
                {
                    filters.Add(string.Format("{0}: {1}", InventoryHistoryReportParametersDataContractRes.InventoryOperation, InventoryOperation.FormatedName));
                }

                if (!String.IsNullOrEmpty(ProductNames))
                {
                    filters.Add(string.Format("{0}: {1}", InventoryHistoryReportParametersDataContractRes.Products, ProductNames));
                }

                if (!String.IsNullOrEmpty(IngredientNames))
                {
                    filters.Add(string.Format("{0}: {1}", InventoryHistoryReportParametersDataContractRes.Ingredient, IngredientNames));
                }

                if (!String.IsNullOrEmpty(ManufacturerNames))
                {
                    // This is added as the bare names string, with no label in front.
                    filters.Add(ManufacturerNames);
                }

                if (!String.IsNullOrEmpty(SupplierNames))
                {
                    filters.Add(string.Format("{0}: {1}", InventoryHistoryReportParametersDataContractRes.Suppliers, SupplierNames));
                }

                if (LegalStatuses != null && LegalStatuses.Any())
                {
                    filters.Add(SsrsReportParametersDataContractExtensions.BuildLegalStatusesFilter(LegalStatuses));
                }

                // For example, with only the dates and SupplierNames "A, B" set, the result is
                // "<StartDate label>: s; <EndDate label>: e; <Suppliers label>: A, B".
                return string.Join("; ", filters);
            }
        }

        public string OrderedByLabel
        {
            get
            {
                // This is built from OrderBy alone, so CriteriaLine1 always holds the label and
                // colon, even when OrderBy is the enum default.
                return string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.OrderBy, EnumHelper<InventoryHistoryReportOrderBy>.GetLocalizedText(OrderBy, null));
            }
        }
    }
}
