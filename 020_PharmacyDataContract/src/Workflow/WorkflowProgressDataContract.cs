using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Workflow process for additional application data like pharmacy extension
    /// </summary>
    [DataContract]
    public class WorkflowProgressDataContract : DataContractBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public WorkflowProgressDataContract()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public WorkflowProgressDataContract(Guid uniqueId, int tenantId)
            : base(uniqueId)
        {
            // TenantId has a private setter and no DataMember attribute, so this constructor is
            // the only place it is set. Instances built with the default constructor keep 0.
            TenantId = tenantId;
        }

        /// <summary>
        /// Creation date 
        /// </summary>
        [DataMember]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Creation User unique id 
        /// </summary>
        [DataMember]
        public Guid? CreationUserUniqueId { get; set; }

        /// <summary>
        /// Modification date 
        /// </summary>
        [DataMember]
        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// Modification User unique id 
        /// </summary>
        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        /// <summary>
        /// A GUID that identifies a specific instance of a workflow
        /// </summary>
        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        /// <summary>
        /// Identifies the workflow for this process
        /// </summary>
        [DataMember]
        public KeyIdentifier WorkflowKey { get; set; }

        /// <summary>
        /// Identifies the kind of workflow 
        /// </summary>
        [DataMember]
        public WorkflowType WorkflowType { get; set; }

        /// <summary>
        /// Identifies the Prescription linked to this Workflow
        /// </summary>
        [DataMember]
        public Guid? PrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Identifies the last workflow step
        /// </summary>
        [DataMember]
        public WorkflowStep LastStep { get; set; }

        /// <summary>
        /// A GUID that identifies a specific instance of a workflow
        /// </summary>
        [DataMember]
        public Guid MasterWorkflowInstanceId { get; set; }

        /// <summary>
        /// Identifies the last workflow state
        /// </summary>
        [DataMember]
        public WorkflowState LastState { get; set; }

        /// <summary>
        /// Allows to format the progress for client tenant side.
        /// </summary>
        public int TenantId { get; private set; }
    }
}
