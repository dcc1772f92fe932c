using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs {
    /// <summary>
    ///     Data contract used to encapsulate the parameters of the Inventory Report.
    /// </summary>
    [DataContract]
    public class InventoryReportParametersDataContract : SsrsReportParametersDataContract {
        /// <summary>
        ///     Name for CriteriaLine2 parameter.
        ///     Used to define the name of the parameter when populating <term>ParameterValue</term>.
        /// </summary>
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        /// <summary>
        ///     Name for CriteriaLine1 parameter.
        ///     Used to define the name of the parameter when populating <term>ParameterValue</term>.
        /// </summary>
        private const string CriteriaLine1ParameterName = "CriteriaLine1";

        /// <summary>
        ///     Creates an instance of <see cref="InventoryReportParametersDataContract" />.
        /// </summary>
        public InventoryReportParametersDataContract() { LegalStatuses = new LegalStatusDataContract[0]; }

        /// <summary>
        ///     Gets the array of parameters to send to the report server.
        ///     This method needs to be override in data contract to implement for each report.
        ///     Must match parameter name on Report itself.
        /// </summary>
        /// <returns>A collection object representing parameters ready to use.</returns>
        public override ParameterValue[] GetParametersReports() {
            // CriteriaLine2 is cut to 300 characters before it is sent, while Criteria keeps the
            // full text. CriteriaLine1 carries only the sort order.
            return new[] {
                new ParameterValue { Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300) },
                new ParameterValue { Name = CriteriaLine1ParameterName, Value = OrderedByLabel }
            };
        }

        /// <summary>
        ///     Gets or sets the products uniqueids.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "Products")]
        public Guid[] ProductsUniqueIds { get; set; }

        /// <summary>
        ///     Gets or sets the selected minimum maximum calculation types.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryReportParametersDataContractRes),
            Name = "MinMaxCalculationTypes")]
        public MinMaxCalculationType[] MinMaxCalculationTypes { get; set; }

        /// <summary>
        ///     Gets or sets the concatenated string of all products.
        /// </summary>
        [DataMember]
        public string ProductsDescription { get; set; }

        /// <summary>
        ///     Gets or sets the ahfs classes list.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "AhfsClasses")]
        public string[] AhfsClassesValues { get; set; }

        /// <summary>
        ///     Gets or sets the ahfs classes information.
        /// </summary>
        [DataMember]
        public string AhfsClassesInformation { get; set; }

        /// <summary>
        ///     Gets or sets the manufacturer unique id.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryReportParametersDataContractRes),
            Name = "Manufacturer")]
        public Guid ManufacturerUniqueId { get; set; }

        /// <summary>
        ///     Gets or sets the manufacturer name.
        /// </summary>
        [DataMember]
        public string ManufacturerName { get; set; }

        /// <summary>
        ///     Gets or sets the supplier unique id.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryReportParametersDataContractRes),
            Name = "Supplier")]
        public Guid SupplierUniqueId { get; set; }

        /// <summary>
        ///     Gets or sets the supplier name.
        /// </summary>
        [DataMember]
        public string SupplierName { get; set; }

        /// <summary>
        ///     Gets or sets the LegalStatusCode enumeration array.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "LegalStatuses")]
        public LegalStatusDataContract[] LegalStatuses { get; set; }

        /// <summary>
        ///     Gets or sets the include negative on hand.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryReportParametersDataContractRes),
            Name = "IncludeNegativeOnHand")]
        public bool IncludeNegativeOnHand { get; set; }

        /// <summary>
        ///     Gets or sets the include zero on hand.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryReportParametersDataContractRes),
            Name = "IncludeZeroOnHand")]
        public bool IncludeZeroOnHand { get; set; }

        /// <summary>
        ///     Gets or sets the include positive on hand.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryReportParametersDataContractRes),
            Name = "IncludePositiveOnHand")]
        public bool IncludePositiveOnHand { get; set; }

        /// <summary>
        ///     Gets or sets the include null on hand.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryReportParametersDataContractRes),
            Name = "IncludeNullOnHand")]
        public bool IncludeNullOnHand { get; set; }

        /// <summary>
        ///     Gets or sets the Price type.
        /// </summary>
        [DataMember]
        public PriceType PriceType { get; set; }


        /// <summary>
        ///     Gets or sets the if active products would be included.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(InventoryReportParametersDataContractRes),
            Name = "IncludeActive")]
        public bool IncludeActive { get; set; }

        /// <summary>
        ///     Gets or sets the InventoryReport Order By
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            Name = "OrderBy")]
        public InventoryReportOrderBy OrderBy { get; set; }

        /// <summary>
        ///     Gets the criteria on the report formatted only for reading by user.
        /// </summary>
        public override string Criteria { get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; } }

        /// <summary>
        ///     Gets the Criteria Line 1. Genrally Order By condition
        /// </summary>
        public string CriteriaLine1 { get { return OrderedByLabel; } }

        /// <summary>
        ///     Gets the Criteria Line 2. all other conditions and parameters
        /// </summary>
        public string CriteriaLine2 {
            // Builds the readable filter summary from the selected criteria. Each active filter
            // adds one entry, and the entries are joined by "; ".
            get {
                var buffer = new List<string>();
                // The description comes from ProductsDescription, not from the ids. The ids only
                // decide whether the entry appears, so the two must be kept in step by the caller.
                if (ProductsUniqueIds != null && ProductsUniqueIds.Any())
                    buffer.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Products,
                        ProductsDescription));
                // AhfsClassesInformation is shown in place of the raw class values, which only
                // control whether the entry is written.
                if (AhfsClassesValues != null && AhfsClassesValues.Any())
                    buffer.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.AhfsClasses,
                        AhfsClassesInformation));
                // Guid.Empty means no manufacturer was chosen, so the entry is skipped.
                // ManufacturerName is used only when an id is set.
                if (ManufacturerUniqueId != Guid.Empty)
                    buffer.Add(string.Format("{0}: {1}", InventoryReportParametersDataContractRes.Manufacturer
                        , ManufacturerName));
                // Guid.Empty means no supplier filter. The same rule applies as for the
                // manufacturer.
                if (SupplierUniqueId != Guid.Empty)
                    buffer.Add(string.Format("{0}: {1}", InventoryReportParametersDataContractRes.Supplier
                        , SupplierName));
                // The constructor starts this as an empty array, but a deserialized or assigned
                // value can still be null, so the null check stays.
                if (LegalStatuses != null && LegalStatuses.Any())
                    buffer.Add(LegalStatuses.BuildLegalStatusesFilter());
                // When every defined calculation type is selected, no entry is added, so the
                // summary omits this filter. A partial selection lists the localized names joined
                // by ", ". Null or empty still adds the label with an empty value. Length is
                // compared, not contents, so duplicate entries that reach the enum count are
                // treated as all selected.
                if (MinMaxCalculationTypes != null && MinMaxCalculationTypes.Any() &&
                    MinMaxCalculationTypes.Length != System.Enum.GetValues(typeof(MinMaxCalculationType)).Length)
                    buffer.Add(string.Format("{0}: {1}", InventoryReportParametersDataContractRes.MinMaxCalculationTypes,
                        MinMaxCalculationTypes.Select(i => EnumHelper<MinMaxCalculationType>.GetLocalizedText(i))
                            .ToList()
                            .Aggregate((current, next) => current + ", " + next)));
                else if(MinMaxCalculationTypes == null || !MinMaxCalculationTypes.Any())
                    buffer.Add(string.Format("{0}: {1}",
                        InventoryReportParametersDataContractRes.MinMaxCalculationTypes, string.Empty));

                // Only the inactive case is written. When active items are included, nothing is
                // added.
                if (!IncludeActive)
                    buffer.Add(InventoryReportParametersDataContractRes.IncludeInactive);


                // When all four on-hand flags are set, a single "all" entry replaces the itemized
                // list.
                if (IncludeNegativeOnHand && IncludeZeroOnHand && IncludePositiveOnHand && IncludeNullOnHand)
                    buffer.Add(InventoryReportParametersDataContractRes.IncludeOnHandQuantities +
                               GlobalSsrsReportParametersDataContractRes.All);
                else {
                    // The order is fixed as positive, zero, negative, null, independent of the
                    // order the flags are declared. When no flag is set, the label is still added
                    // with nothing after it.
                    var quantityList = new List<string>();
                    if (IncludePositiveOnHand)
                        quantityList.Add(InventoryReportParametersDataContractRes.IncludePositiveOnHand);
                    if (IncludeZeroOnHand)
                        quantityList.Add(InventoryReportParametersDataContractRes.IncludeZeroOnHand);
                    if (IncludeNegativeOnHand)
                        quantityList.Add(InventoryReportParametersDataContractRes.IncludeNegativeOnHand);
                    if (IncludeNullOnHand)
                        quantityList.Add(InventoryReportParametersDataContractRes.IncludeNullOnHand);

                    buffer.Add(InventoryReportParametersDataContractRes.IncludeOnHandQuantities +
                               string.Join(", ", quantityList));
                }

                // An empty buffer cannot happen here, because the on-hand entry is always added.
                return string.Join("; ", buffer);
            }
        }

        /// <summary>
        ///     Gets the OrderBy: LocalizedString
        /// </summary>
        public string OrderedByLabel {
            // Shared by CriteriaLine1 and the report parameter, so both show the same localized
            // sort label.
            get {
                return string.Format("{0}: {1}"
                    , GlobalSsrsReportParametersDataContractRes.OrderBy
                    , EnumHelper<InventoryReportOrderBy>.GetLocalizedText(OrderBy));
            }
        }

    }
}
