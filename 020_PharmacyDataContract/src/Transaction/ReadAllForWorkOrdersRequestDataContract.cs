using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class ReadAllForWorkOrdersRequestDataContract.
    /// </summary>
    [DataContract]
    public class ReadAllForWorkOrdersRequestDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadAllForWorkOrdersRequestDataContract"/> class.
        /// </summary>
        /// <param name="workOrderUniqueIds">The work order unique identifiers.</param>
        public ReadAllForWorkOrdersRequestDataContract(IEnumerable<Guid> workOrderUniqueIds)
        {
            // Stores the reference as given, so the sequence is serialized when the request is
            // sent. A lazy query would be evaluated at that point.
            WorkOrderUniqueIds = workOrderUniqueIds;
        }
        /// <summary>
        /// Gets or sets the work order unique identifiers.
        /// </summary>
        /// <value>The work order unique identifiers.</value>
        [DataMember]
        public IEnumerable<Guid> WorkOrderUniqueIds { get; set; }
    }
}
