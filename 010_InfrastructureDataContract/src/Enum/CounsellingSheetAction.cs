namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Détermine le type d'action à exécuter
    /// Possibilités : montrer ou imprimer.
    /// </summary>
    public enum CounsellingSheetAction
    {
        /// <summary>
        /// Montrer la fenêtre d'aperçu
        /// </summary>
        screen,

        /// <summary>
        /// Imprimer la fiche de renseignements
        /// </summary>
        print
    }
}
