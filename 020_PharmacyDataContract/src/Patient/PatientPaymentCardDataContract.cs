using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Data contract class that contains patient payment card information
    /// </summary>
    [DataContract]
    public class PatientPaymentCardDataContract : DataContractBase, ICloneable
    {
        #region Properties

        /// <summary>
        /// Patient unique id
        /// </summary>
        [DataMember]
        public DataContractBase PatientId { get; set; }

        /// <summary>
        /// Patient payment card link unique Guid
        /// </summary>
        [DataMember]
        public Guid LinkGuid { get; set; }

        /// <summary>
        /// Type of card (Visa, MasterCard, American Express, Discover)
        /// </summary>
        [DataMember]
        public PaymentCardType? CardType { get; set; }

        /// <summary>
        /// Cardholder name on record
        /// </summary>
        [DataMember]
        public string CardholderName { get; set; }

        /// <summary>
        /// Card expiry month and year
        /// </summary>
        [DataMember]
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Masked card number (ie. XXXXXXXXXXXX4923)
        /// </summary>
        [DataMember]
        public string MaskedCardNumber { get; set; }

        /// <summary>
        /// Priority level of card
        /// </summary>
        [DataMember]
        public int Priority { get; set; }

        /// <summary>
        /// patient payment card status, whether it is active or not
        /// </summary>
        [DataMember]
        public Common.TypeState Status { get; set; }

        /// <summary>
        /// Creation user id
        /// </summary>
        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        /// <summary>
        /// Creation date of patient payment card
        /// </summary>
        [DataMember]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Modification user id
        /// </summary>
        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        /// <summary>
        /// Date of modification
        /// </summary>
        [DataMember]
        public DateTime? ModificationDate { get; set; }

        #endregion

        public object Clone()
        {
            // PatientId is rebuilt through ToDataContractBase, and a null PatientId stays null;
            // every other member is assigned as it stands.
            return new PatientPaymentCardDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                PatientId = PatientId?.ToDataContractBase(),
                LinkGuid = LinkGuid,
                CardType = CardType,
                CardholderName = CardholderName,
                ExpiryDate = ExpiryDate,
                MaskedCardNumber = MaskedCardNumber,
                Priority = Priority,
                Status = Status,
                CreationUserUniqueId = CreationUserUniqueId,
                CreationDate = CreationDate,
                ModificationUserUniqueId = ModificationUserUniqueId,
                ModificationDate = ModificationDate
            };
        }
    }

    /// <summary>
    /// Extension methods for <see cref="PatientPaymentCardDataContract"/>.
    /// </summary>
    public static class PatientPaymentCardDataContractExtensions
    {
        /// <summary>
        /// Gets the formatted date of the card's expiry date, in "MM/yy" format.
        /// </summary>
        /// <param name="paymentCard">The instance of the <see cref="PatientPaymentCardDataContract"/>.</param>
        /// <returns>The formatted card expiry date, an empty string if the <paramref name="paymentCard"/> is null or the card doesn't have an expiry date.</returns>
        public static string FormattedExpiryDate(this PatientPaymentCardDataContract paymentCard)
        {
            // A null card and a card with no expiry date both give an empty string, never null.
            if (paymentCard?.ExpiryDate == null)
            {
                return string.Empty;
            }

            // The quoted slash is a literal character, so the separator does not follow the
            // current culture's date separator. The result is always a two-digit month, a slash,
            // then a two-digit year.
            return paymentCard.ExpiryDate.Value.ToString("MM\"/\"yy");
        }
    }
}
