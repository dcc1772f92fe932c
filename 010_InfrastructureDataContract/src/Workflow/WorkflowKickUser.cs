/*
 * Names the single user, by unique id, that the message targets.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow
{
    [DataContract]
    public class WorkflowKickUser
    {
        [DataMember]
        public Guid UserUniqueId { get; set; }
    }
}
