/*
 * Routes workflow operations for the current tenant to workflow server nodes and keeps the node
 * list consistent when a node stops answering. When the Redis cache is in use, list and lookup
 * queries read the shared workflow list cache; otherwise they call the single configured server
 * endpoint through a service proxy. A proxy is built by taking a client from the caller's factory
 * and rewriting its endpoint host. The host is either given directly or looked up in
 * WorkflowRequestDispatcher by tenant and master instance id, so InitializeHelper must run before
 * any routing call. Unreachable-node failures go through ManageInvocationException and
 * VerifyWorkflowServerNodeHealth, which can purge a node's workflows and retire the node; Create
 * holds a cache lock while it reuses or creates a master workflow.
 */
using Infrastructure.Cache;
using Infrastructure.Cache.Redis;
using Infrastructure.Common;
using Infrastructure.Common.Log;
using Infrastructure.Common.Notification;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Environment;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Interface;
using Infrastructure.Server.Configuration;
using Infrastructure.Server.Interface;
using Infrastructure.Server.Notification;
using Infrastructure.Workflow.Cache;
using Infrastructure.Workflow.Interfaces;
using Unity;
using Unity.Resolution;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Error;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.DIS;
using Infrastructure.Common.Exception;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;

namespace Infrastructure.Workflow.Helper
{
    public static class WorkflowServiceHelper
    {
        /// <summary>
        /// Upper bound on loop passes in Create when a new master workflow is started; a pass that
        /// picks a host already tried ends the loop early with an empty response.
        /// </summary>
        private const int MasterCreationRetryCount = 3;

        /// <summary>
        /// Bit mask tested against CreationOptions in SearchExistingMasterWorkflow: for example
        /// options 12 give 12 &amp; 8 = 8, so the existing master is returned together with its
        /// stashes.
        /// </summary>
        private const int StashCreationOption = 8;

        /// <summary>
        /// Resolved once, when the type is initialized, from the global container; Create uses it
        /// for the lock that surrounds the search for an existing master and the creation.
        /// </summary>
        private static ICache _cache = GlobalContainer.Unity.Resolve<ICache>();

        /// <summary>
        /// Set by InitializeHelper. Create checks it for null before asking for a new host, but the
        /// other routing methods call it directly, so it must be assigned before they are used.
        /// </summary>
        public static IWorkflowRequestDispatcher WorkflowRequestDispatcher = null;

        /// <summary>
        /// Written to only while the EnableWorkflowRequestLog setting is on; see LogWorkflowMessage
        /// and LogWorkflowRequest.
        /// </summary>
        private static readonly WorkflowRequestLogWritter WorkflowRequestLog = new WorkflowRequestLogWritter();

        /// <summary>
        /// Task parameter that carries a workflow server host name in addition to what
        /// TaskParameter holds.
        /// </summary>
        public class WorkflowNodeParam : TaskParameter
        {
            public string WorkflowServerHost
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Format template whose {0} is the host; it is logged when the host is missing from the
        /// active server list and its workflows are purged.
        /// </summary>
        private const string WorkflowServerNodeResetException = "Workflow server node {0} was not available anymore and was purged";

        /// <summary>
        /// Format template whose {0} is the host and {1} the instance id; it is logged when the
        /// host is still listed as active, so the failure is treated as a communication error.
        /// </summary>
        private const string WorkflowServerNodeNotReachable = "Workflow server node {0} was unavailable for workflow request {1}";

        private const string WorkflowServerNodeValidationfailed = "VerifyWorkflowServerNodeHealth failed.";

        /// <summary>
        /// Resolved from the container on every access rather than stored, so it follows whatever
        /// logger is registered at the time of the call.
        /// </summary>
        private static IApplicationLogger ApplicationLogger
        {
            get
            {
                return GlobalContainer.Unity.Resolve<IApplicationLogger>();
            }
        }

        /// <summary>
        /// Stores the dispatcher that maps a tenant and master instance id to a host and hands out
        /// hosts for new workflows.
        /// </summary>
        public static void InitializeHelper(IWorkflowRequestDispatcher workflowRequestDispatcher)
        {
            WorkflowRequestDispatcher = workflowRequestDispatcher;
        }

        public static bool IsUsingRedisCache()
        {
            return RedisConnectionHelper.IsUsingCache();
        }

        /// <summary>
        /// Returns false as soon as one workflow names a host that is not in the tenant's active
        /// server list. The health check then runs for that one item only, and the remaining items
        /// are not examined. An empty list returns true.
        /// </summary>
        public static bool ValidateWorkflowList(List<WorkflowItem> workflows)
        {
            // Reads the active servers once and reuses them for every workflow in the loop.
            IEnumerable<ServerNodeInformation> serverList = GlobalContainer.Unity.Resolve<IWorkflowServerCache>(new DependencyOverride<Tenant>(SecurityContext.Current.Tenant)).GetListOfServers(true);
            foreach (var oneWorkflow in workflows)
            {
                if (!serverList.Any(si => si.ServerEndpoint == oneWorkflow.WorkflowServerHost))
                {
                    Exception getListException = new Exception($"GetList returned an invalid workflow from node { oneWorkflow.WorkflowServerHost}");
                    WorkflowInstanceDataContract dataContract = new WorkflowInstanceDataContract
                        { InstanceId = oneWorkflow.InstanceId, MasterInstanceId = oneWorkflow.MasterInstanceId };
                    // May purge every workflow of the missing node from the list cache, which is
                    // why GetList reads the list again after a false result.
                    VerifyWorkflowServerNodeHealth(dataContract, getListException);
                    return false;
                }
            }
            return true;
        }

