using System.Collections.Generic;

namespace Infrastructure.DataContract.Address
{
    /// <summary>
    /// Extension methods on <see cref="AddressType"/>
    /// </summary>
    public static class AddressTypeExtensions
    {
        /// <summary>
        /// List of addresses in a non-arbitrary order
        /// </summary>
        public static readonly List<AddressType> OrderedList = new List<AddressType>
        {
            AddressType.Home,
            AddressType.Delivery,
            AddressType.Billing,
            AddressType.Other
        };
    }
}
