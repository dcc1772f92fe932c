using Infrastructure.DataContract.Attributes;
using AddressTypeRes = Infrastructure.DataContract.Resources.Address.Enum.AddressType;

namespace Infrastructure.DataContract.Address
{
    /// <summary>
    /// Address Type
    /// </summary>
    [EnumResource(typeof(AddressTypeRes))]
    public enum AddressType
    {
        /// <summary>
        /// Home address
        /// </summary>
        Home,

        /// <summary>
        /// Delivery address
        /// </summary>
        Delivery,
        
        /// <summary>
        /// Other address
        /// </summary>
        Other,

        /// <summary>
        /// Billing address
        /// </summary>
        Billing,
        Station = 4,
        Unspecified = 5
    }
}
