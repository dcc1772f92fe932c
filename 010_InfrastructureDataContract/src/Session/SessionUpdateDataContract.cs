/*
 * Describes a session update: context, workstation and user ids, login, workstation name and
 * state. The context id is a Guid here, whereas SessionStateDataContract carries it as a string.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Session
{
    [DataContract]
    public class SessionUpdateDataContract
    {
        [DataMember]
        public Guid ContextId { get; set; }
        [DataMember]
        public Guid Workstationid { get; set; }

        [DataMember]
        public Guid UserUid { get; set; }
        [DataMember]
        public string UserLogin { get; set; }
        [DataMember]
        public string WorkstationName { get; set; }
        [DataMember]
        public SessionState State { get; set; }

    }
}
