/*
 * Serializable filter for dequeuing external-system messages. It names the establishment, the
 * workstation and the message kinds, plus an optional count, an optional age cutoff in minutes and
 * an optional new state.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.ExternalSystem.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class DequeueMessageFilterDataContract : DataContractBase
    {

        [DataMember]
        public Guid EstablishmentUniqueId { get; set; }

        [DataMember]
        public Guid WorkstationUniqueId { get; set; }

        [DataMember]
        public IEnumerable<ExternalSystemMessages> ExternalSystemMessages { get; set; }

        /// <summary>
        /// The three nullable members can each be left unset, which stays distinct from zero or any
        /// real state.
        /// </summary>
        [DataMember]
        public int? DequeueCount { get; set; }

        [DataMember]
        public int? DeleteMessageOlderThanXMinutes { get; set; }

        [DataMember]
        public QueueMessageState? NewUpdateState { get; set; }
    }

}
