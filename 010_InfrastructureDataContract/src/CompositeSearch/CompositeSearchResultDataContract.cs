/*
 * Carries one page of a generic search result: the TSearchResultDetail items, a count, the page
 * size and number, and any errors as DataContractBase objects.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
namespace Infrastructure.DataContract.CompositeSearch
{
    [DataContract]
    public class CompositeSearchResultDataContract<TSearchResultDetail> : DataContractBase
    {
        #region Members

        /// <summary>
        /// Has no range rule, and nothing in this class ties it to Results.Count.
        /// </summary>
        [DataMember]
        public int ResultCount { get; set; }

        /// <summary>
        /// The Enterprise Library RangeValidator accepts 1 to Int32.MaxValue inclusive. Zero, the
        /// int default, therefore fails when that validator runs. PageNumber has the same rule, so
        /// pages count from 1.
        /// </summary>
        [DataMember]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(1, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive,
                                                                                   System.Int32.MaxValue,
                                                                                   Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)]
        public int PageSize { get; set; }

        [DataMember]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(1, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive,
                                                                                   System.Int32.MaxValue,
                                                                                   Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)]
        public int PageNumber { get; set; }

        [DataMember]
        public List<TSearchResultDetail> Results { get; set; }

        [DataMember]
        public DataContractBase[] Exceptions { get; set; }

        #endregion
    }
}
