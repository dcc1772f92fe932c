using Infrastructure.Common;
using Infrastructure.Client.Security;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Event;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow.Event;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Workflow
{
    /// <summary>
    /// Manage the workflow client views and a collections of workflow datacontexts
    /// </summary>
    public partial class WorkflowClientController : ModuleWorkflowProxyFactory,
        Infrastructure.Workflow.Client.Interface.IWorkflowSlaveEventProvider,
        IWorkflowClientController,
        Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase,
        Infrastructure.Workflow.Client.Interface.IWorkflowDataContextProvider,
        Pharmacy.Presentation.Providers.IPresentationService
    {
        #region Nested
        /// <summary>
        /// Manage a master-slave collection of workflow datacontexts
        /// </summary>
        protected partial class MasterWorkflow
        {
            /// <summary>
            /// Initialise a new instance of MasterWorkflow
            /// </summary>
            /// <param name="workflowClientController">The instance of WorkflowClientController where the master workflow is registered</param>
            /// <param name="workflowDataContext">The master workflow datacontext to register</param>
            public MasterWorkflow(WorkflowClientController workflowClientController, IMasterWorkflowDataContext workflowDataContext)
            {
                // The controller is kept so slaves added later can be turned into data contexts
                // through it.
                _workflowClientController = workflowClientController;

                Master = workflowDataContext;
                // Slaves are keyed by workflow instance id, and a concurrent dictionary lets them
                // be added and removed from several threads.
                Slave = new ConcurrentDictionary<Guid, IWorkflowDataContext>();
            }

            /// <summary>
            /// Initialise a new instance of MasterWorkflow
            /// </summary>
            /// <param name="workflowClientController">The instance of WorkflowClientController where the master workflow is registered</param>
            /// <param name="workflowItem">The master workflow item</param>
            public MasterWorkflow(WorkflowClientController workflowClientController, WorkflowItem workflowItem)
                : this(workflowClientController, (IMasterWorkflowDataContext)workflowClientController.CreateWorkflowDataContext(workflowItem, null)) { }

            /// <summary>
            /// Gets or sets the master workflow datacontext
            /// </summary>
            public IMasterWorkflowDataContext Master { get; set; }

            /// <summary>
            /// Gets or sets a dictionnary of slave workflow where the key is the workflow instance id and the value is the datacontext
            /// </summary>
            public ConcurrentDictionary<Guid, IWorkflowDataContext> Slave { get; set; }

            /// <summary>
            /// Register the slave workflow in the master collection if not exist already, update otherwise
            /// </summary>
            /// <param name="slave">The workflow datacontext to add</param>
            /// <returns>the slave</returns>
            public IWorkflowDataContext AddOrUpdateSlave(IWorkflowDataContext slave)
            {
                // When the instance id is already registered, the existing data context is kept
                // and the one passed in is discarded, so a caller must use the returned value.
                return Slave.AddOrUpdate(slave.InstanceId,
                    slave,
                    (guid, item) => item);
            }

            /// <summary>
            /// Register the slave workflow in the master collection if not exist already, update otherwise by taking into account slave
            /// </summary>
            /// <param name="slave">The workflow to add</param>
            /// <returns>the slave</returns>
            public IWorkflowDataContext AddOrUpdateSlave(WorkflowItem slave)
            {
                // A new data context is always built here, even when the slave already exists and
                // this new one is then thrown away.
                IWorkflowDataContext slaveWorkflowDataContext = _workflowClientController.CreateWorkflowDataContext(slave);

                // Existing slaves keep their identity and are only refreshed from the item, so
                // references held elsewhere stay valid.
                return Slave.AddOrUpdate(slave.InstanceId,
                    slaveWorkflowDataContext,
                    (guid, item) =>
                    {
                        item.Refresh(slave, false);
                        return item;
                    });
            }

            /// <summary>
            /// Unregister the slave workflow from the master collection
            /// </summary>
            /// <param name="slaveKey">The key to find the slave</param>
            /// <returns>The workflow datacontext removed</returns>
            public IWorkflowDataContext RemoveSlaveWorkflow(Guid slaveKey)
            {
                IWorkflowDataContext workflow;
                // A removed slave that was still running is marked Aborted; finished,
                // discontinued, not started or paused slaves keep their state. A missing key
                // returns null.
                if (Slave.TryRemove(slaveKey, out workflow)
                    && workflow.State != WorkflowState.Done
                    && workflow.State != WorkflowState.Discontinued
                    && workflow.State != WorkflowState.NotStarted
                    && workflow.State != WorkflowState.Paused)
                {
                    // The state is changed after removal, so the slave is no longer in Slave when
                    // it turns Aborted.
                    workflow.RefreshState(WorkflowState.Aborted);
                }
                return workflow;
            }
        }
        #endregion

        #region Nested
        /// <summary>
        /// Provide a object for dispatching notification calls
        /// </summary>
        protected class NotificationLastStatus
        {
            internal NotificationLastStatus()
            {
                LastSequenceId = 0;
                // LastCall is set one millisecond past the notification delay in the past, so the
                // first notification call is not held back by the delay. With a delay of 500,
                // LastCall starts 501 ms before now.
                LastCall = DateTime.UtcNow.AddMilliseconds(
                    -(Pharmacy.Presentation.Properties.Settings.Default.NotificationDelayMilliseconds + 1));
            }

            /// <summary>
            /// A null lastCall is allowed and stored as is.
            /// </summary>
            internal NotificationLastStatus(long lastSequenceId, DateTime? lastCall)
            {
                LastSequenceId = lastSequenceId;
                LastCall = lastCall;
            }

            internal long LastSequenceId { get; set; }
            internal DateTime? LastCall { get; set; }
        }
        #endregion

        /// <summary>
        /// Registered current master workflow : saved, selected, previous one
        /// </summary>
        protected class CurrentMasterWorkflow
        {
            /// <summary>
            /// Gets or sets previous master workflow
            /// </summary>
            public IMasterWorkflowDataContext OldMasterWorkflowDataContext { get; set; }
            /// <summary>
            /// Gets or sets selected master workflow
            /// </summary>
            public IMasterWorkflowDataContext MasterWorkflowDataContext { get; set; }
            /// <summary>
            /// Gets or sets method to invoke when switching from one master workflow to the other is reporked
            /// </summary>
            public Action MasterWorkflowDataContextCallback { get; set; }
        }
    }
}
