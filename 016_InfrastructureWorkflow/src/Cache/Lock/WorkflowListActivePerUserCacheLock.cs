/*
 * Cache lock for one tenant and user, keyed "WorkflowList:Lock:{tenant}:User:{user id as 32 hex
 * digits}", with 1000 passed unchanged to CacheLock.
 */
using System;
using Infrastructure.Cache;
using Infrastructure.Cache.Redis;

namespace Infrastructure.Workflow.Cache.Lock
{
    public class WorkflowListActivePerUserCacheLock : CacheLock
    {
        public WorkflowListActivePerUserCacheLock(ICache cache, short tenantId, Guid userUniqueId)
            : base(cache, string.Format("WorkflowList:Lock:{0}:User:{1}", tenantId, userUniqueId.ToString("N")), 1000)
        {
        }
    }
}
