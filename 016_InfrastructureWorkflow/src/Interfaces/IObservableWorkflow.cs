using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Interface defining an observable workflow, allowing to follow a workflow progress without taking part in it
    /// </summary>
    public interface IObservableWorkflow
    {

        /// <summary>
        /// Add an observer to the workflow
        /// </summary>
        /// <param name="userContext">An observer's user context</param>
        void AddObserver(IUserContext userContext);

        /// <summary>
        /// Remove an observer from the workflow
        /// </summary>
        /// <param name="userContext">An observer's user context</param>
        void RemoveObserver(IUserContext userContext);

        /// <summary>
        /// Remove an observer from the workflow
        /// </summary>
        /// <param name="userUniqueId">An observer's unique id</param>
        void RemoveObserver(Guid userUniqueId);


        /// <summary>
        /// Get Workflow Observers
        /// </summary>
        /// <returns></returns>
        List<WorkflowOwner> GetObservers();


        /// <summary>
        /// CanCancel workflow
        /// </summary>
        /// <param name="callerIdentity"></param>
        /// <returns></returns>
        bool CanCancel(Guid callerIdentity);

    }
}
