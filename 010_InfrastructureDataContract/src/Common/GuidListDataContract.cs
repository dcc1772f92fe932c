/*
 * Serializable wrapper around a list of Guids; Guids has no initializer, so it stays null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Common
{
    [DataContractAttribute]
    public class GuidListDataContract
    {
        [DataMember]
        public List<Guid> Guids { get; set; }
    }
}
