/*
 * Reacts to notification-service events by subscribing the service, routing incoming notifications
 * toward a cache and triggering cache resynchronization. Add and SyncCache are virtual and empty
 * here, so the caching itself is left to overrides. SetCacheSyncRequired debounces resync
 * requests. The first request arms a one-shot five-second timer, and later requests are ignored
 * until that timer's callback has run SyncCache and cleared the flag.
 */
using System;
using System.Threading;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Services;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.DataHandler
{
    public class CacheDataHandler : ICacheDataHandler
    {
        /// <summary>
        /// Each factory is wrapped in Lazy, so it runs only on first use. The event manager's
        /// factory runs inside the constructor, and the other two run when an event handler or
        /// subclass first needs them.
        /// </summary>
        private readonly Lazy<Pharmacy.Presentation.Services.IPharmacyNotificationService> _pharmacyNotificationService;
        private readonly Lazy<Infrastructure.WPF.PrismEvent.IEventManager> _eventManager;
        private readonly Lazy<IApplicationContext> _applicationContext;
        protected Timer SyncTimer;
        protected const int SyncTimerDelay = 5000;

        private IPharmacyNotificationService PharmacyNotificationService => _pharmacyNotificationService.Value;
        private IEventManager EventManager => _eventManager.Value;
        protected IApplicationContext ApplicationContext => _applicationContext.Value;

        public CacheDataHandler(Func<IPharmacyNotificationService> pharmacyNotificationService, Func<IEventManager> eventManager, Func<IApplicationContext> applicationContext)
        {
            _pharmacyNotificationService = new Lazy<IPharmacyNotificationService>(pharmacyNotificationService);
            _eventManager = new Lazy<IEventManager>(eventManager);
            _applicationContext = new Lazy<IApplicationContext>(applicationContext);

            EventManager.Subscribe<NotificationClientConnectEvent>((e) => PharmacyNotificationService.Subscribe());
            EventManager.Subscribe<CacheEvent>((e) => OnCache(e.PharmacyNotificationDataContract));
            EventManager.Subscribe<SyncCacheEvent>((e) => SyncCache());
        }

        private void OnCache(PharmacyNotificationDataContract dc)
        {
            if (dc == null)
            {
                return;
            }
            // A synchronization-parameter notification triggers a full resync instead of being
            // added as a single entry.
            if (dc.PharmacyNotificationType == PharmacyNotificationType.NotifierPharmacieSynchronisationParametre)
            {
                SyncCache();
                return;
            }
            Add(dc);
        }

        protected Guid UserUniqueId
        {
            get
            {
                // Guid.Empty stands for no active user.
                return ApplicationContext.ActiveUser != null
                    ? ApplicationContext.ActiveUser.UserUid
                    : Guid.Empty;
            }
        }

        protected virtual void Add(PharmacyNotificationDataContract response)
        {
        }

        public virtual void SyncCache()
        {
        }

        protected bool IsCacheSyncRequired { get; set; }

        protected void SetCacheSyncRequired()
        {
            if (IsCacheSyncRequired)
            {
                return;
            }

            IsCacheSyncRequired = true;

            if (SyncTimer == null)
            {
                // A period of -1 makes the timer fire once, on a thread-pool thread. The callback
                // then disarms it and clears the flag, so the next request can arm it again.
                // Example: requests at 0 s and 2 s produce a single SyncCache near 5 s.
                SyncTimer = new Timer(e =>
                                          {
                                              SyncCache();
                                              SyncTimer.Change(-1, -1);
                                              IsCacheSyncRequired = false;
                                          }, null, SyncTimerDelay, -1);
            }
            else
            {
                SyncTimer.Change(SyncTimerDelay, -1);
            }
        }
    }
}
