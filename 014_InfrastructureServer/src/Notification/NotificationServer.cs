/*
 * Queues outgoing SignalR notifications and publishes them from one background worker started when
 * the class is first used. Publish serializes a data contract to JSON and routes it by runtime
 * type. DispatchNotification takes already serialized text and routes it by searching for known
 * type names. Three queues are drained in priority order: workflow updates, then general messages,
 * then milestones. Each item goes to the hub named by HubName.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Cache;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Server.SignalR;
using Unity;

namespace Infrastructure.Server.Notification
{
	public static class NotificationServer
	{
		#region Properties

		/// <summary>
		/// DispatchNotification matches these full type names as substrings of the serialized text.
		/// A payload that mentions a workflow type name anywhere therefore goes to the workflow
		/// queue.
		/// </summary>
		private static string[] PublishWorkflowUpdateQueueTypeNames = new string[]
		{
			typeof(WorkflowCreate).FullName,
			typeof(WorkflowDelete).FullName,
			typeof(WorkflowEnd).FullName,
			typeof(WorkflowUpdateFlag).FullName,
			typeof(WorkflowUpdateTags).FullName,
			typeof(WorkflowKey).FullName,
			typeof(WorkflowFailure).FullName,
			typeof(WorkflowOwnerObservers).FullName,
			typeof(WorkflowKickUser).FullName,
			typeof(WorkflowNotificationAvailable).FullName,
			typeof(System.Collections.Generic.List<WorkflowNotificationRemoved>).FullName
		};
		private static string[] PublishMilestoneQueueTypeNames = new string[]
		{
			typeof(MilestoneUpdate).FullName
		};

		#endregion

		#region Cache

		private static ICache _cache;

		/// <summary>
		/// Only the first non-null cache is kept and later calls are ignored, while a null argument
		/// leaves the slot open.
		/// </summary>
		public static void InitializeCache(ICache cache)
		{
			if (_cache != null)
			{
				return;
			}

			_cache = cache;
		}

		#endregion

		#region Publish Signal-R

	    private static string _hubName = "CyvivexHub";
		/// <summary>
		/// Each item pairs a channel with its serialized JSON payload.
		/// </summary>
		private static readonly ConcurrentQueue<Tuple<string, string>> PublishWorkflowUpdateQueue = new ConcurrentQueue<Tuple<string, string>>();
		private static readonly ConcurrentQueue<Tuple<string, string>> PublishMilestoneQueue = new ConcurrentQueue<Tuple<string, string>>();
		private static readonly ConcurrentQueue<Tuple<string, string>> PublishQueue = new ConcurrentQueue<Tuple<string, string>>();

	    public static string HubName
	    {
	        get { return _hubName; }
	        set { _hubName = value; }
	    }

		/// <summary>
		/// Runs once on first use of the class and starts the long-running worker that publishes
		/// everything queued below.
		/// </summary>
		static NotificationServer()
		{
			TaskManager.StartNewWithNoContext(PublishWorker, options: TaskCreationOptions.PreferFairness | TaskCreationOptions.LongRunning);
		}
		/// <summary>
		/// Serializes at enqueue time, so later changes to dataContract are not sent.
		/// WorkflowNotificationAvailable and lists of WorkflowNotificationRemoved share the
		/// workflow queue with the other workflow messages.
		/// </summary>
		public static void Publish<T>(string channel, T dataContract)
		{
			Tuple<string, string> obj = new Tuple<string, string>(channel, DataContractJsonSerializerHelper.Serialize(dataContract));
			if (dataContract is WorkflowCreate ||
			    dataContract is WorkflowDelete ||
			    dataContract is WorkflowEnd ||
			    dataContract is WorkflowUpdateFlag ||
			    dataContract is WorkflowUpdateTags ||
			    dataContract is WorkflowKey ||
			    dataContract is WorkflowFailure ||
			    dataContract is WorkflowOwnerObservers ||
			    dataContract is WorkflowKickUser)
			{
				PublishWorkflowUpdateQueue.Enqueue(obj);
			}
			else if (dataContract is MilestoneUpdate)
			{
				PublishMilestoneQueue.Enqueue(obj);
			}
			else if (dataContract is WorkflowNotificationAvailable ||
			         dataContract is System.Collections.Generic.List<WorkflowNotificationRemoved>)
			{
				PublishWorkflowUpdateQueue.Enqueue(obj);
			}
			else
			{
				PublishQueue.Enqueue(obj);
			}
		}
		/// <summary>
		/// For example, text containing the full name of MilestoneUpdate but no workflow type name
		/// goes to the milestone queue. Text matching none of the names goes to the general queue.
		/// </summary>
		public static void DispatchNotification(string channel, string dataContract)
		{
			Tuple<string, string> tuple = new Tuple<string, string>(channel, dataContract);
			if (PublishWorkflowUpdateQueueTypeNames.Any(i => dataContract.IndexOf(i) != -1))
			{
				PublishWorkflowUpdateQueue.Enqueue(tuple);
			}
			else if (PublishMilestoneQueueTypeNames.Any(i => dataContract.IndexOf(i) != -1))
			{
				PublishMilestoneQueue.Enqueue(tuple);
			}
			else
			{
				PublishQueue.Enqueue(tuple);
			}
		}
		/// <summary>
		/// Sends one item per pass and sleeps a millisecond between passes, so milestones wait
		/// until both other queues are empty. Errors are logged and the loop continues, while
		/// ThreadAbortException ends it.
		/// </summary>
		private static void PublishWorker()
		{
			while (true)
			{
				try
				{
					if (PublishQueue.Count > 0 ||
					    PublishMilestoneQueue.Count > 0 ||
					    PublishWorkflowUpdateQueue.Count > 0)
					{
						Tuple<string, string> data;
						PublishWorkflowUpdateQueue.TryDequeue(out data);
						if (data == null)
						{
							PublishQueue.TryDequeue(out data);
						}

						if (data == null)
						{
							PublishMilestoneQueue.TryDequeue(out data);
						}

						// Reads HubName at send time, so changing it also redirects items that are
						// already queued.
						SignalrHelper.PublishSignalR(data.Item1, data.Item2, NotificationServer.HubName);
					}

					Thread.Sleep(1);
				}
				catch (ThreadAbortException)
				{
					break;
				}
				catch (Exception exception)
				{
					GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(exception, ErrorCode.SignalrPublishWorkerError);
				}
			}
		}

		#endregion
	}
}
