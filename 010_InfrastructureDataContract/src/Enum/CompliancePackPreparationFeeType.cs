using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Les types de calcul des frais de préparation d'un compliance pack.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackPreparationFeeType))]
    public enum CompliancePackPreparationFeeType
    {
        /// <summary>
        /// Calcul du frais de préparation en fonction du nombre de dispense.
        /// </summary>
        ByDispense = 0,

        /// <summary>
        /// Calcul du frais de préparation en fonction du nombre de semaine.
        /// </summary>
        ByWeek = 1,

        Day = 2,

        /// <summary>
        /// The fee is charged by month.
        /// </summary>
        PerMonth = 3
    }
}
