using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Pricing.Enum {
    /// <summary>
    /// Members have no explicit values, so each one's number is its position (FeeCode 0 … None 3).
    /// Insert new members only after None, or stored values will shift.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.PricingFeeType))]
    public enum PricingFeeType {
        /// <summary>
        /// Retourne le code de frais dans la commande (Ex: DispensingFees). Par défaut 0$.
        /// </summary>
        FeeCode,
        /// <summary>
        /// Retourne un frais fixe dans le PricingScenario
        /// </summary>
        FixedFee,
        /// <summary>
        /// Retourne le frais du produit dans le fichier de produit
        /// </summary>
        FromProductFile,
        None
    }
}
