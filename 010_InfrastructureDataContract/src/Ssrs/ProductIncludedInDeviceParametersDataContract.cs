/*
 * Holds the sort order and filter ids for the products-included-in-device report and builds its
 * four SSRS parameters. The record count and the two filter labels have no DataMember, so they are
 * not serialized and the caller fills them in before GetParametersReports or Criteria runs.
 * OrderedByLabel maps the sort order to localized text, and that text is used both as the
 * SortingType parameter and in Criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Enum;
using Infrastructure.DataContract.Resources.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class ProductIncludedInDeviceParametersDataContract : SsrsReportParametersDataContract
    {
        private const string RecordCountName = "RecordCount";
        private const string FirstCriteriaFilterLabelName = "FirstCriteriaFilterLabel";
        private const string SecondCriteriaFilterLabelName = "SecondCriteriaFilterLabel";
        private const string SortingTypeParameterName = "SortingType";

        [DataMember]
        public ProductIncludedInDeviceSortOrder SortOrder { get; set; }

        [DataMember]
        public Guid[] DispenserUniqueIds { get; set; }

        [DataMember]
        public Guid[] ManufacturerUniqueIds { get; set; }

        /// <summary>
        /// SortingType receives the localized label rather than the enum name. The second filter
        /// label goes through the inherited Take helper with 300.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            return new List<ParameterValue>
            {
                new ParameterValue { Name = RecordCountName, Value = RecordCount.ToString() },
                new ParameterValue { Name = FirstCriteriaFilterLabelName, Value = FirstCriteriaFilterLabel },
                new ParameterValue { Name = SecondCriteriaFilterLabelName, Value = Take(SecondCriteriaFilterLabel, 300) },
                new ParameterValue { Name = SortingTypeParameterName, Value = OrderedByLabel },
            }.ToArray();
        }

        public override string Criteria
        {
            // Uses a literal "\n" between lines. The first line adds the "order by" heading, while
            // the SortingType parameter gets the label alone.
            get { return GlobalSsrsReportParametersDataContractRes.OrderBy + ": " + OrderedByLabel + "\n" + FirstCriteriaFilterLabel + "\n" + SecondCriteriaFilterLabel; }
        }

        public int RecordCount { get; set; }
        public string FirstCriteriaFilterLabel { get; set; }
        public string SecondCriteriaFilterLabel { get; set; }

        public string OrderedByLabel
        {
            get
            {
                // Only Manufacturer, ProductName and Supplier have their own case. Every other
                // value, including any member added to the enum later, falls to the Din label.
                switch (SortOrder)
                {
                    case ProductIncludedInDeviceSortOrder.Manufacturer:
                        return ProductIncludedInDeviceSortOrderRes.Manufacturer;
                    case ProductIncludedInDeviceSortOrder.ProductName:
                        return ProductIncludedInDeviceSortOrderRes.ProductName;
                    case ProductIncludedInDeviceSortOrder.Supplier:
                        return ProductIncludedInDeviceSortOrderRes.Supplier;
                    default:
                        return ProductIncludedInDeviceSortOrderRes.Din;
                }
            }
        }
    }
}
