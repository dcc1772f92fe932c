/*
 * Serializable pair of a supplier Guid and a third-party Guid. Both default to Guid.Empty when
 * unset.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadThirdPartySupplierDataContract
    {
        [DataMember]
        public Guid SupplierUniqueId { get; set; }
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }
    }
}
