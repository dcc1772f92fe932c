using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Version DataContract
    /// </summary>
    [DataContract]
    public class VersionDataContract
    {
        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        [DataMember]
        public long Version { get; set; }
    }
}
