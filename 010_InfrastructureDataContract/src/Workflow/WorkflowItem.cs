using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow.Notification;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// A workflow as listed on the client, with its owner, observers, tags and notifications.
    /// </summary>
    [DataContract]
    public class WorkflowItem : WorkflowIdentifier
    {
        public WorkflowItem()
            : base()
        {
        }

        public WorkflowItem(WorkflowMasterIdentifier workflowMasterIdentifier)
            : base(workflowMasterIdentifier)
        {
        }

        public WorkflowItem(WorkflowIdentifier workflowIdentifier)
            : base(workflowIdentifier)
        {
        }

        [DataMember]
        public WorkflowType Type { get; set; }

        [DataMember]
        public WorkflowState State { get; set; }

        /// <summary>
        /// Only used for client
        /// </summary>
        [DataMember]
        public Milestone[] Milestones { get; set; }

        [DataMember]
        public WorkflowOwner Owner { get; set; }

        /// <summary>
        /// Warning ! For workflow list view
        /// For item typed prescription (from WorkflowTypeExtentions.DetailedWotkflowItemInWorkflowListView):
        /// 1) Rx
        /// 2) Qty
        /// 3) Prd
        /// 4) Med strength
        /// 5) Med form
        /// 6) Tx number
        /// </summary>
        [DataMember]
        public string[] Tags { get; set; }

        [DataMember]
        public List<WorkflowNotification> Notifications { get; set; }

        /// <summary>
        /// List of users targeted by this workflow by the client the first in the list is the owner
        /// (real/current owner is in WorkflowItem)
        /// to be used for saving targeted user (not for showing them)
        /// </summary>
        [DataMember]
        public List<WorkflowOwner> Observers { get; set; }

        /// <summary>
        /// Server host, requested action, automatic flag and creation date are copied by Clone
        /// along with the rest.
        /// </summary>
        [DataMember]
        public WorkflowFlag Flag { get; set; }

        [DataMember]
        public bool IsSpyingMode { get; set; }

        /// <summary>
        /// Will be null for client side
        /// </summary>
        [DataMember]
        public string WorkflowServerHost { get; set; }
        [DataMember]
        public WorkflowType RequestedActionWorkflowType { get; set; }

        [DataMember]
        public bool IsAutomatic { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        #region ICloneable Membres

        /// <summary>
        /// Deep copy: keys, milestones, owner, notifications and observers are cloned, and Tags is
        /// copied as a new array, so edits such as the quantity reformatting do not reach the
        /// source item.
        /// </summary>
        public object Clone()
        {
            return new WorkflowItem
            {
                MasterInstanceId = this.MasterInstanceId,
                InstanceId = this.InstanceId,
                Key = this.Key != null ? (KeyIdentifier)this.Key.Clone() : null,
                AdditionnalKeys = this.AdditionnalKeys != null ? this.AdditionnalKeys.Select(i => (AdditionnalKeyIdentifier)i.Clone()).ToList() : null,
                Type = this.Type,
                State = this.State,
                Milestones = this.Milestones != null ? this.Milestones.Select(i => (Milestone)i.Clone()).ToArray() : null,
                Owner = this.Owner != null ? (WorkflowOwner)this.Owner.Clone() : null,
                Tags = this.Tags != null ? this.Tags.ToArray() : null,
                Notifications = this.Notifications != null ? this.Notifications.Select(i => (WorkflowNotification)i.Clone()).ToList() : null,
                Observers = this.Observers != null ? this.Observers.Select(i => (WorkflowOwner)i.Clone()).ToList() : null,
                Flag = this.Flag,
                IsSpyingMode = this.IsSpyingMode,
                WorkflowServerHost = this.WorkflowServerHost, 
                RequestedActionWorkflowType = this.RequestedActionWorkflowType, 
                IsAutomatic = this.IsAutomatic,
                CreationDate = this.CreationDate
            };
        }

        #endregion ICloneable Membres
    }
}
