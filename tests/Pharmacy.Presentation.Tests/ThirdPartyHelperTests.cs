using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Helpers;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class ThirdPartyHelperTests
    {
        [Fact]
        public void AnActiveCardWithoutItsCardIsSkippedWhileAnotherCardFindsItsInsurer()
        {
            var cardId = Guid.NewGuid();
            var insurer = new ThirdPartyDataContract { UniqueId = Guid.NewGuid() };
            var cardWithoutCard = new PatientCardDataContract { UniqueId = Guid.NewGuid(), Status = TypeState.Active };
            var coveredCard = new PatientCardDataContract
            {
                UniqueId = Guid.NewGuid(),
                Status = TypeState.Active,
                Card = new DataContractBase { UniqueId = cardId }
            };

            var result = new ThirdPartyHelper().GetThirdParties(new LoadThirdPartiesParam
            {
                ApplicableCoverageCards = new[] { cardWithoutCard, coveredCard },
                Cards = new[]
                {
                    new InsuranceDataContract
                    {
                        ThirdPartyUniqueId = insurer.UniqueId,
                        Cards = new[] { new CardDataContract { UniqueId = cardId, ThirdParty = insurer } }
                    }
                },
                ThirdParties = new[] { insurer }
            });

            var entry = Assert.Single(result.PatientThirdParties);
            Assert.Same(coveredCard, entry.Key);
            Assert.Same(insurer, entry.Value);
        }

        [Fact]
        public void TwoInsurersOfTheSameStandardKindKeepTheFirstAsThatKind()
        {
            var first = new ThirdPartyDataContract { UniqueId = Guid.NewGuid(), StandardThirdParty = StandardThirdParty.PaperClaim };
            var second = new ThirdPartyDataContract { UniqueId = Guid.NewGuid(), StandardThirdParty = StandardThirdParty.PaperClaim };
            var firstCard = new CardDataContract { UniqueId = Guid.NewGuid(), ThirdParty = first };
            var secondCard = new CardDataContract { UniqueId = Guid.NewGuid(), ThirdParty = second };

            var result = new ThirdPartyHelper().GetThirdParties(new LoadThirdPartiesParam
            {
                ApplicableCoverageCards = new[]
                {
                    new PatientCardDataContract { UniqueId = Guid.NewGuid(), Status = TypeState.Active, Card = new DataContractBase { UniqueId = firstCard.UniqueId } },
                    new PatientCardDataContract { UniqueId = Guid.NewGuid(), Status = TypeState.Active, Card = new DataContractBase { UniqueId = secondCard.UniqueId } }
                },
                Cards = new[]
                {
                    new InsuranceDataContract { ThirdPartyUniqueId = first.UniqueId, Cards = new[] { firstCard } },
                    new InsuranceDataContract { ThirdPartyUniqueId = second.UniqueId, Cards = new[] { secondCard } }
                },
                ThirdParties = new[] { first, second }
            });

            Assert.Equal(2, result.PatientThirdParties.Count);
            Assert.Equal(first.UniqueId, Assert.Single(result.StandardThirdParties).Value);
        }
    }
}
