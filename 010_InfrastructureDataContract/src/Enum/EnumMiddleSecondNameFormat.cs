/*
 * Ways to format a middle or second name, with None at 0 and explicit values up to Initial at 3.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.EnumMiddleSecondNameFormat))]
    public enum EnumMiddleSecondNameFormat
    {
        None = 0,
        MiddleName = 1,
        OtherFirstName = 2,
        Initial = 3,
    }
}
