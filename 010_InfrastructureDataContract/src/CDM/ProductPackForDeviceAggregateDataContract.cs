using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This data structure regroup informations about a ProductPackForDeviceAggregate that is used to display
    /// information about the product pack supported by a particular device.
    /// </summary>
    [DataContract]
    public class ProductPackForDeviceAggregateDataContract
    {
        /// <summary>
        /// Store informations about the product.
        /// </summary>
        [DataMember]        
        public ProductDataContract Product { get; set; }

        /// <summary>
        /// Store informations about the pack.
        /// </summary>
        [DataMember]        
        public PackDataContract Pack { get; set; }
        
        /// <summary>
        /// Store informations about the device.
        /// </summary>
        [DataMember]
        public DeviceDataContract Device { get; set; }

        /// <summary>
        /// Store informations about the supplier.
        /// </summary>
        [DataMember]        
        public SupplierDataContract Supplier { get; set; }        
    }
}
