/*
 * Carries a request to build pharmacy transactions for an executing task, adding a
 * task-progression identifier and a serializable user context to the inherited request fields.
 */
using Infrastructure.DataContract.Data;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class ExecuteBuildPharmacyTransactionsDataContract : BuildPharmacyTransactionsDataContract
    {
        [DataMember]
        public Guid TaskProgressionUniqueId { get; set; }

        [DataMember]
        public SerializableSimpleUserContext SerializableSimpleUserContext { get; set; }
    }
}
