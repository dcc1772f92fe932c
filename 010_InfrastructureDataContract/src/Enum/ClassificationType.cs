using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Numbering starts at 1, so a default of 0 matches no named member.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.ClassificationType))]
    public enum ClassificationType
    {
        /// <summary>
        /// Classification AHFS
        /// </summary>
        Ahfs = 1,

        /// <summary>
        /// Classification ATC
        /// </summary>
        Atc = 2
    }
}
