using Infrastructure.Common.Context;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;

using Infrastructure.Proxy;
using Infrastructure.Workflow.Client.Argument;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Unity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace Infrastructure.Workflow.Client
{
  /// <summary>
  /// Client manager of workflow,
  /// Manage workflow type and association with proxy
  /// </summary>
  public sealed class WorkflowClientManager : IWorkflowClientManager
  {
    private readonly WorkflowQueueManager _queueManager;
    private readonly WorkflowClientProxyCollection _collection;
    private readonly ConcurrentDictionary<WorkflowType, IWorkflowEntityProxyBase> _proxiesByWorkflowType;
    private readonly Collection<Tuple<Guid, WorkflowType, IWorkflowEntityProxyBase>> _proxiesByIdentifier;
    private IWorkflowClientProxy _clientProxy;
    private IWorkflowDataContext _subscribedWorkflow;
    private IApplicationLogger _applicationLogger;

    /// <summary>
    /// Constructor
    /// </summary>
    public WorkflowClientManager()
    {
      //Create collection of client proxy
      _collection = new WorkflowClientProxyCollection();

      //Create queue manager
      _queueManager = new WorkflowQueueManager(ManageException);

      //Create Dictionary for proxies management
      _proxiesByWorkflowType = new ConcurrentDictionary<WorkflowType, IWorkflowEntityProxyBase>();
      _proxiesByIdentifier = new Collection<Tuple<Guid, WorkflowType, IWorkflowEntityProxyBase>>();
    }

    /// <summary>
    /// Event raised when the connection proxy is reestablished
    /// </summary>
    public EventHandler<WorkflowClientConnectArgument> OnConnectionReestablished { get; set; }


    /// <summary>
    /// Event raised when notification proxy client status has changed
    /// </summary>
    public EventHandler OnNotificationClientConnected { get; set; }


    /// <summary>
    /// Initializes the client manager with Unity container containing associated module proxies.
    /// </summary>
    /// <param name="unityContainer">Unity container containing workflow proxies</param>
    /// <param name="interfaceToExclude">interface to exclude from workflow loading</param>
    public void Initialize(IUnityContainer unityContainer, List<Type> interfaceToExclude)
    {
      //Create the client proxy for list all connected clients and send command to other client
      _clientProxy = unityContainer.Resolve<IWorkflowClientProxy>();
      // Connecting happens before the proxies are resolved; OnClientProxyConnected treats only a
      // second or later connect as a reconnection.
      _clientProxy.Connect(OnClientProxyConnected, false);

      if (OnNotificationClientConnected != null)
        OnNotificationClientConnected(this, new EventArgs());

      //Resolve all workflow proxy and register in Dictionary for access by key or type thous manager
      var resolveAllWorkflowProxy = unityContainer.ResolveAll<IWorkflowProxyBase>();

      foreach (var workflowProxy in resolveAllWorkflowProxy)
      {
        if (interfaceToExclude != null && interfaceToExclude.Any())
        {
          var interfaces = workflowProxy.GetType().GetInterfaces();
          // Exclusion compares interface names only, ignoring case and namespace, so an excluded
          // name also drops any proxy whose interface has that name in another namespace.
          if (interfaces.Any(inter => interfaceToExclude.Any(excludeItem => excludeItem.Name.Equals(inter.Name, StringComparison.InvariantCultureIgnoreCase))))
          {
            //if exclude continue
            continue;
          }
        }
        // Every proxy that is not excluded is initialized, even one that is not a module proxy and
        // is therefore never stored.
        workflowProxy.Initialize();

        var moduleProxyInterface = workflowProxy as IWorkflowEntityProxyBase;
        if (moduleProxyInterface != null)
        {
          //Add with key in Dictionary, this proxy will be a module proxy!
          _collection.Add(workflowProxy.GetType().Name, moduleProxyInterface);
          //Register associated workflow proxies
          RegisterAssociatedWorkflowTypes(moduleProxyInterface);
        }
      }

      // The logger is resolved last, so an exception passed to ManageException before this line
      // finds no logger.
      _applicationLogger = unityContainer.Resolve<IApplicationLogger>();
    }

    /// <summary>
    /// Register associated workflow proxy by workflow type
    /// </summary>
    /// <param name="moduleProxy">module workflow proxy</param>
    private void RegisterAssociatedWorkflowTypes(IWorkflowEntityProxyBase moduleProxy)
    {
      //Add or Update Dictionary by key,
      _proxiesByWorkflowType.AddOrUpdate(moduleProxy.AssociatedWorkflowType, moduleProxy, (keyAlreadyExist, oldValue) =>
                                          {
                                            //...override !
                                            return moduleProxy;
                                          });
    }

    /// <summary>
    /// Register associated workflow proxy by workflow type
    /// </summary>
    /// <param name="moduleProxy">module workflow proxy</param>
    /// <param name="keyIdentifier">Identifier for workflow</param>
    public void RegisterAssociatedWorkflowTypes(IWorkflowEntityProxyBase moduleProxy, Guid keyIdentifier)
    {
      // Entries are only appended and never removed or checked for duplicates, so a later
      // registration with the same identifier and type is shadowed by the first.
      _proxiesByIdentifier.Add(new Tuple<Guid, WorkflowType, IWorkflowEntityProxyBase>(
        keyIdentifier, moduleProxy.AssociatedWorkflowType, moduleProxy));
    }

    /// <summary>
    /// Get the associated module proxy
    /// </summary>
    /// <param name="workflowType">Workflow type associated with module proxy</param>
    /// <param name="workflowDataContext">The workflow context</param>
    /// <returns>Proxy associated with specified type</returns>
    public IWorkflowEntityProxyBase GetAssociatedProxy(WorkflowType workflowType, IWorkflowDataContext workflowDataContext)
    {
      IWorkflowEntityProxyBase result;

      // The lookup by type wins; the identifier list is only searched when no module proxy claimed
      // this workflow type during Initialize.
      _proxiesByWorkflowType.TryGetValue(workflowType, out result);

      if (result == null)
      {
        //Try to get proxies with key identifier
        var resultByKeyIdentifier = _proxiesByIdentifier.FirstOrDefault(c => c.Item1 == workflowDataContext.MasterIdentifier.MasterInstanceId && c.Item2 == workflowType);
        result = resultByKeyIdentifier == null ? null : resultByKeyIdentifier.Item3;
      }

      return result;
    }

    /// <summary>
    /// Set workflow active in client tier and others proxies tier
    /// </summary>
    /// <param name="activeWorkflowParams"> If null, the subscribed workflow</param>
    /// <param name="activeWorkflowCallback">Callback when active server subscribed</param>
    /// <param name="exceptionCallback">Callback when exceptions occured</param>
    public void SetActiveWorkflowAsync(IActiveWorkflowParams activeWorkflowParams, Action<IActiveWorkflowParams> activeWorkflowCallback, Action<Exception> exceptionCallback)
    {
      //Force synchro, one workflow at this time
      _queueManager.Enqueue(() => DoSetActiveWorkflow(activeWorkflowParams, activeWorkflowCallback, exceptionCallback));
    }

    /// <summary>
    /// Force subscription workflow, the queue cannot be empty, force it
    /// </summary>
    /// <param name="activeWorkflowParams">Active workflow params</param>
    /// <param name="activeWorkflowCallback">Callback when active server subscribed</param>
    /// <param name="exceptionCallback">Callback when exceptions occured</param>
    public void SetActiveWorkflow(IActiveWorkflowParams activeWorkflowParams, Action<IActiveWorkflowParams> activeWorkflowCallback, Action<Exception> exceptionCallback)
    {
      // Queued switches are drained on this thread, one every 100 ms, before the direct switch
      // runs; this blocks the caller until the queue is empty and keeps an older queued switch
      // from running after this one.
      while (!_queueManager.IsEmpty)
      {
        Thread.Sleep(100);//Give a chance to working queue possible
        _queueManager.ForceDequeue();
      }

      DoSetActiveWorkflow(activeWorkflowParams, activeWorkflowCallback, exceptionCallback);
    }

    /// <summary>
    /// Do set subscribed workflow into manager
    /// Called by Queue
    /// </summary>
    /// <param name="activeWorkflowParams">Active workflow params</param>
    /// <param name="activeWorkflowCallback">Call back when subscription is done</param>
    /// <param name="exceptionCallback">Call back when exceptions occured</param>
    private void DoSetActiveWorkflow(IActiveWorkflowParams activeWorkflowParams, Action<IActiveWorkflowParams> activeWorkflowCallback, Action<Exception> exceptionCallback)
    {
      // The previous workflow is recorded before any deactivation, so callbacks and the server see
      // what was active even if the switch throws below.
      activeWorkflowParams.OldWorkflow = _subscribedWorkflow;

      if (_subscribedWorkflow != null)
      {
        if(_subscribedWorkflow.InstanceId != Guid.Empty)
        {
          // Deactivation is skipped when the new workflow is the same instance, so re-selecting
          // the current workflow does not tear it down and rebuild it.
          if(activeWorkflowParams.NewWorkflow==null || activeWorkflowParams.NewWorkflow.InstanceId != _subscribedWorkflow.InstanceId)
          { 
            switch (_subscribedWorkflow.WorkflowType)
            {
              default:
                var proxy = GetAssociatedProxy(_subscribedWorkflow.WorkflowType, _subscribedWorkflow);
                if (proxy == null)
                  throw new ArgumentException(string.Format("Could not find proxy for Old workflow instance '{0}' and type {1}",
                    _subscribedWorkflow.MasterIdentifier.MasterInstanceId, activeWorkflowParams.OldWorkflow.WorkflowType));
                // The proxy is found from the old context's master instance id, so a module
                // registered only by identifier must stay registered until it has been
                // deactivated.
                proxy.Deactivate(_subscribedWorkflow, null);
                break;
            }
          }
        }
      }

      //Test if activate or deactivate
      if (activeWorkflowParams.NewWorkflow == null || activeWorkflowParams.NewWorkflow.InstanceId == Guid.Empty)
      {
        //Deactivate call then deactivate master workflow instance
        _clientProxy.SetActiveWorkflow(activeWorkflowParams, activeWorkflowCallback, exceptionCallback);
        // An empty instance id on the new workflow counts as a deactivation request, the same as a
        // null new workflow.
        _subscribedWorkflow = null;
      }
      else
      {
        // A completed new workflow is neither activated nor stored, so after the deactivation
        // above the manager has no subscribed workflow but still keeps the old reference.
        if (activeWorkflowParams.NewWorkflow.State != WorkflowState.Completed)
        {
          switch (activeWorkflowParams.NewWorkflow.WorkflowType)
          {
            default:
              var proxy = GetAssociatedProxy(activeWorkflowParams.NewWorkflow.WorkflowType, activeWorkflowParams.NewWorkflow);
              if (proxy == null)
                throw new ArgumentException(string.Format("Could not find proxy for New workflow instance '{0}' and type {1}",
                                                          activeWorkflowParams.NewWorkflow.MasterIdentifier.MasterInstanceId, activeWorkflowParams.NewWorkflow.WorkflowType));
              // The server is told of the new active workflow only once the module proxy reports
              // activation done; the subscribed reference below is set at once, without waiting
              // for that callback.
              proxy.Activate(SecurityContext.Current, activeWorkflowParams.NewWorkflow, context => _clientProxy.SetActiveWorkflow(activeWorkflowParams, activeWorkflowCallback, exceptionCallback));
              break;
          }

          //Store reference on actual subscribed
          if (activeWorkflowParams != null)
            _subscribedWorkflow = activeWorkflowParams.NewWorkflow;
          else
            _subscribedWorkflow = null;
        }
      }
    }

    /// <summary>
    /// Event raised when state of connection has changed
    /// </summary>
    /// <param name="connectArg">Connect information</param>
    private void OnClientProxyConnected(WorkflowClientConnectArgument connectArg)
    {
      // ConnectCount 1 is the first connection; only counts above 1 raise the reestablished event.
      if (connectArg.ConnectCount > 1 && OnConnectionReestablished != null)
        OnConnectionReestablished(this, connectArg);
    }


    /// <summary>
    /// Manage exceptions occured during subscription workflow
    /// </summary>
    /// <param name="ex"></param>
    private void ManageException(Exception ex)
    {
      //timeout exception we ignore it
      if (ex is TimeoutException) return;

      _applicationLogger.LogError(ex, ErrorCode.WorkflowSubscriptionError, null);
    }

    /// <summary>
    /// Release save and quit for master workflow instance identifier
    /// </summary>
    /// <param name="workflowDataContext">The instance id to release</param>
    /// <param name="userUniqueId">User unique id</param>
    public void ReleaseOwnerObserver(IWorkflowDataContext workflowDataContext, Guid userUniqueId)
    {
      _clientProxy.Send(new SendWorkflowCommand(SendWorkflowCommandType.ReleaseObserverAndOwner), workflowDataContext, new WorkflowInstanceDataContract { InstanceId = workflowDataContext.InstanceId, 
        Key = workflowDataContext.Key, 
        UserUniqueIdToRelease = userUniqueId });
    }

    /// <summary>
    /// Remove only the observer on workflow instance
    /// </summary>
    /// <param name="workflowDataContext">Instance Identifier on workflow</param>
    /// <param name="userUniqueId">User unique id</param>
    public void ReleaseObserver(IWorkflowDataContext workflowDataContext,Guid userUniqueId)
    {
      _clientProxy.Send(new SendWorkflowCommand(SendWorkflowCommandType.ReleaseObserver), workflowDataContext, 
        new WorkflowInstanceDataContract
        {
          InstanceId = workflowDataContext.InstanceId,
          Key = workflowDataContext.Key,
          UserUniqueIdToRelease = userUniqueId
        });
    }

    /// <summary>
    /// Kick all sessions of user
    /// </summary>
    /// <param name="userUniqueId">User unique id to kick</param>
    /// <param name="workflowDataContext">The workflow data context concerning kick</param>
    public void KickUser(IWorkflowDataContext workflowDataContext, Guid userUniqueId)
    { 
      // Unlike the release commands, no workflow context is passed as the target, so the kick
      // concerns the user across sessions; the context still supplies the instance id and key.
      _clientProxy.Send(new SendWorkflowCommand(SendWorkflowCommandType.KickUser),null
        ,new WorkflowInstanceDataContract
        {
          InstanceId = workflowDataContext.InstanceId,
          Key = workflowDataContext.Key,
          UserUniqueIdToRelease = userUniqueId
        });
    }

    /// <summary>
    /// Active Workflow parameter
    /// </summary>
    public class ActiveWorkflowParams : IActiveWorkflowParams
    {
      /// <summary>
      /// Accessible constructor
      /// </summary>
      /// <param name="activeWorkflowParameters">Workflow parameters from wcf client</param>
      /// <param name="oldWorkflow">The old workflow actived</param>
      public ActiveWorkflowParams(ActiveWorkflowParameters activeWorkflowParameters, IWorkflowDataContext oldWorkflow)
      {
        MustActivateNew = activeWorkflowParameters.Activate;
        MustDeactivateOld = activeWorkflowParameters.Deactivate;
        MustIgnoreSwitchingView = activeWorkflowParameters.IgnoreSwitchingView;
        TimeoutActivationProxyExceptionCount = activeWorkflowParameters.TimeoutActivationProxyExceptionCount;
    
        OldWorkflow = oldWorkflow;//Store for manage activate and deactivate
        NewWorkflow = activeWorkflowParameters.Workflow;
      }

      /// <summary>
      /// The timeout count is not copied by this constructor and stays zero.
      /// </summary>
      public ActiveWorkflowParams(IActiveWorkflowParams activeWorkflowParameters, IWorkflowDataContext newWorkflow, bool forceIgnoreSwitchingView = false)
      {
        MustActivateNew = activeWorkflowParameters.MustActivateNew;
        MustDeactivateOld = activeWorkflowParameters.MustDeactivateOld;
        // Ignoring the view switch is kept if either the source parameters or the caller asks for
        // it.
        MustIgnoreSwitchingView = activeWorkflowParameters.MustIgnoreSwitchingView | forceIgnoreSwitchingView;

        // The old workflow is left null here; DoSetActiveWorkflow fills it from the subscribed
        // workflow.
        OldWorkflow = null; //null by default 
        NewWorkflow = newWorkflow;
      }

      public bool MustActivateNew { get; private set; }
      public IWorkflowDataContext NewWorkflow { get; private set; }
      public bool MustDeactivateOld { get; set; }
      public IWorkflowDataContext OldWorkflow { get; set; }
      public bool MustIgnoreSwitchingView { get; set; }
      public int TimeoutActivationProxyExceptionCount { get; private set; }
    }
  }
}
