using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.DataContract.Workflow.Definition
{
    /// <summary>
    /// Root class for Workflow with empty workflow definition, not as a batch
    /// </summary>
    public abstract class EmptyWorkflowDefinition : IWorkflowDefinition
    {

        #region Fields

        /// <summary>
        /// The ScriptCollection trigger for dirty flags.
        /// </summary>
        public const string DirtyFlagCollectionName = "DirtyFlagCollection";

        /// <summary>
        /// The ScriptCollection trigger for workflow owner.
        /// </summary>
        public const string WorkflowToSetOwner = "WorkflowToSetOwner";

        /// <summary>
        /// The milestone collection.
        /// </summary>
        protected readonly List<ActivityDefinition> MilestoneCollection = new List<ActivityDefinition>();

        /// <summary>
        /// The latency collection.
        /// </summary>
        protected readonly List<CheckpointDefinition> LatencyCheckpointCollection = new List<CheckpointDefinition>();

        /// <summary>
        /// The request collection.
        /// </summary>
        protected readonly List<WorkflowDataRequest> RequestCollection = new List<WorkflowDataRequest>();

        /// <summary>
        /// The parameter collection.
        /// </summary>
        protected readonly List<ParameterDefinition> ParameterCollection = new List<ParameterDefinition>();

        /// <summary>
        /// The server parameter collection.
        /// </summary>
        protected readonly List<ParameterDefinition> ServerParameterCollection = new List<ParameterDefinition>();

        /// <summary>
        /// The result collection.
        /// </summary>
        protected readonly List<ParameterDefinition> ResultCollection = new List<ParameterDefinition>();

        /// <summary>
        /// The tag collection.
        /// </summary>
        protected readonly List<TagDefinition> TagCollection = new List<TagDefinition>();

        /// <summary>
        /// The collection of notification steps
        /// </summary>
        protected readonly Dictionary<NotificationIdentifier, NotificationStep> NotificationStepCollection = new Dictionary<NotificationIdentifier, NotificationStep>();

        #endregion

        #region Properties

        /// <summary>
        /// When overridden in a derived class, gets the name of the workflow being defined.
        /// </summary>
        /// <returns>
        /// The name of the workflow.
        /// </returns>
        public abstract string WorkflowName { get; }

        /// <summary>
        /// Gets the workflow priority.
        /// </summary>
        public abstract short WorkflowPriority { get; }

        /// <summary>
        /// When overridden in a derived class, gets the type of the workflow.
        /// </summary>
        /// <returns>
        /// The type of the workflow.
        /// </returns>
        public abstract WorkflowType Type { get; }

        /// <summary>
        /// When overridden in a derived class, gets the collection with milestor definitions of the workflow.
        /// </summary>
        /// <returns>
        /// The collection with definitions of the milestones.
        /// </returns>
        public virtual ReadOnlyCollection<ActivityDefinition> Milestones
        {
            // Returns a read-only view, so callers cannot change the definition, while subclasses
            // still fill the list.
            get { return this.MilestoneCollection.AsReadOnly(); }
        }

        /// <summary>
        /// When overridden in a derived class, gets the collection with latency checkpoint definitions of the workflow.
        /// </summary>
        /// <returns>
        /// The collection with definitions of the latency checkpoints.
        /// </returns>
        public virtual ReadOnlyCollection<CheckpointDefinition> LatencyCheckpoints
        {
            get { return this.LatencyCheckpointCollection.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the data requests used by the specified workflow.
        /// </summary>
        /// <returns>The available requests.</returns>
        public virtual ReadOnlyCollection<WorkflowDataRequest> Requests
        {
            get
            {
                // Every workflow exposes the DIS credential and notification interaction requests.
                // These two are appended to a copy of the collection each time the getter runs, after
                // whatever a subclass has added.
                var requests = new List<WorkflowDataRequest>(this.RequestCollection);
                requests.Add(new WorkflowDataRequest() { Name = "GetDisUserCredentials", Type = typeof(DisCredentialResponse) });
                requests.Add(new WorkflowDataRequest() { Name = "DIS.RequestNotificationInteraction", Type = typeof(WorkflowManageNotificationRequest) });
                return requests.AsReadOnly();
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets the collection with parameter definitions of the workflow.
        /// </summary>
        /// <returns>
        /// The collection with definitions of the parameters.
        /// </returns>
        public virtual ReadOnlyCollection<ParameterDefinition> Parameters
        {
            get { return this.ParameterCollection.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the server parameters.
        /// </summary>
        public virtual ReadOnlyCollection<ParameterDefinition> ServerParameters
        {
            get { return this.ServerParameterCollection.AsReadOnly(); }
        }

        /// <summary>
        /// When overridden in a derived class, gets the collection with result definitions of the workflow.
        /// </summary>
        /// <returns>
        /// The collection with definitions of the results.
        /// </returns>
        public virtual ReadOnlyCollection<ParameterDefinition> Results
        {
            get { return this.ResultCollection.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the collection of tags defined in the workflow definition.
        /// </summary>
        /// <returns>A collection of tag definitions.</returns>
        public virtual ReadOnlyCollection<TagDefinition> Tags
        {
            get { return this.TagCollection.AsReadOnly(); }
        }

        /// <summary>
        /// Read-only wrapper over the live dictionary. Steps added later by a subclass show up
        /// through it.
        /// </summary>
        public virtual ReadOnlyDictionary<NotificationIdentifier, NotificationStep> NotificationSteps
        {
            get
            {
                return new ReadOnlyDictionary<NotificationIdentifier, NotificationStep>(this.NotificationStepCollection);
            }
        }

        #endregion

    }
}
