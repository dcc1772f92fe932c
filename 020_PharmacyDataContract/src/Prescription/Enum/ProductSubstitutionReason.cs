namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum ProductSubstitutionReason : short
    {
        /// <summary>
        /// Explicit values 0 to 4. None means no substitution reason.
        /// </summary>
        None = 0,
        /// <summary>
        /// Poursuite de traitement
        /// </summary>
        SubstituteContinuingTherapy = 1,
        /// <summary>
        /// Politique de remboursement
        /// </summary>
        SubstituteFormularyPolicy = 2,
        /// <summary>
        /// Rupture de stock physique
        /// </summary>
        SubstituteOutOfStock = 3,
        /// <summary>
        /// Exigence réglementaire
        /// </summary>
        SubstituteRegulatoryRequirement = 4
    }
}
