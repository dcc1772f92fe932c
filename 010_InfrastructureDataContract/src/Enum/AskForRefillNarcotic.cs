/*
 * An int-backed two-way choice. DoNotAllow is 0, so an unset value is DoNotAllow.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AskForRefillNarcotic))]
    public enum AskForRefillNarcotic : int
    {
        DoNotAllow = 0,
        Question = 1
    }
}
