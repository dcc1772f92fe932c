using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Address
{
    /// <summary>
    /// Search criteria for street
    /// </summary>
    [DataContract]
    public class SearchStreetCriteriaDataContract
    {
        /// <summary>
        /// Street name
        /// </summary>
        [DataMember]
        public string StreetName { get; set; }
        
        /// <summary>
        /// Address type
        /// </summary>
        [DataMember]
        public AddressType? AddressType { get; set; }
    }
}
