using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Lecture des informations de couvertures des formats depuis une liste de UniqueId de Pack.
    /// </summary>
    [DataContract]
    public class ReadProductPacksCoveragesDataContract
    {
        /// <summary>
        /// Ids des formats sur lesquels rechercher les couvertures.
        /// </summary>
        [DataMember]
        public List<Guid> PackUniqueIds { get; set; }

        /// <summary>
        /// Date period ŗ vťrifier la couverture
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }
    }
}
