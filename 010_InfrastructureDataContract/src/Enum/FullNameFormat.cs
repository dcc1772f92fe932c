/*
 * Full name layouts; the values are explicit and out of declaration order, so
 * FamilyNameFirstNameMiddleInitial is 2 and LastNameFirstName is 3.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.FullNameFormat))]
    public enum FullNameFormat
    {
        LastCommaFirst = 0,
        FirstSpaceLast = 1,
        LastNameFirstName = 3,
        FamilyNameFirstNameMiddleInitial = 2
    }
}
