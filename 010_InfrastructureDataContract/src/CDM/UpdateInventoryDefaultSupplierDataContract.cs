using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// UpdateInventoryDefaultSupplierDataContract
    /// </summary>
    [DataContract]
    public class UpdateInventoryDefaultSupplierDataContract
    {
        /// <summary>
        ///  Gets or sets OldSupplierUniqueId.
        /// </summary>
        [DataMember]
        public Guid OldSupplierUniqueId { get; set; }

        /// <summary>
        /// Gets or sets NewSupplierUniqueId.
        /// </summary>
        [DataMember]
        public Guid NewSupplierUniqueId { get; set; }
    }
}
