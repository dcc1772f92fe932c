using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Filters for the open work order query. The nullable members let a caller leave a filter
    /// unset.
    /// </summary>
    [DataContract]
    public class GetOpenWorkOrdersRequestDataContract
    {
        /// <summary>
        /// Gets or sets the user account guids.
        /// </summary>
        /// <value>The user account guids.</value>
        [DataMember]
        public IEnumerable<Guid> UserAccountGuids { get; set; }
        /// <summary>
        /// Gets or sets the patient unique identifier.
        /// </summary>
        /// <value>The patient unique identifier.</value>
        [DataMember]
        public Guid? PatientUniqueId { get; set; }
        /// <summary>
        /// Gets or sets the pre authorized refill unique identifier.
        /// </summary>
        /// <value>The pre authorized refill unique identifier.</value>
        [DataMember]
        public Guid? PreAuthorizedRefillUniqueId { get; set; }
        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        [DataMember]
        public TaskItem.WorkOrderSource? Source { get; set; }
        /// <summary>
        /// Gets or sets the type of the delivery route.
        /// </summary>
        /// <value>The type of the delivery route.</value>
        [DataMember]
        public TaskItem.DeliveryRouteType? DeliveryRouteType { get; set; }
    }
}
