/*
 * Maps a patient insurer type to the coverage defaults used for it: a generic patient card, an
 * adjudicator agreement type, a standard third party and a third-party id. The four public methods
 * each hold their own switch, and they pair insurer types with the same agreement and
 * ConstantUniqueIds third-party values. Adding an insurer type therefore means adding a case to
 * each switch. They differ at the edges: Private and None get a card and a Private agreement, but
 * no standard third party and an empty id. Null or unlisted values yield null or Guid.Empty.
 */
using Pharmacy.DataContract.Prescription.Enum;
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    public static class GenericPatientCoverageCard
    {
        /// <summary>
        /// Builds a new card on every call. Only Ramq also links a card record, through
        /// RamqInsuranceCard. Private and None share the Private agreement with the Assure third
        /// party. Any other value returns null, so callers must handle a missing card.
        /// </summary>
        public static PatientCardDataContract GetGenericPatientCardForInsurerType(PatientInsurerType insurerType)
        {
            switch (insurerType)
            {
                case PatientInsurerType.Ramq:
                    {
                        return CreateGenericCard(AdjudicatorAgreementType.Ramq, ConstantUniqueIds.RamqThirdPartyUniqueId, ConstantUniqueIds.RamqInsuranceCard);
                    }

                case PatientInsurerType.NationalDefence:
                    {
                        return CreateGenericCard(AdjudicatorAgreementType.RestigoucheNationalDefence, ConstantUniqueIds.NationalDefenceThirdPartyUniqueId);
                    }

                case PatientInsurerType.Veterans:
                    {
                        return CreateGenericCard(AdjudicatorAgreementType.Acadie, ConstantUniqueIds.VeteranThirdPartyUniqueId);
                    }

                case PatientInsurerType.NihbFirstNation:
                    {
                        return CreateGenericCard(AdjudicatorAgreementType.Restigouche, ConstantUniqueIds.NihbThirdPartyUniqueId);
                    }

                case PatientInsurerType.Rcmp:
                    {
                        return CreateGenericCard(AdjudicatorAgreementType.Maritimes, ConstantUniqueIds.RcmpThirdPartyUniqueId);
                    }
                case PatientInsurerType.Refugees:
                    {
                        return CreateGenericCard(AdjudicatorAgreementType.Refugees, ConstantUniqueIds.RefugeesThirdPartyUniqueId);
                    }

                case PatientInsurerType.Private:
                case PatientInsurerType.None:
                    {
                        return CreateGenericCard(AdjudicatorAgreementType.Private, ConstantUniqueIds.AssureThirdPartyUniqueId);
                    }
            }

            return null;
        }

        /// <summary>
        /// Sets only the agreement type and the third-party id. When a card id is given, Card
        /// becomes a bare DataContractBase that holds just that UniqueId, a reference rather than a
        /// loaded card. Without a card id, Card is left unset.
        /// </summary>
        private static PatientCardDataContract CreateGenericCard(
            AdjudicatorAgreementType agreementType,
            Guid thirdPartyUniqueId,
            Guid? cardUniqueid = null
        )
        {
            var card = new PatientCardDataContract
            {
                AdjudicatorAgreementType = agreementType,
                ThirdPartyUniqueId = thirdPartyUniqueId
            };

            if (cardUniqueid.HasValue)
            {
                card.Card = new DataContractBase { UniqueId = cardUniqueid.Value };
            }

            return card;
        }

        /// <summary>
        /// Gives the same agreement type the card factory would set; for example, Veterans gives
        /// Acadie. Null and unlisted values give null.
        /// </summary>
        public static AdjudicatorAgreementType? GetAdjudicatorAgreementTypeFromPatientInsurerType(PatientInsurerType? insurerType)
        {
            if (insurerType == null)
            {
                return null;
            }

            switch(insurerType)
            {
                case PatientInsurerType.Ramq:
                    return AdjudicatorAgreementType.Ramq;
                case PatientInsurerType.NationalDefence:
                    return AdjudicatorAgreementType.RestigoucheNationalDefence;
                case PatientInsurerType.Veterans:
                    return AdjudicatorAgreementType.Acadie;
                case PatientInsurerType.NihbFirstNation:
                    return AdjudicatorAgreementType.Restigouche;
                case PatientInsurerType.Rcmp:
                    return AdjudicatorAgreementType.Maritimes;
                case PatientInsurerType.Refugees:
                    return AdjudicatorAgreementType.Refugees;
                case PatientInsurerType.Private:
                case PatientInsurerType.None:
                    return AdjudicatorAgreementType.Private;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Uses the same pairs as the agreement mapping, but returns StandardThirdParty values.
        /// Private and None fall to default, so here they give null even though they have an
        /// agreement type.
        /// </summary>
        public static StandardThirdParty? GetStandardThirdPartyFromPatientInsurerType(PatientInsurerType? insurerType)
        {
            if (insurerType == null)
            {
                return null;
            }

            switch (insurerType)
            {
                case PatientInsurerType.Ramq:
                    return StandardThirdParty.Ramq;
                case PatientInsurerType.NationalDefence:
                    return StandardThirdParty.RestigoucheNationalDefence;
                case PatientInsurerType.Veterans:
                    return StandardThirdParty.Acadie;
                case PatientInsurerType.NihbFirstNation:
                    return StandardThirdParty.Restigouche;
                case PatientInsurerType.Rcmp:
                    return StandardThirdParty.Maritimes;
                case PatientInsurerType.Refugees:
                    return StandardThirdParty.Refugees;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Returns the third-party id the card factory uses; for example, Rcmp gives
        /// RcmpThirdPartyUniqueId. Private and None are not listed and give Guid.Empty, whereas
        /// their card carries AssureThirdPartyUniqueId.
        /// </summary>
        public static Guid GetThirdPartyUniqueIdFromPatientInsurerType(PatientInsurerType? insurerType)
        {
            if (insurerType == null)
            {
                return Guid.Empty;
            }

            switch (insurerType)
            {
                case PatientInsurerType.Ramq:
                    return ConstantUniqueIds.RamqThirdPartyUniqueId;
                case PatientInsurerType.NationalDefence:
                    return ConstantUniqueIds.NationalDefenceThirdPartyUniqueId;
                case PatientInsurerType.Veterans:
                    return ConstantUniqueIds.VeteranThirdPartyUniqueId;
                case PatientInsurerType.NihbFirstNation:
                    return ConstantUniqueIds.NihbThirdPartyUniqueId;
                case PatientInsurerType.Rcmp:
                    return ConstantUniqueIds.RcmpThirdPartyUniqueId;
                case PatientInsurerType.Refugees:
                    return ConstantUniqueIds.RefugeesThirdPartyUniqueId;
                default:
                    return Guid.Empty;
            }
        }
    }
}
