using System.Runtime.Serialization;
using Infrastructure.DataContract.Search;
using System.Diagnostics.CodeAnalysis;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Defines the ProvinceSearchResultDataContract class.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public class ProvinceSearchResultDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The Name.</value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Abbreviation.
        /// </summary>
        /// <value>The Abbreviation.</value>
        [DataMember]
        public string Abbreviation { get; set; }
    }
}
