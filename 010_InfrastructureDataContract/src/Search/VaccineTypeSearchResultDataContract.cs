using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Search
{
    /// <summary>
    /// Pairs a vaccine type name with its category.
    /// </summary>
    [DataContract]
    public class VaccineTypeSearchResultDataContract
    {
        /// <summary>
        /// Nom du type de vaccin
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Type de vaccin : officiel, générique, triple
        /// </summary>
        [DataMember]
        public VaccineType Type { get; set; }

    }
}
