using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Resources.Common;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents criteria and paging options for searching an inventory's pack size catalog.
    /// </summary>
    public class PackSizeSearchCriteriaDataContract : DataContractBase
    {
        #region Datamembers

        /// <summary>
        /// Gets or sets a flag indicating whether to include packsizes without a UPC or not.
        /// </summary>
        [DataMember]
        public bool IncludePackSizesWithoutUpc { get; set; }

        /// <summary>
        /// Null leaves the modification-date filter off; a value limits results to pack sizes
        /// changed at or after it.
        /// </summary>
        [DataMember]
        public DateTime? MinModificationDate { get; set; }

        /// <summary>
        /// Nullable like MinModificationDate, so null means no time window is applied.
        /// </summary>
        [DataMember]
        public TimeSpan? TimeSpan { get; set; }

        /// <summary>
        /// Gets or sets the keywords used to filter the results.
        /// </summary>
        [DataMember]
        [NotNullValidator]
        public string Keywords { get; set; }

        /// <summary>
        /// Gets or sets the size of the page (i.e. the number of item to retreive).
        /// </summary>
        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public int Size { get; set; }
        /// <summary>
        /// Gets or sets the offset (i.e. the number of items that have already been retreived).
        /// </summary>
        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive)]
        public int Offset { get; set; }
        #endregion
    }

    /// <summary>
    /// The only type in this file with [DataContract], so only members marked [DataMember] are
    /// serialized; the criteria class has no such attribute.
    /// </summary>
    [DataContract]	
    public class PackSizeSearchResultsDataContract : DataContractBase
    {
        #region Datamembers

        /// <summary>
        /// Gets the details of the product associated with the search result.
        /// </summary>
        [DataMember]
        public ProductDataContract Product { get; set; }

        /// <summary>
        /// Gets the details of the pack associated with the search result.
        /// </summary>
        [DataMember]
        public PackDataContract Pack { get; set; }

        /// <summary>
        /// Gets the details of the pack size associated with the search result.
        /// </summary>
        [DataMember]
        public PackSizeDataContract PackSize { get; set; }

        /// <summary>
        /// Gets the details of the rx pack size associated with the search result.
        /// </summary>
        [DataMember]
        public PackSizeDataContract RxPackSize { get; set; }

        /// <summary>
        /// Gets the product configuration associated with this search result.
        /// </summary>
        [DataMember]
        public ProductConfigurationDataContract ProductConfiguration { get; set; }
        
        /// <summary>
        /// Gets the pack configuration associated with this search result.
        /// </summary>
        [DataMember]
        public PackConfigurationDataContract PackConfiguration { get; set; }

        /// <summary>
        /// Gets the inventory information for the pack size being returned.
        /// </summary>
        [DataMember]
        public InventoryDataContract Inventory { get; set; }

        /// <summary>
        /// Gets the supplier information associated with the pack size being returned.
        /// </summary>
        [DataMember]
        public SupplierDataContract Supplier { get; set; }

        /// <summary>
        /// Gets the products categories associated with the result.
        /// </summary>
        [DataMember]
        public IEnumerable<ProductCategoryDataContract> Category { get; set; }

        /// <summary>
        /// Gets the pack third-party coverages associated with the result.
        /// </summary>
        [DataMember]
        public IEnumerable<PackThirdPartyCoverageDataContract> PackThirdPartyCoverages { get; set; }

        /// <summary>
        /// Gets the product third-party coverages associated with the result.
        /// </summary>
        [DataMember]
        public IEnumerable<ProductThirdPartyCoverageDataContract> ProductThirdPartyCoverages { get; set; }
        
        /// <summary>
        /// Gets the product classifications associated with the result.
        /// </summary>
        [DataMember]
        public IEnumerable<ClassificationDataContract> ProductClassifications { get; set; }

        /// <summary>
        /// Gets the product warnings associated with the result.
        /// </summary>
        [DataMember]
        public IEnumerable<ProductWarningCodeDataContract> ProductWarningCodes { get; set; }

        /// <summary>
        /// Gets the product's group, if the product is part of a product group.
        /// </summary>
        [DataMember]
        public ProductsGroupDataContract ProductsGroup { get; set; }

        /// <summary>
        /// Gets the on-hand quantity of the product's group, if the product is part of a product group.
        /// </summary>
        [DataMember]
        public decimal? ProductsGroupOnHandQuantity { get; set; }

        #endregion
    }
}
