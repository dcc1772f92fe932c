/*
 * Keeps an in-memory list of recently used health professionals, keyed by history entry id, and
 * serves it newest first and capped by a configured size. The constructor loads the list through
 * the controller. Notifications add entries one at a time and check the local order against a
 * server checksum, flagging a resync on mismatch. Requests to record a new use go to the
 * controller, and the local cache is not touched at that point. One lock guards the full reload
 * and the handling of each notification.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.DataContract.CacheHistory;

namespace Pharmacy.Presentation.DataHandler
{
    /// <summary>
    /// Depends on base members such as UserUniqueId, ApplicationContext and SetCacheSyncRequired.
    /// </summary>
    public sealed class RecentHealthProfessionalsCacheDataHandler : CacheDataHandler, IRecentHealthProfessionalsCacheDataHandler
    {
        /// <summary>
        /// Replaced with a new dictionary on each SyncCache, so readers see either the old or the
        /// new instance.
        /// </summary>
        private ConcurrentDictionary<long, HealthProfessionalCacheHistoryDisplayDataContract> _cache;
        private readonly Lazy<ICacheDataHandlerController> _controller;
        private ICacheDataHandlerController Controller => _controller.Value;
        private readonly object _cacheLock = new object();

        public RecentHealthProfessionalsCacheDataHandler(
            Func<IPharmacyNotificationService> pharmacyNotificationService,
            Func<IEventManager> eventManager,
            Func<IApplicationContext> applicationContext,
            Func<ICacheDataHandlerController> controller) : 
            base(pharmacyNotificationService, eventManager, applicationContext)
        {
            // The controller is resolved lazily, but SyncCache in the next line already reads
            // Controller, so the factory runs during construction.
            _controller = new Lazy<ICacheDataHandlerController>(controller);
            SyncCache();
        }
        /// <summary>
        /// A null or empty filter means no type filtering. At user level it returns the current
        /// user's entries. Otherwise it sorts all entries newest first and keeps the first, and so
        /// newest, entry per professional, because GroupBy keeps source order. For example, A(prof
        /// 1, newest), B(prof 2), C(prof 1, oldest) gives A, B. The type filter is applied before
        /// the NbItemMax cap.
        /// </summary>
        public HealthProfessionalCacheHistoryDisplayDataContract[] RecentHealthProfessionals(List<short> filterByStandardProfessionalType)
        {
            return _cache == null ? new HealthProfessionalCacheHistoryDisplayDataContract[0] 
                : (IsUserLevel ? _cache.Values.Where(rp => rp.UserUniqueId == UserUniqueId).OrderByDescending(rp => rp.HistoryDate).ToList() 
                        : _cache.Values.OrderByDescending(rp => rp.HistoryDate).GroupBy(rp => rp.HealthProfessionalUniqueId).Select(gr => gr.First()).ToList())
                    .Where(rhp => filterByStandardProfessionalType == null || !filterByStandardProfessionalType.Any() || filterByStandardProfessionalType.Contains((short) rhp.StandardProfessionalType)).Take(NbItemMax).ToArray();
        }

        public override void SyncCache()
        {
            lock (_cacheLock)
            {
                // Clears the existing entries before the reload, so entries that are no longer on
                // the server disappear.
                _cache = new ConcurrentDictionary<long, HealthProfessionalCacheHistoryDisplayDataContract>();
                Controller.ReadRecentHealthProfessionalsCache(recentHealthProfessionals =>
                    recentHealthProfessionals?.ForEach(Add));
            }
        }

        /// <summary>
        /// The cache counts as in sync only if its history ids, newest first, match the response
        /// checksum exactly, in the same order and with the same count.
        /// </summary>
        private bool IsCacheSync(UpdateCacheHistoryResponseDataContract response)
        {
            return _cache.Values.OrderByDescending(p => p.HistoryDate).Select(rp => rp.HistoryId).ToArray()
                .SequenceEqual(response.Checksum);
        }

        /// <summary>
        /// Both settings are read from configuration on every access, not cached.
        /// </summary>
        private int NbItemMax => ApplicationContext.GetConfiguration<int>(
            ConfigurationProperty.NumberOfRecentHealthProfessionalsInCache);
        private bool IsUserLevel => ApplicationContext.GetConfiguration<bool>(
            ConfigurationProperty.RecentHealthProfessionalsCacheLevel);

        protected override void Add(PharmacyNotificationDataContract notification)
        {
            lock (_cacheLock)
            {
                // Returns without doing anything if the notification is another type or carries no
                // response.
                if ((notification as RecentHealthProfessionalCacheNotificationDataContract)?.UpdateCacheHistoryResponse == null) { return; }

                var healthProfessional = (notification as RecentHealthProfessionalCacheNotificationDataContract)
                    .UpdateCacheHistoryResponse.CacheObject as HealthProfessionalCacheHistoryDisplayDataContract;
                if (healthProfessional == null)
                {
                    return;
                }
                Add(healthProfessional);
                // The check runs after the insert, so the checksum is compared against the cache
                // including the new entry.
                if (!IsCacheSync((notification as RecentHealthProfessionalCacheNotificationDataContract)
                    .UpdateCacheHistoryResponse))
                {
                    SetCacheSyncRequired();
                }
            }
        }

        /// <summary>
        /// Inserts or replaces an entry by history id, then trims only the current user's entries.
        /// Other users' entries are never removed here.
        /// </summary>
        private void Add(HealthProfessionalCacheHistoryDisplayDataContract recentHealthProfessional)
        {
            if (recentHealthProfessional == null)
            {
                return;
            }
            if (!_cache.TryAdd(recentHealthProfessional.HistoryId, recentHealthProfessional))
            {
                // TryUpdate compares against the value just read, so it replaces the stored entry
                // with the incoming one.
                _cache.TryUpdate(recentHealthProfessional.HistoryId, recentHealthProfessional, _cache[recentHealthProfessional.HistoryId]);
            }
            var customHistoryHealthProfessional =
                _cache.Values.Where(rp => rp.UserUniqueId == UserUniqueId)
                    .OrderByDescending(rp => rp.HistoryDate).ToList();
            // For example, with NbItemMax 3 and 5 user entries, GetRange(3, 2) removes the two
            // oldest.
            if (customHistoryHealthProfessional.Count > NbItemMax)
            {
                foreach (var cp in customHistoryHealthProfessional.GetRange(NbItemMax,
                    customHistoryHealthProfessional.Count - NbItemMax))
                {
                    _cache.TryRemove(cp.HistoryId, out _);
                }
            }
        }

        public void Add(HealthProfessionalDataContract healthProfessional)
        {
            // The cap is sent as a byte, so it holds only values from 0 to 255.
            Controller.AddRecentHealthProfessionalToCache(
                new UpdateCacheHistoryDataContract
                {
                    HealthProfessionalUniqueId = healthProfessional.UniqueId,
                    UserUniqueId = UserUniqueId,
                    NbItemMax = (byte) NbItemMax,
                    EntityType = CacheHistoryEntityType.HealthProfessional
                });
        }
    }
}
