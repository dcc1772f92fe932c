namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Représente un type de fichier reconnu par CPhAManager.
    /// </summary>
    public enum CompliancePackFileType : short
    {
        /// <summary>
        /// Unknown is 0, the default, for a file whose type was not recognized.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Fichier Cyvivex (Pacmed)
        /// </summary>
        PacmedCyvivex = 1,

        /// <summary>
        /// Fichier AssystRx (Pacmed)
        /// </summary>
        PacmedAssytRx = 2,

        /// <summary>
        /// Fichier Cyvivex (SynMed)
        /// </summary>
        SynmedCyvivex = 3,

        /// <summary>
        /// Fichier AssystRx (SynMed)
        /// </summary>
        SynmedAssystRx = 4,

        Pacmed = 5,

        PR = 6,

        SynMed = 7,

        Table = 8
    }
}
