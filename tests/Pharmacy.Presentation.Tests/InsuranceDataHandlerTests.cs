using System;
using System.Linq;
using System.Windows.Threading;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Infrastructure.Common.CacheManager;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.UnityExtensions;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Services;
using Unity;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    [Collection(ServiceLocatorCollection.Name)]
    public class InsuranceDataHandlerTests
    {
        /// <summary>
        /// Gives every cache section the default timings, without a configuration file.
        /// </summary>
        private sealed class DefaultCacheConfiguration : CacheManagerConfiguration
        {
            public override CacheManagerConfiguration GetInstance(string sectionName)
            {
                return new CacheManagerConfiguration();
            }
        }

        /// <summary>
        /// Stands for the server: the CDM client answers with the cards of the moment, and the notification service
        /// keeps the card-changed callback.
        /// </summary>
        private sealed class Server : IInterceptor
        {
            public CardDataContract[] Cards { get; set; }

            public Action<CardChanged> CardChanged { get; private set; }

            public void Intercept(IInvocation invocation)
            {
                switch (invocation.Method.Name)
                {
                    case "ReadAllCardsWithWithPresentation":
                        invocation.ReturnValue = Cards;
                        break;
                    case "SubscribeCdmCardChanged":
                        CardChanged = (Action<CardChanged>)invocation.Arguments[0];
                        break;
                    default:
                        if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                            invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                        break;
                }
            }
        }

        [Fact]
        public void ASubscriberOfTheCardChangeReadsTheChangedCards()
        {
            var container = new UnityContainer();
            container.RegisterInstance<CacheManagerConfiguration>(new DefaultCacheConfiguration());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            var generator = new ProxyGenerator();
            var server = new Server();
            var cdmClient = generator.CreateInterfaceProxyWithoutTarget<IPharmacyCdmServiceSimpleClient>(server);
            var notificationService = generator.CreateInterfaceProxyWithoutTarget<IPharmacyNotificationService>(server);
            var eventManager = new EventManager(new EventAggregator());
            var cache = new DictionnaryCacheManager<InsuranceDataContract>("insuranceCacheConfigurationSection", Dispatcher.CurrentDispatcher);
            var handler = new InsuranceDataHandler(() => cache, () => cdmClient, () => eventManager, () => notificationService);
            var insurer = new ThirdPartyDataContract { UniqueId = Guid.NewGuid() };
            var changedCard = new CardDataContract { UniqueId = Guid.NewGuid(), ThirdParty = insurer };
            server.Cards = new[] { new CardDataContract { UniqueId = Guid.NewGuid(), ThirdParty = insurer } };
            handler.ReadAllWithCards();
            CardDataContract[] readOnChange = null;
            eventManager.Subscribe<CardChangedEvent>(e => readOnChange = handler.ReadAllWithCards().Single().Cards, true);
            eventManager.Publish(new NotificationClientConnectEvent());

            server.Cards = new[] { changedCard };
            server.CardChanged(new CardChanged());

            Assert.Same(changedCard, Assert.Single(readOnChange));
            cache.Clear();
        }
    }
}
