using System.Collections.Generic;

namespace Infrastructure.DataContract.Workflow {
    /// <summary>
    /// The instance is also a read-only dictionary keyed by parameter name. It is filled once
    /// through Initialize and must not change afterwards, so readers can share it once Initialized
    /// is true.
    /// </summary>
    public interface IWorkflowContextParameter : IReadOnlyDictionary<string, object> {
        /// <summary>
        /// Are any context parameters setted for any workflow type
        /// </summary>
        bool Any();

        /// <summary>
        /// The workflow type this context parameter is valid for
        /// </summary>
        WorkflowType WorkflowType { get; }

        /// <summary>
        /// Get a context parameter with its name, cast it to TClass. If name is null try to get it with its type cast it to TClass
        /// </summary>
        TClass Get<TClass>(string keyName = null);

        /// <summary>
        /// Initialize this instance of IWorkflowContextParamater with an other instance. The init process should only occurs
        /// once and should be thread and re-entrancy safe
        /// Initialized must be true at the end of the Initialize call. After it, the instance is readonly.
        /// Instance that has already been safely initialized must simply ignore following calls or throw an exception
        /// </summary>
        void Initialize(IWorkflowContextParameter workflowContextParameter);

        /// <summary>
        /// Is this context parameter initialized. Once initialized it should be a readonly instance.
        /// </summary>
        bool Initialized { get; }
    }
}