        public static List<WorkflowItem> GetCacheWorkflowList(bool includeNotVisibleWorkflow)
        {
            return GlobalContainer.Unity.Resolve<IWorkflowListCache>(new DependencyOverride<Tenant>(SecurityContext.Current.Tenant)).GetList(includeNotVisibleWorkflow);
        }

        /// <summary>
        /// With Redis the tenant's list cache answers directly. Otherwise the single configured
        /// server is called without the offline-status header, and its JSON payload is deserialized
        /// into the list.
        /// </summary>
        public static List<WorkflowItem> GetWorkflowList(bool includeNotVisibleWorkflow, IUserContext userContext, Func<IWorkflowService> createWorkflowServiceFunc)
        {
            if (IsUsingRedisCache())
            {
                return GetCacheWorkflowList(includeNotVisibleWorkflow);
            }

            IWorkflowServerCache workflowServerCache = GlobalContainer.Unity.Resolve<IWorkflowServerCache>();
            return DataContractJsonSerializerHelper.Deserialize<List<WorkflowItem>>(
                CreateProxy(userContext, workflowServerCache.ServerEndpoint, createWorkflowServiceFunc, true)
                    .GetList(
                        includeNotVisibleWorkflow)
                    .DataContract.Data);
        }

        /// <summary>
        /// With Redis, tenant id 1 receives the workflows of all tenants from the cache, and the
        /// includeNotVisibleWorkflow argument is not used in that case. Other tenants get their own
        /// list. If automatic cleanup is enabled and validation fails, the list is read exactly
        /// once more so that it reflects any purge done by the health check. Without Redis the list
        /// comes straight from the server.
        /// </summary>
        public static List<WorkflowItem> GetList(bool includeNotVisibleWorkflow, IUserContext userContext, Func<IWorkflowService> createWorkflowServiceFunc)
        {
            if (IsUsingRedisCache())
            {
                if (SecurityContext.Current.Tenant.Id == 1)
                {
                    return GetAllWorkflowList();
                }
                var workflowList = GetWorkflowList(includeNotVisibleWorkflow, userContext, createWorkflowServiceFunc);
                if (ConfigurationHelper.GetConfiguration<bool>(ConfigurationProperty.AutomaticWorkflowCleanupActivation) && !ValidateWorkflowList(workflowList))
                {
                    workflowList = GetWorkflowList(includeNotVisibleWorkflow, userContext, createWorkflowServiceFunc);
                }
                return workflowList;
            }
            return GetWorkflowList(includeNotVisibleWorkflow, userContext, createWorkflowServiceFunc);
        }

        /// <summary>
        /// With Redis, returns the active hosts recorded in the list cache; otherwise returns a
        /// single-element array holding the configured server endpoint.
        /// </summary>
        public static IEnumerable<string> GetActiveHosts()
        {
            if (IsUsingRedisCache())
            {
                return GlobalContainer.Unity.Resolve<IWorkflowListCache>(new DependencyOverride<Tenant>(SecurityContext.Current.Tenant)).GetActiveHostList();
            }

            IWorkflowServerCache workflowServerCache = GlobalContainer.Unity.Resolve<IWorkflowServerCache>();
            return new string[] { workflowServerCache.ServerEndpoint };
        }

        /// <summary>
        /// Builds one list from every tenant's cache: each item is wrapped in
        /// WorkflowItemWithTenant so that it keeps its tenant id. A caller whose tenant id is not 1
        /// gets an empty list.
        /// </summary>
        private static List<WorkflowItem> GetAllWorkflowList()
        {
            if (SecurityContext.Current.Tenant.Id == 1)
            {
                TenantDataContract[] tenants = GlobalContainer.Unity.Resolve<IPharmacyCdmService>(new DependencyOverride<Tenant>(SecurityContext.Current.Tenant)).ReadAllTenants(new Request<EmptyDataContract>()).DataContract;
                List<WorkflowItem> result = new List<WorkflowItem>();
                foreach (long tenant in tenants.Select(i => i.Id))
                {
                    // Each tenant's list cache is resolved with an override Tenant built from that
                    // tenant's id narrowed to short, and only visible workflows are requested.
                    List<WorkflowItem> workflowListForTenant = GlobalContainer.Unity.Resolve<IWorkflowListCache>(new DependencyOverride<Tenant>(new Tenant((short)tenant,"wf"))).GetList( false);
                    foreach (var workflowItem in workflowListForTenant)
                    {
                        result.Add(new WorkflowItemWithTenant((int)tenant, workflowItem));
                    }
                }
                return result;
            }
            return new List<WorkflowItem>();
        }

        /// <summary>
        /// With Redis, asks the list cache whether any of the given ids exists as a key. Otherwise
        /// the configured server answers, and its JSON payload is deserialized as a bool.
        /// </summary>
        public static bool IsAnyWorkflowRunningForKeys(List<Guid> uniqueIds, IUserContext userContext, Func<IWorkflowService> createWorkflowServiceFunc)
        {
            if (IsUsingRedisCache())
            {
                return GlobalContainer.Unity.Resolve<IWorkflowListCache>(new DependencyOverride<Tenant>(SecurityContext.Current.Tenant)).AnyKeyExists(uniqueIds);
            }
            IWorkflowServerCache workflowServerCache = GlobalContainer.Unity.Resolve<IWorkflowServerCache>();
            return DataContractJsonSerializerHelper.Deserialize<bool>(
                CreateProxy(userContext, workflowServerCache.ServerEndpoint, createWorkflowServiceFunc, true)
                    .IsAnyWorkflowRunningForKeys(uniqueIds)
                    .DataContract.Data);
        }

