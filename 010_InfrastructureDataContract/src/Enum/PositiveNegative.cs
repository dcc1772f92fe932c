/*
 * Test result reading; Unknown is -1, while 0 is Negative.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PositiveNegative))]
    public enum PositiveNegative
    {
        /// <summary>
        /// Default
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// A default value is therefore Negative, not Unknown.
        /// </summary>
        Negative = 0,
        Positive = 1
    }
}
