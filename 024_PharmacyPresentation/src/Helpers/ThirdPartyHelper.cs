using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Helpers
{
    /// <summary>
    /// Picks the coverage cards that apply to a claim and maps them to the insurers (third parties)
    /// known to the caller.
    /// </summary>
    public class ThirdPartyHelper : IThirdPartyHelper
    {
        /// <summary>
        /// Only cards that pass GetApplicableCoverage and match an insurance in param.Cards produce
        /// entries; a null ApplicableCoverageCards gives two empty dictionaries.
        /// </summary>
        public LoadThirdPartiesResult GetThirdParties(LoadThirdPartiesParam param)
        {
            var patientDic = new Dictionary<PatientCardDataContract, ThirdPartyDataContract>();
            var standardDic = new Dictionary<StandardThirdParty, Guid>();
            if (param.ApplicableCoverageCards != null)
            {
                var applicableCoverageCards = GetApplicableCoverage(param.ApplicableCoverageCards, param.ClaimStatus);
                // Null insurances (cards with no matching insurance) are dropped before their
                // Cards are flattened.
                foreach (var cardCoverageExist in GetCardInsurances(applicableCoverageCards, param.Cards).Where(i => i != null).SelectMany(i => i.Cards))
                {
                    var thirdParty = param.ThirdParties.ToList().FirstOrDefault(a => a != null && a.UniqueId == cardCoverageExist.ThirdParty.UniqueId);
                    if (thirdParty != null)
                    {
                        var cardCoverage = applicableCoverageCards.ToList().FirstOrDefault(sc => sc.Card != null && cardCoverageExist.UniqueId == sc.Card.UniqueId);
                        if (cardCoverage != null)
                        {
                            // The first insurer found for a card wins; later matches for the same
                            // card are ignored rather than throwing on a duplicate key.
                            if (!patientDic.ContainsKey(cardCoverage))
                            {
                                patientDic.Add(cardCoverage, thirdParty);
                            }
                        }
                        // Each insurer is recorded at most once, and only if it has a standard
                        // kind. The first insurer found for a kind wins; a later insurer with the
                        // same StandardThirdParty (the dictionary key) is skipped.
                        if (!standardDic.ContainsValue(thirdParty.UniqueId))
                        {
                            if (thirdParty.StandardThirdParty.HasValue && !standardDic.ContainsKey(thirdParty.StandardThirdParty.Value))
                            {
                                standardDic.Add(thirdParty.StandardThirdParty.Value, thirdParty.UniqueId);
                            }
                        }
                    }
                }

            }
            return new LoadThirdPartiesResult
            {
                PatientThirdParties = patientDic,
                StandardThirdParties = standardDic
            };
        }

        /// <summary>
        /// Returns the distinct insurer ids for the applicable cards, or an empty list when no
        /// coverage cards are given.
        /// </summary>
        public List<Guid> GetThirdPartyUniqueIds(LoadThirdPartiesParam param)
        {
            if (param.ApplicableCoverageCards != null)
            {
                var applicableCoverageCards = GetApplicableCoverage(param.ApplicableCoverageCards, param.ClaimStatus);
                var thirdPartyUniqueIds = GetCardInsurances(applicableCoverageCards, param.Cards).Where(i => i != null).Select(i=>i.ThirdPartyUniqueId).Distinct().ToList();
                
                return thirdPartyUniqueIds;
            }
            return new List<Guid>();
        }

        /// <summary>
        /// With no claimStatus, only Enabled cards apply. With claimStatus, Enabled and ReadOnly
        /// cards apply, except a ReadOnly card or a card listed in claimStatus needs IsToClaim
        /// true. An Enabled card absent from claimStatus still applies. Cards with a null Card are
        /// skipped when claimStatus is given.
        /// </summary>
        private IEnumerable<PatientCardDataContract> GetApplicableCoverage(IEnumerable<PatientCardDataContract> cards, PrescriptionServiceClaimStatusDataContract[] claimStatus)
        {
            var applicableCards = new List<PatientCardDataContract>();

            foreach (var card in cards)
            {
                // If the card is enabled and there is no claimStatus passed to apply the third-party selection based on the coverage cards that were checked in tp validation
                if (card.Status == TypeState.Active && claimStatus == null)
                {
                    applicableCards.Add(card);

                }
                // If the card could be applicable
                else if (card.Status == TypeState.Active || card.Status == TypeState.ReadOnly)
                {
                    // If there is  claimStatus passed to apply the third-party selection based on the coverage cards that were checked in tp validation
                    if (claimStatus != null && card.Card != null)
                    {
                        // We got the card to validate from the input claimStatus
                        var cardApplicable = claimStatus.FirstOrDefault(i => i.PatientCardUniqueId.HasValue && i.PatientCardUniqueId.Value == card.UniqueId);

                        // Get the E.G when patient card is not given but only the card unique id
                        if (cardApplicable == null)
                        {
                            // Fallback match on the card id only, used for entries that carry no
                            // patient card id.
                            cardApplicable = claimStatus.FirstOrDefault(i => !i.PatientCardUniqueId.HasValue && i.CardUniqueId == card.Card.UniqueId);
                        }


                        // Check if the claimStatus contained the current card, if yes check if this card will be used in the third party validation checkout
                        if (card.Status == TypeState.ReadOnly || cardApplicable != null)
                        {
                            if (cardApplicable != null && cardApplicable.IsToClaim.HasValue && cardApplicable.IsToClaim.Value)
                            {
                                applicableCards.Add(card);
                            }
                        }
                        else
                        {
                            applicableCards.Add(card);
                        }
                    }
                }
            }
            return applicableCards.ToArray();

        }

        private IEnumerable<InsuranceDataContract> GetCardInsurances(IEnumerable<PatientCardDataContract> cards, IEnumerable<InsuranceDataContract> insurances)
        {
            return cards.Select(sc => GetInsurance(sc, insurances)).ToList();
        }
        /// <summary>
        /// Returns the first insurance whose cards include the patient card's card id, or null when
        /// none matches or the card is missing.
        /// </summary>
        private InsuranceDataContract GetInsurance(PatientCardDataContract patientCard, IEnumerable<InsuranceDataContract> cards)
        {
            if (patientCard != null && patientCard.Card != null)
            {
                return cards.Where(i => i.Cards.Any(c => c.UniqueId.Equals(patientCard.Card.UniqueId))).FirstOrDefault();
            }
            return null;
        }
    }
}
