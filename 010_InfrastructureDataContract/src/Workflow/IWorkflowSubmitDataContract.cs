/*
 * Describes data submitted to a workflow instance: the target instance, the request name, the
 * stash version and an untyped payload, each marked DataMember so it is serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    public interface IWorkflowSubmitDataContract
    {
        [DataMember]
        Guid InstanceId { get; set; }

        [DataMember]
        string RequestName { get; set; }

        [DataMember]
        StashVersion Version { get; set; }

        [DataMember]
        object Data { get; set; }
    }
}
