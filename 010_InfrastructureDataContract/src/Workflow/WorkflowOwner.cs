using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// A user who owns or observes a workflow. Two owners are the same when their UniqueId is.
    /// </summary>
    [DataContract]
    public class WorkflowOwner : ICloneable
    {
        [DataMember]
        public Guid UniqueId { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Username { get; set; }

        /// <summary>
        /// Whether the owner keeps the workflows that were owned before.
        /// </summary>
        [DataMember]
        public bool KeepOwnership { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as WorkflowOwner;
            return other != null && other.UniqueId == UniqueId;
        }

        public override int GetHashCode()
        {
            return UniqueId.GetHashCode();
        }

        public object Clone()
        {
            return new WorkflowOwner
            {
                UniqueId = UniqueId,
                FirstName = FirstName,
                LastName = LastName,
                Username = Username,
                KeepOwnership = KeepOwnership
            };
        }
    }
}
