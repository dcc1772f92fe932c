/*
 * Exposes a workflow's definition for reading only: its identity and priority, typed collections
 * that describe its stages, inputs, outputs and tags, and a lookup from notification identifiers
 * to the notification step each one belongs to.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow.Notification;

namespace Infrastructure.DataContract.Workflow
{
    public interface IWorkflowDefinition
    {
        string WorkflowName { get; }
        /// <summary>
        /// A short on the same scale as the WorkflowConstant values, which run from 0
        /// (RunDirectlyPriority) to 10 (BatchPriority).
        /// </summary>
        short WorkflowPriority { get; }
        WorkflowType Type { get; }
        ReadOnlyCollection<ActivityDefinition> Milestones { get; }
        ReadOnlyCollection<CheckpointDefinition> LatencyCheckpoints { get; }
        ReadOnlyCollection<WorkflowDataRequest> Requests { get; }
        ReadOnlyCollection<ParameterDefinition> Parameters { get; }
        ReadOnlyCollection<ParameterDefinition> ServerParameters { get; }
        ReadOnlyCollection<ParameterDefinition> Results { get; }
        ReadOnlyCollection<TagDefinition> Tags { get; }
        /// <summary>
        /// Keyed by NotificationIdentifier, so each identifier maps to at most one step, and the
        /// map cannot be changed through this property.
        /// </summary>
        ReadOnlyDictionary<NotificationIdentifier, NotificationStep> NotificationSteps { get; }
    }
}
