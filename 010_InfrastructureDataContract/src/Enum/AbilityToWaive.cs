/*
 * Three display choices numbered 0–2, tied to its resource class. Hide is 0, so it is the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AbilityToWaive))]
    public enum AbilityToWaive : int
    {
        Hide = 0,
        Show = 1,
        ShowCheckBoxOnlyOnDifference = 2,
    }
}
