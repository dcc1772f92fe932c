using Infrastructure.Common;
using Infrastructure.Workflow.Client.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Workflow
{
    /// <summary>
    /// Keeps track of workflows being initialised so UI actions can wait until they have all
    /// started.
    /// </summary>
    public class WorkflowThreadSynchroniser
    {
        #region Properties
        /// <summary>
        /// Maximum time to wait for an initialising workflow to terminate, after that time it will be removed
        /// </summary>
        private const int Timeout = 3000;

        protected Dispatcher Dispatcher { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// List of workflows being initialised
        /// </summary>
        private List<Guid> WorkflowInitializing { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// All access to WorkflowInitializing goes through this lock because the list is touched
        /// from timer threads and tasks.
        /// </summary>
        private object _workflowInitializingLock = new object();
        #endregion

        #region Constructors
        /// <summary>
        /// Create an instance of WorkflowThreadSynchronizer
        /// </summary>
        public WorkflowThreadSynchroniser(Dispatcher dispatcher)
        {
            Dispatcher = dispatcher;

            WorkflowInitializing = new List<Guid>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Begin the process of initializing a workflow
        /// </summary>
        public void BeginWorkflowInitialisation(IWorkflowDataContext workflowContext)
        {
            if (workflowContext == null)
                return;

            lock (_workflowInitializingLock)
            {
                // Registering the same instance twice is ignored, so only one timeout thread runs
                // per pending entry.
                if (!WorkflowInitializing.Contains(workflowContext.InstanceId))
                {
                    WorkflowInitializing.Add(workflowContext.InstanceId);

                    // A dedicated thread removes the entry after Timeout ms (3000), so a workflow
                    // that never ends its initialisation cannot block waiters for good.
                    var removeAfterTimeout = new Thread(() => RemoveWorkflowInitializingAfterTooLongTime(workflowContext.InstanceId));
                    removeAfterTimeout.Start();
                }
            }
        }

        /// <summary>
        /// After a too long time, remove the element in WorkflowInitializing list
        /// </summary>
        private void RemoveWorkflowInitializingAfterTooLongTime(Guid instanceId)
        {
            // Wait Timeout miliseconds
            Thread.Sleep(Timeout);

            // After Timeout seconds waiting, removing element in WorkflowInitializing if it is still in it.
            lock (_workflowInitializingLock)
            {
                // The entry may already be gone because EndWorkflowInitialisation ran first, which
                // is why it is checked.
                if (WorkflowInitializing.Contains(instanceId))
                    WorkflowInitializing.Remove(instanceId);
            }
        }

        /// <summary>
        /// Signal that the workflow initialisation is finished
        /// </summary>
        public void EndWorkflowInitialisation(IWorkflowDataContext workflowContext)
        {
            if (workflowContext == null)
                return;

            lock (_workflowInitializingLock)
            {
                // Ending an initialisation that was never begun, or that already timed out, does
                // nothing.
                if (WorkflowInitializing.Contains(workflowContext.InstanceId))
                    WorkflowInitializing.Remove(workflowContext.InstanceId);
            }
        }

        /// <summary>
        /// Wait until the number of workflow initializing has reach 0 by doing a sleep(10) each interation until the count reach 0;
        /// </summary>
        private void WaitForWorkflowInitialisationToComplete()
        {
            // Polls every 10 ms for at most 300 rounds, about 3 s, then gives up even if workflows
            // are still initialising.
            int waitLoopNumber = 0;

            while (true)
            {
                if (GetWorkflowInitializingCount() == 0)
                    break;

                waitLoopNumber++;
                if (waitLoopNumber >= 300)
                    break;

                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// This Task will wait until the number of workflow initializing has reach 0 by doing a sleep(10) each interation until the count reach 0 and then launch the code in the Dispatcher User Interface thread
        /// </summary>
        public Task<bool> WaitForWorkflowInitialisationThenLauchInUIThread(Action UIActionToStart)
        {
            // The wait runs off the UI thread so the dispatcher is not blocked, and only the
            // action is marshalled back.
            return TaskManager.StartNewWithNoContext(() =>
                {
                    WaitForWorkflowInitialisationToComplete();
                    // A null action still waits for the same delay but launches nothing.
                    if (UIActionToStart != null)
                        this.Dispatcher.LaunchInUiThread(UIActionToStart);
                });
        }

        /// <summary>
        /// Return the number of workflow initializing is active.
        /// </summary>
        /// <returns></returns>
        private int GetWorkflowInitializingCount()
        {
            lock (_workflowInitializingLock)
            {
                return WorkflowInitializing.Count();
            }
        }
        #endregion
    }
}
