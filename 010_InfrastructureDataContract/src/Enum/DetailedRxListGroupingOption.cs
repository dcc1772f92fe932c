using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represente les options de gestion de regroupement par prefix
    /// </summary>
    [EnumResource(typeof(Resources.Enum.DetailedRxListGroupingOption))]
    public enum DetailedRxListGroupingOption
    {
        /// <summary>
        /// Regroupe les souspréfixes dans le préfixe principal
        /// </summary>
        IncludeSubTypeInMainGroup = 0,

        /// <summary>
        /// Regroupe les souspréfixes dans des groupes séparés
        /// </summary>
        SeparateSubType = 1,

        /// <summary>
        /// Regroupe les prescriptions par patient
        /// </summary>
        GroupByPatient = 2
    }
}
