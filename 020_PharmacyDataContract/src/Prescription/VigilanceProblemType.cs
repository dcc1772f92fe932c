namespace Pharmacy.DataContract.Prescription
{
    public enum VigilanceProblemType
    {
        /// <summary>
        /// Zero, so an unset problem reads as Undefined. The allergy kinds are 1 to 3.
        /// </summary>
        Undefined,
        /// <summary>
        /// Allergie - documentée
        /// </summary>
        DocumentedAllergy,
        /// <summary>
        /// Allergie - potentielle
        /// </summary>
        PotentialAllergy,
        /// <summary>
        /// Allergie - non confirmée
        /// </summary>
        UnconfirmedAllergy,
        /// <summary>
        /// Intolérance au produit
        /// </summary>
        IntoleranceToProduct,
        /// <summary>
        /// Médicament inefficace
        /// </summary>
        IneffectiveDrug,
        /// <summary>
        /// Produit à éviter
        /// </summary>
        ProductToAvoid,
        /// <summary>
        /// Classe - produit à éviter
        /// </summary>
        ProductClassToAvoid,
        /// <summary>
        /// Réaction indésirable
        /// </summary>
        AdverseReaction
    }
}
