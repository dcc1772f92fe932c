using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// La Grosseur des Ligne Rx
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackRxLineSize))]
    public enum CompliancePackRxLineSize
    {
        /// <summary>
        /// Ligne Rx dans le format Simplifié 
        /// </summary>
        Small_Simplified = 0,

        /// <summary>
        /// Ligne Rx normal 
        /// </summary>
        Small = 1,

        /// <summary>
        /// 8 char par ligne
        /// </summary>
        Medium = 2,

        /// <summary>
        /// 6 char par ligne
        /// </summary>
        Large = 3,
        TwoLines = 4
    }
}
