/*
 * Describes one paged keyword search, with the validation rules its inputs must meet before they
 * are used.
 */
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Search
{
    [DataContract]
    public class SearchCriteriaDataContract : DataContractBase, Interface.ISearchCriteriaDataContract
    {
        [DataMember]
        [NotNullValidator]
        public string Keywords { get; set; }

        /// <summary>
        /// Enterprise Library range check, 1 to int.MaxValue inclusive, so a page size of 0 or
        /// below fails validation.
        /// </summary>
        [DataMember]
        [RangeValidator(1, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        public int PageSize { get; set; }

        /// <summary>
        /// Page numbers start at 1, so the first page is 1 and 0 fails the same range check.
        /// </summary>
        [RangeValidator(1, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        [DataMember]
        public int PageNumber { get; set; }

        [DataMember]
        public DataContractBase[] Exceptions { get; set; }

        [DataMember]
        public bool SeparateWeightFromSearchProviders { get; set; }

        /// <summary>
        /// Allows to realize a serial search (instead of parallel), for test and perf comparison sake
        /// </summary>
        public bool SerialSearchTest { get; set; }
    }
}
