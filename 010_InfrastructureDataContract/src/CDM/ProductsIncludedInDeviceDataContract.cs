using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This class store informations about products included in a device.
    /// </summary>
    public class ProductsIncludedInDeviceDataContract
    {
        /// <summary>
        /// Identifier PIN(ChemicalName) or DIN(Product)
        /// </summary>
        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Product Name.
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }
        
        /// <summary>
        /// Product Strength.
        /// </summary>
        [DataMember]
        public string ProductStrength { get; set; }

        /// <summary>
        /// Product Form.
        /// </summary>
        [DataMember]
        public string ProductForm { get; set; }

        /// <summary>
        /// Pack Size.
        /// </summary>
        [DataMember]
        public string PackSize { get; set; }

        /// <summary>
        /// Dispenser.
        /// </summary>
        [DataMember]
        public string Dispenser { get; set; }
        
        /// <summary>
        /// Manufacturer.
        /// </summary>
        [DataMember]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Supplier.
        /// </summary>
        [DataMember]
        public string Supplier { get; set; }        
    }
}
