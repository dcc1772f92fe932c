/*
 * Keeps an in-memory list of insurers built from the cards the CDM service returns. Cards are
 * grouped by their third party, so each insurer entry carries its cards plus that third party's
 * name, phone, comments and deactivation date. The three card-lookup reads call
 * PopulateInsuranceCache first, which asks the server only when the cache is empty, and ReadRamq
 * reaches it through ReadAllWithCards. Four handlers (card-changed notification, language change,
 * login and unlock) clear the cache, so the next read reloads it. The identity checks at the end
 * only compare a card's identifiers against fixed constants and do no lookups.
 */
using Infrastructure.Common.CacheManager;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Services;
using System;
using System.Linq;

namespace Pharmacy.Presentation.DataHandler
{
    public class InsuranceDataHandler : IInsuranceDataHandler
    {
        /// <summary>
        /// Built on first access through the factory passed to the constructor; holds one
        /// InsuranceDataContract per third party, each reached through the Item of a cache value.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<InsuranceDataContract>> _insuranceCache;
        /// <summary>
        /// Invoked again on each cache fill, so a fresh CDM client is requested every time the
        /// server is read.
        /// </summary>
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        private readonly Lazy<IEventManager> _eventManager;
        private readonly Lazy<IPharmacyNotificationService> _pharmacyNotificationService;

        protected DictionnaryCacheManager<InsuranceDataContract> InsuranceCache
        {
            get { return _insuranceCache.Value; }
        }

        private IEventManager EventManager
        {
            get { return _eventManager.Value; }
        }

        private IPharmacyNotificationService PharmacyNotificationService
        {
            get { return _pharmacyNotificationService.Value; }
        }

        public InsuranceDataHandler(Func<DictionnaryCacheManager<InsuranceDataContract>> insuranceCacheFactory,
                                    Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory,
                                    Func<IEventManager> eventManager,
                                    Func<IPharmacyNotificationService> pharmacyNotificationService)
        {
            _insuranceCache = new Lazy<DictionnaryCacheManager<InsuranceDataContract>>(insuranceCacheFactory);
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;

            _pharmacyNotificationService = new Lazy<IPharmacyNotificationService>(pharmacyNotificationService);
            // Must be assigned before the Subscribe calls below, because EventManager reads this
            // Lazy and so creates the event manager during construction; the notification service,
            // by contrast, is created only when the connect event first fires.
            _eventManager = new Lazy<IEventManager>(eventManager);

            // The card-changed subscription is made each time a notification client connect event
            // arrives rather than here, so it happens once the notification channel is up.
            EventManager.Subscribe<NotificationClientConnectEvent>((e) => { PharmacyNotificationService.SubscribeCdmCardChanged(OnReceiveNotification); });
            EventManager.Subscribe<LanguageChangedEvent>(OnInternalLanguageChanged);
            EventManager.Subscribe<UserLoginEvent>(OnUserLoginEvent);
            EventManager.Subscribe<ApplicationUnlockEvent>(OnApplicationUnlockEvent);
        }

        private void OnReceiveNotification(CardChanged notification)
        {
            // The cache is cleared before the event is published, so a handler that reads
            // insurances synchronously refills it from the server with the changed cards.
            InsuranceCache.Clear();
            EventManager.Publish(new CardChangedEvent());
        }

        private void OnInternalLanguageChanged(LanguageChangedEvent languageChangedEvent)
        {
            InsuranceCache.Clear();
        }

        private void OnUserLoginEvent(UserLoginEvent userLoginEvent)
        {
            InsuranceCache.Clear();
        }

        private void OnApplicationUnlockEvent(ApplicationUnlockEvent applicationUnlockEvent)
        {
            InsuranceCache.Clear();
        }

        private void PopulateInsuranceCache()
        {
            // Fill only when empty: a populated cache is served as is until one of the handlers
            // above clears it, and a null server result leaves it empty so the next read asks
            // again.
            if (!InsuranceCache.Any())
            {
                var cards = _pharmacyCdmClientFactory().ReadAllCardsWithWithPresentation();
                if (cards != null)
                {
                    // One entry per distinct third-party id; for example cards A and C under third
                    // party T1 and card B under T2 give an entry for T1 holding [A, C] and one for
                    // T2 holding [B].
                    foreach (var tpUid in cards.Select(card => card.ThirdParty.UniqueId).Distinct().ToArray())
                    {
                        var tpUidRef = tpUid;
                        var insuranceCards = cards.Where(item => item.ThirdParty.UniqueId == tpUidRef).ToArray();

                        // The entry's own id is the third-party id; header fields come from the
                        // group's first card, which always exists because the group was built from
                        // ids taken from the cards themselves.
                        InsuranceCache.AddOrUpdate(new InsuranceDataContract
                        {
                            Cards = insuranceCards,
                            Comment = insuranceCards.First().ThirdParty.Comments,
                            UniqueId = tpUidRef,
                            ThirdPartyUniqueId = tpUidRef,
                            Name = insuranceCards.First().ThirdParty.Name,
                            PhoneNumber = insuranceCards.First().ThirdParty.PhoneNumber,
                            ThirdPartyDeactivationDate = insuranceCards.First().ThirdParty.DeactivationDate
                        });
                    }
                }
            }
        }

