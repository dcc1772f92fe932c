/*
 * Keeps an in-memory history of recently used patients, keyed by history entry id, and returns it
 * newest first, cut to a configured size. The constructor loads it through the controller. Each
 * notification adds one entry, then compares the local order of history ids with the response
 * checksum and flags a resync on any difference. One lock covers both the reload and the handling
 * of each notification.
 */
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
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
    public sealed class RecentPatientsCacheDataHandler : CacheDataHandler, IRecentPatientsCacheDataHandler
    {
        private ConcurrentDictionary<long, PatientCacheHistoryDisplayDataContract> _cache;
        private readonly Lazy<ICacheDataHandlerController> _controller;
        private ICacheDataHandlerController Controller => _controller.Value;
        private readonly object _cacheLock = new object();

        public RecentPatientsCacheDataHandler(
            Func<IPharmacyNotificationService> pharmacyNotificationService,
            Func<IEventManager> eventManager,
            Func<IApplicationContext> applicationContext,
            Func<ICacheDataHandlerController> controller) : 
            base(pharmacyNotificationService, eventManager, applicationContext)
        {
            // Lazy wrapping does not delay much: SyncCache reads Controller during construction.
            _controller = new Lazy<ICacheDataHandlerController>(controller);
            SyncCache();
        }

        /// <summary>
        /// At user level it returns only the current user's entries. Otherwise it returns the
        /// newest entry per patient, since GroupBy keeps the newest-first order and First takes the
        /// head of each group. For example, P1 at 10:00, P2 at 9:00, P1 at 8:00 gives P1 (10:00),
        /// P2. The result is then capped at NbItemMax.
        /// </summary>
        public PatientCacheHistoryDisplayDataContract[] RecentPatients => _cache == null ? new PatientCacheHistoryDisplayDataContract[0] 
                    : (IsUserLevel ? _cache.Values.Where(rp => rp.UserUniqueId == UserUniqueId).OrderByDescending(rp => rp.HistoryDate).ToList() 
                        : _cache.Values.OrderByDescending(rp => rp.HistoryDate).GroupBy(rp => rp.PatientUniqueId).Select(gr => gr.First()).ToList()).Take(NbItemMax).ToArray();

        public override void SyncCache()
        {
            lock (_cacheLock)
            {
                // A fresh dictionary drops stale entries before the controller repopulates it
                // through the callback.
                _cache = new ConcurrentDictionary<long, PatientCacheHistoryDisplayDataContract>();
                Controller.ReadRecentPatientsCache(recentPatients => recentPatients?.ForEach(Add));
            }
        }

        /// <summary>
        /// Any difference in order, count or ids between the newest-first history ids and the
        /// checksum counts as out of sync.
        /// </summary>
        private bool IsCacheSync(UpdateCacheHistoryResponseDataContract response)
        {
            return _cache.Values.OrderByDescending(p => p.HistoryDate).Select(rp => rp.HistoryId).ToArray()
                .SequenceEqual(response.Checksum);
        }

        /// <summary>
        /// Read from configuration on every use, so a change takes effect on the next call.
        /// </summary>
        private int NbItemMax => ApplicationContext.GetConfiguration<int>(ConfigurationProperty.NumberOfPatientInHistoric);
        private bool IsUserLevel => ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.PatientCacheHistorySearchLevel);

        protected override void Add(PharmacyNotificationDataContract notification)
        {
            lock (_cacheLock)
            {
                // Ignores notifications of another type and ones without a response.
                if ((notification as RecentPatientCacheNotificationDataContract)?.UpdateCacheHistoryResponse == null)
                {
                    return;
                }
                var patient = (notification as RecentPatientCacheNotificationDataContract)
                    .UpdateCacheHistoryResponse.CacheObject as PatientCacheHistoryDisplayDataContract;
                if (patient == null)
                {
                    return;
                }
                Add(patient);
                // Compares after inserting, so the new entry is part of the compared sequence.
                if (!IsCacheSync((notification as RecentPatientCacheNotificationDataContract)
                    .UpdateCacheHistoryResponse))
                {
                    SetCacheSyncRequired();
                }
            }
        }

        /// <summary>
        /// Adds an entry, or replaces an existing one with the same history id, then keeps only the
        /// NbItemMax newest entries of the current user. Entries of other users are left alone.
        /// </summary>
        private void Add(PatientCacheHistoryDisplayDataContract recentPatient)
        {
            if (recentPatient == null)
            {
                return;
            }
            if (!_cache.TryAdd(recentPatient.HistoryId, recentPatient))
            {
                _cache.TryUpdate(recentPatient.HistoryId, recentPatient, _cache[recentPatient.HistoryId]);
            }
            var customHistoryPatients =
                _cache.Values.Where(rp => rp.UserUniqueId == UserUniqueId)
                    .OrderByDescending(rp => rp.HistoryDate).ToList();
            // For example, with NbItemMax 2 and 4 user entries, the last 2 in newest-first order,
            // which are the oldest, are removed.
            if (customHistoryPatients.Count > NbItemMax)
            {
                foreach (var cp in customHistoryPatients.GetRange(NbItemMax,
                    customHistoryPatients.Count - NbItemMax))
                {
                    _cache.TryRemove(cp.HistoryId, out _);
                }
            }
        }

    }
}
