/*
 * Coverage query that names either a product or a pack through one Guid. The nested UniqueIdType
 * says which kind it is, and a date and third-party Guids come with it.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadProductCoveragesDataContract
    {
        [DataMember]
        public UniqueIdType ProductOrPackUniqueIdType { get; set; }
        [DataMember]
        public Guid ProductOrPackUniqueId { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public Guid[] ThirdPartiesUniqueId { get; set; }

        /// <summary>
        /// Product is 0, so an unset ProductOrPackUniqueIdType makes the Guid count as a product
        /// id.
        /// </summary>
        public enum UniqueIdType
        {
            Product = 0,
            Pack = 1
        }
    }
}
