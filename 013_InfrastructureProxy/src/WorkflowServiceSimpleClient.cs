/*
 * Wraps a workflow service proxy resolved from a Unity container so callers can run each workflow
 * operation as a plain method call. Every workflow operation first checks IsActive on the resolved
 * IUserContextSensitive; when it is false the call does nothing and returns null, or just returns
 * for void operations. All operations except DispatchNotification then pass the shared _client
 * field by reference to ServiceRepair.AutoRepair and ServiceRepair.Execute, wrapping the argument
 * in a Request and unwrapping the DataContract of the Response. Value-returning operations check
 * the user context again after the call and drop the result if it has gone inactive.
 * ResetUserContext closes an open proxy and resolves a new one into the same field.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Diagnostic;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using Infrastructure.Common.Context;
using Unity;

namespace Infrastructure.Proxy
{
/// <summary>
/// Holds one IWorkflowService proxy at a time in _client and forwards calls to it. The field is
/// swapped by InitializeClient, and it is handed by reference to the ServiceRepair helpers, so no
/// member keeps its own copy of the proxy between calls.
/// </summary>
public class WorkflowServiceSimpleClient : IWorkflowServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
{
	#region Declarations

	/// <summary>
	/// The current proxy. It is not readonly because ServiceRepair takes it by ref and
	/// InitializeClient reassigns it. EndPointAddress casts it to IEndPointAddress and
	/// ResetUserContext casts it to ICommunicationObject, so the registered implementation must
	/// support both casts or those members throw InvalidCastException.
	/// </summary>
	private IWorkflowService _client;
	/// <summary>
	/// Kept after construction so InitializeClient can resolve a replacement proxy later and so it
	/// can be passed to every ServiceRepair call.
	/// </summary>
	private readonly IUnityContainer _container;
	/// <summary>
	/// Resolved once in the constructor and never replaced; its IsActive value gates every workflow
	/// operation below.
	/// </summary>
	private readonly IUserContextSensitive _userContextSensitive;

	#endregion

	#region Constructor / Destructor

	/// <summary>
	/// The container needs registrations for both IUserContextSensitive and IWorkflowService. The
	/// user context is resolved first, then the proxy, so a missing registration for either one
	/// makes construction fail.
	/// </summary>
	public WorkflowServiceSimpleClient(IUnityContainer container)
	{
		_container = container;
		_userContextSensitive = container.Resolve<IUserContextSensitive>();
		// The field has no initializer, so it is always null at this point and the branch always
		// runs; a proxy exists as soon as construction ends.
		if (_client == null)
		{
			InitializeClient();
		}
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// Overwrites _client with whatever the container returns, without closing the previous proxy.
	/// ResetUserContext therefore closes an open proxy itself before calling this.
	/// </summary>
	private void InitializeClient()
	{
		_client = _container.Resolve<IWorkflowService>();
	}

	#endregion
	

	#region Implementation of IWorkflowService

	/// <summary>
	/// Reads and writes the address on the current proxy only. When InitializeClient later swaps in
	/// a new _client, this class does not reapply a value set here.
	/// </summary>
	public System.ServiceModel.EndpointAddress EndPointAddress
    {
        get { return ((IEndPointAddress)_client).EndPointAddress; }
        set { ((IEndPointAddress)_client).EndPointAddress = value; }
    }
	
	/// <summary>
	/// This method sets the pattern that the other value-returning operations repeat. It gates on
	/// IsActive, lets AutoRepair act on the proxy, calls Execute with a delegate to the matching
	/// proxy method and the argument wrapped in Request&lt;T&gt;, gates again, and returns the
	/// unwrapped DataContract. Value-returning operations pass true as the last Execute argument;
	/// void operations pass false.
	/// </summary>
	public JsonDataContract Cancel(WorkflowInstanceDataContract request)
	{
		// When the user context is inactive, the method returns null at once and nothing is sent
		// to the service.
		if (_userContextSensitive.IsActive == false) return null;
		// _client is passed by ref so the helper can replace it. This runs before the delegate on
		// the next statement is built, so the delegate binds to whichever proxy AutoRepair leaves
		// in the field.
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		// The request is wrapped as given, including null; no validation happens here.
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<JsonDataContract>>(_client.Cancel),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		// This second check handles a context that goes inactive while the call is in flight. For
		// example, if IsActive is true on entry and false after Execute returns, Cancel returns
		// null even though the service processed the cancellation.
		if (_userContextSensitive.IsActive == false) return null;
		// Returns only the payload of the Response wrapper; any other members of the Response are
		// dropped here.
		return response.DataContract;
	}

	/// <summary>
	/// Same gate, repair, execute and gate sequence as Cancel. It takes a WorkflowJsonDataContract
	/// and returns the JsonDataContract payload, or null when the context is inactive before or
	/// after the call.
	/// </summary>
	public JsonDataContract Create(WorkflowJsonDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowJsonDataContract>, Response<JsonDataContract>>(_client.Create),
		                                                new Request<WorkflowJsonDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Void variant of the pattern: the Response&lt;EmptyDataContract&gt; from Execute is
	/// discarded, the last flag is false, and there is no second IsActive check because nothing is
	/// returned.
	/// </summary>
	public void CreateBatch(WorkflowJsonDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowJsonDataContract>, Response<EmptyDataContract>>(_client.CreateBatch),
		                                                new Request<WorkflowJsonDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Unlike every other operation, this calls the current proxy directly. It skips AutoRepair and
	/// Execute and passes the request unwrapped, so the proxy is used as it stands.
	/// </summary>
	public void DispatchNotification(WorkflowDispatchNotificationDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		_client.DispatchNotification(request);
	}

	/// <summary>
	/// Void operation on a WorkflowInstanceDataContract, with the same shape as CreateBatch: one
	/// IsActive gate, repair, then Execute with the flag false and the result ignored.
	/// </summary>
	public void Exit(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<EmptyDataContract>>(_client.Exit),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Returns the list from the response. Null here can mean the context was inactive before or
	/// after the call, so callers cannot tell that apart from a null payload.
	/// </summary>
	public List<string> GetActiveRequests(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<List<string>>>(_client.GetActiveRequests),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// The Guid is a value type wrapped in Request&lt;Guid&gt;; Guid.Empty is passed through
	/// unchanged because no check happens here.
	/// </summary>
	public WorkflowItem GetActiveWorkflowForUser(Guid request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<Guid>, Response<WorkflowItem>>(_client.GetActiveWorkflowForUser),
		                                                new Request<Guid>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Wraps the bool argument in Request&lt;bool&gt; and returns the JSON payload, or null under
	/// the usual IsActive rules.
	/// </summary>
	public JsonDataContract GetList(bool request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<bool>, Response<JsonDataContract>>(_client.GetList),
		                                                new Request<bool>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// The request carries a WorkflowGetNotifications value inside the generic instance contract;
	/// otherwise it follows the Cancel pattern.
	/// </summary>
	public JsonDataContract GetNotifications(WorkflowInstanceDataContract<WorkflowGetNotifications> request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract<WorkflowGetNotifications>>, Response<JsonDataContract>>(_client.GetNotifications),
		                                                new Request<WorkflowInstanceDataContract<WorkflowGetNotifications>>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// The key list is forwarded as given, so a null or empty list reaches the service unchanged.
	/// The answer comes back as a JsonDataContract rather than a bool, so the caller has to read it
	/// from the JSON payload.
	/// </summary>
	public JsonDataContract IsAnyWorkflowRunningForKeys(List<Guid> request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<List<Guid>>, Response<JsonDataContract>>(_client.IsAnyWorkflowRunningForKeys),
		                                                new Request<List<Guid>>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Void operation following the CreateBatch shape, applied to a workflow instance.
	/// </summary>
	public void KickUser(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<EmptyDataContract>>(_client.KickUser),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Void operation with the same shape as KickUser. Nothing reports back to the caller, because
	/// the EmptyDataContract response is discarded.
	/// </summary>
	public void Kill(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<EmptyDataContract>>(_client.Kill),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Void operation on a WorkflowJsonDataContract; the only difference from CreateBatch is the
	/// proxy method bound into the delegate.
	/// </summary>
	public void ManageBatchNotifications(WorkflowJsonDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowJsonDataContract>, Response<EmptyDataContract>>(_client.ManageBatchNotifications),
		                                                new Request<WorkflowJsonDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Same shape as ManageBatchNotifications but bound to ManageNotification on the proxy.
	/// </summary>
	public void ManageNotification(WorkflowJsonDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowJsonDataContract>, Response<EmptyDataContract>>(_client.ManageNotification),
		                                                new Request<WorkflowJsonDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Void instance operation; like the other Release and Set methods below, it returns silently
	/// both when the context is inactive and when the call completes.
	/// </summary>
	public void ReleaseObserver(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<EmptyDataContract>>(_client.ReleaseObserver),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Same shape as ReleaseObserver, bound to ReleaseObserverAndOwner.
	/// </summary>
	public void ReleaseObserverAndOwner(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<EmptyDataContract>>(_client.ReleaseObserverAndOwner),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Same shape as ReleaseObserver, bound to ReleaseObserverUser.
	/// </summary>
	public void ReleaseObserverUser(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<EmptyDataContract>>(_client.ReleaseObserverUser),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Same shape as ReleaseObserver, bound to ReleaseOwner.
	/// </summary>
	public void ReleaseOwner(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<EmptyDataContract>>(_client.ReleaseOwner),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Value-returning instance query; returns the JSON payload, or null when the context is
	/// inactive before or after the call.
	/// </summary>
	public JsonDataContract RetrieveAllContext(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<JsonDataContract>>(_client.RetrieveAllContext),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Takes the same WorkflowInstanceDataContract&lt;StashVersion&gt; type that Stash and StashAll
	/// return, so their results can be passed straight in here.
	/// </summary>
	public JsonDataContract RetrieveAllStash(WorkflowInstanceDataContract<StashVersion> request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract<StashVersion>>, Response<JsonDataContract>>(_client.RetrieveAllStash),
		                                                new Request<WorkflowInstanceDataContract<StashVersion>>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Single-stash lookup whose instance contract carries a string value; the string is forwarded
	/// without any check.
	/// </summary>
	public JsonDataContract RetrieveStash(WorkflowInstanceDataContract<string> request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract<string>>, Response<JsonDataContract>>(_client.RetrieveStash),
		                                                new Request<WorkflowInstanceDataContract<string>>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Multi-stash lookup carrying a Guid-to-string dictionary; an empty or null dictionary is
	/// forwarded as given.
	/// </summary>
	public JsonDataContract RetrieveStashes(WorkflowInstanceDataContract<Dictionary<Guid, string>> request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract<Dictionary<Guid, string>>>, Response<JsonDataContract>>(_client.RetrieveStashes),
		                                                new Request<WorkflowInstanceDataContract<Dictionary<Guid, string>>>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Sends a SetActiveWorkflowDataContract and returns the JSON payload under the same two
	/// IsActive gates as Cancel.
	/// </summary>
	public JsonDataContract SetActiveWorkflow(SetActiveWorkflowDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<SetActiveWorkflowDataContract>, Response<JsonDataContract>>(_client.SetActiveWorkflow),
		                                                new Request<SetActiveWorkflowDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Void operation on a WorkflowJsonDataContract with the CreateBatch shape; its response is
	/// discarded.
	/// </summary>
	public void SetData(WorkflowJsonDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowJsonDataContract>, Response<EmptyDataContract>>(_client.SetData),
		                                                new Request<WorkflowJsonDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Void instance operation with the ReleaseObserver shape, bound to SetObserver.
	/// </summary>
	public void SetObserver(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<EmptyDataContract>>(_client.SetObserver),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Void instance operation with the ReleaseObserver shape, bound to SetOwner.
	/// </summary>
	public void SetOwner(WorkflowInstanceDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowInstanceDataContract>, Response<EmptyDataContract>>(_client.SetOwner),
		                                                new Request<WorkflowInstanceDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, false);
	}

	/// <summary>
	/// Returns a WorkflowInstanceDataContract&lt;StashVersion&gt;, which RetrieveAllStash accepts
	/// as its argument; null when the context is inactive before or after the call.
	/// </summary>
	public WorkflowInstanceDataContract<StashVersion> Stash(WorkflowJsonDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowJsonDataContract>, Response<WorkflowInstanceDataContract<StashVersion>>>(_client.Stash),
		                                                new Request<WorkflowJsonDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Same types and gates as Stash, bound to StashAll on the proxy.
	/// </summary>
	public WorkflowInstanceDataContract<StashVersion> StashAll(WorkflowJsonDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<WorkflowJsonDataContract>, Response<WorkflowInstanceDataContract<StashVersion>>>(_client.StashAll),
		                                                new Request<WorkflowJsonDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	/// <summary>
	/// Sends a TraceRequestDataContract and returns the TraceResponseDataContract payload; the two
	/// IsActive gates apply here too, so a trace can come back null.
	/// </summary>
	public TraceResponseDataContract Trace(TraceRequestDataContract request)
	{
		if (_userContextSensitive.IsActive == false) return null;
		ServiceRepair<IWorkflowService>.AutoRepair(ref _client, _container, false);
		var response = ServiceRepair<IWorkflowService>.Execute(ref _client,
		                                                _container,
		                                                new ExecuteServiceCallDelegate<Request<TraceRequestDataContract>, Response<TraceResponseDataContract>>(_client.Trace),
		                                                new Request<TraceRequestDataContract>
		                                                	{
		                                                		DataContract = request
		                                                	}, true);
		if (_userContextSensitive.IsActive == false) return null;
		return response.DataContract;
	}

	
	#endregion
	
	/// <summary>
	/// Replaces the proxy only when one exists and its state is Opened. A proxy in any other state,
	/// such as Created, Faulted or Closed, is left untouched by this method.
	/// </summary>
	public void ResetUserContext()
    {
        // The null test comes first and && short-circuits, so a null field is never cast. A
        // non-null proxy that does not implement ICommunicationObject makes the cast throw
        // InvalidCastException.
        if (_client != null && ((System.ServiceModel.ICommunicationObject)_client).State == System.ServiceModel.CommunicationState.Opened)
        {
            ((System.ServiceModel.ICommunicationObject)_client).Close();
            // Runs after Close, so the old channel is shut before the field is overwritten. If
            // Close throws, this line is not reached and the closed-or-failed proxy stays in
            // _client.
            InitializeClient();
        }
    }
}

}
