namespace Monitoring.DataContract;

/// <summary>
/// Names of the extended metrics. Only the MonitoringKey.cs file attaches no numeric values, so
/// each member's number follows its position and inserting or reordering members shifts every later
/// value.
/// </summary>
public enum MonitoringKey
{
    /// <summary>
    /// count threads for a given process id 
    /// </summary>
    Threads,

    /// <summary>
    /// count cpu for a given process id 
    /// </summary>
    CpuTime,

    /// <summary>
    /// name of the application running. Ported from WP (no obvious use for WKS)
    /// </summary>
    ProcessName,

    /// <summary>
    /// count total thread not idle or blocked in responsive synchronization context used to know if a pool could anwser a new request
    /// </summary>
    SynchronizationContextResponsiveTotalThread,


    /// <summary>
    /// count total thread idle in responsive synchronization context used to know if a pool could anwser a new request
    /// </summary>
    SynchronizationContextResponsiveIdleThread,


    /// <summary>
    /// count total thread blocked in responsive synchronization context used to know if a pool could anwser a new request
    /// </summary>
    SynchronizationContextResponsiveBlockedThread,

    /// <summary>
    /// count total thread not idle or blocked in batch synchronization context
    /// </summary>
    SynchronizationContextBatchTotalThread,

    /// <summary>
    /// count total thread idle in batch synchronization context
    /// </summary>
    SynchronizationContextBatchIdleThread,


    /// <summary>
    /// count total thread blocked in batch synchronization context
    /// </summary>
    SynchronizationContextBatchBlockedThread,


    /// <summary>
    /// count wf running 
    /// </summary>
    WFCount,

    /// <summary>
    /// count nb processor on the machine 
    /// </summary>
    ProcessorCount,

    /// <summary>
    /// Local or Sentinel
    /// </summary>
    CacheMode,

    /// <summary>
    /// If the server is the master
    /// </summary>
    RedisMasterAddress,

    /// <summary>
    /// Number of slaves used
    /// </summary>
    RedisSlaveAddress,

    /// <summary>
    /// Version of Redis server
    /// </summary>
    RedisVersion,

    /// <summary>
    /// Duration since Redis was started
    /// </summary>
    RedisUptimeDays,

    /// <summary>
    /// Redis Memory usage
    /// </summary>
    RedisUsedMemory,

    /// <summary>
    /// Redis Peak memory usage
    /// </summary>
    RedisUsedMemoryPeak,

    /// <summary>
    /// Number of Key is Redis
    /// </summary>
    RedisKeys,

    /// <summary>
    /// Number of Expired data in Redis
    /// </summary>
    RedisExpires,

    /// <summary>
    /// The members from here to CouncilLeaders carry no description in this file.
    /// </summary>
    RedisTotalCommands,

    CacheNbHit,

    CacheNbMiss,

    ConnectedClients,

    PendingOperations,

    CompletedOperations,

    TimeoutOperations,

    CouncilLeaders,

    /// <summary>
    /// Names of the windows service on the machine
    /// Format: Key ¦ServiceName1ç ServiceName2° ServiceName3°...ServiceNameN
    /// </summary>
    TorsaTroWindowsServices,

    /// <summary>
    /// Information about the communication between the windows services and the web server
    /// </summary>
    TorsaTroWindowsServicesExecutingInfo,

    /// <summary>
    /// Tenant database Pulse consumer queue metrics
    /// </summary>
    TorsaTroTaskQueueMetrics,

    /// <summary>
    /// Tenant database Pulse consumer queue names
    /// </summary>
    TorsaTroTaskQueueTenants,

    /// <summary>
    /// Principal database Pulse consumer queue metrics
    /// </summary>
    TorsaTroPatientSyncMetrics,
    
    /// <summary>
    /// Principal databse Pusle consumer queue tenants metrics
    /// </summary>
    TorsaTroPatientSyncTenants,

    /// <summary>
    /// Status of tenant database synchro queue
    /// </summary>
    TorsaTroTaskSynchroQueueMetrics,

    /// <summary>
    /// Number of external provider with an active package
    /// </summary>
    ActiveExternalProviders,

    /// <summary>
    /// Number of external provider with a suspended package 
    /// </summary>
    SuspendedExternalProviders,

    /// <summary>
    /// Names of the windows services running on the machine
    /// </summary>
    PharmacyLinkWindowsServices,

    /// <summary>
    /// Number of bad network configuration on servers
    /// </summary>
    PharmacyLinkBadNetworkConfig,

    /// <summary>
    /// Number of network running on this server
    /// </summary>
    PharmacyLinkCountNetwork,

    /// <summary>
    /// Names of the PharmacyLink networks
    /// </summary>
    PharmacyLinkNetwork,

    /// <summary>
    /// Tenant database Pulse consumer queue metrics
    /// </summary>
    PharmacyLinkTaskQueueMetrics
}
