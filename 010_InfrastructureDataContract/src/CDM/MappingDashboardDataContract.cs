using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Holds the set of mapping type dashboard items.
    /// </summary>
    public class MappingDashboardDataContract
    {
        /// <summary>
        /// Gets or sets the mapping dashboard item.
        /// </summary>
        /// <value>
        /// The mapping dashboard item.
        /// </value>
        [DataMember(IsRequired = true)]
        public List<MappingDashboardItemDataContract> MappingDashboardItem { get; set; }
    }
}
