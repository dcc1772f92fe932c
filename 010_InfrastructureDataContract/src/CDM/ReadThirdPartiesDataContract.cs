using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Defines the ReadThirdPartiesDataContract class.  
    /// It contains all thirdparty read criteria.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible"), 
    DataContract]
    public class ReadThirdPartiesDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets UniqueIds of the requested Third Parties.
        /// </summary>
        /// <value>Unique Ids of the requested Third Parties.</value>
        [DataMember]
        public List<Guid> ThirdPartyUniqueIds { get; set; }
    }
}
