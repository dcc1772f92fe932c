using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Search
{
    /// <summary>
    /// RX Number search result
    /// </summary>
    public class RxNumberSearchResultDataContract : Infrastructure.DataContract.DataContractBase
    {
        /// <summary>
        /// Prescription Identifier
        /// </summary>
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// Rx Number
        /// </summary>
        public Int64 RxNumber { get; set; }

        /// <summary>
        /// Product Name
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Strength
        /// </summary>
        public string Strength { get; set; }

         /// <summary>
        /// Form
        /// </summary>
        public string Form { get; set; }

        /// <summary>
        /// See more button
        /// </summary>
        public bool IsSeeMore { get; set; }

        /// <summary>
        /// Next page button
        /// </summary>
        public bool IsNextPage { get; set; }

        /// <summary>
        /// Written Date
        /// </summary>
        public DateTime WrittenDate { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public Common.RecordStatus Status { get; set; }
    }
}