        /// <summary>
        /// With Redis, the answer comes from the list cache; otherwise the configured server is
        /// called without the offline-status header and the returned data contract is passed back
        /// as is.
        /// </summary>
        public static WorkflowItem GetActiveWorkflowForUser(Guid userUniqueId, IUserContext userContext, Func<IWorkflowService> createWorkflowServiceFunc)
        {
            if (IsUsingRedisCache())
            {
                return
                    GlobalContainer.Unity.Resolve<IWorkflowListCache>(new DependencyOverride<Tenant>(SecurityContext.Current.Tenant))
                        .GetActiveWorkflowForUser(userUniqueId);
            }
            IWorkflowServerCache workflowServerCache = GlobalContainer.Unity.Resolve<IWorkflowServerCache>();
            return
                CreateProxy(userContext, workflowServerCache.ServerEndpoint, createWorkflowServiceFunc, true)
                    .GetActiveWorkflowForUser(userUniqueId)
                    .DataContract;
        }

        /// <summary>
        /// Blocks for at most 10000 ms on all tasks. The method returns normally whether or not
        /// they finish, but Task.WaitAll throws AggregateException if any task faults or is
        /// canceled. On a timeout it builds a comma-separated text of the keys and statuses of the
        /// unfinished tasks, for example "nodeA Running, nodeB WaitingForActivation".
        /// </summary>
        public static void WaitAll<T>(Dictionary<string, Task<T>> tasks, string operation)
        {
            var taskList = tasks.Values.Select(t => (Task)t).ToArray();
            if (!Task.WaitAll(taskList, 10000))
            {
                string status = string.Empty;
                foreach (KeyValuePair<string, Task<T>> waitStatus in tasks)
                {
                    if (waitStatus.Value.Status != TaskStatus.RanToCompletion)
                    {
                        if (status.Length > 0)
                        {
                            status += ", ";
                        }
                        status += $"{waitStatus.Key} {waitStatus.Value.Status}";
                    }
                }
            }
        }

        /// <summary>
        /// Routes the kill to the host recorded for the instance's master id. Failures that wrap an
        /// EndpointNotFoundException are handled by the health check and do not reach the caller;
        /// any other invocation failure is rethrown.
        /// </summary>
        public static void Kill(IUserContext userContext, WorkflowInstanceDataContract instanceDataContract, Func<Workflow.Interfaces.Business.Facade.IWorkflowServiceFacade> createFacadeFunc, Func<IWorkflowService> createWorkflowServiceFunc)
        {
            try
            {
                LogWorkflowRequest(instanceDataContract, "Kill");

                // Returns null when the dispatcher has no host for the master id, because
                // GetWorkflowServer refuses an empty host.
                IWorkflowService workflowServer = CreateProxy(userContext, instanceDataContract, createWorkflowServiceFunc);
                if (workflowServer != null)
                {
                    workflowServer.Kill(instanceDataContract);
                }
                else
                {
                    // Fallback for an instance that has no recorded host: the kill goes to a fresh
                    // host from the dispatcher, and the offline-status header is not sent.
                    string newHost = WorkflowRequestDispatcher.GetNewWorkflowHost();
                    workflowServer = CreateProxy(userContext, newHost, createWorkflowServiceFunc, false);
                    if (workflowServer != null)
                    {
                        workflowServer.Kill(instanceDataContract);
                    }
                }
            }
            catch (TargetInvocationException ex)
            {
                ManageInvocationException(ex, userContext, instanceDataContract);
            }
        }

        /// <summary>
        /// Publishes a failure notification for the instance on the tenant's workflow command
        /// topic. It does nothing if the user context or instance is missing or the instance id is
        /// empty.
        /// </summary>
        public static void AbortWorkflow(IUserContext userContext, WorkflowInstanceDataContract workflowInstance, List<string> workflowStatusDescription = null)
        {
            if (userContext == null || workflowInstance == null || workflowInstance.InstanceId == Guid.Empty)
            {
                return;
            }

            string statusDescription = string.Empty;
            if (workflowStatusDescription != null)
            {
                // Appends a line break after each entry, so ["a", "b"] becomes "a\r\nb\r\n"; with
                // no list the description stays empty.
                statusDescription = workflowStatusDescription.Aggregate(statusDescription, (current, status) => current + status + "\r\n");
            }

            ReceiveWorkflowCommand command = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Failure, (int)userContext.TenantId);

            FaultExceptionNotificationDataContract workflowNotification = new FaultExceptionNotificationDataContract()
            {
                Error = new JalsavanError { Description = statusDescription, Type = eErrorCodes.WFHardwareError},
                Severity = FaultExceptionSeverity.High
            };
            // An error is logged only when descriptions were supplied, but the failure
            // notification below is published in both cases.
            if (workflowStatusDescription != null)
            {
                ApplicationLogger.LogError(new Exception(workflowNotification.Error.Description), ErrorCode.WorkflowError, userContext);
            }
            NotificationServer.Publish(command.ToString(), new WorkflowFailure { WorkflowInstanceId = workflowInstance.InstanceId, FailureNotification = workflowNotification });
        }

