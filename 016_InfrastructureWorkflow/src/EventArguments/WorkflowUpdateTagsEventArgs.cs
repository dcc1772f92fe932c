using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.EventArguments
{
    /// <summary>
    /// Event arguments for tag values update.
    /// </summary>
    public class WorkflowUpdateTagsEventArgs : System.EventArgs
    {
        /// <summary>
        /// Settable and never initialized, so it is null until a caller assigns it.
        /// </summary>
        public Dictionary<TagDefinition, string> TagValues { get; set; }
    }
}
