using System;
using System.Runtime.Serialization;

using System.Collections.Generic;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// The data required to read pack(s).
    /// </summary>
    [DataContract]
    public class ReadProductPacksDataContract : BaseReadProductPackDataContract
    {
        /// <summary>
        /// Gets or sets the pack unique identifier to filter.
        /// </summary>
        /// <value>
        /// The pack unique identifier to filter.
        /// </value>
        [DataMember]
        public IEnumerable<Guid> PackUniqueIds { get; set; }
    }
}
