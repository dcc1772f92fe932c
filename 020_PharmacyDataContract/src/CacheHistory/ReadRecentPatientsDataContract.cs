/*
 * Serializable request with an optional patient id, an optional user id and an optional record
 * count, each nullable so it can be left unset.
 */
namespace Pharmacy.DataContract.CacheHistory
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadRecentPatientsDataContract
    {
        [DataMember]
        public long? PatientId { get; set; }
        [DataMember]
        public Guid? UserUniqueId { get; set; }
        [DataMember]
        public Int16? NumberOfRecordsToReturn { get; set; }
    }
}
