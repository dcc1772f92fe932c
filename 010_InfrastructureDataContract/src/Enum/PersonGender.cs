/*
 * Gender, with None 0 for not set, distinct from Unknown 1.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PersonGender))]
    public enum PersonGender
    {
        None = 0,
        Unknown = 1,
        Male = 2,
        Female = 3
    }
}
