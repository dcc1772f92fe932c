/*
 * Extends the shared base contract with workflow details: the optional id of the master workflow
 * instance, that master's type and a short priority.
 */
using Infrastructure.DataContract.Common;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    [DataContract]
    public class WorkflowInfo : DataContractBase
    {
        public WorkflowInfo()
        {
        }

        /// <summary>
        /// These constructors only forward the id, or the id and unique id, to the base contract;
        /// the workflow fields keep their defaults.
        /// </summary>
        public WorkflowInfo(long id)
            : base(id)
        {
        }

        public WorkflowInfo(long id, System.Guid uniqueId)
            : base(id, uniqueId)
        {
        }

        [DataMember]
        public System.Guid? MasterWorkflowInstanceId { get; set; }

        [DataMember]
        public WorkflowType MasterWorkflowType { get; set; }

        [DataMember]
        public short Priority { get; set; }
    }
}
