/*
 * Abstract serializable base adding a serializable user context and a task-progression id to
 * DataContractBase.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Common
{
    [DataContract]
    public abstract class PharmacyServiceDataContract : DataContractBase
    {
        [DataMember]
        public SerializableSimpleUserContext SerializableSimpleUserContext { get; set; }

        [DataMember]
        public Guid TaskProgressionUniqueId { get; set; }
    }
}
