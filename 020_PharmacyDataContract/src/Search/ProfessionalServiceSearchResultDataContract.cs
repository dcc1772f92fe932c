using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Search
{
    /// <summary>
    /// ProfessionalService search result
    /// </summary>
    public class ProfessionalServiceSearchResultDataContract : Infrastructure.DataContract.DataContractBase
    {
        /// <summary>
        /// Service Number
        /// </summary>
        public Int64 ServiceNumber { get; set; }

        /// <summary>
        /// Title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// See more button
        /// </summary>
        public bool IsSeeMore { get; set; }

        /// <summary>
        /// Next page button
        /// </summary>
        public bool IsNextPage { get; set; }

        /// <summary>
        /// Service Date
        /// </summary>
        public DateTime ServiceDate { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public Common.RecordStatus Status { get; set; }
    }
}
