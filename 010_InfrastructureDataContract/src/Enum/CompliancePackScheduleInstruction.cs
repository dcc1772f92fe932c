using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Codes 0 and 1 are explicit, and DisplayBoth is 0, the default.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackScheduleInstruction))]
    public enum CompliancePackScheduleInstruction
    {
        /// <summary>
        /// Affiche les deux dans l'entête
        /// </summary>
        DisplayBoth = 0,

        /// <summary>
        /// Remplace les directives de l'entête par son horraire.
        /// ----
        /// Le retrait des directives s'applique seulement pour la production d'emballages
        /// Multidose et Unidose au format Long.
        /// </summary>
        ReplaceScheduleByInstructions = 1,
        DisplayedOnCell = 2
    }
}