        /// <summary>
        /// Expects a wrapper such as TargetInvocationException whose InnerException is the real
        /// failure. Endpoint-not-found failures are handled here and not rethrown; every other
        /// failure is rethrown after the inner exception is logged, unless that inner exception is
        /// a steal-ownership exception or is null.
        /// </summary>
        public static void ManageInvocationException(Exception exception, IUserContext userContext, WorkflowInstanceDataContract workflowInstance = null)
        {
            if (exception.InnerException is EndpointNotFoundException)
            {
                if (workflowInstance != null)
                {
                    // With an instance available, the node that should host it is checked and may
                    // be purged.
                    VerifyWorkflowServerNodeHealth(workflowInstance, exception.InnerException);
                }
                else
                {
                    // Without an instance there is no host to check, so the failure is only
                    // logged.
                    var workflowServerException = new WorkflowServerException(exception.Message, exception.InnerException);
                    ApplicationLogger.LogError(workflowServerException, ErrorCode.WorkflowError, userContext);
                }
            }
            else
            {
                if (exception.InnerException != null && !WorkflowServerException.IsStealOwnerShipException(exception.InnerException))
                {
                    ApplicationLogger.LogError(exception.InnerException, ErrorCode.WorkflowError, userContext);
                }
                // Rethrows the outer wrapper, so callers see the same exception type they caught.
                throw exception;
            }
        }

        /// <summary>
        /// Runs only when automatic cleanup is enabled and Redis is in use. It catches and logs
        /// every exception of its own, so callers are never interrupted by it.
        /// </summary>
        private static void VerifyWorkflowServerNodeHealth(WorkflowInstanceDataContract workflowRequest, Exception triggerException)
        {
            try
            {
                if (!ConfigurationHelper.GetConfiguration<bool>(ConfigurationProperty.AutomaticWorkflowCleanupActivation))
                    return;

                if (!IsUsingRedisCache())
                    return;

                // The dispatcher is first queried by master id, which falls back to the instance
                // id when no master is set.
                Guid masterInstanceId = GetMasterWorkflowInstanceId(workflowRequest);
                //Verify if host is down
                string workflowHost = WorkflowRequestDispatcher.GetWorkflowHost(SecurityContext.Current.UserContext.TenantId, masterInstanceId);
                // A workflow that has both ids but was registered under its own instance id is
                // looked up a second time with the instance id.
                if (string.IsNullOrEmpty(workflowHost))
                {
                    if (workflowRequest.MasterInstanceId != Guid.Empty && workflowRequest.InstanceId != Guid.Empty)
                    {

                        workflowHost = WorkflowRequestDispatcher.GetWorkflowHost(SecurityContext.Current.UserContext.TenantId, workflowRequest.InstanceId);
                    }
                }
                IWorkflowServerCache workflowServerCache = GlobalContainer.Unity.Resolve<IWorkflowServerCache>();
                var listOfServerNodes = workflowServerCache.GetListOfServers(true);
                IApplicationLogger logger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
                //Le node n'est pas accessible
                if (listOfServerNodes.ToList().FirstOrDefault(ws => string.Equals(ws.ServerEndpoint, workflowHost, StringComparison.CurrentCultureIgnoreCase)) == null)
                {
                    // Host not found among active servers, compared without regard to case: the
                    // node is treated as gone.
                    WorkflowServerException purgeServerNodeException = new WorkflowServerException(string.Format(WorkflowServerNodeResetException, workflowHost), triggerException);
                    logger.LogError(purgeServerNodeException, ErrorCode.WorkflowNodeHealthError);


                    // For each workflow recorded on the node, a delete notification is published
                    // to that workflow's tenant, taken from the tuple's second item, before the
                    // node's entries are reset and the node is retired.
                    IWorkflowListCache workflowListCache = GlobalContainer.Unity.Resolve<IWorkflowListCache>(new DependencyOverride<Tenant>(SecurityContext.Current.Tenant));
                    var workflowTuples = workflowListCache.GetNodeWorkflows(workflowHost);
                    foreach (Tuple<WorkflowItem, long> workflowTuple in workflowTuples)
                    {
                        WorkflowInstanceDataContract workflowInstanceId = new WorkflowInstanceDataContract { InstanceId = workflowTuple.Item1.InstanceId, MasterInstanceId = workflowTuple.Item1.MasterInstanceId };
                        PublishWorkflowDeleteNotification((int)workflowTuple.Item2, workflowInstanceId);
                    }
                    workflowListCache.Reset(workflowHost);
                    workflowServerCache.RetireServerNode(workflowHost);
                }
                else
                {
                    //Accessible -> erreur de communication
                    WorkflowServerException purgeServerNodeException =   new WorkflowServerException(string.Format(WorkflowServerNodeNotReachable, workflowHost, workflowRequest.InstanceId.ToString()), triggerException);
                    // The node is still listed, so only the error is logged and nothing is purged.
                    logger.LogError(purgeServerNodeException, ErrorCode.WorkflowError);
                }
            }
            catch (Exception e)
            {
                // Catches failures of the health check itself so that the original error handling
                // in the caller continues.
                WorkflowServerException purgeServerNodeException = new WorkflowServerException(WorkflowServerNodeValidationfailed, e);
                ApplicationLogger.LogError(purgeServerNodeException, ErrorCode.WorkflowError);
            }
        }

        private static void PublishWorkflowDeleteNotification(int tenantId, WorkflowInstanceDataContract workflowInstanceId)
        {
            WorkflowDelete notification = new WorkflowDelete()
            {
                WorkflowInstanceId = workflowInstanceId.InstanceId,
                MasterWorkflowInstanceId = workflowInstanceId.MasterInstanceId
            };
            // The topic string comes from a Delete command for the given tenant, so subscribers of
            // that tenant receive it.
            NotificationServer.Publish(new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Delete, tenantId).ToString(), notification);
        }

