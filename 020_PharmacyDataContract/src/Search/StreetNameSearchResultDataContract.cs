using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Search
{
    /// <summary>
    /// StreetName search result
    /// </summary>
    public class StreetNameSearchResultDataContract : Infrastructure.DataContract.DataContractBase
    {
        /// <summary>
        /// Street name
        /// </summary>
        [DataMember]
        public string StreetName { get; set; }
    }
}
