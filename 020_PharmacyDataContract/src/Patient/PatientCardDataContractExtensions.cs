/*
 * Extension methods that read and edit a patient card's FieldValues dictionary and build derived
 * values from it. Each key is the string name of a CardFieldNameEnum value. GetFieldValue is the
 * common reader, and the matching and coverage methods go through it, so a null card or null
 * dictionary gives null instead of throwing. TryUpdateFieldValue is the only method that writes to
 * the dictionary, and it creates the dictionary on its first add.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Pharmacy.DataContract.Patient
{
    public static class PatientCardDataContractExtensions
    {
        /// <summary>
        /// Looks up the value stored under the enum's name, so CardFieldNameEnum.CarrierId reads
        /// the key "CarrierId". A null card, a null dictionary or a missing key all give null.
        /// </summary>
        public static string GetFieldValue(this PatientCardDataContract card, CardFieldNameEnum fieldName)
        {
            if (card == null || card.FieldValues == null)
                return null;
            string value;
            card.FieldValues.TryGetValue(fieldName.ToString(), out value); // Returns false/null if key doesn't exist
            return value;
        }

        /// <summary>
        /// Update a CardFieldValue if it exists, otherwise add it; remove it when the value is empty
        /// </summary>
        /// <param name="card"></param>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        /// <returns>If the card changed true, false otherwise</returns>
        public static bool TryUpdateFieldValue(this PatientCardDataContract card, CardFieldNameEnum fieldName, string value)
        {
            if (card == null)
                return false;

            // Remove the card field value
            if (String.IsNullOrEmpty(value) && card.FieldValues != null && card.FieldValues.ContainsKey(fieldName.ToString()))
            {
                card.FieldValues.Remove(fieldName.ToString());
                return true;
            }
            // If it doesn't exist, add it
            else if (card.FieldValues == null || !card.FieldValues.ContainsKey(fieldName.ToString()))
            {
                // The dictionary is created on the first add, so a card that has no fields can
                // keep FieldValues null.
                if (card.FieldValues == null)
                    card.FieldValues = new Dictionary<string, string>();

                card.FieldValues.Add(fieldName.ToString(), value);
                return true;
            }
            // If the value change, update it
            else if (card.FieldValues != null && card.FieldValues[fieldName.ToString()] != value)
            {
                card.FieldValues[fieldName.ToString()] = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Retrieve card with the same field value
        /// </summary>
        /// <param name="card"></param>
        /// <param name="cards"></param>
        /// <returns></returns>
        public static PatientCardDataContract GetPatientCardByFieldValues(this PatientCardDataContract card, PatientCardDataContract[] cards)
        {
            if (card == null || card.FieldValues == null || cards == null || !cards.Any())
                return null;

            string clientId = GetFieldValue(card, CardFieldNameEnum.ClientId);
            string groupId = GetFieldValue(card, CardFieldNameEnum.GroupNumber);
            string carrierId = GetFieldValue(card, CardFieldNameEnum.CarrierId);

            // Only candidates with the same Card.UniqueId are compared. The first one whose
            // ClientId, GroupNumber and CarrierId all equal the source's is returned. A field
            // missing on both sides reads as null on both and counts as equal, and the source card
            // itself matches if it is in the array.
            foreach (PatientCardDataContract c in cards.Where(c => c.Card.UniqueId == card.Card.UniqueId))
            {
                string cclientId = GetFieldValue(c, CardFieldNameEnum.ClientId);
                string cgroupId = GetFieldValue(c, CardFieldNameEnum.GroupNumber);
                string ccarrierId = GetFieldValue(c, CardFieldNameEnum.CarrierId);

                if (clientId == cclientId &&
                    groupId == cgroupId &&
                    carrierId == ccarrierId)
                {
                    return c;
                }
            }

            return null;
        }

        public static FamilyCoverageDataContract ConvertToFamilyCoverage(this PatientCardDataContract patientCard)
        {
            if(patientCard == null)
            {
                return null;
            }

            // CardUniqueId comes from the linked Card and PatientCardUniqueId from the patient
            // card itself. The three coverage fields are read through GetFieldValue, so any that
            // are missing stay null.
            return new FamilyCoverageDataContract
                {
                    CardUniqueId = patientCard.Card.UniqueId,
                    PatientCardUniqueId = patientCard.UniqueId,
                    ClientId = GetFieldValue(patientCard, CardFieldNameEnum.ClientId),
                    GroupNumber = GetFieldValue(patientCard, CardFieldNameEnum.GroupNumber),
                    CarrierId = GetFieldValue(patientCard, CardFieldNameEnum.CarrierId)
                };
        }

        public static string CardNumber(this PatientCardDataContract patientCard)
        {
            if(patientCard == null || patientCard.FieldValues == null)
            {
                return null;
            }
            List<string> cardNumbers = new List<string>();

            // Fields are visited in the order CardNumberFieldsOrdered gives, and blank or
            // whitespace-only values are skipped. If two of those fields hold "123" and then "45",
            // the result is "123 45".
            foreach (var fieldname in CardFieldNameEnumExtensions.CardNumberFieldsOrdered)
            {
                if (patientCard.FieldValues.ContainsKey(fieldname.ToString()) && !string.IsNullOrWhiteSpace(patientCard.FieldValues[fieldname.ToString()]))
                {
                    cardNumbers.Add(patientCard.FieldValues[fieldname.ToString()]);
                }
            }

            // Aggregate throws on an empty sequence, so the case with no values has to return null
            // here first.
            if (!cardNumbers.Any())
                return null;

            return cardNumbers.Aggregate((current, next) => current + " " + next);
        }

        public static bool ContainRamqCard(this PatientCardDataContract[] patientCards)
        {
            if (patientCards == null || patientCards.Length == 0)
                return false;

            // Stops at the first card whose ThirdPartyUniqueId equals
            // ConstantUniqueIds.RamqThirdPartyUniqueId.
            return patientCards.Any(i => i.ThirdPartyUniqueId == Infrastructure.DataContract.Common.ConstantUniqueIds.RamqThirdPartyUniqueId);
        }
    }
}
