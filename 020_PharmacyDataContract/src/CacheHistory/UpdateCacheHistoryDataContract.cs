/*
 * Serializable request naming a patient, a health professional or a user by nullable ids, together
 * with an entity type and a byte-sized item maximum.
 */
namespace Pharmacy.DataContract.CacheHistory
{
    using Infrastructure.DataContract.Enum;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class UpdateCacheHistoryDataContract
    {
        [DataMember]
        public Int64? PatientId { get; set; }
        [DataMember]
        public Guid? HealthProfessionalUniqueId { get; set; }
        [DataMember]
        public Guid? UserUniqueId { get; set; }
        /// <summary>
        /// A byte, so the maximum runs from 0 to 255 and is never null, unlike the ids.
        /// </summary>
        [DataMember]
        public byte NbItemMax { get; set; }
        [DataMember]
        public CacheHistoryEntityType EntityType { get; set; }
    }
}
