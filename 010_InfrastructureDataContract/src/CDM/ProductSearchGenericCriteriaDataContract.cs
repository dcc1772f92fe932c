using Infrastructure.DataContract.Search;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Product Generic Search Criteria Data Contract
    /// </summary>
    [DataContract]
    public class ProductSearchGenericCriteriaDataContract : SearchCriteriaDataContract
    {
        /// <summary>
        /// Gets or sets the unique identifier of the product.
        /// </summary>
        /// <value>
        /// The product unique identifier.
        /// </value>
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the date on which the product is taken into account at the search.
        /// </summary>
        /// <value>Only product valid at this date.</value>
        [DataMember]
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether inactive products are included
        /// </summary>
        [DataMember]
        public bool IncludeInactive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to consider the global priority of the manufacturer
        /// </summary>
        [DataMember]
        public bool UseGlobalPriorityManufacturer { get; set; }
    }
}
