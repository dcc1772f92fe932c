using System.Runtime.Serialization;
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.TorsaTro
{
    /// <summary>
    /// Delivery address used when a refill asks for delivery. The province is limited to the
    /// Canadian province enum.
    /// </summary>
    public class TorsaTroDeliveryDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>The city.</value>
        [DataMember]
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the province.
        /// </summary>
        /// <value>The province.</value>
        [DataMember]
        public EnumCanadaProvince Province { get; set; }

        /// <summary>
        /// Gets or sets the postal code.
        /// </summary>
        /// <value>The postal code.</value>
        [DataMember]
        public string PostalCode { get; set; }
    }
}
