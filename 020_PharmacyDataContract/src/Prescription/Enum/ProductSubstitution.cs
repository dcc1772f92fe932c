namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Members after PatientAcceptedProductWithSameTherapeuticObjective are implicit. They continue
    /// from 5 (PatientRefusedSubstitution) to 11 (PatientAcceptedRegulatoryRequirementEquivalent).
    /// </summary>
    public enum ProductSubstitution : short
    {
        None = 0,
        /// <summary>
        /// Inserting a member anywhere below 4 renumbers every implicit value after it.
        /// </summary>
        DoNotSubstitute = 1,
        /// <summary>
        /// Substitution générique
        /// </summary>
        PatientAcceptedGeneric = 2,
        /// <summary>
        /// Substitution équivalent formulaire
        /// </summary>
        PatientAcceptedFormularyEquivalence = 3,
        /// <summary>
        /// Substitution autre produit même objectif thérapeutique
        /// </summary>
        PatientAcceptedProductWithSameTherapeuticObjective = 4,
        /// <summary>
        /// Refus substitution
        /// </summary>
        PatientRefusedSubstitution,
        /// <summary>
        /// Ne pas substituer - Allergie documentée
        /// </summary>
        DoNotSubstituteDocumentedAllergy,
        /// <summary>
        /// Ne pas substituer - Inolérance documentée
        /// </summary>
        DoNotSubstituteDocumentedIntolerance,
        /// <summary>
        /// Ne pas substituer - Forme pharmaceutique essentielle
        /// </summary>
        DoNotSubstitutePharmaceuticalFormEssential,
        /// <summary>
        /// Ne pas substituer - Administration en centre de perfusion obligatoire
        /// </summary>
        DoNotSubstituteMustGoToInfusionCenter,
        /// <summary>
        /// Substitution générique hors Liste des médicaments remboursables
        /// </summary>
        PatientAcceptedGenericOutOfOrder,
        /// <summary>
        /// Substitution pour un produit exigeant une équivalence réglementaire
        /// </summary>
        PatientAcceptedRegulatoryRequirementEquivalent
    }
}
