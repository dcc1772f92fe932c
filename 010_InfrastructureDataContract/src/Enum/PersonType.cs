/*
 * Kind of person record, numbered 0 to 5; Patient is 0 and therefore the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PersonType))]
    public enum PersonType
    {
        Patient = 0,
        Animal = 1,
        Establishement = 2,
        OnDemand = 3,
        Other = 4,
        Member = 5,
    }
}
