/*
 * A slave workflow that, when its own activity completes, reads a list of batch inputs from its
 * "Items" output and creates and schedules one child workflow per item. It then polls until the
 * children it counts have completed or it stops running. Counters shared under _countsLock track
 * started, completed, failed, input-waiting and still-in-batch children, and are mirrored into
 * tags. Children of a non-visible batch that fail or ask for data are detached into a new master
 * workflow, which lowers the count the wait loop aims for. At the end, outputs of completed
 * children still under this master go to Finalize, and the batch then completes and notifies its
 * master. CreateWorkflow, CreateMasterWorkflow and Move must be assigned before completion, since
 * they are invoked directly.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Threading;
using Infrastructure.Common.Node;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Interface;
using Infrastructure.Server.Context;
using Infrastructure.Server.InputContextParameters;
using Infrastructure.Workflow.EventArguments;
using Infrastructure.Workflow.Exceptions;
using Infrastructure.Workflow.Implementation.Interfaces.Group;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Interfaces.Workflow;
using Infrastructure.Workflow.Resources;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition;

namespace Infrastructure.Workflow
{
	/// <summary>
	/// TBatchInput is the type of each element of the "Items" output list; subclasses turn each
	/// element into child parameters.
	/// </summary>
	public abstract class BatchWorkflowBase<TBatchInput> : SlaveWorkflowBase, IBatchWorkflow, IWorklflowCreator where TBatchInput : class
	{
		#region local member
		/// <summary>
		/// Guards all the counter fields below; handlers on child threads and the polling loop both
		/// touch them.
		/// </summary>
		private readonly object _countsLock = new object();
		private short _batchPriority;
		private Type _batchType;
        private WorkflowType _batchWorkflowType;
        private Type _detachMasterWorkflowType;
		private bool _batchIsVisible;
		/// <summary>
		/// Number of items read from "Items"; UpdateCount also raises the tag event when the
		/// started count reaches it.
		/// </summary>
		private int _initialCount;
		/// <summary>
		/// Target for the wait loop: starts at the item count and is decremented for each child
		/// that cannot be created or is detached.
		/// </summary>
		private int _workflowStillInBatch;
		private int _workflowStarted;
		private int _workflowCompleted;
		private int _workflowThatFailed;
		private int _workflowThatNeedsUserInput;
		/// <summary>
		/// Completion arguments of every child that completed, guarded by _completedOutputsLock and
		/// filtered before Finalize.
		/// </summary>
		private readonly List<WorkflowCompleteEventArgs> _completedOutputs = new List<WorkflowCompleteEventArgs>();
        private object _completedOutputsLock = new object();
        private object _lockAdditionalKeys = new object();

        /// <summary>
        /// Request names that OnBatchRequestData ignores, so children raising them are neither
        /// counted nor detached.
        /// </summary>
        private List<string> _batchManagedRequests;
		#endregion

		#region abstract member
		/// <summary>
		/// Builds the creation parameters of one child from its input item and the batch's own
		/// outputs.
		/// </summary>
		protected abstract List<WorkflowParameter> GetParameters(TBatchInput input, IDictionary<string, object> initOutputs);
		#endregion

		#region Properties
		/// <summary>
		/// Arguments are type, master, owner, user context, new instance id, parameters, visibility
		/// override and context parameter; a null result or one with a requested action type counts
		/// as a child that could not be created.
		/// </summary>
		public Func<Type, IMasterWorkflow, WorkflowOwner, IUserContext, Guid?, IEnumerable<WorkflowParameter>, WorkflowVisibility, IWorkflowContextParameter, IWorkflow> CreateWorkflow { get; set; }

		public Func<Type, WorkflowOwner, IUserContext, Guid?, IEnumerable<WorkflowParameter>, IWorkflow> CreateMasterWorkflow { get; set; }

		/// <summary>
		/// Called by Detach with the child's instance id, the current master, the new master and
		/// true.
		/// </summary>
		public Action<Guid, IMasterWorkflow, IMasterWorkflow, bool> Move { get; set; }

		protected short BatchPriority => _batchPriority;

	    /// <summary>
	    /// A null return makes OnComplete fall back to the configured batch workflow type.
	    /// </summary>
	    protected virtual Type GetBatchTypeForTransaction(TBatchInput batchInput)
	    {
	        return null;
	    }

	    /// <summary>
	    /// Used to ask the master for the context parameter of each child.
	    /// </summary>
	    protected virtual WorkflowType GetBatchWorkflowTypeForTransaction(TBatchInput batchInput)
	    {
	        return _batchWorkflowType;
	    }

	    /// <summary>
	    /// Raised for visible slave children and for each newly created detach master.
	    /// </summary>
	    public WorkflowEventHandler<WorkflowArgs> WorkflowCreatedEvent { get; private set; }
		#endregion

		#region Constructors/Destructors
		protected BatchWorkflowBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IBatchWorkflowDefinition workflowDefinition, Activity activity, string keyName = null) 
            : base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activity, keyName)
		{
            BatchInitializeWorkflow(workflowDefinition);
		}

		protected BatchWorkflowBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IBatchWorkflowDefinition workflowDefinition, string activityResource, string keyName = null) 
            : base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activityResource, keyName)
		{
            BatchInitializeWorkflow(workflowDefinition);
		}

        /// <summary>
        /// Both constructors run this, resolving the batch and detach master types from the
        /// definition once.
        /// </summary>
        private void BatchInitializeWorkflow(IBatchWorkflowDefinition workflowDefinition)
        {
            _batchPriority = workflowDefinition.BatchWorkflowPriority;
            _batchWorkflowType = workflowDefinition.BatchWorkflowType;
            _batchType = WorkflowTypeResolver.Resolve(workflowDefinition.BatchWorkflowType);
            _batchIsVisible = workflowDefinition.BatchIsVisible;
            _detachMasterWorkflowType = WorkflowTypeResolver.Resolve(workflowDefinition.DetachMasterWorkflowType);
            WorkflowCreatedEvent = new WorkflowEventHandler<WorkflowArgs>();
            // The list holds a single request name.
            _batchManagedRequests = new List<string> { "Claim.Claim.AskWaiveAndDiscountRequest" };
        }

		#endregion

		#region Virtual Method
		/// <summary>
		/// Default owner of each child is null; subclasses may derive it from the creation
		/// parameters.
		/// </summary>
		protected virtual WorkflowOwner GetOwner(List<WorkflowParameter> parameters)
		{
			return null;
		}
		#endregion 

		#region Workflow OnComplete
		/// <summary>
		/// The flag tells the finally block whether base completion already ran, so the plain path
		/// never completes twice.
		/// </summary>
		protected override void OnComplete(WorkflowApplicationCompletedEventArgs arg)
		{
			var completedWithoutBatch = false;
			try
			{
				// Without an "Items" output this behaves as an ordinary slave workflow.
				if (arg.Outputs == null || arg.Outputs.Count == 0 || !arg.Outputs.ContainsKey("Items"))
				{
					completedWithoutBatch = true;
					base.OnComplete(arg);
					return;
				}

				// A value of another type throws here and is handled by the catch below, which
				// marks the batch failed.
				var collection = (List<TBatchInput>)arg.Outputs["Items"];
				if (collection == null)
				{
					completedWithoutBatch = true;
					base.OnComplete(arg);
					return;
				}
				_initialCount = collection.Count;

				// The initial count is stored as a tag with invariant culture so it reads the same
				// on every machine.
				SetTagValue(WorkflowTagDefinition.EmptyBatchInitialCount.Index, _initialCount.ToString(CultureInfo.InvariantCulture));

				// Started, failed and input-waiting counts are not reset here, only the completed
				// and still-in-batch counts.
				lock (_countsLock)
				{
					_workflowStillInBatch = collection.Count;
					_workflowCompleted = 0;
				}
				UpdateCount();

				var workflows = new List<IWorkflow>();
				foreach (var item in collection)
				{
                    // The context parameter comes from the master per item, then may be replaced
                    // by the batch's InputContextParameter output.
                    var workflowContextParam = MasterWorkflow.GetWorkflowContextParameter(GetBatchWorkflowTypeForTransaction(item));
                    List<WorkflowParameter> workflowCreationParams = GetParameters(item, arg.Outputs);
                    IWorkflowContextParameter newWorkflowContextParam = GetWorkflowContextParameter(workflowContextParam, item, arg.Outputs);

                    // Each child gets a fresh instance id and a visibility override that follows
                    // the batch's visibility.
                    var workflow = CreateWorkflow(GetBatchTypeForTransaction(item) ?? _batchType, MasterWorkflow, GetOwner(workflowCreationParams), ActiveUserContext, Guid.NewGuid(), workflowCreationParams, _batchIsVisible ? WorkflowVisibility.OverrideTrue : WorkflowVisibility.OverrideFalse, newWorkflowContextParam);
					
					// A rejected child is counted as started and taken out of the batch; with 5
					// items and 1 rejected, the wait loop needs 4 completions.
					if (workflow == null ||
						workflow.RequestedActionWorkflowType != WorkflowType.Unknown)
					{
						lock (_countsLock)
						{
							_workflowStarted++;
							_workflowStillInBatch--;
						}
						UpdateCount();
						WorkflowEventManager.SendNotification(GetCannotCreateWfNotification(workflow), _batchIsVisible);
						continue;
					}

					workflow.WorkflowStateEvent.Event += OnBatchWorkflowStateChanged;
					workflow.WorkflowCompletedEvent.Event += OnBatchWorkflowCompleted;

				    // Failure and data-request handlers are only attached for non-visible batches,
				    // so visible children are never detached here.
				    if (_batchIsVisible)
				    {
				        RaiseWorkflowCreatedInBatch(workflow);
				    }
				    else
				    {
				        workflow.WorkflowFailureEvent.Event += OnBatchFailure;
				        workflow.WorkflowRequestDataEvent.Event += OnBatchRequestData;
				    }

                    //Set priority of child workflow to that of master
					workflow.Priority = _batchPriority;

					//Store child workflow with associated input in a local collection
					workflows.Add(workflow);

					// The list is copied, extended with the child's key as SetKey and set back;
					// Unsubscribe removes that key later.
					if (workflow.Key != null)
					{
                        var ak = AdditionnalKeys == null ? new List<AdditionnalKeyIdentifier>() : new List<AdditionnalKeyIdentifier>(AdditionnalKeys);
                        ak.Add(new AdditionnalKeyIdentifier((Guid)workflow.Key, AdditionnalKeyIdentifierType.SetKey));
                        SetAdditionnalKeys(ak);
                    }
                }

				// Scheduling follows creation, so each child is subscribed before it is scheduled,
				// and all run at the batch priority.
				foreach (var wf in workflows)
				{
					WorkflowScheduler.ScheduleRunWorkflow(wf.InstanceId, _batchPriority, ActiveUserContext.TenantId, wf.WorkflowType);
				}

				// Polls every 250 ms until completions reach the still-in-batch target or the
				// batch leaves Running; with 4 children and 1 detached, 3 completions end it.
				int count, max;
				lock (_countsLock)
				{
					count = _workflowCompleted;
					max = _workflowStillInBatch;
				}
				while (count < max && State == WorkflowState.Running)
				{
					Thread.Sleep(250);
					lock (_countsLock)
					{
						count = _workflowCompleted;
						max = _workflowStillInBatch;
					}
				}

				// keep only the completed slaves of this batch that still belong to the master
                var slavesGuid = new List<Guid>();
                // Detached children belong to another master, and failed ones are not Completed,
                // so both are left out.
                foreach (var w in workflows)
				{
					var sw = w as ISlaveWorkflow;
					if (sw == null || sw.State != WorkflowState.Completed || sw.MasterWorkflow == null || sw.MasterWorkflow.InstanceId != MasterWorkflow.InstanceId) continue;

					slavesGuid.Add(sw.InstanceId);
				}

				// Get only batch Wf WorkflowCompleteEventArgs
				var wfCompleteEventArgss = new List<WorkflowCompleteEventArgs>();
			    
				// A copy is taken so filtering does not hold the lock while handlers keep adding.
				List<WorkflowCompleteEventArgs> completedOutputWf;
                lock (_completedOutputsLock)
                {
                    completedOutputWf = _completedOutputs.ToList();
                }

				foreach (var wfce in completedOutputWf)
				{
				    if (wfce.Workflow != null && slavesGuid.Contains(wfce.Workflow.InstanceId))
				    {
				        wfCompleteEventArgss.Add(wfce);
				    }
				}

				// When every item was rejected or detached the target is 0 and Finalize is
				// skipped.
				if (max > 0)
				{
					Finalize(wfCompleteEventArgss, arg.Outputs);
				}
			}
			catch (Exception exception)
			{
				// Any error is logged and marks the batch failed, yet the finally block still
				// completes it and notifies the master.
				LogToDiagnostic(new WorkflowException(exception, WorkflowType, InstanceId, Guid.Empty, new List<TrackingRecord>()), ErrorCode.SOFTWARE_FAILURE);
				State = WorkflowState.Failed;
				WorkflowFailureEvent.Raise(this, new WorkflowArgs(this));
			}
			finally
			{
                if (!completedWithoutBatch)
                {
                // The input context parameter is removed from the outputs before they reach base
                // completion and the master.
                RemoveInputContextParameter(arg.Outputs);
                base.OnComplete(arg);
				MasterWorkflow.ProcessSlaveWorkflowComplete(new WorkflowSlaveEventArgs(MasterWorkflow, this, arg.Outputs));
                }
			}
		}


		/// <summary>
		/// Hook that receives only the completions of children still under this master, plus the
		/// batch's outputs; does nothing by default.
		/// </summary>
		protected virtual void Finalize(List<WorkflowCompleteEventArgs> wfs, IDictionary<string, object> batchWorkflowOutputs)
		{
		}

		/// <summary>
		/// Hook raised for each visible child right after creation.
		/// </summary>
		protected virtual void RaiseWorkflowCreatedInBatch(IWorkflow wf)
		{
			// if the workflow is visible, we raise this event only for slave workflow. Master workflow will be handled by the UI on WfCreated handler
			if (wf is ISlaveWorkflow)
			{
				WorkflowCreatedEvent.Raise(this, new WorkflowArgs(wf));
			}
		}

		/// <summary>
		/// Writes the five counters into their tags in one locked step so they are consistent with
		/// each other.
		/// </summary>
		protected virtual void UpdateTags()
		{
			lock (_countsLock)
			{
				SetTagValue(WorkflowTagDefinition.EmptyBatchCompletedCount.Index, _workflowCompleted.ToString(CultureInfo.InvariantCulture));
				SetTagValue(WorkflowTagDefinition.EmptyBatchStillInBatchCount.Index, _workflowStillInBatch.ToString(CultureInfo.InvariantCulture));
				SetTagValue(WorkflowTagDefinition.EmptyBatchStartedCount.Index, _workflowStarted.ToString(CultureInfo.InvariantCulture));
				SetTagValue(WorkflowTagDefinition.EmptyBatchNeedsUserInputCount.Index, _workflowThatNeedsUserInput.ToString(CultureInfo.InvariantCulture));
				SetTagValue(WorkflowTagDefinition.EmptyBatchFailedCount.Index, _workflowThatFailed.ToString(CultureInfo.InvariantCulture));
			}
		}

		private void UpdateCount()
		{
			UpdateTags();
			// The tag event fires when the started count is a multiple of 3 or equals the initial
			// count; with 7 items it fires at 0, 3, 6 and 7.
			if (_workflowStarted % 3 == 0 || _workflowStarted == _initialCount)
			{
				WorkflowTagEvent.Raise(this, new WorkflowArgs(this));
			}
		}
		#endregion

        /// <summary>
        /// Does nothing when outputs are null, empty or lack the key.
        /// </summary>
        private void RemoveInputContextParameter(IDictionary<string, object> outputs)
        {
            if(outputs == null || outputs.Count == 0 || !outputs.ContainsKey("InputContextParameter"))
            {
                return;
            }

            outputs.Remove("InputContextParameter");
        }

		#region slave workflow Event handler
		/// <summary>
		/// Counts a child as started each time it reports the Running state; other states are
		/// ignored.
		/// </summary>
		private void OnBatchWorkflowStateChanged(object sender, WorkflowArgs workflowArgs)
		{

			if (workflowArgs == null || workflowArgs.Workflow.State != WorkflowState.Running) return;

			lock (_countsLock)
			{
				_workflowStarted++;
			}
			UpdateCount();

		}

        private void OnBatchWorkflowCompleted(object sender, WorkflowCompleteEventArgs e)
        {
            // The scheduler is told first; a non-visible batch also reports the child to the
            // master directly.
            WorkflowScheduler.Complete(e.Workflow.InstanceId);

            if(!_batchIsVisible)
            {
                MasterWorkflow.ProcessSlaveWorkflowComplete(new WorkflowSlaveEventArgs(MasterWorkflow, e.Workflow as ISlaveWorkflow, e.OutputParameters));
            }

            var wf = sender as IWorkflow;
            Unsubscribe(wf);
            
            lock (_completedOutputsLock)
            {
                _completedOutputs.Add(e);
            }

            lock (_countsLock)
            {
                // The output is stored before the completion is counted, so the wait loop cannot
                // end before the last output is in the list.
                _workflowCompleted++;
            }
            UpdateCount();
        }

        /// <summary>
        /// Removes the completion, failure and data-request handlers and this child's key from
        /// AdditionnalKeys; the state handler stays attached.
        /// </summary>
        private void Unsubscribe(IWorkflow wf)
        {
            if(wf != null)
            {
                wf.WorkflowCompletedEvent.Event -= OnBatchWorkflowCompleted;
                wf.WorkflowFailureEvent.Event -= OnBatchFailure;
                wf.WorkflowRequestDataEvent.Event -= OnBatchRequestData;
                // Checked once without the lock to skip locking in the common case, then again
                // under it before the list is replaced.
                if (wf.Key != null && AdditionnalKeys != null && AdditionnalKeys.Contains(wf.Key))
                {
                    lock (_lockAdditionalKeys)
                    {
                        if (wf.Key != null && AdditionnalKeys != null && AdditionnalKeys.Contains(wf.Key))
                        {
                            var cloneAdditionalKeys = new List<AdditionnalKeyIdentifier>(AdditionnalKeys.Where(ak => ak.Key != wf.Key));
                            SetAdditionnalKeys(cloneAdditionalKeys);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a low-severity duplicate-workflow notification; with no workflow it uses the
        /// localized DuplicateRxWF resource instead of a formatted message.
        /// </summary>
        private WorkflowNotification GetCannotCreateWfNotification(IWorkflow wf)
        {
            string resourceDisplayName = null;
            WorkflowOwner owner = wf?.Owner;
            if(owner == null)
            {
                var slaveWf = wf as ISlaveWorkflow;
                if (slaveWf != null)
                {
                    // get the child of the masterWf
                    var firstOwner = slaveWf.MasterWorkflow.Slaves.FirstOrDefault(i => i.Value.Owner != null);
                    // FirstOrDefault on the slaves dictionary yields a pair with a null Value when
                    // no slave has an owner.
                    if (firstOwner.Value != null)
                    {
                        owner = firstOwner.Value.Owner;
                    }

                    if (slaveWf.MasterWorkflow is IConsultPatientGroupWorkflow masterGroupWorkflow && 
                        masterGroupWorkflow.Tags != null && masterGroupWorkflow.Tags.Length > 0)
                    {
                        // For a patient group master, its GroupInfo tag supplies the resource
                        // display name in the message.
                        resourceDisplayName = masterGroupWorkflow.Tags[WorkflowTagDefinition.GroupInfo.Index];
                    }
                }
            }
            var observers = wf?.Observers;
            string formatedMessage = null, formatedSimpleFormatMessage = null;
            if (wf != null)
            {
                wf.WorkflowType.FormatAlreadyInUse(wf.RequestedActionWorkflowType, wf.Tags, wf.AdditionnalKeys, owner, observers, resourceDisplayName, true, out formatedMessage, out formatedSimpleFormatMessage);
            }

            var workflowNotification = new WorkflowErrorNotificationDataContract
            {
                NotificationName = "DuplicateWorkflow",
                Severity = ErrorSeverity.Low,
                MustManageNotification = true,
                Message = wf == null ? GetLocalizedMessage("DuplicateRxWF") : new SoftwareLanguageDictionary(new StringDataContract(formatedMessage)),
                Identifier = new SoftwareLanguageDictionary(new StringDataContract(formatedSimpleFormatMessage)),
                NotificationIdentifier = NotificationIdentifier.DuplicateWorkflowNotification
            };
            return workflowNotification;
        }

        private static SoftwareLanguageDictionary GetLocalizedMessage(string resourceName, params object[] args)
        {
            return SoftwareLanguageDictionary.GetLocalizedMessage(Resources.WorkflowBase.ResourceManager, resourceName, args);
        }

        /// <summary>
        /// Returns the given parameter unchanged unless the batch outputs carry a non-null
        /// InputContextParameter, which then replaces it.
        /// </summary>
        protected virtual IWorkflowContextParameter GetWorkflowContextParameter(IWorkflowContextParameter workflowContextParam, TBatchInput input, IDictionary<string, object> initOutputs)
        {
            if(initOutputs == null || initOutputs.Count == 0 || !initOutputs.ContainsKey("InputContextParameter"))
            {
                return workflowContextParam;
            }

            var inputContextParam = (InputContextParameter)initOutputs["InputContextParameter"];

            if(inputContextParam == null)
            {
                return workflowContextParam;
            }

            return LoadInputContextParameterBase.ReplaceInputContextParameter(workflowContextParam, inputContextParam);
        }

        /// <summary>
        /// Get the workflow parameters needed for the detach wf
        /// </summary>
        /// <param name="workflowContextParameter"></param>
        /// <returns></returns>
        protected virtual IEnumerable<WorkflowParameter> GetDetachMasterParameters(IWorkflowContextParameter workflowContextParameter)
        {
            // By default the detach master is created with no parameters.
            return new List<WorkflowParameter>();
        }

        /// <summary>
        /// A null argument still counts as a request needing input and leads to a detach.
        /// </summary>
        private void OnBatchRequestData(object sender, WorkflowRequestDataArgs e)
        {
            if(e != null && e.Arguments != null && _batchManagedRequests.Contains(e.Arguments.RequestName))
            {
                return;
            }
            lock (_countsLock)
            {
                _workflowThatNeedsUserInput++;
            }

            try
            {
                // If detaching throws, the child is removed from the master, marked failed and
                // killed so it cannot stay in the batch.
                Detach(sender);
            }
            catch (Exception ex)
            {
                var newEx = new Exception("Cannot detach the slave workflow properly (RequestName: " + e?.Arguments?.RequestName + "), no choice to kill it.", ex);
                LogToDiagnostic(newEx, ErrorCode.SOFTWARE_FAILURE);

                var wf = sender as ISlaveWorkflow;
                if (wf == null) return;

                ISlaveWorkflow unused;
                MasterWorkflow.RemoveSlaveWorkflow(wf.InstanceId, out unused);
                wf.State = WorkflowState.Failed;
                wf.Kill();
            }
        }

        /// <summary>
        /// Counts the failure and detaches the child; a detach error is only logged.
        /// </summary>
        private void OnBatchFailure(object sender, WorkflowArgs e)
        {
            lock (_countsLock)
            {
                _workflowThatFailed++;
            }

            try
            {
                Detach(sender);
            }
            catch (Exception ex)
            {
                LogToDiagnostic(ex, ErrorCode.SOFTWARE_FAILURE);
            }
        }

        /// <summary>
        /// Hook for the instance id the detach master is created with; a fresh id by default.
        /// </summary>
        protected virtual Guid GetNewInstanceIdFromDetachedWorkflow(ISlaveWorkflow wf)
        {
            return Guid.NewGuid();
        }
       
        
        /// <summary>
        /// Moves a failed or input-waiting child out of the batch into its own master workflow,
        /// running under the child's tenant and user context.
        /// </summary>
        private void Detach(object sender)
        {
            var wf = sender as ISlaveWorkflow;
            if (wf == null) return;

            try
            {
                // Unsubscribe to event
                Unsubscribe(wf);

                //Detach
                using (// Set CurrentContext instead of simply change CurrentUser, because another request may have the same auth id 
                        new CurrentContext(new Tenant(wf.ActiveUserContext.TenantId, wf.ActiveUserContext.TenantUniqueId, wf.ActiveUserContext.TenantName), wf.ActiveUserContext, null))
                {
                    var newInstanceId = GetNewInstanceIdFromDetachedWorkflow(wf);
                    var masterWf = CreateMasterWorkflow(_detachMasterWorkflowType, wf.Owner, wf.ActiveUserContext, newInstanceId, GetDetachMasterParameters(wf.WorkflowContextParameter));

                    // A different id back means an existing master was returned, so it is neither
                    // announced nor scheduled, only used as the move target.
                    if(masterWf.InstanceId == newInstanceId)
                    {
                        WorkflowCreatedEvent.Raise(this, new WorkflowArgs(masterWf));
                        //Set and run new master workflow
                        WorkflowScheduler.ScheduleRunWorkflow(newInstanceId, 1, ActiveUserContext.TenantId, wf.WorkflowType);
                    }

                    Move(wf.InstanceId, MasterWorkflow, masterWf as IMasterWorkflow, true);
                }
            }
            finally
            {
                // Runs even when detaching fails, so the wait loop's target always drops; 4
                // children with 1 needing input leave a target of 3.
                lock (_countsLock)
                {
                    _workflowStillInBatch--;
                }
                UpdateCount();
            }
        }
        #endregion

        /// <summary>
        /// Only stores the context parameter; the hierarchy is always accepted.
        /// </summary>
        protected override bool ValidateWorkflowHierarchy(IMasterWorkflow masterWorkflow, IWorkflowContextParameter contextParameter)
        {
            this.SetWorkflowContextParameter(contextParameter);
            return true;
        }
    }
}
