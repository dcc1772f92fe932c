using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Détermine le résultat final du fichier Compliance Pack généré.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackPrintingMode))]
    public enum CompliancePackPrintingMode
    {
        /// <summary>
        /// Multiple médicaments peuvent être insérés dans une seule case.
        /// </summary>
        MultiDose = 0,

        /// <summary>
        /// Un seul médicament par case.
        /// </summary>
        Unidose = 1,

        /// <summary>
        /// Template modes: scheduled doses only, or with the PRN doses.
        /// </summary>
        WithScheduled = 2,
        WithPrn = 3
    }
}
