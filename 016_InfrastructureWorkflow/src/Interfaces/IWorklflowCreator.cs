using Infrastructure.DataContract.Workflow;
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.Workflow.EventArguments;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// WorkflowCreator
    /// </summary>
    public interface IWorklflowCreator
    {
        /// <summary>
        /// Gets the new instance of IWorkflow for the targeted workflow type.
        /// </summary>
        Func<Type, IMasterWorkflow, WorkflowOwner, IUserContext, Guid?, IEnumerable<WorkflowParameter>, WorkflowVisibility, IWorkflowContextParameter, IWorkflow> CreateWorkflow { get; set; }

        /// <summary>
        /// Gets a fresh instance of IMasterWorkflow.
        /// </summary>
        Func<Type, WorkflowOwner, IUserContext, Guid?, IEnumerable<WorkflowParameter>, IWorkflow> CreateMasterWorkflow { get; set; }

        /// <summary>
        /// Gets the event handler for workflow creation events.
        /// </summary>
        WorkflowEventHandler<WorkflowArgs> WorkflowCreatedEvent { get; }

        /// <summary>
        /// Move in recreate workflow
        /// </summary>
        Action<Guid, IMasterWorkflow, IMasterWorkflow, bool> Move { get; set; }
    }
}