        /// <summary>
        /// Writes free text to the request log only when the EnableWorkflowRequestLog setting is
        /// on.
        /// </summary>
        public static void LogWorkflowMessage(string message)
        {
            if (!Infrastructure.Common.Properties.Settings.Default.EnableWorkflowRequestLog)
            {
                return;
            }

            WorkflowRequestLog.Write(message);
        }

        /// <summary>
        /// Writes a line of the form "&lt;action&gt; - InstanceId &lt;id&gt; MasterInstanceId :
        /// &lt;master&gt;", where the master falls back to the instance id when it is empty. Any
        /// failure while building or writing it, such as a null request, is caught and written as
        /// two log lines instead of being thrown.
        /// </summary>
        public static void LogWorkflowRequest(WorkflowInstanceDataContract workflowRequest, string action)
        {
            try
            {
                if (!Infrastructure.Common.Properties.Settings.Default.EnableWorkflowRequestLog)
                {
                    return;
                }

                var request = action + " - InstanceId " + workflowRequest.InstanceId.ToString() + " MasterInstanceId : " + GetMasterWorkflowInstanceId(workflowRequest).ToString();
                WorkflowRequestLog.Write(request);
            }
            catch (Exception e)
            {
                WorkflowRequestLog.Write("Loggin exception : ");
                WorkflowRequestLog.Write("Error : " + e.Message);
            }
        }

        /// <summary>
        /// A null defaultHost routes through the dispatcher, with the offline-status header. A
        /// given defaultHost is used as is, and the header is left off.
        /// </summary>
        public static IWorkflowService CreateProxy(IUserContext userContext, WorkflowInstanceDataContract workflowRequest, Func<IWorkflowService> createWorkflowServiceFunc, string defaultHost)
        {
            //les methodes qui apellent cette fonction sont des methodes qui sont appellées pour des WF mais qui n'ont pas de MasterInstanceId
            //Donc on doit aller chercher lapartenance par un autre moyen sinon s'il s'agit d'un nouveau WorkflowNode qui sert de reveil, il n'est pas dans le workflowDispatcher et il n'aura pas le premier WF qui l'a responsbilise dans son dispatcher
            if (defaultHost == null)
            {
                return CreateProxy(userContext, workflowRequest, createWorkflowServiceFunc);
            }
            else
            {
                //on prend le workflow Id donne dans le host qu'on a receptionne
                return CreateProxy(userContext, defaultHost, createWorkflowServiceFunc, true);
            }
        }

        /// <summary>
        /// Resolves the master id first, falling back to the instance id, then routes by that id.
        /// </summary>
        public static IWorkflowService CreateProxy(IUserContext userContext, WorkflowInstanceDataContract workflowRequest, Func<IWorkflowService> createWorkflowServiceFunc)
        {
            Guid masterInstanceId = GetMasterWorkflowInstanceId(workflowRequest);
            return CreateProxy(userContext, masterInstanceId, createWorkflowServiceFunc);
        }

        public static IWorkflowService CreateProxy(IUserContext userContext, Guid masterInstanceId, Func<IWorkflowService> createWorkflowServiceFunc)
        {
            // A null or empty host from the dispatcher makes the next call return null rather than
            // throw.
            string workflowHost = WorkflowRequestDispatcher.GetWorkflowHost(userContext.TenantId, masterInstanceId);
            IWorkflowService workflowServer = CreateProxy(userContext, workflowHost, createWorkflowServiceFunc, false);
            return workflowServer;
        }

        /// <summary>
        /// Discards the endpoint address that GetWorkflowServer also produces.
        /// </summary>
        public static IWorkflowService CreateProxy(IUserContext userContext, string host, Func<IWorkflowService> createWorkflowServiceFunc, bool skipHeader)
        {
            EndpointAddress endPointAddress;
            return GetWorkflowServer(userContext, host, out endPointAddress, createWorkflowServiceFunc, skipHeader);
        }

        /// <summary>
        /// Returns null, with a null endpoint address, for an empty host. Otherwise it takes a new
        /// client from the factory, which must implement IEndPointAddress or the cast throws, and
        /// points the client at the given host.
        /// </summary>
        public static IWorkflowService GetWorkflowServer(IUserContext userContext, string host, out EndpointAddress endPointAddress, Func<IWorkflowService> createWorkflowServiceFunc, bool skipHeader)
        {
            endPointAddress = null;
            if (string.IsNullOrEmpty(host))
            {
                return null;
            }

            IWorkflowService result = createWorkflowServiceFunc();
            var endPoint = ((IEndPointAddress)(result));
            // When skipHeader is false, every message on the new endpoint carries the user's
            // offline status.
            var addressHeaders = skipHeader ? null : new[] { GetOfflineStatus(userContext) };

            // Keeps the scheme and path of the client's configured address and replaces only the
            // authority, as "{scheme}://{host}{path}". Any port or query of the configured address
            // is dropped, so the host text must include the port if one is needed.
            endPoint.EndPointAddress = new EndpointAddress(
                    new Uri(string.Format("{0}://{1}{2}",
                                        endPoint.EndPointAddress.Uri.Scheme,
                                        host,
                                        endPoint.EndPointAddress.Uri.AbsolutePath))
                    , addressHeaders
                    );
            endPointAddress = endPoint.EndPointAddress;
            return result;
        }

        /// <summary>
        /// Creates a header named OfflineStatus that holds the user's IsDisUserWorkingOffline flag.
        /// </summary>
        private static AddressHeader GetOfflineStatus(IUserContext userContext)
        {
            return AddressHeader.CreateAddressHeader("OfflineStatus", "http://tempuri.org/", new OfflineStatusDataContract
            {
                IsDisUserWorkingOffline = userContext.IsDisUserWorkingOffline
            });
        }

