using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Used to read Codesets
    /// </summary>
    [DataContract]
    public class ReadCodesetFromReferencesDataContract : ReadCodesetFromReferenceDataContract
    {
        /// <summary>
        /// UniqueIds
        /// </summary>
        [DataMember]
        public List<Guid> ReferenceUniqueIds { get; set; }
    }
}
