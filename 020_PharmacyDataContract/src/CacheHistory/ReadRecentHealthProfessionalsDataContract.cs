/*
 * Serializable request holding an optional health professional unique id and an optional user
 * unique id; either may be null.
 */
namespace Pharmacy.DataContract.CacheHistory
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadRecentHealthProfessionalsDataContract
    {
        [DataMember]
        public Guid? HealthProfessionalUniqueId { get; set; }
        [DataMember]
        public Guid? UserUniqueId { get; set; }
    }
}