        /// <summary>
        /// A workflow without a master is its own master: an empty MasterInstanceId returns
        /// InstanceId, otherwise MasterInstanceId.
        /// </summary>
        public static Guid GetMasterWorkflowInstanceId(WorkflowItem workflow)
        {
            if (workflow.MasterInstanceId.Equals(Guid.Empty))
                return workflow.InstanceId;
            return workflow.MasterInstanceId;
        }
        /// <summary>
        /// Same rule for a request: a set MasterInstanceId wins, otherwise InstanceId is used.
        /// </summary>
        public static Guid GetMasterWorkflowInstanceId(WorkflowInstanceDataContract workflowRequest)
        {
            if (workflowRequest.MasterInstanceId != Guid.Empty)
            {
                return workflowRequest.MasterInstanceId;
            }
            else
            {
                return workflowRequest.InstanceId;
            }
        }

        /// <summary>
        /// Order of checks matters: an empty list returns true even without a master id, and a
        /// missing master id returns false. If no item matches the predicate the result is false.
        /// Otherwise the host recorded for masterInstanceId is compared with the host of the first
        /// matching item's master.
        /// </summary>
        public static bool IsSameHost(IUserContext userContext, Guid? masterInstanceId, List<WorkflowItem> workflowList, Func<IUserContext, WorkflowItem, bool> predicate)
        {
            if (!workflowList.Any())
            {
                return true;
            }

            if (!masterInstanceId.HasValue)
            {
                return false;
            }

            var workflowItems = workflowList.Where(item => predicate(userContext, item)).ToArray();
            if (!workflowItems.Any())
            {
                return false;
            }

            string masterHost = WorkflowRequestDispatcher.GetWorkflowHost(SecurityContext.Current.Tenant.Id, masterInstanceId.Value);
            string host = WorkflowRequestDispatcher.GetWorkflowHost(SecurityContext.Current.Tenant.Id, GetMasterWorkflowInstanceId(workflowItems.First()));
            return masterHost.Equals(host);
        }

        /// <summary>
        /// Only pharmacy, verification and print-order-label workflows get a preferred host, and
        /// for every other type the result is null. The list is fetched when none is passed. The
        /// preferred host is the host of the running workflow whose key matches the request's key
        /// parameter.
        /// </summary>
        public static string GetHostForMasterWorkflow(CreateWorkflowDataContract createWorkflowDataContract, List<WorkflowItem> workflowList, IUserContext userContext, Func<IWorkflowService> createWorkflowServiceFunc)
        {
            if (createWorkflowDataContract.Type != WorkflowType.PharmacyWorkflow
                && createWorkflowDataContract.Type != WorkflowType.VerificationWorkflow
                && createWorkflowDataContract.Type != WorkflowType.PrintOrderLabelWorkflow
                )
                return null;

            if (workflowList == null)
            {
                workflowList = GetWorkflowList(false, userContext, createWorkflowServiceFunc);
            }

            WorkflowItem itemToReturn = GetWorkflowItemByParameterKey(createWorkflowDataContract, workflowList);
            if (itemToReturn == null)
                return null;

            return itemToReturn.WorkflowServerHost;
        }

        /// <summary>
        /// The parameter that serves as the key depends on the workflow type. Types without a case
        /// leave the parameter null and return null, and so does an empty or null list.
        /// </summary>
        public static WorkflowItem GetWorkflowItemByParameterKey(CreateWorkflowDataContract createWorkflowDataContract, List<WorkflowItem> workflowList)
        {
            if (workflowList == null || !workflowList.Any())
                return null;

            WorkflowParameter parameter = null;
            var parameterList = createWorkflowDataContract.Parameters.ToList();
            switch (createWorkflowDataContract.Type)
            {
                case WorkflowType.PharmacyWorkflow:
                    {
                        parameter = parameterList.FirstOrDefault(par => par.Name == "PatientUniqueId");
                        break;
                    }
                case WorkflowType.VerificationWorkflow:
                    {
                        parameter = parameterList.FirstOrDefault(par => par.Name == "PatientUniqueId");
                        break;
                    }
                case WorkflowType.PrintOrderLabelWorkflow:
                    {
                        parameter = parameterList.FirstOrDefault(par => par.Name == "PrescriptionIdentifier");
                        break;
                    }
                case (WorkflowType) GeneralFunctionalGroups.Pharmacy.PharmacyWorkflow.WorkflowType.Extemporaneous:
                    {
                        parameter = parameterList.FirstOrDefault(par => par.Name == "GroupUniqueId");
                        break;
                    }
                // Transaction workflows carry a patient object rather than a key, so the patient's
                // UniqueId is matched directly, and null is returned if the parameter is missing
                // or is not a PatientDataContract.
                case (WorkflowType)GeneralFunctionalGroups.Pharmacy.PharmacyWorkflow.WorkflowType.Transaction:
                    parameter = parameterList.FirstOrDefault(par => par.Name == TransactionWorkflowDefinition.PatientIdentificationParameter);
                    if (parameter == null ||
                         !(parameter.Value is PatientDataContract))
                    {
                        return null;
                    }
                    
                    var key = (parameter.Value as PatientDataContract).UniqueId;
                    return workflowList.FirstOrDefault(wf => wf.Key == key);

                case WorkflowType.MapWorkflow:
                {
                    parameter = parameterList.FirstOrDefault(par => par.Name == "SendToDispenserUniqueId");
                    break;
                }
            }

            if (parameter == null)
                return null;

            // Returns the first workflow whose Key equals the chosen parameter's value.
            return workflowList.FirstOrDefault(wf => wf.Key == parameter.Value);
        }