        public InsuranceDataContract[] ReadAllWithCards()
        {
            PopulateInsuranceCache();
            return InsuranceCache.Values.Select(item => item.Item).ToArray();
        }

        /// <summary>
        /// Searches every cached insurer for a card with the same UniqueId and returns the first
        /// match in cache enumeration order, or null when none matches; card must not be null
        /// whenever any cards are cached.
        /// </summary>
        public CardDataContract ReadInsuranceCard(DataContractBase card)
        {
            PopulateInsuranceCache();
            var result = InsuranceCache.Values.Select(item => item.Item.Cards)
                                              .Select(i => i)
                                              .Select(insuranceCard => insuranceCard.FirstOrDefault(i => i.UniqueId == card.UniqueId))
                                              .Where(cardDataContract => cardDataContract != null)
                                              .FirstOrDefault();

            return result;
        }

        /// <summary>
        /// Returns the first card, across cached insurers, whose Provincial value equals the
        /// province with the given guid; the province lookup runs per card and First throws
        /// InvalidOperationException if no province has that id, while no matching card gives null.
        /// </summary>
        public CardDataContract ReadProvincialInsuranceCard(Guid province)
        {
            PopulateInsuranceCache();
            var result = InsuranceCache.Values.Select(item => item.Item.Cards)
                                              .Select(i => i)
                                              .Select(insuranceCard => insuranceCard.FirstOrDefault(i => i.Provincial == HardcodedCollections.Provinces.First(j => j.UniqueId == province).Province))
                                              .Where(cardDataContract => cardDataContract != null)
                                              .FirstOrDefault();
            return result;
        }

        public InsuranceDataContract ReadRamq()
        {
            // Picks the insurer whose card list contains the RAMQ card id, or null if none; it
            // reloads the cache like any other read.
            var result = ReadAllWithCards().Where(i => i.Cards.Any(c => c.UniqueId.Equals(ConstantUniqueIds.RamqInsuranceCard))).FirstOrDefault();
            return result;
        }

        public CardDataContract ReadRamqCard()
        {
            var provinceConvert = new ProvinceConverter();
            // Turns the Quebec enum value into its province guid so the provincial lookup can be
            // reused; the unboxing cast below needs the converter to return a Guid.
            var provinceUniqueId = provinceConvert.Convert(EnumCanadaProvince.Quebec, typeof(Guid), null, null);
            return ReadProvincialInsuranceCard((Guid)provinceUniqueId);
        }

        public bool IsRamqCard(DataContractBase card)
        {
            // Unlike the checks below, this compares the card's own id rather than its third
            // party; a null card yields false.
            return card?.UniqueId.Equals(ConstantUniqueIds.RamqInsuranceCard) ?? false;
        }

        public bool IsVeteransAffairsCard(PatientCardDataContract card)
        {
            // Each of these helpers returns false for a null card and otherwise matches
            // ThirdPartyUniqueId against one fixed constant.
            return card?.ThirdPartyUniqueId.Equals(ConstantUniqueIds.VeteranThirdPartyUniqueId) ?? false;
        }

        public bool IsRcmpCard(PatientCardDataContract card)
        {
            return card?.ThirdPartyUniqueId.Equals(ConstantUniqueIds.RcmpThirdPartyUniqueId) ?? false;
        }

        public bool IsNationalDefenceCard(PatientCardDataContract card)
        {
            return card?.ThirdPartyUniqueId.Equals(ConstantUniqueIds.NationalDefenceThirdPartyUniqueId) ?? false;
        }

        /// <summary>
        /// Static, unlike its neighbours, so it can be called without a handler instance.
        /// </summary>
        public static bool IsNihbCard(PatientCardDataContract card)
        {
            return card?.ThirdPartyUniqueId.Equals(ConstantUniqueIds.NihbThirdPartyUniqueId) ?? false;
        }

        public bool IsRefugeesCard(PatientCardDataContract card)
        {
            return card?.ThirdPartyUniqueId.Equals(ConstantUniqueIds.RefugeesThirdPartyUniqueId) ?? false;
        }

        public bool IsOdbCard(PatientCardDataContract card)
        {
            return card?.ThirdPartyUniqueId.Equals(ConstantUniqueIds.OdbThirdPartyUniqueId) ?? false;
        }
    }
}
