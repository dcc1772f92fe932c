using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow
{
    /// <summary>
    /// Internal, so only this assembly can reach the raw parameter dictionary behind a context
    /// parameter.
    /// </summary>
    internal interface IInternalWorkflowContextParameter
    {
        /// <summary>
        /// Exposes the live dictionary, so callers can change the stored parameters.
        /// </summary>
        Dictionary<string, object> ParameterCollection { get; }
    }

    /// <summary>
    /// Flag to determine the context to consider
    /// </summary>
    public enum WorkflowVisibility
    {
        /// <summary>
        /// Default Context of the workflow has priority
        /// </summary>
        Self,

        /// <summary>
        /// An Override value take priority
        /// </summary>
        OverrideTrue,

        /// <summary>
        /// An Override value take priority
        /// </summary>
        OverrideFalse,
    }
}
