using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents a data contract that holds a Mapping status type and the count with respect to the mapping type.
    /// </summary>
    public class MappingDashboardItemStatusDataContract
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [DataMember(IsRequired = true)]
        public MappingStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        [DataMember(IsRequired = true)]
        public int Count { get; set; }
    }
}
