using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Providers;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class EntityProviderTests
    {
        [Fact]
        public void TheFirstRecordStoredForAnIdIsKept()
        {
            var provider = new EntityProvider();
            var id = Guid.NewGuid();
            var first = new EstablishmentDataContract { UniqueId = id, Name = "first" };
            provider.SetEntity(first);
            provider.SetEntity(new EstablishmentDataContract { UniqueId = id, Name = "second" });

            Assert.Same(first, provider.GetEntity<EstablishmentDataContract>(id));
        }

        [Fact]
        public void AnUnknownIdOrAnotherTypeGivesNull()
        {
            var provider = new EntityProvider();
            var id = Guid.NewGuid();
            provider.SetEntity(new EstablishmentDataContract { UniqueId = id });

            Assert.Null(provider.GetEntity<EstablishmentDataContract>(Guid.NewGuid()));
            Assert.Null(provider.GetEntity<HealthProfessionalDataContract>(id));
        }
    }
}
