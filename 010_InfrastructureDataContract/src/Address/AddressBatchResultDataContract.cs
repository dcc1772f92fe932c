using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Address
{
    /// <summary>
    /// Data Contract for the batch address result
    /// </summary>
    [DataContract]
    public class AddressBatchResultDataContract : DataContractBase
    {
        /// <summary>
        /// An address type
        /// </summary>
        [DataMember]
        public AddressType AddressType { get; set; }
    }
}
