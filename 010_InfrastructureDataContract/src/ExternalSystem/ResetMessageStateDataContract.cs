/*
 * Carries the parameters for resetting message state: an establishment id, an optional workstation
 * id, an ExternalSystemMessages value, and the old and new QueueMessageState. The DataMember
 * attributes mark all five for serialization.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.ExternalSystem.Enum;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class ResetMessageStateDataContract
    {
        [DataMember]
        public Guid EstablishmentUniqueId { get; set; }
        [DataMember]
        public Guid? WorkstationUniqueId { get; set; }
        [DataMember]
        public ExternalSystemMessages ExternalSystemMessages { get; set; }
        [DataMember]
        public QueueMessageState OldQueueMessageState { get; set; }
        [DataMember]
        public QueueMessageState NewQueueMessageState { get; set; }
    }
}
