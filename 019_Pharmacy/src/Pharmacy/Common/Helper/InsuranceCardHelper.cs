using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Provides static helper methods to determine insurance card type.
    /// </summary>
    public static class InsuranceCardHelper
    {
        /// <summary>
        /// Determines whether touched card is a RAMQ type card.
        /// </summary>
        /// <param name="card" type="DataContractBase">Card to be verified</param>
        /// <returns type="Boolean">True if card is RAMQ, otherwise false</returns>
        public static bool IsRamqCard(DataContractBase card)
        {
            return IsCard(card, ConstantUniqueIds.RamqInsuranceCard);
        }

        /// <summary>
        /// Determines whether touched card is a SAAQ type card.
        /// </summary>
        /// <param name="card" type="DataContractBase">Card to be verified</param>
        /// <returns type="Boolean">True if card is SAAQ, otherwise false</returns>
        public static bool IsSaaqCard(DataContractBase card)
        {
            return IsCard(card, ConstantUniqueIds.SaaqInsuranceCard);
        }

        /// <summary>
        /// Determines whether touched card is a CNESST type card.
        /// </summary>
        /// <param name="card" type="DataContractBase">Card to be verified</param>
        /// <returns type="Boolean">True if card is CNESST, otherwise false</returns>
        public static bool IsCnesstCard(DataContractBase card)
        {
            return IsCard(card, ConstantUniqueIds.CnesstInsuranceCard);
        }

        /// <summary>
        /// Determines whether touched card has same UniqueId as desired card type.
        /// </summary>
        /// <param name="card" type="DataContractBase">Card to be verified</param>
        /// <param name="cardGuid" type="Guid">GUID of card type</param>
        /// <returns type="Boolean">True if card is same type, otherwise false</returns>
        private static bool IsCard(DataContractBase card, Guid cardGuid)
        {
            // A null card never matches any type, so null cards in the patient card list are
            // simply not counted.
            if (card == null)
            {
                return false;
            }

            return card.UniqueId == cardGuid;
        }

        /// <summary>
        /// Make sure that patient don't more than one card per category (RAMQ, SAAQ, CNESST)
        /// </summary>
        /// <param name="patientCards"></param>
        /// <returns></returns>
        public static List<StringDataContract> ValidateDuplicateCards(PatientCardDataContract[] patientCards)
        {
            // Null or empty input returns null, the same as no duplicates. Callers treat null as
            // valid, not as an empty list.
            if (patientCards == null || patientCards.Length == 0)
            {
                return null;
            }

            // Cards marked Deleted are not counted, so replacing a card within the same change set
            // does not count as a duplicate.
            var nbRamq = patientCards.Count(pc => pc.Status != TypeState.Delete && InsuranceCardHelper.IsRamqCard(pc.Card));
            var nbCnesst = patientCards.Count(pc => pc.Status != TypeState.Delete && InsuranceCardHelper.IsCnesstCard(pc.Card));
            var nbSaaq = patientCards.Count(pc => pc.Status != TypeState.Delete && InsuranceCardHelper.IsSaaqCard(pc.Card));

            if (nbRamq > 1 || nbCnesst > 1 || nbSaaq > 1)
            {
                var errorMessages = new List<StringDataContract>();

                // One message is added per insurer over the limit, so up to three messages can be
                // returned.
                if (nbRamq > 1)
                {
                    errorMessages.Add(Infrastructure.Common.Helpers.ResourceManagerExtensions.GetLocalizedMessage(Pharmacy.Common.Resources.InsuranceCardHelper.ResourceManager, "PatientCanOnlyContainOneCard", "RAMQ"));
                }

                if (nbCnesst > 1)
                {
                    // CNESST cards are reported under the combined label CNESST / IVAC.
                    errorMessages.Add(Infrastructure.Common.Helpers.ResourceManagerExtensions.GetLocalizedMessage(Pharmacy.Common.Resources.InsuranceCardHelper.ResourceManager, "PatientCanOnlyContainOneCard", "CNESST / IVAC"));
                }

                if (nbSaaq > 1)
                {
                    errorMessages.Add(Infrastructure.Common.Helpers.ResourceManagerExtensions.GetLocalizedMessage(Pharmacy.Common.Resources.InsuranceCardHelper.ResourceManager, "PatientCanOnlyContainOneCard", "SAAQ"));
                }

                return errorMessages;
            }

            return null;
        }
    }
}
