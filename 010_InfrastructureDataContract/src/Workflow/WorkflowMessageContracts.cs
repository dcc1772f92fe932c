using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Workflow.Enums;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// A workflow request sent to the workflow service as JSON: the identity of the workflow
    /// instance and the JSON text of the request.
    /// </summary>
    [DataContract]
    public class WorkflowJsonDataContract : WorkflowInstanceDataContract
    {
        public WorkflowJsonDataContract()
        {
        }

        /// <summary>
        /// Takes the identity of the instance the request is for; Data is set by the caller.
        /// </summary>
        public WorkflowJsonDataContract(WorkflowInstanceDataContract workflowInstanceDataContract)
            : base(workflowInstanceDataContract)
        {
        }

        [DataMember]
        public string Data { get; set; }
    }

    /// <summary>
    /// Asks the workflow server to create a workflow of a type, under a master, with its parameters.
    /// </summary>
    [DataContract]
    public class CreateWorkflowDataContract
    {
        [DataMember]
        public Guid InstanceId { get; set; }

        [DataMember]
        public WorkflowType Type { get; set; }

        [DataMember]
        public Guid MasterUniqueId { get; set; }

        [DataMember]
        public IEnumerable<WorkflowParameter> Parameters { get; set; }

        [DataMember]
        public CreationOptions CreationOptions { get; set; }

        /// <summary>
        /// The workflow server to start the workflow on; null lets the service choose.
        /// </summary>
        [DataMember]
        public string StartingEndpoint { get; set; }
    }

    /// <summary>
    /// Makes a workflow the active one of the client; Data holds the workflow that stops being
    /// active (null when there is none).
    /// </summary>
    [DataContract]
    public class SetActiveWorkflowDataContract : WorkflowInstanceDataContract<WorkflowInstanceDataContract>
    {
        /// <summary>
        /// The stash version the client last retrieved for the new active workflow.
        /// </summary>
        [DataMember]
        public StashVersion StashVersion { get; set; }
    }

    /// <summary>
    /// Asks for the notifications of a master workflow, from a sequence id on, at most MaxCount.
    /// </summary>
    [DataContract]
    public class WorkflowGetNotifications
    {
        [DataMember]
        public Guid MasterWorkflowInstanceId { get; set; }

        [DataMember]
        public long FirstNotificationSequenceId { get; set; }

        [DataMember]
        public int MaxCount { get; set; }

        /// <summary>
        /// True to read the notifications that wait for their workflow to complete.
        /// </summary>
        [DataMember]
        public bool WaitingComplete { get; set; }

        [DataMember]
        public bool RetrieveAllWorkflow { get; set; }
    }

    /// <summary>
    /// The user's answer to a notification, sent to the workflow that raised it.
    /// </summary>
    [DataContract]
    public class WorkflowManageNotificationRequest : IWorkflowRequest
    {
        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        /// <summary>
        /// The response (a WorkflowNotificationResponse).
        /// </summary>
        [DataMember]
        public object DataContract { get; set; }

        /// <summary>
        /// Set by a pre-manage step that already handled the notification.
        /// </summary>
        [IgnoreDataMember]
        public bool SkipManageNotificationAfterPreManage { get; set; }
    }

    /// <summary>
    /// Published when a workflow is created, with its list item and the number of workflows.
    /// </summary>
    [DataContract]
    public class WorkflowCreate
    {
        [DataMember]
        public WorkflowItem Item { get; set; }

        [DataMember]
        public int WorkflowTotalCount { get; set; }
    }

    /// <summary>
    /// Published when a workflow ends: its identity, final state, outputs and last owners.
    /// </summary>
    [DataContract]
    public class WorkflowEnd
    {
        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public Guid MasterWorkflowInstanceId { get; set; }

        [DataMember]
        public WorkflowType Type { get; set; }

        [DataMember]
        public WorkflowState State { get; set; }

        [DataMember]
        public KeyIdentifier Key { get; set; }

        [DataMember]
        public Dictionary<string, object> Outputs { get; set; }

        [DataMember]
        public Guid OwnerUniqueId { get; set; }

        [DataMember]
        public Guid LastOwnerUniqueId { get; set; }
    }

    /// <summary>
    /// Published when a workflow is removed from the list, with how it ended.
    /// </summary>
    [DataContract]
    public class WorkflowDelete
    {
        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public Guid MasterWorkflowInstanceId { get; set; }

        [DataMember]
        public int WorkflowTotalCount { get; set; }

        [DataMember]
        public WorkflowEnd WorkflowEnd { get; set; }
    }

    /// <summary>
    /// Published when a notification is removed from a workflow.
    /// </summary>
    [DataContract]
    public class WorkflowNotificationRemoved
    {
        [DataMember]
        public Guid NotificationId { get; set; }

        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public Guid MasterWorkflowInstanceId { get; set; }
    }

    /// <summary>
    /// A notification to dispatch on a channel of the notification server.
    /// </summary>
    [DataContract]
    public class WorkflowDispatchNotificationDataContract
    {
        [DataMember]
        public string Channel { get; set; }

        [DataMember]
        public string Payload { get; set; }
    }

    /// <summary>
    /// Identifies a slave workflow together with its master.
    /// </summary>
    [DataContract]
    public class WorkflowComplexIdentifier : WorkflowIdentifier
    {
    }

    /// <summary>
    /// A workflow asks the client for a named value; the client's answer comes back in
    /// RequestValue with the stash version it was stored under.
    /// </summary>
    public class RequestDataEventArgs : EventArgs
    {
        public RequestDataEventArgs(string requestName, object requestValue, ValidationJalsavanError validation = null, string specificChanel = null)
        {
            RequestName = requestName;
            RequestValue = requestValue;
            Validation = validation;
            SpecificChanel = specificChanel;
        }

        public string RequestName { get; private set; }

        public object RequestValue { get; private set; }

        /// <summary>
        /// The validation errors of the last answer, shown with the request; null when none.
        /// </summary>
        public ValidationJalsavanError Validation { get; private set; }

        /// <summary>
        /// The channel to publish the request on; null for the workflow's own channel.
        /// </summary>
        public string SpecificChanel { get; private set; }

        public StashVersion Version { get; set; }
    }
}