        /// <summary>
        /// Creates a workflow while holding a cache lock whose key is built from the request key
        /// and the tenant id. A request with no master id starts a new master, which may reuse an
        /// existing one. A request that has a master id is sent to its master's host, or to
        /// defaultHost when one is given. The lock is released in finally even when creation
        /// throws.
        /// </summary>
        public static JsonDataContract Create(WorkflowJsonDataContract instanceJsonDataContract, IUserContext userContext, Func<IWorkflowService> createWorkflowServiceFunc, string defaultHost)
        {
            LogWorkflowRequest(instanceJsonDataContract, "Create");

            bool isNewMaster = instanceJsonDataContract.MasterInstanceId == Guid.Empty;

            Guid? key = null;
            string searchLockKey = Cache.WorkflowListExtensions.GetKey(instanceJsonDataContract.Key, SecurityContext.Current.Tenant.Id);
            try
            {
                if (IsUsingRedisCache())
                {
                    // With Redis the lock attempt goes through RedisCache.ExecuteWithRetry;
                    // without Redis a single Lock call is made with different arguments.
                    key = RedisCache.ExecuteWithRetry(() => _cache.Lock(searchLockKey, 1000, 5), 30, 1000);
                }
                else
                {
                    key = _cache.Lock(searchLockKey, 5000, 5);
                }

                if (isNewMaster)
                {
                    CreateWorkflowDataContract createWorkflowDataContract =
                        DataContractJsonSerializerHelper.Deserialize<CreateWorkflowDataContract>(instanceJsonDataContract.Data);
                    JsonDataContract existingMasterResponse;
                    List<WorkflowItem> workflowList;
                    // A matching master that is already running is returned instead of creating a
                    // second one, with its stashes when the stash option bit is set.
                    if (SearchExistingMasterWorkflow(createWorkflowDataContract, out existingMasterResponse, out workflowList, userContext, createWorkflowServiceFunc))
                    {
                        return existingMasterResponse;
                    }

                    // The preferred host is that of a matching workflow still in the list. This
                    // happens, for example, when the existing master was skipped because of spying
                    // mode. Otherwise defaultHost is used.
                    string workflowHost = GetHostForMasterWorkflow(createWorkflowDataContract, workflowList, userContext, createWorkflowServiceFunc) ?? defaultHost;
                    List<string> triedHosts = new List<string>();
                    // Host choice per pass: a StartingEndpoint is always used, and without Redis
                    // the configured server is used. With Redis, a preferred host is tried once,
                    // after which it is cleared; when none remains, the dispatcher supplies a new
                    // host. A host that repeats ends the loop with an empty response.
                    for (int i = 0; i < MasterCreationRetryCount; i++)
                    {
                        string host;
                        if (!string.IsNullOrEmpty(createWorkflowDataContract.StartingEndpoint))
                        {
                            host = createWorkflowDataContract.StartingEndpoint;
                        }
                        else if (!IsUsingRedisCache())
                        {
                            IWorkflowServerCache workflowServerCache = GlobalContainer.Unity.Resolve<IWorkflowServerCache>();
                            host = workflowServerCache.ServerEndpoint;
                        }
                        else if (WorkflowRequestDispatcher != null && string.IsNullOrWhiteSpace(workflowHost))
                        {
                            // An empty host from the dispatcher means there is nothing to create
                            // on, so an empty response is returned at once.
                            host = WorkflowRequestDispatcher.GetNewWorkflowHost();
                            if (string.IsNullOrEmpty(host))
                            {
                                return new JsonDataContract();
                            }
                        }
                        else
                        {
                            host = workflowHost;
                            workflowHost = null;
                        }

                        try
                        {
                            if (triedHosts.IndexOf(host) > -1)
                            {
                                return new JsonDataContract();
                            }
                            triedHosts.Add(host);

                            // When a default host was given, the offline-status header is not
                            // sent.
                            IWorkflowService workflowServer = CreateProxy(userContext, host, createWorkflowServiceFunc, !string.IsNullOrEmpty(defaultHost));
                            if (workflowServer != null)
                            {
                                return (JsonDataContract)workflowServer.Create(new Request<WorkflowJsonDataContract>
                                {
                                    DataContract = instanceJsonDataContract
                                });
                            }
                        }
                        catch (TargetInvocationException ex)
                        {
                            // A node that cannot be reached is logged, and the loop moves on to
                            // the next host. Any other invocation failure propagates to the caller
                            // after the lock is released.
                            if (ex.InnerException is EndpointNotFoundException)
                            {
                                LogWorkflowMessage(string.Format("Exception calling IWorkflowService.Create(Request<WorkflowJsonDataContract>). Workflow Node {0} is down. ", host));
                                ApplicationLogger.LogError(ex.InnerException, ErrorCode.WorkflowError, userContext);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                    // Reached when every pass hit an unreachable node or got no proxy.
                    return new JsonDataContract();

                }
                try
                {
                    // Child workflows go to the host recorded for their master, or to defaultHost
                    // when one is given.
                    IWorkflowService workflowServer = CreateProxy(userContext, instanceJsonDataContract, createWorkflowServiceFunc, defaultHost);
                    if (workflowServer != null)
                    {
                        return (JsonDataContract)workflowServer.Create(instanceJsonDataContract);
                    }
                }
                catch (TargetInvocationException ex)
                {
                    // Only endpoint-not-found failures return here; they fall through to the empty
                    // response below.
                    ManageInvocationException(ex, userContext, instanceJsonDataContract);
                }
            }
            finally
            {
                // On délock même s'il y a un exception de Workflow
                if (key != null)
                {
                    // Unlock uses the Guid returned by Lock and is skipped when no lock was taken;
                    // with Redis it also goes through ExecuteWithRetry.
                    if (IsUsingRedisCache())
                    {
                        RedisCache.ExecuteWithRetry(() => _cache.Unlock(searchLockKey, key.Value), 3, 10000);
                    }
                    else
                    {
                        _cache.Unlock(searchLockKey, key.Value);
                    }
                }
            }
            // Returned when a child request found no proxy or its node was unreachable.
            return new JsonDataContract();
        }

        /// <summary>
        /// Returns true with a ready response when a running workflow of a supported type already
        /// has the request's key. The out list is filled whenever the type is supported, even when
        /// the result is false, and Create then reuses it to pick a host.
        /// </summary>
        private static bool SearchExistingMasterWorkflow(CreateWorkflowDataContract createWorkflowDataContract, out JsonDataContract existingMasterResponse , out List<WorkflowItem> workflowList, IUserContext userContext , Func<IWorkflowService> createWorkflowServiceFunc)
        {
            existingMasterResponse = null;
            workflowList = null;
            if (createWorkflowDataContract.Type != WorkflowType.PharmacyWorkflow
                && createWorkflowDataContract.Type != WorkflowType.VerificationWorkflow
                && createWorkflowDataContract.Type != WorkflowType.PrintOrderLabelWorkflow
                && createWorkflowDataContract.Type != (WorkflowType)GeneralFunctionalGroups.Pharmacy.PharmacyWorkflow.WorkflowType.Transaction
                && createWorkflowDataContract.Type != (WorkflowType)GeneralFunctionalGroups.Pharmacy.PharmacyWorkflow.WorkflowType.Extemporaneous)
                return false;

            workflowList = GetWorkflowList(false, userContext, createWorkflowServiceFunc);
            WorkflowItem itemToReturn = GetWorkflowItemByParameterKey(createWorkflowDataContract, workflowList);
            if (itemToReturn == null)
                return false;

            // The stash option bit makes the response carry the existing item together with all of
            // its stashes, which are fetched from the item's host.
            if (((int)createWorkflowDataContract.CreationOptions & StashCreationOption) == StashCreationOption)
            {

                var workflowRequest = new WorkflowInstanceDataContract<StashVersion>
                {
                    InstanceId = itemToReturn.InstanceId,
                    MasterInstanceId = itemToReturn.MasterInstanceId,
                    Key = itemToReturn.Key
                };

                WorkflowDataCollectionDataContract stashes = DataContractJsonSerializerHelper.Deserialize<WorkflowDataCollectionDataContract>(RetrieveAllStash(workflowRequest, userContext, createWorkflowServiceFunc).Data);
                var stashWithWorkflowItem = new WorkflowItemWithStash
                {
                    ItemData = itemToReturn,
                    Stash = stashes
                };
                existingMasterResponse = new JsonDataContract { Data = DataContractJsonSerializerHelper.Serialize(stashWithWorkflowItem) };
            }
            else
            {
                existingMasterResponse = new JsonDataContract { Data = DataContractJsonSerializerHelper.Serialize(itemToReturn) };
            }

            // An existing master in spying mode is not reused when the request explicitly asks for
            // IsSpyingMode false. The method then returns false even though a response was already
            // built.
            if (itemToReturn.IsSpyingMode)
            {
                if (createWorkflowDataContract.Parameters.Any(i => i.Name == "IsSpyingMode" && (bool)i.Value == false))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fetches the stashes from the host recorded for the instance's master. It returns an
        /// empty contract when no proxy could be made or the node was unreachable, and other
        /// invocation failures are rethrown.
        /// </summary>
        public static JsonDataContract RetrieveAllStash(WorkflowInstanceDataContract<StashVersion> instanceDataContract, IUserContext userContext, Func<IWorkflowService> createWorkflowServiceFunc)
        {
            try
            {
                LogWorkflowRequest(instanceDataContract, "RetrieveAllStash");
                IWorkflowService workflowServer = CreateProxy(userContext, instanceDataContract, createWorkflowServiceFunc);
                if (workflowServer != null)
                {
                    return (JsonDataContract)workflowServer.RetrieveAllStash(instanceDataContract);
                }
            }
            catch (TargetInvocationException ex)
            {
                ManageInvocationException(ex, userContext, instanceDataContract);
            }
            return new JsonDataContract();
        }

        /// <summary>
        /// Like RetrieveAllStash, but a given host overrides dispatcher routing and the
        /// offline-status header is then left off. The JSON payload is deserialized into the stash
        /// collection.
        /// </summary>
        public static WorkflowDataCollectionDataContract RetrieveAllStashCollection(WorkflowInstanceDataContract<StashVersion> instanceDataContract, IUserContext userContext, Func<IWorkflowService> createWorkflowServiceFunc, string host)
        {
            try
            {
                LogWorkflowRequest(instanceDataContract, "RetrieveAllStash");
                IWorkflowService workflowServer = CreateProxy(userContext, instanceDataContract, createWorkflowServiceFunc, host);
                if (workflowServer != null)
                {
                    return DataContractJsonSerializerHelper.Deserialize<WorkflowDataCollectionDataContract>(workflowServer.RetrieveAllStash(instanceDataContract).DataContract.Data);
                }
            }
            catch (TargetInvocationException ex)
            {
                ManageInvocationException(ex, userContext, instanceDataContract);
            }
            // An empty collection is returned when no proxy could be made or the node was
            // unreachable.
            return new WorkflowDataCollectionDataContract();
        }
    }
}
