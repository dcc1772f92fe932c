using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Row of a product search list: the product found plus the display and paging flags of the row.
    /// </summary>
    [DataContract]
    public class SearchProductResultItemDataContract : DataContractBase
    {
        #region Properties

        /// <summary>
        /// The product pack found by the search.
        /// </summary>
        [DataMember]
        public SearchProductResultDataContract SearchProductResult { get; set; }

        /// <summary>
        /// Generic row number of the product, the key the list groups its rows by.
        /// </summary>
        public int ItemGenericRowNo
        {
            get { return SearchProductResult == null ? 0 : SearchProductResult.GenericRowNo; }
        }

        /// <summary>
        /// Name, strength and form of the product, the text the pack lists are sorted by.
        /// </summary>
        public string CompleteDescription
        {
            get
            {
                return SearchProductResult == null
                    ? string.Empty
                    : string.Join(" ", new[] { SearchProductResult.ProductName, SearchProductResult.ProductStrength, SearchProductResult.FormName }.Where(t => !string.IsNullOrEmpty(t)));
            }
        }

        /// <summary>
        /// These properties have no DataMember, so they are never sent by WCF.
        /// </summary>
        public int ItemNumber { get; set; }

        public bool IsOrderingActive { get; set; }

        public bool IsVisible { get; set; }

        public bool IsSeeMore { get; set; }

        public bool IsNextPage { get; set; }

        public bool HasInventoryDevice { get; set; }

        public SearchProductItemCoverageInfo CoverageInfo { get; set; }

        /// <summary>
        /// True for a row of a product found, false for the see-more and next-page rows.
        /// </summary>
        public bool ItemIsSearchResult
        {
            get { return SearchProductResult != null && !IsSeeMore && !IsNextPage; }
        }

        #endregion
    }
}
