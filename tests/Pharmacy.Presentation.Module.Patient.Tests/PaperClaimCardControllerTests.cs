using System;
using Castle.DynamicProxy;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Module.Patient.Controllers;
using Xunit;

namespace Pharmacy.Presentation.Module.Patient.Tests
{
    public class PaperClaimCardControllerTests
    {
        /// <summary>
        /// Answers CreateOrUpdateCompleteCard with a fixed id and keeps the card it was given.
        /// </summary>
        private class CardServiceFake : IInterceptor
        {
            public Guid SavedCardId { get; set; }
            public CardDataContract ReceivedCard { get; private set; }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "CreateOrUpdateCompleteCard")
                {
                    ReceivedCard = (CardDataContract)invocation.Arguments[0];
                    invocation.ReturnValue = SavedCardId;
                }
            }
        }

        [Fact]
        public void ASavedCardComesBackAsItsIdentifier()
        {
            var service = new CardServiceFake { SavedCardId = Guid.NewGuid() };
            var client = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IPharmacyCdmServiceSimpleClient>(service);
            var controller = new PaperClaimCardController(() => client, () => null);
            var card = new CardDataContract();

            var saved = controller.CreateOrUpdateCompleteCard(card);

            Assert.Same(card, service.ReceivedCard);
            Assert.Equal(service.SavedCardId, saved.UniqueId);
        }
    }
}
