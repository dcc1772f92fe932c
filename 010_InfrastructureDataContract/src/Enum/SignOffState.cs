/*
 * Two sign-off states with resource text; ToBeSigned is 0 and so the default.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SignOffState))]
    public enum SignOffState
    {
        ToBeSigned,
        Signed
    }
}
