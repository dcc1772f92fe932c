using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// PharmacyInventoryTransactionDataContract Class
    /// </summary>
    [DataContract]
    public class PharmacyInventoryTransactionDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the PackUniqueId.
        /// </summary>
        /// <value>
        /// The pack unique identifier.
        /// </value>
        [DataMember]
        public Guid PackUniqueId { get; set; }
    
        /// <summary>
        /// Gets or sets the associated status.
        /// </summary>
        /// <value>
        /// The Status.
        /// </value>
        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the InventoryTransactionTypeUniqueId.
        /// </summary>
        /// <value>
        /// The InventoryTransactionTypeUniqueId.
        /// </value>
        [DataMember]
        public Guid InventoryTransactionTypeUniqueId { get; set; }
    }
}
