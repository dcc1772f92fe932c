namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Detremine l'evenement declencheur de l'affichage automatique de la fiche de renseignement 
    /// </summary>
    public enum CounsellingSheetAutomaticPreviewType
    {
        /// <summary>
        /// Aucun 
        /// </summary>
        None = 0,

        /// <summary>
        /// Sur un news rx ou une changeront sur la premier service 
        /// </summary>
        OnNewPrescriptionsAndFirstServiceModified = 1
    }
}
