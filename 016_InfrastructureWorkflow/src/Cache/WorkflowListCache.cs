/*
 * Keeps a tenant's running workflows in a shared ICache under string keys built by
 * WorkflowListExtensions: an item key holding a cloned WorkflowItem, a key-key mapping the
 * workflow's business key to that item key, a visible or an invisible list of item keys, two
 * counters, and per-user pointers to an owned or an observed workflow. Add, Update and Delete
 * change these entries together inside a batch chosen by GetCacheBatch, and they call
 * SynchronizeWorkflowForUser or the Unset helpers to keep the user pointers in step.
 * GetNodeWorkflows and Reset scan every tenant's lists by key pattern and act on the host that
 * each item records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Cache;
using Infrastructure.Cache.Memory;
using Infrastructure.Cache.Redis;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Helper;
using Unity;

namespace Infrastructure.Workflow.Cache
{
    public class WorkflowListCache : IWorkflowListCache
    {
        private readonly ICache _cache;
        /// <summary>
        /// Set once in the constructor and used to scope the keys, except in GetNodeWorkflows,
        /// Reset and GetWorkflowHost, which take the tenant from the keys or from an argument.
        /// </summary>
        private readonly long _tenantId;

        [InjectionConstructor]
        public WorkflowListCache(ICache cache, Tenant tenant)
        {
            _cache = cache;
            _tenantId = tenant.Id;
        }

        /// <summary>
        /// Returns a Redis batch when RedisConnectionHelper reports the cache in use, and the
        /// default batch otherwise; callers wrap their writes in a using block so the batch is
        /// disposed at the end of that block.
        /// </summary>
        private Infrastructure.Cache.Interface.ICacheBatch GetCacheBatch()
        {
            if (RedisConnectionHelper.IsUsingCache())
                return new RedisCacheBatch(_cache);

            return new DefaultCacheBatch(_cache);
        }

        #region Add, Update, Delete

        public void Add(WorkflowItem workflowItem, bool isVisible)
        {
            using (GetCacheBatch())
            {
                // The item key combines tenant and instance id; for tenant 3 it is
                // "WorkflowList:Item:3:" followed by the instance id's 32 hex digits.
                var formatedKey = workflowItem.GetKey(_tenantId);

                // Stores a clone, so the caller's object is not the one held under the key.
                _cache.AddKeyValue(formatedKey, workflowItem.Clone());
                // Maps the workflow's business key to the item key; AnyKeyExists reads these
                // entries.
                _cache.AddKeyValue(workflowItem.Key.GetKey(_tenantId), formatedKey);

                SynchronizeWorkflowForUser(workflowItem);

                // Count grows only when IsIncludedInCount accepts this visibility and type; Delete
                // decrements with the same test, so both calls must see the same visibility.
                if (WorkflowHelper.IsIncludedInCount(isVisible, workflowItem.Type))
                    _cache.Increment(WorkflowListExtensions.GetCountKey(_tenantId));

                // The item key goes into exactly one of the two lists; a Delete with null
                // visibility later finds out which one by searching the invisible list.
                if (isVisible)
                    _cache.AddKeyListValues(WorkflowListExtensions.GetKey(_tenantId), new[] { formatedKey }, null);
                else
                    _cache.AddKeyListValues(WorkflowListExtensions.GetInvisibleKey(_tenantId), new[] { formatedKey }, null);

                // CountAll counts every added item, visible or not.
                _cache.Increment(WorkflowListExtensions.GetCountAllKey(_tenantId));
            }
        }

        /// <summary>
        /// Does nothing when no item is cached under the instance's key, so Update never creates an
        /// entry; it also leaves the visibility lists and the counters unchanged.
        /// </summary>
        public void Update(WorkflowItem workflowItem, bool updateKey = false)
        {
            var formatedKey = workflowItem.GetKey(_tenantId);
            var currentWorkflowItem = (WorkflowItem)_cache.GetKeyValue<WorkflowItem>(formatedKey)?.Clone();

            if (currentWorkflowItem != null)
            {
                using (GetCacheBatch())
                {
                    // With updateKey, the old business-key mapping is read from the cached copy
                    // and removed before the new one is written, so a changed key leaves no stale
                    // mapping.
                    if (updateKey)
                    {
                        _cache.DeleteKeyValue(currentWorkflowItem.Key.GetKey(_tenantId));
                        _cache.AddKeyValue(workflowItem.Key.GetKey(_tenantId), formatedKey);
                    }

                    // The host already recorded in the cache replaces whatever the caller set, and
                    // the caller's object is changed to carry it.
                    workflowItem.WorkflowServerHost = currentWorkflowItem.WorkflowServerHost;

                    _cache.AddKeyValue(formatedKey, workflowItem.Clone());

                    // The cached copy is passed as the old item, so owner and observer pointers
                    // are moved by the difference between the two.
                    SynchronizeWorkflowForUser(workflowItem, currentWorkflowItem);
                }
            }
        }

        /// <summary>
        /// Only need to call this if the host is off and the workflow is deleted to not have inconsistency on cache 
        /// </summary>
        public void ForceDelete(Guid instanceId)
        {
            var formatedKey = WorkflowListExtensions.GetFormatedKey(instanceId, _tenantId);
            _cache.KeyExists(formatedKey);

            WorkflowItem workflowItem;
            using (GetCacheBatch())
            {
                workflowItem = (WorkflowItem)_cache.GetKeyValue<WorkflowItem>(formatedKey)?.Clone();
            }

            // Passing null visibility makes Delete work out the visibility from the invisible
            // list.
            if (workflowItem != null)
            {
                Delete(workflowItem, null);
            }
        }

        public void Delete(WorkflowItem workflowItem, bool? isVisible)
        {
            var formatedKey = workflowItem.GetKey(_tenantId);
            // Checked before deleting: the counters are decremented only when the item existed, so
            // deleting the same workflow twice does not lower them twice.
            var hasKeyValue = _cache.KeyExists(formatedKey);

            using (GetCacheBatch())
            {
                _cache.DeleteKeyValue(formatedKey);
                _cache.DeleteKeyValue(workflowItem.Key.GetKey(_tenantId));

                // With no visibility given, the item counts as visible unless its key is in the
                // invisible list; it also counts as visible when that list is null.
                if (!isVisible.HasValue)
                {
                    var invisibles = _cache.GetKeyListValues(WorkflowListExtensions.GetInvisibleKey(_tenantId));
                    isVisible = invisibles == null || !invisibles.Any(i => i == formatedKey);
                }

                if (hasKeyValue && WorkflowHelper.IsIncludedInCount(isVisible.GetValueOrDefault(), workflowItem.Type))
                    _cache.Decrement(WorkflowListExtensions.GetCountKey(_tenantId));

                // The key is removed from only one list, so an explicit visibility that is wrong
                // leaves the key in the other list.
                if (isVisible.GetValueOrDefault())
                    _cache.RemoveKeyListValues(WorkflowListExtensions.GetKey(_tenantId), new[] { formatedKey });
                else
                    _cache.RemoveKeyListValues(WorkflowListExtensions.GetInvisibleKey(_tenantId), new[] { formatedKey });

                if (hasKeyValue)
                    _cache.Decrement(WorkflowListExtensions.GetCountAllKey(_tenantId));

                // The Unset helpers clear a user's pointer only if it still refers to this
                // instance.
                if (workflowItem.Owner != null)
                    UnsetActiveWorkflowForUser(workflowItem.Owner.UniqueId, workflowItem.InstanceId);

                if (workflowItem.Observers != null && workflowItem.Observers.Count > 0)
                {
                    foreach (var observer in workflowItem.Observers)
                    {
                        UnsetObservedWorkflowForUser(observer.UniqueId, workflowItem.InstanceId);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads the visible item keys, plus the invisible ones when asked; no value lookup is made
        /// for an empty key array, and every returned item is cloned.
        /// </summary>
        public List<WorkflowItem> GetList(bool includeNotVisibleWorkflow)
        {
            var workflowList = new List<WorkflowItem>();

            var keys = includeNotVisibleWorkflow
                ? _cache.GetKeyListValues(WorkflowListExtensions.GetKey(_tenantId)).Concat(_cache.GetKeyListValues(WorkflowListExtensions.GetInvisibleKey(_tenantId))).ToArray()
                : _cache.GetKeyListValues(WorkflowListExtensions.GetKey(_tenantId));

            if (keys.Length > 0)
                workflowList.AddRange(_cache.GetKeyValues<WorkflowItem>(keys));

            return workflowList.Select(i => (WorkflowItem)i.Clone()).ToList();
        }

        /// <summary>
        /// Returns the counter of visible workflows that IsIncludedInCount accepts, as kept by Add,
        /// Delete and Reset.
        /// </summary>
        public long Count()
        {
            return _cache.GetKeyValue<long>(WorkflowListExtensions.GetCountKey(_tenantId));
        }

        public long CountAll()
        {
            return _cache.GetKeyValue<long>(WorkflowListExtensions.GetCountAllKey(_tenantId));
        }

        /// <summary>
        /// Scans every tenant through the wildcard filters; the tenant id is the text after the
        /// last colon, so "WorkflowList:Visible:7" gives 7, and each cloned item is paired with its
        /// tenant.
        /// </summary>
        public IEnumerable<Tuple<WorkflowItem, long>> GetNodeWorkflows(string host)
        {
            var workflowItemList = new List<Tuple<WorkflowItem, long>>();

            var visibleKeys = _cache.GetKeys(WorkflowListExtensions.GetVisibleKeyFilter());
            foreach (var visibleKey in visibleKeys)
            {
                var tenantId = long.Parse(visibleKey.Split(':').Last());
                var keys = _cache.GetKeyListValues(visibleKey);

                workflowItemList.AddRange(_cache.GetKeyValues<WorkflowItem>(keys)
                    .Select(wfi => new Tuple<WorkflowItem, long>((WorkflowItem)wfi.Clone(), tenantId)));
            }

            var invisibleKeys = _cache.GetKeys(WorkflowListExtensions.GetInvisibleKeyFilter());
            foreach (var invisibleKey in invisibleKeys)
            {
                var tenantId = long.Parse(invisibleKey.Split(':').Last());
                var keys = _cache.GetKeyListValues(invisibleKey);

                workflowItemList.AddRange(_cache.GetKeyValues<WorkflowItem>(keys)
                    .Select(wfi => new Tuple<WorkflowItem, long>((WorkflowItem)wfi.Clone(), tenantId)));
            }

            // The host filter runs lazily, when the caller enumerates the result.
            return workflowItemList.Where(wi => wi.Item1.WorkflowServerHost == host);
        }

        /// <summary>
        /// Removes every item, across all tenants, whose recorded host equals host; all reads
        /// finish before the batch opens, and each key and counter uses the item's own tenant id,
        /// not _tenantId.
        /// </summary>
        public void Reset(string host)
        {
            var workflowItemList = new List<Tuple<WorkflowItem, long>>();
            var workflowItemListInvisible = new List<Tuple<WorkflowItem, long>>();
            var visibleKeys = _cache.GetKeys(WorkflowListExtensions.GetVisibleKeyFilter());
            foreach (var visibleKey in visibleKeys)
            {
                var tenantId = long.Parse(visibleKey.Split(':').Last());
                var keys = _cache.GetKeyListValues(visibleKey);

                workflowItemList.AddRange(_cache.GetKeyValues<WorkflowItem>(keys)
                    .Select(wfi => new Tuple<WorkflowItem, long>((WorkflowItem)wfi.Clone(), tenantId)));
            }

            var invisibleKeys = _cache.GetKeys(WorkflowListExtensions.GetInvisibleKeyFilter());
            foreach (var invisibleKey in invisibleKeys)
            {
                var tenantId = long.Parse(invisibleKey.Split(':').Last());
                var keys = _cache.GetKeyListValues(invisibleKey);

                workflowItemListInvisible.AddRange(_cache.GetKeyValues<WorkflowItem>(keys)
                    .Select(wfi => new Tuple<WorkflowItem, long>((WorkflowItem)wfi.Clone(), tenantId)));
            }

            using (GetCacheBatch())
            {
                foreach (var item in workflowItemList)
                {
                    if (item.Item1.WorkflowServerHost == host)
                    {
                        var formatedKey = item.Item1.GetKey(item.Item2);

                        _cache.DeleteKeyValue(item.Item1.Key.GetKey(item.Item2));
                        _cache.DeleteKeyValue(formatedKey);
                        _cache.RemoveKeyListValues(WorkflowListExtensions.GetKey(item.Item2), new[] { formatedKey });

                        // For visible items, Count is decremented with the same
                        // IsIncludedInCount(true, type) test that Add used.
                        if (WorkflowHelper.IsIncludedInCount(true, item.Item1.Type))
                            _cache.Decrement(WorkflowListExtensions.GetCountKey(item.Item2));

                        _cache.Decrement(WorkflowListExtensions.GetCountAllKey(item.Item2));

                        if (item.Item1.Owner != null)
                            UnsetActiveWorkflowForUser(item.Item1.Owner.UniqueId, item.Item1.InstanceId);

                        if (item.Item1.Observers != null && item.Item1.Observers.Count > 0)
                        {
                            foreach (var observer in item.Item1.Observers)
                            {
                                UnsetObservedWorkflowForUser(observer.UniqueId, item.Item1.InstanceId);
                            }
                        }
                    }
                }

                // Invisible items lose their item, key-key and list entries and decrement CountAll
                // only; Count and the user pointers are not touched here.
                foreach (var item in workflowItemListInvisible)
                {
                    if (item.Item1.WorkflowServerHost == host)
                    {
                        var formatedKey = item.Item1.GetKey(item.Item2);

                        _cache.DeleteKeyValue(item.Item1.Key.GetKey(item.Item2));
                        _cache.DeleteKeyValue(formatedKey);
                        _cache.RemoveKeyListValues(WorkflowListExtensions.GetInvisibleKey(item.Item2), new[] { formatedKey });

                        _cache.Decrement(WorkflowListExtensions.GetCountAllKey(item.Item2));
                    }
                }
            }
        }

        /// <summary>
        /// Turns each GUID into this tenant's key-key and returns true when GetKeyValues yields any
        /// value for those keys.
        /// </summary>
        public bool AnyKeyExists(List<Guid> list)
        {
            var keys = list.Select(key => WorkflowListExtensions.GetKeyKey(_tenantId, key)).ToArray();
            return _cache.GetKeyValues<string>(keys).Any();
        }

        /// <summary>
        /// Returns the distinct hosts of this tenant's visible workflows; invisible ones are not
        /// considered, and an empty key list gives an empty result without a lookup.
        /// </summary>
        public IEnumerable<string> GetActiveHostList()
        {
            var keys = _cache.GetKeyListValues(WorkflowListExtensions.GetKey(_tenantId));
            if (keys.Length == 0)
                return new List<string>();

            return _cache.GetKeyValues<WorkflowItem>(keys)
                .Select(i => (WorkflowItem)i.Clone()).Select(wi => wi.WorkflowServerHost).Distinct();
        }

        #region Workflow for User

        /// <summary>
        /// The owned-workflow pointer comes first; the observed pointer is used only when the user
        /// owns none.
        /// </summary>
        public WorkflowItem GetActiveWorkflowForUser(Guid userUniqueId)
        {
            using (GetCacheBatch())
            {
                var workflowInstanceId = GetActiveWorkflowInstanceId(userUniqueId) ?? GetObservedWorkflowInstanceId(userUniqueId);
                var workflowItem = workflowInstanceId == null ? null : _cache.GetKeyValue<WorkflowItem>(workflowInstanceId.UniqueId.GetKey(_tenantId));

                return (WorkflowItem)workflowItem?.Clone();
            }
        }

        /// <summary>
        /// Uses the tenantId argument, not the tenant this instance was built for.
        /// </summary>
        public string GetWorkflowHost(short tenantId, Guid instanceId)
        {
            var formatedKey = instanceId.GetKey(tenantId);

            var workflowItem = _cache.GetKeyValue<WorkflowItem>(formatedKey);

            return workflowItem?.WorkflowServerHost;
        }


        private DataContractBase GetActiveWorkflowInstanceId(Guid userUniqueId)
        {
            return _cache.GetKeyValue<DataContractBase>(WorkflowListExtensions.GetActiveWorkflowForUserKey(_tenantId, userUniqueId));
        }

        private DataContractBase GetObservedWorkflowInstanceId(Guid userUniqueId)
        {
            return _cache.GetKeyValue<DataContractBase>(WorkflowListExtensions.GetObservedWorkflowForUserKey(_tenantId, userUniqueId));
        }

        private void SetActiveWorkflowForUser(Guid userUniqueId, Guid workflowInstanceId)
        {
            SetWorkflowForUser(WorkflowListExtensions.GetActiveWorkflowForUserKey(_tenantId, userUniqueId), workflowInstanceId);
        }

        private void SetObservedWorkflowForUser(Guid userUniqueId, Guid workflowInstanceId)
        {
            SetWorkflowForUser(WorkflowListExtensions.GetObservedWorkflowForUserKey(_tenantId, userUniqueId), workflowInstanceId);
        }

        /// <summary>
        /// Guid.Empty is ignored; otherwise an existing pointer is overwritten, so a user points to
        /// at most one workflow of each kind.
        /// </summary>
        private void SetWorkflowForUser(string key, Guid workflowInstanceId)
        {
            if (workflowInstanceId == Guid.Empty)
                return;

            if (_cache.GetKeyValue<DataContractBase>(key) == null)
                _cache.AddKeyValue(key, new DataContractBase(workflowInstanceId));
            else
                _cache.UpdateKeyValue(key, new DataContractBase(workflowInstanceId));
        }

        /// <summary>
        /// Clears the pointer only while it still names this instance, so a pointer that another
        /// workflow has taken since then survives.
        /// </summary>
        private void UnsetActiveWorkflowForUser(Guid userUniqueId, Guid workflowInstanceId)
        {
            var currentActiveWorkflow = GetActiveWorkflowInstanceId(userUniqueId);
            if (currentActiveWorkflow != null && currentActiveWorkflow.UniqueId == workflowInstanceId)
            {
                _cache.DeleteKeyValue(WorkflowListExtensions.GetActiveWorkflowForUserKey(_tenantId, userUniqueId));
            }
        }

        private void UnsetObservedWorkflowForUser(Guid userUniqueId, Guid workflowInstanceId)
        {
            var currentActiveWorkflow = GetObservedWorkflowInstanceId(userUniqueId);
            if (currentActiveWorkflow != null && currentActiveWorkflow.UniqueId == workflowInstanceId)
            {
                _cache.DeleteKeyValue(WorkflowListExtensions.GetObservedWorkflowForUserKey(_tenantId, userUniqueId));
            }
        }

        /// <summary>
        /// When an owner is present, its active pointer is set to this instance; when the owner was
        /// removed from the same instance, the old owner's pointer is cleared if it still points
        /// here.
        /// </summary>
        private void SynchronizeWorkflowForUser(WorkflowItem newWorkflowItem, WorkflowItem oldWorkflowItem = null)
        {
            if (newWorkflowItem == null) return;

            if (newWorkflowItem.Owner != null)
            {
                SetActiveWorkflowForUser(newWorkflowItem.Owner.UniqueId, newWorkflowItem.InstanceId);
            }
            else if (oldWorkflowItem?.InstanceId == newWorkflowItem.InstanceId && oldWorkflowItem.Owner != null)
            {
                UnsetActiveWorkflowForUser(oldWorkflowItem.Owner.UniqueId, oldWorkflowItem.InstanceId);
            }

            // Example: old observers {A, B} and new {B, C}; here A's observed pointer is cleared,
            // below C's pointer is set, and B is left unchanged.
            if (oldWorkflowItem?.InstanceId == newWorkflowItem.InstanceId)
            {
                var changedObservers = GetChangedObservers(oldWorkflowItem, newWorkflowItem);
                if (changedObservers != null && changedObservers.Count > 0)
                {
                    foreach (var observer in changedObservers)
                    {
                        UnsetObservedWorkflowForUser(observer.UniqueId, oldWorkflowItem.InstanceId);
                    }
                }
            }

            // With no old item, as when called from Add, every observer of the new item gets a
            // pointer.
            var newChangedObservers = GetChangedObservers(newWorkflowItem, oldWorkflowItem);
            if (newChangedObservers != null && newChangedObservers.Count > 0)
            {
                foreach (var observer in newChangedObservers)
                {
                    SetObservedWorkflowForUser(observer.UniqueId, newWorkflowItem.InstanceId);
                }
            }
        }

        /// <summary>
        /// Returns the observers of workflowItem that are missing from the other item, compared by
        /// Except and so by WorkflowOwner's equality; when the other item has no observers, all of
        /// workflowItem's observers come back, and a null or empty list is returned as it is.
        /// </summary>
        private List<WorkflowOwner> GetChangedObservers(WorkflowItem workflowItem, WorkflowItem otherWorkflowItem)
        {
            if (workflowItem == null) return null;

            if (workflowItem.Observers == null || workflowItem.Observers.Count == 0)
                return workflowItem.Observers;

            var changedObservers = workflowItem.Observers;
            if (otherWorkflowItem != null && otherWorkflowItem.Observers != null && otherWorkflowItem.Observers.Count > 0)
            {
                changedObservers = workflowItem.Observers.Except(otherWorkflowItem.Observers).ToList();
            }

            return changedObservers;
        }

        #endregion
    }
}
