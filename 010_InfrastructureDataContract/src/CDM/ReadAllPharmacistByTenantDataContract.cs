/*
 * Serializable pair of an optional tenant Guid and an optional short Id; either can be left null.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadAllPharmacistByTenantDataContract
    {
        [DataMember]
        public Guid? TenantUniqueId { get;set; }
        [DataMember]
        public short? Id { get; set; }
    }
}
