/*
 * Request for reading markup, keyed only by a pack unique id, which is Guid.Empty when unset.
 */
namespace Infrastructure.DataContract.CDM
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadMarkupDataContract
    {
        [DataMember]
        public Guid PackUniqueId { get; set; }
    }
}
