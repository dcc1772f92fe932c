/*
 * Routes workflow requests for each tenant to its own WorkflowController, created on first use and
 * kept in a concurrent dictionary keyed by tenant id, and turns that controller's events into
 * notifications published on topic strings. Public entry points deserialize a JSON request
 * contract, take the tenant and user from GlobalContext, call the matching controller method and
 * serialize any result into a JsonDataContract. Creation runs through CreateWorkflow, which takes
 * a master or slave path from the resolved workflow type, publishes a Create notice for visible
 * workflows and queues the run on the one shared scheduler. That scheduler calls back into
 * RunWorkflow and HandleRunWorkflowException, both wired in the static constructor. Initialize
 * must set NodeParameters before any controller is built, because the factory hands them to each
 * new controller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Node;
using Infrastructure.Common.Notification;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Server.Helper.AnalyticData;
using Infrastructure.Server.Notification;
using Infrastructure.Server.Context;
using Infrastructure.Workflow.EventArguments;
using Infrastructure.Workflow.Exceptions;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Interfaces.Workflow;
using Infrastructure.Workflow.Notifications;
using Infrastructure.Workflow.Scheduler;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow
{
	/// <summary>
	/// All members are static, so every caller in the process shares the same per-tenant
	/// controllers and the same scheduler.
	/// </summary>
	public static class WorkflowServer
	{
		/// <summary>
		/// One controller per tenant id. Entries are added through GetController and nothing in
		/// this class removes them, so a tenant's controller, with its event wiring and
		/// notification pool, lives until the process ends.
		/// </summary>
		private static readonly ConcurrentDictionary<int, WorkflowController> Controllers;

		/// <summary>
		/// Shared by every tenant's controller: the factory assigns it to each new controller,
		/// OnWorkflowOwnerObserversChanged updates priorities on it, and Uninitialize stops it.
		/// </summary>
		public static readonly IWorkflowScheduler WorkflowScheduler;

		/// <summary>
		/// Set only by Initialize and read by the controller factory, so controllers built before
		/// Initialize receive a null value.
		/// </summary>
		public static ApplicationNodeParameters NodeParameters
		{
			get;
			private set;
		}

		public static void Initialize(ApplicationNodeParameters nodeParameters)
		{
			if (nodeParameters == null)
			{
				// A null argument is rejected with InvalidEnumArgumentException, not
				// ArgumentNullException, so callers catching by type must expect that type.
				throw new InvalidEnumArgumentException(string.Format("{0} must be provided.", typeof(ApplicationNodeParameters).Name));
			}
			WorkflowServer.NodeParameters = nodeParameters;
			// Builds the controller for tenant id 3 at startup, but only when both synchronization
			// contexts exist and their summed thread counts exceed -1; in every other case that
			// controller is created lazily on first use like any other tenant's.
			if (WorkflowBase.BatchSynchronizationContext != null && WorkflowBase.ResponsiveSynchronizationContext != null && WorkflowBase.BatchSynchronizationContext.ThreadCount + WorkflowBase.ResponsiveSynchronizationContext.ThreadCount > -1)
			{
				WorkflowServer.GetController(3);
			}
		}

		/// <summary>
		/// Stops the shared scheduler before disposing the responsive context and then the batch
		/// context. Controllers are left in the dictionary.
		/// </summary>
		public static void Uninitialize()
		{
			WorkflowServer.WorkflowScheduler.Stop();
			WorkflowBase.ResponsiveSynchronizationContext.Dispose();
			WorkflowBase.BatchSynchronizationContext.Dispose();
		}

		/// <summary>
		/// Lazily creates the tenant's controller. With a factory delegate,
		/// ConcurrentDictionary.GetOrAdd may run the factory more than once when two threads ask
		/// for a new tenant at the same moment; only one result is stored and returned to both, and
		/// the other instance, already wired to events and given a notification pool, is dropped.
		/// </summary>
		private static WorkflowController GetController(int tenantId)
		{
			return WorkflowServer.Controllers.GetOrAdd(tenantId, new Func<int, WorkflowController>(WorkflowServer.WorkflowControllerFactory));
		}

		private static WorkflowController WorkflowControllerFactory(int tenantId)
		{
			// Resolves the controller from the Unity container with overrides for the node
			// parameters and for the tenant. The tenant id is narrowed to short here, so ids
			// outside the short range wrap to a different value.
			WorkflowController orCreateNewInstance = GlobalContainer.Unity.Resolve<WorkflowController>(new ResolverOverride[]
			{
				new DependencyOverride<ApplicationNodeParameters>(WorkflowServer.NodeParameters),
				new DependencyOverride<ITenant>(new Tenant((short)tenantId, null))
			});
			// Locks the new instance while its scheduler, event handlers and notification pool are
			// attached, so another thread locking on the same controller waits until it is fully
			// wired.
			lock (orCreateNewInstance)
			{
				orCreateNewInstance.WorkflowScheduler = WorkflowServer.WorkflowScheduler;
				// Every handler below captures tenantId from the factory call, so a controller's
				// events always publish under its own tenant. Each one runs inside
				// DoTryCatchAction, so a failure while publishing is logged and does not propagate
				// back to the controller code that raised the event.
				orCreateNewInstance.WorkflowCompletedEvent.Event += delegate(object sender, WorkflowCompleteEventArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnCompleted(tenantId, args.Workflow, args.OutputParameters);
					});
				};
				orCreateNewInstance.WorkflowSlaveCompletedEvent.Event += delegate(object sender, WorkflowSlaveEventArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnSlaveCompleted(tenantId, args.MasterWorkflow, args.Workflow, args.OutputParameters);
					});
				};
				orCreateNewInstance.WorkflowRequestDataEvent.Event += delegate(object sender, WorkflowRequestDataArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnRequestData(tenantId, args);
					});
				};
				orCreateNewInstance.WorkflowFailureEvent.Event += delegate(object sender, WorkflowArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnWorkflowFailure(tenantId, args.Workflow);
					});
				};
				orCreateNewInstance.WorkflowOwnerObserversEvent.Event += delegate(object sender, WorkflowArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnWorkflowOwnerObserversChanged(tenantId, args.Workflow);
					});
				};
				orCreateNewInstance.WorkflowMilestoneUpdateEvent.Event += delegate(object sender, WorkflowMilestoneUpdateEventArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnUpdateMilestone(tenantId, args.MilestoneUpdate);
					});
				};
				// Workflow events carry a Broadcast flag that PublishWorkflowEvent uses to choose
				// between the tenant-wide topic and the per-instance topic.
				orCreateNewInstance.WorkflowEvent.Event += delegate(object sender, WorkflowBaseEventArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.PublishWorkflowEvent(tenantId, args.Workflow, args.WorkflowEvent, args.Broadcast);
					});
				};
				orCreateNewInstance.WorkflowTagEvent.Event += delegate(object sender, WorkflowArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnWorkflowTagChanged(tenantId, args.Workflow);
					});
				};
				orCreateNewInstance.WorkflowKeyEvent.Event += delegate(object sender, WorkflowArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnWorkflowKeyChanged(tenantId, args.Workflow);
					});
				};
				orCreateNewInstance.WorkflowFlagEvent.Event += delegate(object sender, WorkflowArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnWorkflowFlagChanged(tenantId, args.Workflow);
					});
				};
				orCreateNewInstance.WorkflowDsqEvent.Event += delegate(object sender, WorkflowBaseEventArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnWorkflowDsqEvent(tenantId, args.Workflow, args.WorkflowEvent);
					});
				};
				orCreateNewInstance.WorkflowStateEvent.Event += delegate(object sender, WorkflowArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnWorkflowStateChanged(tenantId, args.Workflow);
					});
				};
				orCreateNewInstance.WorkflowCreatedEvent.Event += delegate(object sender, WorkflowArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnWorkflowCreated(tenantId, args.Workflow);
					});
				};
				orCreateNewInstance.WorkflowKickUserEvent.Event += delegate(object sender, WorkflowKickUserArgs args)
				{
					WorkflowServer.DoTryCatchAction(delegate
					{
						WorkflowServer.OnWorkflowKickUserChanged(tenantId, args.UserUniqueId);
					});
				};
				// Each controller gets a notification pool bound to its tenant id. Exceptions
				// reported by the pool are wrapped in a WorkflowNotificationException and logged
				// without a user context.
				orCreateNewInstance.NotificationPool = new ControllerWorkflowNotificationPool(tenantId);
				orCreateNewInstance.NotificationPool.ExceptionEvent.Event += delegate(object sender, WorkflowNotificationExceptionEventArgs args)
				{
					WorkflowServer.HandleException(new WorkflowNotificationException(null, "An error occured in the Notification Pool.", args.Exception), null);
				};
			}
			return orCreateNewInstance;
		}

		/// <summary>
		/// Sums GetAllWorkflowCount over every tenant's controller. An empty dictionary sums to 0;
		/// for example, two tenants holding 4 and 6 workflows give 10. The result is cast to long
		/// after summing.
		/// </summary>
		public static long GetWorkflowCount()
		{
			if (WorkflowServer.Controllers == null)
			{
				return 0L;
			}
			return (long)WorkflowServer.Controllers.Sum((KeyValuePair<int, WorkflowController> c) => c.Value.GetAllWorkflowCount());
		}

		/// <summary>
		/// Publishes a failure notice on the Failure command topic for the tenant. The payload
		/// holds only the instance id and a High severity, with no exception details.
		/// </summary>
		private static void OnWorkflowFailure(int tenantId, IWorkflow wf)
		{
			ReceiveWorkflowCommand receiveWorkflowCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Failure, tenantId);
			FaultExceptionNotificationDataContract data = new FaultExceptionNotificationDataContract
			{
				Severity = FaultExceptionSeverity.High
			};
			NotificationServer.Publish<WorkflowFailure>(receiveWorkflowCommand.ToString(), new WorkflowFailure
			{
				WorkflowInstanceId = wf.InstanceId,
				FailureNotification = data
			});
		}

		/// <summary>
		/// Tag, flag and state changes each publish only the instance id and the changed value, on
		/// the command topic for that kind of change.
		/// </summary>
		private static void OnWorkflowTagChanged(int tenantId, IWorkflow wf)
		{
			ReceiveWorkflowCommand receiveWorkflowCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateTag, tenantId);
			NotificationServer.Publish<WorkflowUpdateTags>(receiveWorkflowCommand.ToString(), new WorkflowUpdateTags
			{
				Tags = wf.Tags,
				WorkflowInstanceId = wf.InstanceId
			});
		}

		private static void OnWorkflowFlagChanged(int tenantId, IWorkflow wf)
		{
			ReceiveWorkflowCommand receiveWorkflowCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateFlags, tenantId);
			NotificationServer.Publish<WorkflowUpdateFlag>(receiveWorkflowCommand.ToString(), new WorkflowUpdateFlag
			{
				Flag = wf.Flag,
				WorkflowInstanceId = wf.InstanceId
			});
		}

		private static void OnWorkflowStateChanged(int tenantId, IWorkflow wf)
		{
			ReceiveWorkflowCommand receiveWorkflowCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateState, tenantId);
			NotificationServer.Publish<WorkflowUpdateState>(receiveWorkflowCommand.ToString(), new WorkflowUpdateState
			{
				WorkflowState = wf.State,
				WorkflowInstanceId = wf.InstanceId
			});
		}

		/// <summary>
		/// A slave is published with its master so that PublishWorkflowCreate also sends the
		/// slave-create notice on the master's topic; a non-slave passes a null master and gets
		/// only the Create command notice.
		/// </summary>
		private static void OnWorkflowCreated(int tenantId, IWorkflow workflow)
		{
			IMasterWorkflow masterWorkflow = null;
			ISlaveWorkflow slaveWorkflow = workflow as ISlaveWorkflow;
			if (slaveWorkflow != null)
			{
				masterWorkflow = slaveWorkflow.MasterWorkflow;
			}
			WorkflowServer.PublishWorkflowCreate(tenantId, masterWorkflow, workflow, false);
		}

		/// <summary>
		/// Publishes the end notice first (the master-end topic when masterWorkflow is null,
		/// otherwise the slave-end topic under the master), then a Delete on the command topic.
		/// Subscribers therefore receive the WorkflowEnd before the Delete, and the Delete payload
		/// carries a second WorkflowEnd built from the same values.
		/// </summary>
		private static void PublishWorkflowDelete(int tenantId, IMasterWorkflow masterWorkflow, IWorkflow wf, IDictionary<string, object> outputs = null)
		{
			if (masterWorkflow == null)
			{
				WorkflowServer.PublishWorkflowMasterEnd(tenantId, wf, outputs);
				// For these two workflow types only, blocks the calling thread for one second
				// between the master-end notice and the Delete notice. This runs on whatever
				// thread raised the completion event.
				if (wf.WorkflowType == WorkflowType.CreateMasterSlaveAfterIEC || wf.WorkflowType == WorkflowType.VerifyPrescription)
				{
					Thread.Sleep(1000);
				}
			}
			else
			{
				WorkflowServer.PublishWorkflowSlaveEnd(tenantId, masterWorkflow, wf, outputs);
			}
			// Fetches the tenant's controller, creating it if none exists yet, only to read its
			// current workflow count for the payload.
			WorkflowController controller = WorkflowServer.GetController(tenantId);
			WorkflowDelete data = new WorkflowDelete
			{
				WorkflowTotalCount = controller.GetWorkflowCount(),
				WorkflowInstanceId = wf.InstanceId,
				MasterWorkflowInstanceId = ((masterWorkflow == null) ? Guid.Empty : masterWorkflow.InstanceId),
				WorkflowEnd = WorkflowServer.GetWorkflowEnd(masterWorkflow, wf, outputs)
			};
			NotificationServer.Publish<WorkflowDelete>(new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Delete, tenantId).ToString(), data);
		}

		private static void OnWorkflowKeyChanged(int tenantId, IWorkflow wf)
		{
			ReceiveWorkflowCommand receiveWorkflowCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateKey, tenantId);
			NotificationServer.Publish<WorkflowKey>(receiveWorkflowCommand.ToString(), new WorkflowKey
			{
				Key = wf.Key,
				AdditionnalKeys = wf.AdditionnalKeys,
				WorkflowInstanceId = wf.InstanceId
			});
		}

		/// <summary>
		/// After publishing the new owner and observers, pushes wf.Priority to the scheduler, so a
		/// queued run's priority follows the workflow whenever ownership changes.
		/// </summary>
		private static void OnWorkflowOwnerObserversChanged(int tenantId, IWorkflow wf)
		{
			WorkflowOwnerObservers data = new WorkflowOwnerObservers
			{
				Owner = wf.Owner,
				Observers = wf.Observers,
				WorkflowInstanceId = wf.InstanceId
			};
			ReceiveWorkflowCommand receiveWorkflowCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateOwnerObservers, tenantId);
			NotificationServer.Publish<WorkflowOwnerObservers>(receiveWorkflowCommand.ToString(), data);
			// The scheduler is keyed by instance id alone, so this call does not involve the
			// tenant id.
			WorkflowServer.WorkflowScheduler.SetPriority(wf.InstanceId, wf.Priority);
		}

		/// <summary>
		/// Publishes only the user's unique id on the KickUser command topic; the payload names no
		/// workflow.
		/// </summary>
		private static void OnWorkflowKickUserChanged(int tenantId, Guid userUniqueId)
		{
			WorkflowKickUser data = new WorkflowKickUser
			{
				UserUniqueId = userUniqueId
			};
			ReceiveWorkflowCommand receiveWorkflowCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.KickUser, tenantId);
			NotificationServer.Publish<WorkflowKickUser>(receiveWorkflowCommand.ToString(), data);
		}

		/// <summary>
		/// Builds a single WorkflowCreate payload holding the tenant's current count and the
		/// workflow item, and reuses it for both topics. For a slave of master M in tenant 5,
		/// without the skip flag, it goes first to "/5/WorkflowSlaveCreate/M" and then to the
		/// Create command topic; with the flag, or for a master, only the command topic is used.
		/// </summary>
		private static void PublishWorkflowCreate(int tenantId, IMasterWorkflow masterWorkflow, IWorkflow wf, bool skipPublishSlaveCreatedComplete = false)
		{
			WorkflowController controller = WorkflowServer.GetController(tenantId);
			WorkflowCreate data = new WorkflowCreate
			{
				WorkflowTotalCount = controller.GetWorkflowCount(),
				Item = WorkflowController.GetWorkflowItem(wf)
			};
			if (masterWorkflow != null && !skipPublishSlaveCreatedComplete)
			{
				WorkflowServer.PublishWorkflowSlaveCreate(tenantId, masterWorkflow, data);
			}
			NotificationServer.Publish<WorkflowCreate>(new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Create, tenantId).ToString(), data);
		}

		/// <summary>
		/// Used after a kill. The Delete payload is built from the request's ids alone, so it has
		/// no total count and no WorkflowEnd, and no master-end or slave-end notice is sent.
		/// </summary>
		private static void PublishKilledWorkflowMasterEnd(int tenantId, WorkflowInstanceDataContract workflowInstanceId)
		{
			WorkflowDelete data = new WorkflowDelete
			{
				WorkflowInstanceId = workflowInstanceId.InstanceId,
				MasterWorkflowInstanceId = workflowInstanceId.MasterInstanceId
			};
			NotificationServer.Publish<WorkflowDelete>(new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Delete, tenantId).ToString(), data);
		}

		/// <summary>
		/// A missing master, owner or last owner maps to Guid.Empty. Outputs are copied into a new
		/// dictionary, so later changes to the caller's dictionary do not alter the payload, though
		/// the values themselves are shared.
		/// </summary>
		private static WorkflowEnd GetWorkflowEnd(IMasterWorkflow masterWorkflow, IWorkflow wf, IDictionary<string, object> outputs)
		{
			return new WorkflowEnd
			{
				WorkflowInstanceId = wf.InstanceId,
				Outputs = ((outputs == null) ? null : new Dictionary<string, object>(outputs)),
				State = wf.State,
				MasterWorkflowInstanceId = ((masterWorkflow == null) ? Guid.Empty : masterWorkflow.InstanceId),
				OwnerUniqueId = ((wf.Owner == null) ? Guid.Empty : wf.Owner.UniqueId),
				LastOwnerUniqueId = ((wf.LastOwner == null) ? Guid.Empty : wf.LastOwner.UniqueId),
				Key = wf.Key,
				Type = wf.WorkflowType
			};
		}

		private static void PublishWorkflowMasterEnd(int tenantId, IWorkflow wf, IDictionary<string, object> outputs)
		{
			WorkflowEnd data = WorkflowServer.GetWorkflowEnd(null, wf, outputs);
			// The topic is keyed by the workflow's own instance id; for tenant 2 it reads
			// "/2/WorkflowMasterEnd/" followed by that id.
			NotificationServer.Publish<WorkflowEnd>(string.Format("/{0}/WorkflowMasterEnd/{1}", tenantId, wf.InstanceId), data);
		}

		private static void PublishWorkflowSlaveCreate(int tenantId, IWorkflow masterWorkflow, WorkflowCreate workflowCreate)
		{
			NotificationServer.Publish<WorkflowCreate>(string.Format("/{0}/WorkflowSlaveCreate/{1}", tenantId, masterWorkflow.InstanceId), workflowCreate);
		}

		private static void PublishWorkflowSlaveEnd(int tenantId, IMasterWorkflow masterWorkflow, IWorkflow wf, IDictionary<string, object> outputs = null)
		{
			// The slave-end topic is keyed by the master's instance id, so one subscription on a
			// master receives the end of each of its slaves.
			string topic = string.Format("/{0}/WorkflowSlaveEnd/{1}", tenantId, masterWorkflow.InstanceId);
			WorkflowEnd data = WorkflowServer.GetWorkflowEnd(masterWorkflow, wf, outputs);
			NotificationServer.Publish<WorkflowEnd>(topic, data);
		}

		private static void OnUpdateMilestone(int tenantId, MilestoneUpdate update)
		{
			NotificationServer.Publish<MilestoneUpdate>(new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.MilestoneUpdate, tenantId).ToString(), update);
		}

		/// <summary>
		/// The payload identifies the workflow and carries the request's default value and version.
		/// </summary>
		private static void OnRequestData(int tenantId, WorkflowRequestDataArgs args)
		{
			WorkflowRequestDataContract data = new WorkflowRequestDataContract(WorkflowController.GetWorkflowIdentifier(args.Workflow))
			{
				DefaultValue = args.Arguments.RequestValue,
				Version = args.Arguments.Version
			};
			// A channel named by the request takes precedence. A null or empty channel falls back
			// to "/{tenant}/WorkflowRequestData/{instance}/{requestName}".
			string topic = args.Arguments.SpecificChanel;
			if (string.IsNullOrEmpty(topic))
			{
				topic = string.Format("/{0}/WorkflowRequestData/{1}/{2}", tenantId, args.Workflow.InstanceId, args.Arguments.RequestName);
			}
			NotificationServer.Publish<WorkflowRequestDataContract>(topic, data);
		}

		/// <summary>
		/// Completion events from the controller are handled as non-slave ends, because the master
		/// is passed as null.
		/// </summary>
		private static void OnCompleted(int tenantId, IWorkflow wf, IDictionary<string, object> outputs)
		{
			WorkflowServer.PublishWorkflowDelete(tenantId, null, wf, outputs);
			// Metrics skip workflows created with ImplicitCreate. The completion time is the whole
			// number of milliseconds between CreationDate and DateTime.UtcNow, sent as a string; a
			// workflow created 2.5 seconds earlier reports "2500".
			if (!((CreationOptions)wf.CreationOptions).HasFlag(CreationOptions.ImplicitCreate))
			{
				DataAnalyticLogger.PostMetricData(AnalyticMetricType.WorkflowCompletionTime, ((long)(DateTime.UtcNow - wf.CreationDate).TotalMilliseconds).ToString(), AnalyticCategory.Workflow, new List<AnalyticTag>
				{
					new AnalyticTag(AnalyticTagType.WorkflowType, wf.WorkflowType.ToString()),
					new AnalyticTag(AnalyticTagType.Tenant, tenantId.ToString())
				});
				DataAnalyticLogger.IncrementMetricCounter(AnalyticMetricType.WorkflowCompletionCount, AnalyticCategory.Workflow, new List<AnalyticTag>
				{
					new AnalyticTag(AnalyticTagType.WorkflowType, wf.WorkflowType.ToString()),
					new AnalyticTag(AnalyticTagType.Tenant, tenantId.ToString())
				});
			}
		}

		/// <summary>
		/// Slave notices depend on the slave's state: Enabled republishes it as a Create under its
		/// master; Completed, CreateAborted and Invalidated publish its end and Delete and record
		/// the same metrics as OnCompleted; any other state publishes nothing.
		/// </summary>
		private static void OnSlaveCompleted(int tenantId, IMasterWorkflow masterWorkflow, IWorkflow wf, IDictionary<string, object> outputs)
		{
			switch (wf.State)
			{
			case WorkflowState.Enabled:
				WorkflowServer.PublishWorkflowCreate(tenantId, masterWorkflow, wf, false);
				break;
			case WorkflowState.Completed:
			case WorkflowState.CreateAborted:
			case WorkflowState.Invalidated:
				WorkflowServer.PublishWorkflowDelete(tenantId, masterWorkflow, wf, outputs);
				if (!((CreationOptions)wf.CreationOptions).HasFlag(CreationOptions.ImplicitCreate))
				{
					DataAnalyticLogger.PostMetricData(AnalyticMetricType.WorkflowCompletionTime, ((long)(DateTime.UtcNow - wf.CreationDate).TotalMilliseconds).ToString(), AnalyticCategory.Workflow, new List<AnalyticTag>
					{
						new AnalyticTag(AnalyticTagType.WorkflowType, wf.WorkflowType.ToString()),
						new AnalyticTag(AnalyticTagType.Tenant, tenantId.ToString())
					});
					DataAnalyticLogger.IncrementMetricCounter(AnalyticMetricType.WorkflowCompletionCount, AnalyticCategory.Workflow, new List<AnalyticTag>
					{
						new AnalyticTag(AnalyticTagType.WorkflowType, wf.WorkflowType.ToString()),
						new AnalyticTag(AnalyticTagType.Tenant, tenantId.ToString())
					});
				}
				break;
			}
		}

		private static void PublishWorkflowEvent(int tenantId, IWorkflow wf, WorkflowEvent data, bool broadcast)
		{
			// A broadcast goes to the tenant-wide "/{tenant}/WorkflowEvent" topic; otherwise the
			// instance id is appended, so only that workflow's subscribers receive it.
			string topic = broadcast ? string.Format("/{0}/WorkflowEvent", tenantId) : string.Format("/{0}/WorkflowEvent/{1}", tenantId, wf.InstanceId);
			NotificationServer.Publish<WorkflowEvent>(topic, data);
		}

		private static void OnWorkflowDsqEvent(int tenantId, IWorkflow wf, WorkflowEvent data)
		{
			// DSQ events are routed by the workflow's active user's UserUid rather than by
			// instance id.
			NotificationServer.Publish<WorkflowEvent>(string.Format("/{0}/DSQ/{1}", tenantId, wf.ActiveUserContext.UserUid), data);
		}

		/// <summary>
		/// Runs the action and logs any exception it throws under the workflow error code with no
		/// user context; nothing is rethrown, and a null action does nothing.
		/// </summary>
		private static void DoTryCatchAction(Action action)
		{
			try
			{
				if (action != null)
				{
					action();
				}
			}
			catch (Exception exception)
			{
				WorkflowServer.HandleException(exception, null);
			}
		}

		/// <summary>
		/// Resolves the application logger from the container on every call; a given user context
		/// is attached to the log entry.
		/// </summary>
		private static void HandleException(Exception exception, IUserContext userContext)
		{
			GlobalContainer.Unity.Resolve<IApplicationLogger>(new ResolverOverride[0]).LogError(exception, ErrorCode.E23_WFException, userContext);
		}

		/// <summary>
		/// Creates one workflow for the current user and returns its item as JSON. When ReturnStash
		/// is set, the item is wrapped together with the workflow's stash.
		/// </summary>
		public static JsonDataContract Create(WorkflowJsonDataContract instanceJsonDataContract)
		{
			CreateWorkflowDataContract createWorkflowDataContract = WorkflowServer.GetCreateWorkflowDataContract(instanceJsonDataContract);
			// ReturnStash is tested as a bit mask, so other option bits set alongside it do not
			// affect the result.
			bool stashCreationOptions = (createWorkflowDataContract.CreationOptions & CreationOptions.ReturnStash) == CreationOptions.ReturnStash;
			IWorkflow wf = WorkflowServer.CreateWorkflow(GlobalContext.CurrentUserContext, createWorkflowDataContract);
			// A null workflow is reported as a synthetic item built from the request's ids and
			// type, with state CreateAborted. With ReturnStash set, its stash is null.
			if (wf == null)
			{
				WorkflowItem workflowItem = new WorkflowItem
				{
					MasterInstanceId = createWorkflowDataContract.MasterUniqueId,
					InstanceId = createWorkflowDataContract.InstanceId,
					Type = createWorkflowDataContract.Type,
					State = WorkflowState.CreateAborted
				};
				if (stashCreationOptions)
				{
					return new JsonDataContract
					{
						Data = DataContractJsonSerializerHelper.Serialize(new WorkflowItemWithStash
						{
							ItemData = workflowItem,
							Stash = null
						})
					};
				}
				return new JsonDataContract
				{
					Data = DataContractJsonSerializerHelper.Serialize(workflowItem)
				};
			}
			else
			{
				WorkflowItem workflowItem = WorkflowController.GetWorkflowItem(wf);
				if (stashCreationOptions)
				{
					return new JsonDataContract
					{
						Data = DataContractJsonSerializerHelper.Serialize(new WorkflowItemWithStash
						{
							ItemData = workflowItem,
							Stash = WorkflowServer.GetStash(wf, workflowItem)
						})
					};
				}
				return new JsonDataContract
				{
					Data = DataContractJsonSerializerHelper.Serialize(workflowItem)
				};
			}
		}

		/// <summary>
		/// TryGetAllStash fills version through the ref argument. A null stash list yields null
		/// Items. Enumerable.Cast throws InvalidCastException if any element is not a
		/// WorkflowDataDataContract.
		/// </summary>
		private static WorkflowDataCollectionDataContract GetStash(IWorkflow workflow, WorkflowItem item)
		{
			StashVersion version = null;
			List<WorkflowInstanceDataContract> stash = workflow.TryGetAllStash(ref version);
			return new WorkflowDataCollectionDataContract
			{
				InstanceId = item.InstanceId,
				Items = ((stash != null) ? stash.Cast<WorkflowDataDataContract>().ToArray<WorkflowDataDataContract>() : null),
				Version = version
			};
		}

		public static CreateWorkflowDataContract GetCreateWorkflowDataContract(WorkflowJsonDataContract instanceJsonDataContract)
		{
			return DataContractJsonSerializerHelper.Deserialize<CreateWorkflowDataContract>(instanceJsonDataContract.Data);
		}

		/// <summary>
		/// Convenience overload: the owner comes from the given user context, and the workflow is
		/// scheduled to run right after creation.
		/// </summary>
		public static IWorkflow CreateWorkflow(IUserContext userContext, CreateWorkflowDataContract data)
		{
			return WorkflowServer.CreateWorkflow(userContext, data, OwnerHelper.GetOwner(userContext), true);
		}

		/// <summary>
		/// Schedules the run under the tenant of the workflow's active user context, not under the
		/// caller's tenant.
		/// </summary>
		public static void StartWorkingWorkflow(IWorkflow workflow)
		{
			WorkflowServer.WorkflowScheduler.ScheduleRunWorkflow(workflow.InstanceId, workflow.Priority, workflow.ActiveUserContext.TenantId, workflow.WorkflowType);
		}

		public static IWorkflow CreateWorkflow(IUserContext userContext, CreateWorkflowDataContract data, WorkflowOwner owner, bool startWorkingWorkflow)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			// Counts the creation attempt before anything is created, so creations that fail or
			// return null are counted too. ImplicitCreate requests are not counted, and the tenant
			// tag is null when no user context is given.
			if (!data.CreationOptions.HasFlag(CreationOptions.ImplicitCreate))
			{
				DataAnalyticLogger.IncrementMetricCounter(AnalyticMetricType.WorkflowCreationCount, AnalyticCategory.Workflow, new List<AnalyticTag>
				{
					new AnalyticTag(AnalyticTagType.WorkflowType, data.Type.ToString()),
					new AnalyticTag(AnalyticTagType.Tenant, (userContext != null) ? userContext.TenantId.ToString() : null)
				});
			}
			IMasterWorkflow masterWorkflow = null;
			IWorkflow workflow = null;
			// The controller is chosen from the user context's tenant, so this method needs a
			// non-null userContext.
			WorkflowController controller = WorkflowServer.GetController(userContext.TenantId);
			// Master types are tested first. A type that implements neither IMasterWorkflow nor
			// ISlaveWorkflow leaves workflow null, and the method returns null.
			if (WorkflowTypeResolver.Resolve(data.Type).GetInterface("IMasterWorkflow") != null)
			{
				workflow = controller.Create(WorkflowTypeResolver.Resolve(data.Type), owner, userContext, data.InstanceId, data.Parameters);
			}
			else if (WorkflowTypeResolver.Resolve(data.Type).GetInterface("ISlaveWorkflow") != null)
			{
				// A slave needs its master to already exist in the same tenant's controller. A
				// missing master, or one in Aborted state, raises a WorkflowException with an
				// empty tracking record list.
				masterWorkflow = (controller.FindWorkflow(data.MasterUniqueId) as IMasterWorkflow);
				if (masterWorkflow == null)
				{
					throw new WorkflowException(new Exception(string.Format("The Master Workflow could not be found '{0}'.", data.MasterUniqueId)), data.Type, data.InstanceId, data.MasterUniqueId, new List<System.Activities.Tracking.TrackingRecord>());
				}
				if (masterWorkflow.State == WorkflowState.Aborted)
				{
					throw new WorkflowException(new Exception("The Master Workflow is aborted, slave will not be created."), data.Type, data.InstanceId, data.MasterUniqueId, new List<System.Activities.Tracking.TrackingRecord>());
				}
				workflow = controller.Create(WorkflowTypeResolver.Resolve(data.Type), masterWorkflow, owner, userContext, data.InstanceId, data.Parameters, WorkflowVisibility.Self, null);
			}
			if (workflow == null)
			{
				return null;
			}
			// Options are stored on the workflow as an int; OnCompleted and OnSlaveCompleted cast
			// them back to test ImplicitCreate.
			workflow.CreationOptions = (int)data.CreationOptions;
			// A set RequestedActionWorkflowType leads to a duplicate-workflow notification. A
			// slave then returns null, which Create reports as CreateAborted and CreateBatch
			// skips; a master carries on and is still published and scheduled.
			if (workflow.RequestedActionWorkflowType != WorkflowType.Unknown)
			{
				workflow.WorkflowEventManager.SendNotification(WorkflowServer.GetCannotCreateWfNotification(workflow), true);
				if (!(workflow is IMasterWorkflow))
				{
					return null;
				}
			}
			// Workflows that are not visible are never announced.
			// IgnorePublishSlaveCreatedForMaster suppresses only the master's slave-create topic;
			// the Create command notice is still sent.
			if (workflow.IsVisible)
			{
				WorkflowServer.PublishWorkflowCreate(userContext.TenantId, masterWorkflow, workflow, data.CreationOptions.HasFlag(CreationOptions.IgnorePublishSlaveCreatedForMaster));
			}
			if (startWorkingWorkflow)
			{
				// Scheduling uses the caller's tenant id together with the workflow's instance id,
				// priority and type.
				WorkflowServer.WorkflowScheduler.ScheduleRunWorkflow(workflow.InstanceId, workflow.Priority, userContext.TenantId, workflow.WorkflowType);
			}
			return workflow;
		}

		/// <summary>
		/// Looks up a running instance of the given type by key. Masters are matched on key alone;
		/// slaves are matched under the master found by id, which is passed as null when no master
		/// has that id. Types of neither kind return null.
		/// </summary>
		public static IWorkflow GetExistingWorkflow(WorkflowType workflowType, KeyIdentifier targetWorkflowKey, Guid masterWorkflowInstanceId, IUserContext userContext)
		{
			WorkflowController controller = WorkflowServer.GetController(userContext.TenantId);
			if (WorkflowTypeResolver.Resolve(workflowType).GetInterface("IMasterWorkflow") != null)
			{
				return controller.GetExistingInstance(WorkflowTypeResolver.Resolve(workflowType), targetWorkflowKey, null);
			}
			if (WorkflowTypeResolver.Resolve(workflowType).GetInterface("ISlaveWorkflow") != null)
			{
				IMasterWorkflow masterWorkflow = controller.FindWorkflow(masterWorkflowInstanceId) as IMasterWorkflow;
				return controller.GetExistingInstance(WorkflowTypeResolver.Resolve(workflowType), targetWorkflowKey, masterWorkflow);
			}
			return null;
		}

		/// <summary>
		/// Returns the value of the first parameter named PrescriptionRxNumber, or an empty string
		/// when there is none. A non-string value makes the cast throw.
		/// </summary>
		private static string GetRxNumber(WorkflowParameter[] parameters)
		{
			string result = string.Empty;
			WorkflowParameter workflowParameter = parameters.FirstOrDefault((WorkflowParameter p) => p.Name == "PrescriptionRxNumber");
			if (workflowParameter != null)
			{
				result = (string)workflowParameter.Value;
			}
			return result;
		}

		private static SoftwareLanguageDictionary GetLocalizedMessage(string resourceName, params object[] args)
		{
			return SoftwareLanguageDictionary.GetLocalizedMessage(Resources.WorkflowBase.ResourceManager, resourceName, args);
		}

		/// <summary>
		/// FormatAlreadyInUse fills both out strings from the requested type, tags, keys, owner and
		/// observers. The text it produces becomes the message and the identifier of a Moderate
		/// error notification that must be managed.
		/// </summary>
		private static Infrastructure.DataContract.Workflow.Notification.WorkflowNotification GetCannotCreateWfNotification(IWorkflow wf)
		{
			string alreadyInUseMessage;
			string identifierMsg;
			wf.WorkflowType.FormatAlreadyInUse(wf.RequestedActionWorkflowType, wf.Tags, wf.AdditionnalKeys, wf.Owner, wf.Observers, null, true, out alreadyInUseMessage, out identifierMsg);
			return new WorkflowErrorNotificationDataContract
			{
				NotificationName = "DuplicateWorkflow",
				Severity = ErrorSeverity.Moderate,
				MustManageNotification = true,
				Message = ((wf == null) ? WorkflowServer.GetLocalizedMessage("DuplicateWorkflowNotification", new object[0]) : new SoftwareLanguageDictionary(new StringDataContract(alreadyInUseMessage))),
				Identifier = new SoftwareLanguageDictionary(new StringDataContract(identifierMsg)),
				NotificationIdentifier = new NotificationIdentifier?(NotificationIdentifier.ControlTableDuplicateWorkflowException),
				WorkflowType = wf.WorkflowType
			};
		}

		/// <summary>
		/// Scheduler callback, wired in the static constructor. It runs the instance on its
		/// tenant's controller, creating that controller if needed.
		/// </summary>
		private static void RunWorkflow(Guid workflowInstanceId, int tenantId)
		{
			WorkflowServer.GetController(tenantId).Run(workflowInstanceId);
		}

		/// <summary>
		/// Scheduler error callback. When the workflow can still be found, the error is logged with
		/// its active user context; otherwise it is logged without one.
		/// </summary>
		private static void HandleRunWorkflowException(Guid workflowInstanceId, int tenantId, Exception exception)
		{
			IWorkflow iworkflow = WorkflowServer.GetController(tenantId).FindWorkflow(workflowInstanceId);
			if (iworkflow != null)
			{
				WorkflowServer.HandleException(exception, iworkflow.ActiveUserContext);
				return;
			}
			WorkflowServer.HandleException(exception, null);
		}

		/// <summary>
		/// Creates every item in the batch without starting any of them during creation. Items
		/// flagged WillCompleteIfAllBatchIsOk get the current user as owner and are started at
		/// once; the rest get a null owner and are started only after the whole batch has been
		/// created, in creation order. An exception from one item stops the loop, and workflows
		/// already created or started remain.
		/// </summary>
		public static void CreateBatch(WorkflowJsonDataContract instanceJsonDataContract)
		{
			List<CreateWorkflowDataContract> batchItems = DataContractJsonSerializerHelper.Deserialize<List<CreateWorkflowDataContract>>(instanceJsonDataContract.Data);
			List<IWorkflow> deferredWorkflows = new List<IWorkflow>();
			foreach (CreateWorkflowDataContract batchItem in batchItems)
			{
				// When every item carries IgnorePublishSlaveCreatedForMaster, the last item has
				// that flag swapped for PublishSlaveCreatedForMaster. With three such items, the
				// first two skip the master's slave-create topic and the third publishes it. The
				// check rescans the whole list on each pass, and Last is compared by reference.
				if (batchItems.All((CreateWorkflowDataContract i) => i.CreationOptions.HasFlag(CreationOptions.IgnorePublishSlaveCreatedForMaster)) && batchItems.Last<CreateWorkflowDataContract>() == batchItem)
				{
					batchItem.CreationOptions = ((batchItem.CreationOptions & ~CreationOptions.IgnorePublishSlaveCreatedForMaster) | CreationOptions.PublishSlaveCreatedForMaster);
				}
				bool willCompleteIfAllBatchIsOk = batchItem.CreationOptions.HasFlag(CreationOptions.WillCompleteIfAllBatchIsOk);
				IWorkflow workflow = WorkflowServer.CreateWorkflow(GlobalContext.CurrentUserContext, batchItem, willCompleteIfAllBatchIsOk ? OwnerHelper.GetOwner(GlobalContext.CurrentUserContext) : null, false);
				if (workflow != null)
				{
					if (willCompleteIfAllBatchIsOk)
					{
						WorkflowServer.StartWorkingWorkflow(workflow);
					}
					else
					{
						deferredWorkflows.Add(workflow);
					}
				}
			}
			foreach (IWorkflow deferredWorkflow in deferredWorkflows)
			{
				WorkflowServer.StartWorkingWorkflow(deferredWorkflow);
			}
		}

		/// <summary>
		/// Returns the current tenant's workflow items as JSON; hidden workflows are included only
		/// when requested.
		/// </summary>
		public static JsonDataContract GetList(bool includeNotVisibleWorkflow)
		{
			List<WorkflowItem> workflowItems = WorkflowServer.GetController(GlobalContext.GetTenantId()).GetWorkflowItems(includeNotVisibleWorkflow);
			return new JsonDataContract
			{
				Data = DataContractJsonSerializerHelper.Serialize(workflowItems)
			};
		}

		public static JsonDataContract IsAnyWorkflowRunningForKeys(List<Guid> uniqueIds)
		{
			bool value = WorkflowServer.GetController(GlobalContext.GetTenantId()).IsAnyWorkflowRunningForKeys(uniqueIds);
			return new JsonDataContract
			{
				Data = DataContractJsonSerializerHelper.Serialize(value)
			};
		}

		public static JsonDataContract GetNotifications(WorkflowInstanceDataContract<WorkflowGetNotifications> instanceDataContract)
		{
			List<Infrastructure.DataContract.Workflow.Notification.WorkflowNotification> notifications = WorkflowServer.GetController(GlobalContext.GetTenantId()).GetNotifications(instanceDataContract.Data);
			return new JsonDataContract
			{
				Data = DataContractJsonSerializerHelper.Serialize(notifications)
			};
		}

		public static void SetData(WorkflowJsonDataContract instanceJsonDataContract)
		{
			// The submitted data is applied under the current user's context in the current
			// tenant.
			WorkflowSubmitDataContract data = DataContractJsonSerializerHelper.Deserialize<WorkflowSubmitDataContract>(instanceJsonDataContract.Data);
			WorkflowServer.GetController(GlobalContext.GetTenantId()).SetData(data, GlobalContext.CurrentUserContext);
		}

		public static void Exit(WorkflowInstanceDataContract instanceDataContract)
		{
			WorkflowServer.GetController(GlobalContext.GetTenantId()).Exit(GlobalContext.CurrentUserContext);
		}

		/// <summary>
		/// Stores one named value for an instance and returns the stash version produced by the
		/// controller.
		/// </summary>
		public static WorkflowInstanceDataContract<StashVersion> Stash(WorkflowJsonDataContract instanceJsonDataContract)
		{
			WorkflowDataDataContract workflowDataDataContract = DataContractJsonSerializerHelper.Deserialize<WorkflowDataDataContract>(instanceJsonDataContract.Data);
			StashVersion version = WorkflowServer.GetController(GlobalContext.GetTenantId()).Stash(workflowDataDataContract.InstanceId, workflowDataDataContract.RequestName, workflowDataDataContract.Data);
			return new WorkflowInstanceDataContract<StashVersion>
			{
				InstanceId = workflowDataDataContract.InstanceId,
				Data = version
			};
		}

		public static WorkflowInstanceDataContract<StashVersion> StashAll(WorkflowJsonDataContract instanceJsonDataContract)
		{
			WorkflowDataCollectionDataContract workflowDataCollectionDataContract = DataContractJsonSerializerHelper.Deserialize<WorkflowDataCollectionDataContract>(instanceJsonDataContract.Data);
			// ToDictionary throws ArgumentException when two items share a RequestName, so every
			// name in the collection must be unique.
			Dictionary<string, object> data = workflowDataCollectionDataContract.Items.ToDictionary((WorkflowDataDataContract k) => k.RequestName, (WorkflowDataDataContract v) => v.Data);
			StashVersion version = WorkflowServer.GetController(GlobalContext.GetTenantId()).StashAll(workflowDataCollectionDataContract.InstanceId, data);
			return new WorkflowInstanceDataContract<StashVersion>
			{
				InstanceId = workflowDataCollectionDataContract.InstanceId,
				Data = version
			};
		}

		public static JsonDataContract RetrieveStash(WorkflowInstanceDataContract<string> instanceDataContract)
		{
			WorkflowController controller = WorkflowServer.GetController(GlobalContext.GetTenantId());
			WorkflowDataDataContract data = new WorkflowDataDataContract
			{
				InstanceId = instanceDataContract.InstanceId,
				RequestName = instanceDataContract.Data,
				Data = controller.RetrieveStash(instanceDataContract.InstanceId, instanceDataContract.Data)
			};
			return new JsonDataContract
			{
				Data = DataContractJsonSerializerHelper.Serialize(data)
			};
		}

		public static JsonDataContract RetrieveStashes(WorkflowInstanceDataContract<Dictionary<Guid, string>> instanceDataContract)
		{
			WorkflowController controller = WorkflowServer.GetController(GlobalContext.GetTenantId());
			// Calls RetrieveStash once for each requested instance, using that entry's request
			// name, and returns the results keyed by instance id.
			Dictionary<Guid, object> data = instanceDataContract.Data.ToDictionary((KeyValuePair<Guid, string> workflowInstance) => workflowInstance.Key, (KeyValuePair<Guid, string> workflowInstance) => controller.RetrieveStash(workflowInstance.Key, workflowInstance.Value));
			return new JsonDataContract
			{
				Data = DataContractJsonSerializerHelper.Serialize(data)
			};
		}

		public static JsonDataContract RetrieveAllStash(WorkflowInstanceDataContract<StashVersion> instanceDataContract)
		{
			WorkflowDataCollectionDataContract data = WorkflowServer.GetController(GlobalContext.GetTenantId()).RetrieveAllStash(instanceDataContract);
			return new JsonDataContract
			{
				Data = DataContractJsonSerializerHelper.Serialize(data)
			};
		}

		public static JsonDataContract RetrieveAllContext(WorkflowInstanceDataContract instanceDataContract)
		{
			WorkflowDataCollectionDataContract data = WorkflowServer.GetController(GlobalContext.GetTenantId()).RetrieveAllContext(instanceDataContract);
			return new JsonDataContract
			{
				Data = DataContractJsonSerializerHelper.Serialize(data)
			};
		}

		public static void SetOwner(WorkflowInstanceDataContract instanceDataContract)
		{
			// The owner is always built from the current user, so a caller can only assign the
			// workflow to themselves.
			WorkflowServer.GetController(GlobalContext.GetTenantId()).SetOwner(instanceDataContract.InstanceId, OwnerHelper.GetOwner(GlobalContext.CurrentUserContext), GlobalContext.CurrentUserContext);
		}

		public static void SetObserver(WorkflowInstanceDataContract instanceDataContract)
		{
			WorkflowServer.GetController(GlobalContext.GetTenantId()).SetObserver(instanceDataContract.InstanceId, GlobalContext.CurrentUserContext);
		}

		public static void ReleaseObserver(WorkflowInstanceDataContract instanceObserverDataContract)
		{
			WorkflowServer.GetController(GlobalContext.GetTenantId()).ReleaseObserver(instanceObserverDataContract.InstanceId, GlobalContext.CurrentUserContext);
		}

		public static WorkflowItem GetActiveWorkflowForUser(Guid userUniqueId)
		{
			return WorkflowServer.GetController(GlobalContext.GetTenantId()).GetActiveWorkflowForUser(userUniqueId);
		}

		public static void ReleaseOwner(WorkflowInstanceDataContract instanceObserverDataContract)
		{
			WorkflowServer.GetController(GlobalContext.GetTenantId()).ReleaseOwner(instanceObserverDataContract.InstanceId, GlobalContext.CurrentUserContext);
		}

		public static void ReleaseObserverAndOwner(WorkflowInstanceDataContract instanceObserverDataContract, Guid userUniqueId)
		{
			WorkflowServer.GetController(GlobalContext.GetTenantId()).ReleaseObserverAndOwner(instanceObserverDataContract, userUniqueId);
		}

		public static void ReleaseObserver(WorkflowInstanceDataContract instanceObserverDataContract, Guid userUniqueId)
		{
			WorkflowServer.GetController(GlobalContext.GetTenantId()).ReleaseObserver(instanceObserverDataContract.InstanceId, userUniqueId);
		}

		public static void KickUser(WorkflowInstanceDataContract workflowInstance, Guid userUniqueId)
		{
			WorkflowServer.GetController(GlobalContext.GetTenantId()).KickUser(workflowInstance, userUniqueId);
		}

		/// <summary>
		/// Kills the instance and then publishes a Delete notice built only from the request's ids.
		/// </summary>
		public static void Kill(WorkflowInstanceDataContract instanceDataContract)
		{
			// The tenant id is a short here and widens to int for the controller and topic calls.
			short tenantId = GlobalContext.GetTenantId();
			WorkflowServer.GetController(tenantId).Kill(instanceDataContract.InstanceId);
			WorkflowServer.PublishKilledWorkflowMasterEnd(tenantId, instanceDataContract);
		}

		public static bool Cancel(WorkflowInstanceDataContract instanceDataContract)
		{
			// Returns the controller's result, passing the current user's id as the one
			// cancelling.
			return WorkflowServer.GetController(GlobalContext.GetTenantId()).Cancel(instanceDataContract.InstanceId, GlobalContext.CurrentUserContext.UserUid);
		}

		public static List<string> GetActiveRequests(WorkflowInstanceDataContract instanceDataContract)
		{
			return WorkflowServer.GetController(GlobalContext.GetTenantId()).GetActiveRequests(instanceDataContract.InstanceId);
		}

		public static void ManageBatchNotifications(WorkflowJsonDataContract instanceJsonDataContract)
		{
			List<WorkflowManageNotificationRequest> notificationRequests = DataContractJsonSerializerHelper.Deserialize<List<WorkflowManageNotificationRequest>>(instanceJsonDataContract.Data);
			WorkflowServer.GetController(GlobalContext.GetTenantId()).ManageBatchNotifications(notificationRequests, GlobalContext.CurrentUserContext);
		}

		public static void ManageNotification(WorkflowJsonDataContract instanceJsonDataContract)
		{
			WorkflowManageNotificationRequest request = DataContractJsonSerializerHelper.Deserialize<WorkflowManageNotificationRequest>(instanceJsonDataContract.Data);
			WorkflowServer.GetController(GlobalContext.GetTenantId()).ManageNotification(request, GlobalContext.CurrentUserContext, null, false);
		}

		/// <summary>
		/// The request's own InstanceId chooses the active workflow; Guid.Empty passes null, while
		/// request.Data is always passed as the instance.
		/// </summary>
		public static JsonDataContract SetActiveWorkflow(SetActiveWorkflowDataContract request)
		{
			WorkflowInstanceDataContract instanceDataContract = request.Data;
			SetActiveWorkflowDataContract activeWorkflow = (request.InstanceId == Guid.Empty) ? null : request;
			WorkflowDataCollectionDataContract data = WorkflowServer.GetController(GlobalContext.GetTenantId()).SetActiveWorkflow(instanceDataContract, activeWorkflow, OwnerHelper.GetOwner(GlobalContext.CurrentUserContext), GlobalContext.CurrentUserContext);
			return new JsonDataContract
			{
				Data = DataContractJsonSerializerHelper.Serialize(data)
			};
		}

		/// <summary>
		/// Runs before any static member is first used, so Controllers and the scheduler exist
		/// before Initialize. The scheduler receives RunWorkflow and HandleRunWorkflowException as
		/// its run and error callbacks.
		/// </summary>
		static WorkflowServer()
		{
			Controllers = new ConcurrentDictionary<int, WorkflowController>();
			WorkflowScheduler = new WorkflowScheduler(new RunWorkflowDelegate(WorkflowServer.RunWorkflow), new RunWorkflowExceptionDelegate(WorkflowServer.HandleRunWorkflowException));
		}
	}
}
