using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// Type de cartes de paiement
    /// </summary>
    [EnumResource(typeof(Ressource.Patient.Enum.PaymentCardType))]
    public enum PaymentCardType
    {
        /// <summary>
        /// Visa is 0, so an unset card type reads as Visa.
        /// </summary>
        Visa,
        Mastercard,
        Diners,
        AmericanExpress,
        Discover
    }
}
