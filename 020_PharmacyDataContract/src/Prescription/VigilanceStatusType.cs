namespace Pharmacy.DataContract.Prescription
{
    public enum VigilanceStatusType
    {
        /// <summary>
        /// Inactif
        /// </summary>
        Inactive,
        /// <summary>
        /// Actif
        /// </summary>
        Active,
        /// <summary>
        /// Non défini - Défaut
        /// </summary>
        Undefined
    }
}
